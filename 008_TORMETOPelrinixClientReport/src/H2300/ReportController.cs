/*
 * Drives the H2300 report: it builds one document section per BEH2300 group returned by
 * FindSumEstimate. Condition parameters are loaded and saved as BEAMC lists through
 * CPH2300Factory, and SetInputCondition turns a BEH2300Condition into the BEInputCondition used
 * for the query. For output, ExecuteOutput snapshots the current and output conditions and
 * prepares an OutputEngine with layout, colours and print settings. It then gives a worker state
 * to a WaitDialog whose callback, ExecuteOutputAsync, fills the document through
 * ExecuteOutputHelper, OutputHelper and AddEntityList. AddEntityList lays each group out in 19-row
 * pages with Biko, total and blank rows; a group with more than 99 InputMITList entries is skipped
 * and its TokuisakiCode is listed to the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    internal partial class ReportController : PelrinixReportControllerBase<BEH2300Condition>
    {
        #region プロパティ


        /// <summary>
        /// Hides the base property with the concrete OutputWorkerState; the getter is a direct
        /// cast, so it throws InvalidCastException if the base holds a different state type.
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 印刷項目名を指定
        /// </summary>
        public override string ColorItemName
        {
            // Each position in this comma-separated list matches the index into
            // OutputCondition.ColorSetting that SetColor reads: 0 drives the Line and LineDash
            // pens, 1 Title, 2 Detail, 7 DenpyoTotal and 8 Minus.
            get { return "罫線,タイトル行,明細行,,,,,合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// メインフォーム
        /// </summary>
        public new MainForm MainForm { 
            // Returns the base form cast to this report's MainForm, so that ShowCondition and
            // Close can be called on it.
            get { return (MainForm)base.MainForm; } }

        /// <summary>
        /// When false, cancelling the condition dialog closes MainForm; Load resets it to false and
        /// ShowOutputConditionDialog forces it to false for Batch output.
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// 画面表示・印刷用
        /// </summary>
        public List<BEH2300> DataList { get; set; }

        /// <summary>
        /// 見積書
        /// </summary>
        public BESyameiDetail SenderName { get; set; }

        /// <summary>
        /// 得意先コード
        /// </summary>
        public List<string> TokuisakiCollection { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // ダイアログ作成
            this.m_ConditionDialog = new ConditionDialog(this);
        }


        /// <summary>
        /// 初期処理
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {

            //全体の初期化
            bool r = base.Load();

            //基底クラスのロードを呼んだ後で設定すること
            this.DocumentHeader.CompanyName = SysInfo.CompanyName;

            //基底クラスのロードを呼んだ後で設定すること
            this.DocumentHeader.KoyomiMode = SysInfo.Nengo;

            // 初期値で使用しない
            this.UseMainForm = false;

            return r;
        }

        /// <summary>
        /// 色を設定する
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Called by ExecuteOutput only when the layout is not monochrome; both line pens share
            // ColorSetting[0].
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.PenTypes["LineDash"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["SubTotal"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Self条件データ初期化
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // 基底クラス初期化
            if (!base.InitializeConditionData()) return false;

            // Loads the sender name block during condition initialisation; CreatePrintHeader
            // copies its five Syamei lines into each header when condition.IsCompanyName is set.
            // The method returns false only when the base initialisation fails.
            BESyameiCondition cond = new BESyameiCondition();
            cond.Type = BESyameiCondition.SyameiType.Mitsumorisyo; // 社名詳細
            this.SenderName = CPC1200Factory.Create().Find(this.CallerId, cond).Target.Mitsumorisyo;
            return true;
        }

        /// <summary>
        /// 見積集計条件のコンババート
        /// </summary>
        /// <param name="amcCollection"></param>
        /// <returns></returns>
        private List<BEEstimateCondition> CreateEstimateCondition(List<BEAMC> amcCollection)
        {
            // 返却用データ
            var collection = new List<BEEstimateCondition>();

            // Builds one BEEstimateCondition per BEAMC, each initialised from its entry, and keeps
            // the input order; an empty list gives an empty result.
            for (var i = 0; i < amcCollection.Count; i++)
            {
                var de = new BEEstimateCondition();
                // 初期化
                de.Initialize(amcCollection[i]);
                // 追加
                collection.Add(de);
            }
            // 返す
            return collection;
        }

        /// <summary>
        /// パラメータ情報を取得する
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            //見積集計用パラメータ情報データ取得
            return CPH2300Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// 見積書集計用パラメータ情報を保存する
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Writes the list through the same CPH2300Factory proxy that GetAMC reads from, keyed
            // by CallerId.
            CPH2300Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// プロセスコンデションを保存する
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
        }

        /// <summary>
        /// 終了前処理
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            // 前回使用していた条件をAMCに保管
            List<BEAMC> amcCollection = new List<BEAMC>();
            // Only the current condition is stored, as a one-element list, and it is saved before
            // base.Closing runs.
            amcCollection.Add(base.CurrentCondition.GetBEAMC());


            // 保存します。
            CPH2300Factory.Create().SavePelrinixApp(CallerId, amcCollection);

            return base.Closing();
        }

        /// <summary>
        /// 条件ダイアログを表示します。
        /// </summary>
        /// <param name="parent"></param>
        public override void ShowConditionDialog(Form parent)
        {
            // OK shows the condition on MainForm and then redraws the view; Cancel closes MainForm
            // unless UseMainForm is set; any other result does nothing.
            DialogResult result = ConditionDialog.ShowDialog(parent);
            if (result == DialogResult.OK)
            {
                this.MainForm.ShowCondition();
                this.DisplayView(parent);
            }
            else if (result == DialogResult.Cancel)
            {
                // 終了
                if (!this.UseMainForm) this.MainForm.Close();
            }
        }

        /// <summary>
        /// 出力条件ダイアログを初期化
        /// </summary>
        /// <returns></returns>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // 条件をセットします。
            this.SetCondition();
            // マクロの場合はメインフォームを使用しない
            if (CurrentCondition.OutputCategoryType == OutputCategoryType.Batch) this.UseMainForm = false;

            // SetCondition has already reloaded and adjusted OutputCondition by this point, so the
            // base call works with the profile values and the forced flags.
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// KomokuURL一覧をセットします。(見出し)
        /// </summary>
        /// <returns>見出し項目一覧</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This report uses no heading, sub-heading or output-range items, so these overrides
            // return empty lists.
            List<KomokuID> idList = new List<KomokuID>();
            return idList;
        }

        /// <summary>
        /// KomokuURL一覧をセットします。（中見出し）
        /// </summary>
        /// <returns>中見出し項目一覧</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// KomokuURL一覧をセットします。（小見出し）
        /// </summary>
        /// <returns>小見出し項目一覧</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// KmokuURL一覧をセットします。(出力条件項目)
        /// </summary>
        /// <returns>出力条件項目一覧</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> idList = new List<KomokuID>();
            return idList;
        }


        /// <summary>
        /// 汎用出力の出力項目データを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Lists the sixteen KomokuItem names offered for general output, in the order they are
            // added, starting with IsOutput.
            var komokuitemlist = new List<KomokuItem>();
            komokuitemlist.Add(new KomokuItem("IsOutput"));
            komokuitemlist.Add(new KomokuItem("Mitsumoribi"));
            komokuitemlist.Add(new KomokuItem("GokeiMitsumoriNo"));
            komokuitemlist.Add(new KomokuItem("MitsumoriCount"));
            komokuitemlist.Add(new KomokuItem("TokuisakiCode"));
            komokuitemlist.Add(new KomokuItem("TokuisakiMei1"));
            komokuitemlist.Add(new KomokuItem("TokuisakiMei2"));
            komokuitemlist.Add(new KomokuItem("Yokenmei"));
            komokuitemlist.Add(new KomokuItem("Kingaku"));
            komokuitemlist.Add(new KomokuItem("UchiSyohizei"));
            komokuitemlist.Add(new KomokuItem("SenpoTantousyaMei"));
            komokuitemlist.Add(new KomokuItem("Keisyo"));
            komokuitemlist.Add(new KomokuItem("Tel"));
            komokuitemlist.Add(new KomokuItem("YubinBango"));
            komokuitemlist.Add(new KomokuItem("Jyusyo1"));
            komokuitemlist.Add(new KomokuItem("Jyusyo2"));

            return komokuitemlist;
        }

        /// <summary>
        /// 入力条件を作成します。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>入力条件</returns>
        private BEInputCondition SetInputCondition(BEH2300Condition condition)
        {
            // Turns a BEH2300Condition into query settings; a bound of 0 for a number, or
            // string.Empty for a code, means that bound is unset.
            BEInputCondition inputCondition = new BEInputCondition();

            //入力明細マスタを検索
            inputCondition.IsWithMaster = OnOffType.On;

            //伝票番号FROM～TO
            if (condition.CalcNoFrom != 0 && condition.CalcNoTo != 0)
            {
                // Both bounds set: for example, CalcNoFrom 100 and CalcNoTo 200 put [100, 200]
                // into DenpyoNoCollection with Between.
                inputCondition.DenpyoNoCollection.Add(condition.CalcNoFrom);
                inputCondition.DenpyoNoCollection.Add(condition.CalcNoTo);
                inputCondition.DenpyoNoOperator = WhereQueryOperator.Between;
            }
            // FROM編
            else if (condition.CalcNoFrom != 0)
            {
                // Only the lower bound set: DenpyoNo holds it with GreaterThanEqual. When neither
                // bound is set, DenpyoNo and its operator are left untouched.
                inputCondition.DenpyoNo = condition.CalcNoFrom;
                inputCondition.DenpyoNoOperator = WhereQueryOperator.GreaterThanEqual;
            }
            // TO編
            else if (condition.CalcNoTo != 0)
            {
                // Only the upper bound set: DenpyoNo holds it with LessThanEqual.
                inputCondition.DenpyoNo = condition.CalcNoTo;
                inputCondition.DenpyoNoOperator = WhereQueryOperator.LessThanEqual;
            }

            //取引先FROM～TO
            if (condition.TokuisakiCodeFrom != string.Empty
                && condition.TokuisakiCodeTo != string.Empty)
            {
                // The codes follow the same three-way choice; TokuisakiCodeFrom and
                // TokuisakiCodeTo fill TorihikisakiCodeCollection for Between.
                inputCondition.TorihikisakiCodeCollection.Add(condition.TokuisakiCodeFrom);
                inputCondition.TorihikisakiCodeCollection.Add(condition.TokuisakiCodeTo);
                inputCondition.TorihikisakiCodeOperator = WhereQueryOperator.Between;
            }
            // FROM編
            else if (condition.TokuisakiCodeFrom != string.Empty)
            {
                inputCondition.TorihikisakiCode = condition.TokuisakiCodeFrom;
                inputCondition.TorihikisakiCodeOperator = WhereQueryOperator.GreaterThanEqual;
            }
            // TO編
            else if (condition.TokuisakiCodeTo != string.Empty)
            {
                inputCondition.TorihikisakiCode = condition.TokuisakiCodeTo;
                inputCondition.TorihikisakiCodeOperator = WhereQueryOperator.LessThanEqual;
            }

            // データ処理区分
            inputCondition.IsWithHistory = OnOffType.Off;

            // 明細処理種別(見積日付順に設定する)
            inputCondition.OrderType = BEInputCondition.SearchOrderType.MitsumoriDate;

            // 昇順指定
            inputCondition.Direction = true;

            // 部門出力区分
            inputCondition.BumonOutputType = BumonOutputType.OutputSubTotal;


            // Whatever the ranges, the query always includes the master, excludes history, sorts
            // ascending by MitsumoriDate and sets BumonOutputType to OutputSubTotal.
            return inputCondition;
        }

        /// <summary>
        /// コンデションをセットします。
        /// </summary>
        public void SetCondition()
        {
            //Self出力条件設定ダイアログ取得
            PelrinixSimpleOutputConditionDialog dialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;

            // 条件データ取得
            base.OutputCondition = base.ConditionDataFile.GetOutputCondition(CreateProfileName());

            //規定の印刷選択条件
            this.OutputCondition.PreviewVisible = true;  //画面表示

            //規定の印刷選択条件
            this.OutputCondition.PdfVisible = true;   // PDFファイル

            //連携用フラグ
            this.OutputCondition.TextFileVisible = false;
            // Only preview and PDF are made visible here; text and Excel are hidden after the
            // profile values are loaded, so the stored values cannot override them.
            this.OutputCondition.ExcelVisible = false;

            //チェックボックス制御
            this.OutputCondition.CompanyNameEnabled = false;
            // These header options are disabled on the dialog after loading, whatever the profile
            // held.
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;

            // 白黒出力対応
            dialog.ColorMode = true;
            // dialog comes from an "as" cast, so this code expects OutputConditionDialog to be a
            // PelrinixSimpleOutputConditionDialog.
            dialog.ColorButtonAllwaysHide = false;

            //ダイアログ情報
            dialog.OutputCondition = OutputCondition;


            //印刷設定
            base.PrintCondition.ProfileSection = CreateProfileName() + "_PrintCondition";
            // Print settings load from the section "H2300_PrintCondition"; every gradation option
            // is turned off after loading, so stored values cannot turn them back on.
            base.PrintCondition.LoadPrintCondition(true);
            base.PrintCondition.UseRowHeightGradation = false;
            base.PrintCondition.UseColoumnWidthGradation = false;
            base.PrintCondition.UseFontGradation = false;
            // The same PrintCondition instance is shared by the print and PDF settings dialogs, so
            // a change made in either is seen by the other and by ExecuteOutput.
            base.PrintSettingsDialog.PrintCondition = base.PrintCondition;
            base.PdfSettingsDialog.PrintCondition = base.PrintCondition;
        }

        /// <summary>
        /// プロフィール名を生成する
        /// </summary>
        /// <returns></returns>
        private string CreateProfileName()
        {
            // Fixed key "H2300": SetCondition loads the output condition under it and
            // ExecuteOutput saves it back under it, so the last settings used come back on the
            // next run.
            return "H2300";
        }


        protected override OutputWorkerStateBase CreateDisplayViewState(BEH2300Condition condition, OutputConditionEx outputCondition)
        {
            // The state keeps the DataList reference, which OutputHelper uses as ViewDataList when
            // the condition is not Batch.
            return new OutputWorkerState(condition, outputCondition, DataList);
        }

        /// <summary>
        /// 表示・印刷用データを計算する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH2300Condition condition)
        {
            // The query settings come from CurrentCondition through SetInputCondition; the
            // FindSumEstimate result is returned to the base unchanged.
            BEInputCondition inputCondition = new BEInputCondition();

            // 見積書集計
            inputCondition = this.SetInputCondition(this.CurrentCondition);

            // データ取得
            return CPH2300Factory.Create().FindSumEstimate(this.CallerId, inputCondition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Rebuilds the view from scratch: TokuisakiCollection and H2300Result are both emptied
            // before the groups are split.
            BusinessEntityResult<List<BEH2300>> be = resultBase as BusinessEntityResult<List<BEH2300>>;
            ViewDocument viewDocument = (ViewDocument)view;

            // 初期化
            this.TokuisakiCollection = new List<string>();

            // データを表示・印刷データ格納先クリア
            viewDocument.H2300Result.Clear();

            be.Target.ForEach(dataSet =>
            {
                // A group with more than 99 InputMITList entries is left out of the view and its
                // TokuisakiCode is recorded instead; for example, 100 entries is skipped and 99 is
                // shown. AddEntityList applies the same limit when printing.
                if (dataSet.InputMITList.Count > 99)
                {
                    this.TokuisakiCollection.Add(dataSet.TokuisakiCode);
                }
                else
                {
                    viewDocument.H2300Result.Add(dataSet);
                }
            });
        }
        /// <summary>
        /// 表示・印刷データを更新する
        /// </summary>
        /// <param name="state">状態</param>
        protected override void DisplayViewWorker(object state)
        {
            // 基本部分は基底クラスにお任せ
            base.DisplayViewWorker(state);

        }

        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // 現在の条件と出力条件を取得する
            BEH2300Condition LastCondition = base.CurrentCondition.Clone();
            // The clones are taken before the output condition is saved, so this run works on a
            // snapshot; later edits to CurrentCondition or OutputCondition do not reach the worker
            // state or the document.
            OutputConditionEx LastOutputCondition = base.OutputCondition.CloneEx();

            // 出力条件を保存する
            base.ConditionDataFile.SetOutputCondition(base.OutputCondition, CreateProfileName());

            OutputEngine outputEngine = new OutputEngine(Caption);
            // The header comes from the output condition dialog, and its PageVisible and
            // OutputType values decide the steps below.
            outputEngine.DocumentHeader = OutputConditionDialog.DocumentHeader;
            outputEngine.DesignLayout = GetOutputDesignLayout();
            //汎用出力
            if (!outputEngine.DocumentHeader.PageVisible)
            {
                // When page numbers are hidden, the Page and PageManually items are removed from
                // the layout's header items; a layout with no header collection is left as it is.
                OutputItemCollection itemColl = outputEngine.DesignLayout.GetItemCollection(OutputClass.Header);
                if (itemColl != null)
                {
                    // itemコレクションからページ番号を削除(プレビュー)
                    itemColl.RemoveAll(item => item.Name == "Page" || item.Name == "PageManually");
                }
            }
            // 下線表示
            outputEngine.DesignLayout.FooterLineVisible = this.OutputCondition.OtherOutputCondition.IsOutputUser || this.OutputCondition.OtherOutputCondition.IsOutputDate;

            //印刷時の白・黒出力
            bool isMonochrome = false;
            // Monochrome is chosen when the option index for the current output type is 0; an
            // output type other than View, Print or Pdf keeps isMonochrome false.
            if (outputEngine.DocumentHeader.OutputType == OutputType.View)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.View).OptionSelectedIndex == 0;
            }
            else if (outputEngine.DocumentHeader.OutputType == OutputType.Print)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Print).OptionSelectedIndex == 0;
            }
            else if (outputEngine.DocumentHeader.OutputType == OutputType.Pdf)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Pdf).OptionSelectedIndex == 0;
            }
            // デザイン部分のモノクロ指定
            outputEngine.DesignLayout.Monochrome = isMonochrome;
            // ColorSetting colours are applied only when the layout is not monochrome.
            if (!outputEngine.DesignLayout.Monochrome)
            {
                SetColor(outputEngine);
            }

            // 印刷設定ダイアログを設定
            outputEngine.PrintSettingsDialog = base.PrintSettingsDialog;

            // 最高と指定した時でも完全階調は使用しない。
            base.PrintSettingsDialog.FontGradationDisable = true;

            // 印刷設定情報
            outputEngine.PrintSettings = base.PrintCondition;

            // The print condition is reloaded from the profile first, and PrintFontGradations is
            // set to 0 afterwards so the reload cannot restore a full gradation value.
            outputEngine.PrintSettings.LoadPrintCondition(true);

            // 完全階調は使わないようにする。（最高指定時）
            outputEngine.PrintSettings.PrintFontGradations = 0;

            // 出力対象のドキュメントを作成
            outputEngine.Document = new H2300ReportOutputDocumentBase(LastCondition);
            // AddEntityList reads this header back as a List<BEH2300Condition>, takes its first
            // element as the condition, and finally replaces it with the print headers.
            outputEngine.Document.Header = SetOutputHeader(LastCondition);

            ((PelrinixOutputDocumentBase)(outputEngine.Document)).PrintFromPreview += base.PrintFromPreview;

            // 指定した用紙に対して、レポートビルダのデザイン領域が確保できるか
            if (!IsEnoughPrintArea(outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height, parent)) return;

            // プレビュー情報を作る(ドキュメント作成も含めて検索をここで実行）
            if (!outputEngine.PrepareDocument(parent, null))
                return;

            // ステートを作る
            OutputWorkerState workerState = CreateDisplayViewState(LastCondition, LastOutputCondition) as OutputWorkerState;
            // The worker state carries the engine and the owner form into ExecuteOutputAsync; its
            // ViewDataList is the controller's DataList.
            workerState.OutputEngine = outputEngine;
            workerState.Owner = parent;

            // ワーカダイアログを初期化
            WaitDialog dialog = new WaitDialog();
            dialog.Tag = methodType;   //ダイアログに情報保持
            dialog.ProgressBarVisible = true;
            dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            dialog.ExecuteState = workerState;
            // ExecuteOutputAsync runs as the dialog's callback, with workerState as its execute
            // state; Tag records which output method started it.
            dialog.Callback = ExecuteOutputAsync;

            //-------------
            //--出力先別--
            //-------------
            //PDF
            if (OutputMethodType.Pdf == methodType)
            {
                // 原紙保管が有効な場合、タグ作成
                if (this.PdfEDocIntegration)
                {
                    // The EDoc tag is built from the snapshot condition only when
                    // PdfEDocIntegration is on; for PDF the dialog is then passed to
                    // OutputPdfIntegration instead of being shown here.
                    workerState.EDocItemTag = this.CreateEDocItemTag(workerState.Condition);
                }

                // 操作ログ書き込み
                this.WriteOpelationLog(methodType);


                // PDF出力の条件設定処理
                this.OutputPdfIntegration(dialog);
            }
            //画面(プレビュー)
            else if (OutputMethodType.View == methodType)
            {
                // 出力開始
                dialog.ShowDialog(parent);
                dialog.Dispose();

                // IsExistData stays false when FinalizeDocument reports an error or finds no data,
                // so in those cases the dialog closes without a preview.
                if (workerState.IsExistData)
                {
                    outputEngine.PrintSettingsDialog.ValidatePrinter += new EventHandler<ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                    outputEngine.ShowPreviewDailog(null);
                    // The handler is attached only while the preview is open; removing it with a
                    // new delegate works because delegates compare equal by target and method.
                    outputEngine.PrintSettingsDialog.ValidatePrinter -= new EventHandler<ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                }
            }
            //印刷
            else
            {
                // 操作ログ書き込み
                this.WriteOpelationLog(methodType);

                // ダイアログにデータ設定
                this.AddOutputTask(dialog);

                // 出力開始
                dialog.ShowDialog(parent);
                dialog.Dispose();
            }
        }

        /// <summary>
        /// 出力データを作成します。
        /// </summary>
        /// <param name="context">WaitDialogの実行に必要なパラメーターオブジェクトへの参照</param>
        /// <param name="executeState">Excute メソッドが呼ばれ席に入れられるオブジェクト</param>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // Runs as the WaitDialog callback; executeState is the OutputWorkerState built in
            // ExecuteOutput, and the engine's document is filled before FinalizeDocument is
            // called.
            OutputWorkerState workerState = executeState as OutputWorkerState;
            OutputEngine outputEngine = workerState.OutputEngine;

            // 各帳票固有の処理
            this.ExecuteOutputHelper(context, workerState, outputEngine);

            BusinessEntityResult<BEOutput> result = outputEngine.FinalizeDocument();
            // Reset before the result is checked, so an error return leaves it false and
            // ExecuteOutput skips the preview.
            workerState.IsExistData = false;

            // On error, result.ErrorMessage is reported under Caption and the callback ends.
            if (result.Status == BusinessStatus.Error)
            {
#region 汎用出力
                //汎用出力を考慮したエラー番号入力
                context.SetErrorOnFinish(result.ErrorMessage,Caption);
                return;
#endregion
            }
            // 念のためデータありか調べる
            workerState.IsExistData = result.Target.ExistData;

            // A successful finalise with no data is reported with the no-data message and the
            // Asterisk icon.
            if (!workerState.IsExistData)
            {
                context.SetErrorOnFinish("対象データがありません。", Caption, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// プレビュー時の印刷設定で印刷可能かを検証するイベントハンドラ.
        /// 出力データ作成後に用紙サイズが変更された場合の為を想定して実装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // Raised while the preview is open; sender serves as the owner of the warning, and
            // setting Cancel stops printing when the chosen paper is too short.
            Form owner = sender as Form;
            // 指定した用紙に対して、レポートビルダのデザイン領域が確保できるか
            if (!IsEnoughPrintArea(e.OutputAreaSize.Height, owner)) e.Cancel = true;
        }

        /// <summary>
        /// 選択した用紙のサイズ(印字サイズ)が帳票デザインの印字域より大きいかを判定する
        /// </summary>
        /// <param name="height">選択した用紙の印字域　　高さ</param>
        /// <param name="owner">オーナー</param>
        /// <returns></returns>
        private bool IsEnoughPrintArea(float height, Form owner)
        {
            //型枠の表示は7行目から。最低行高は1.7mm。7行目から19行表示なので、最低印字域=13.3*4.249... +9=66.51...mm
            // 総合的に66.5+1.9-9=59.4mmくらいで。
            if (height < AdjustDesignValues.SetRowValue(58.0f, RowPitch.Middle))
            {
                // Paper shorter than the threshold shows this warning and returns false;
                // ExecuteOutput then stops before PrepareDocument, and the preview handler cancels
                // the print.
                TormetoMessageBox.ShowExclamation(owner, "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", Title);
                return false;
            }
            return true;
        }


        /// <summary>
        /// ReportBuilder部判定
        /// 帳票毎に状態が違うものはここで考慮してください
        /// Getであるのは引数渡しでないのはReportBuilderと共用のメソッドでReportBuilder
        /// 用のフィールドが使えないため。
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, AddEntityDelegete<T> addH2300List, out List<string> tokuisakiOverCollection)
        {
            // Shared fill step: it picks the data source, calls addH2300List, and returns false on
            // cancellation or on a failed fill. tokuisakiOverCollection starts empty, so it holds
            // a list on every return.
            bool success = false;
            tokuisakiOverCollection = new List<string>();

            // 汎用基底用
            BEH2300Condition condition = state.Condition;

            //入力条件初期化
            BEInputCondition inputCondition = new BEInputCondition();
            inputCondition = this.SetInputCondition(condition);

            //出力条件初期化
            OutputConditionEx outputCondition = state.OutputCondition;

            // データ取得
            List<BEH2300> dataList = state.ViewDataList;
            // A cancel at this point returns false with nothing added. For Batch, fresh data is
            // fetched with FindSumEstimate and used only when its status is Ok; otherwise nothing
            // is added, yet the method still succeeds unless cancelled. Other categories fill from
            // ViewDataList.
            if (context.Cancel) return success;

            //見積書集計の場合
            if (condition.OutputCategoryType == OutputCategoryType.Batch)
            {
                // データ取得
                BusinessEntityResult<List<BEH2300>> be = CPH2300Factory.Create().FindSumEstimate(CallerId, inputCondition);

                //抽出データがある場合
                if (be.Status == BusinessStatus.Ok)
                {
                    OutputEngine outputEngine = state.OutputEngine;

                    // h2300に追加
                    if (!addH2300List(document, state, be.Target, out tokuisakiOverCollection)) return success;
                }
            }
            // それ以外
            else
            {
                // h2300に追加
                if (!addH2300List(document, state, dataList, out tokuisakiOverCollection)) return success;
            }
            // A cancel raised during the fill also makes the result false, even though records
            // were already added.
            if (context.Cancel) return success;

            success = true;
            return success;
        }

        /// <summary>
        /// OutputDocumentを作成します
        /// 　※一覧表では使用しません
        /// 　仮に汎用設定過程と標準印刷設定過程で帳票部判定出力用が共通でレポートビルダが独自に
        /// 　帳票判定処理を実装しているなら帳票判定処理に使われているメソッドを利用するために必要となると思われるため。
        /// </summary>			
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // 共通基底部から
            return null;
        }


        /// <summary>
        /// レポートデザイン部作成
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Builds the layout from the named resource, edited for CurrentCondition;
            // ExecuteOutput calls this right after cloning, so the layout and the snapshot start
            // from the same condition.
            LayoutEditorH2300 tool = new LayoutEditorH2300(base.CurrentCondition);
            string resName = "TORMETO.Pelrinix.H2300.OutputDesign";
            return tool.Edit(CallerId, resName);
        }


        /// <summary>
        /// 各帳票固有の表示・印刷処理
        /// base.ExecuteOutput内で使用されます。
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            List<string> tokuisakiCollection = new List<string>(); ;
            // A false result from OutputHelper sets outputEngine.Cancel; the skipped codes are
            // still checked below.
            if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList, out tokuisakiCollection)) outputEngine.Cancel = true;

            // Codes skipped for having more than 99 entries are shown in a list dialog through
            // context.Owner.InvokeHelper; the dialog is owned by context.Owner and disposed after
            // it closes.
            if (tokuisakiCollection.Count > 0)
            {
                context.Owner.InvokeHelper(() =>
                {
                    using (PelrinixListBoxDialog pelrinixListBoxDialog = new PelrinixListBoxDialog(Caption, TormetoGuideLabel.Icons.Information, "以下の得意先は、対象伝票枚数が99伝票を超えたため\r\n出力しませんでした。", 52, 2, tokuisakiCollection))
                    {
                        pelrinixListBoxDialog.ShowDialog(context.Owner);
                    }
                });
            }

        }

        /// <summary>
        /// 出力判定結果に該当部分を設定する
        /// </summary>
        private bool AddEntityList(OutputEngine engine, OutputWorkerState workerState, List<BEH2300> addList, out List<string> tokuisakiOverCollection)
        {
            // 汎用基底用
            List<BEInputMITHHeaderPrint> header = new List<BEInputMITHHeaderPrint>();
            List<string> tokuisakiCollection = new List<string>();
            // Reads the condition that SetOutputHeader stored as the document header; this must
            // happen before the header is replaced at the end of this method.
            BEH2300Condition condition = ((List<BEH2300Condition>)engine.Document.Header)[0];

            // 表示・印刷用データに追加
            addList.ForEach(dataSet =>
            {
                // 入力明細が99伝票を超える場合は出力しない
                if (dataSet.InputMITList.Count > 99)
                {
                    tokuisakiCollection.Add(dataSet.TokuisakiCode);
                }
                else
                {
                    // ヘッダ部作成
                    header.Add(this.CreatePrintHeader(dataSet, condition));

                    // 汎用基底用明細リストデータを保管
                    List<BEInputMITH> dataList = new List<BEInputMITH>();
                    int rowCount = 0;
                    // Each group is laid out on pages of 19 rows: up to 18 entry or total rows,
                    // with a Biko row as row 19. lastNo marks where the total goes, and the check
                    // below compares MitsumoriNo values, not positions.
                    int lastNo = dataSet.InputMITList.FindLast(record => true).InputMITH.MitsumoriNo;
                    dataSet.InputMITList.ForEach(beMIT =>
                    {
                        // Detail row: ZeikomiGokei is KingakuGokei + SotoZeiGokei + Hosei; for
                        // example, 10000 + 1000 + 0 gives 11000.
                        dataList.Add(new BEInputMITHPrint(beMIT.InputMITH)
                        {
                            MitsumoriGokei = beMIT.InputMITT.KingakuGokei,
                            SyohizeiGokei = beMIT.InputMITT.SotoZeiGokei,
                            ZeikomiGokei = beMIT.InputMITT.KingakuGokei + beMIT.InputMITT.SotoZeiGokei + beMIT.InputMITT.Hosei
                        });
                        rowCount++;
                        // 最終行の場合
                        if (beMIT.InputMITH.MitsumoriNo == lastNo)
                        {
                            // On the last entry, rowCount % 19 == 18 means only row 19 of the page
                            // is left, so the Biko row fills it and the total starts the next
                            // page. For example, 18 entries give the 18 entries, then Biko, then
                            // Total as row 20.
                            if (19 - rowCount % 19 < 2)
                            {
                                dataList.Add(new BEInputMITHPrint(new BEInputMITH())
                                {
                                    RowType = "RowBiko",
                                    TextBiko = condition.Biko
                                });
                                rowCount++;
                            }

                            // The total row takes its three sums from H2300Header, not from adding
                            // up the rows above.
                            dataList.Add(new BEInputMITHPrint(new BEInputMITH())
                            {
                                RowType = "RowTotal",
                                MitsumoriGokei = dataSet.H2300Header.MitsumoriGokei,
                                SyohizeiGokei = dataSet.H2300Header.SyohizeiGokei,
                                ZeikomiGokei = dataSet.H2300Header.ZeikomiGokei
                            });
                            rowCount++;
                        }
                        else
                        {
                            // Between entries, the same rowCount % 19 == 18 test puts a Biko row
                            // at row 19 of every full page.
                            if (19 - rowCount % 19 == 1)
                            {
                                dataList.Add(new BEInputMITHPrint(new BEInputMITH())
                                {
                                    RowType = "RowBiko",
                                    TextBiko = condition.Biko
                                });
                                rowCount++;
                            }
                        }
                    });

                    // 空白行を挿入
                    int blank = 19 - rowCount % 19;
                    // When only the final entry carries lastNo, rowCount % 19 is 1 to 18 here, so
                    // blank - 1 blank rows leave exactly row 19 for the closing Biko row. For
                    // example, 3 entries plus the total give rowCount 4 and blank 15; 14 blank
                    // rows bring it to 18, and Biko becomes row 19.
                    for (int denpyoCount = 0; denpyoCount < blank - 1; denpyoCount++)
                    {
                        dataList.Add(new BEInputMITHPrint(new BEInputMITH())
                        {
                            RowType = "RowBlank"
                        });
                        rowCount++;
                    }

                    // 備考を挿入
                    dataList.Add(new BEInputMITHPrint(new BEInputMITH())
                    {
                        RowType = "RowBiko",
                        TextBiko = condition.Biko
                    });

                    // 見積書ページ数を挿入
                    header[header.Count - 1].PageTotal = (int)Math.Ceiling((double)rowCount / 19);
                    // PageTotal, set just above, is ceil(rowCount / 19), and the closing Biko row
                    // is not counted: rowCount 18 gives 1 page and 37 gives 2. The group's rows
                    // are then appended to the engine document.
                    engine.Document.AddRecords(dataList);
                }
            }
            );

            // ヘッダーを登録
            engine.Document.Header = header;
            // The skipped TokuisakiCode values are handed back; this method itself always returns
            // true.
            tokuisakiOverCollection = tokuisakiCollection;

            return true;
        }

        /// <summary>
        /// ヘッダー部作成
        /// </summary>
        /// <param name="condition">条件データ情報</param>
        private BEInputMITHHeaderPrint CreatePrintHeader(BEH2300 dataSet, BEH2300Condition condition)
        {
            BEInputMITH inputMith = new BEInputMITH();
            // The header expects at least one entry and is built from a copy of the first entry's
            // InputMITH. The first and last entries' MitsumoriNo also form MitsumoriNoRange below,
            // with the last one padded to 6 or 8 according to DenpyoNoKeta.
            dataSet.InputMITList[0].InputMITH.CopyTo(inputMith);

            bool lever1 = !PelrinixStringTool.IsNullOrEmpty(inputMith.TokuisakiMei1);
            bool lever2 = !PelrinixStringTool.IsNullOrEmpty(inputMith.TokuisakiMei2);
            // lever3 needs both a SenpoTantosyaMei and condition.IsSenpoTantosya; lever4 only
            // decides whether Keisyo or Keisyo2 is appended.
            bool lever3 = !PelrinixStringTool.IsNullOrEmpty(inputMith.SenpoTantosyaMei) && condition.IsSenpoTantosya;
            bool lever4 = condition.IsKeisyo;

            BEInputMITHHeaderPrint headerInputMith = new BEInputMITHHeaderPrint(inputMith);
            // The names present fill Mei1 to Mei3 from the bottom up. The last one always lands in
            // Mei3, with Keisyo after a TokuisakiMei or Keisyo2 after SenpoTantosyaMei when lever4
            // is set, and a line below another gets a 4-space indent. For example, with only
            // TokuisakiMei1 and SenpoTantosyaMei, Mei2 is the name and Mei3 is 4 spaces plus the
            // trimmed SenpoTantosyaMei and Keisyo2; with no names, Mei3 is 42 spaces plus Keisyo.
            if (lever1 && lever2 && lever3)
            {
                //　得意先１
                headerInputMith.Mei1 = inputMith.TokuisakiMei1;
                //　得意先２
                headerInputMith.Mei2 = new string(' ', 4) + inputMith.TokuisakiMei2;
                //　先方担当者
                headerInputMith.Mei3 = new string(' ', 4) + inputMith.SenpoTantosyaMei.TrimEnd() + (lever4 ? " " + inputMith.Keisyo2 : string.Empty);
            }
            else if (lever1 && lever2 && !lever3)
            {
                //　得意先１
                headerInputMith.Mei2 = inputMith.TokuisakiMei1;
                //　得意先２
                headerInputMith.Mei3 = new string(' ', 4) + inputMith.TokuisakiMei2.TrimEnd() + (lever4 ? " " + inputMith.Keisyo : string.Empty);
            }
            else if (lever1 && !lever2 && lever3)
            {
                //　得意先１
                headerInputMith.Mei2 = inputMith.TokuisakiMei1;
                //　先方担当者
                headerInputMith.Mei3 = new string(' ', 4) + inputMith.SenpoTantosyaMei.TrimEnd() + (lever4 ? " " + inputMith.Keisyo2 : string.Empty);
            }
            else if (!lever1 && lever2 && lever3)
            {
                //　得意先２
                headerInputMith.Mei2 = inputMith.TokuisakiMei2;
                //　先方担当者
                headerInputMith.Mei3 = new string(' ', 4) + inputMith.SenpoTantosyaMei.TrimEnd() + (lever4 ? " " + inputMith.Keisyo2 : string.Empty);
            }
            else if (lever1 && !lever2 && !lever3)
            {
                //　得意先１
                headerInputMith.Mei3 = inputMith.TokuisakiMei1.TrimEnd() + (lever4 ? " " + inputMith.Keisyo : string.Empty);
            }
            else if (!lever1 && lever2 && !lever3)
            {
                //　得意先２
                headerInputMith.Mei3 = inputMith.TokuisakiMei2.TrimEnd() + (lever4 ? " " + inputMith.Keisyo : string.Empty);
            }
            else if (!lever1 && !lever2 && lever3)
            {
                //　先方担当者
                headerInputMith.Mei3 = inputMith.SenpoTantosyaMei.TrimEnd() + (lever4 ? " " + inputMith.Keisyo2 : string.Empty);
            }
            else
            {
                //　得意先(敬称)
                headerInputMith.Mei3 = new string(' ', 42) + (lever4 ? inputMith.Keisyo : string.Empty);
            }

            //　担当者ｺｰﾄﾞ
            if (!PelrinixStringTool.IsNullOrEmpty(inputMith.TantosyaCode))
            {
                // TantosyaCode is reformatted through KomokuEdit.EditCode only when it is present;
                // otherwise it stays as the BEInputMITHHeaderPrint constructor set it.
                headerInputMith.TantosyaCode = KomokuEdit.EditCode(KomokuID.Tantosya, condition.SysInfo, inputMith.TantosyaCode);
            }

            // 条件が別紙の場合は条件欄に別紙御見積書通りを挿入
            if (condition.MitsumoriJoken == BEH2300.MitsumoriJokenType.Bisikisho)
            {
                //納入予定日、納入場所、支払方法、有効期限
                headerInputMith.NonyuKijitsu = "別紙御見積書通り";
                // For Bisikisho, all four of these fields get the same fixed text.
                headerInputMith.NonyuBasyo = "別紙御見積書通り";
                headerInputMith.ShiharaiHoho = "別紙御見積書通り";
                headerInputMith.YukoKigen = "別紙御見積書通り";

            }

            //見積書名
            if (condition.IsCompanyName)
            {
                // SenderName was loaded in InitializeConditionData; its five Syamei lines are
                // copied only when IsCompanyName is set.
                BESyameiDetail entity = SenderName;
                headerInputMith.MitsumorisyoSyamei1 = entity.Syamei1;
                headerInputMith.MitsumorisyoSyamei2 = entity.Syamei2;
                headerInputMith.MitsumorisyoSyamei3 = entity.Syamei3;
                headerInputMith.MitsumorisyoSyamei4 = entity.Syamei4;
                headerInputMith.MitsumorisyoSyamei5 = entity.Syamei5;
            }

            // 見積書番号範囲
            headerInputMith.MitsumoriNoRange = dataSet.InputMITList[0].InputMITH.MitsumoriNo.ToString() + "～" +
                StringTool.PadLeftSpace((dataSet.InputMITList.FindLast(record => true).InputMITH.MitsumoriNo).ToString(),
                condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six ? 6 : 8);
            // 合計金額
            headerInputMith.TotalKingaku = dataSet.H2300Header.ZeikomiGokei;

            //書簡用情報
            if (condition.IsSyokaiJoken)
            {
                // 書簡ﾌﾗｸ=ﾁｪｯｸ有りの場合
                headerInputMith.SyokaiText = StringTool.PadLeftSpace(KomokuEdit.EditDate(condition.SysInfo.Nengo,
                    0, inputMith.Syokaibi, DateDisplayStyle.XGYMD, false, condition.SysInfo.YearKeta == YearKetaType.Four), 14) + "付第" +
                    string.Format("{0,-10}", inputMith.SyokaiNo) + "号";
                // SyokaiText above is Syokaibi as edited by KomokuEdit.EditDate and padded to 14,
                // then "付第", SyokaiNo left-aligned in 10 columns, and "号". A blank Syokaisya
                // becomes 30 spaces before the same suffix.
                if (inputMith.Syokaisya.TrimEnd().Length != 0)
                {
                    headerInputMith.Syokaisya = inputMith.Syokaisya.TrimEnd() + "様より";
                }
                else
                {
                    headerInputMith.Syokaisya = new string(' ', 30) + "様より";
                }
            }
            else
            {
                // 書簡ﾌﾗｸ=ﾁｪｯｸ無しの場合
                headerInputMith.SyokaiText = "    年  月  日付第          号";
                // Without IsSyokaiJoken, both fields get fixed placeholder text.
                headerInputMith.Syokaisya = new string(' ', 30) + "様より";
            }

            // 汎用基底用ヘッダーリストデータを保管
            return headerInputMith;
        }

        /// <summary>
        /// 汎用出力で使用する定型用のレポートデザイン情報を取得する
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Returns null, so this controller supplies no fixed layout for Excel output;
            // GetInvisibleTypeList below also returns null.
            return null;
        }

        /// <summary>
        /// EXCEL出力時結果出力できないTypeを取得する
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            return null;
        }

        /// <summary>
        /// 電子帳票の概要を作る
        /// </summary>
        protected override string MakeEDocSummary(BEH2300Condition condition)
        {
            // The EDoc summary is fixed text that does not depend on the condition.
            return "合計見積書";
        }

        #region OutputWorkerState
        /// <summary>
        /// 出力用のステート
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 画面ビューを取得・セットします
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Casts the base view document to this report's ViewDocument, the type that
                // CreateViewDocument below produces.
                get { return
                        (ViewDocument)base.ViewDocument; }
                set {
                        base.ViewDocument = value; }
            }

            /// <summary>
            /// 画面用データを取得・セットします
            /// </summary>
            public List<BEH2300> ViewDataList { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>						
            public OutputWorkerState(BEH2300Condition condition, OutputConditionEx outputCondition, List<BEH2300> viewDataList)
                : base(condition, outputCondition)
            {
                // ViewDataList is the reference passed in, which is the controller's DataList, and
                // it can be set only here.
                ViewDataList = viewDataList;
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        #endregion

        /// <summary>
        /// Signature of the fill step that OutputHelper calls; AddEntityList matches it with T as
        /// OutputEngine and returns the skipped TokuisakiCode values through the out list.
        /// </summary>
        private delegate bool AddEntityDelegete<T>(T engine, OutputWorkerState workerState, List<BEH2300> addList, out List<string> tokuisakiOverCollection);
    }
}
