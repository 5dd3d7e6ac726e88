using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.OutputStatement;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    public partial class PelrinixSimpleOutputConditionDialog
    {
        /// <summary>システム管理情報（出力する帳票のもの）</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>伝票配信ハブへの送付（納品書発行を出力先に出すかを決めます。なければ出しません）</summary>
        public HubTranSlipDeliveryControllerBase HubTranSlipOutputCondition { get; set; }
    }
}
