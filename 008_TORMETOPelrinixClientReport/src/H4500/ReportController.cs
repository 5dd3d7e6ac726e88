/*
 * Builds and prints address labels from order rows, and also handles preview, PDF and Excel
 * output. Conditions and print settings are loaded from a profile named after the print type.
 * ExecuteOutput (or printDialog_TestPrint) configures an OutputEngine and a worker state, then
 * hands them to a WaitDialog whose callback, ExecuteOutputAsync, runs OutputHelper. OutputHelper
 * picks the source rows: generated sample rows, a fresh server calculation, or the snapshot of
 * ViewDataList. AddEntityList then packs each row's label, built by CreateLabelNames, two or four
 * to an output row. The m_IsTestPrint flag is shared state read by GetOutputDocument, OutputHelper
 * and AddEntityList, so it must be set before the document is created and is cleared after each
 * test output. SetCondition has to run before output so that OutputCondition and PrintCondition
 * hold the profile values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal partial class ReportController : PelrinixReportControllerBase<BEH4500Condition>
    {
        /// <summary>
        /// True while a test print is being produced. It is set by the formal print dialog result
        /// or by printDialog_TestPrint, and it switches the document type, the source rows and the
        /// start-position padding. It is reset to false after each test output.
        /// </summary>
        private bool m_IsTestPrint;

        /// <summary>
        /// Typed view of the base state; the cast throws if the base holds a state of another type.
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        /// <summary>
        /// Rows currently shown on screen. Output does not read this list directly:
        /// CreateDisplayViewState passes the worker state a Clone() of each row.
        /// </summary>
        public List<BEH4500> ViewDataList { get; set; } = new List<BEH4500>();

        /// <summary>
        /// メインフォーム
        /// </summary>
        public new MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// メインフォームを使用するか。
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// ユーザー一覧
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The dialog receives this controller, and ShowConditionDialog shows it.
            m_ConditionDialog = new ConditionDialog(this);
        }

        /// <summary>初期ログイン処理。</summary>
        /// <returns>初期ログインに成功した場合は true</returns>
        public override bool Load()
        {
            // The base result is returned unchanged, but the header, test-print hookup and flag
            // below are applied even when the base load fails.
            var ret = base.Load();

            //帳票ヘッダ社名
            DocumentHeader.CompanyName = SysInfo.CompanyName;
            //帳票ヘッダ年月和暦
            DocumentHeader.KoyomiMode = SysInfo.Nengo;

            //テスト印刷処理
            PrintSettingsDialog.TestPrint += printDialog_TestPrint;

            //帳票は、使用しない
            UseMainForm = false;

            return ret;
        }

        /// <summary>起動時、各グリッドのユーザ入力値を初期化する</summary>
        /// <returns>初期化に成功した場合は true</returns>
        protected override bool InitializeConditionData()
        {
            // If the base initialization fails, stop before loading the user list.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // Requests area users ordered by name.
            var condition = new BEAreaUserCondition();
            condition.OrderBy = BEAreaUserCondition.OrderByType.Name;
            condition.OrderByDirection = false;

            UserList = CPAreaUserFactory.Create().Find(CallerId, condition).Target;
            // Re-sorts the users on the client using the call receiver's collation, so the order
            // follows that comparer rather than the server ordering.
            UserList.Sort(new AreaUserNameCompare(ClientInfo.CallReceiver.Collation));

            return true;
        }

        /// <summary>起動時、各グリッドのユーザ入力値を取得する</summary>
        /// <returns>起動時各グリッドのユーザ入力値リスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the saved per-screen user input values through the H4500 proxy; SaveAMC writes
            // them back the same way.
            return CPH4500Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>終了時、各グリッドのユーザ入力値を保存する</summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH4500Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>条件ウィンドウ表示する</summary>
        /// <param name="parent">条件ウィンドウの親ウィンドウ</param>
        public override void ShowConditionDialog(System.Windows.Forms.Form parent)
        {
            // OK shows the chosen condition on the main form and then displays the view. Cancel
            // closes the main form only while UseMainForm is false, which Load sets. Any other
            // result does nothing.
            var result = ConditionDialog.ShowDialog(parent);

            if (result == DialogResult.OK)
            {
                MainForm.ShowCondition();
                base.DisplayView(parent);
            }
            else if (result == DialogResult.Cancel)
            {
                if (!UseMainForm)
                {
                    //帳票メニュー画面を閉じる
                    MainForm.Close();
                }
            }
        }

        /// <summary>出力方法を取得し出力条件ウィンドウ表示する</summary>
        /// <param name="parent">出力条件ウィンドウの親ウィンドウ</param>
        /// <param name="type">OutputMethodType</param>
        public override void ShowOutputConditionDialog(System.Windows.Forms.Form parent, OutputMethodType type)
        {
            //抽出条件のセットを取得
            SetCondition();

            // SetCondition has just loaded the profile settings. A test-category condition forces
            // UseMainForm off before the base dialog is shown.
            if (base.ConditionCollection[0].OutputCategoryType == OutputCategoryType.Test)
            {
                this.UseMainForm = false;
            }

            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>条件ウィンドウ終了時、ユーザ入力値を保存する</summary>
        protected override void SaveConditionOnClosing()
        {
            // Left empty, so condition input is not saved when the condition window closes.
            return;
        }

        /// <summary>
        /// 並び順1の項目データリスト
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Returns an empty list, so no items are offered for sort key 1; keys 2 and 3 and the
            // output range below do the same.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 並び順2の項目データリスト
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 並び順3の項目データリスト
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲の項目データリスト
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// Grid columns, in display order, for the order rows that labels are printed from.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("IsOutput"),           //出力
                new KomokuItem("OutputCount"),        //枚数
                new KomokuItem("JuchuUriagebi"),      //受注日付
                new KomokuItem("JuchuDenpyoNo"),      //受注番号
                new KomokuItem("AtesakiSyubetsu"),    //宛先種別
                new KomokuItem("AtesakiCode"),        //宛先code
                new KomokuItem("AtesakiMei"),         //宛先名称１
                new KomokuItem("Tekiyomei"),          //摘要名称
                new KomokuItem("Kingaku"),            //受注金額
                new KomokuItem("UchiSyohizei"),       //内、消費税
                new KomokuItem("SenpoTantousyaMei"),  //先方担当者名称
                new KomokuItem("Keisyo"),             //敬称1
                new KomokuItem("Tel"),                //電話番号
                new KomokuItem("YubinBango"),         //郵便番号
                new KomokuItem("Jyusyo1"),            //住所1
                new KomokuItem("Jyusyo2"),            //住所2
            };
        }

        /// <summary>画面表示毎の抽出条件のセットを取得
        /// </summary>
        public void SetCondition()
        {
            // Loads the output condition from the profile for the current print type, e.g.
            // PrintType.Tan reads profile "H4500_Tan".
            OutputCondition = ConditionDataFile.GetOutputCondition(CreateProfileName(CurrentCondition.PrintType));

            // The print condition uses the same name plus a suffix, e.g.
            // "H4500_Tan_PrintCondition", and is reloaded from it with formal printer settings
            // turned on.
            PrintCondition.ProfileSection = CreateProfileName(CurrentCondition.PrintType) + "_PrintCondition";
            PrintCondition.LoadPrintCondition(true);
            PrintCondition.UseFormalPrinterSettings = true;

            // The print and PDF settings dialogs are handed the print condition that was just
            // loaded.
            PrintSettingsDialog.PrintCondition = PrintCondition;
            PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.FormalPrintType;
            PdfSettingsDialog.PrintCondition = PrintCondition;

            // Preview and PDF are offered. Text file output is hidden, and header items (company,
            // date, tabular, user, page number) and color mode are turned off.
            OutputCondition.PreviewVisible = true;
            OutputCondition.PdfVisible = true;

            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.ExcelVisible = false;

            this.OutputCondition.CompanyNameEnabled = false;
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;
            this.OutputCondition.ColorMode = false;

            // This later assignment decides the final state, so Excel output ends up visible.
            this.OutputCondition.ExcelVisible = true;

            ((PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog).OutputCondition = OutputCondition;
        }

        /// <summary>
        /// 条件情報の種類に合わせて、プロファイルの名称を返す。
        /// </summary>
        /// <param name="printType">条件情報の種類</param>
        /// <returns>プロファイルの名称文字列</returns>
        private string CreateProfileName(BEH4500.PrintType printType)
        {
            // Profile name is the print type's enum name after a fixed prefix, e.g. Ren gives
            // "H4500_Ren".
            string profileName = "H4500_" + printType.ToString();

            return profileName;
        }

        /// <summary>出力処理を行うためのパラメータを作成する。</summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>OutputWorkerState</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH4500Condition condition, OutputConditionEx outputCondition)
        {
            // Passes the state a Clone() of each on-screen row instead of the rows held in
            // ViewDataList.
            return new OutputWorkerState(condition, outputCondition, this.ViewDataList.Select(viewData => viewData.Clone()).ToList());
        }

        /// <summary>帳票レイアウト用データを再作成する。</summary>
        /// <returns>計算情報付きの結果</returns>
        protected override BusinessResult CalculateOutput(BEH4500Condition condition)
        {
            // Recalculates the label rows on the server for the given condition.
            return CPH4500Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>帳票レイアウト表示用データを再作成する。</summary>
        /// <param name="view">ビュー</param>
        /// <param name="resultBase">再作成結果</param>
        /// <param name="state">OutputWorkerState</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Replaces the view document's result list with the recalculated rows.
            var result = resultBase as BusinessEntityResult<List<BEH4500>>;

            var document = (ViewDocument)view;

            document.H4500Result.Clear();
            document.H4500Result.AddRange(result.Target);
        }

        /// <summary>
        /// 出力方法に応じて印刷・プレビュー・PDF 出力を行う
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        /// <param name="methodType">出力方法</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // Copies the condition and output condition before anything is shown, so the worker
            // state is built from these copies.
            var condition = CurrentCondition.Clone();
            var outputCondition = OutputCondition.CloneEx();

            // Saves the current output condition to the print-type profile before output starts.
            ConditionDataFile.SetOutputCondition(OutputCondition, CreateProfileName(CurrentCondition.PrintType));

            var outputEngine = new OutputEngine(Caption);
            outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
            outputEngine.DesignLayout = GetOutputDesignLayout();

            // モノクロで出力する
            outputEngine.DesignLayout.Monochrome = true;

            outputEngine.PrintSettingsDialog = base.PrintSettingsDialog;
            outputEngine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.FormalPrintType | PrintSettingItemFlags.NotColorPrint;

            //フォント網掛けﾁｪｯｸ不可可
            outputEngine.PrintSettingsDialog.FontGradationDisable = true;

            outputEngine.PrintSettings = PrintCondition;
            outputEngine.PrintSettings.LoadPrintCondition(true);
            outputEngine.PrintSettings.PrintFontGradations = 0;
            outputEngine.PrintSettings.UseFormalPrinterSettings = true;

            // For printing, the formal print dialog is shown if the settings ask for it at
            // start-up or a test print is pending. SampleOutput clears the test flag, TestPrint
            // sets it, and any other result aborts the output.
            if (methodType == OutputMethodType.Print)
            {
                if (outputEngine.PrintSettings.StartUpFormalSetting || this.m_IsTestPrint)
                {
                    FormalPrintDialogResult fdResult = outputEngine.ShowFormalPrintDialog(parent, PrintSettingItemFlags.FormalPrintType);

                    if (fdResult == FormalPrintDialogResult.SampleOutput)
                    {
                        this.m_IsTestPrint = false;
                    }
                    else if (fdResult == FormalPrintDialogResult.TestPrint)
                    {
                        this.m_IsTestPrint = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // GetOutputDocument reads m_IsTestPrint, so the document must be created only after
            // the dialog above has settled the flag.
            outputEngine.Document = GetOutputDocument(outputCondition);
            outputEngine.Document.Header = SetOutputHeader(condition);

            // テスト印刷でなければプレビューからの印刷イベントを登録する
            if (!this.m_IsTestPrint)
            {
                // Printing from the preview is wired up only for normal output, not for test
                // prints.
                outputEngine.Document.PrintFromPreview += PrintFromPreview;
            }

            // Only the Tan layout checks that the paper is tall enough; if the check fails the
            // output stops after a message.
            if (CurrentCondition.PrintType == BEH4500.PrintType.Tan)
            {
                var rowHeight = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height;
                if (IsEnoughPrintArea(rowHeight, parent) == false)
                {
                    return;
                }
            }

            // Stop if the engine cannot prepare the document.
            if (!outputEngine.PrepareDocument(parent))
            {
                return;
            }

            // The state carries the copied conditions, the engine and the owner window to the
            // background callback.
            var state = CreateDisplayViewState(condition, outputCondition);
            state.OutputEngine = outputEngine;
            state.Owner = parent;

            var waitDialog = new WaitDialog();
            waitDialog.Tag = methodType;
            waitDialog.ProgressBarVisible = true;
            waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            waitDialog.ExecuteState = state;
            waitDialog.Callback = this.ExecuteOutputAsync;

            // Test print: the task is queued and run in the wait dialog, then the base output
            // runs, and the flag is cleared so the next output is normal.
            if (this.m_IsTestPrint)
            {
                this.AddOutputTask(waitDialog);
                waitDialog.ShowDialog(parent);

                // 印刷処理
                base.ExecuteOutput(parent, methodType);
                this.m_IsTestPrint = false;
            }
            else
            {
                if (methodType == OutputMethodType.Pdf)
                {
                    // When electronic document integration is on, the PDF gets a tag built from
                    // the state's condition before it is logged and handed off.
                    if (PdfEDocIntegration)
                    {
                        state.EDocItemTag = CreateEDocItemTag(state.Condition);
                    }

                    WriteOpelationLog(methodType);

                    OutputPdfIntegration(waitDialog);
                }
                else if (methodType == OutputMethodType.Preview)
                {
                    // Preview runs the task to completion first. ExecuteOutputAsync sets
                    // IsExistData, so the preview opens only when there were rows to show.
                    waitDialog.ShowDialog(parent);
                    waitDialog.Dispose();
                    if (state.IsExistData)
                    {
                        //印刷設定ダイアログのOKボタン押下時にプエリュー表示時用のページエリアチェック処理が
                        //削除された為、プレビュー表示時にページエリアチェックを行う
                        outputEngine.PrintSettingsDialog.ValidatePrinter += PrintSettingsDialog_ValidatePrinter;

                        outputEngine.ShowPreviewDailog(null);

                        outputEngine.PrintSettingsDialog.ValidatePrinter -= PrintSettingsDialog_ValidatePrinter;
                    }
                }
                else
                {
                    // Plain printing and the remaining methods are logged, queued and run in the
                    // wait dialog.
                    WriteOpelationLog(methodType);

                    this.AddOutputTask(waitDialog);
                    waitDialog.ShowDialog(parent);
                }
            }
        }

        /// <summary>
        /// Handles the test-print request from the print settings dialog. Unlike ExecuteOutput, it
        /// uses the current condition and output condition directly, forces output type Print, and
        /// takes its print settings from the dialog's own print condition.
        /// </summary>
        private void printDialog_TestPrint()
        {
            // Must be set before GetOutputDocument and before the worker runs, so that sample rows
            // and a test document are used.
            this.m_IsTestPrint = true;

            try
            {
                var outputEngine = new OutputEngine(Caption);
                outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
                outputEngine.DesignLayout = GetOutputDesignLayout();
                outputEngine.DocumentHeader.OutputType = OutputType.Print;
                outputEngine.PrintSettings = this.PrintSettingsDialog.PrintCondition;
                outputEngine.PrintSettings.PrintFontGradations = 0;
                outputEngine.PrintSettings.UseFormalPrinterSettings = true;
                outputEngine.Document = GetOutputDocument(OutputCondition);
                outputEngine.Document.Header = SetOutputHeader(this.CurrentCondition);

                // Same Tan paper-height check as ExecuteOutput, with the main form as the message
                // owner.
                if (CurrentCondition.PrintType == BEH4500.PrintType.Tan)
                {
                    var rowHeight = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height;
                    if (IsEnoughPrintArea(rowHeight, this.MainForm) == false)
                    {
                        return;
                    }
                }


                if (!outputEngine.PrepareDocument(this.MainForm))
                {
                    return;
                }

                var state = CreateDisplayViewState(this.CurrentCondition, this.OutputCondition);
                state.OutputEngine = outputEngine;

                var waitDialog = new WaitDialog();
                waitDialog.Tag = OutputMethodType.Print;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = state;
                waitDialog.Callback = this.ExecuteOutputAsync;
                this.AddOutputTask(waitDialog);
                // The wait dialog is owned by the print settings dialog that raised the test
                // print.
                waitDialog.ShowDialog(this.PrintSettingsDialog);
            }
            finally
            {
                // Cleared in finally, so an early return or an exception never leaves later output
                // in test mode.
                this.m_IsTestPrint = false;
            }
        }

        /// <summary>
        /// ページエリアチェック（プレビュー表示時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // Vetoes a printer choice in the preview's settings dialog when the Tan label no
            // longer fits the paper; other print types are always accepted.
            Form dialog = sender as Form;
            if (this.CurrentCondition.PrintType == BEH4500.PrintType.Tan)
            {
                if (IsEnoughPrintArea(e.OutputAreaSize.Height, dialog) == false)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// ページエリアチェック
        /// </summary>
        /// <param name="height">出力領域の高さ</param>
        /// <param name="owner">メッセージの親ウィンドウ</param>
        /// <returns>印刷可能な高さがある場合は true</returns>
        private bool IsEnoughPrintArea(float height, Form owner)
        {
            // Compares the height needed for one label row, which AdjustDesignValues derives from
            // the fixed row value at 10 pitch, with the available height. A height exactly equal
            // to the requirement passes.
            if (AdjustDesignValues.SetRowValue(63f, RowPitch.Pitch10) > height)
            {
                // 1行印字で1枚必要な高さを下回っている場合はエラーとして判定します。
                TormetoMessageBox.ShowExclamation(owner, "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", base.Title);

                return false;
            }

            return true;
        }

        /// <summary>非同期に実行されるタスク。</summary>
        /// <param name="context">進捗ダイアログのコンテキスト</param>
        /// <param name="executeState">非同期処理の引数</param>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // Runs inside the wait dialog and fills the engine's document through
            // ExecuteOutputHelper. FinalizeDocument is called even if the helper marked the engine
            // cancelled.
            var state = (OutputWorkerState)executeState;

            var engine = state.OutputEngine;

            ExecuteOutputHelper(context, state, engine);

            // プレビュー時で印刷対象がない場合はデータ無しダイアログを表示してプレビュー表示を行わないようにする
            // （プレビュー表示はダイアログ終了後に行う）
            var output = engine.FinalizeDocument();
            // Reset first so that an error leaves IsExistData false and the preview is skipped.
            state.IsExistData = false;
            if (output.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(output.ErrorMessage, this.Caption);
                return;
            }

            state.IsExistData = output.Target.ExistData;
            if (!state.IsExistData)
            {
                // If there are no rows, an information message is shown when the dialog finishes,
                // instead of an empty preview.
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// プレビュー出力を行うとき、GetOutputDocument を使用する事が多い。
        /// 通常のプレビュー/印刷と処理が異なるとき、オーバーライドして、別のドキュメントのインスタンスを返してください。
        /// </summary>
        /// <param name="OutputCondition">OutputConditionEx</param>
        /// <returns>OutputDocument</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The parameter is not used; the document type depends only on whether a test print is
            // in progress.
            return new ReportOutputDocument(this.m_IsTestPrint);
        }

        /// <summary>非同期に実行されるタスクを補助する関数。</summary>
        /// <param name="context">進捗ダイアログのコンテキスト</param>
        /// <param name="state">非同期処理の引数</param>
        /// <param name="document">OutputDocument</param>
        /// <param name="addH4500List">addH4500List</param>
        /// <returns>処理に成功した場合は true</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH4500>, bool> addH4500List)
        {
            // Chooses the source rows and passes them to addH4500List. Returns false, and adds
            // nothing further, when the context is cancelled before or after adding, when adding
            // fails, or when the server calculation returns an error.
            var successful = false;

            var condition = state.Condition;
            var outputCondition = state.OutputCondition;
            var viewDataList = state.ViewDataList;

            if (context.Cancel)
            {
                return successful;
            }

            if (this.m_IsTestPrint)
            {
                var list = new List<BEH4500>();

                // The sample rows fill exactly one output row: four for the Ren layout, two for
                // any other.
                var rowCount = (condition.PrintType == BEH4500.PrintType.Ren) ? 4 : 2;

                for (var i = 0; i < rowCount; i++)
                {
                    var entity = new BEH4500();
                    entity.SetTestPrintData(condition.SysInfo);

                    list.Add(entity);
                }

                if (!addH4500List(document, list))
                {
                    return successful;
                }
            }
            else if (condition.OutputCategoryType == OutputCategoryType.Test)
            {
                // 明細の情報を計算します
                var calcResult = CPH4500Factory.Create().CalculateOutput(CallerId, condition);

                if (calcResult.Status == BusinessStatus.Ok)
                {
                    var engine = state.OutputEngine;

                    //エンジンへ追加
                    if (!addH4500List(document, calcResult.Target))
                    {
                        return successful;
                    }
                }
                else if (calcResult.Status == BusinessStatus.Error)
                {
                    context.SetErrorOnFinish(calcResult.ErrorMessage, this.Caption);
                    return successful;
                }
            }
            else
            {
                // The normal path prints the cloned on-screen rows held in the state.
                if (!addH4500List(document, viewDataList))
                {
                    return successful;
                }
            }

            if (context.Cancel)
            {
                return successful;
            }

            successful = true;

            return successful;
        }

        /// <summary>出力設計が帳票側の場合に使用される処理。
        /// OutputEngine へ データを追加する</summary>
        /// <param name="engine">OutputEngine</param>
        /// <returns>処理に成功した場合は true</returns>
        private bool AddEntityList(OutputEngine engine, List<BEH4500> addList)
        {
            // Reads the condition from the document header, which is expected to be a List of
            // BEH4500Condition, and uses its first entry.
            var condition = ((List<BEH4500Condition>)engine.Document.Header)[0];

            var newList = new List<H4500OutputEntity>();

            // Labels per output row: four for Ren and two for any other print type.
            var rowLabels = condition.PrintType == BEH4500.PrintType.Ren ? 4 : 2;

            var bufList = new List<H4500LabelEntity>();

            H4500LabelEntity bufLabel;

            // The document is executed before records are added, and this status is what the
            // method returns in every path.
            var executeResult = engine.ExecuteCurrentDocument();

            if (addList.Count == 0)
            {
                return executeResult.Status == BusinessStatus.Ok;
            }

            // Excel output skips label packing: it writes one Excel entity per row marked for
            // output.
            if (engine.DocumentHeader.OutputType == OutputType.Excel)
            {
                engine.Document.AddRecords(addList.Where(entity => entity.IsOutput).Select(entity => new H4500ExcelOutputEntity(entity)).ToList());

                return executeResult.Status == BusinessStatus.Ok;
            }

            // Blank padding moves the first label to the chosen start position. For example, start
            // row 3 and start column 2 add two empty rows and one empty label, so the first label
            // lands in the second slot of the third row. Test prints always start at the top left.
            var startRow = condition.PrintStartRow;
            var startColumn = condition.PrintStartColumn;
            if (!this.m_IsTestPrint)
            {
                // 開始行まで何もしない行を突っ込む
                for (var i = startRow; i > 1; i--)
                {
                    newList.Add(new H4500OutputEntity());
                }

                for (var i = startColumn; i > 1; i--)
                {
                    bufList.Add(new H4500LabelEntity());
                }
            }

            // リスト分だけ追加する
            addList.ForEach(record =>
            {
                // Rows not marked for output are skipped.
                if (!record.IsOutput)
                {
                    return;
                }

                // A count of zero falls back to the condition's base print count. For example,
                // OutputCount 0 with BasePrintCount 2 prints the label twice.
                var rowCount = (record.OutputCount == 0) ? condition.BasePrintCount : record.OutputCount;

                // The same label object is added once per copy.
                bufLabel = CreateLabelNames(record);

                // 指定枚数分追加
                for (var i = rowCount; i != 0; i--)
                {
                    bufList.Add(bufLabel);

                    // A full row is flushed and the buffer replaced. For example, with two labels
                    // per row, row A with count 3 yields (A,A) and leaves A buffered, and a
                    // following row B with count 1 completes (A,B).
                    if (bufList.Count == rowLabels)
                    {
                        // 4 ラベルで 1 行
                        if (rowLabels == 4)
                        {
                            newList.Add(new H4500OutputEntity
                            {
                                Label1 = bufList[0],
                                Label2 = bufList[1],
                                Label3 = bufList[2],
                                Label4 = bufList[3],
                            });
                        }
                        else
                        {
                            // 2 ラベルで 1 行
                            newList.Add(new H4500OutputEntity
                            {
                                Label1 = bufList[0],
                                Label2 = bufList[1],
                            });
                        }

                        // 一行完成していたらバッファをクリアする
                        bufList = new List<H4500LabelEntity>();
                    }
                }
            });

            // 最後余った分をリストに入れておわり
            if (bufList.Count == 3)
            {
                newList.Add(new H4500OutputEntity
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1],
                    Label3 = bufList[2],
                });
            }
            else if (bufList.Count == 2)
            {
                newList.Add(new H4500OutputEntity
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1],
                });
            }
            else if (bufList.Count == 1)
            {
                newList.Add(new H4500OutputEntity
                {
                    Label1 = bufList[0],
                });
            }

            // エンジンへ追加
            engine.Document.AddRecords(newList);

            return executeResult.Status == BusinessStatus.Ok;
        }

        /// <summary>ラベル情報とレイアウト情報を制作</summary>
        /// <param name="recode">BEH4500</param>
        /// <returns>ラベル対応情報</returns>
        private H4500LabelEntity CreateLabelNames(BEH4500 recode)
        {
            // Chooses the three text lines of a label from which of the two customer names are
            // present and whether a contact person line is wanted. A contact line requires both a
            // contact name and the condition flag.
            var meiCheck1 = !PelrinixStringTool.IsNullOrEmpty(recode.TokuisakiMei1);
            var meiCheck2 = !PelrinixStringTool.IsNullOrEmpty(recode.TokuisakiMei2);

            var isSenpoTantosya = !PelrinixStringTool.IsNullOrEmpty(recode.SenpoTantosyaMei)
                && ConditionCollection[0].IsSenpoTantosya;

            var newLine = new H4500LabelEntity(recode);

            // Both names and a contact: each goes on its own line, with the second and third lines
            // indented two spaces. The contact uses Keisyo2, while name lines use Keisyo.
            if (meiCheck1 && meiCheck2 && isSenpoTantosya)
            {
                newLine.Mei1 = recode.TokuisakiMei1;
                newLine.Mei2 = new string(' ', 2) + recode.TokuisakiMei2;
                newLine.Mei3 = new string(' ', 2) + recode.SenpoTantosyaMei.TrimEnd() + " " + recode.Keisyo2;
            }
            else if (meiCheck1 && meiCheck2 && !isSenpoTantosya)
            {
                // Both names and no contact: if the second name is longer than 30 by
                // GetStringLength, the honorific moves to its own line after 30 spaces. Otherwise
                // the labels shift down one line and the honorific follows the second name.
                if (recode.TokuisakiMei2.TrimEnd().GetStringLength() > 30)
                {
                    newLine.Mei1 = recode.TokuisakiMei1;
                    newLine.Mei2 = new string(' ', 2) + recode.TokuisakiMei2;
                    newLine.Mei3 = new string(' ', 30) + recode.Keisyo;
                }
                else
                {
                    newLine.Mei2 = recode.TokuisakiMei1;
                    newLine.Mei3 = new string(' ', 2) + recode.TokuisakiMei2.TrimEnd() + " " + recode.Keisyo;
                }
            }
            else if (meiCheck1 && !meiCheck2 && isSenpoTantosya)
            {
                newLine.Mei2 = recode.TokuisakiMei1;
                newLine.Mei3 = new string(' ', 2) + recode.SenpoTantosyaMei.TrimEnd() + " " + recode.Keisyo2;
            }
            else if (!meiCheck1 && meiCheck2 && isSenpoTantosya)
            {
                newLine.Mei2 = recode.TokuisakiMei2;
                newLine.Mei3 = new string(' ', 2) + recode.SenpoTantosyaMei.TrimEnd() + " " + recode.Keisyo2;
            }
            else if (meiCheck1 && !meiCheck2 && !isSenpoTantosya)
            {
                if (recode.TokuisakiMei1.TrimEnd().GetStringLength() > 32)
                {
                    newLine.Mei2 = recode.TokuisakiMei1;
                    newLine.Mei3 = new string(' ', 30) + recode.Keisyo;
                }
                else
                {
                    newLine.Mei2 = recode.TokuisakiMei1.TrimEnd() + " " + recode.Keisyo;
                }
            }
            else if (!meiCheck1 && meiCheck2 && !isSenpoTantosya)
            {
                // The same rule as above, applied to the second name when only it is present.
                if (recode.TokuisakiMei2.TrimEnd().GetStringLength() > 32)
                {
                    newLine.Mei2 = recode.TokuisakiMei2;
                    newLine.Mei3 = new string(' ', 30) + recode.Keisyo;
                }
                else
                {
                    newLine.Mei2 = recode.TokuisakiMei2.TrimEnd() + " " + recode.Keisyo;
                }
            }
            else if (!meiCheck1 && !meiCheck2 && isSenpoTantosya)
            {
                newLine.Mei3 = recode.SenpoTantosyaMei.TrimEnd() + " " + recode.Keisyo2;
            }
            else
            {
                // No names and no contact: only the honorific is printed, on the last line after
                // 30 spaces.
                newLine.Mei3 = new string(' ', 30) + recode.Keisyo;
            }

            return newLine;
        }

        /// <summary>出力設定情報を取得する。</summary>
        /// <returns>OutputDesignLayout</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Tan uses the Tan design; every other print type uses the Ren design. The layout
            // editor is told the print type as well.
            var layoutEditor = new LayoutEditorH4500(ConditionCollection[0].PrintType);

            string designName;

            if (ConditionCollection[0].PrintType != BEH4500.PrintType.Tan)
            {
                designName = "TORMETO.Pelrinix.H4500.Ren.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.H4500.Tan.OutputDesign";
            }

            return layoutEditor.Edit(CallerId, designName);
        }

        /// <summary>非同期に実行されるタスクを補助する関数。</summary>
        /// <param name="context">進捗ダイアログのコンテキスト</param>
        /// <param name="workerState">非同期処理の引数</param>
        /// <param name="outputEngine">outputEngine</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Fills the document using AddEntityList and marks the engine cancelled if that fails
            // or the user cancels.
            var executed = this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList);
            if (!executed)
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Excelデータ出力
        /// </summary>
        public override void ExportExcel(Form parent)
        {
            // Saves the current output condition to the print-type profile before the base Excel
            // export runs.
            ConditionDataFile.SetOutputCondition(OutputCondition, CreateProfileName(CurrentCondition.PrintType));

            base.ExportExcel(parent);
        }

        /// <summary>
        /// Excel出力用の設計情報を取得する。
        /// </summary>
        /// <returns>Excel出力用の設計情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // A selected index of 2 or more uses the Tokutei Excel design; indexes 0 and 1 use the
            // other design.
            if (this.CurrentCondition.SelectedIndex >= 2)
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4500.Tokutei.ExcelDesign");
            }
            else
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4500.SyukkaZumiMisyukka.ExcelDesign");
            }
        }

        /// <summary>
        /// 非表示にする列の名称リストを返します。
        /// </summary>
        /// <returns>非表示にする列の名称リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            var invisibleList = base.GetInvisibleTypeList();

            // The recipient-type column is shown only when the direct-shipping slip type is No and
            // sending to the direct-shipping address is on; any other combination hides it.
            if (this.CurrentCondition.ChokusoDenpyo != BEH4500.ChokusoDenpyoType.No || this.CurrentCondition.IsSendChokusosaki == false)
            {
                invisibleList.Add("ColAtesakiSyubetu");
            }

            // When contact persons are not printed, every contact-related column is hidden.
            if (this.CurrentCondition.IsSenpoTantosya == false)
            {
                invisibleList.AddRange(new[]
                {
                    "ColSenpoTantosyaMei",
                    "ColSenpoTantosyaKeisyo",
                    "ColTantoBusyo",
                    "ColYakusyoku",
                    "ColKeitaiTelNo",
                    "ColSenpoTantosyaMailAddress",
                    "ColSenpoTantosyaTelNo",
                    "ColSenpoTantosyaFaxNo",
                });
            }

            return invisibleList;
        }

        /// <summary>
        /// 電子帳簿保存フレームワーク 要求時に適用する文書の摘要を生成する
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>摘要文字列</returns>
        protected override string MakeEDocSummary(BEH4500Condition condition)
        {
            // The same summary text is returned whatever the condition.
            return "出荷ラベル";
        }

        /// <summary>
        /// 選択した得意先DBの検索
        /// </summary>
        /// <param name="tokuisakiCode">得意先コード</param>
        /// <returns>得意先</returns>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(string tokuisakiCode )
        {
            // Finds the customer master entries whose code equals the given one. Only the first
            // department is requested, and every optional joined detail is turned off.
            var condition = new BEMasterTmsCondition();
            condition.TorihikisakiCode = tokuisakiCode;
            condition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;

            condition.BumonOutputType = BumonOutputType.First;
            condition.IsWithHistory = OnOffType.Off;
            condition.IsWithKinyuKikan = OnOffType.Off;
            condition.IsWithKyujitsu = OnOffType.Off;
            condition.IsWithSeikyusakiMei = OnOffType.Off;
            condition.IsWithSenpoTantosya = OnOffType.Off;
            condition.IsWithShimebiMei = OnOffType.Off;
            condition.IsWithSyuTantosyaMei = OnOffType.Off;
            condition.IsWithTokuisakiZandaka = OnOffType.Off;
            condition.IsWithTorihikisakiKubunMei = OnOffType.Off;
            condition.IsWithUpdateUserName = OnOffType.Off;
            condition.IsWithYobiKomoku = OnOffType.Off;

            return new CPH1500().Find(CallerId, condition);
        }

        /// <summary>
        /// マスタ_直送先の検索
        /// </summary>
        /// <param name="chokusosakiCode">直送先コード</param>
        /// <returns>直送先マスタ情報</returns>
        public BusinessEntityResult<List<BEYMS>> GetYms(string chokusosakiCode)
        {
            // Finds direct-shipping master entries whose code equals the given one.
            var condition = new BEYMSCondition();
            condition.yms_tcd = chokusosakiCode;
            condition.yms_tcdOperator        = WhereQueryOperator.Equal;

            BusinessEntityResult<List<BEYMS>> result2 = new CPYMS().Find(CallerId, condition);

            return result2;
        }

        #region OutputWorkerState

        /// <summary>
        /// 出力処理を行うためのパラメータを保持するクラス。
        /// </summary>
        class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>表示帳票データ</summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>帳票から準計算して取得した一覧の情報</summary>
            public List<BEH4500> ViewDataList { get; private set; }

            /// <summary>
            /// Keeps the conditions and the row snapshot that the background output works from; the
            /// engine, owner and data flag are set on the base state afterwards.
            /// </summary>
            public OutputWorkerState(BEH4500Condition condition, OutputConditionEx outputCondition, List<BEH4500> viewDataList)
                : base(condition, outputCondition)
            {
                ViewDataList = viewDataList;
            }

            protected override IViewDocument CreateViewDocument()
            {
                // Gives the state this report's own view document type, which the ViewDocument
                // property casts to.
                return new ViewDocument();
            }
        }

        #endregion
    }
}
