/*
 * Adds to the output-condition dialog the system info, the delivery hub controller, and a
 * split-PDF output method that is created on first use.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.OutputStatement;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    public partial class PelrinixSimpleOutputConditionDialog
    {
        private OutputMethod m_SplitPdf;

        /// <summary>システム管理情報（出力する帳票のもの）</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>伝票配信ハブへの送付（納品書発行を出力先に出すかを決めます。なければ出しません）</summary>
        public HubTranSlipDeliveryControllerBase HubTranSlipOutputCondition { get; set; }

        /// <summary>出力先の分割 PDF（伝票ごとのファイル。初めて使うとき出力先の最後に足します。出力条件が出すときだけ見せます）</summary>
        protected OutputMethod OutputMethodSplitPdf
        {
            get
            {
                // Creates the method on first access, appends it to the header's output methods,
                // and leaves it hidden until a caller sets Visible. Later accesses return the same
                // object, so it is added only once.
                if (m_SplitPdf == null)
                {
                    m_SplitPdf = new OutputMethod { Type = OutputMethodType.SplitPDF, Visible = false };
                    this.OutputHeader.OutputMethods.Add(m_SplitPdf);
                }
                return m_SplitPdf;
            }
        }
    }
}
