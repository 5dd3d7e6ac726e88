namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 個別注記表の種類
    /// </summary>
    public enum NotesStatementPaperType
    {
        /// <summary>法人権限：全ての帳票を集計した帳票。</summary>
        Comp,
        /// <summary>部門集計権限</summary>
        Mgr,
        /// <summary>部門権限（単品部門以下の権限）</summary>
        BuGroup,
        /// <summary>部門権限（単品部門・補助部門以下の権限）</summary>
        Bu,
    }
}
