/*
 * Runs the shared output path for statements: a subclass builds records and calls Output, which
 * decides the target file, loads and adjusts the layout, runs the output engine and, when
 * configured, hands the PDF to eDOC. Where the file goes depends on the header: a fixed path is
 * used as is, PDF methods ask the user for one, and every other method writes a temporary file
 * that is opened afterwards. The series overload can keep the chosen path in the shared header so
 * later calls reuse it without asking again, while a suffix keeps each file apart.
 * ShowFormalPrintDialog stands apart from this path and only drives the printer setup dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 伝票（領収書・見積書など）の出力の基本クラスです。帳票定義（config/designs）で出力エンジンに PDF を書かせ、
    /// 正式印刷の設定画面と電子保存（eDOC）への連携を受け持ちます。
    /// </summary>
    public abstract class OutputStatementBase
    {
        /// <summary>親の画面</summary>
        protected readonly Form m_Parent;

        /// <summary>プログラムの情報</summary>
        protected readonly ClientProcessInfo m_ClientInfo;

        /// <summary>出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</summary>
        protected readonly OutputDocumentHeader m_Header;

        /// <summary>印刷設定の画面（印刷の条件を持ちます）</summary>
        protected readonly TormetoPrintSettingsDialog m_PrintSettingsDialog;

        /// <summary>
        /// 伝票の出力を用意します。
        /// </summary>
        protected OutputStatementBase(Form parent, ClientProcessInfo clientInfo, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
        {
            m_Parent = parent;
            m_ClientInfo = clientInfo;
            // A missing header is replaced by an empty one, so the later reads of its path and
            // calendar mode need no null check.
            m_Header = header ?? new OutputDocumentHeader();
            m_PrintSettingsDialog = printSettingsDialog;
        }

        /// <summary>電子保存（eDOC）の保存先</summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; set; }

        /// <summary>このプログラムの電子保存（eDOC）の設定（なければ PDF を送りません）</summary>
        public BEEDocUploadSetting EDocUploadSetting { get; set; }

        /// <summary>電子保存（eDOC）への連携</summary>
        public EDocIntegrator EDocIntegrator { get; set; }

        /// <summary>出力の名前（伝票の名前）</summary>
        protected abstract string JobName { get; }

        /// <summary>印刷の条件（印刷設定の画面のもの、なければ既定）</summary>
        protected PrintCondition PrintCondition
        {
            // Falls back to default print settings when there is no dialog or the dialog holds no
            // condition.
            get { return (m_PrintSettingsDialog != null ? m_PrintSettingsDialog.PrintCondition : null) ?? new PrintCondition(); }
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだら testPrint を呼びます。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        protected bool ShowFormalPrintDialog(Action testPrint)
        {
            OutputEngine engine = new OutputEngine(this.JobName) { PrintSettings = this.PrintCondition };
            FormalPrintDialogResult result = engine.ShowFormalPrintDialog(m_Parent, PrintSettingItemFlags.StartUpType);
            // Choosing print now runs the test print and still returns true; only Canceled gives
            // false.
            if (result == FormalPrintDialogResult.PrintNow)
            {
                testPrint();
            }
            return result != FormalPrintDialogResult.Canceled;
        }

        /// <summary>読んだ帳票定義を、条件の印字の指定に合わせます（既定では何もしません）。</summary>
        protected virtual void AdjustDesign(OutputDesignLayout layout, string designName)
        {
        }

        /// <summary>
        /// 帳票定義で伝票を PDF に出力します。出力先のファイルが見出しに決まっていなければ、PDF ならファイルを選ばせ、ほかは一時ファイルに出力して開きます。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="programKey">呼出元（プログラム）ID</param>
        /// <param name="designKind">帳票定義を選んだもの（「用紙」「様式」など、定義がないときの知らせに使います）</param>
        /// <param name="designName">帳票定義の名前</param>
        /// <param name="document">出力ドキュメント</param>
        /// <param name="header">見出しのレコード（なければ null）</param>
        /// <param name="records">行のレコード</param>
        /// <param name="isFormalPrint">正式印刷の設定（プリンターの位置調整）で出すなら true</param>
        protected OutputStatementResult Output(OutputMethodType methodType, string programKey, string designKind, string designName,
            OutputDocument document, object header, object records, bool isFormalPrint)
        {
            // A null suffix means a path chosen in the file dialog is used once and not kept.
            return this.Output(methodType, programKey, designKind, designName, document, header, records, isFormalPrint, null);
        }

        /// <summary>
        /// 帳票定義で伝票を PDF に出力します（続けて何度も出力するとき：分割 PDF・シリーズの様式）。PDF・分割 PDF で選んだファイルは
        /// 見出しに残して続く出力にも使い、suffix が空でなければファイル名の後ろに付けます。
        /// </summary>
        /// <param name="suffix">ファイル名の後ろに付けるもの（null なら、選んだファイルを見出しに残しません）</param>
        protected OutputStatementResult Output(OutputMethodType methodType, string programKey, string designKind, string designName,
            OutputDocument document, object header, object records, bool isFormalPrint, string suffix)
        {
            string path = m_Header.FilePath;
            bool open = false;
            // An empty header path means the target must be decided here.
            if (string.IsNullOrEmpty(path))
            {
                if (methodType == OutputMethodType.PdfFile || methodType == OutputMethodType.SplitPDF)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF ファイル (*.pdf)|*.pdf", FileName = this.JobName + ".pdf" })
                    {
                        // Canceling the file dialog returns before any layout is read or any file
                        // is written.
                        if (dialog.ShowDialog(m_Parent) != DialogResult.OK)
                        {
                            return OutputStatementResult.Canceled;
                        }
                        path = dialog.FileName;
                    }
                    // An empty but non-null suffix also keeps the path, so later calls in a series
                    // write without the dialog.
                    if (suffix != null)
                    {
                        m_Header.FilePath = path;
                    }
                }
                else
                {
                    // Other methods write to a unique temporary file named after the concrete
                    // class and a new GUID, which is opened once written.
                    path = Path.Combine(Path.GetTempPath(), this.GetType().Name + "_" + Guid.NewGuid().ToString("N") + ".pdf");
                    open = true;
                }
            }
            // The suffix goes before the extension of the unsuffixed base path: "領収書.pdf" with
            // "_2" becomes "領収書_2.pdf", and because the header keeps the base path, suffixes do
            // not pile up across calls.
            if (!string.IsNullOrEmpty(suffix))
            {
                path = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, Path.GetFileNameWithoutExtension(path) + suffix + Path.GetExtension(path));
            }

            OutputEngine engine = new OutputEngine(this.JobName);
            // The engine gets its own header that carries only the target path and calendar mode
            // and hides the company name, page number, print date and user line.
            engine.DocumentHeader = new OutputDocumentHeader()
            {
                FilePath = path,
                KoyomiMode = m_Header.KoyomiMode,
                CompanyNameVisible = false,
                PageVisible = false,
                PrintDateVisible = false,
                PrintUserInfoVisible = false,
            };
            // The layout file is checked first, so a missing definition gives a message naming the
            // kind and design and returns Error, instead of failing inside the engine.
            if (!File.Exists(Path.Combine(PelrinixOutputControllerBase.DesignFolder, designName + ".xml")))
            {
                TormetoMessageBox.ShowExclamation(m_Parent, "この" + designKind + "の" + this.JobName + "の帳票定義（" + designName + "）がありません。", this.JobName);
                return OutputStatementResult.Error;
            }
            engine.DesignLayout = PelrinixOutputControllerBase.GetDesign(programKey, designName);
            // The subclass hook runs before the page orientation is read, so a change it makes to
            // the landscape setting decides the paper direction.
            this.AdjustDesign(engine.DesignLayout, designName);
            engine.PrintSettings = new PdfCondition()
            {
                PaperDirection = engine.DesignLayout.Page.Landscape ? PaperDirection.Crosswise : PaperDirection.Portrait,
                UseFormalPrinterSettings = isFormalPrint,
            };
            engine.Document = document;
            // The document is prepared before the header record is set, and a null header leaves
            // whatever the preparation set.
            engine.PrepareDocument();
            if (header != null)
            {
                engine.Document.Header = header;
            }
            engine.Document.AddRecords(records);
            BusinessEntityResult<BEOutput> executed = engine.ExecuteCurrentDocument();
            // Finalize runs even when execution failed; if both failed, the error box shows the
            // execution result.
            BusinessEntityResult<BEOutput> result = engine.FinalizeDocument();
            if (executed.Status == BusinessStatus.Error || result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_Parent, executed.Status == BusinessStatus.Error ? executed : result);
                return OutputStatementResult.Error;
            }
            // eDOC receives the file only when both an upload setting and an integrator are set,
            // and never for a preview: the path is added as a new item, then a batch is run on it
            // and joined before output goes on.
            if (this.EDocUploadSetting != null && this.EDocIntegrator != null && methodType != OutputMethodType.Preview)
            {
                this.EDocIntegrator.Items.Add(new DocumentItem(path, DocumentItemState.Added));
                this.EDocIntegrator.BatchJob(path);
                this.EDocIntegrator.JoinBatchJob();
            }
            // Only temporary files are opened; a file chosen by the user or fixed in the header is
            // left as written.
            if (open)
            {
                try
                {
                    System.Diagnostics.Process.Start(path);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // A missing file association is reported, but the output still counts as done
                    // and returns OKForm.
                    TormetoMessageBox.ShowExclamation(m_Parent, "出力したファイルを開くプログラムがありません。\n" + path, this.JobName);
                }
            }
            return OutputStatementResult.OKForm;
        }
    }
}
