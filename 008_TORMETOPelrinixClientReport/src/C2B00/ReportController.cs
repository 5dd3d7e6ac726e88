/*
 * Drives a barcode label report from loading its master data to printing it. On load it reads area
 * users and the label layouts, then picks the saved layout, or the first one, into
 * BarcodeFormCondition. Before the view is built, DisplayViewWorker reads the barcode setting of
 * that layout and stores it on BarcodeFormCondition.FFLayout. ReflectedViewDocument and the output
 * path use it to keep only records whose code passes BarcodeValidator. For output, ExecuteOutput
 * or the test-print handler creates DesignLayoutFactory, builds the design layout and document,
 * and runs OutputHelper inside a WaitDialog callback. The shared m_IsTestPrint flag decides
 * whether dummy labels or real records are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Barcode;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.OutputCondition;

using TORMETO.Pelrinix.UIParts.Dialogs;
using System.IO;
using BEOutputDesign = TORMETO.BaseFramework.BECommonOutputDesign;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// Builds on the Pelrinix report controller for BEC2B00Condition. IsBarCodeBook splits the flow
    /// between a fixed stored design and a design built by DesignLayoutFactory from the selected
    /// label layout.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEC2B00Condition>
    {
        /// <summary>
        /// True only for the BarcodeLabels output type. GetOutputDocument, GetOutputDesignLayout,
        /// CreateOutputEntity, AddEntityList, SetPrintCondition and the header and paper-size steps
        /// of ExecuteOutput all branch on this value.
        /// </summary>
        public bool IsBarCodeBook
        {
            get { return CurrentCondition.OutputDataType == BEC2B00Condition.OutputType.BarcodeLabels; }
        }

        /// <summary>
        /// Read by GetOutputDesignLayout and CreateBarcodeBookLayout to choose between colour pens
        /// and a monochrome layout.
        /// </summary>
        private bool IsColor
        {
            get
            {
                // The dialog reports a negative index when no option is selected there. In that
                // case the option stored in OutputCondition for the currently selected output
                // method is used instead.
                int index = OutputConditionDialog.OptionSelectedIndex;
                if (index < 0)
                {
                    OutputMethodType type = OutputConditionDialog.SelectedOutputMethodType;
                    index = OutputCondition.GetOutputMethodCondition(type).OptionSelectedIndex;
                }
                // Only index 1 gives true. Any other value gives false, including a stored
                // fallback that is itself negative, so the layout is then made monochrome.
                return (index == 1);
            }
        }

        /// <summary>
        /// Set by printDialog_TestPrint and by the TestPrint answer of the formal print dialog.
        /// While it is true, OutputHelper fills the page with generated test labels and
        /// ExecuteOutputAsync skips the confirmation. It is cleared after every test run.
        /// </summary>
        private bool m_IsTestPrint = false;

        /// <summary>
        /// The six comma-separated names give the slots of the colour setting.
        /// CreateBarcodeBookLayout reads OutputCondition.ColorSetting at positions 0, 1, 2, 4 and
        /// 5, which match the non-empty names.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名,毎名"; // 色設定・項目名
            }
        }

        /// <summary>
        /// Hides the base property with the concrete state type. The cast holds because
        /// CreateDisplayViewState always returns an OutputWorkerState.
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// While false, cancelling the condition dialog closes the main form. Load and, for the
        /// List output category, ShowOutputConditionDialog set it to false.
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// Filled by LoadAreaUser and sorted by the name comparer after it is fetched.
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }

        /// <summary>
        /// Filled by LoadFFLayout with one entry per layout row. InitializeConditionData relies on
        /// it holding at least one entry, which LoadFFLayout ensures by returning false when it is
        /// empty.
        /// </summary>
        public List<FFLayout> FFLayoutList { get; set; }

        /// <summary>
        /// OutputHelper reads this list instead of querying the server when the output category is
        /// not List. The constructor creates it empty, so it is never null.
        /// </summary>
        public List<BEC2B00> ViewDataList { get; set; }

        /// <summary>
        /// 条件画面の条件
        /// </summary>
        public BarcodeCondition BarcodeFormCondition { get; set; }
        /// <summary>
        /// Replaced on every ExecuteOutput and test print before the design layout and document are
        /// built. GetOutputDocument, GetOutputDesignLayout, CreateBarcodeBookLayout and
        /// OutputHelper all dereference it, so they must run after it is assigned.
        /// </summary>
        public DesignLayoutFactoryBarcode DesignLayoutFactory { get; set; }

        /// <summary>
        /// Gives an empty string when no condition is loaded yet. In book mode it is used as the
        /// title of the print header.
        /// </summary>
        private string Title
        {
            get { return CurrentCondition == null ? string.Empty : CurrentCondition.Title; }
        }

        /// <summary>
        /// Index selected in the first condition collection. CreateProfileName uses it so that each
        /// report choice keeps its own output and print profiles.
        /// </summary>
        private int SelectedCyohyoIndex
        {
            get { return this.ConditionCollection[0].SelectedIndex; }
        }

        /// <summary>
        /// ＩＰコードごとの条件保管クラス生成
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(IOutputMainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog gets this controller, and the list and BarcodeFormCondition are
            // created up front so that later reads never see null.
            m_ConditionDialog = new ConditionDialog(this);
            // Starts empty and stays so unless other code fills it. OutputHelper then adds no
            // records in the non-List path.
            this.ViewDataList = new List<BEC2B00>();
            BarcodeFormCondition = new BarcodeCondition();
        }

        /// <summary>
        /// 基本データのロードを実施する
        /// </summary>
        /// <returns>true:成功/false:失敗</returns>
        public override bool Load()
        {
            // The base load runs first, and its result is returned unchanged after the handler is
            // wired.
            bool success = base.Load();
            // Connects the Test Print button of the print settings dialog to
            // printDialog_TestPrint. The handler is attached whether or not the base load
            // succeeded.
            PrintSettingsDialog.TestPrint += new Action(printDialog_TestPrint);
            // Starts in the mode where cancelling the condition dialog closes the main form.
            this.UseMainForm = false;
            return success;
        }

        #region ロード

        /// <summary>
        /// 帳票条件の初期化項目
        /// </summary>
        /// <returns>true:成功/false:失敗</returns>
        protected override bool InitializeConditionData()
        {
            // マスタ情報読み込み
            if (!base.InitializeConditionData())
            {
                // Each loading step stops at its first failure. The layout selection below
                // therefore never runs with missing user or layout data.
                return false;
            }
            // 使用者マスタ
            if (!LoadAreaUser())
            {
                return false;
            }
            // ＦＦ様式マスタ
            if (!LoadFFLayout())
            {
                return false;
            }
            // 起動時の自動表示（MainForm.OnShown）も保存した条件の様式で出す
            BarcodeFormCondition.SetCondition(CurrentCondition, FFLayoutList.Find(ff => ff.Id == CurrentCondition.LayoutNo) ?? FFLayoutList[0]);

            return true;
        }

        /// <summary>
        /// 使用者情報とグループ情報を取得する
        /// </summary>
        private bool LoadAreaUser()
        {
            // 条件の設定
            BEAreaUserCondition condition = new BEAreaUserCondition
            {
                OrderBy = BEAreaUserCondition.OrderByType.UserId,
                OrderByDirection = false
            };
            // リストでつかむ
            BusinessEntityResult<List<BEAreaUser>> result = CPAreaUserFactory.Create().Find(this.CallerId, condition);

            // On failure the error box is shown and false stops InitializeConditionData.
            if (result.Status == BusinessStatus.Failed)
            {
                // 業務エラー
                ShowBusinessError(result);
                return false;
            }

            // 並び替え
            result.Target.Sort(new AreaUserNameCompare(this.ClientInfo.CallReceiver.Collation));
            // The server returns users in UserId order, then the list is sorted in place with the
            // collation of the call receiver before it is stored.
            this.UserList = result.Target;
            return true;
        }

        /// <summary>
        /// FF様式情報を取得する
        /// </summary>
        private bool LoadFFLayout()
        {
            // FF様式の取得
            BERAYCondition condition = new BERAYCondition()
            {
                ray_flid = 0,
                ray_flidOperator = WhereQueryOperator.Equal,
                ray_raynoCollection = new List<short>() { (short)FF.バーコードラベル.標準, (short)FF.バーコードラベル.フリー },
                ray_raynoOperator = WhereQueryOperator.IsIn,
            };

            // The first query reads the layout rows with ray_flid 0 for the two label layout
            // kinds. Each row becomes an FFLayout carrying its number and name.
            BusinessEntityResult<List<BERAY>> result = CPRAYBFactory.Create().Find(this.CallerId, condition);

            if (result.Status == BusinessStatus.Failed)
            {
                // 業務エラー
                ShowBusinessError(result);
                return false;
            }

            List<BERAY> layoutList = result.Target;
            // ConvertAll keeps the server order, so the first entry is the fallback layout that
            // InitializeConditionData uses.
            FFLayoutList = layoutList.ConvertAll(ray => new FFLayout() { Id = ray.ray_rayno, Name = ray.ray_str0 });

            // データが無ければ表示しない
            if (FFLayoutList == null || FFLayoutList.Count == 0)
            {
                // With no layout registered, the user is told to register one in the label
                // designer, and false aborts loading.
                ShowExclamation("ラベル様式が登録されていません。バーコードラベルの設計で様式登録を行ってください。");
                return false;
            }

            // バーコード設定
            condition = new BERAYCondition()
            {
                ray_flid = 2,
                ray_flidOperator = WhereQueryOperator.Equal,
                ray_eda = 0,
                ray_edaOperator = WhereQueryOperator.Equal,
                ray_raynoCollection = new List<short>() { (short)FF.バーコードラベル.標準, (short)FF.バーコードラベル.フリー },
                ray_raynoOperator = WhereQueryOperator.IsIn,
            };

            // The second query reads the ray_flid 0 ... sorry, the ray_flid 2 rows with eda 0 for
            // the same layout numbers. Their ray_intg22 value marks which layouts use JAN.
            result = CPRAYBFactory.Create().Find(this.CallerId, condition);

            if (result.Status == BusinessStatus.Failed)
            {
                // 業務エラー
                ShowBusinessError(result);
                return false;
            }

            // ＪＡＮ対象
            result.Target.ForEach(barcode =>
            {
                // Each row is matched to a layout by number. Rows without a matching layout are
                // ignored, and layouts without a matching row keep the default IsJan value.
                FFLayout fflayout = FFLayoutList.Find(ff => { return ff.Id == barcode.ray_rayno; });
                if (fflayout != null)
                {
                    // IsJan is true only when the barcode type stored in ray_intg22 equals
                    // FF.BarcodeType.JAN.
                    bool isJan = barcode.ray_intg22 == (short)FF.BarcodeType.JAN;
                    fflayout.IsJan = isJan;
                }
            });

            return true;
        }

        /// <summary>
        ///指定ＦＦ様式の帳票設定情報を取得する
        /// </summary>
        /// <param name="layNo"></param>
        /// <returns></returns>
        private BarCodeSetting GetBarCodeSetting(short layNo)
        {
            // Reads the rows with ray_flid 0 and ray_flid 2 and eda 0 for one layout number. The
            // barcode row gives the settings, and all rows feed FWLayoutBarcode.
            BERAYCondition condition = new BERAYCondition
            {
                ray_flidCollection = new List<short> { 0, 2 },
                ray_flidOperator = WhereQueryOperator.IsIn,
                ray_rayno = layNo,
                ray_raynoOperator = WhereQueryOperator.Equal,
                ray_eda = 0,
                ray_edaOperator = WhereQueryOperator.Equal,
            };

            // A failed query shows the error and returns null. Callers treat null as "this layout
            // has no barcode item".
            BusinessEntityResult<List<BERAY>> result = CPRAYBFactory.Create().Find(this.CallerId, condition);

            if (result.Status == BusinessStatus.Failed)
            {
                // 業務エラー
                ShowBusinessError(result);
                return null;
            }

            // SingleOrDefault gives null when no ray_flid 2 row exists and throws
            // InvalidOperationException if the query returns more than one.
            BERAY barCodeLayout = result.Target.Where(t => t.ray_flid == 2).SingleOrDefault();

            // Null here leads DisplayViewWorker and ExecuteOutput to show the message that the
            // layout has no barcode item.
            if (barCodeLayout == null)
            {
                return null;
            }


            bool isOutputFF = false;
            // Builds the output item for the barcode row from all rows of the layout. Its Height
            // and Width are parsed later by CreateBarcodeBookLayout.
            var outputItem = new FWLayoutBarcode(result.Target, this.SysInfo, isOutputFF).CreateObjectItem(barCodeLayout);

            // Each flag compares one ray_intg column with its FF enum value. For example,
            // ray_intg23 equal to FF.AddCheckDigit.YES makes MakeCode append a check digit.
            // BarcodeTool turns the stored codes into enum values.
            BarCodeSetting setting = new BarCodeSetting()
            {
                AddCheckDigit = barCodeLayout.ray_intg23 == (short)FF.AddCheckDigit.YES,
                AddStartStopCode = barCodeLayout.ray_intg25 == (short)FF.AddStartStopCode.YES,
                BarcodeType = BarcodeTool.GetPelrinixBarCodeType(barCodeLayout.ray_intg22),
                StartStopCode = BarcodeTool.GetStartStopType(barCodeLayout.ray_intg24),
                TargetBarCodeType = BarcodeTool.GetTargetBarCodeType(barCodeLayout.ray_intg19),
                TextWrite = barCodeLayout.ray_intg28 == (short)FF.OutputBarcodeNumberType.YES,
                BarcodeItem = outputItem
            };

            return setting;
        }
        #endregion

        #region 共通処理

        /// <summary>
        /// アプリケーションパブリックキーを取得する
        /// </summary>
        /// <returns>アプリパブリックキー</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // The application key list is loaded through the C2B00 client proxy with the caller
            // id.
            return CPC2B00Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// アプリパブリックキーを保存する
        /// </summary>
        /// <param name="amcList">アプリパブリックキーのリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // The list is saved back through the same proxy.
            CPC2B00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 条件を表示する
        /// </summary>
        /// <param name="parent">親フォーム</param>
        public override void ShowConditionDialog(Form parent)
        {
            // The dialog is modal, so the branches below run only after it closes.
            DialogResult result = this.ConditionDialog.ShowDialog(parent);

            // 条件画面OK or 編集モードで抜けた場合 条件画面表示
            if (result == DialogResult.OK)
            {
                ((PelrinixReportViewFormBase)this.MainForm).ShowCondition();
                // After OK, the main form shows the chosen condition and the view is rebuilt. That
                // runs DisplayViewWorker and ReflectedViewDocument with the new condition.
                DisplayView(parent);
            }
            else if (result == DialogResult.Cancel && UseMainForm == false)
            {
                ((Form)MainForm).Close();
            }
        }

        /// <summary>
        /// 帳票出力条件画面表示処理
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="type">出力方法</param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {

            // Excelでの出力はできない
            if (CurrentCondition.OutputCategoryType == OutputCategoryType.List)
            {
                // With the List output category, cancelling the condition dialog later closes the
                // main form.
                this.UseMainForm = false;
            }

            // Loads the profiles and sets the visible options first, so the base dialog opens with
            // the stored output and print settings.
            SetPrintCondition();
            base.ShowOutputConditionDialog(parent, type);

            // 出力条件を保存する
            // これをしないと、TestPrint時におかしなことになる
            String key = CreateProfileName(this.SelectedCyohyoIndex, false);
            // Saves the output condition under the same key that SetPrintCondition reads. The
            // test-print handler, which reads OutputCondition, then sees the values just chosen.
            ConditionDataFile.SetOutputCondition(base.OutputCondition, key);
        }

        /// <summary>
        /// 帳票出力設定画面に表示される帳票を切り替える
        /// </summary>
        public void SetPrintCondition()
        {
            // 印刷条件、出力条件をプロファイルから取得する
            String key = CreateProfileName(this.SelectedCyohyoIndex, false);
            // The key has the form BarCode_Cyohyo{index}_OutputCondition. For index 0 it is
            // "BarCode_Cyohyo0_OutputCondition".
            base.OutputCondition = base.ConditionDataFile.GetOutputCondition(key);

            // 印刷、プレビューにしか出力しない
            this.OutputCondition.PreviewVisible = true;
            // Only preview and print stay available. PDF, text file and Excel output are hidden.
            this.OutputCondition.PdfVisible = false;
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.ExcelVisible = false;

            this.OutputCondition.ColorMode = true;
            // Company name, output date, tabular layout, output user and page number can be
            // changed only in book mode, because only the fixed book design uses them.
            this.OutputCondition.CompanyNameEnabled = this.IsBarCodeBook;
            this.OutputCondition.OutputDateEnabled = this.IsBarCodeBook;
            this.OutputCondition.TabularEnabled = this.IsBarCodeBook;
            this.OutputCondition.OutputUserEnabled = this.IsBarCodeBook;
            this.OutputCondition.PageNumEnabled = this.IsBarCodeBook;

            // The cast throws InvalidCastException if the dialog is of another type. The colour
            // button is always hidden outside book mode.
            PelrinixSimpleOutputConditionDialog pelrinixSimpleOutput = (PelrinixSimpleOutputConditionDialog)OutputConditionDialog;
            pelrinixSimpleOutput.ColorButtonAllwaysHide = !this.IsBarCodeBook;
            pelrinixSimpleOutput.CheckOutputDetailsVisible = this.IsBarCodeBook;
            pelrinixSimpleOutput.OutputCondition = this.OutputCondition;

            // The print profile uses the same index with the PrintCondition suffix, for example
            // "BarCode_Cyohyo0_PrintCondition". Formal printer settings apply only to layout-based
            // labels.
            base.PrintCondition.ProfileSection = CreateProfileName(this.SelectedCyohyoIndex, true);
            base.PrintCondition.UseFormalPrinterSettings = !this.IsBarCodeBook;
            // The gradation values are set after the profile is loaded, so stored gradation
            // settings never take effect for this report.
            base.PrintCondition.LoadPrintCondition(true);

            base.PrintCondition.PrintFontGradations = 0;
            base.PrintCondition.UseRowHeightGradation = false;
            base.PrintCondition.UseFontGradation = false;
            base.PrintCondition.UseColoumnWidthGradation = false;

            base.PrintSettingsDialog.PrintCondition = base.PrintCondition;
            // The print settings dialog shows only the pattern items of the formal settings.
            // ExecuteOutput widens this to size and position before a preview.
            base.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.Pattern;
            base.PdfSettingsDialog.PrintCondition = base.PrintCondition;
        }

        /// <summary>
        /// プロファイルの名称を生成する
        /// </summary>
        /// <param name="selectedIndex">帳票のインデックス</param>
        /// <param name="isPrintCondition">true:印刷条件プロファイル
        ///                                false:出力条件プロファイル</param>
        /// <returns></returns>
        private string CreateProfileName(int selectedIndex, bool isPrintCondition)
        {
            // Joins the section, key and value with underscores. Index 2 with isPrintCondition
            // true gives "BarCode_Cyohyo2_PrintCondition", and with false gives
            // "BarCode_Cyohyo2_OutputCondition".
            string profileSection = "BarCode";
            string profileKey = "Cyohyo" + selectedIndex.ToString();
            string profileValue = isPrintCondition ? "PrintCondition" : "OutputCondition";
            return profileSection + "_" + profileKey + "_" + profileValue;
        }

        /// <summary>
        /// The empty body means nothing is saved when the form closes. Output conditions are
        /// written only in ShowOutputConditionDialog and ExecuteOutput.
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
        }
        #endregion

        #region ServerController依存処理



        /// <summary>
        /// This report defines no items for key 1, key 2, key 3 or the output range, so each of
        /// these returns a new empty list.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>();
        }
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }
        /// <summary>
        /// The eleven column names of the view, starting with the output flag and the number of
        /// copies and followed by the product code fields.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            var list = new List<KomokuItem>()
            {
                new KomokuItem("IsOutput"),
                new KomokuItem("OutputCount"),
                new KomokuItem("SyohinCode"),
                new KomokuItem("SyohinMei"),
                new KomokuItem("SyohinCode2"),
                new KomokuItem("SyohinCode3"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size"),
                new KomokuItem("Tani"),
                new KomokuItem("Irisu"),
            };
            return list;
        }
        /// <summary>
        /// Always returns the nested OutputWorkerState. The casts in DisplayViewState,
        /// DisplayViewWorker and ExecuteOutput depend on that.
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEC2B00Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// The view data comes from one server Find with the current condition.
        /// </summary>
        protected override BusinessResult CalculateOutput(BEC2B00Condition condition)
        {
            return CPC2B00Factory.Create().Find(CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The cast assumes CalculateOutput produced this result type.
            BusinessEntityResult<List<BEC2B00>> result = (BusinessEntityResult<List<BEC2B00>>)resultBase;

            BarcodeCondition condition = BarcodeFormCondition;

            // Reads the setting that DisplayViewWorker stored just before the base worker ran.
            BarCodeSetting barCodeSetting = condition.FFLayout.BarCodeSetting;

            // 条件に合致するもののみをビューに反映
            IEnumerable<BEC2B00> addList = from t in result.Target
                                           where BarcodeValidator.Validate(
                                               GetTargetCode(t, barCodeSetting.TargetBarCodeType),
                                               barCodeSetting,
                                               condition.IgnoreCheckDigit)
                                           select t;

            // The query is deferred, so validation runs during AddRange. Clear runs first, so the
            // view holds only the rows of this run.
            ViewDocument viewDocument = (ViewDocument)view;
            viewDocument.C2B00Result.Clear();
            viewDocument.C2B00Result.AddRange(addList);
        }

        protected override void DisplayViewWorker(object state)
        {
            // Reads the barcode settings of the selected layout from the server on every view
            // build.
            BarCodeSetting outputBarCodeSetting = GetBarCodeSetting(BarcodeFormCondition.FFLayout.Id);

            // A missing barcode item or a product code length that CanOutputBarcodeType rejects
            // shows a message and sets Cancel on the worker state.
            if (outputBarCodeSetting == null)
            {
                ShowExclamation("この様式はバーコード項目が配置されていないので出力できません。");
                ((OutputWorkerState)state).Cancel = true;
            }
            else if (!CanOutputBarcodeType(outputBarCodeSetting))
            {
                ShowExclamation("現在の商品コード桁数では、出力できません。");
                ((OutputWorkerState)state).Cancel = true;
            }

            // ＦＦ様式の設定を一時退避する
            BarcodeFormCondition.FFLayout.BarCodeSetting = outputBarCodeSetting;

            // The loaded setting, possibly null, is stored on the layout before the base worker
            // runs, so the view filter uses the setting just loaded.
            base.DisplayViewWorker(state);
        }
        #endregion

        /// <summary>
        /// プレビューを表示する
        /// </summary>
        /// <param name="parent">親フォーム</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // Stores the current output condition before anything else, so it is kept even when a
            // later check aborts.
            ConditionDataFile.SetOutputCondition(OutputCondition);

            // The factory is built from the LayoutNo of the condition and from
            // BarcodeFormCondition. GetOutputDesignLayout and GetOutputDocument below depend on
            // it.
            DesignLayoutFactory = new DesignLayoutFactoryBarcode(
                                           this.CallerId,
                                            this.CurrentCondition.LayoutNo,
                                            this.SysInfo,
                                            (IWin32Window)this.MainForm,
                                            BarcodeFormCondition);


            OutputEngine outputEngine = new OutputEngine(this.Caption);
            outputEngine.DocumentHeader = OutputConditionDialog.DocumentHeader;

            // In book mode this also loads the barcode setting into the factory's condition. Null
            // means no usable layout, and output stops with a message.
            OutputDesignLayout designLayout = GetOutputDesignLayout();
            if (designLayout == null)
            {
                ShowExclamation("ラベル様式が登録されていません。バーコードラベルの設計で様式登録を行ってください。");
                return;
            }
            // These two checks repeat those of DisplayViewWorker, because output can start without
            // a fresh view build.
            if (this.BarcodeFormCondition.FFLayout.BarCodeSetting == null)
            {
                ShowExclamation("この様式はバーコード項目が配置されていないので出力できません。");
                return;
            }
            if (!CanOutputBarcodeType(this.BarcodeFormCondition.FFLayout.BarCodeSetting))
            {
                ShowExclamation("現在の商品コード桁数では、出力できません。");
                return;
            }

            outputEngine.DesignLayout = designLayout;
            outputEngine.PrintSettingsDialog = PrintSettingsDialog;
            outputEngine.PrintSettings = PrintCondition;

            // The document is created after the layout, because outside book mode both come from
            // DesignLayoutFactory.
            outputEngine.Document = GetOutputDocument(OutputCondition);

            // フォームはバーコード。ヘッダーは自前でやる
            if (IsBarCodeBook)
            {
                // Book mode builds its own single header from the system info, classification and
                // Title. Layout labels use the shared header builder.
                outputEngine.Document.Header = new List<PrintHeaderEntity> { new PrintHeaderEntity(SysInfo, CurrentCondition.BunruiKubun, Title) };
            }
            else
            {
                outputEngine.Document.Header = this.SetOutputHeader(CurrentCondition);
            }

            // テストプリントもせず、印刷する場合
            if (!IsBarCodeBook)
            {
                // The formal print dialog can appear only for layout labels sent to the printer,
                // never for book mode or preview.
                if (methodType == OutputMethodType.Print)
                {
                    // It opens when the printer settings ask for it at startup or when a test
                    // print was just requested from it.
                    if (PrintSettingsDialog.PrintCondition.StartUpFormalSetting || m_IsTestPrint)
                    {
                        // フォーマル印刷ダイアログを表示
                        FormalPrintDialogResult result = outputEngine.ShowFormalPrintDialog(parent, PrintSettingItemFlags.Pattern);

                        // Print clears the test flag and TestPrint sets it, so OutputHelper then
                        // generates sample labels.
                        if (result == FormalPrintDialogResult.Print)
                        {
                            m_IsTestPrint = false;
                        }
                        else if (result == FormalPrintDialogResult.TestPrint)
                        {
                            m_IsTestPrint = true;
                        }
                        else
                        {
                            // Any other answer, such as closing the dialog, aborts output.
                            return;
                        }
                    }
                }
            }

            // Layout labels are checked against the paper size. Book mode skips this check.
            if (!IsBarCodeBook && !IsSafeYosi(outputEngine))
            {
                return;
            }

            // If the engine cannot prepare the document, nothing is output and no wait dialog is
            // shown.
            if (!outputEngine.PrepareDocument(parent, null))
            {
                return;
            }

            // 表示データ変換時のステートを生成
            OutputWorkerState state = (OutputWorkerState)CreateDisplayViewState(CurrentCondition, OutputCondition);
            // The state carries the engine and owner to ExecuteOutputAsync, because the callback
            // receives only the state object.
            state.OutputEngine = outputEngine;
            state.Owner = parent;

            // Printing from the preview is wired only for real output, so a test print never gets
            // this path.
            if (!m_IsTestPrint)
            {
                ((PelrinixOutputDocumentBase)outputEngine.Document).PrintFromPreview += new Action(PrintFromPreview);
            }

            // 待機ダイアログの起動（待機ダイアログ上で帳票編集を行う）
            WaitDialog waitDialog = new WaitDialog();
            // The output method goes into Tag, and the marquee bar shows progress of unknown
            // length while OutputHelper runs.
            waitDialog.Tag = methodType;

            waitDialog.ProgressBarVisible = true;
            waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;

            waitDialog.ExecuteState = state;
            // The callback is ExecuteOutputAsync, and the dialog keeps a reference in the state so
            // the confirmation question has an owner.
            waitDialog.Callback = new ExecuteCallback(ExecuteOutputAsync);
            state.WaitDialog = waitDialog;


            // 印刷の場合
            if (m_IsTestPrint)
            {
                // For a test print the base output runs after the dialog, and then the flag is
                // cleared so the next run uses real data.
                waitDialog.ShowDialog(parent);
                base.ExecuteOutput(parent, methodType);
                m_IsTestPrint = false;
            }
            else if (methodType == OutputMethodType.Preview)
            {
                // Before a preview, the print settings dialog also offers size and position items.
                // The preview opens only if FinalizeDocument reported data.
                PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.Size | PrintSettingItemFlags.Near;
                waitDialog.ShowDialog(parent);
                waitDialog.Dispose();
                if (state.IsExistData)
                {
                    outputEngine.ShowPreviewDailog(null);
                }
            }
            else
            {
                // For print and other methods, the operation log is written after the wait dialog
                // closes, even when the user cancelled the confirmation.
                waitDialog.ShowDialog(parent);
                base.WriteOpelationLog(methodType);
            }
        }

        /// <summary>
        /// テスト印刷
        /// </summary>
        private void printDialog_TestPrint()
        {
            // テスト印刷
            m_IsTestPrint = true;
            // The finally block clears m_IsTestPrint on every exit, including the early returns
            // below and any exception.
            try
            {
                DesignLayoutFactory = new DesignLayoutFactoryBarcode(
                                               this.CallerId,
                                                this.CurrentCondition.LayoutNo,
                                                this.SysInfo,
                                                (IWin32Window)this.MainForm,
                                                BarcodeFormCondition);


                OutputEngine outputEngine = new OutputEngine(this.Caption);
                // The header comes from the output condition dialog, and its output type is then
                // set to Print, so the paper size checks and the engine treat the run as printing.
                outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;

                // テストプリントなので、出力タイプを印刷に設定
                outputEngine.DocumentHeader.OutputType = OutputType.Print;

                // Same layout, barcode and code length checks as ExecuteOutput, using the factory
                // just created.
                OutputDesignLayout designLayout = GetOutputDesignLayout();
                if (designLayout == null)
                {
                    ShowExclamation("ラベル様式が登録されていません。バーコードラベルの設計で様式登録を行ってください。");
                    return;
                }
                if (this.BarcodeFormCondition.FFLayout.BarCodeSetting == null)
                {
                    ShowExclamation("この様式はバーコード項目が配置されていないので出力できません。");
                    return;
                }
                if (!CanOutputBarcodeType(this.BarcodeFormCondition.FFLayout.BarCodeSetting))
                {
                    ShowExclamation("現在の商品コード桁数では、出力できません。");
                    return;
                }

                outputEngine.DesignLayout = designLayout;
                outputEngine.PrintSettingsDialog = PrintSettingsDialog;
                outputEngine.PrintSettings = PrintCondition;

                outputEngine.Document = GetOutputDocument(OutputCondition);

                // フォームはバーコード。ヘッダーは自前でやる
                if (IsBarCodeBook)
                {
                    outputEngine.Document.Header = new List<PrintHeaderEntity> { new PrintHeaderEntity(SysInfo, CurrentCondition.BunruiKubun, Title) };
                }
                else
                {
                    outputEngine.Document.Header = this.SetOutputHeader(CurrentCondition);
                }

                if (!IsBarCodeBook && !IsSafeYosi(outputEngine))
                {
                    return;
                }

                // The main form owns the prepare step, while the wait dialog below is owned by the
                // print settings dialog that raised the event.
                if (!outputEngine.PrepareDocument((IWin32Window)MainForm, null))
                {
                    return;
                }

                // 表示データ変換時のステートを生成
                OutputWorkerState state = (OutputWorkerState)CreateDisplayViewState(CurrentCondition, OutputCondition);
                // state.WaitDialog stays unset. ExecuteOutputAsync reads it only for the
                // confirmation, which the test flag skips.
                state.OutputEngine = outputEngine;

                // 待機ダイアログの起動（待機ダイアログ上で帳票編集を行う）
                WaitDialog waitDialog = new WaitDialog();
                waitDialog.Tag = OutputMethodType.TestPrint;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = state;
                waitDialog.Callback = new ExecuteCallback(ExecuteOutputAsync);

                // The callback sees m_IsTestPrint as true, so OutputHelper adds generated labels
                // and no confirmation is asked.
                waitDialog.ShowDialog(PrintSettingsDialog);
            }
            finally
            {
                // Clearing the flag here keeps later real prints from producing test data.
                m_IsTestPrint = false;
            }
        }


        /// <summary>
        /// Compares the label grid with the printable area of the selected output type and reports
        /// height, width or both in one message.
        /// </summary>
        private bool IsSafeYosi(OutputEngine outputEngine)
        {
            // はみ出ないかの確認
            float h = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height;
            // Total height is the first row type's height times MaisuTate. For example, a row
            // height of 1.2 with MaisuTate 10 gives 12, which is too tall for a printable height
            // of 11. RowTypes must contain at least one entry.
            bool _heightr = outputEngine.DesignLayout.RowTypes[0].Height * CurrentCondition.MaisuTate > h;
            // 横
            float _w = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Width;
            // Total width is the sum of all column widths, including the margin columns that
            // CreateBarcodeBookLayout sets.
            bool _width = outputEngine.DesignLayout.ColumnTypes.Sum(col => col.Width) > _w;

            // The combined message is checked first, so when both sizes overflow only one message
            // appears.
            if (_heightr && _width)
            {
                ShowExclamation("用紙の縦横ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。");
                return false;
            }
            if (_heightr)
            {
                ShowExclamation("用紙の縦ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。");
                return false;
            }
            if (_width)
            {
                ShowExclamation("用紙の横ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。");
                return false;
            }
            return true;
        }



        /// <summary>
        /// 待機ダイアログ上の帳票編集（出力処理）
        /// </summary>
        /// <param name="context">WaitDialogの表示中のコンテキスト</param>
        /// <param name="executeState">
        ///     Callback引数に渡されるオブジェクト。
        ///     WaitDialogのDisplayメソッド呼び出し直前に設定されたプロパティが保持されている。
        /// </param>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // Runs as the wait dialog callback with the state built by ExecuteOutput or
            // printDialog_TestPrint.
            OutputWorkerState state = (OutputWorkerState)executeState;

            OutputEngine engine = state.OutputEngine;
            // Adds the records to the engine. On failure, engine.Cancel is set, and that also
            // skips the question below.
            ExecuteOutputHelper(context, state, engine);

            // 出力方法で確認メッセージを行う。
            if (m_IsTestPrint == false)
            {
                // キャンセル
                if (!engine.Cancel)
                {
                    // 何も出力されなかった場合
                    if (state.OutputCount == 0)
                    {
                        // 何もしない
                    }
                    else
                    {
                        // The question shows the counts collected by OutputHelper. It is asked
                        // only when at least one label was produced and the run is not a test
                        // print.
                        if (!ShowQuestion(state.WaitDialog, state.ResultMessage, true))
                        {
                            // Answering No cancels the engine. For print output, FinalizeDocument
                            // still runs below with Cancel set.
                            engine.Cancel = true;
                            // プレビュー時はNO押下したら終了とする
                            if (engine.DocumentHeader.OutputType == OutputType.Preview)
                            {
                                // For a preview, No ends the callback here, so FinalizeDocument is
                                // not called and IsExistData is not updated.
                                return;
                            }
                        }
                    }
                }
            }

            // IsExistData is reset before the result is read, so a failed finalize leaves it false
            // and ExecuteOutput shows no preview.
            BusinessEntityResult<BEOutput> outputEntityResult = engine.FinalizeDocument();
            state.IsExistData = false;
            if (outputEntityResult.Status == BusinessStatus.Failed)
            {
                // The error is attached to the context so the wait dialog shows it when it
                // finishes.
                context.SetErrorOnFinish(outputEntityResult.ErrorMessage, this.Caption);
            }
            else
            {
                state.IsExistData = outputEntityResult.Target.ExistData;
                // 対象データなし
                if (!state.IsExistData)
                {
                    // A successful run without data ends with an information message rather than
                    // an error icon.
                    context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// 帳票編集処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Passes AddEntityList as the callback and the engine as the document. A false result
            // becomes engine.Cancel, which ExecuteOutputAsync checks.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList<BEC2B00Output>))
            {
                outputEngine.Cancel = true;
            }
        }

        protected override OutputDocument GetOutputDocument(ClTools.OutputConditionEx OutputCondition)
        {
            // Book mode uses a document that receives BarcodeFormCondition. Layout labels get
            // their document from DesignLayoutFactory, so the factory must already be assigned.
            if (IsBarCodeBook)
            {
                // バーコード出力用のドキュメント
                C2B00OutputDocumentBook doc;
                doc = new C2B00OutputDocumentBook(this.SysInfo);
                doc.BarcodeCondition = BarcodeFormCondition;

                return doc;
            }
            else
            {
                return DesignLayoutFactory.CreateOutputDocument();
            }
        }

        /// <summary>
        /// 帳票編集処理
        /// </summary>
        /// <param name="context"></param>   
        /// <param name="document"></param>
        /// <returns></returns>
        private bool OutputHelper<T>(WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BEC2B00Output>, bool> addC2B00List)
        {
            // Condition and output condition come from the state captured when output started, not
            // from the controller's current values.
            BEC2B00Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            // 返却値
            bool ret = false;
            // The setting is read through the factory's BarcodeFormCondition. In book mode,
            // CreateBarcodeBookLayout stored the setting there.
            BarcodeCondition barcodeCondition = DesignLayoutFactory.BarcodeFormCondition;

            BarCodeSetting barCodeSetting = barcodeCondition.FFLayout.BarCodeSetting;
            // Without a barcode setting, false is returned, and ExecuteOutputHelper cancels the
            // engine.
            if (barCodeSetting == null)
            {
                return ret;
            }

            // For one batch of records the lambda validates each code, converts valid records to
            // output entities, builds their barcode text, updates the counters and sends the
            // records, repeated by copy count, to the add callback.
            Func<IEnumerable<BEC2B00>, bool> doOutput = (addEntities) =>
                    {

                        List<BEC2B00Output> addList = new List<BEC2B00Output>();
                        foreach (var baseEntity in addEntities)
                        {
                            // 条件に合致するもののみをビューに反映
                            if (BarcodeValidator.Validate(GetTargetCode(baseEntity, barCodeSetting.TargetBarCodeType), barCodeSetting, barcodeCondition.IgnoreCheckDigit))
                            {
                                // 印刷用クラスに置き換える
                                BEC2B00Output outputEntity = CreateOutputEntity(baseEntity, BarcodeFormCondition);

                                // バーコードを作成
                                MakeCode(outputEntity, BarcodeFormCondition);
                                addList.Add(outputEntity);
                            }
                        }

                        // 進捗率を格納
                        state.TargetCount += addEntities.Count<BEC2B00>();
                        // TargetCount counts every record in the batch, and OutputCount counts
                        // only valid records before copies are applied. For example, 10 records
                        // with 8 valid, each set to 3 copies, give 10, 8 and 24 labels added.
                        state.OutputCount += addList.Count<BEC2B00Output>();

                        // 部数セット
                        return addC2B00List(document, SetBusu(BarcodeFormCondition, addList)) || ret != false;
                    };

            // ret is still false whenever the lambda runs, so the lambda returns exactly what the
            // add callback returns.
            if (this.m_IsTestPrint)
            {
                // テスト印刷
                List<BEC2B00Output> addList = new List<BEC2B00Output>();

                // A test print fills one sheet. The labels across times the labels down give the
                // count, and the positions before the start cell are skipped.
                int testCount = this.CurrentCondition.MaisuYoko * this.CurrentCondition.MaisuTate;
                if (this.CurrentCondition.PrintStartRow > 0)
                {
                    // Each full row above the start row removes one row of labels. With 3 across
                    // and 8 down, 24 labels, PrintStartRow 3 removes 2 × 3 = 6, leaving 18.
                    testCount -= ((this.CurrentCondition.PrintStartRow - 1) * this.CurrentCondition.MaisuYoko);
                }
                if (this.CurrentCondition.PrintStartColumn > 0)
                {
                    // Each column before the start column in the start row removes one more label.
                    // PrintStartColumn 2 leaves 17, and values of 0 or less remove nothing.
                    testCount -= (this.CurrentCondition.PrintStartColumn - 1);
                }
                for (int i = 0; i < testCount; i++)
                {
                    // Test labels are generated from the barcode setting and skip validation,
                    // MakeCode and copy counts. The counters also stay at zero, so no confirmation
                    // question is reached.
                    addList.Add(BarcodeTool.CreateTestPrintData(condition.SysInfo, barCodeSetting));
                }
                // A false result from the add callback ends with false, so the engine is
                // cancelled.
                if (addC2B00List(document, addList) == false)
                {
                    return ret;
                }
            }
            else
            {
                // 通常の印刷で、通常データの出力であれば、Viewを無視してDBからデータを取得する
                if (CurrentCondition.OutputCategoryType == OutputCategoryType.List)
                {
                    // 通常データの場合
                    BusinessEntityResult<List<BEC2B00>> result = CPC2B00Factory.Create().Find(this.CallerId, condition);

                    // For the List category the records are queried again with the state's
                    // condition instead of taken from the view. A failed query shows the error and
                    // returns false.
                    if (result.Status == BusinessStatus.Failed)
                    {
                        // 検索に失敗
                        ShowBusinessError(result);
                        return ret;
                    }
                    // The whole query result goes through the same validation and conversion as
                    // the view rows.
                    if (doOutput(result.Target) == false)
                    {
                        return ret;
                    }
                }
                else
                {
                    // 部数物データの場合
                    if (doOutput(ViewDataList) == false)
                    {
                        // Other categories output the controller's ViewDataList, including the
                        // copy counts the user set on it.
                        return ret;
                    }
                }
            }

            // 途中でキャンセルされた
            if (context.Cancel)
            {
                // A cancel requested in the wait dialog during the work makes the helper return
                // false even after records were added.
                return ret;
            }
            // true only after the records were added and no cancel was requested.
            ret = true;
            return ret;
        }

        /// <summary>
        /// Picks the code field that the layout's target type refers to. That value is validated
        /// and printed.
        /// </summary>
        private string GetTargetCode(BEC2B00 entity, BEC2B00Condition.TargetBarCodeType targetType)
        {
            switch (targetType)
            {
                // 商品コード
                case BEC2B00Condition.TargetBarCodeType.Bunshubaka:
                    return entity.SyohinCode;

                // 商品コード２
                case BEC2B00Condition.TargetBarCodeType.ItfCode:
                    return entity.SyohinCode2;

                // 商品コード３
                case BEC2B00Condition.TargetBarCodeType.NafCode:
                    return entity.SyohinCode3;
                default:
                    // Any other target type gives an empty string to the validator.
                    return string.Empty;
            }
        }

        /// <summary>
        /// バーコードを作成する
        /// </summary>
        /// <param name="outputEntity">バーコード情報</param>
        /// <param name="barcodeCondition">バーコードの条件</param>
        private void MakeCode(BEC2B00Output outputEntity, BarcodeCondition barcodeCondition)
        {
            // Changes TargetCode in place in a fixed order: padding, check digit, then start and
            // stop characters. The check digit is therefore computed before any framing characters
            // are added.
            BarCodeSetting setting = barcodeCondition.FFLayout.BarCodeSetting;

            // ＣＯＤＥ３９バーコード
            PelrinixBarCodeType type = setting.BarcodeType;
            // A CODE_39 value that does not yet contain the '*' start/stop character is passed
            // through StringTool.PadRightSpace with SyohinKeta as the width.
            if (type == PelrinixBarCodeType.CODE_39 && !BarcodeValidator.ContainsStartStopChar(outputEntity.TargetCode, '*'))
            {
                outputEntity.TargetCode = StringTool.PadRightSpace(outputEntity.TargetCode, SysInfo.SyohinKeta);
            }


            // チェックデジットを補う
            if (setting.AddCheckDigit)
            {
                // With a check digit requested, JAN gets a digit only at lengths 7 or 12, so the
                // result is 8 or 13 characters. Codes of other lengths are left as they are.
                CheckDigit digit = new CheckDigit();
                if (type == PelrinixBarCodeType.JAN)
                {
                    if (outputEntity.TargetCode.Length == 7 ||
                        outputEntity.TargetCode.Length == 12)
                    {
                        // For example, a 12-character code gets one Modulus10W3 digit appended and
                        // becomes 13 characters.
                        string dig = digit.Modulus10W3(outputEntity.TargetCode);
                        outputEntity.TargetCode = outputEntity.TargetCode + dig;
                    }
                }
                else if (type == PelrinixBarCodeType.CODE_39)
                {
                    // For CODE_39 a Modulus43 character is appended whatever the length, after the
                    // padding above.
                    string dig = digit.Modulus43(outputEntity.TargetCode);
                    outputEntity.TargetCode = outputEntity.TargetCode + dig;
                }
            }

            // 開始終了を補う（CODE_39にしか、開始終了コードは付与できない）
            if (type == PelrinixBarCodeType.CODE_39 && setting.AddStartStopCode)
            {
                // The '*' pair is added only for CODE_39 and only when the setting asks for it,
                // after the check digit.
                string code = "*";
                outputEntity.TargetCode = code + outputEntity.TargetCode + code;
            }

            if (type == PelrinixBarCodeType.CODE_NW7)
            {
                // NW7 codes are always framed with the start/stop character chosen in the setting,
                // on both sides.
                string code = BarcodeTool.GetStartStopChar(setting.StartStopCode);
                outputEntity.TargetCode = code + outputEntity.TargetCode + code;
            }
        }

        /// <summary>
        /// 通常クラスから、出力用クラスを生成する
        /// </summary>
        /// <param name="baseEntity"></param>
        /// <returns></returns>
        private BEC2B00Output CreateOutputEntity(BEC2B00 baseEntity, BarcodeCondition barcodeCondition)
        {
            // Book mode also passes the classification and the product category length to the
            // output entity. Layout labels need only the target type and barcode type.
            if (IsBarCodeBook)
            {
                return new BEC2B00Output(baseEntity, barcodeCondition.FFLayout.BarCodeSetting.TargetBarCodeType, barcodeCondition.FFLayout.BarCodeSetting.BarcodeType, barcodeCondition.BunruiKubun, this.SysInfo.SyohinKubunKeta);
            }
            else
            {
                return new BEC2B00Output(baseEntity, barcodeCondition.FFLayout.BarCodeSetting.TargetBarCodeType, barcodeCondition.FFLayout.BarCodeSetting.BarcodeType);
            }
        }

        /// <summary>
        /// Repeats each record as many times as its OutputCount. For example, counts 2 and 0 give
        /// [A, A].
        /// </summary>
        private List<BEC2B00Output> SetBusu(BarcodeCondition barcodeCondition, List<BEC2B00Output> barcodeList)
        {
            List<BEC2B00Output> result = new List<BEC2B00Output>();
            barcodeList.ForEach(record =>
            {
                // The same entity instance is added repeatedly, so all copies share the barcode
                // text set by MakeCode. A count of 0 or less drops the record.
                for (int i = 0; i < record.OutputCount; i++)
                {
                    result.Add(record);
                }
            });

            return result;
        }

        /// <summary>
        /// OutputEngine用のレコード追加メソッド
        /// 出力エンジンの帳票にレコードを追加する。
        /// 随時プレビューするときは、ここでプレビュー画面も更新される。
        /// </summary>
        /// <typeparam name="T">追加するリストの型</typeparam>
        /// <param name="engine">追加する出力エンジン</param>
        /// <param name="addList">追加する要素を含む List</param>
        /// <returns>true:成功/false:失敗</returns>
        private bool AddEntityList<T>(OutputEngine engine, List<T> addList)
        {
            // The document status is read before the records are added. The returned result
            // reflects that earlier status even when the list is empty.
            BusinessEntityResult<BEOutput> result = engine.ExecuteCurrentDocument();

            // レコード数が 0 の場合は追加しない
            if (addList.Count == 0)
            {
                // An empty batch adds nothing but still reports the status, so an empty batch does
                // not cancel output.
                return result.Status == BusinessStatus.NoError;
            }

            // Book mode adds the records directly. Layout labels are first grouped into blocks by
            // BarcodeOutputRecord<T> using BarcodeFormCondition, and the blocks are added.
            if (IsBarCodeBook)
            {
                // DBデータのまま帳票に出力
                engine.Document.AddRecords(addList);
            }
            else
            {
                // ブロックに格納して出力

                object blocks = BarcodeOutputRecord<T>.GetBlockList(addList, this.BarcodeFormCondition);
                // 帳票出力処理
                engine.Document.AddRecords(blocks);
            }

            // 業務処理の完了
            return result.Status == BusinessStatus.NoError;
        }


        /// <summary>
        /// 帳票編集用のデザインレイアウトを取得する。
        /// </summary>
        /// <returns>デザインレイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Book mode builds the stored design with the barcode inserted. Layout labels come
            // from the factory, which receives the colour choice.
            OutputDesignLayout designLayout;

            if (IsBarCodeBook)
            {
                // バーコードのデザインレイアウト
                designLayout = CreateBarcodeBookLayout();
            }
            else
            {
                // 帳票のデザインレイアウト
                designLayout = DesignLayoutFactory.CreateOutputDesignLayout(this.IsColor);
            }


            if (designLayout == null)
            {
                return null;
            }

            // Monochrome is set on both kinds of layout from the same IsColor check.
            designLayout.Monochrome = !IsColor;

            return designLayout;
        }

        /// <summary>
        /// Builds the book layout from a stored design. It sizes the default row and the left and
        /// right margin columns to the barcode and the label margins, and replaces the "Barcode"
        /// placeholder with bar items.
        /// </summary>
        private OutputDesignLayout CreateBarcodeBookLayout()
        {
            // A layout without a barcode row returns null here, and ExecuteOutput then shows the
            // message that no label layout is registered.
            BarCodeSetting setting = GetBarCodeSetting(this.BarcodeFormCondition.FFLayout.Id);
            if (setting == null)
            {
                return null;
            }

            // Stores the setting on the factory's condition, which OutputHelper reads later.
            DesignLayoutFactory.BarcodeFormCondition.FFLayout.BarCodeSetting = setting;

            // デザインレイアウトを作成する
            string designName = string.Empty;
            // The tabular option selects the table version of the stored design. Otherwise the
            // plain book design is used.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                designName = "TORMETO.Pelrinix.C2B00.BarcodeBookTable.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.C2B00.BarcodeBook.OutputDesign";
            }

            // The design XML is read from the server by name and loaded into a builder through a
            // StringReader.
            BusinessEntityResult<BEOutputDesign> result = CPCommonOutputDesignFactory.Create().GetDesign(this.CallerId, designName);
            using (StringReader reader = new StringReader(result.Target.DesignLayout))
            {
                OutputDesignLayoutBuilder builder = new OutputDesignLayoutBuilder(reader);


                // 高さは保持
                float height = float.Parse(setting.BarcodeItem.Height);

                // The barcode height and width are parsed with float.Parse, which throws
                // FormatException if the stored text is not a number.
                float width = float.Parse(setting.BarcodeItem.Width);

                // ラベル余白
                float maginV = BarcodeDesignTools.MilliToDesignerInch(this.BarcodeFormCondition.LabelMaginV);
                // Both label margins are converted from millimetres into designer units.
                float maginH = BarcodeDesignTools.MilliToDesignerInch(this.BarcodeFormCondition.LabelMaginH);

                // The design must contain a body item named "Barcode", whose position the bars
                // take.
                OutputItem item = builder.BodyItems.Find(body => { return body.Name == "Barcode"; });

                // ラベル縦余白
                RowType rowType = builder.RowTypes.Find(r => r.TypeName == "RowDefault");
                // The row is the barcode height plus the vertical margin, and the bar item is
                // moved down by half that margin, so the spare space is split evenly. For example,
                // height 0.5 with margin 0.2 gives a row of 0.7 and a top of 0.1.
                if (rowType != null)
                {
                    // 余白を足す
                    rowType.Height = height + maginV;
                }

                // バーコードの高さを設定
                item.Height = setting.BarcodeItem.Height;

                // 上余白を設定
                item.Top = (maginV / 2).ToString();

                // A placeholder wider than the barcode item is narrowed to the barcode width.
                // Clearing WidthDigits keeps a digit-based width from overriding it.
                if (float.Parse(item.Width) > width)
                {
                    // 入りきらない場合は、入るサイズに縮小
                    item.WidthDigits = 0;
                    item.Width = setting.BarcodeItem.Width;
                }
                // バーコードは、項目の位置にバーの並び（ColBarcodeBar0～）と、数字を印字するならその下にコード（ColBarcodeBarText）で出します
                DesignLayoutFactory.AddBars(builder.BodyItems, setting, item, item.ColumnType, item.RowType);
                // The placeholder is removed after AddBars has used its column and row type for
                // the bars that replace it.
                builder.BodyItems.Remove(item);


                // ラベル横余白
                ColumnType leftMargin = builder.ColumnTypes.Find(c => c.TypeName == "ColLeftMargin");
                ColumnType rightMargin = builder.ColumnTypes.Find(c => c.TypeName == "ColRightMargin");
                // Both horizontal margins get the same width from LabelMaginH.
                leftMargin.Width = maginH;
                rightMargin.Width = maginH;

                // ExcelデザイナーでExcelのフォントをセットされると、開けなくなるため
                if (OutputConditionDialog.SelectedOutputMethodType != OutputMethodType.Excel)
                {
                    // The default font is applied for every output method except Excel.
                    builder.SetDefaultFont();
                }

                OutputDesignLayout layout = builder.ToDesignLayout();

                layout.FooterLineVisible = false;
                // The footer line shows only when the output user or the output date is printed.
                if (OutputCondition.OtherOutputCondition.IsOutputUser || OutputCondition.OtherOutputCondition.IsOutputDate)
                {
                    layout.FooterLineVisible = true;
                }

                // 色設定
                if (IsColor)
                {
                    // The colours are applied by index from the colour setting, in the order of
                    // the names in ColorItemName.
                    layout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];                    // "罫線"
                    layout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];            // "タイトル行"
                    layout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];            // "明細行"
                    layout.ColorTypes["Betsu"].ForeColor = OutputCondition.ColorSetting[4];             // "別名"
                    layout.ColorTypes["Goto"].ForeColor = OutputCondition.ColorSetting[5];              // "毎名"
                }

                return layout;
            }
        }

        /// <summary>
        /// This report has no Excel layout, which matches SetPrintCondition hiding the Excel
        /// option.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return null;
        }

        #region 入力チェック
        /// <summary>
        /// バーコード出力のチェック
        /// </summary>
        /// <param name="barCodeSetting">バーコードの設定</param>
        /// <returns></returns>
        private bool CanOutputBarcodeType(BarCodeSetting barCodeSetting)
        {
            // A null setting is rejected, so callers can pass a missing setting straight in.
            if (barCodeSetting == null)
            {
                return false;
            }

            // 商品コードでなければ確認しない
            if (barCodeSetting.TargetBarCodeType != BEC2B00Condition.TargetBarCodeType.Bunshubaka)
            {
                // Only the product code target is checked against SyohinKeta. The other code
                // fields always pass.
                return true;
            }

            // For example, with a SyohinKeta of 10, ITF passes because 10 is even, while JAN fails
            // because only 7, 8, 12 or 13 are accepted.
            int keta = SysInfo.SyohinKeta;
            switch (barCodeSetting.BarcodeType)
            {
                case PelrinixBarCodeType.JAN:
                    // These are the lengths that MakeCode can complete to a full JAN code.
                    return keta == 7 || keta == 8 || keta == 12 || keta == 13;
                case PelrinixBarCodeType.ITF:
                    // ITF needs an even number of digits.
                    return keta % 2 == 0;
                case PelrinixBarCodeType.CODE_NW7:
                    return true;
                case PelrinixBarCodeType.CODE_39:
                    return true;
                // Barcode types not listed here are rejected.
                default:
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// 参照/正式表示ボタン押下
        /// </summary>
        /// <param name="owner">親フォーム</param>
        /// <param name="conditionItem"></param>
        /// <param name="initializeCode">参照画面起動直前に選択されているコード</param>
        /// <returns>表示した参照/正式で選択されたコード</returns>
        public string ShowRefDialog(IWin32Window owner, SearchConditionItem conditionItem, string initializeCode, Control refButton)
        {
            // Without a condition item there is nothing to look up, and null is returned.
            if (conditionItem == null)
            {
                return null;
            }

            // Product codes open the SMS search, and the five classification items each open the
            // EMS reference list with their own EmsId. Any other item returns null.
            PelrinixRefController refController = new PelrinixRefController(this.SysInfo, this.ClientInfo);

            string ret = null;
            // 条件呼出は高速検索ではなく、SMSを使用
            if (conditionItem.KomokuID_Cond == KomokuID_Cond.SyohinCode_Cond)
            {
                string relatedItemSmsCode = string.Empty;

                SakuinSystemType smsSearchSystemType;
                // The setup state selects the SMS search system. None and any state not listed
                // fall back to BankP1andKonpPc.
                switch (this.SysInfo.SetupState)
                {
                    case SetupState.IkkatuNyuryokuP1andPP:
                        //一括入力P1かつP+のとき
                        smsSearchSystemType = SakuinSystemType.BankP1andKonpPc;
                        break;
                    case SetupState.IkkakuNyuryokuP11:
                        //一括入力P11のとき
                        smsSearchSystemType = SakuinSystemType.Konp11;
                        break;
                    case SetupState.Konp1:
                        //一括入力P１のとき
                        smsSearchSystemType = SakuinSystemType.Bank11;
                        break;
                    case SetupState.None:
                    default:
                        smsSearchSystemType = SakuinSystemType.BankP1andKonpPc;
                        break;
                }

                // The search starts at the code that was selected before.
                var searchResult = refController.ShowSms(owner, refButton, smsSearchSystemType, SakuinMasterTypeSms.Syohin, OnOffType.Keisan, relatedItemSmsCode, initializeCode);
                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    // A code is returned only when the dialog closed with OK. A failure shows the
                    // error, and any other result returns null.
                    ret = searchResult.Target.SyohinCode;
                }
            }
            else if (conditionItem.KomokuID_Cond == KomokuID_Cond.EmsKbn_Cond)
            {
                // The EMS branches differ only in the EmsId. Each returns the selected ems_kbn.
                PelrinixRefResult<BEEMS> searchResult = refController.ShowEms(owner, refButton, EmsId.ComBetsu0141, initializeCode);

                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    ret = searchResult.Target.ems_kbn;
                }
            }
            else if (conditionItem.KomokuID_Cond == KomokuID_Cond.NouhinKbn_Cond)
            {
                PelrinixRefResult<BEEMS> searchResult = refController.ShowEms(owner, refButton, EmsId.ComBetsu0142, initializeCode);

                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    ret = searchResult.Target.ems_kbn;
                }
            }
            else if (conditionItem.KomokuID_Cond == KomokuID_Cond.SyohinKbn1_Cond)
            {
                PelrinixRefResult<BEEMS> searchResult = refController.ShowEms(owner, refButton, EmsId.ComBetsu0143, initializeCode);

                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    ret = searchResult.Target.ems_kbn;
                }
            }
            else if (conditionItem.KomokuID_Cond == KomokuID_Cond.SyohinKbn2_Cond)
            {
                PelrinixRefResult<BEEMS> searchResult = refController.ShowEms(owner, refButton, EmsId.ComBetsu0144, initializeCode);

                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    ret = searchResult.Target.ems_kbn;
                }
            }
            else if (conditionItem.KomokuID_Cond == KomokuID_Cond.SyohinKbn3_Cond)
            {
                PelrinixRefResult<BEEMS> searchResult = refController.ShowEms(owner, refButton, EmsId.ComBetsu0145, initializeCode);

                if (searchResult.Status == BusinessStatus.Failed)
                {
                    ShowBusinessError(searchResult);
                }
                else if (searchResult.DialogStatus == DialogResult.OK)
                {
                    ret = searchResult.Target.ems_kbn;
                }
            }
            // Null means failure, cancel, or an item this method does not handle.
            return ret;
        }

        #region メッセージボックス
        /// <summary>
        /// エクスクラメーションを表示する
        /// </summary>
        /// <param name="message">ウィンドウのテキスト</param>
        public void ShowExclamation(string message)
        {
            ((Control)MainForm).InvokeHelper(() => TormetoMessageBox.ShowExclamation((IWin32Window)this.MainForm, message, this.Caption));
        }

        /// <summary>
        /// 指定した親フォームとメッセージを含むメッセージボックスを表示する
        /// </summary>
        /// <param name="owner">親フォーム</param>
        /// <param name="message">ウィンドウのテキスト</param>
        /// <param name="yesButtom">はい/いいえボタンを選択時はtrue</param>
        /// <returns>はいが選択されたらtrue</returns>
        public bool ShowQuestion(Form owner, string message, bool yesButtom)
        {
            // Without an owner, the box is shown directly with no owner window.
            if (owner == null)
            {
                return TormetoMessageBox.ShowQuestion(null, message, this.Caption, yesButtom);
            }
            bool result = false;
            // The answer is captured by the lambda. result stays false unless the box was shown
            // and Yes was chosen.
            owner.InvokeHelper(() => result = TormetoMessageBox.ShowQuestion(owner, message, this.Caption, yesButtom));
            return result;
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="result"></param>
        public void ShowBusinessError(BusinessResult result)
        {
            // A null result is ignored, so callers can pass results without checking them.
            if (result == null)
            {
                return;
            }
            ((Control)MainForm).InvokeHelper(() => TormetoBusinessErrorBox.Show((IWin32Window)this.MainForm, result, this.Caption));
        }

        #endregion

        #region 出力状態クラス
        /// <summary>
        /// 処理状態保持クラス（一科目内容）
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {

            /// <summary>
            /// 表示用データ
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Hides the base property with the concrete ViewDocument. ReflectedViewDocument
                // uses its C2B00Result list.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// Passes the condition and output condition to the base. OutputHelper reads them back
            /// through the state.
            /// </summary>
            public OutputWorkerState(BEC2B00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// 帳票出力時に使用するViewDocumentを生成する
            /// </summary>
            /// <returns>画面データ</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Creates the ViewDocument type that the controller's casts expect.
                return new ViewDocument();
            }

            /// <summary>
            /// WaitDialog
            /// </summary>
            public WaitDialog WaitDialog { get; set; }

            /// <summary>
            /// 対象件数
            /// </summary>
            public int TargetCount { get; set; }

            /// <summary>
            /// 出力件数
            /// </summary>
            public int OutputCount { get; set; }

            /// <summary>
            /// 結果メッセージ
            /// </summary>
            public string ResultMessage
            {
                get
                {
                    // For example, TargetCount 10 and OutputCount 8 ask for confirmation that 8 of
                    // 10 products will be printed as barcode labels.
                    return string.Format
                        ("対象商品 {0}件中、 {1}件をバーコードラベルとして出力します。\r\nよろしいですか？",
                        this.TargetCount, this.OutputCount);
                }
            }

        }
        #endregion
    }
}
