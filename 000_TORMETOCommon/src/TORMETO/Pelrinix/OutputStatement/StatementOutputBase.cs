using System.Collections;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 一通が一行の帳票（領収書・送り状）の出力の共通部分です：親の画面・起動情報・出力の見出し・印刷設定の画面、電子保存（eDOC）の設定、
    /// 正式印刷の設定画面（テスト印刷を選んだらテスト用のものを出力）と PDF への出力。
    /// </summary>
    public abstract class StatementOutputBase
    {
        /// <summary>親の画面</summary>
        protected readonly IWin32Window m_Parent;

        /// <summary>プログラムの情報</summary>
        protected readonly ClientProcessInfo m_ClientInfo;

        /// <summary>出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</summary>
        protected readonly OutputDocumentHeader m_Header;

        /// <summary>印刷設定の画面（印刷の条件を持ちます）</summary>
        protected readonly TormetoPrintSettingsDialog m_PrintSettingsDialog;

        /// <summary>出力を用意します。</summary>
        protected StatementOutputBase(IWin32Window parent, ClientProcessInfo clientInfo, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
        {
            m_Parent = parent;
            m_ClientInfo = clientInfo;
            m_Header = header ?? new OutputDocumentHeader();
            m_PrintSettingsDialog = printSettingsDialog;
        }

        /// <summary>電子保存（eDOC）の保存先</summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; set; }

        /// <summary>このプログラムの電子保存（eDOC）の設定（なければ PDF を送りません）</summary>
        public BEEDocUploadSetting EDocUploadSetting { get; set; }

        /// <summary>電子保存（eDOC）への連携</summary>
        public EDocIntegrator EDocIntegrator { get; set; }

        /// <summary>出力の名前</summary>
        protected abstract string JobName { get; }

        /// <summary>印刷の条件（印刷設定の画面のもの、なければ既定）</summary>
        protected PrintCondition PrintCondition
        {
            get { return (m_PrintSettingsDialog != null ? m_PrintSettingsDialog.PrintCondition : null) ?? new PrintCondition(); }
        }

        /// <summary>用紙の位置合わせのテスト用のもの（見本の値）を出力します。</summary>
        protected abstract OutputStatementResult PrintTest();

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用のものを出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        protected bool ShowFormalPrintDialog()
        {
            OutputEngine engine = new OutputEngine(this.JobName) { PrintSettings = this.PrintCondition };
            FormalPrintDialogResult result = engine.ShowFormalPrintDialog(m_Parent, PrintSettingItemFlags.StartUpType);
            if (result == FormalPrintDialogResult.PrintNow)
            {
                this.PrintTest();
            }
            return result != FormalPrintDialogResult.Canceled;
        }

        /// <summary>一通が一行の出力エンティティを帳票定義 designName で PDF に出力します（StatementOutput.Output）。</summary>
        protected OutputStatementResult Output(OutputMethodType methodType, string tempPrefix, string designName, string programKey, IList records)
        {
            return StatementOutput.Output(m_Parent, m_Header, this.JobName, tempPrefix, designName, programKey, methodType, records,
                this.EDocUploadSetting, this.EDocIntegrator);
        }
    }
}
