using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 条件設定ダイアログ（ConditionDialog）が参照するコントローラーです。
    /// </summary>
    public interface IConditionController
    {
        ProcessState ProcessState { get; set; }

        ClientProcessInfo ClientInfo { get; }

        BEReceivedEInvoiceCondition.TaxType AmountTaxType { get; set; }

        KoyomiMode KoyomiMode { get; }

        bool HasExecutePermission { get; }

        List<BECommonAreaUser> AreaUsers { get; }

        List<int> ReceivedUsers { get; }

        List<int> DeletedReceivedUsers { get; }

        BEReceivedEInvoiceCondition ReceivedConditon { get; set; }

        BEReceivedEInvoiceCondition DeletedConditon { get; set; }

        BENewReceptionCondition NewReceptionConditon { get; set; }

        BESettingCondition SettingCondition { get; set; }

        void AddNewValue(List<BEReceivedEInvoice> targets);

        EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> ShowReceiveDialog(BENewReceptionCondition condition);

        void UpdateCountLabel();

        void SaveProfile();
    }
}
