/*
 * Drives journal slip output from the chosen method to the finished document.
 * ShowOutputConditionDialog collects the method and format, and ExecuteOutput snapshots the target
 * IDs. It then builds an OutputEngine, loads the format's design layout, and hands off to
 * ExecuteFormalPrint. ExecuteFormalPrint runs ExecuteOutputAsync inside a wait dialog, which
 * fetches each slip, turns the slips into records and executes the document. EndOutputAsync always
 * finalizes the engine, reports any error stored by SetBusinessErrorOutput, and opens the file for
 * non-PDF methods. Load must succeed first, because PaperTitle and ApprovalSeal are set there and
 * used by logging and title editing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票（入力した仕訳伝票）の出力コントローラの基本クラスです。出力条件画面で出力方法と様式を選ばせ、
    /// 様式の設計（出力デザイン）を読んで、伝票を出力エンジン（PDF）に出力します。画面・プリンターは出力した PDF を開きます。
    /// 正式印刷（専用用紙）の設計では、出力の前に正式印刷の設定画面（恒等印字）を出せます（ExecuteFormalPrint）。
    /// </summary>
    public abstract class JournalOutputControllerBase : OutputController
    {
        /// <param name="mainForm">伝票入力の画面</param>
        /// <param name="outputCondition">出力条件</param>
        /// <param name="outputDesignCatalogList">伝票の様式（出力デザインの目録）</param>
        /// <param name="journalIdList">出力する伝票（登録した伝票の ID。出力すると空にします）</param>
        protected JournalOutputControllerBase(Form mainForm, OutputConditionEx outputCondition,
            List<BECommonOutputDesignCatalog> outputDesignCatalogList, List<int> journalIdList)
            : base(mainForm)
        {
            // ClientInfo is assigned only when the main form is a JournalCommonClientBase;
            // CreateOutputEngine later reads ClientInfo.ProgramId for the temporary file name.
            JournalCommonClientBase client = mainForm as JournalCommonClientBase;
            if (client != null)
            {
                this.ClientInfo = client.ClientInfo;
            }
            this.OutputCondition = outputCondition;
            this.ConditionData = outputCondition.ConditionData;
            // Null lists become empty lists, so the later Find, Count and Clear calls need no null
            // checks.
            this.OutputDesignCatalogList = outputDesignCatalogList ?? new List<BECommonOutputDesignCatalog>();
            this.JournalIdList = journalIdList ?? new List<int>();
            this.PrintCondition = new PrintCondition();
            // The print settings dialog is given the same PrintCondition object that
            // CreateOutputEngine assigns to each engine, so both work on one shared instance.
            this.PrintSettingsDialog = new TormetoPrintSettingsDialog { PrintCondition = this.PrintCondition };
        }

        #region プロパティ

        /// <summary>出力条件</summary>
        public OutputConditionEx OutputCondition { get; private set; }

        /// <summary>画面の条件が参照するマスタ</summary>
        public ConditionData ConditionData { get; private set; }

        /// <summary>伝票の様式（出力デザインの目録）</summary>
        protected List<BECommonOutputDesignCatalog> OutputDesignCatalogList { get; private set; }

        /// <summary>出力する伝票の ID（登録した伝票）</summary>
        protected List<int> JournalIdList { get; private set; }

        /// <summary>1 伝票だけ出力するときの伝票 ID（0 なら JournalIdList）</summary>
        public int TargetJournalId { get; set; }

        /// <summary>画面を閉じるときの出力か（未出力の伝票の出力）</summary>
        public bool ClosingMode { get; set; }

        /// <summary>印刷条件</summary>
        public PrintCondition PrintCondition { get; private set; }

        /// <summary>印刷の設定画面（出力条件画面と共有します）</summary>
        public TormetoPrintSettingsDialog PrintSettingsDialog { get; private set; }

        /// <summary>帳票タイトル</summary>
        public BEPaperTitle PaperTitle { get; private set; }

        /// <summary>伝票の検印欄</summary>
        public BEApprovalSeal ApprovalSeal { get; private set; }

        /// <summary>電子保存（eDOC）の保存先</summary>
        public BEEDocUploadDataArea EDocUploadDataArea { get; set; }

        /// <summary>電子保存（eDOC）の設定</summary>
        public BEEDocUploadSetting EDocUploadSetting { get; set; }

        /// <summary>電子保存（eDOC）の連携 ID</summary>
        public Guid EDocIntegrationId { get; set; }

        /// <summary>帳票タイトルを読む処理 ID</summary>
        protected abstract string PaperTitleProgramName { get; }

        /// <summary>帳票タイトルの帳票区分</summary>
        protected abstract PaperTitleType UsePaperTitleType { get; }

        /// <summary>
        /// Returns null; the journal flow shows OutputConditionDialog through
        /// ShowOutputConditionDialog instead.
        /// </summary>
        protected override TormetoConditionDialog ConditionDialog
        {
            get { return null; }
        }

        #endregion

        #region 起動

        /// <summary>帳票タイトルと検印欄を読みます。</summary>
        public override bool Load()
        {
            BusinessEntityResult<List<BEPaperTitle>> titleResult = CPPaperTitleFactory.Create().Get(this.CallerId, this.PaperTitleProgramName, false);
            // On a service error the message is shown and Load returns false before base.Load
            // runs.
            if (titleResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, titleResult, this.Caption);
                return false;
            }
            List<BEPaperTitle> titles = titleResult.Target ?? new List<BEPaperTitle>();
            // Prefers the title of UsePaperTitleType, then the first title returned, then a new
            // title named after the caption. For example, if only a title of another type comes
            // back, that one is used.
            this.PaperTitle = titles.Find(title => title.PaperType == this.UsePaperTitleType)
                ?? (titles.Count > 0 ? titles[0] : new BEPaperTitle { PaperType = this.UsePaperTitleType, ProgramId = this.PaperTitleProgramName, Name = this.Caption });

            // The seal follows the same fallback: the slip-approval seal, then the first seal in
            // the list, then an empty BEApprovalSeal.
            this.ApprovalSeal = this.ConditionData.ApprovalSealList.Find(seal => seal.SealType == SealType.DenpyoApprove)
                ?? (this.ConditionData.ApprovalSealList.Count > 0 ? this.ConditionData.ApprovalSealList[0] : new BEApprovalSeal());
            return base.Load();
        }

        /// <summary>帳票タイトルを変える画面を出します（この出力だけに使います）。</summary>
        public void ShowPaperTitleSetting(IWin32Window owner)
        {
            using (TormetoDialog dialog = new TormetoDialog())
            {
                // The text box is limited to BEPaperTitle.NameLength characters.
                TextBox text = new TextBox { Text = this.PaperTitle.Name, Location = new System.Drawing.Point(12, 12), Width = 300, MaxLength = BEPaperTitle.NameLength };
                dialog.Text = "帳票タイトル";
                dialog.ClientSize = new System.Drawing.Size(330, 80);
                dialog.Controls.Add(text);
                // A cancelled dialog or empty text leaves the title as it was. The new name is set
                // only on the PaperTitle object held by this controller, which WriteOpelationLog
                // later reads.
                if (dialog.ShowDialog(owner) == DialogResult.OK && text.Text.Length > 0)
                {
                    this.PaperTitle.Name = text.Text;
                }
            }
        }

        #endregion

        #region 出力

        /// <summary>出力条件画面を出し、選んだ方法で伝票を出力します。</summary>
        public virtual void ShowOutputConditionDialog(Form parent, OutputMethodType methodType)
        {
            // If OutputConditionDialog is not a JournalOutputConditionDialogBase, binding and the
            // shared print dialog are skipped, but the dialog is still shown.
            JournalOutputConditionDialogBase dialog = this.OutputConditionDialog as JournalOutputConditionDialogBase;
            if (dialog != null)
            {
                dialog.BindingEntity = this.OutputCondition;
                dialog.ProgramName = this.Caption;
                dialog.PrintSettingsDialog = this.PrintSettingsDialog;
            }
            // The requested method is stored on the bound condition before the dialog opens, so it
            // is the preselected method.
            this.OutputCondition.OutputMethodType = methodType;
            if (this.OutputConditionDialog.ShowDialog(parent) != DialogResult.OK)
            {
                return;
            }
            // 画面のプレビュー（Screen）は伝票のプレビュー（Preview）として出力します。
            OutputMethodType selected = this.OutputConditionDialog.SelectedOutputMethodType;
            // Screen never reaches ExecuteOutput; it is mapped to Preview here.
            this.ExecuteOutput(parent, selected == OutputMethodType.Screen ? OutputMethodType.Preview : selected);
        }

        /// <summary>伝票を出力します：出力エンジンを作り、様式を読み、見出しを入れて、正式印刷の流れ（ExecuteFormalPrint）に渡します。</summary>
        protected virtual void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // A nonzero TargetJournalId outputs only that slip. Otherwise the list is copied, so
            // ClearPrintTarget emptying JournalIdList cannot empty the IDs this run still
            // iterates.
            List<int> ids = this.TargetJournalId != 0 ? new List<int> { this.TargetJournalId } : new List<int>(this.JournalIdList);
            if (ids.Count == 0)
            {
                TormetoMessageBox.ShowInformation(parent, "出力する伝票がありません。", this.Caption);
                return;
            }
            OutputEngine engine = this.CreateOutputEngine(methodType);
            // The engine must exist before the layout is loaded, and the layout before
            // SetHeaderInfo. Any failure returns without output.
            if (!this.SetDesignLayout(engine, methodType))
            {
                return;
            }
            this.SetHeaderInfo(engine);

            // The state carries the IDs, method and engine through to the wait dialog's callback.
            JournalExecuteState state = new JournalExecuteState(ids, this.OutputCondition);
            state.MethodType = methodType;
            state.Target = engine;
            if (!this.PreparationOutput(state))
            {
                return;
            }
            this.ExecuteFormalPrint(engine, parent, methodType, state);
        }

        /// <summary>出力の準備をして、進捗画面で出力します（正式印刷の設定画面を出すなら派生クラスが書き換えます）。</summary>
        protected virtual void ExecuteFormalPrint(OutputEngine engine, Form parent, OutputMethodType methodType, JournalExecuteState state)
        {
            // If document preparation is refused, the method returns and the target IDs stay
            // pending.
            if (!engine.PrepareDocument(parent, null))
            {
                return;
            }
            // Preview keeps the IDs, so the same slips can still be printed afterwards. Any other
            // method clears them here, before the wait dialog runs the output.
            if (methodType != OutputMethodType.Preview)
            {
                this.ClearPrintTarget();
            }
            this.WriteOpelationLog(methodType);
            // ExecuteOutputAsync is the work run inside the wait dialog.
            this.ShowWaitDialog(parent, methodType, state, this.ExecuteOutputAsync);
        }

        /// <summary>出力方法ごとの出力エンジンを作ります（出力先は一時ファイルか、PDF なら選んだファイル）。</summary>
        protected virtual OutputEngine CreateOutputEngine(OutputMethodType methodType)
        {
            OutputEngine engine = new OutputEngine(this.Caption);
            OtherOutputCondition other = this.OutputCondition.OtherOutputCondition;
            // PdfFile writes to the path chosen in the dialog; other methods write a temporary
            // file named program ID, underscore, a 32-digit GUID and ".pdf". With no
            // other-condition set, company name and page number are shown and date and user are
            // hidden. Preview maps to Preview, PdfFile to Pdf, and every other method to Print.
            engine.DocumentHeader = new OutputDocumentHeader
            {
                FilePath = methodType == OutputMethodType.PdfFile ? this.OutputConditionDialog.DocumentHeader.FilePath
                    : Path.Combine(Path.GetTempPath(), this.ClientInfo.ProgramId + "_" + Guid.NewGuid().ToString("N") + ".pdf"),
                CompanyName = this.ConditionData.Comp.FormalName,
                KoyomiMode = this.ConditionData.Comp.KoyomiMode,
                CompanyNameVisible = other == null || other.IsCompanyName,
                PageVisible = other == null || other.IsPageNum,
                PrintDateVisible = other != null && other.IsOutputDate,
                PrintUserInfoVisible = other != null && other.IsOutputUser,
                OutputType = methodType == OutputMethodType.Preview ? OutputType.Preview
                    : methodType == OutputMethodType.PdfFile ? OutputType.Pdf : OutputType.Print,
            };
            // This is the controller's shared PrintCondition, so settings made in the print dialog
            // and the formal-print flag from FormalPrintSettings apply to this engine.
            engine.PrintSettings = this.PrintCondition;
            ReportOutputDocumentBase document = this.CreateOutputDocument();
            document.Comp = this.ConditionData.Comp;
            document.SelectedOutputMethodType = methodType;
            engine.Document = document;
            return engine;
        }

        /// <summary>
        /// 出力条件で選んだ様式の設計を読んで出力エンジンに入れます。正式印刷の設定（FormalPrintSettings）と設計の調整（AdjustDesignLayout）もします。
        /// 様式がなければ知らせて false を返します。
        /// </summary>
        protected bool SetDesignLayout(OutputEngine engine, OutputMethodType methodType)
        {
            string displayName = this.OutputCondition.GetOutputMethodCondition(methodType).FormatDisplayName;
            // The catalog whose display name matches the format chosen for this method is used;
            // otherwise the first catalog; with an empty list a warning is shown and false
            // returned.
            BECommonOutputDesignCatalog catalog = this.OutputDesignCatalogList.Find(item => item.DisplayName == displayName)
                ?? (this.OutputDesignCatalogList.Count > 0 ? this.OutputDesignCatalogList[0] : null);
            if (catalog == null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "伝票の出力様式がありません。", this.Caption);
                return false;
            }
            BusinessEntityResult<BECommonOutputDesign> designResult = CPCommonOutputDesignFactory.Create().GetDesign(this.CallerId, catalog.Name);
            if (designResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, designResult, this.Caption);
                return false;
            }
            // The stored layout bytes are read as UTF-8 text and parsed into the engine's design
            // layout.
            using (StringReader reader = new StringReader(Encoding.UTF8.GetString(designResult.Target.Layout)))
            {
                engine.DesignLayout = new OutputDesignLayout(reader);
            }
            // Both hooks run after DesignLayout is set: formal-print settings first, then the
            // layout adjustment.
            this.FormalPrintSettings(engine, catalog);
            this.AdjustDesignLayout(engine.DesignLayout);
            return true;
        }

        /// <summary>様式の設計を出力の前に調整します。</summary>
        protected virtual void AdjustDesignLayout(OutputDesignLayout outputDesignLayout)
        {
        }

        /// <summary>様式が正式印刷（専用用紙）の設計なら正式印刷の設定を使います。</summary>
        protected virtual void FormalPrintSettings(OutputEngine outputEngine, BECommonOutputDesignCatalog outputDesign)
        {
            // Assigned on every output, so a previous formal-print format does not leave the flag
            // set on the shared PrintCondition.
            outputEngine.PrintSettings.UseFormalPrinterSettings = outputDesign.DesignType == OutputDesignType.FormalPrint;
        }

        /// <summary>出力の見出し（ヘッダー）を出力ドキュメントに入れます。</summary>
        protected abstract void SetHeaderInfo(OutputEngine outputEngine);

        /// <summary>伝票から出力するレコードを作ります。</summary>
        protected abstract object CreateRecords(OutputDocument document, List<BEInputSlip> slipList, ConditionData conditionData);

        /// <summary>出力の前の準備です。続けてよければ true。</summary>
        protected abstract bool PreparationOutput(JournalExecuteState state);

        /// <summary>出力ドキュメントを作ります。</summary>
        protected abstract ReportOutputDocumentBase CreateOutputDocument();

        /// <summary>出力する伝票を出力済みにします（次の出力の対象から外します）。</summary>
        protected void ClearPrintTarget()
        {
            // A single-slip output (nonzero TargetJournalId) leaves the pending list untouched.
            if (this.TargetJournalId == 0)
            {
                this.JournalIdList.Clear();
            }
        }

        /// <summary>伝票の出力を操作ログに書きます。</summary>
        protected void WriteOpelationLog(OutputMethodType methodType)
        {
            // The summary uses the current PaperTitle name, including any change made in
            // ShowPaperTitleSetting.
            AccOperationLog.Write(this.CallerId, new BEOperationLog
            {
                Type = OperationLogType.Print,
                Summary = this.PaperTitle.Name + "を出力",
            });
        }

        /// <summary>進捗画面を出して出力の処理をします。</summary>
        protected void ShowWaitDialog(Form parent, OutputMethodType methodType, JournalExecuteState state, ExecuteCallback callback)
        {
            // The wrapper stores the wait context on the state before calling the callback. The
            // finished dialog is registered with AddOutputTask after it closes.
            using (WaitDialog dialog = new WaitDialog(parent, methodType, state, (context, executeState) =>
            {
                state.WaitContext = context;
                callback(context, executeState);
            }))
            {
                dialog.MessageCaption = this.Caption;
                dialog.ShowDialogWithParent();
                this.AddOutputTask(dialog);
            }
        }

        /// <summary>伝票を読み、レコードにして出力エンジンで出力します。</summary>
        protected void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            JournalExecuteState state = (JournalExecuteState)executeState;
            OutputEngine engine = (OutputEngine)state.Target;
            List<BEInputSlip> slips = new List<BEInputSlip>();
            CPJournal proxy = CPJournalFactory.Create();
            // Before each fetch the user's cancel request is checked. A service error is stored
            // and cancels the engine. A result with no slip is skipped without notice.
            foreach (int id in state.JournalIdList)
            {
                if (context.Cancel)
                {
                    engine.Cancel = true;
                    break;
                }
                BusinessEntityWithLockResult<BEInputSlip> slipResult = proxy.Get(this.CallerId, id, false, false);
                if (slipResult.Status == BusinessStatus.Error)
                {
                    this.SetBusinessErrorOutput(slipResult);
                    engine.Cancel = true;
                    break;
                }
                if (slipResult.Target != null)
                {
                    slips.Add(slipResult.Target);
                }
            }
            // Records are built and the document executed only when nothing cancelled. An
            // execution error is stored and marks the engine cancelled.
            if (!engine.Cancel)
            {
                engine.Document.AddRecords(this.CreateRecords(engine.Document, slips, this.ConditionData));
                BusinessEntityResult<BEOutput> result = engine.ExecuteCurrentDocument();
                if (result.Status == BusinessStatus.Error)
                {
                    this.SetBusinessErrorOutput(result);
                    engine.Cancel = true;
                }
            }
            // Reached on every path, so FinalizeDocument always runs, even after a cancel or an
            // error.
            this.EndOutputAsync(context, state);
        }

        /// <summary>出力を終えます。画面・プリンターへの出力なら出力した PDF を開きます。</summary>
        protected void EndOutputAsync(WaitContext context, JournalExecuteState state)
        {
            OutputEngine engine = (OutputEngine)state.Target;
            // The engine is finalized before any result is judged.
            BusinessEntityResult<BEOutput> result = engine.FinalizeDocument();
            // A stored error takes precedence and is reset, so the next output starts with no
            // error.
            if (this.m_ErrorResult != null)
            {
                context.SetErrorOnFinish(this.m_ErrorResult.ErrorMessage, this.Caption);
                this.m_ErrorResult = null;
                return;
            }
            // A cancel with no stored error ends without a message.
            if (engine.Cancel)
            {
                return;
            }
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
                return;
            }
            // Preview and Print both open the produced PDF with the program associated with its
            // file type. A missing association raises Win32Exception, which is reported as a
            // finish error.
            if (state.MethodType != OutputMethodType.PdfFile && File.Exists(engine.DocumentHeader.FilePath))
            {
                try
                {
                    System.Diagnostics.Process.Start(engine.DocumentHeader.FilePath);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    context.SetErrorOnFinish("出力したファイルを開くプログラムがありません。\n" + engine.DocumentHeader.FilePath, this.Caption);
                }
            }
        }

        /// <summary>
        /// Set during the output work and read and cleared by EndOutputAsync; only the most recent
        /// error is kept.
        /// </summary>
        private BusinessResult m_ErrorResult;

        /// <summary>出力の処理で起きたエラーを、出力を終えたときに知らせます。</summary>
        protected void SetBusinessErrorOutput(BusinessResult result)
        {
            // A later call overwrites an earlier one.
            this.m_ErrorResult = result;
        }

        #endregion
    }

    /// <summary>
    /// 伝票の出力コントローラの基本クラス（画面の型を指定するもの）です。
    /// </summary>
    /// <typeparam name="TMainForm">伝票入力の画面</typeparam>
    public abstract class JournalOutputControllerBase<TMainForm> : JournalOutputControllerBase
        where TMainForm : Form
    {
        /// <summary>
        /// Only adds the main-form type constraint; all arguments pass through unchanged.
        /// </summary>
        protected JournalOutputControllerBase(TMainForm mainForm, OutputConditionEx outputCondition,
            List<BECommonOutputDesignCatalog> outputDesignCatalogList, List<int> journalIdList)
            : base(mainForm, outputCondition, outputDesignCatalogList, journalIdList)
        {
        }
    }
}
