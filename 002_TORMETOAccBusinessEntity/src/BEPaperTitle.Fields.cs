namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 帳票タイトルの列名です。
    /// </summary>
    public partial class BEPaperTitle
    {
        /// <summary>処理ID の列名</summary>
        public const string PROGRAM_ID_FIELD = "ProgramId";
    }
}
