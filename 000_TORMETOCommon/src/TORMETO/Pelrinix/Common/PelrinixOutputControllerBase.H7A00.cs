/*
 * Drives output for reports that handle their own output, print-settings and wait dialogs. Load
 * fetches the system information once, reads the saved output condition, and names the profile
 * section used for print settings. Each output path first builds a document header through
 * PrepareDocumentHeader, which stores it on the lazily created output-condition dialog, and then
 * calls ExecuteOutput. The shared PrintCondition carries a Preparing callback that applies the
 * layout's paper. The m_LayoutOnly flag switches that callback so the print-settings dialog can be
 * seeded without output. Wait dialogs are tracked and polled until they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力コントローラーの基本の部分のうち、出力の画面・印刷設定・出力中の待機画面を自分で扱う帳票（残高表など）が使うものです。
    /// 起動情報は自分で持ち、出力条件は利用者・プログラムごとのプロファイル（ConditionDataFile）に保存します。
    /// </summary>
    public abstract partial class PelrinixOutputControllerBase
    {
        /// <summary>
        /// Read-only, so callers fill in the fields of this one instance rather than replace it.
        /// </summary>
        private readonly ClientProcessInfo m_ClientInfo = new ClientProcessInfo();
        /// <summary>
        /// Wait dialogs registered by AddOutputTask; each one is removed by its own polling timer.
        /// </summary>
        private readonly List<WaitDialog> m_OutputTasks = new List<WaitDialog>();
        private TormetoOutputConditionDialog m_OutputConditionDialog;
        private TormetoPrintSettingsDialog m_PrintSettingsDialog;
        /// <summary>
        /// One print condition for the controller's lifetime; the PrintCondition getter attaches
        /// its Preparing callback on first access.
        /// </summary>
        private readonly PrintCondition m_PrintCondition = new PrintCondition();
        /// <summary>
        /// True only during ShowPrintSettingsDialog's preparation pass; the Preparing callback
        /// reads it.
        /// </summary>
        private bool m_LayoutOnly;

        /// <summary>コンストラクタ</summary>
        protected PelrinixOutputControllerBase()
        {
        }

        /// <summary>
        /// コンストラクタ（残高表などの出力コントローラー）。出力の画面を持つメイン画面と、一緒に破棄されるコンテナを受け取ります。
        /// </summary>
        /// <param name="form">メイン画面</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixOutputControllerBase(IOutputMainForm form, IContainer container)
        {
            this.OutputMainForm = form;
            // With a null container, the controller is not added to any container and is not
            // disposed along with one.
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>出力の画面を持つメイン画面</summary>
        protected IOutputMainForm OutputMainForm { get; private set; }

        /// <summary>起動情報（呼出元ID・プログラムIDなど。出力を始めた画面のものを入れます）</summary>
        public ClientProcessInfo ClientInfo
        {
            get { return this.m_ClientInfo; }
        }

        /// <summary>メイン画面</summary>
        public Form MainForm
        {
            get { return this.OutputMainForm as Form; }
        }

        /// <summary>画面の見出し（ランチャーのメニューの名前。ランチャーから起動していなければメイン画面の見出し）</summary>
        public string Caption
        {
            get
            {
                // A non-null CallReceiver means the launcher's caption is used. Otherwise the main
                // form's text is used, or an empty string when OutputMainForm is not a Form.
                if (this.ClientInfo.CallReceiver != null)
                {
                    return this.ClientInfo.Caption;
                }
                return this.MainForm != null ? this.MainForm.Text : string.Empty;
            }
        }

        /// <summary>帳票の表題（画面の見出しと同じ）</summary>
        public string Title
        {
            get { return this.Caption; }
        }

        /// <summary>出力条件（利用者・プログラムごとに保存したもの）</summary>
        public BEPelrinixOutputCondition OutputCondition { get; protected set; }

        /// <summary>利用者・プログラムごとの設定の読み書き</summary>
        public ConditionDataFile ConditionDataFile
        {
            // A new ConditionDataFile is built on each get from the current ClientInfo.
            get { return new ConditionDataFile(this.ClientInfo); }
        }

        /// <summary>
        /// システム管理情報（まだなければ）と保存した出力条件を読みます。
        /// </summary>
        /// <returns>読めたら true</returns>
        public virtual bool Load()
        {
            // System information is fetched only until one Load succeeds; later calls reuse it and
            // reload only the output condition.
            if (this.SysInfo == null)
            {
                BusinessEntityResult<BESysInfo> sysInfo = CPSysInfoFactory.Create().Get(this.ClientInfo.CallerId);
                // On failure the error is shown and false is returned before the output condition
                // is read, so OutputCondition keeps its old value.
                if (sysInfo.Status != BusinessStatus.Ok)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, sysInfo);
                    return false;
                }
                this.SysInfo = sysInfo.Target;
            }
            this.OutputCondition = this.ConditionDataFile.GetOutputCondition();
            // Gives a per-program section; for example, ProgramId H7A00 gives
            // H7A00_PrintCondition. ShowPrintSettingsDialog saves the chosen direction under this
            // section.
            this.PrintCondition.ProfileSection = this.ClientInfo.ProgramId + "_PrintCondition";
            return true;
        }

        /// <summary>印刷条件の画面（呼び出し元が条件を渡す帳票では null）</summary>
        protected virtual TormetoConditionDialog ConditionDialog
        {
            get { return null; }
        }

        /// <summary>
        /// 出力条件の画面（出力方法を選ばせます）。OK で閉じると、選んだ出力方法と出力条件から文書ヘッダ（出力先の種類・ファイル・
        /// 会社名などを出すか）を作ります。PDF ファイルは保存先を選ばせ、ほかは一時ファイルに出します。
        /// </summary>
        protected TormetoOutputConditionDialog OutputConditionDialog
        {
            get
            {
                if (this.m_OutputConditionDialog == null)
                {
                    // The field is assigned before PrepareDocumentHeader runs, because that method
                    // reads OutputConditionDialog and would otherwise re-enter this getter. The
                    // new dialog is not yet visible, so this first header always gets a temporary
                    // path.
                    this.m_OutputConditionDialog = new TormetoOutputConditionDialog() { Text = this.Caption };
                    this.m_OutputConditionDialog.FormClosing += this.OutputConditionDialog_FormClosing;
                    this.PrepareDocumentHeader(this.m_OutputConditionDialog.SelectedOutputMethodType);
                }
                return this.m_OutputConditionDialog;
            }
        }

        private void OutputConditionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close needs a header. If the save dialog is cancelled, e.Cancel keeps the
            // output-condition dialog open so the user can choose again.
            if (this.m_OutputConditionDialog.DialogResult == DialogResult.OK
                && !this.PrepareDocumentHeader(this.m_OutputConditionDialog.SelectedOutputMethodType))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 出力方法から出力条件の画面の文書ヘッダを作ります。PDF ファイルとテキスト ファイルは（出力条件の画面からなら）保存先を選ばせ、
        /// ほかは一時ファイルに出します。保存先を選ばなければ false です。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        protected bool PrepareDocumentHeader(OutputMethodType methodType)
        {
            // Only TextFile gets .csv; every other method, including Excel and printer, gets a
            // .pdf name. The temporary name is unique per call: the ProgramId, an underscore and a
            // 32-digit hex GUID.
            bool text = methodType == OutputMethodType.TextFile;
            string extension = text ? ".csv" : ".pdf";
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), this.ClientInfo.ProgramId + "_" + Guid.NewGuid().ToString("N") + extension);
            // The save dialog appears only for PdfFile or TextFile while the output-condition
            // dialog is on screen. Calls from preview, printing or the lazy getter keep the
            // temporary path and so always return true.
            if ((methodType == OutputMethodType.PdfFile || text) && this.m_OutputConditionDialog != null && this.m_OutputConditionDialog.Visible)
            {
                string filter = text ? "CSV ファイル (*.csv)|*.csv|テキスト ファイル (*.txt)|*.txt" : "PDF ファイル (*.pdf)|*.pdf";
                using (SaveFileDialog dialog = new SaveFileDialog() { Filter = filter, FileName = this.Caption + extension })
                {
                    if (dialog.ShowDialog(this.m_OutputConditionDialog) != DialogResult.OK)
                    {
                        return false;
                    }
                    path = dialog.FileName;
                }
            }
            // With no saved output condition, a new OtherOutputCondition supplies the page, date
            // and user flags, and the company name is shown.
            OtherOutputCondition other = this.OutputCondition != null ? this.OutputCondition.OtherOutputCondition : new OtherOutputCondition();
            // The header is stored on the output-condition dialog even for preview and printing,
            // and that dialog is created if needed. Text output is always comma-separated, with an
            // item-name header row.
            this.OutputConditionDialog.DocumentHeader = new OutputDocumentHeader()
            {
                FilePath = path,
                OutputType = ToOutputType(methodType),
                CompanyName = this.SysInfo != null ? this.SysInfo.CompanyName : string.Empty,
                CompanyNameVisible = this.OutputCondition == null || this.OutputCondition.CompanyNameEnabled,
                PageVisible = other.IsPageNum,
                PrintDateVisible = other.IsOutputDate,
                PrintUserInfoVisible = other.IsOutputUser,
                TextFileSeparator = TextFileSeparator.Comma,
                TextFileItemNameHeader = true,
            };
            return true;
        }

        /// <summary>出力方法に当たる出力先の種類です。</summary>
        internal static OutputType ToOutputType(OutputMethodType methodType)
        {
            // SplitPDF maps to Pdf like PdfFile; PreviewDialog and any unlisted method fall
            // through to Preview.
            switch (methodType)
            {
                case OutputMethodType.Printer:
                    return OutputType.Print;
                case OutputMethodType.PdfFile:
                case OutputMethodType.SplitPDF:
                    return OutputType.Pdf;
                case OutputMethodType.TextFile:
                    // テキスト ファイルはカンマ区切り（CSV）で書きます。
                    return OutputType.Csv;
                case OutputMethodType.ExcelFile:
                    return OutputType.Excel;
                default:
                    return OutputType.Preview;
            }
        }

        /// <summary>印刷設定の画面</summary>
        protected TormetoPrintSettingsDialog PrintSettingsDialog
        {
            get
            {
                if (this.m_PrintSettingsDialog == null)
                {
                    // Takes the controller's PrintCondition through the property, which also
                    // installs the Preparing callback, so settings chosen in this dialog feed
                    // later outputs.
                    this.m_PrintSettingsDialog = new TormetoPrintSettingsDialog() { PrintCondition = this.PrintCondition };
                }
                return this.m_PrintSettingsDialog;
            }
        }

        /// <summary>
        /// 印刷の条件。出力の準備（OutputEngine.PrepareDocument）では、その写しを出力の見栄え情報の用紙と向き（印刷設定で保存した向きが勝ちます）にして
        /// 出力します（印刷設定を出す前の準備では、この条件をその向きにして出力しません）。
        /// </summary>
        protected PrintCondition PrintCondition
        {
            get
            {
                // The callback is installed once and stays on m_PrintCondition from then on.
                if (this.m_PrintCondition.Preparing == null)
                {
                    this.m_PrintCondition.Preparing = layout =>
                    {
                        // In the layout-only pass, the stored condition itself takes the layout's
                        // paper so the dialog opens on it, and null is returned. Otherwise the
                        // paper goes onto the object from Copy(), and that object is handed on for
                        // output.
                        PdfCondition condition = this.m_LayoutOnly ? this.m_PrintCondition : this.m_PrintCondition.Copy();
                        TakeLayoutPaper(condition, layout);
                        return this.m_LayoutOnly ? null : condition;
                    };
                }
                return this.m_PrintCondition;
            }
        }

        /// <summary>見栄え情報の用紙と向きを印刷の条件に入れ、保存した条件（ProfileSection。印刷設定で選んだ向き）を読みます。</summary>
        internal static void TakeLayoutPaper(PdfCondition condition, OutputDesignLayout layout)
        {
            System.Drawing.Printing.PaperKind kind;
            System.Drawing.Printing.PaperSize paper = layout.Page.PaperSize;
            // The paper name is tried as a PaperKind member name, so "A4" parses directly. A name
            // with no matching member falls back to the size's RawKind, cast to PaperKind.
            condition.PaperKind = Enum.TryParse(paper.PaperName, out kind) ? kind : (System.Drawing.Printing.PaperKind)paper.RawKind;
            condition.PaperDirection = layout.Page.Landscape ? PaperDirection.Crosswise : PaperDirection.Portrait;
            // Loading comes after the layout values are set, so a saved direction overwrites the
            // layout's direction and not the other way round.
            condition.LoadPrintCondition(true);
        }

        /// <summary>PDF を電子保存するなら true（出力条件の PDF の「電子保存」）</summary>
        protected bool PdfEDocIntegration
        {
            // False whenever no output condition has been loaded.
            get { return this.OutputCondition != null && this.OutputCondition.GetOutputMethodCondition(OutputMethodType.PdfFile).EDocIntegration; }
        }

        /// <summary>出力中の待機画面（取り消しに使います）</summary>
        protected IEnumerable<WaitDialog> OutputTasks
        {
            // Returns a snapshot array, so callers can enumerate it (for example, to cancel) while
            // timer ticks remove entries from the list.
            get { return this.m_OutputTasks.ToArray(); }
        }

        /// <summary>
        /// 画面を閉じずに出した待機画面を出力中として持ちます。処理が終わったら閉じ、出力中から外します（処理が例外で終われば知らせます）。
        /// モーダルで出した待機画面は、閉じる時の知らせ（対象データなし）が済んで ShowDialog から戻ってから破棄します。
        /// </summary>
        /// <param name="waitDialog">待機画面</param>
        protected void AddOutputTask(WaitDialog waitDialog)
        {
            this.m_OutputTasks.Add(waitDialog);
            // A Windows Forms timer that polls every 100 ms on the UI thread.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // A dialog is finished when it is disposed, or when it is modeless and has set a
                // DialogResult. A modal dialog is left alone until its owner disposes it after
                // ShowDialog returns, as OutputPdfIntegration does.
                if (waitDialog.IsDisposed || (waitDialog.DialogResult != DialogResult.None && !waitDialog.Modal))
                {
                    // The timer stops and disposes itself first, so it cannot tick again while the
                    // message box below is open.
                    timer.Stop();
                    timer.Dispose();
                    this.m_OutputTasks.Remove(waitDialog);
                    if (!waitDialog.IsDisposed)
                    {
                        waitDialog.Close();
                        waitDialog.Dispose();
                    }
                    // An exception from the work is reported only after the dialog is closed, with
                    // the report caption as the title.
                    if (waitDialog.Exception != null)
                    {
                        TormetoMessageBox.ShowExclamation(this.MainForm, waitDialog.Exception.Message, this.Caption);
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// PDF を出力します（電子保存するときは出力の後に保存します。この環境の電子保存の代わりは保存先を持ちません）。
        /// </summary>
        /// <param name="waitDialog">出力する待機画面</param>
        protected void OutputPdfIntegration(WaitDialog waitDialog)
        {
            // Blocks until the wait dialog closes and disposes it on return; a timer set by
            // AddOutputTask then sees IsDisposed and drops it.
            using (waitDialog)
            {
                waitDialog.ShowDialog(this.MainForm);
            }
        }

        /// <summary>帳票の出力を操作ログに書きます。</summary>
        /// <param name="methodType">出力方法</param>
        protected void WriteOpelationLog(OutputMethodType methodType)
        {
            // Logs a print-type operation under the caller ID, with the report title plus a fixed
            // suffix as the summary.
            AccOperationLog.Write(this.ClientInfo.CallerId, new BEOperationLog
            {
                Type = OperationLogType.Print,
                Summary = this.Title + "を出力",
            });
        }

        /// <summary>プレビューの画面から印刷を求められたら、プリンターに出力します。</summary>
        protected void PrintFromPreview()
        {
            // Printer never brings up the save dialog, so the header is always ready before
            // ExecuteOutput runs.
            this.PrepareDocumentHeader(OutputMethodType.Printer);
            this.ExecuteOutput(this.MainForm, OutputMethodType.Printer);
        }

        /// <summary>プレビューします。</summary>
        /// <param name="owner">親の画面</param>
        public void ShowPreviewDialog(Form owner)
        {
            // PreviewDialog never brings up the save dialog, so the header is always ready before
            // the preview runs.
            this.PrepareDocumentHeader(OutputMethodType.PreviewDialog);
            this.ExecuteOutput(owner, OutputMethodType.PreviewDialog);
        }

        /// <summary>
        /// 印刷設定の画面を出します。出力の取る向き（見栄え情報の向き、保存した向きが勝ちます）から始めます。見栄え情報は出力を準備まで進めて
        /// （出力はしません）受け取ります。OK で選んだ用紙の向きは利用者のプロファイルに保存し、次の出力も使います。
        /// </summary>
        /// <param name="owner">親の画面</param>
        public void ShowPrintSettingsDialog(Form owner)
        {
            // The flag makes the Preparing callback put the layout's paper on the stored condition
            // and return null, so this pass only seeds the dialog.
            this.m_LayoutOnly = true;
            try
            {
                this.ExecuteOutput(owner, OutputMethodType.PreviewDialog);
            }
            finally
            {
                // Reset in finally, so an exception in the pass cannot leave later outputs in
                // layout-only mode.
                this.m_LayoutOnly = false;
            }
            if (this.PrintSettingsDialog.ShowDialog(owner) == DialogResult.OK)
            {
                using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(null))
                {
                    // Only the paper direction is saved, under the per-program section, as the
                    // enum's name (for example Crosswise).
                    profile.Sections[this.m_PrintCondition.ProfileSection].Entries["PaperDirection"].SetString(this.m_PrintCondition.PaperDirection.ToString());
                    profile.Save();
                }
            }
        }

        /// <summary>Excel に出力します。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void ExportExcel(Form parent)
        {
            this.ExecuteOutput(parent, OutputMethodType.ExcelFile);
        }

        /// <summary>テキスト ファイルを作ります。</summary>
        /// <param name="owner">親の画面</param>
        public virtual void CreateTextFile(Form owner)
        {
            this.ExecuteOutput(owner, OutputMethodType.TextFile);
        }
    }

    /// <summary>
    /// 待機画面の処理を取り消します。
    /// </summary>
    public static class WaitDialogExtension
    {
        /// <summary>待機画面の処理を取り消します（処理は次に取り消しを見たとき止まります）。</summary>
        public static void PerformCancel(this WaitDialog waitDialog)
        {
            // Without a context there is no running work to flag, so the call does nothing.
            if (waitDialog.Context != null)
            {
                waitDialog.Context.Cancel = true;
            }
        }
    }
}
