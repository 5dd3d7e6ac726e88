using TORMETO.EDocIntegration;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 受信一覧表（ReceivedListTable）が参照するコントローラーです。
    /// </summary>
    public interface ITableController
    {
        /// <summary>表示の種類</summary>
        ProcessState ProcessState { get; }

        /// <summary>金額の税区分（税込／税抜）</summary>
        BEReceivedEInvoiceCondition.TaxType AmountTaxType { get; }

        /// <summary>並び順</summary>
        BEReceivedEInvoiceCondition.SortOrderType SortOrderType { get; }

        /// <summary>表示に使うマスター情報</summary>
        TableRelationMasterManager MasterManager { get; }

        /// <summary>電子文書の保存先が使えるか</summary>
        bool EDocDataAreaEnabled { get; }

        /// <summary>電子文書の連携</summary>
        EDocIntegrator EDocIntegrator { get; }

        /// <summary>電子文書の連携を読み直します。</summary>
        void RefreshEDockLink(int linkId);

        /// <summary>追加された電子文書を書き出し、行に反映します。</summary>
        void ReflectionEDocDocument(BEReceivedEInvoiceView target);
    }
}
