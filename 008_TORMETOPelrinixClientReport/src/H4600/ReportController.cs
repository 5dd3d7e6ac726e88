/*
 * Drives the H4600 invoice report. At start it loads format rows, area users, the invoice settings
 * and the SyameiOkurijyo data, then shows the condition dialog and prints invoices through
 * OutputInvoice. InitializeConditionData fills the shared state, and ExecuteOutput and the
 * test-print handler copy the current condition's print type, system info and caller into
 * InvoiceCondition before each print. SetCondition reads output settings from a profile named by
 * CreateProfileName, and ExecuteOutput writes them back under the same name. In the Auto output
 * category, ExecuteOutputAsync fetches rows into DataList behind a wait dialog, and Closing writes
 * InvoiceCondition back to the application master.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    internal partial class ReportController : PelrinixReportControllerBase<BEH4600Condition>
    {
        /// <summary>
        /// Load sets this to false, and ShowOutputConditionDialog sets it to false again for Auto
        /// output. While it is false, cancelling the condition dialog closes the main form. No code
        /// in this class sets it to true.
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// 色設定の項目名
        /// </summary>
        public override string ColorItemName
        {
            // A comma-separated list of colour item names. The empty entries between names are
            // kept as they are, so the named items stay at their positions in the list.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// メイン画面
        /// </summary>
        public new MainForm MainForm
        {
            // Hides the base property behind a cast to this report's MainForm type, so
            // ShowCondition and Close can be called without casting at each use.
            get { return (MainForm)base.MainForm; }
        }

        #region DaihyouTable

        /// <summary>
        /// 代表テーブルを取得または設定します。
        /// </summary>
        public List<BERAY> FormatList { get; set; }

        /// <summary>
        /// ユーザ情報
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }

        /// <summary>
        /// 請求情報
        /// </summary>
        public BEInvoiceCondition InvoiceCondition { get; set; }

        #endregion
        #region パラメータ

        /// <summary>
        /// 送名書情報
        /// </summary>
        public BESyameiOkurijyo SyameiOkurijyo { get; set; }

        #endregion

        #region Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        /// <summary>
        /// 出力対象データ
        /// </summary>
        public List<BEInvoice> DataList = new List<BEInvoice>();
        #endregion

        #region OverrideMethod

        /// <summary>
        /// ロードイベントハンドラー
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The base load runs first, and its result is what this method returns. The header,
            // event and flag assignments below still run when the base load returns false.
            var result = base.Load();

            this.DocumentHeader.CompanyName = SysInfo.CompanyName;
            this.DocumentHeader.KoyomiMode = SysInfo.Nengo;
            // Subscribed once per Load. Every test print from the print settings dialog then goes
            // through printDialog_TestPrint.
            this.PrintSettingsDialog.TestPrint += new Action(this.printDialog_TestPrint);

            this.UseMainForm = false;

            return result;
        }

        /// <summary>
        /// 初期データを初期化します。
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeConditionData()
        {
            // When base initialisation fails, none of the tables below are loaded and the caller
            // receives false.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            #region 代表テーブル

            // Loads only the rows whose ray_flid equals 0, ordered by key code with
            // OrderByDirection false.
            this.FormatList = CPRAYOFactory.Create().Find(this.CallerId, new BERAYCondition
                                                                            {
                                                                                OrderBy = BERAYCondition.OrderByType.KeyCode,
                                                                                OrderByDirection = false,
                                                                                ray_flid = 0,
                                                                                ray_flidOperator = WhereQueryOperator.Equal,
                                                                            }).Target;

            var userCond = new BEAreaUserCondition();
            userCond.OrderBy = BEAreaUserCondition.OrderByType.UserId;
            userCond.OrderByDirection = false;
            // The server returns users ordered by user id. The Sort on the next line then reorders
            // them by name, using the caller's collation.
            this.UserList = CPAreaUserFactory.Create().Find(this.CallerId, userCond).Target;

            // 比較クラスに照合順序を適用
            this.UserList.Sort(new AreaUserNameCompare(this.ClientInfo.CallReceiver.Collation));

            #endregion

            // Only the first condition built from the loaded application master rows is kept, so
            // LoadPelrinixApp must return at least one row or indexing fails.
            InvoiceCondition = this.CreateInvoiceCondition(CPInvoiceFactory.Create().LoadPelrinixApp(this.CallerId).Target)[0];

            // 送名書情報を取得
            BESyameiCondition condition = new BESyameiCondition();
            condition.Type = BESyameiCondition.SyameiType.Okurijyo;
            // Only the Okurijyo part of the result is kept. ExecuteOutput and the test print later
            // copy it into InvoiceCondition.
            this.SyameiOkurijyo = CPC1200Factory.Create().Find(this.CallerId, condition).Target.Okurijyo;

            return true;
        }

        /// <summary>
        /// Builds one BEInvoiceCondition per application master row, in input order, each
        /// initialised from its row. An empty input gives an empty list.
        /// </summary>
        private List<BEInvoiceCondition> CreateInvoiceCondition(List<BEAMC> amcCollection)
        {
            var list = new List<BEInvoiceCondition>();
            for (int i = 0; i < amcCollection.Count; i++)
            {
                BEInvoiceCondition condition = new BEInvoiceCondition();
                condition.Initialize(amcCollection[i]);
                list.Add(condition);
            }
            return list;
        }

        /// <summary>
        /// アプリケーションマスタを検索します。
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the application master through the H4600 proxy. InitializeConditionData and
            // Closing use CPInvoiceFactory for InvoiceCondition's own rows instead.
            return CPH4600Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// アプリケーションマスタを保存します。
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH4600Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 条件ダイアログを表示します。
        /// </summary>
        public override void ShowConditionDialog(Form parent)
        {
            // Only OK and Cancel are handled. Any other dialog result leaves the form open and
            // shows nothing.
            var resultCondition = this.ConditionDialog.ShowDialog(parent);

            // 実行の場合
            if (resultCondition == DialogResult.OK)
            {
                // 看板部の表示条件を更新
                this.MainForm.ShowCondition();
                // レポート表示
                this.DisplayView(parent);
            }
            // 終了の場合
            else if (resultCondition == DialogResult.Cancel)
            {
                // メイン画面から呼ばれていない場合は終了
                if (!this.UseMainForm)
                {
                    // Closes the main form only when UseMainForm is false. When the flag is true,
                    // cancelling just returns to the main form.
                    this.MainForm.Close();
                }
            }
        }

        /// <summary>
        /// 帳票出力条件ダイアログを表示します。
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="type">画面遷移ボタンから呼ばれた場合</param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            //出力条件設定メソッドを呼び出します
            SetCondition();
            // Output without the screen (the second output category, Auto) is treated as not launched from
            // the main form, which makes cancelling the condition dialog close the main form.
            if (ConditionCollection[0].OutputCategoryType == OutputCategoryType.Auto)
            {
                // SetCondition runs before this check, so the output condition is loaded whichever
                // category is chosen.
                this.UseMainForm = false;
            }

            // The base dialog opens after SetCondition has filled OutputCondition and
            // PrintCondition and handed them to the dialogs.
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// ビューから閉じるときに必要な条件を保存します。
        /// </summary>
        protected override void SaveConditionOnClosing()
        {

        }

        /// <summary>
        /// アプリケーションマスタを保存して終了処理を行います。
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            // アプリケーションマスタを保存
            var amcList = new List<BEAMC>();
            // Collects the application master rows from InvoiceCondition, including any PrintType
            // or SyameiOkurijyo values written into it by the last print or test print.
            amcList.AddRange(this.InvoiceCondition.GetBEAMC());

            // The save happens before base.Closing, so it runs even when the base closing logic
            // later returns false.
            CPInvoiceFactory.Create().SavePelrinixApp(CallerId, amcList);

            return base.Closing();
        }

        /// <summary>
        /// キーコードⅠのコレクションを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Returns a new empty list on every call. The three methods below do the same.
            List<KomokuID> list = new List<KomokuID>();
            return list;
        }

        /// <summary>
        /// キーコードⅡのコレクションを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> list = new List<KomokuID>();
            return list;
        }

        /// <summary>
        /// キーコードⅢのコレクションを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            List<KomokuID> list = new List<KomokuID>();
            return list;
        }

        /// <summary>
        /// 指定範囲のコレクションを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> list = new List<KomokuID>();
            return list;
        }

        /// <summary>
        /// 業務単位の見出し(赤)項目を除く、DataGridViewの項目名変更用リストを作成
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Holds 16 items in a fixed order, from the output flag and copy count down to the two
            // address lines. Each item is given only its property name.
            List<KomokuItem> list = new List<KomokuItem>();
            KomokuItem key1;

            key1 = new KomokuItem("IsOutput");              // 出力
            list.Add(key1);

            KomokuItem key2;
            key2 = new KomokuItem("OutputCount");           // 部数
            list.Add(key2);

            KomokuItem key3;
            key3 = new KomokuItem("JuchuUriagebi");         // 受注売上日
            list.Add(key3);

            KomokuItem key4;
            key4 = new KomokuItem("JuchuDenpyoNo");         // 伝票番号
            list.Add(key4);

            KomokuItem key5;
            key5 = new KomokuItem("AtesakiSyubetsu");       // 相手先種別
            list.Add(key5);

            KomokuItem key6;
            key6 = new KomokuItem("AtesakiCode");           // 相手先コード
            list.Add(key6);

            KomokuItem key7;
            key7 = new KomokuItem("AtesakiMei");            // 相手先名
            list.Add(key7);

            KomokuItem key8;
            key8 = new KomokuItem("Tekiyomei");             // 摘要名
            list.Add(key8);

            KomokuItem key9;
            key9 = new KomokuItem("Kingaku");               // 金額
            list.Add(key9);

            KomokuItem key10;
            key10 = new KomokuItem("UchiSyohizei");         // 内消費税
            list.Add(key10);

            KomokuItem key11;
            key11 = new KomokuItem("SenpoTantousyaMei");    // 発行者
            list.Add(key11);

            KomokuItem key12;
            key12 = new KomokuItem("Keisyo");               // 敬称
            list.Add(key12);

            KomokuItem key13;
            key13 = new KomokuItem("Tel");                  // 電話番号
            list.Add(key13);

            KomokuItem key14;
            key14 = new KomokuItem("YubinBango");           // 郵便番号
            list.Add(key14);

            KomokuItem key15;
            key15 = new KomokuItem("Jyusyo1");              // 住所１
            list.Add(key15);

            KomokuItem key16;
            key16 = new KomokuItem("Jyusyo2");              // 住所２
            list.Add(key16);

            return list;
        }

        /// <summary>
        /// 出力条件情報に各コードを格納します。
        /// </summary>
        public void SetCondition()
        {
            // The cast result is dereferenced without a null check, so OutputConditionDialog must
            // be a PelrinixSimpleOutputConditionDialog.
            var OutputConditionDialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;

            //帳票出力条件を一補助テーブル/商明テーブルから読み込みます。
            this.OutputCondition = this.ConditionDataFile.GetOutputCondition(this.CreateProfileName(this.ConditionCollection[0].PrintType));
            // The profile values are loaded first and then overridden here. Preview and PDF are
            // always shown, text file and Excel are always hidden, and the header options are
            // disabled, whatever the profile held.
            this.OutputCondition.PreviewVisible = true;
            this.OutputCondition.PdfVisible = true;
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.ExcelVisible = false;

            this.OutputCondition.CompanyNameEnabled = false;
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;
            OutputConditionDialog.ColorButtonAllwaysHide = true;

            // The colour flag depends only on CurrentCondition.PrintType reaching 101. The same
            // flag drives both the output ColorMode and the PDF custom font.
            var colorCheck = this.CurrentCondition.PrintType >= 101;

            this.OutputCondition.ColorMode = colorCheck;

            OutputConditionDialog.OutputCondition = this.OutputCondition;

            // The print settings section takes the profile name plus a suffix. For example, a
            // print type two steps above Format1 reads from Invoice_Format2_PrintCondition, so
            // print settings are kept separately for each print type.
            this.PrintCondition.ProfileSection = this.CreateProfileName(this.ConditionCollection[0].PrintType) + "_PrintCondition";
            this.PrintCondition.UseFormalPrinterSettings = true;
            // ProfileSection is assigned before LoadPrintCondition runs, so the load reads the
            // section named above.
            this.PrintCondition.LoadPrintCondition(true);
            this.PrintCondition.PdfCondition.UseCustomFont = colorCheck;
            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            // The same three flags are set again at the end of printDialog_TestPrint.
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.TrayChoice | PrintSettingItemFlags.PerfectCheck | PrintSettingItemFlags.StartUpFormalSetting;
            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }

        /// <summary>
        /// Print types at or above Format1 are numbered from Format1. For example, Format1 itself
        /// gives Invoice_Format0, and Format1 + 3 gives Invoice_Format3. Lower values use the enum
        /// member name. Under standard enum formatting, a value with no named member yields its
        /// digits.
        /// </summary>
        private string CreateProfileName(short printType)
        {
            string printName = string.Empty;

            if (printType >= (short)BEInvoice.PrintType.Format1)
            {
                printName = "Format" + (printType - (short)BEInvoice.PrintType.Format1).ToString();
            }
            else
            {
                printName = ((BEInvoice.PrintType)printType).ToString();
            }

            return "Invoice_" + printName;
        }

        /// <summary>
        /// 出力実行用の状態クラスを作成します。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH4600Condition condition, OutputConditionEx outputCondition)
        {
            // Every display state is created here as an OutputWorkerState, which is what the
            // DisplayViewState cast below relies on.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 出力実行の状態クラスをキャストして返します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // The cast throws InvalidCastException if the base state was not created by
            // CreateDisplayViewState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 現在の条件で元データを抽出します。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH4600Condition condition)
        {
            // Runs the same FindInvoice query that ExecuteOutputAsync uses, here with the
            // condition passed in.
            return CPH4600Factory.Create().FindInvoice(CallerId, condition);
        }

        /// <summary>
        /// 処理結果セットをビューに書き換えます。
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BEInvoice>>;
            var viewDoc = (ViewDocument)view;

            // The list is cleared before the rows are appended, so showing the view again replaces
            // the earlier rows instead of adding to them.
            viewDoc.H4600Result.Clear();
            viewDoc.H4600Result.AddRange(result.Target);
        }

        /// <summary>
        /// 集計と印刷処理をおこないます。
        /// </summary>
        /// <param name="state"></param>
        protected override void DisplayViewWorker(object state)
        {
            base.DisplayViewWorker(state);
        }

        #region 帳票

        /// <summary>
        /// 実際の印刷処理を行う。
        /// </summary>
        /// <param name="methodType">OutputMehodType</param>
        /// <remarks>条件指定画面から呼び出される。</remarks>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            //帳票出力条件をＣＰＲサーバの一補助テーブル/商明テーブルへ保存します。
            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.ConditionCollection[0].PrintType));
            // The same four assignments appear in printDialog_TestPrint. Both paths write into the
            // single shared InvoiceCondition, which Closing later saves.
            InvoiceCondition.PrintType = this.ConditionCollection[0].PrintType;
            InvoiceCondition.SysInfo = this.ConditionCollection[0].SysInfo;
            InvoiceCondition.ProgramKey = CallerId;
            InvoiceCondition.SyameiOkurijyo = SyameiOkurijyo;

            //出力処理
            TORMETO.Pelrinix.OutputStatement.OutputInvoice outputStatement = new TORMETO.Pelrinix.OutputStatement.OutputInvoice(parent, this.ClientInfo, InvoiceCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);
            outputStatement.EDocUploadDataArea = this.EDocUploadDataArea;
            outputStatement.EDocUploadSetting = this.EDocUploadSetting;
            outputStatement.EDocIntegrator = this.EDocIntegrator;

            // Only the Print method with StartUpFormalSetting on shows the formal print dialog.
            // When that dialog returns false, nothing is printed and the output settings saved
            // above stay saved.
            if (methodType == OutputMethodType.Print && this.PrintSettingsDialog.PrintCondition.StartUpFormalSetting && !outputStatement.ShowFormalPrintDialog(TORMETO.Pelrinix.OutputStatement.OutputInvoice.FormalPrintDialogType.Print))
            {
                return;
            }
            // Only for output without the screen (OutputCategoryType Auto) is the invoice data fetched here
            // under a wait dialog; otherwise DataList, the rows ticked on the screen, is printed.
            if (this.ConditionCollection[0].OutputCategoryType == OutputCategoryType.Auto)
            {
                // 計算中ダイアログ
                WaitDialog waitDialog = new WaitDialog();
                var dataFindWorkerState = new DataFindWorkerState();
                waitDialog.Tag = methodType;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = dataFindWorkerState;
                // ExecuteOutputAsync runs as the dialog's callback and reports back through
                // dataFindWorkerState. ShowDialog returns only when that callback is done.
                waitDialog.Callback = this.ExecuteOutputAsync;

                waitDialog.ShowDialog(parent);
                // IsExistData starts as false and is set to true only when rows were found. Both a
                // cancel and an empty or failed fetch therefore end output here.
                if (dataFindWorkerState.Cancel == true)
                {
                    return;
                }
                if (dataFindWorkerState.IsExistData == false)
                {
                    return;
                }
            }

            // Prints whatever DataList holds at this point. In the Auto path, that is the list
            // ExecuteOutputAsync just assigned.
            outputStatement.BeginPrintInvoiceModal(methodType, this.DataList, true);
        }

        /// <summary>
        /// テスト印刷
        /// </summary>
        private void printDialog_TestPrint()
        {
            InvoiceCondition.PrintType = this.ConditionCollection[0].PrintType;
            InvoiceCondition.SysInfo = this.ConditionCollection[0].SysInfo;
            InvoiceCondition.ProgramKey = CallerId;
            InvoiceCondition.SyameiOkurijyo = SyameiOkurijyo;

            // The print settings dialog itself is passed as the owner, because test print is
            // started from that dialog rather than from the main form.
            TORMETO.Pelrinix.OutputStatement.OutputInvoice outputStatement = new TORMETO.Pelrinix.OutputStatement.OutputInvoice(this.PrintSettingsDialog, this.ClientInfo, InvoiceCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);

            // The test flag is true only when the Print method's option index is 1.
            outputStatement.BeginPrintInvoiceTest(this.OutputConditionDialog.OutputMethods[OutputMethodType.Print].OptionSelectedIndex == 1);
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.TrayChoice | PrintSettingItemFlags.PerfectCheck | PrintSettingItemFlags.StartUpFormalSetting;
        }

        /// <summary>
        /// 非同期による出力処理を行います。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="status"></param>
        private void ExecuteOutputAsync(WaitContext context, object status)
        {
            // Cancellation is checked before the fetch, after it and at the end. A cancel that
            // arrives after the rows are stored still sets Cancel, and ExecuteOutput then prints
            // nothing.
            DataFindWorkerState workerState = (DataFindWorkerState)status;
            BusinessEntityResult<List<BEInvoice>> result = new BusinessEntityResult<List<BEInvoice>>();

            if (context.Cancel)
            {
                workerState.Cancel = true;
                return;
            }

            #region データ抽出処理
            //抽出処理開始
            result = CPH4600Factory.Create().FindInvoice(this.CallerId, CurrentCondition);

            //インターセプトされたらキャンセル
            if (context.Cancel)
            {
                workerState.Cancel = true;
                return;
            }
            if (result.Status == BusinessStatus.Error)
            {
                // On error the message is shown when the wait dialog finishes. DataList keeps its
                // previous contents.
                context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
                workerState.IsExistData = false;
            }
            else if (result.Target == null || result.Target.Count == 0)
            {
                //対象データがありません
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Asterisk);
                workerState.IsExistData = false;
            }
            else
            {
                workerState.IsExistData = true;
                // 抽出結果をセット
                this.DataList = result.Target;
                // Every fetched row gets the same copy count, taken from the first condition's
                // BaseOutputCount.
                this.DataList.ForEach(data => data.OutputCount = this.ConditionCollection[0].BaseOutputCount);
            }
            #endregion

            //インターセプトされたらキャンセル
            if (context.Cancel)
            {
                workerState.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 代表処理の場合、Null
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // ExecuteOutput prints through OutputInvoice and does not call the base output path,
            // so this method and the layout methods below return null.
            return null;
        }

        /// <summary>
        /// 代表処理の場合、Null
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            return null;
        }

        /// <summary>
        /// 出力イベントハンドラー
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {

        }

        /// <summary>
        /// 代表処理の場合、Null
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return null;
        }

        /// <summary>
        /// 代表処理の場合、Null
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {
            return null;
        }
        #endregion

        #region 得意先処理の共通処理をClient.Common.ReportControllerから取得

        /// <summary>
        /// 得意先情報を取得
        /// </summary>
        /// <param name="tokuisakiCode">得意先コード</param>
        /// <returns>得意先情報</returns>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(string tokuisakiCode)
        {
            var BEMasterTmsCondition = new BEMasterTmsCondition();
            BEMasterTmsCondition.TorihikisakiCode = tokuisakiCode;
            BEMasterTmsCondition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;
            BEMasterTmsCondition.BumonOutputType = BumonOutputType.Hide;
            BEMasterTmsCondition.IsWithHistory = OnOffType.Off;
            BEMasterTmsCondition.IsWithKinyuKikan = OnOffType.Off;
            BEMasterTmsCondition.IsWithKyujitsu = OnOffType.Off;
            BEMasterTmsCondition.IsWithSeikyusakiMei = OnOffType.Off;
            BEMasterTmsCondition.IsWithSenpoTantosya = OnOffType.Off;
            BEMasterTmsCondition.IsWithShimebiMei = OnOffType.Off;
            BEMasterTmsCondition.IsWithSyuTantosyaMei = OnOffType.Off;
            BEMasterTmsCondition.IsWithTokuisakiZandaka = OnOffType.Off;
            BEMasterTmsCondition.IsWithTorihikisakiKubunMei = OnOffType.Off;
            BEMasterTmsCondition.IsWithUpdateUserName = OnOffType.Off;
            BEMasterTmsCondition.IsWithYobiKomoku = OnOffType.Off;
            // Looks up the partner by an exact code match, with every IsWith option off and
            // departments hidden, through a new CPH1500 instance.
            return new CPH1500().Find(this.CallerId, BEMasterTmsCondition);
        }
        /// <summary>
        /// 直送先情報を取得
        /// </summary>
        /// <param name="chokusosakiCode">直送先コード</param>
        /// <returns>直送先情報</returns>
        public BusinessEntityResult<List<BEYMS>> GetYms(string chokusosakiCode)
        {
            var ymsCondition = new BEYMSCondition();
            ymsCondition.yms_tcd = chokusosakiCode;
            ymsCondition.yms_tcdOperator = WhereQueryOperator.Equal;
            // Matches yms_tcd exactly, so at most the rows with that code are returned.
            return new CPYMS().Find(CallerId, ymsCondition);
        }
        #endregion

        #endregion

        /// <summary>
        /// 出力実行用の状態クラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// ビュードキュメント
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The cast holds because CreateViewDocument below always creates a ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH4600Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }

    internal class DataFindWorkerState
    {
        /// <summary>
        /// Written by ExecuteOutputAsync while the wait dialog runs, and read by ExecuteOutput
        /// after the dialog closes.
        /// </summary>
        public bool IsExistData { get; set; }
        public bool Cancel { get; set; }
    }
}
