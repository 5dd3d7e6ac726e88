/*
 * Drives the H6200 receipt report. On load it reads the sender name, the saved receipt settings,
 * the staff list and the next slip number into the condition. It fetches detail rows from the
 * server for the on-screen view and prints receipts through OutputReceipt. SetCondition,
 * ExecuteOutput and the test print all work from ReceiptCondition, whose paper type selects the
 * saved output and print profiles, so SetCondition has to run before the output dialog and before
 * printing. For company output that is not handwritten, ExecuteOutput runs ExecuteOutputAsync
 * under a wait dialog; it fills DataList and reports cancel or missing data through a
 * DataFindWorkerState. GetSmb and GetSmbr check a closing day and its billing history and write
 * the result into the first entry of ConditionCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.OutputStatement;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6200
{
    class ReportController : PelrinixReportControllerBase<BEH6200Condition>
    {
        /// <summary>
        /// Typed view of the base DisplayViewState; the cast holds for the states this class
        /// creates, since CreateDisplayViewState returns an OutputWorkerState.
        /// </summary>
        private OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }



        /// <summary>
        /// 色付け対象項目を取得します。
        /// </summary>
        public override string ColorItemName
        {
            // Fixed comma-separated list of colour targets; the empty entries between commas are
            // kept as blank slots.
            get { return "罫線,タイトル行,明細行,小計,,,,合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// このプログラムのメインフォームを取得します
        /// </summary>
        public MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// While false, cancelling the condition dialog closes the main form. Load resets it to
        /// false, and ShowOutputConditionDialog forces it false for company output.
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// 入金予定表レポートリストを取得・設定します
        /// </summary>
        public List<BEH6200> DataList { get; set; }

        /// <summary>
        /// 送金先名を取得・設定します
        /// </summary>
        public BESyameiDetail SenderName { get; set; }

        /// <summary>
        /// 担当者リストを取得・設定します
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }

        /// <summary>
        /// 入金予定表の領収書情報を取得・設定します
        /// </summary>
        public BEReceiptCondition ReceiptCondition { get; set; }

        /// <summary>
        /// コントローラのインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // コンディションダイアログを初期化する
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        /// <summary>
        /// コントローラを初期化します。
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {

            // The base load runs first and its result is returned as is. The document header, the
            // test-print hook and the flag below are set whatever it returned.
            bool LoadResult = base.Load();

            //ドキュメントヘッダにクライアント情報を設定する
            base.DocumentHeader.CompanyName = this.SysInfo.CompanyName;
            base.DocumentHeader.KoyomiMode = this.SysInfo.Nengo;

            // A test print started from the print settings dialog goes to printDialog_TestPrint,
            // which prints from the current condition without fetching detail rows.
            base.PrintSettingsDialog.TestPrint += new Action(printDialog_TestPrint);

            //メインフォームを使用するフラグの初期化
            UseMainForm = false;

            return LoadResult;
        }

        /// <summary>
        /// コンディション情報を初期化します。
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeConditionData()
        {
            // If the base initialisation fails, none of the server lookups below run and false is
            // returned.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            //送金先取得
            BESyameiCondition syameiCondition = new BESyameiCondition() { Type = BESyameiCondition.SyameiType.Ryosyusyo };
            // Sender name for receipts, read from the name settings of the Ryosyusyo type. The
            // next statement loads the saved receipt settings and keeps only the first condition
            // that CreateReceiptCondition builds from them.
            SenderName = CPC1200Factory.Create().Find(base.CallerId, syameiCondition).Target.Ryosyusyo;

            //領収書取得
            ReceiptCondition = CreateReceiptCondition(CPReceiptFactory.Create().LoadPelrinixApp(base.CallerId).Target)[0];

            // Users are requested by name in ascending order and then sorted again on the client
            // with the collation from ClientInfo. The final order therefore follows the client's
            // current collation rather than the server's ordering.
            BEAreaUserCondition areaUserCondition = new BEAreaUserCondition()
            {
                OrderBy = BEAreaUserCondition.OrderByType.Name,
                OrderByDirection = false //昇順で取得
            };
            UserList = CPAreaUserFactory.Create().Find(this.CallerId, areaUserCondition).Target;
            //取得した担当者リストを現在の照合順序にしたがって並び替える
            UserList.Sort(new AreaUserNameCompare(base.ClientInfo.CallReceiver.Collation));

            // The start number for collection slips is the last issued number plus one, e.g. a
            // last number of 120 gives 121. If the lookup fails, GetNyukinSaisyuNo returns 0, so
            // the start becomes 1.
            base.CurrentCondition.StartDenpyoNoKaisyu = GetNyukinSaisyuNo() + 1;

            return true;
        }

        /// <summary>
        /// 領収書AMCエンティティから領収書条件情報を作成
        /// </summary>
        /// <param name="amcCollection">領収書AMCエンティティ</param>
        /// <returns>領収書条件情報</returns>
        private List<BEReceiptCondition> CreateReceiptCondition(List<BEAMC> amcCollection)
        {
            // Builds one BEReceiptCondition per AMC entry, initialised from that entry and kept in
            // the same order; an empty input gives an empty list.
            List<BEReceiptCondition> list = new List<BEReceiptCondition>();

            for (int i = 0; i < amcCollection.Count; i++)
            {
                BEReceiptCondition result = new BEReceiptCondition();
                result.Initialize(amcCollection[i]);
                list.Add(result);
            }

            return list;
        }


        /// <summary>
        /// 入金最終伝票番号を取得します。
        /// </summary>
        /// <returns>入金の最終伝票番号</returns>
        internal int GetNyukinSaisyuNo()
        {
            //条件情報
            BEDNOCondition nyukinCondition = new BEDNOCondition()
            {
                dno_dkbn = DenpyoNoFubanType.Nyukin,
                dno_hoho = DenpyoNoFubanHohoType.Yomikomi,
                dno_kijun = DenpyoNoFubanKijunType.Siwake,
            };

            //業務問い合わせ
            BusinessEntityResult<List<BEDNO>> resultList = CPDNOFactory.Create().Find(this.CallerId, nyukinCondition);
            // On an error result the business error box is shown and 0 is returned, which callers
            // turn into a start number of 1. Otherwise the number of the first returned entry is
            // used.
            if (resultList.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, resultList, this.Caption);
                return 0;
            }

            return (resultList.Target[0].dno_no);
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // This program's own AMC settings are loaded and saved through the H6200 proxy,
            // separately from the receipt settings handled in InitializeConditionData and Closing.
            return TORMETO.Pelrinix.ClientProxy.CPH6200Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            TORMETO.Pelrinix.ClientProxy.CPH6200Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>
        /// Empty body, so nothing is saved at this hook; the receipt settings are written in
        /// Closing instead.
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
        }

        /// <summary>
        /// このプログラムのフォームが閉じるときの処理
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            //領収書AMC登録
            List<BEAMC> list = new List<BEAMC>();
            // The current receipt settings, including the paper type, are saved before the base
            // closing runs, so the next InitializeConditionData reads them back.
            list.Add(ReceiptCondition.GetBEAMC());
            CPReceiptFactory.Create().SavePelrinixApp(base.CallerId, list);

            return base.Closing();
        }

        /// <summary>
        /// 条件入力画面を表示する前提での処理。
        /// レポートコントローラー側で独自の動きを全てさせたい場合はオーバーライドして処理すること。
        /// </summary>
        public override void ShowConditionDialog(Form parent)
        {
            //OKのみの設定の場合でも、外部からキャンセルボタンが押された事を通知できるように変更する。
            var dataResult = this.ConditionDialog.ShowDialog(parent);
            // On OK the condition is shown on the main form and then the view is built. On Cancel
            // the main form is closed unless UseMainForm is set. Any other dialog result does
            // nothing.
            if (DialogResult.OK == dataResult)
            {
                ((PelrinixReportViewFormBase)this.MainForm).ShowCondition();

                this.DisplayView(parent);
            }
            else if (DialogResult.Cancel == dataResult)
            {
                if (!UseMainForm) { ((Form)this.MainForm).Close(); }
            }
        }

        /// <summary>
        /// 条件入力画面を表示する前提での処理。
        /// レポートコントローラー側で独自の動きを全てさせたい場合はオーバーライドして処理すること。
        /// </summary>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // SetCondition runs first so the base dialog receives output and print conditions
            // loaded for the current paper type.
            this.SetCondition();

            // 社内帳票の場合は、メインフォームを使用しない
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Company)
            {
                // Company output never uses the main form, so a later cancel in
                // ShowConditionDialog closes it.
                UseMainForm = false;
            }

            // 親クラスの処理
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// 前ページに戻る。
        /// </summary>
        public override void DataPrev()
        {

            // After the base step back, TitleNo is reset to 0 so the title state starts from the
            // beginning again.
            base.DataPrev();

            //表示状態のタイトル番号を初期化する。
            this.TitleNo = 0;
        }

        /// <summary>
        /// ブレイクキー１のリストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This report defines no break keys and no output range, so the three key lists and
            // the range list are all returned empty.
            List<KomokuID> komokuMei = new List<KomokuID>();
            
            return komokuMei;
        }

        /// <summary>
        /// ブレイクキー２のリストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> komokuMei = new List<KomokuID>();
            
            return komokuMei;
        }

        /// <summary>
        /// ブレイクキー３のリストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            List<KomokuID> komokuMei = new List<KomokuID>();
         
            return komokuMei;
        }

        /// <summary>
        /// 出力範囲の項目名リストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> komokuMei = new List<KomokuID>();

            return komokuMei;
        }

        /// <summary>
        /// レポートの項目名リストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Seventeen column items are registered in the order listed, starting with IsOutput.
            // Each BEH6200.KomokuNo value is turned into its enum name to key the KomokuItem.
            List<KomokuItem> komokuMei = new List<KomokuItem>();

            //項目定義リスト作成
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.IsOutput.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Nyukinbi.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.DenpyoNo.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.TokuisakiCode.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.TokuisakiMei1.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.TokuisakiMei2.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Tekiyomei.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.SyuTantousyaMei.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Kingaku.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Kaisyubi.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.NyukinGokei.ToString()));

            // The remaining six items follow NyukinGokei, from SenpoTantousyaMei through Jyusyo2.
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.SenpoTantousyaMei.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Keisyo.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Tel.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.YubinBango.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Jyusyo1.ToString()));
            komokuMei.Add(new KomokuItem(BEH6200.KomokuNo.Jyusyo2.ToString()));
 
            return komokuMei;
        }
        
        /// <summary>
        /// 出力条件の設定
        /// </summary>
        public void SetCondition()
        {
            // コンディションデータからOutputConditionオブジェクトを作る
            base.OutputCondition = base.ConditionDataFile.GetOutputCondition(this.CreateProfileName(this.ReceiptCondition.PaperType));

            // プレビューとPDFのみ出力可
            this.OutputCondition.PreviewVisible = true;
            // OutputCondition has just been read from the condition file under the profile for the
            // current paper type, and ExecuteOutput saves it back under the same name. Of the
            // output targets only preview and PDF stay visible.
            this.OutputCondition.PdfVisible     = true;
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.ExcelVisible    = false;

            // The header items are switched off in the output dialog: company name, output date,
            // title, output user and page number.
            this.OutputCondition.CompanyNameEnabled = false;    //会社名は無効にする
            this.OutputCondition.OutputDateEnabled  = false;    //出力日は無効にする
            this.OutputCondition.TabularEnabled     = false;    //表題は無効にする
            this.OutputCondition.OutputUserEnabled  = false;    //出力者名は無効にする
            this.OutputCondition.PageNumEnabled     = false;    //ページ番号は無効にする

            //ダイアログで使用する
            PelrinixSimpleOutputConditionDialog dialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;
            // Assumes the output condition dialog is a PelrinixSimpleOutputConditionDialog. The colour
            // button stays hidden and colour mode is off to match it.
            dialog.ColorButtonAllwaysHide = true;
            this.OutputCondition.ColorMode = false;     //色付けボタンは非表示

            // The dialog is handed the OutputCondition configured above.
            dialog.OutputCondition = this.OutputCondition;

            // 印刷設定の設定
            this.PrintCondition.ProfileSection = this.CreateProfileName(this.ReceiptCondition.PaperType) + "_PrintCondition";
            // Print settings use their own profile section, e.g. a paper type named A gives
            // "Receipt_A_PrintCondition". They are loaded with formal printer settings and then
            // shared by the print and PDF dialogs.
            this.PrintCondition.UseFormalPrinterSettings = true;
            this.PrintCondition.LoadPrintCondition(true);
            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            // The formal print dialog offers portrait, landscape, paper size and the print setting
            // item. printDialog_TestPrint later adds StartUpFormalSetting to these flags.
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.Portrait | PrintSettingItemFlags.Landscape
                                                          | PrintSettingItemFlags.PaperSize | PrintSettingItemFlags.PrintSetting;
            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }

        private string CreateProfileName(BEReceipt.PaperType paperType)
        {
            // The profile name is "Receipt_" plus the enum name of the paper type, so each paper
            // type keeps its own saved output and print settings.
            return "Receipt_" + paperType.ToString();
        }


        #region 特別作成は忘れてはいけない処理

        /// <summary>
        /// 表示データの検索に渡す状態を作成します。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH6200Condition condition, OutputConditionEx outputCondition)
        {
            // Each display search gets an OutputWorkerState, whose CreateViewDocument supplies the
            // ViewDocument that ReflectedViewDocument casts to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// OutputTools用のドキュメントを作るかどうかを選択するメソッド
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Returns null; receipt output here is produced by OutputReceipt in ExecuteOutput.
            return null;
        }

        /// <summary>
        ///入金予定表のTemplateの帳票定義ファイルの取得
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // No template layout is supplied either; printing goes through ExecuteOutput.
            return null;
        }
        #endregion


        /// <summary>
        /// 出力条件と画面条件から出力対象となるデータを検索して
        /// ビジネスロジック層に集計してもらいます。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH6200Condition condition)
        {
            // Asks the server to calculate the detail rows for the condition.
            // ReflectedViewDocument expects the result as a BusinessEntityResult of a BEH6200
            // list.
            var task = CPH6200Factory.Create().CalculateOutput(this.CallerId, condition);

            return task;
        }

        /// <summary>
        /// 画面出力用のデータをサーバーから検索したあとに
        /// 画面出力用のドキュメントに設定する際に行われるのメソッド
        /// </summary>
        /// <param name="resultBase"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            //変換元データを作る
            BusinessEntityResult<List<BEH6200>> result = resultBase as BusinessEntityResult<List<BEH6200>>;

            //変換先データオブジェクトを作る
            ViewDocument doc = (ViewDocument)view;
            // The list is cleared before adding, so a repeated search replaces the rows instead of
            // appending them to the previous ones.
            doc.H6200Result.Clear();

            doc.H6200Result.AddRange(result.Target);
        }

        /// <summary>
        /// 帳票画面に表示するデータのバックグラウンド処理。
        /// </summary>
        /// <param name="state"></param>
        protected override void DisplayViewWorker(object state)
        {
            //通常の処理
            base.DisplayViewWorker(state);
        }

        /// <summary>
        /// 印刷開始
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="methodType"></param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            //入金予定表出力
            // アウトプット条件保存
            base.ConditionDataFile.SetOutputCondition(base.OutputCondition, this.CreateProfileName(this.ReceiptCondition.PaperType));

            //入金予定表情報生成
            this.ReceiptCondition.PrintType = base.CurrentCondition.PrintType; //手書きフラグ
            // By this point the output condition has been stored under the paper-type profile and
            // the print type copied. These lines give ReceiptCondition the current condition,
            // system info, sender name and caller id, so the OutputReceipt built next works from
            // the current state.
            this.ReceiptCondition.BEH6200ConditionData = base.CurrentCondition; //入金予定表条件
            this.ReceiptCondition.SysInfo = base.CurrentCondition.SysInfo;    //システム情報
            this.ReceiptCondition.RyousyushoSyamei = this.SenderName;  //領収書送金先
            this.ReceiptCondition.ProgramKey = CallerId;               //プログラムID

            // OutputReceipt takes the document header from the output condition dialog and the
            // print settings dialog. It is also given the electronic document upload settings just
            // below.
            OutputReceipt output = new OutputReceipt(parent, base.ClientInfo, this.ReceiptCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);

            // 証憑アップロードの設定
            output.EDocUploadDataArea = base.EDocUploadDataArea;
            output.EDocUploadSetting  = base.EDocUploadSetting;
            output.EDocIntegrator     = base.EDocIntegrator;

            // 印刷設定ダイアログ(本番)を表示
            if (methodType == OutputMethodType.Print && this.PrintSettingsDialog.PrintCondition.StartUpFormalSetting)
            {
                // When printing with StartUpFormalSetting on, the formal print dialog comes first.
                // A false result stops output before any server call.
                if (!output.ShowFormalPrintDialog(OutputReceipt.FormalPrintDialogType.Receipt))
                {
                    //印刷設定のキャンセルの場合は中断する
                    return;
                }
            }

            //手書きの場合は以下の処理をしない
            if (base.CurrentCondition.OutputCategoryType == OutputCategoryType.Company && base.CurrentCondition.PrintType != BEReceipt.PrintType.Handwriting)
            {
                //***明細データをサーバから取ってくる***
                WaitDialog waitDialog = new WaitDialog();
                // Only company output that is not handwritten fetches rows. The wait dialog runs
                // ExecuteOutputAsync with workerState as its state and methodType in Tag, showing
                // a marquee bar while it works.
                DataFindWorkerState workerState = new DataFindWorkerState();
                waitDialog.Tag = methodType;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = workerState;
                waitDialog.Callback = ExecuteOutputAsync;
                waitDialog.ShowDialog(parent);
                // The dialog is disposed once ShowDialog returns, after the worker has finished.
                waitDialog.Dispose();

                // A cancel, or a fetch that failed or found nothing, returns to condition input
                // without printing. The worker has already registered any message through
                // SetErrorOnFinish.
                if (workerState.Cancel)
                {
                    //キャンセル時は何もしない(パラメータ入力に戻る)
                    return;
                }
                if (!workerState.IsExistData)
                {
                    return;
                }
            }

            //入金予定表作成
            if (base.CurrentCondition.PrintType != BEReceipt.PrintType.Handwriting)
            {
                // Receipts that are not handwritten print from DataList as filled by the worker.
                // If printing is cancelled, the start slip number is fetched again as the last
                // issued number plus one. In the handwriting branch a cancel instead copies
                // StartDenpyoNoTegaki from the receipt condition back to CurrentCondition.
                if (output.BeginPrintReceipt(methodType, DataList, false , true)==OutputStatementResult.Canceled )
                {
                    //開始伝票番号を再取得する
                    ReceiptCondition.BEH6200ConditionData.StartDenpyoNoKaisyu = GetNyukinSaisyuNo() + 1;
                }
            }
            else
            {

                //入金予定表作成（手書き）
                if (output.BeginPrintReceiptHandwriting(methodType, false, true) == OutputStatementResult.Canceled)
                {
                    //手書きの場合
                    base.CurrentCondition.StartDenpyoNoTegaki = ReceiptCondition.BEH6200ConditionData.StartDenpyoNoTegaki;
                }
            }
        }

        /// <summary>
        /// Builds the same ReceiptCondition as ExecuteOutput but uses the print settings dialog as
        /// the parent form. It calls the test print, which is passed no detail rows.
        /// </summary>
        private void printDialog_TestPrint()
        {
            //入金予定表情報生成
            this.ReceiptCondition.PrintType = base.CurrentCondition.PrintType; //手書きフラグ
            this.ReceiptCondition.BEH6200ConditionData = base.CurrentCondition; //入金予定表条件
            this.ReceiptCondition.SysInfo = base.CurrentCondition.SysInfo;    //システム情報
            this.ReceiptCondition.RyousyushoSyamei = this.SenderName;  //領収書送金先
            this.ReceiptCondition.ProgramKey = CallerId;               //プログラムID

            var output = new OutputReceipt((Form)this.PrintSettingsDialog, base.ClientInfo, this.ReceiptCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);

            output.BeginPrintReceiptTest();
            // After a test print, StartUpFormalSetting is added to the item flags that
            // SetCondition set.
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.Portrait | PrintSettingItemFlags.Landscape
                                                          | PrintSettingItemFlags.PaperSize | PrintSettingItemFlags.PrintSetting | PrintSettingItemFlags.StartUpFormalSetting;
        }

        /// <summary>
        /// ダイアログが開いた直後に実行されるデータ取得処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="status"></param>
        private void ExecuteOutputAsync(WaitContext context, object status)
        {
            // Runs inside the wait dialog. Cancel is checked before the server call, after it and
            // at the end. Each time it is seen, workerState.Cancel is set and the method returns,
            // which makes ExecuteOutput return without printing.
            DataFindWorkerState workerState = (DataFindWorkerState)status;

            //業務問い合わせに渡す引数
            BusinessEntityResult<List<BEH6200>> result1 = new BusinessEntityResult<List<BEH6200>>();

            if (context.Cancel)
            {
                workerState.Cancel = true;
                return; //処理中止
            }

            //領収書帳票の明細データ取得
            result1 = TORMETO.Pelrinix.ClientProxy.CPH6200Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);

            if (context.Cancel)
            {
                workerState.Cancel = true;
                return; //処理中止
            }

            // An error result shows its message when the dialog finishes and marks that there is
            // no data. A null or empty list shows an information message instead. Only a non-empty
            // list is stored in DataList for BeginPrintReceipt.
            if (result1.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result1.ErrorMessage, this.Caption);

                //印刷データなし
                workerState.IsExistData = false;

            }
            else if (result1.Target == null || result1.Target.Count == 0)
            {
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Information);

                //印刷データなし
                workerState.IsExistData = false;
            }
            else
            {
                //印刷データあり
                workerState.IsExistData = true;
                DataList = result1.Target;
            }
            // A cancel seen here still wins even though DataList may already be set, because
            // ExecuteOutput checks Cancel before IsExistData.
            if (context.Cancel)
            {
                workerState.Cancel = true;
                return; //処理中止
            }
        }


        /// <summary>
        /// Excelの処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
        }

        /// <summary>
        /// Excelの帳票定義ファイルの取得
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return null;
        }

        /// <summary>
        /// 非表示タイプのリストを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {
            return null;
        }

        /// <summary>
        /// 締日の検索
        /// </summary>
        /// <returns></returns>
        public bool GetSmb(Int16 shimebi, Boolean showMsg)
        {
            // 業務問い合わせ
            BESMBCondition condition;
            // First checks that the closing day exists. If it does not, a message is shown only
            // when showMsg is true and false is returned.
            condition = new BESMBCondition();
            condition.smb_sys = Pelrinix.BusinessEntity.PelrinixKanApplicationType.Tokui;
            condition.smb_smb = shimebi;

            BusinessEntityResult<List<BESMB>> resultEntity;
            resultEntity = new CPSMB().Find(this.CallerId, condition);

            // エントリからデータが存在したか
            if (resultEntity.Target == null || resultEntity.Target.Count <= 0)
            {
                // データが存在しない場合
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog, "請求締日が未登録です。", this.Title);
                }
                return false;

            }

            // 請求集計際の検索
            BusinessEntityResult<List<BESMB>> seikyuEntity;
            BESakuinCondition seikyuCondition;
            seikyuCondition = new BESakuinCondition();
            seikyuCondition.SystemKubun = PelrinixKanApplicationType.Tokui;
            seikyuCondition.Shimebi = shimebi;
            seikyuCondition.BumonOutputType = BumonOutputType.Kengen;
            // Then asks for closing-day data limited to departments the user is allowed to see
            // (Kengen). An empty result leads to the message that only customers of departments
            // without view permission use this day.
            seikyuEntity = new CPSakuin().FindSmb(this.CallerId, seikyuCondition);

            if (seikyuEntity.Target == null || seikyuEntity.Target.Count == 0)
            {
                // 対象データが存在しない場合
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, "指定した締日には参照権限のない部門が設定された得意先しか存在しません。", this.Title);
                }
                return false;
            }

            // 締日の設定
            if (this.ConditionCollection[0].ShimebiCode != resultEntity.Target[0].smb_smb)
            {
                // 新しい締日で請求履歴があるかどうか
                if (!this.GetSmbr(resultEntity.Target[0].smb_smb, showMsg, false))
                {
                    // When the closing day differs from the first condition's, GetSmbr loads its
                    // billing history without moving to the next period. If that fails,
                    // ShimebiCode and ShimebiName keep their old values.
                    return false;
                }

                // 新しい締日のデータを設定
                this.ConditionCollection[0].ShimebiCode = resultEntity.Target[0].smb_smb;
                this.ConditionCollection[0].ShimebiName = resultEntity.Target[0].smb_mei;
            }
            // Also returns true when the day is unchanged; GetSmbr is then not called and the
            // billing period stays as it was.
            return true;
        }

        public bool GetSmbr(Int16 shimebi, Boolean showMsg, bool isNextKikan)
        {
            IntDate[] seikyuSmbKaisyuHiduke = new IntDate[2];

            // 検索[請求締日履歴]
            BESakuinCondition condition;
            condition = new BESakuinCondition();
            // Only one history entry is requested. Its start and end billing dates become the
            // billing period of the first condition.
            condition.HyojiKensu = 1;
            condition.SystemKubun = PelrinixKanApplicationType.Tokui;
            condition.Shimebi = shimebi;

            BusinessEntityResult<List<BESMBR>> resultEntity;
            resultEntity = new CPSakuin().FindSmbr(this.CallerId, condition);

            // エントリからデータが存在したか
            if (resultEntity.Target == null || resultEntity.Target.Count <= 0)
            {
                // データが存在しない場合
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(this.m_ConditionDialog, "指定した締日の請求履歴が存在しません。", this.Title);
                }
                return false;
            }

            // セット
            ConditionCollection[0].SeikyuKikanFrom = resultEntity.Target[0].smbr_sseiymd;
            ConditionCollection[0].SeikyuKikanTo = resultEntity.Target[0].smbr_eseiymd;


            if (isNextKikan)
            {
                // With isNextKikan, the period is replaced by what CalcNextKikan returns, index 0
                // as start and index 1 as end. GetSmb passes false, so there the stored history
                // period is kept.
                seikyuSmbKaisyuHiduke = PelrinixCalcDateTool.CalcNextKikan(ConditionCollection[0].SeikyuKikanFrom, ConditionCollection[0].SeikyuKikanTo);
                ConditionCollection[0].SeikyuKikanFrom = seikyuSmbKaisyuHiduke[0];
                ConditionCollection[0].SeikyuKikanTo = seikyuSmbKaisyuHiduke[1];
            }

            return true;
        }

        /// <summary>
        /// 精算先情報取得
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(String tokuisakiCode)
        {
            // Looks up the customer by exact code across all departments, with history and every
            // extra lookup switched off, through CPH1500.
            BEMasterTmsCondition tmsCondition = new BEMasterTmsCondition();
            tmsCondition.TorihikisakiCode = tokuisakiCode;
            tmsCondition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;
            tmsCondition.BumonOutputType = BumonOutputType.All;
            tmsCondition.IsWithHistory = OnOffType.Off;//履歴は使用しない
            tmsCondition.IsWithKinyuKikan = OnOffType.Off;
            tmsCondition.IsWithKyujitsu = OnOffType.Off;
            tmsCondition.IsWithSeikyusakiMei = OnOffType.Off;
            tmsCondition.IsWithSenpoTantosya = OnOffType.Off;
            tmsCondition.IsWithShimebiMei = OnOffType.Off;
            tmsCondition.IsWithSyuTantosyaMei = OnOffType.Off;
            tmsCondition.IsWithTokuisakiZandaka = OnOffType.Off;
            tmsCondition.IsWithTorihikisakiKubunMei = OnOffType.Off;
            tmsCondition.IsWithUpdateUserName = OnOffType.Off;
            tmsCondition.IsWithYobiKomoku = OnOffType.Off;//予備項目を取得しない

            return new CPH1500().Find(CallerId, tmsCondition);
        }

        /// <summary>
        /// 表示データ検索のワーカー状態
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 表示用ドキュメントを取得・設定します。
            /// </summary>
            public ViewDocument ViewDocument
            {
                // Typed access to the base view document; the cast holds for documents made by
                // CreateViewDocument below.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH6200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                // Each worker state creates its own new ViewDocument.
                return new ViewDocument();
            }
        }
    }
}
