/*
 * Creates the output condition dialog on first access as the simple Pelrinix dialog and reuses
 * that instance afterward, so its selected method persists between calls.
 */
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private TormetoOutputConditionDialog m_OutputConditionDialog;

        /// <summary>出力条件画面（出力中の文書ヘッダ：出力先の種類とファイルを持ちます）</summary>
        protected TormetoOutputConditionDialog OutputConditionDialog
        {
            get
            {
                if (this.m_OutputConditionDialog == null)
                {
                    this.m_OutputConditionDialog = new TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog();
                }
                return this.m_OutputConditionDialog;
            }
        }
    }
}
