namespace TORMETO.EITool
{
    /// <summary>
    /// 長さを持つ文字列の列の定義です。パラメータにサイズを渡します。
    /// </summary>
    internal interface ITableStringColumn : ITableColumn
    {
        /// <summary>列のサイズ</summary>
        int Size { get; }
    }
}
