/*
 * Drives one report screen: a condition dialog, a screen view, and print, preview, PDF and Excel
 * output of per-bank payment rows returned by CPS6800Factory. Control enters through Load and
 * ShowConditionDialog, which set up the output-condition dialog and then display the view. That
 * view is filled by CalculateOutput and ReflectedViewDocument. ExecuteOutput builds an
 * OutputEngine and runs ExecuteOutputAsync inside a WaitDialog. That path calls OutputHelper,
 * which syncs the CPS1A00 cache, recalculates, and passes the rows to AddEntityList for
 * formatting. GetKaisyaKoza keeps the chosen "from" account in BEBankAccountFrom, and
 * GetBankAccountInfo reads it later, so the account must be looked up before the demand-data
 * dialog is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.EBTool;
using TORMETO.EDocIntegration.ClientProxy;


namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// Report controller typed on BES6800Condition; the base class calls the overrides below at its
    /// own points in the load, display and output cycle.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6800Condition>
    {
        #region Constructors

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog gets this controller so it can call back into GetKaisyaKoza and
            // ShowCreateDemandDataDialog; it is also the owner window of the demand-data dialog.
            m_ConditionDialog = new ConditionDialog(this);
            // The four local account code/name fields start as empty strings rather than null, so
            // callers can compare them to string.Empty right away.
            LocalKozaCodeFrom = string.Empty;
            LocalKozaCodeTo = string.Empty;
            LocalKozaMeiFrom = string.Empty;
            LocalKozaMeiTo = string.Empty;
        }

        #endregion

        #region Properties
        /// <summary>
        /// MainForm を取得します。
        /// このアプリの MainForm です。
        /// </summary>
        [Browsable(false)]
        public MainForm MainForm
        {
            // Casts through object to reach this application's MainForm type, because the base
            // property has a different declared type.
            get { return (MainForm)(object)(base.MainForm); }
        }

        /// <summary>
        /// Set only by GetKaisyaKoza when isFrom is true; GetBankAccountInfo reads it to build the
        /// account block for the demand-data dialog.
        /// </summary>
        private BEBankAccount BEBankAccountFrom { get; set; }

        public override string ColorItemName
        {
            get
            {
                
                // Comma-separated color slot names; the position of each name is the index
                // SetColor reads from ColorSetting, e.g. the line color is index 0 and the
                // minus-value color is index 8. Empty slots are unused positions.
                return "罫線,タイトル行,明細行,,別名／別計,,,総合計,マイナス値,,,,,,,";
            }
        }
        public string LocalKozaCodeFrom { get; set;}

        public string LocalKozaCodeTo { get; set; }

        public string LocalKozaMeiFrom { get; set; }

        public string LocalKozaMeiTo { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// No key-1 items for this report.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// No key-2 items for this report.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }
        /// <summary>
        /// No output-range items for this report.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>() { };
        }

        /// <summary>
        /// Runs the base load first so OutputConditionDialog and OutputCondition exist before they
        /// are cast and configured below; the base result is passed through unchanged.
        /// </summary>
        public override bool Load()
        {
            var ret = base.Load();
            ((PelrinixSimpleOutputConditionDialog)OutputConditionDialog).ColorButtonAllwaysHide = true;
            // SetOutputConditionDialog binds the dialog to OutputCondition and applies the same
            // visibility flags that follow.
            SetOutputConditionDialog();

            OutputCondition.PreviewVisible = true;
            OutputCondition.PdfVisible = true;
            OutputCondition.TextFileVisible = false;
            OutputCondition.CompanyNameEnabled = false;
            OutputCondition.OutputDateEnabled = false;
            OutputCondition.TabularEnabled = false;
            OutputCondition.OutputUserEnabled = false;
            OutputCondition.PageNumEnabled = false;


            // Page numbering is on by default even though its checkbox is disabled.
            OutputCondition.OtherOutputCondition.IsPageNum = true;

            return ret;
        }

        /// <summary>
        /// 条件ダイアログを表示し、表示後に再集計＆再出力を行います。
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        public override void ShowConditionDialog(Form parent)
        {
            // On OK the condition panel is refreshed and the view is rebuilt; on any other result
            // the whole main form closes, so cancelling the first condition dialog ends the
            // screen.
            if (ConditionDialog.ShowDialog(parent) == DialogResult.OK)
            {
                this.MainForm.ShowCondition();
                // 帳票表示処理
                this.DisplayView(parent);
            }
            else
            {
                ((Form)this.MainForm).Close();
            }
        }

        /// <summary>
        /// Loads this program's saved settings list for the current caller from the CPS6800
        /// service.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return CPS6800Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// Writes the settings list back through the same service and caller id used by GetAMC.
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS6800Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// Column identifiers for the screen grid, in display order; the first two are the tree and
        /// check columns, and the rest are the bank and payee fields.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("Check"),
                new KomokuItem("KinyuKikanCode"),
                new KomokuItem("KinyuKikanMei"),
                new KomokuItem("YokinSyumoku"),
                new KomokuItem("UserNo"),
                new KomokuItem("ShiharaisakiMei"),
                new KomokuItem("SaikenKingaku"),
                new KomokuItem("ShiharaiKijitsu"),
            };
        }

        /// <summary>
        /// Supplies the nested OutputWorkerState, whose CreateViewDocument returns the ViewDocument
        /// type that ReflectedViewDocument casts to.
        /// </summary>
        protected override PelrinixReportControllerBase<BES6800Condition>.OutputWorkerStateBase
            CreateDisplayViewState(BES6800Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// Refreshes the cache first; if the sync fails, its error result is returned and the
        /// calculation is not run.
        /// </summary>
        protected override BusinessResult CalculateOutput(BES6800Condition condition)
        {
            var cacheMasterResult = SyncCacheMasterOnBankRequestFrom();
            if (cacheMasterResult.Status == BusinessStatus.Error)
            {
                return cacheMasterResult;
            }
            // Screen path: passes false as the third argument, whereas OutputHelper passes true
            // for print output.
            return CPS6800Factory.Create().CalculateOutput(this.CallerId, condition, false);
        }

        /// <summary>
        /// Copies the calculation result into the view document, replacing whatever it held before.
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view,
            BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BES6800>>;
            var document = (ViewDocument)view;
            // Cleared before refilling, so a second display never shows rows from the previous
            // run.
            document.S6800Result.Clear();
            if (result.Target != null)
            {
                // Rows whose DataKubun is 0 are left out of the screen view; a null Target leaves
                // the view empty.
                document.S6800Result.AddRange(result.Target.Where(x=> x.DataKubun != 0));
            }
        }

        /// <summary>
        /// Reloads the saved output condition and switches the dialog into its full mode, with
        /// color, Excel, company name, date and user enabled.
        /// </summary>
        internal void SetOutputConditionProperty()
        {
            var dialog = (PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog;
            OutputCondition = ConditionDataFile.GetOutputCondition();
            // Must run before the flag changes below, because SetOutputConditionDialog hides the
            // color button and disables company name, date and user again.
            SetOutputConditionDialog();
            dialog.ColorButtonAllwaysHide = false;
            OutputCondition.ColorMode = true;
            OutputCondition.ExcelVisible = true;
            OutputCondition.CompanyNameEnabled = true;
            OutputCondition.OutputDateEnabled = true;
            OutputCondition.OutputUserEnabled = true;
            // Print settings are stored under a profile section of ProgramId plus
            // "_PrintCondition", and all gradation options are turned off before loading.
            PrintCondition.ProfileSection = this.ProgramId + "_PrintCondition";
            PrintCondition.UseRowHeightGradation = false;
            PrintCondition.UseColoumnWidthGradation = false;
            PrintCondition.UseFontGradation = false;
            PrintCondition.UseFormalPrinterSettings = false;
            PrintCondition.LoadPrintCondition(true);
            // The print and PDF settings dialogs share this one PrintCondition instance, so a
            // change in either one is seen by both and by ExecuteOutput.
            PrintSettingsDialog.PrintCondition = PrintCondition;
            PdfSettingsDialog.PrintCondition = PrintCondition;
        }

        /// <summary>
        /// Builds the account and bank information from BEBankAccountFrom and shows the demand-data
        /// dialog modally over the condition dialog. Returns true only when that dialog ends with
        /// OK.
        /// </summary>
        internal bool ShowCreateDemandDataDialog(int accountId)
        {
            var account = GetBankAccountInfo();

            using (var dialog = new CreateDemandDataDialog(base.CurrentCondition, account, base.SysInfo, base.ClientInfo))
            {
                if (dialog.ShowDialog(m_ConditionDialog) != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds a company bank account by Id, or by code when Id is 0. Id wins when both are
        /// given. With Id 0 and an empty code it returns a new empty account. It returns null when
        /// the lookup errors or matches nothing.
        /// </summary>
        internal BEBankAccount GetKaisyaKoza(int Id, string code, string programName, bool isFrom)
        {
            if (Id == 0 && code == string.Empty)
            {
                return new BEBankAccount();
            }
            if (Id != 0)
            {
                // Id lookup uses an equality condition; only the first match is used.
                var result = CPS1A00Factory.Create().FindAccount(base.ClientInfo.CallerId, new BEBankAccountCondition() { Id = Id, IdOperator = WhereQueryOperator.Equals });
                if (result.Status == BusinessStatus.Error || result.Target.Count == 0)
                {
                    return null;
                }
                // Only lookups for the "from" account are remembered; the "to" side returns the
                // account without storing it.
                if (isFrom)
                {
                    BEBankAccountFrom = result.Target[0];
                }
                return result.Target[0];
            }
            // Id指定がない時はコードで検索
            else if(code != string.Empty)
            {
                // Code lookup is the same as the Id branch apart from the condition; the first
                // match is returned and, when isFrom is set, stored.
                var result = CPS1A00Factory.Create().FindAccount(base.ClientInfo.CallerId, new BEBankAccountCondition() { Code = code, CodeOperator = WhereQueryOperator.Equals });
                if (result.Status == BusinessStatus.Error || result.Target.Count == 0)
                {
                    return null;
                }
                if (isFrom)
                {
                    BEBankAccountFrom = result.Target[0];
                }
                return result.Target[0];
            }
            return null;
        }

        /// <summary>
        /// Calls CPS1A00's BeginSyncCache and then EndSyncCache right away, so the call blocks
        /// until the sync finishes. Returns the first error result found, or a new BusinessResult
        /// when none failed.
        /// </summary>
        private BusinessResult SyncCacheMasterOnBankRequestFrom()
        {
            var results = new List<BusinessResult>();

            IAsyncResult asr = null;
            var client = CPS1A00Factory.Create();

            asr = client.BeginSyncCache(base.CallerId, null, null);
            results.Add(client.EndSyncCache(asr));

            // The list holds only the one sync result, so this loop returns that result if it is
            // an error.
            foreach (var result in results)
            {
                if (result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        #endregion

        /// <summary>
        /// 出力する預金情報を返します
        /// </summary>
        /// <returns></returns>
        private BEBankAccountInformation GetBankAccountInfo()
        {
            // BankInformation starts as an empty object, so Bank and BankBranch simply stay unset
            // when their lookups fail or find nothing.
            var be = new BEBankAccountInformation()
            {
                BankAccount = BEBankAccountFrom,
                BankInformation = new BEBankInformation()
            };

            // Branch and bank are looked up by the ids held on the stored account; this expects
            // GetKaisyaKoza to have set BEBankAccountFrom beforehand.
            var brresult = CPS1A00Factory.Create().FindBankBranch(base.ClientInfo.CallerId, new BEBankBranchCondition { Id = be.BankAccount.BankBranchId, IdOperator = WhereQueryOperator.Equals });
            if (brresult.Status != BusinessStatus.Error && brresult.Target.Count > 0)
            {
                be.BankInformation.BankBranch = brresult.Target[0];
            }

            var bresult = CPS1A00Factory.Create().FindBank(base.ClientInfo.CallerId, new BEBankCondition { Id = be.BankAccount.BankId, IdOperator = WhereQueryOperator.Equals });
            if (bresult.Status != BusinessStatus.Error && bresult.Target.Count > 0)
            {
                be.BankInformation.Bank = bresult.Target[0];
            }

            return be;
        }

        /// <summary>
        /// Saves the current output condition under ProgramId; called before printing and Excel
        /// export so the user's choices are kept for the next run.
        /// </summary>
        private void SaveOutputCondition()
        {
            ConditionDataFile.SetOutputCondition(this.OutputCondition, ProgramId);
        }

        /// <summary>
        /// Binds the output-condition dialog to the current OutputCondition with a fresh color
        /// dialog and the slot names from ColorItemName, then applies the restricted defaults:
        /// preview and PDF shown, text file hidden, and the header and footer options disabled.
        /// </summary>
        private void SetOutputConditionDialog()
        {
            var dialog = (PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog;
            dialog.OutputCondition = OutputCondition;
            dialog.ColorButtonAllwaysHide = true;
            dialog.ColorSettingsDialog = new PelrinixColorSettingsDialog(ClientInfo);
            dialog.ColorItemName = ColorItemName;

            OutputCondition.PreviewVisible = true;
            OutputCondition.PdfVisible = true;
            OutputCondition.TextFileVisible = false;
            OutputCondition.CompanyNameEnabled = false;
            OutputCondition.OutputDateEnabled = false;
            OutputCondition.TabularEnabled = false;
            OutputCondition.OutputUserEnabled = false;
            OutputCondition.PageNumEnabled = false;


            OutputCondition.OtherOutputCondition.IsPageNum = true;
        }

        #region 帳票出力

        /// <summary>
        /// Bridges the base output hook to OutputHelper, using AddEntityList to feed rows. Any
        /// false result, whether from cancel, error or a failed add, sets Cancel on the engine.
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BES6800Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            if (this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, this.AddEntityList) == false)
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Output always uses a new ReportOutputDocument, whatever output condition is passed.
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument();
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // The print layout is edited by S6800LayoutEditor for the current condition; the Excel
            // layout below is loaded unedited by design name.
            return new S6800LayoutEditor(this.CurrentCondition).Edit(this.CallerId, "TORMETO.Pelrinix.S6800.OutputDesign");
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S6800.ExcelDesign");
        }

        /// <summary>
        /// Builds and runs one print, preview or PDF job. Condition and output condition are cloned
        /// first, so later edits on screen do not affect a job already running.
        /// </summary>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {

            var condition = CurrentCondition.Clone();

            var outputCondition = OutputCondition.CloneEx();
            this.SaveOutputCondition();

            var engine = new OutputEngine(Caption);
            engine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
            engine.PrintSettingsDialog = this.PrintSettingsDialog;
            engine.PrintSettingsDialog.FontGradationDisable = true;
            var editor = new S6800LayoutEditor(this.CurrentCondition);
            engine.DesignLayout = editor.Edit(this.CallerId, "TORMETO.Pelrinix.S6800.OutputDesign");
            // When page display is off, footer items named "Page" or "PageManually" are removed
            // from the layout.
            if (!engine.DocumentHeader.PageVisible)
            {
                //ページ番号非表示
                var footers = engine.DesignLayout.GetItemCollection(OutputClass.Footer);
                if (footers != null)
                {
                    footers.RemoveAll(item => item.Name == "Page" || item.Name == "PageManually");
                }
            }
            //罫線用レイアウト
            engine.DesignLayout.FooterLineVisible = OutputCondition.OtherOutputCondition.IsOutputUser || OutputCondition.OtherOutputCondition.IsOutputDate;
            //モノトーンをOutputType毎に設定する
            var monochrome = false;
            // Each output type has its own color option, and option index 0 means monochrome. For
            // example, a printer job whose Printing option index is 0 prints monochrome. Any other
            // output type leaves monochrome false.
            if (engine.DocumentHeader.OutputType == OutputType.View)
            {
                monochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.Preview).OptionSelectedIndex == 0;
            }
            else if (engine.DocumentHeader.OutputType == OutputType.Printer)
            {
                monochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.Printing).OptionSelectedIndex == 0;
            }
            else if (engine.DocumentHeader.OutputType == OutputType.PDF)
            {
                monochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.PDF).OptionSelectedIndex == 0;
            }
            engine.DesignLayout.Monochrome = monochrome;
            // Colors are applied only for color output; monochrome keeps the layout's own colors.
            if (!engine.DesignLayout.Monochrome)
            {
                SetColor(engine);
            }
            engine.Document = new ReportOutputDocument();
            engine.PrintSettings = this.PrintCondition;
            engine.PrintSettings.LoadPrintCondition(true);
            engine.PrintSettings.PrintFontGradations = 0;
            engine.PrintSettings = PrintCondition;
            ((PelrinixOutputDocumentBase)engine.Document).PrintFromPreview += PrintFromPreview;
            // The header built from the condition is later read by AddEntityList as a list whose
            // first element is the BES6800Condition.
            engine.Document.Header = SetOutputHeader(condition);
            // When document preparation returns false, the method returns before any work state,
            // log entry or wait dialog is created.
            if (!engine.PrepareDocument(parent))
            {
                return;
            }

            // The cloned condition and output condition go into the work state that
            // ExecuteOutputAsync receives through ExecuteState.
            var workState = CreateDisplayViewState(condition, outputCondition);
            workState.OutputEngine = engine;
            workState.Owner = parent;

            // The operation log entry is written before the wait dialog starts, so it is recorded
            // even if the run later finds no data.
            this.WriteOpelationLog(methodType);

            var dialog = new WaitDialog();
            dialog.Tag = methodType;
            dialog.ProgressBarVisible = true;
            dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            dialog.ExecuteState = workState;
            // The wait dialog runs ExecuteOutputAsync with workState as its argument.
            dialog.Callback = ExecuteOutputAsync;
            //ダイアログ実行
            //プレビュー
            if (methodType == OutputMethodType.Preview)
            {
                // Preview runs modally; the preview window opens only when ExecuteOutputAsync
                // reported data.
                dialog.ShowDialog(parent);
                dialog.Dispose();
                if (workState.IsExistData)
                {
                    engine.ShowPreviewDailog(null);
                }
            }
            //PDF
            else if (methodType == OutputMethodType.PDF)
            {
                // When PDF document integration is on, an integration tag is built from the cloned
                // condition before the PDF is produced.
                if (PdfEDocIntegration)
                {
                    workState.EDocItemTag = CreateEDocItemTag(workState.Condition);
                }
                OutputPdfIntegration(dialog);
            }
            //印刷
            else
            {
                // Printing runs in a modeless wait dialog owned by the main form and is registered
                // as a background output task, so the screen stays usable.
                dialog.Show(MainForm);
                AddOutputTask(dialog);
            }


        }

        /// <summary>
        /// Maps color slots to layout styles by index into ColorSetting, matching the ColorItemName
        /// order: 0 line, 1 title, 2 detail, 4 the Key1 alias/subtotal row, 7 grand total, 8 minus
        /// values.
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Wait-dialog callback: fills the document, then finalizes it and records whether there
        /// was data, for ExecuteOutput to check afterward.
        /// </summary>
        private void ExecuteOutputAsync(WaitContext context, Object executeState)
        {
            var state = (OutputWorkerStateBase)executeState;
            var engine = state.OutputEngine;
            this.ExecuteOutputHelper(context, state, engine);
            //データが存在した場合は後処理実行
            var result = engine.FinalizeDocument();
            //対象データが無い場合の処理
            state.IsExistData = false;
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result.ErrorMessage, Caption);
            }
            else
            {
                state.IsExistData = result.Target.ExistData;
                //対象データが無い場合、メッセージを表示する               
                if (!state.IsExistData && state.ErrorInfo == null)
                {
                    context.SetErrorOnFinish("対象データがありません。", Caption, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Syncs the cache, recalculates, and hands the rows to addS6800List. It checks for cancel
        /// before the calculation, after it, and after adding. Returns true only when the run gets
        /// through every step.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES6800>, bool> addS6800List)
        {

            var flag = false;
            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            var cacheMasterResult = SyncCacheMasterOnBankRequestFrom();
            if (cacheMasterResult.Status == BusinessStatus.Error)
            {
                return flag;
            }

            if (context.Cancel)
            {
                return flag;
            }
            // Print path: passes true as the third argument, unlike CalculateOutput, which passes
            // false for the screen.
            var result = CPS6800Factory.Create().CalculateOutput(this.CallerId, condition, true);

            if (context.Cancel)
            {
                return flag;
            }
            // An error result is reported to the user and stops the output before Target is read.
            if (result.Status == BusinessStatus.Error)
            {
                state.ErrorInfo = result;
                context.SetErrorOnFinish(result.ErrorMessage, Caption);
                return flag;
            }
            // The progress maximum is the row count returned.
            context.MaximumProgressValue = result.Target.Count;
            // Rows are added only on Normal status; any other non-error status skips adding but
            // can still return true.
            if (result.Status == BusinessStatus.Normal)
            {
                var engine = state.OutputEngine;
                if (!addS6800List(document, result.Target))
                {
                    return flag;
                }
            }
            if (context.Cancel)
            {
                return flag;
            }
            flag = true;
            return flag;
        }

        /// <summary>
        /// Turns the calculated rows into output entities, adds them to the engine's document and
        /// renders it. Returns true only on Normal status. Formatting depends on whether the target
        /// is Excel.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BES6800> addList)
        {
            var outputTarget = new List<S6800OutputEntity>();
            // Expects the document header to be the condition list set by ExecuteOutput.
            var condition = ((List<BES6800Condition>)engine.Document.Header)[0];
            var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            if (addList != null)
            {
                //金融機関毎、小計に印字するコードを作成する
                //個々の明細
                S6800OutputEntity outputKeyEntity = null;
                addList.ForEach(s6800 =>
                {
                    var outputEntity = new S6800OutputEntity(s6800);
                    switch (outputEntity.DataKubun)
                    {
                        // In Excel output a bank row is not added itself; it only becomes the key
                        // for the rows that follow. In print output it is added with the code
                        // label.
                        case BES6800.DataKubunType.Kikan:
                            //金融機関コード
                            if (isExcel)
                            {
                                outputKeyEntity = new S6800OutputEntity(s6800);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(outputEntity.KinyukikanCode))
                                {
                                    // Label is the bank code, a hyphen and the branch number, e.g.
                                    // code "0001" and MiseBango "123" give "0001-123". With no
                                    // bank code, four spaces are used in place of the code.
                                    outputEntity.KinyukikanShitenCode = "    -" + outputEntity.MiseBango;
                                }
                                else
                                {
                                    outputEntity.KinyukikanShitenCode = outputEntity.KinyukikanCode + "-" + outputEntity.MiseBango;
                                }
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BES6800.DataKubunType.SiharaiPerKinyuKikan:
                        case BES6800.DataKubunType.SaikenKecchi:
                            //コード変換
                            if (isExcel)
                            {
                                // Excel detail rows get leading spaces trimmed from the account
                                // number and the key bank's fields copied in; this expects a bank
                                // row to have come earlier in the list.
                                outputEntity.KozaBango = outputEntity.KozaBango.TrimStart();
                                EditExcelMeisai(outputEntity, outputKeyEntity, condition);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(outputEntity.KinyukikanCode))
                                {
                                    outputEntity.KinyukikanShitenCode = "    -" + outputEntity.MiseBango;
                                }
                                else
                                {
                                    outputEntity.KinyukikanShitenCode = outputEntity.KinyukikanCode + "-" + outputEntity.MiseBango;
                                }


                                //取引先名カナの印字幅は、UserNo以外は全角21桁（42）
                                string spc = "";
                                // The kana is limited to 37 minus the supplier-code digit count
                                // when that count is over 7, e.g. 10 digits gives 27. Otherwise it
                                // is limited to 30.
                                if (base.SysInfo.ShireKeta > 7)
                                {
                                    //取引先コードの長さが８桁以上・・・37 - 機能設定の桁数
                                    spc = spc.PadRight(37 - base.SysInfo.ShireKeta);
                                    spc = StringTool.GetStartSubString(outputEntity.ShiharaisakiKana, 37 - base.SysInfo.ShireKeta);
                                }
                                else
                                {
                                    //取引先コードの長さが ８桁未満・・・30
                                    spc = spc.PadRight(37 - 7);
                                    spc = StringTool.GetStartSubString(outputEntity.ShiharaisakiKana, 37 - 7);
                                }

                                
                                //取引先コードと別名（カナ）の整形を行う
                                outputEntity.ShiharaisakiCodeKana = KomokuEdit.EditCode(KomokuID.ShiharaisakiCode, base.SysInfo, outputEntity.ShiharaisakiCode) + spc;
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        // Per-bank total rows are added in both modes; Excel output also gets the
                        // key bank fields and the request date.
                        case BES6800.DataKubunType.SaikenGokeiPerKinyukikan:
                            if (isExcel)
                            {
                                EditExcelMeisai(outputEntity, outputKeyEntity, condition);
                            }
                            outputTarget.Add(outputEntity);
                            break;
                        // Grand-total rows are always added; only Excel output also sets the
                        // request date from the condition.
                        case BES6800.DataKubunType.TotalKingaku:
                            if (isExcel)
                            {
                                outputEntity.Seikyubi = (int)condition.Seikyubi;
                            }
                            outputTarget.Add(outputEntity);
                            break;
                    }
                });
            }
            // Every entity is added in one call and then rendered; a render status other than
            // Normal makes OutputHelper cancel the engine.
            engine.Document.AddRecords(outputTarget);

            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }

        /// <summary>
        /// Saves the output condition first so the Excel choices are kept, then lets the base class
        /// export.
        /// </summary>
        public override void ExportExcel(Form parent)
        {
            this.SaveOutputCondition();
            base.ExportExcel(parent);
        }

        /// <summary>
        /// エクセル出力の際、余白を除いた項目の編集及びキー情報保存を行います。
        /// </summary>
        private void EditExcelMeisai(S6800OutputEntity outputEntity, S6800OutputEntity outputkeyEntity, BES6800Condition condition)
        {
            // Copies the request date and every bank, branch, account-type and account-number
            // field from the key bank row, plus its user number, into the detail row. Leading
            // spaces are trimmed from the key account number.
            outputEntity.Seikyubi = (int)condition.Seikyubi;

            outputEntity.ToriatsukaiKinyukikanCode = outputkeyEntity.KinyukikanCode;
            outputEntity.ToriatsukaiKinyukikanMiseBango = outputkeyEntity.MiseBango;
            outputEntity.ToriatsukaiKinyukikanMei = outputkeyEntity.KinyukikanMei;
            outputEntity.ToriatsukaiKinyukikanKinyukikanKana = outputkeyEntity.KinyukikanKana;
            outputEntity.ToriatsukaiKinyukikanShitenMei = outputkeyEntity.ShitenMei;
            outputEntity.ToriatsukaiKinyukikanShitenKana = outputkeyEntity.ShitenKana;
            outputEntity.ToriatsukaiKinyukikanYokinSyumokuMei = outputkeyEntity.YokinSyumokuMei;
            outputEntity.ToriatsukaiKinyukikanKozaBango = outputkeyEntity.KozaBango.TrimStart();
            outputEntity.JisyaRiyosyaBango = outputkeyEntity.DensaiNetUserNo;
        }

        /// <summary>
        /// The electronic-document summary is a fixed report title, whatever the condition.
        /// </summary>
        protected override string MakeEDocSummary(BES6800Condition condition)
        {
            return "発生記録請求一覧表";
        }
        #endregion

        /// <summary>
        /// Work state for this report; its only additions are the typed ViewDocument accessor and
        /// its factory.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// Hides the base property with a typed version; the getter casts, so the base value
            /// must be a ViewDocument.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BES6800Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }


            /// <summary>
            /// Ensures the base class creates this report's ViewDocument, which
            /// ReflectedViewDocument relies on when it casts.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }
}
