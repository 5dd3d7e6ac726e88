namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>計算の前に左のツリーの項目を消している間は true（その間の AfterSelect は帳票に伝えません）</summary>
        private bool m_ClearingTree;
    }
}
