namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の出力エンジンに渡す１行です。RowType で設計書の行の種類を選びます。
    /// </summary>
    public interface IPelrinixOutputEntity
    {
        /// <summary>行の種類（設計書の行名）</summary>
        string RowType { get; set; }
    }
}
