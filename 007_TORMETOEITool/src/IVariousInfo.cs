namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス表示の「支払条件等」表の1行です。
    /// </summary>
    internal interface IVariousInfo
    {
        /// <summary>項目</summary>
        string ContentName { get; }

        /// <summary>金額、日付等</summary>
        string Element { get; }

        /// <summary>コピーするときの1行（タブ区切り）</summary>
        string CopyData { get; }
    }
}
