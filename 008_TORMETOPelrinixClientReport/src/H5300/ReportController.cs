/*
 * Drives the address-label report: it loads and saves application entries through the report's
 * service factory, shows the condition dialog, and fixes the output options so that only preview
 * and PDF are offered. ExecuteOutput and printDialog_TestPrint build an OutputEngine and hand it
 * to a WaitDialog. The WaitDialog runs ExecuteOutputAsync, which calls ExecuteOutputHelper, then
 * OutputHelper, then AddEntityList, and AddEntityList packs label records into rows of two or
 * four. The m_IsTestPrint flag is shared state read by GetOutputDocument, OutputHelper and
 * AddEntityList, and each output path resets it when it ends. SetCondition must run before
 * ExecuteOutput, because it loads the OutputCondition and PrintCondition that ExecuteOutput copies
 * and saves. The later lookup helpers check closing days, billing periods, departments, customers
 * and customer categories, and write results into ConditionCollection[0].
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// 宛名ラベルのコントローラです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH5300Condition>
    {
        /// <summary>
        /// テスト印刷か
        /// </summary>
        private bool m_IsTestPrint;

        /// <summary>
        /// 表示結果ビュー画面のワーカーの状態を取得、設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // Casts the base state to the nested OutputWorkerState, so the cast throws if the base
            // holds a state of another type.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 色変更対象項目名文字列を取得します。
        /// </summary>
        public override string ColorItemName
        {
            // Color item names are comma-separated, and empty entries are kept so that each named
            // item stays at its own position in the list.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// メインフォームを取得します。
        /// </summary>
        public new MainForm MainForm
        {
            // The constructor passes its MainForm to the base, so this downcast returns the same
            // form.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// メインフォームを使用するかどうか
        /// </summary>
        public bool UseMainForm
        {
            // Load and ShowOutputConditionDialog only ever set this to false. ShowConditionDialog
            // reads it to decide whether a cancel closes the main form.
            get;
            set;
        }

        /// <summary>
        /// CreateDisplayViewState copies this list into each worker state. OutputHelper prints that
        /// copy when the category is not 通常 and no test print is running.
        /// </summary>
        public List<BEH5300> ViewDataList
        {
            get;
            set;
        } = new List<BEH5300>();

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">印刷形態の異なる宛名ラベルフォーム</param>
        /// <param name="container">複数帳票用画面インスタンスのコンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // m_ConditionDialog also serves as the owner of the warning boxes shown by GetSmb,
            // GetSmbr and GetSbumon.
            m_ConditionDialog = new ConditionDialog(this);
        }
        #region Load
        /// <summary>
        /// 起動時処理のすべてを実行します。
        /// </summary>
        /// <returns>起動を継続するかどうか(true=継続)</returns>
        public override bool Load()
        {
            // base.Load runs first, and its result is returned unchanged, so the header and dialog
            // setup below runs even when the base asks to stop.
            bool result = base.Load();
            base.DocumentHeader.CompanyName = base.SysInfo.CompanyName;
            base.DocumentHeader.KoyomiMode = base.SysInfo.Nengo;

            // The test-print button in the print settings dialog runs printDialog_TestPrint, which
            // prints a sample on its own path instead of going through ExecuteOutput.
            base.PrintSettingsDialog.TestPrint += new Action(printDialog_TestPrint);
            UseMainForm = false;

            return result;
        }

        /// <summary>
        /// アプリケーション管理情報を取得します。
        /// </summary>
        /// <returns>アプリケーション管理情報</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created for each call, and CallerId identifies the caller to the
            // service.
            return CPH5300Factory.Create().LoadPelrinixApp(base.CallerId);
        }
        #endregion Load

        #region Condition
        /// <summary>
        /// アプリケーション管理情報を保存します。
        /// </summary>
        /// <param name="amcList">アプリケーション管理情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves through a new proxy, mirroring GetAMC.
            CPH5300Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>
        /// 条件設定ダイアログを表示します。
        /// </summary>
        /// <param name="parent">親フォーム</param>
        public override void ShowConditionDialog(Form parent)
        {
            // OK refreshes the condition display on the main form and then builds the view. Cancel
            // closes the main form only when UseMainForm is false. Any other result does nothing.
            DialogResult result = this.ConditionDialog.ShowDialog(parent);
            if (result == DialogResult.OK)
            {
                this.MainForm.ShowCondition();
                this.DisplayView(parent);
            }
            // メインフォームを使用しない時は、条件設定ダイアログのキャンセルで終了
            else if (result == DialogResult.Cancel && !UseMainForm)
            {
                this.MainForm.Close();
            }
        }

        /// <summary>
        /// 出力条件設定ダイアログを表示します。
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="type">出力形態</param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // 印刷は条件設定を確認しない
            SetCondition();
            // SetCondition loads the profile first, so the base dialog opens with fresh settings.
            // The 通常 category clears UseMainForm, so a later cancel in the condition dialog closes
            // the main form.
            if (CurrentCondition.OutputCategoryType == OutputCategoryType.通常)
            {
                UseMainForm = false;
            }
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// 条件保存をします。
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
        }

        /// <summary>
        /// 発行条件（締日ごと・請求先単位）ごとの印刷条件を作ります。条件画面はどちらの欄を書くかを ProgramKey（H530001・H530002）で決めます。
        /// </summary>
        protected override List<BEH5300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds the list from the stored application entries, and
            // ArrangeTitleConditions then reorders it, passing 2 and the report key as its
            // arguments.
            return this.ArrangeTitleConditions(base.CreateConditionList(amcCollection), 2, "H5300");
        }
        #endregion Condition

        #region SetComboBoxItems
        /// <summary>
        /// 並び替え1で使用する項目IDのリストを返します。
        /// </summary>
        /// <returns>並び替え1で使用する項目IDのリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Returns a new empty list on each call, so no item IDs are offered for this sort key.
            return new List<KomokuID>();

        }

        /// <summary>
        /// 並び替え2で使用する項目IDのリストを返します。
        /// </summary>
        /// <returns>並び替え2で使用する項目IDのリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Empty for the same reason as sort key 1.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 並び替え3で使用する項目IDのリストを返します。
        /// </summary>
        /// <returns>並び替え3で使用する項目IDのリスト</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Empty for the same reason as sort key 1.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲コンボで使用する項目IDのリストを返します。
        /// </summary>
        /// <returns>出力範囲コンボで使用する項目IDのリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Empty, so the output range combo gets no item IDs from here.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 宛名ラベル固有の項目リストを作成して返します。
        /// </summary>
        /// <returns>宛名ラベル固有の項目リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // A new list of eleven column keys is built on each call, in this order.
            return new List<KomokuItem>
                {
                    new KomokuItem("IsOutput"),
                    new KomokuItem("OutputCount"),
                    new KomokuItem("TokuisakiCode"),
                    new KomokuItem("TokuisakiMei1"),
                    new KomokuItem("TokuisakiMei2"),
                    new KomokuItem("SenpoTantousyaMei"),
                    new KomokuItem("Keisyo"),
                    new KomokuItem("Tel"),
                    new KomokuItem("YubinBango"),
                    new KomokuItem("Jyusyo1"),
                    new KomokuItem("Jyusyo2")
                };
        }
        #endregion SetComboBoxItems

        #region Dialog
        /// <summary>
        /// 出力条件を読み込み、画面に設定します。
        /// </summary>
        public void SetCondition()
        {
            // 出力条件を取得
            OutputCondition = ConditionDataFile.GetOutputCondition(
                CreateProfileName(CurrentCondition.PrintType));


            // Output condition and print condition share the profile name built from PrintType, so
            // each layout keeps its own settings. For example, A4単票 reads "H5300_A4単票" and the
            // section "H5300_A4単票_PrintCondition".
            PrintCondition.ProfileSection = CreateProfileName(CurrentCondition.PrintType) + "_PrintCondition";
            // The section must be set before loading, or the print condition would be read from
            // the section used before.
            PrintCondition.LoadPrintCondition(true);

            // 印刷設定
            PrintCondition.UseFormalPrinterSettings = true;             // 帳票プリンタは使用するのがデフォルト
            PrintSettingsDialog.PrintCondition = PrintCondition;        // 印刷設定ダイアログに印刷条件をセット
            // ExecuteOutput later replaces these flags with a set that adds ValidatePrintArea, so
            // this narrower set applies only to the settings dialog opened before output.
            PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.FormalPrint; // 帳票プリンタを使用するかどうかというチェック欄のみとする
            // PDF設定
            PdfSettingsDialog.PrintCondition = PrintCondition;          // PDF設定に印刷条件をセット

            // 出力先は操作者に自由にしてもらう
            OutputCondition.PreviewVisible = true;
            // Only preview and PDF are enabled. This matches GetOutputDesignLayoutExcel, which
            // returns null.
            OutputCondition.PdfVisible = true;
            // 上記以外の出力先ボタンは非表示
            OutputCondition.TextFileVisible = false;
            OutputCondition.ExcelVisible = false;

            // 宛名ラベルは下記設定値固定
            OutputCondition.CompanyNameEnabled = false;       // 会社名
            // These header options are switched off on every SetCondition call, which overrides
            // whatever the loaded profile held.
            OutputCondition.OutputDateEnabled = false;        // 出力日
            OutputCondition.TabularEnabled = false;           // 頁番号
            OutputCondition.OutputUserEnabled = false;        // 出力ユーザ
            OutputCondition.PageNumEnabled = false;           // 総ページ
            OutputCondition.ColorMode = false;                // カラーかモノ黒か

            // 出力条件設定を画面に表示
            ((PelrinixSimpleOutputConditionDialog)OutputConditionDialog).OutputCondition = OutputCondition;

        }

        private string CreateProfileName(BEH5300.PrintType printType)
        {
            // The enum name becomes the suffix. For example, PrintType.A4連続 gives "H5300_A4連続".
            return "H5300_" + printType.ToString();
        }
        #endregion Dialog

        #region OutputAndDisplayView
        /// <summary>
        /// ビューの表示に使う状態クラスを作成して返します。
        /// </summary>
        /// <param name="condition">帳票条件</param>
        /// <returns>状態クラス</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH5300Condition condition
            , TORMETO.Pelrinix.ClTools.OutputConditionEx outputCondition)
        {
            // Each item's Clone result goes into a new list, so the worker state holds its own
            // list rather than ViewDataList itself.
            return new OutputWorkerState(
                condition,
                outputCondition,
                ViewDataList.Select(viewData => viewData.Clone()).ToList());
        }

        /// <summary>
        /// 帳票計算を行います。
        /// </summary>
        /// <param name="condition">帳票条件</param>
        /// <returns>TORMETO.BaseFramework.BusinessResult</returns>
        protected override BusinessResult CalculateOutput(BEH5300Condition condition)
        {
            // Makes the same service call that OutputHelper makes directly for the 通常 category.
            return CPH5300Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 帳票計算結果をビューへ反映します。
        /// </summary>
        /// <param name="view">反映先ビュー</param>
        /// <param name="resultBase">帳票計算結果</param>
        /// <param name="state">処理状態</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Expects the calculation result to be a BusinessEntityResult<List<BEH5300>>. Clear
            // runs before AddRange, so a repeated reflection replaces the view's rows instead of
            // appending to them.
            var result = resultBase as BusinessEntityResult<List<BEH5300>>;
            var view2 = (ViewDocument)view;
            view2.H5300Result.Clear();
            view2.H5300Result.AddRange(result.Target);
        }

        /// <summary>
        /// 画像まで作りこみます。(帳票枚数分ビューが作られる)
        /// </summary>
        /// <param name="state">処理状態</param>
        protected override void DisplayViewWorker(object state)
        {
            // Adds nothing to the base worker.
            base.DisplayViewWorker(state);
        }

        /// <summary>
        /// 印刷処理を実行します。
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="methodType">出力方法</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // ワーカースレッドで使用するため現在の条件をclone
            BEH5300Condition condition = CurrentCondition.Clone();
            // The worker gets copies of the condition and the output condition. The live
            // OutputCondition is the one saved to the profile, under the same name that
            // SetCondition reads.
            OutputConditionEx outputCondition = OutputCondition.CloneEx();
            // 出力条件をプロファイルに出力条件を保存
            ConditionDataFile.SetOutputCondition(OutputCondition, CreateProfileName(CurrentCondition.PrintType));

            // 出力エンジンを作成
            OutputEngine outputEngine = new OutputEngine(this.Caption);

            // 帳票用の設定
            outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
            // GetOutputDesignLayout picks the single-sheet or continuous design from
            // ConditionCollection[0].PrintType.
            outputEngine.DesignLayout = GetOutputDesignLayout();
            //いつでも黒で印刷する
            outputEngine.DesignLayout.Monochrome = true;
            // The shared print settings dialog is reused, so the flag and font changes below stay
            // on it after this output ends.
            outputEngine.PrintSettingsDialog = base.PrintSettingsDialog;
            outputEngine.PrintSettingsDialog.FormalPrintItemFlags =
                PrintSettingItemFlags.FormalPrint | PrintSettingItemFlags.ValidatePrintArea;
            outputEngine.PrintSettingsDialog.FontGradationDisable = true;
            outputEngine.PrintSettings = PrintCondition;
            // Reloads the print condition from the profile section that SetCondition chose.
            // PrintFontGradations is set to 0 after this load, so the load cannot bring back a
            // stored value.
            outputEngine.PrintSettings.LoadPrintCondition(true);
            outputEngine.PrintSettings.PrintFontGradations = 0;
            // 印刷設定で帳票プリンタを使っていたら、サイレントで利用する
            outputEngine.PrintSettings.UseFormalPrinterSettings = true;

            // The formal-print dialog appears only for Print, and only when its startup setting is
            // on or a test print is pending. StartUpFormalSetting continues as a normal print,
            // TestPrint switches the run to sample labels, and any other result leaves without
            // output.
            if (methodType == OutputMethodType.Print && (outputEngine.PrintSettings.StartUpFormalSetting || m_IsTestPrint))
            {
                // 印刷設定で帳票プリンタを使用する場合で設定ダイアログが必要な場合

                var result = outputEngine.ShowFormalPrintDialog(parent,
                    PrintSettingItemFlags.FormalPrint);

                // Setting the flag here, before GetOutputDocument runs, makes the new document and
                // the label building follow the choice made in the dialog.
                if (result == FormalPrintDialogResult.StartUpFormalSetting)
                {
                    m_IsTestPrint = false;
                }
                else if (result == FormalPrintDialogResult.TestPrint)
                {
                    m_IsTestPrint = true;
                }
                else
                {
                    //通常帳票のキャンセルの場合は出力自体起動しない
                    return;
                }
            }

            // OutputDocumentを作成
            outputEngine.Document = GetOutputDocument(outputCondition);
            // 帳票の条件を出力ドキュメントにセット
            // DataTableをカラム名を指定して帳票に渡す場合、Documentをnewしてセットした直後でないとカラム情報が上書きされてしまうため、DataTableを渡すのは別メソッドで行うこととした。
            outputEngine.Document.Header = SetOutputHeader(condition);

            // プレビュー時の印刷ボタンを押した際の処理
            // 印刷ボタンはExecuteCallback内でまとめて呼び出すがイベント発火自体は
            // 内部で発生するのでイベント周りは今のまま。
            if (!m_IsTestPrint)
            {
                ((PelrinixOutputDocumentBase)outputEngine.Document).PrintFromPreview +=
                    new Action(base.PrintFromPreview);
            }

            // 印刷エリアのチェックを行い足りない場合は警告ダイアログを表示
            if (CurrentCondition.PrintType == BEH5300.PrintType.A4単票)
            {
                // Only A4単票 checks the paper height, and A4連続 skips it. On failure the flag is
                // cleared, so the next run is not treated as a test print.
                if (!IsEnoughPrintArea(
                        outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height,
                       parent))
                {
                    m_IsTestPrint = false;
                    return;
                }
            }

            // 帳票の準備処理を行う
            if (!outputEngine.PrepareDocument(
                parent,
                null))
            {
                // A failed prepare also clears the test flag before leaving.
                m_IsTestPrint = false;
                return;
            }

            // WaitDialogにセットするワーカー用の情報を作成する
            OutputWorkerStateBase workerState = CreateDisplayViewState(condition, outputCondition);
            // The worker reaches the engine and owner form only through this state object.
            workerState.OutputEngine = outputEngine;
            workerState.Owner = parent;

            // 帳票出力用のWaitForm
            WaitDialog waitFrm = new WaitDialog();
            // Tag keeps the method type with the dialog. The marquee style shows activity without
            // a percentage.
            waitFrm.Tag = methodType;
            waitFrm.ProgressBarVisible = true;
            waitFrm.ProgressBarStyle = ProgressBarStyle.Marquee;

            // WaitDialogクラスのExecuteState(object型)に状態クラスを登録しCallbackEventHandlerで実行命令を行います。
            waitFrm.ExecuteState = workerState;
            // The WaitDialog runs ExecuteOutputAsync with ExecuteState as its second argument.
            waitFrm.Callback = ExecuteOutputAsync;

            // The test print records a task, runs the output, calls the base ExecuteOutput for its
            // follow-up work, and then clears the flag. Only this path calls the base method.
            if (m_IsTestPrint)
            {
                // ビューア以外の印刷は起動操作に対する履歴をタスクに登録する必要がある

                AddOutputTask(waitFrm);
                waitFrm.ShowDialog(parent);
                // 後処理としてベースのを呼ぶ
                base.ExecuteOutput(parent, methodType);
                m_IsTestPrint = false;
            }
            else
            {
                // Integration output adds an e-document tag only when base.PdfEDocIntegration is
                // set. It then hands the wait dialog to base.OutputPdfIntegration instead of
                // showing it here.
                if (methodType == OutputMethodType.PCA出力着と連携)
                {
                    if (base.PdfEDocIntegration)
                    {
                        workerState.EDocItemTag = base.CreateEDocItemTag(workerState.Condition);
                    }
                    base.WriteOpelationLog(methodType);
                    base.OutputPdfIntegration(waitFrm);
                }
                else if (methodType == OutputMethodType.Preview)
                {
                    // プレビューでは帳票出力時にデータの存在チェックを行い
                    // データが無い場合はプレビューを表示しないようにする
                    waitFrm.ShowDialog(parent);
                    // The dialog is disposed only after it closes, and IsExistData has been set by
                    // ExecuteOutputAsync by then.
                    waitFrm.Dispose();

                    // The preview opens only when the finished document reports data. The printer
                    // check is attached just for the preview's lifetime and removed afterwards, so
                    // repeated previews do not stack handlers on the shared dialog.
                    if (workerState.IsExistData)
                    {
                        outputEngine.PrintSettingsDialog.ValidatePrinter += PrintSettingsDialog_ValidatePrinter;
                        outputEngine.ShowPreviewDailog(null);

                        outputEngine.PrintSettingsDialog.ValidatePrinter -= PrintSettingsDialog_ValidatePrinter;
                    }
                }
                else
                {
                    // Other methods, such as Print and PDF, log the operation and record a task
                    // before running.
                    base.WriteOpelationLog(methodType);
                    base.AddOutputTask(waitFrm);
                    waitFrm.ShowDialog(parent);
                }
            }
        }

        /// <summary>
        /// 「印刷設定ダイアログ」のテスト印刷ボタン押下時の処理を行います。
        /// </summary>
        private void printDialog_TestPrint()
        {
            // The flag is set first, so GetOutputDocument, OutputHelper and AddEntityList all see
            // test mode. The finally block clears it on every exit, including the early returns
            // and exceptions.
            m_IsTestPrint = true;
            try
            {
                // 出力エンジンを作成
                OutputEngine outputEngine = new OutputEngine(this.Caption);

                // 帳票用の設定
                outputEngine.DocumentHeader = OutputConditionDialog.DocumentHeader;
                // This path uses the live CurrentCondition and OutputCondition rather than copies,
                // and it saves nothing to the profile.
                outputEngine.DesignLayout = GetOutputDesignLayout();

                //ダイアログを表示しない
                outputEngine.DocumentHeader.OutputType = OutputType.Print;

                // Takes the dialog's PrintCondition as it stands, without LoadPrintCondition.
                // Settings just changed in the open dialog are therefore used, whereas
                // ExecuteOutput reloads them from the profile.
                outputEngine.PrintSettings = base.PrintSettingsDialog.PrintCondition;
                outputEngine.PrintSettings.PrintFontGradations = 0;
                // 印刷設定で帳票プリンタを使っていたら、サイレントで利用する
                outputEngine.PrintSettings.UseFormalPrinterSettings = true;

                // OutputDocumentを作成
                outputEngine.Document = GetOutputDocument(OutputCondition);
                // 帳票の条件を出力ドキュメントにセット
                // DataTableをカラム名を指定して帳票に渡す場合、Documentをnewしてセットした直後でないとカラム情報が上書きされてしまうため、DataTableを渡すのは別メソッドで行うこととした。
                outputEngine.Document.Header = SetOutputHeader(CurrentCondition);

                // 印刷エリアのチェックを行い足りない場合は警告ダイアログを表示
                if (CurrentCondition.PrintType == BEH5300.PrintType.A4単票)
                {
                    // The same height check as in ExecuteOutput, with the main form as the owner
                    // of the warning.
                    if (!IsEnoughPrintArea(
                            outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height,
                           this.MainForm))
                    {
                        return;
                    }
                }

                // 帳票の準備処理を行う
                if (!outputEngine.PrepareDocument(
                    this.MainForm,
                    null))
                {
                    // Leaves quietly if preparing fails, and the finally block still clears the
                    // flag.
                    return;
                }

                // WaitDialogにセットするワーカー用の情報を作成する
                OutputWorkerStateBase workerState = CreateDisplayViewState(CurrentCondition, OutputCondition);
                // The engine travels to ExecuteOutputAsync inside the state.
                workerState.OutputEngine = outputEngine;

                // 帳票出力用のWaitForm
                WaitDialog waitFrm = new WaitDialog();
                // A test print is always tagged as Print, whatever output was chosen before.
                waitFrm.Tag = OutputMethodType.Print;
                waitFrm.ProgressBarVisible = true;
                waitFrm.ProgressBarStyle = ProgressBarStyle.Marquee;

                // WaitDialogクラスのExecuteState(object型)に状態クラスを登録しCallbackEventHandlerで実行命令を行います。
                waitFrm.ExecuteState = workerState;
                // Runs the same worker callback as ExecuteOutput.
                waitFrm.Callback = ExecuteOutputAsync;

                // ビューア以外の印刷は起動操作を履歴テーブルに書き込む必要がある

                AddOutputTask(waitFrm);
                // Owning the wait dialog by the print settings dialog keeps it in front of that
                // dialog.
                waitFrm.ShowDialog(this.PrintSettingsDialog);
            }
            finally
            {
                m_IsTestPrint = false;
            }
        }

        /// <summary>
        /// OutputEngineの出力を行います。
        /// </summary>
        /// <param name="context">WaitContext</param>
        /// <param name="executeState">1で作った状態クラス</param>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // 出力ワーカーの状態
            OutputWorkerState workerState = (OutputWorkerState)executeState;

            // 帳票出力エンジン
            OutputEngine outputEngine = workerState.OutputEngine;

            // 帳票出力
            ExecuteOutputHelper(context, workerState, outputEngine);

            // ドキュメントの最終処理を行う
            BusinessEntityResult<BEOutput> result = outputEngine.FinalizeDocument();
            // IsExistData is cleared before the status check. An error therefore leaves it false,
            // and ExecuteOutput's preview branch then skips the preview.
            workerState.IsExistData = false;
            if (result.Status == BusinessStatus.ERROR)
            {
                // The error is reported when the wait dialog finishes, and the method returns
                // before reading result.Target.
                context.SetErrorOnFinish(result.ErrorMessage, base.Caption);
                return;
            }

            // ErrorInfo is set by OutputHelper when the calculation fails. Checking it keeps that
            // error from being followed by a second "no data" message.
            workerState.IsExistData = result.Target.ExistData;
            if (!workerState.IsExistData && workerState.ErrorInfo == null) //※対象データがありません。プレビュー到達前にメッセージが表示されるようにする
            {
                context.SetErrorOnFinish("対象データがありません。", base.Caption, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// テスト印刷をチェックしメッセージを表示します。
        /// </summary>
        /// <param name="sender">OutputEngine</param>
        /// <param name="e">PrintSettingsDialog</param>
        private void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // owner is null when the sender is not a Form, and that null is passed on as the
            // message owner.
            Form owner = sender as Form;
            if (CurrentCondition.PrintType == BEH5300.PrintType.A4単票)
            {
                if (!IsEnoughPrintArea(e.OutputAreaSize.Height, owner))
                {
                    // Cancel rejects the chosen printer from the preview's settings dialog when
                    // the paper is too short for the single-sheet layout.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 印刷エリアのチェックを行います。
        /// </summary>
        /// <param name="height">高さ</param>
        /// <param name="owner">オーナー</param>
        /// <returns></returns>
        private bool IsEnoughPrintArea(float height, Form owner)
        {
            // The minimum height is recomputed on each call from AdjustDesignValues.SetRowValue.
            // Only a strictly smaller height fails, so an equal height passes.
            if (height < AdjustDesignValues.SetRowValue(63f, RowPitch.通常))
            {
                TormetoMessageBox.ShowExclamation(owner,
                "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。" +
                "「印刷設定」で用紙ｻｲｽﾞを変更してください。",
                base.Title);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 宛名ラベルの出力ドキュメントを返します。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力ドキュメント</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The test flag is captured when the document is created. ExecuteOutput creates it
            // after the formal dialog may have changed the flag.
            return new ReportOutputDocument(m_IsTestPrint);
        }

        /// <summary>
        /// Fills the document from one of three sources: sample records for a test print, a fresh
        /// service calculation for 通常, or the view snapshot otherwise. Returns true only when the
        /// delegate succeeds and no cancel is seen before or after.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BEH5300>, bool> addH5300List)
        {
            bool result = false;
            BEH5300Condition condition = state.Condition;
            var outputCondition = state.OutputCondition;
            var viewList = state.ViewDataList;

            // 前処理
            if (context.Cancel)
            {
                // A cancel that arrives before any data is loaded returns false straight away.
                return result;
            }

            if (m_IsTestPrint)
            {
                List<BEH5300> testPrintList = new List<BEH5300>();
                // A4連続 makes four sample records and the other type makes two. This matches
                // rowLabels in AddEntityList, so a test print fills exactly one label row.
                for (int i = 0; i < (condition.PrintType == BEH5300.PrintType.A4連続 ? 4 : 2); i++)
                {
                    BEH5300 record = new BEH5300();
                    // Each sample record is filled from the condition's SysInfo.
                    record.SetTestPrintData(condition.SysInfo);
                    testPrintList.Add(record);
                }
                if (!addH5300List(document, testPrintList))
                {
                    return result;
                }

            }
            // 他の帳票と違って計算出力は強制起動としない
            else if (condition.OutputCategoryType == OutputCategoryType.通常)
            {
                // 通常はここで計算処理も行う
                BusinessEntityResult<List<BEH5300>> calcRequestResult = CPH5300Factory.Create().CalculateOutput(CallerId, condition);
                // On success the calculated list is passed to the delegate. On failure the result
                // is stored in ErrorInfo, which suppresses the later "no data" message, and the
                // error is reported.
                if (calcRequestResult.Status == BusinessStatus.OK)
                {
                    var outputEngine = state.OutputEngine;
                    if (!addH5300List(document, calcRequestResult.Target))
                    {
                        return result;
                    }
                }
                else
                {
                    state.ErrorInfo = calcRequestResult;
                    context.SetErrorOnFinish(calcRequestResult.ErrorMessage, base.Caption);
                    return result;
                }
            }
            else
            {
                // トレンドの場合はビューがそのまま出力のデータとなる
                if (!addH5300List(document, viewList))
                {
                    // The snapshot made in CreateDisplayViewState is printed as it is, without
                    // recalculation.
                    return result;
                }
            }

            if (context.Cancel)
            {
                // A cancel raised while records were being added also returns false, which leads
                // ExecuteOutputHelper to cancel the engine.
                return result;
            }

            // 結果
            result = true;

            return result;
        }

        /// <summary>
        /// 出力一覧に項目リストを入れ込みます。
        /// </summary>
        /// <param name="engine">OutputEngine</param>
        /// <param name="addList">得意先情報リスト</param>
        /// <returns>True:正常 False:帳票出力処理中止</returns>
        private bool AddEntityList(OutputEngine engine, List<BEH5300> addList)
        {
            // The header is treated as a list of conditions, and only the first one is used.
            BEH5300Condition condition = ((List<BEH5300Condition>)engine.Document.Header)[0];
            // 「宛名ラベル」ｴﾝﾃｨﾃｨの作成ﾘｽﾄ
            List<H5300OutputEntity> newList = new List<H5300OutputEntity>();
            //印刷行数を保持させる
            int rowLabels = condition.PrintType == BEH5300.PrintType.A4連続 ? 4 : 2;
            //上記ｴﾝﾃｨﾃｨ内の1行分に当るﾗﾍﾞﾙ情報を保持を保持するﾘｽﾄ
            List<H5300LabelEntity> bufList = new List<H5300LabelEntity>();

            // デザインロード。得意先情報ではない
            BusinessEntityResult<BEOutput> result = engine.ExecuteCurrentDocument();

            // 対象データがなくても出力ドキュメントを作らないといけないので正常ならTrueを返す
            if (addList.Count == 0)
            {
                // An empty list still needs the design loaded into a document, so the method
                // returns the load status without adding any records.
                return result.Status == BusinessStatus.OK;
            }

            // 開始行・開始列にﾃﾞｨﾌｫﾙﾄ値(2)以上の値が指定されている場合は空白ﾀﾞﾐｰｴﾝﾃｨﾃｨを作っておく
            short startRow = condition.PrintStartRow;
            // Blank entries shift where the first label lands. For example, startRow 3 and
            // startColumn 2 give two blank rows and one blank slot, so the first label is the
            // second on row 3. Values of 1 or less add nothing.
            short startColumn = condition.PrintStartColumn;
            // A test print ignores the start position and always begins at the first slot.
            if (!m_IsTestPrint)
            {
                for (int i = startRow; i > 1; i--)
                {
                    newList.Add(new H5300OutputEntity());
                }
                for (int i = startColumn; i > 1; i--)
                {
                    bufList.Add(new H5300LabelEntity());
                }
            }

            // 一覧情報
            addList.ForEach(record =>
                {
                    // 出力対象ﾚｺｰﾄﾞ？
                    if (!record.IsOutput)
                    {
                        // Records not marked for output are skipped and take up no slots.
                        return;
                    }

                    // 枚数の指定が無い場合は基本枚数を使用する
                    short outputCount = record.OutputCount == 0 ?
                        condition.BasePrintCount :
                        record.OutputCount;

                    // 出力枚数指定有無と出力対象ﾚｺｰﾄﾞごとののﾗﾍﾞﾙ情報をﾘｽﾄﾊﾞｯﾌｧ作成
                    H5300LabelEntity entity = CreateLabelNames(record, condition);
                    // The same label entity is added once for each copy. For example, with two
                    // labels per row and an empty buffer, a count of 3 fills one row and leaves
                    // one label waiting for the next record.
                    for (int i = outputCount; i != 0; i--)
                    {
                        bufList.Add(entity);
                        // A full buffer becomes one row entity. In four-per-row mode all four
                        // slots are used, otherwise only Label1 and Label2.
                        if (bufList.Count == rowLabels)
                        {
                            if (rowLabels == 4)
                            {
                                newList.Add(new H5300OutputEntity()
                                {
                                    Label1 = bufList[0],
                                    Label2 = bufList[1],
                                    Label3 = bufList[2],
                                    Label4 = bufList[3]
                                });
                            }
                            else
                            {
                                newList.Add(new H5300OutputEntity()
                                {
                                    Label1 = bufList[0],
                                    Label2 = bufList[1]
                                });
                            }
                            // A fresh buffer starts the next row, and the row just added keeps its
                            // own labels.
                            bufList = new List<H5300LabelEntity>();
                        }
                    }
                });

            // 1行に満たない残りのﾗﾍﾞﾙを出力する
            if (bufList.Count == 3)
            {
                // Leftover labels become one partial row with the unused slots left unset. For
                // example, seven labels four to a row give one full row and then a row of three.
                // Three leftovers can only occur in four-per-row mode.
                newList.Add(new H5300OutputEntity()
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1],
                    Label3 = bufList[2]
                });
            }
            else if (bufList.Count == 2)
            {
                newList.Add(new H5300OutputEntity()
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1]
                });
            }
            else if (bufList.Count == 1)
            {
                newList.Add(new H5300OutputEntity()
                {
                    Label1 = bufList[0]
                });
            }

            // 得意先情報リストを出力ドキュメントに追加します。
            engine.Document.AddRecords(newList);
            // The records are added before the status is read, so the return value reflects only
            // the design load.
            return result.Status == BusinessStatus.OK;
        }

        /// <summary>
        /// ラベル文字列作成
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="condition">条件</param>
        /// <returns>ラベル文字列</returns>
        private H5300LabelEntity CreateLabelNames(BEH5300 record, BEH5300Condition condition)
        {
            // The contact name counts only when it is non-empty and the condition enables
            // IsSenpoTantosya. The eight branches below cover all eight combinations of the three
            // flags.
            bool mei1used = !PelrinixStringTool.IsNullOrEmpty(record.TokuisakiMei1);
            bool mei2used = !PelrinixStringTool.IsNullOrEmpty(record.TokuisakiMei2);
            bool tantosyaUsed = !PelrinixStringTool.IsNullOrEmpty(record.SenpoTantosyaMei) && condition.IsSenpoTantosya;

            // The entity starts from the record, and each branch then sets only the name lines it
            // needs.
            var entity = new H5300LabelEntity(record);

            if (mei1used && mei2used && tantosyaUsed)
            {
                entity.Mei1 = record.TokuisakiMei1;     // 得意先名
                entity.Mei2 = new string(' ', 2) + record.TokuisakiMei2;                         // 追加名１
                entity.Mei3 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd()
                    + " " + record.Keisyo2;// 先方担当者名＋敬称
            }
            else if (mei1used && mei2used && !tantosyaUsed)
            {
                entity.Mei1 = record.TokuisakiMei1;     // 得意先名

                // Length is measured by StringTool.GetStringLength on the trimmed text. Above 30,
                // the honorific goes on a third line after 30 spaces. Otherwise it follows the
                // second name after one space.
                if (StringTool.GetStringLength(record.TokuisakiMei2.TrimEnd()) > 30)
                {
                    // 2行になるので
                    entity.Mei2 = new string(' ', 2) + record.TokuisakiMei2;
                    entity.Mei3 = new string(' ', 30) + record.Keisyo;            // ＋敬称
                }
                else
                {
                    entity.Mei2 = new string(' ', 2)  +record.TokuisakiMei2.TrimEnd()
                        + " " + record.Keisyo;// 追加名１＋敬称
                }
            }
            else if (mei1used && !mei2used && tantosyaUsed)
            {
                entity.Mei1 = record.TokuisakiMei1;     // 得意先名
                entity.Mei2 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd()
                    + " " + record.Keisyo2;// 先方担当者名＋敬称
            }
            else if (!mei1used && mei2used && tantosyaUsed)
            {
                entity.Mei1 = record.TokuisakiMei2;// 得意先名 ※この条件内でのTokuisakiMei2は得意先名を指します
                entity.Mei2 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd()
                    + " " + record.Keisyo2;// 先方担当者名＋敬称
            }
            else if (mei1used && !mei2used && !tantosyaUsed)
            {
                if (StringTool.GetStringLength(record.TokuisakiMei1.TrimEnd()) > 32)
                {
                    entity.Mei1 = record.TokuisakiMei1;     // 得意先名
                    entity.Mei2 = new string(' ', 30) + record.Keisyo;            // ＋敬称
                }
                else
                {
                    entity.Mei1 = record.TokuisakiMei1.TrimEnd()
                        + " " + record.Keisyo;// 得意先名＋敬称
                }
            }
            else if (!mei1used && mei2used && !tantosyaUsed)
            {
                if (StringTool.GetStringLength(record.TokuisakiMei2.TrimEnd()) > 32)
                {
                    entity.Mei2 = record.TokuisakiMei2;     // 得意先名 ※この条件内ではTokuisakiMei2が得意先名
                    entity.Mei3 = new string(' ', 30) + record.Keisyo;            // ＋敬称
                }
                else
                {
                    entity.Mei2 = record.TokuisakiMei2.TrimEnd()
                        + " " + record.Keisyo;// 得意先名＋敬称
                }
            }
            else if (!mei1used && !mei2used && tantosyaUsed)
            {
                entity.Mei2 = record.SenpoTantosyaMei.TrimEnd()
                    + " " + record.Keisyo2;// 先方担当者名＋敬称
            }
            else
            {
                entity.Mei2 = new string(' ', 30) + record.Keisyo; // ＋敬称
            }

            return entity;
        }

        /// <summary>
        /// 宛名ラベルの出力デザインレイアウトを作成して返します。
        /// </summary>
        /// <returns>帳票デザインレイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Only ConditionCollection[0] decides the layout. A4単票 selects the single-sheet design
            // name, and any other type selects the continuous one.
            LayoutEditorH5300 edit = new LayoutEditorH5300(ConditionCollection[0].PrintType);

            return edit.Edit(
                CallerId,
                ConditionCollection[0].PrintType == BEH5300.PrintType.A4単票 ?
                    "TORMETO.Pelrinix.HS5300.Tan.OutputDesign" :
                    "TORMETO.Pelrinix.HS5300.Ren.OutputDesign");
        }

        protected override void ExecuteOutputHelper(
            WaitContext context,
            OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            // AddEntityList is the delegate that fills the engine's document. A false result sets
            // outputEngine.Cancel before ExecuteOutputAsync finalizes the document.
            if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine,
                AddEntityList))
            {
                outputEngine.Cancel = true;
            }

        }
        #endregion OutputAndDisplayView

        #region Other
        /// <summary>
        /// Excel出力用帳票デザインレイアウトを取得します。
        /// </summary>
        /// <returns>null</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // No Excel layout exists for this report, in line with ExcelVisible being false.
            return null;
        }

        /// <summary>
        /// 非表示にする得意先区分リストを返します。
        /// </summary>
        /// <returns>null</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Returns null rather than a list.
            return null;
        }

        /// <summary>
        /// 電子PCA出納帳と連携する際のメール本文生成
        /// </summary>
        /// <param name="condition">帳票条件</param>
        /// <returns>概要メッセージ</returns>
        protected override string MakeEDocSummary(BEH5300Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "宛名ラベル";
        }

        /// <summary>
        /// 請求締日マスタリストを取得しデフォルト締日の請求履歴リストを返します。
        /// 請求履歴リストを取得出来なかった場合 請求締日マスタリストの先頭の締日の履歴を取得し返します。
        /// エラーや該当データ無しの場合はエラーメッセージを出します。
        /// </summary>
        /// <param name="shimebi">締日</param>
        /// <param name="showMsg">メッセージ表示を行うかどうかのフラグ</param>
        public bool GetSmb(short shimebi, bool showMsg)
        {
            //締日とシステム区分指定で検索
            BESMBCondition findCondition = new BESMBCondition();
            // Looks up the closing-day master by system type and day number.
            findCondition.smb_sys = PelrinixKanApplicationType.GL;
            findCondition.smb_smb = shimebi;

            // A null or empty Target is treated as not registered, and the message appears only
            // when showMsg is set.
            BusinessEntityResult<List<BESMB>> findResult = new CPSMB().Find(base.CallerId, findCondition);
            if (findResult.Target == null || findResult.Target.Count <= 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog, "請求締日が未登録です。",
                        base.Title);
                }
                return false;
            }

            // 指定した締日に対応する請求期間のリストを取得します。
            // 締日指定から参照制限がかかっている部門から計上したデータを除く
            BusinessEntityResult<List<BESMB>> seikyuresult = new CPSakuin().FindSmb(base.CallerId,
                new BESakuinCondition() { SystemKubun = PelrinixKanApplicationType.GL, Shimebi = shimebi, BumonOutputType = BumonOutputType.参照可能部門 });
            // A second lookup limits the search to departments the user may view. If none remain,
            // the day is rejected even though it is registered.
            if (seikyuresult.Target == null || seikyuresult.Target.Count == 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog,
                    "指定した締日には参照権限のない部門が設定された得意先しか存在しません。", base.Title);
                }
                return false;
            }

            // 締日が変更された場合のみ
            if (base.ConditionCollection[0].ShimebiCode != findResult.Target[0].smb_smb)
            {
                // Runs only when the day differs from the stored one. The billing period is
                // reloaded first, and the code and name are written only if that reload succeeds.
                // For example, moving from 20 to 31 reloads the period and then stores 31, while
                // entering 20 again changes nothing.
                if (!GetSmbr(findResult.Target[0].smb_smb, showMsg, false))
                {
                    return false;
                }

                base.ConditionCollection[0].ShimebiCode = findResult.Target[0].smb_smb;
                base.ConditionCollection[0].ShimebiName = findResult.Target[0].smb_mei;
            }

            return true;
        }

        /// <summary>
        /// 指定した締日に対応する請求期間のリストを取得し
        /// 請求期間“開始”・“終了”に取得した期間のＤｅｆａｕｌｔ値をセットします。
        /// </summary>
        /// <param name="shimebi">締日</param>
        /// <param name="showMsg">メッセージ表示を行うかどうかのフラグ</param>
        /// <param name="isNextKikan">次期繰り越しボタンのフラグ</param>
        public bool GetSmbr(short shimebi, bool showMsg, bool isNextKikan)
        {
            IntDate[] bufDate = new IntDate[2];
            //条件は締日とシステム区分のみ
            BESakuinCondition findCondition = new BESakuinCondition();
            // The condition carries only the closing day and the system type, as the note above
            // says.
            findCondition.HyojiKensu = 1;
            findCondition.SystemKubun = PelrinixKanApplicationType.GL;
            findCondition.Shimebi = shimebi;

            BusinessEntityResult<List<BESMBR>> result = new CPSakuin().FindSmbr(base.CallerId, findCondition);
            // With no period on record, the method returns false and the condition is left
            // unchanged.
            if (result.Target == null || result.Target.Count <= 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog, "指定した締日の請求履歴が存在しません。",
                        base.Title);
                }
                return false;
            }

            // The first returned period becomes the default range.
            base.ConditionCollection[0].SeikyuKikanFrom = result.Target[0].smbr_sseiymd;
            base.ConditionCollection[0].SeikyuKikanTo = result.Target[0].smbr_eseiymd;
            // 引数次期繰越判定
            // 次期繰越が要求されていれば次期間をを取得します
            if (isNextKikan)
            {
                // When the next period is requested, CalcNextKikan derives it from the range just
                // set. Element 0 becomes the start and element 1 the end.
                bufDate = PelrinixCalcDateTool.CalcNextKikan(
                    base.ConditionCollection[0].SeikyuKikanFrom,
                    base.ConditionCollection[0].SeikyuKikanTo);
                base.ConditionCollection[0].SeikyuKikanFrom = bufDate[0];
                base.ConditionCollection[0].SeikyuKikanTo = bufDate[1];
            }

            return true;
        }

        /// <summary>
        ///部門マスタから部門リストを取得します。
        ///部門リストから、指定した部門を検索し
        ///部門名を取得します。
        /// </summary>
        /// <param name="sbumon">部門</param>
        /// <param name="showMsg">ﾒｯｾｰｼﾞ表示を行うかどうかのﾌﾗｸﾞ</param>
        public bool GetSbumon(string sbumon, bool showMsg)
        {
            //部門で絞込み
            BEEMSBCondition findCondition = new BEEMSBCondition();
            // Filters the master by department code, and the first match supplies the code and
            // name stored in the condition.
            findCondition.emsb_kbn = sbumon;

            BusinessEntityResult<List<BEEMSB>> result = new CPEMSB().Find(base.CallerId, findCondition);
            if (result.Target == null || result.Target.Count <= 0)
            {

                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog, "部門が未登録です。",
                        base.Title);
                }
                return false;
            }

            base.ConditionCollection[0].Syubumon = result.Target[0].emsb_kbn;
            base.ConditionCollection[0].SyubumonName = result.Target[0].emsb_str;

            return true;

        }

        /// <summary>
        /// 指定された部門コードから部門情報を取得します。<para />
        /// 取得に失敗した場合はエラーメッセージを表示します。
        /// </summary>
        /// <param name="code">部門コード</param>
        /// <param name="showMessage">取得に失敗した場合のメッセージ表示（true：表示する）</param>
        /// <returns>部門情報</returns>
        public BEMasterBumon GetBumon(string code, bool showMessage)
        {
            // Searches for an exact code match.
            var result = CPC1600Factory.Create().Find(
                ClientInfo.CallerId,
                new BEMasterBumonCondition
                {
                    BumonCode = code,
                    BumonCodeOperator = WhereQueryOperator.Equal
                });

            // An error status, a null list or an empty list all give null. The message appears
            // only when showMessage is set.
            if (result.Status == BusinessStatus.ERROR
                || result.Target == null
                || result.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, "部門が未登録です。", Title);
                }
                return null;
            }

            // A department found but without view rights also returns null, so callers see the
            // same null for both failures.
            if (result.Target[0].BumonLockType == BumonLockType.参照権限なし)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, "この部門の参照権限がありません。", Title);
                }
                return null;
            }

            return result.Target[0];
        }

        /// <summary>
        /// Searches for an exact customer code across all departments, with every optional
        /// attachment turned off, so only the base record is fetched. The raw result is returned
        /// and no message is shown.
        /// </summary>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(string tokuisakiCode)
        {
            //条件設定
            BEMasterTmsCondition condition = new BEMasterTmsCondition();
            condition.TorihikisakiCode = tokuisakiCode;
            condition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;

            //出力区分
            condition.BumonOutputType = BumonOutputType.すべて;
            //履歴を取得しない
            condition.IsWithHistory = OnOffType.オフ;
            //金融期間取得しない
            condition.IsWithKinyuKikan = OnOffType.オフ;
            //休日一覧を取得しない
            condition.IsWithKyujitsu = OnOffType.オフ;
            //請求書宛名名担当者名を取得しない
            condition.IsWithSeikyusakiMei = OnOffType.オフ;
            //先方担当者名を取得しない
            condition.IsWithSenpoTantosya = OnOffType.オフ;
            //締日名を取得しない
            condition.IsWithShimebiMei = OnOffType.オフ;
            //収金担当者名を取得しない
            condition.IsWithSyuTantosyaMei = OnOffType.オフ;
            //得意先残高を取得しない
            condition.IsWithTokuisakiZandaka = OnOffType.オフ;
            //得意先区分を取得しない
            condition.IsWithTorihikisakiKubunMei = OnOffType.オフ;
            //更新者名を取得しない
            condition.IsWithUpdateUserName = OnOffType.オフ;
            //予備項目を取得しない
            condition.IsWithYobiKomoku = OnOffType.オフ;

            //検索実行
            return new CPH1500().Find(base.CallerId, condition);

        }

        /// <summary>
        /// 指定された得意先区分を取得します。<para />
        /// null指定された場合は画面起動できないので、取得チェックをしない
        /// </summary>
        /// <param name="tokuisakiKubunCode">得意先区分コード</param>
        /// <param name="showMessage">取得に失敗した場合のメッセージ表示（true：表示する）</param>
        /// <returns>得意先区分情報</returns>
        public BEEMS GetTokuisakiKubun(string tokuisakiKubunCode, EmsId emsId, bool showMessage)
        {
            // A null or empty code returns null without a lookup or a message.
            if (string.IsNullOrEmpty(tokuisakiKubunCode))
            {
                return null;
            }

            // A code made only of '0' characters, as many as SysInfo.TokuisakiKubunKeta, gets a
            // new entity with the given id and code and an empty name, with no lookup. For
            // example, a width of 3 matches "000".
            if (tokuisakiKubunCode == new string('0', SysInfo.TokuisakiKubunKeta))
            {
                return new BEEMS()
                {
                    ems_id = emsId,
                    ems_kbn = tokuisakiKubunCode,
                    ems_str = string.Empty
                };
            }

            var result = CPEMSFactory.Create().Find(
                ClientInfo.CallerId,
                new BEEMSCondition
                {
                    ems_id = emsId,
                    ems_idOperator = WhereQueryOperator.Equal,
                    ems_kbn = tokuisakiKubunCode,
                    ems_kbnOperator = WhereQueryOperator.Equal
                });

            // An error status or an empty result shows the "not registered" message when asked,
            // then returns null.
            if (result.Status == BusinessStatus.ERROR || result.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(
                        this.ConditionDialog,
                        string.Format("{0}が未登録です。", "得意先区分"), Title);
                }
                return null;
            }

            return result.Target[0];
        }
        #endregion Other

        #region Helper
        /// <summary>
        /// 非同期実行を行う帳票出力用状態クラスです。
        /// 出力処理の結果、一覧データを状態クラス内で保持します。
        /// </summary>
        private class OutputWorkerState
            : OutputWorkerStateBase
        {
            /// <summary>
            /// 表示ビューを取得、設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The base view is cast to this report's ViewDocument, the type returned by
                // CreateViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// 表示用対象データリストを取得、設定します。
            /// </summary>
            public List<BEH5300> ViewDataList
            {
                // Only the constructor sets this list, so it holds the copy made in
                // CreateDisplayViewState.
                get;
                private set;
            }

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            /// <param name="condition">帳票条件</param>
            /// <param name="viewDataList">得意先情報管理の値リスト</param>
            public OutputWorkerState(BEH5300Condition condition, OutputConditionEx outputCondition, List<BEH5300> viewDataList)
                : base(condition, outputCondition)
            {
                this.ViewDataList = viewDataList;
            }

            /// <summary>
            /// 表示ビューを作成して返します。
            /// </summary>
            /// <returns>表示ビュー</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Supplies the report-specific view that ReflectedViewDocument also casts to.
                return new ViewDocument();
            }
        }
        #endregion Helper
    }
}
