/*
 * Drives the estimate report screen. After the base load, InitializeConditionData fetches the
 * layout list, the sender name, the estimate language settings (EstimateCondition) and the area
 * users, and Closing saves EstimateCondition back. Output builds a BEInputCondition from
 * CurrentCondition in SetInputCondition and fetches estimate slips through CPH2100. For FrmOutput
 * this fetch runs under a wait dialog in ExecuteOutputAsync, which stores the slips in DataList,
 * and OutputStatement.OutputEstimate then prints them. SetCondition derives the output and print
 * profile names from EstimateCondition.PrintType, so EstimateCondition must be loaded before it
 * runs. The base layout and engine hooks return null or do nothing, because ExecuteOutput sends
 * output through OutputEstimate instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

using TORMETO.Pelrinix.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.H2200
{
    /// <summary>
    /// 帳票参照 コントローラクラスです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH2200Condition>
    {
        /// <summary>
        /// 出力処理結果。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// ビュードキュメントクラスプロパティ
            /// </summary>
            public ViewDocument ViewDocument
            {
                // The cast holds because CreateViewDocument below always creates this report's
                // ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition"></param>
            /// <param name="outputCondition"></param>
            public OutputWorkerState(BEH2200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// レポートビュードキュメントのインスタンスを生成して返します。
            /// </summary>
            /// <returns>ビュードキュメントのインスタンス</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // ReflectedViewDocument casts the view back to this type, so the type created here
                // and that cast must stay in step.
                return new ViewDocument();
            }
        }

        /// <summary>
        /// 表示ビューステータスプロパティ
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // Valid because CreateDisplayViewState always returns an OutputWorkerState.
            get { return ((OutputWorkerState)base.DisplayViewState); }
            set { base.DisplayViewState = (OutputWorkerStateBase)value; }
        }

        #region プロパティ

        /// <summary>
        /// 色設定項目名称
        /// </summary>
        public override string ColorItemName
        {
            // The comma-separated names are positional, and the empty entries between commas leave
            // those positions without a name.
            get { return "罫線,タイトル行,明細行,小計,,,,合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// MainForm
        /// </summary>
        public new MainForm MainForm
        {
            // Hides the base property with a version typed as this report's MainForm, so
            // ShowCondition and Close can be called directly.
            get { return (MainForm)(base.MainForm); }
        }

        /// <summary>
        /// When false, cancelling the condition dialog, or cancelling an Excel-category output,
        /// closes the main form. Load and ShowOutputConditionDialog both reset it to false.
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// Within this class, only ExecuteOutputAsync assigns this, and only on a successful
        /// non-empty fetch. ExecuteOutput then passes it to BeginPrintEstimateModal.
        /// </summary>
        public List<BEInputMIT> DataList { get; set; }

        /// <summary>
        /// 見積書送信者名（社名）
        /// </summary>
        public BESyameiDetail SenderName { get; set; }
        /// <summary>
        /// 見積書帳票レイアウトのリスト
        /// </summary>
        public List<BERAY> FormatList { get; set; }
        /// <summary>
        /// 区分のリスト（領域ユーザー）
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }
        /// <summary>
        /// 言語情報のプロパティ
        /// </summary>
        public BEEstimateCondition EstimateCondition { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">IContainer</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            //項目選択ダイアログ
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
            //条件ダイアログ
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion

        #region Loadイベント処理

        /// <summary>
        /// ロード時に呼び出されます。
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The base load runs first, and its result is returned unchanged, even though the
            // header, the test-print handler and UseMainForm below are set whatever that result
            // is.
            bool result = base.Load();

            //帳票ヘッダ情報にプロパティを紐付ける。
            this.DocumentHeader.CompanyName = this.SysInfo.CompanyName;
            // The document header takes its company name and era mode from the system info loaded
            // by the base class.
            this.DocumentHeader.KoyomiMode = this.SysInfo.Nengo;
            //印刷設定ダイアログのテスト印刷イベント
            base.PrintSettingsDialog.TestPrint += printDialog_TestPrint;
            //メインフォーム使用
            this.UseMainForm = false;
            return result;
        }

        /// <summary>
        /// 帳票出力条件の初期化
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeConditionData()
        {
            // If the base initialization fails, none of the lookups below are made, and
            // FormatList, SenderName, EstimateCondition and UserList keep their previous values.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            //見積書帳票レイアウトの取得
            FormatList = CPRAYMFactory.Create().Find(
                CallerId,
                new BERAYCondition()
                {
                    OrderBy = BERAYCondition.OrderByType.ray_cod,
                    OrderByDirection = false,
                    ray_flid = 0,
                    ray_flidOperator = WhereQueryOperator.Equal
                }).Target;

            // 見積書送信者名（社名）の取得
            BESyameiCondition syameiCondition = new BESyameiCondition();
            syameiCondition.Type = BESyameiCondition.SyameiType.Mitsumorisyo;
            // The sender lookup is filtered with the Mitsumorisyo type, and only the Mitsumorisyo
            // member of the returned target is kept.
            SenderName = CPC1200Factory.Create().Find(CallerId, syameiCondition).Target.Mitsumorisyo;
            //言語情報の取得
            EstimateCondition = CreateEstimateCondition(CPEstimateFactory.Create().LoadPelrinixApp(CallerId).Target)[0];
            //領域ユーザーの取得
            BEAreaUserCondition condition = new BEAreaUserCondition();
            // Users are fetched in UserId order. The Sort call below then reorders them in place,
            // so the final order comes from AreaUserNameCompare using the call receiver's
            // collation.
            condition.OrderBy = BEAreaUserCondition.OrderByType.UserId;
            condition.OrderByDirection = false;
            UserList = CPAreaUserFactory.Create().Find(CallerId, condition).Target;
            UserList.Sort(new AreaUserNameCompare(this.ClientInfo.CallReceiver.Collation));

            // Returns true only after every lookup has been assigned.
            return true;
        }

        /// <summary>
        /// BEEstimateConditionLoadメソッドの呼び出し用
        /// </summary>
        /// <param name="amcCollection"></param>
        /// <returns></returns>
        private List<BEEstimateCondition> CreateEstimateCondition(List<BEAMC> amcCollection)
        {
            // InitializeConditionData keeps only element [0] of this list, so LoadPelrinixApp is
            // expected to return at least one BEAMC.
            List<BEEstimateCondition> estimateCondition = new List<BEEstimateCondition>();
            // Builds one BEEstimateCondition per BEAMC, initialized from it, in the same order as
            // the input list.
            for (int i = 0; i < amcCollection.Count; i++)
            {
                BEEstimateCondition condition = new BEEstimateCondition();
                condition.Initialize(amcCollection[i]);
                estimateCondition.Add(condition);
            }
            return estimateCondition;
        }

        /// <summary>
        /// AMCを下記のビジネスエンティティーにロードします
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // These report settings go through CPH2200, while the estimate language settings in
            // EstimateCondition are loaded and saved through CPEstimate, so the two are stored
            // separately.
            return CPH2200Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// AMCを下記のビジネスエンティティーを保存します。
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // The saving counterpart of GetAMC, called with the same CallerId.
            CPH2200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 終了時の条件保存処理（処理なし）
        /// </summary>
        protected override void SaveConditionOnClosing()
        {

        }
        #endregion

        /// <summary>
        /// SaveConditionOnClosing is empty, so this is where the estimate settings are saved.
        /// EstimateCondition is wrapped in a one-item list and saved before the base closing runs,
        /// which means InitializeConditionData must have set it.
        /// </summary>
        public override bool Closing()
        {
            //言語情報の保存
            List<BEAMC> eAMC = new List<BEAMC>();
            eAMC.Add(EstimateCondition.GetBEAMC());
            CPEstimateFactory.Create().SavePelrinixApp(CallerId, eAMC);
            return base.Closing();
        }

        #region 帳票出力条件設定及び帳票出力

        /// <summary>
        /// 帳票出力条件設定画面を表示します。
        /// </summary>
        /// <param name="parent">親フォーム</param>
        public override void ShowConditionDialog(Form parent)
        {
            // Modal: nothing below runs until the dialog closes.
            DialogResult result = this.ConditionDialog.ShowDialog(parent);

            if (result == DialogResult.OK)
            {
                //設定完了時
                this.MainForm.ShowCondition();
                // On OK, the condition is shown on the main form before the view is built, so the
                // form reflects the same condition used for display.
                this.DisplayView(parent);
            }
            else if (result == DialogResult.Cancel)
            {
                //キャンセル時
                if (!this.UseMainForm)
                {
                    // The main form closes only when UseMainForm is false. A dialog result other
                    // than OK or Cancel does nothing.
                    this.MainForm.Close();
                }
            }
        }

        /// <summary>
        /// 出力条件のダイアログを表示します。
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="type"></param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // Decided before UseMainForm is reset below, so that it records whether the form was
            // in use on entry.
            Boolean showClose = false;
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.ExcelOutput)
            {
                if (!UseMainForm)
                {
                    showClose = true;
                }

                //EXCEL出力、書式無し時はここで閉じないので個別の対応
                UseMainForm = false;
                // For the Excel category, the output and print conditions are rebuilt from the
                // current PrintType before the base dialog opens. Other categories do not rebuild
                // them here.
                SetCondition();
            }

            base.ShowOutputConditionDialog(parent, type);

            // Closes the main form only when the Excel category was entered with UseMainForm false
            // and the base dialog reports the output as cancelled.
            if (showClose && this.OutputCancel)
            {
                this.MainForm.Close();
            }
        }

        /// <summary>
        /// 抽出キー単票IDのリストを作成し、返します。
        /// </summary>
        /// <returns>抽出キー単票IDのリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This report has no single-sheet extraction keys, so the list is empty, as are the
            // continuous, summary and output-range lists below.
            List<KomokuID> key1IDList = new List<KomokuID>();

            return key1IDList;
        }

        /// <summary>
        /// 抽出キー連票IDのリストを作成し、返します。
        /// </summary>
        /// <returns>抽出キー連票IDのリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> key2IDList = new List<KomokuID>();

            return key2IDList;
        }

        /// <summary>
        /// 抽出キー集計IDのリストを作成し, 返します。
        /// </summary>
        /// <returns>抽出キー集計IDのリスト</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲IDのリストを作成し、返します。
        /// </summary>
        /// <returns>出力範囲IDのリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> outputRangeIDList = new List<KomokuID>();

            return outputRangeIDList;
        }

        /// <summary>
        /// 項目列のリストを作成し、返します。
        /// </summary>
        /// <returns>項目列のリスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            List<KomokuItem> komokuColumnList = new List<KomokuItem>();

            // Fifteen columns, in the order they are added, starting with the output-target flag.
            komokuColumnList.Add(new KomokuItem("IsOutput"));               //出力対象
            komokuColumnList.Add(new KomokuItem("Mitsumoribi"));            //見積日
            komokuColumnList.Add(new KomokuItem("MitsumoriNo"));            //見積番号
            komokuColumnList.Add(new KomokuItem("TokuisakiCode"));          //得意先コード
            komokuColumnList.Add(new KomokuItem("TokuisakiMei1"));          //得意先名称
            komokuColumnList.Add(new KomokuItem("TokuisakiMei2"));          //得意先名称２
            komokuColumnList.Add(new KomokuItem("Yokenmei"));               //用件
            komokuColumnList.Add(new KomokuItem("Kingaku"));                //見積金額
            komokuColumnList.Add(new KomokuItem("UchiSyohizei"));           //内消費税
            komokuColumnList.Add(new KomokuItem("SenpoTantousyaMei"));      //先方担当者名
            komokuColumnList.Add(new KomokuItem("Keisyo"));                 //敬称
            komokuColumnList.Add(new KomokuItem("Tel"));                    //TEL
            komokuColumnList.Add(new KomokuItem("YubinBango"));             //郵便番号
            komokuColumnList.Add(new KomokuItem("Jyusyo1"));                //住所１
            komokuColumnList.Add(new KomokuItem("Jyusyo2"));                //住所２

            return komokuColumnList;
        }

        /// <summary>
        /// 帳票用に入力伝票を取得する時の条件を返す
        /// </summary>
        private BEInputCondition SetInputCondition()
        {
            BEInputCondition condition = new BEInputCondition();
            // Asks for master data to be included with each slip.
            condition.IsWithMaster = OnOffType.On;

            // IntDate.Empty means the bound is not set. Both bounds give Between on [from, to],
            // only From gives More, only To gives Less, and no bound gives no date filter.
            if (CurrentCondition.MitsumoribiFrom != IntDate.Empty && CurrentCondition.MitsumoribiTo != IntDate.Empty)
            {
                condition.DenpyoHizukeCollection.Add(CurrentCondition.MitsumoribiFrom);
                condition.DenpyoHizukeCollection.Add(CurrentCondition.MitsumoribiTo);
                condition.DenpyoHizukeOperator = WhereQueryOperator.Between;
            }
            else if (CurrentCondition.MitsumoribiFrom != IntDate.Empty)
            {
                condition.DenpyoHizuke = CurrentCondition.MitsumoribiFrom;
                condition.DenpyoHizukeOperator = WhereQueryOperator.More;
            }
            else if (CurrentCondition.MitsumoribiTo != IntDate.Empty)
            {
                condition.DenpyoHizuke = CurrentCondition.MitsumoribiTo;
                condition.DenpyoHizukeOperator = WhereQueryOperator.Less;
            }

            // Zero means the bound is not set, following the same pattern as the dates. For
            // example, DennoFrom 100 with DennoTo 0 sets DenpyoNo 100 with More.
            if (CurrentCondition.DennoFrom != 0 && CurrentCondition.DennoTo != 0)
            {
                condition.DenpyoNoCollection.Add(CurrentCondition.DennoFrom);
                condition.DenpyoNoCollection.Add(CurrentCondition.DennoTo);
                condition.DenpyoNoOperator = WhereQueryOperator.Between;
            }
            else if (CurrentCondition.DennoFrom != 0)
            {
                condition.DenpyoNo = CurrentCondition.DennoFrom;
                condition.DenpyoNoOperator = WhereQueryOperator.More;
            }
            else if (CurrentCondition.DennoTo != 0)
            {
                condition.DenpyoNo = CurrentCondition.DennoTo;
                condition.DenpyoNoOperator = WhereQueryOperator.Less;
            }

            // Collects up to twelve customer codes, skipping null or empty ones without removing
            // duplicates. The In filter is added only when at least one code remains.
            List<string> tokuisakiKobetsu = new List<string>();
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu1))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu1); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu2))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu2); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu3))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu3); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu4))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu4); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu5))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu5); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu6))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu6); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu7))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu7); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu8))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu8); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu9))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu9); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu10))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu10); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu11))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu11); }
            if (!PelrinixStringTool.IsNullOrEmpty(CurrentCondition.TokuisakiKobetsu12))
            { tokuisakiKobetsu.Add(CurrentCondition.TokuisakiKobetsu12); }
            if (tokuisakiKobetsu.Count != 0)
            {
                condition.TorihikisakiCodeCollection.AddRange(tokuisakiKobetsu);
                condition.TorihikisakiCodeOperator = WhereQueryOperator.In;
            }

            //入力日 インデックスを効かせるため日付型にして, 指定された終了データがある場合は, 
            //インクリメントして時間指定 (現状は00～00なので, 最終比較対象をインクリメントする)
            DateTime dt = new DateTime();
            // Moves the end to the last second of the InputTo day: the day plus one day, minus one
            // second, gives 23:59:59 of that day, so entries made at any time that day still
            // match. If InputTo is empty, dt keeps its default value, but it is used only in
            // branches that require InputTo.
            if (CurrentCondition.InputTo != IntDate.Empty)
            {
                dt = CurrentCondition.InputTo;
                dt = dt.AddDays(1);
                dt = dt.AddSeconds(-1);
            }

            if (CurrentCondition.InputFrom != IntDate.Empty && CurrentCondition.InputTo != IntDate.Empty)
            {
                // The upper bound is the adjusted dt, not InputTo itself.
                condition.NyuryokuHizukeCollection.Add(CurrentCondition.InputFrom);
                condition.NyuryokuHizukeCollection.Add(dt);
                condition.NyuryokuHizukeOperator = WhereQueryOperator.Between;
            }
            else if (CurrentCondition.InputFrom != IntDate.Empty)
            {
                condition.NyuryokuHizuke = CurrentCondition.InputFrom;
                condition.NyuryokuHizukeOperator = WhereQueryOperator.More;
            }
            else if (CurrentCondition.InputTo != IntDate.Empty)
            {
                // Only an upper bound is set, and it is likewise the adjusted end of the InputTo
                // day.
                condition.NyuryokuHizuke = dt;
                condition.NyuryokuHizukeOperator = WhereQueryOperator.Less;
            }
            
            //入力者
            if (CurrentCondition.InputUser != 0)
            {
                // Zero means any user, so no user filter is added.
                condition.NyuryokuUser = CurrentCondition.InputUser;
                condition.NyuryokuUserOperator = WhereQueryOperator.Equal;
            }

            // These fixed settings apply whatever the condition is: history is excluded, results
            // are sorted by slip number in ascending order, and all departments are included.
            condition.IsWithHistory = OnOffType.Off;                            //入出力履歴を含む
            condition.OrderType = BEInputCondition.SearchOrderType.DenpyoNo;    //伝票番号順
            condition.Direction = true;                                         //昇順
            condition.BumonOutputType = BumonOutputType.All;                    //仕様不明、部門出力方法

            return condition;
        }

        /// <summary>
        /// ダイアログから入力を取得して出力条件を構成する
        /// </summary>
        public void SetCondition()
        {
            // SetCondition expects OutputConditionDialog to be a
            // PelrinixSimpleOutputConditionDialog, because simpleDialog is used below without a
            // check.
            var simpleDialog = this.OutputConditionDialog as TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog;
            //出力条件の設定

            //見積書の出力条件を帳票別に取得/生成し、出力条件基礎情報を更新する
            base.OutputCondition = base.ConditionDataFile.GetOutputCondition(CreateProfileName(EstimateCondition.PrintType));
            //出力形式
            base.OutputCondition.PreviewVisible = true;         //プレビュー
            // Of the output formats, only preview and PDF are offered, and text and Excel are
            // hidden.
            base.OutputCondition.PdfVisible = true;             //PDFファイル
            base.OutputCondition.TextFileVisible = false;       //テキストファイル
            base.OutputCondition.ExcelVisible = false;          //Excelファイル
            //共通条件
            base.OutputCondition.CompanyNameEnabled = false;    //会社名
            // Together with the company-name line above, all common header items are disabled for
            // this report.
            base.OutputCondition.OutputDateEnabled = false;     //出力日
            base.OutputCondition.TabularEnabled = false;        //綴じ代
            base.OutputCondition.OutputUserEnabled = false;     //出力者
            base.OutputCondition.PageNumEnabled = false;        //ページ番号
            //色設定
            simpleDialog.ColorMode = true;
            // Uses the same 101 threshold that CreateProfileName uses to pick a FormatN profile.
            // At or above it, the color button is always hidden and the PDF uses the custom font.
            bool neverColor = EstimateCondition.PrintType >= 101;
            simpleDialog.ColorButtonAllwaysHide = neverColor;
            //出力条件を更新したことを出力条件ダイアログにも通知する
            simpleDialog.OutputCondition = base.OutputCondition;


            //プリントコンディションデータの設定
            base.PrintCondition.ProfileSection = CreateProfileName(EstimateCondition.PrintType) + "_PrintCondition";
            //正式印刷の使用
            base.PrintCondition.UseFormalPrinterSettings = !(EstimateCondition.PrintType == (short)BEEstimate.PrintType.MEI_HYOJI);
            //印刷条件からデータを読込み
            base.PrintCondition.LoadPrintCondition(true);
            //各値の変動                                        
            base.PrintCondition.UseRowHeightGradation = false;   //行高さ
            // Together with the row-height line above, these overrides come after
            // LoadPrintCondition, so they replace whatever the profile had stored for the
            // gradation settings.
            base.PrintCondition.UseColoumnWidthGradation = false;//列高さ
            base.PrintCondition.UseFontGradation = false;        //フォントサイズ
            //PDF作成特有のカスタムフォント使用
            base.PrintCondition.PdfCondition.UseCustomFont = neverColor;

            //更新した印刷条件データをダイアログに設定
            base.PrintSettingsDialog.PrintCondition = base.PrintCondition;
            // printDialog_TestPrint sets the same flag again after a test print.
            base.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.RowHeight;
            // The PDF settings dialog is given the same base.PrintCondition as the print settings
            // dialog.
            base.PdfSettingsDialog.PrintCondition = base.PrintCondition;
        }

        /// <summary>
        /// 帳票条件のプロファイル名を組み立てて返す
        /// 形式：　見積書_[BEEstimatePrintTyple], ...
        /// 注意：　条件設定情報ファイルの設定名称と、
        ///         出力条件ファイルのセクション名を解析するので、
        ///         印刷条件ファイルのセクション名も、これに沿っていること
        /// </summary>
        /// <param name="printType">BEEstimate.BEEstimatePrintType</param>
        /// <returns>string</returns>
        private string CreateProfileName(short printType)
        {
            // A printType of 103 gives "Format2", and so "Estimate_Format2". Below 101, the enum
            // name is used. The print condition section appends "_PrintCondition" to the returned
            // name.
            string MEI_HYOJI = string.Empty;
            if (printType >= 101)
            {
                MEI_HYOJI = "Format" + (printType - 101).ToString();
            }
            else
            {
                // For a value that is not a defined enum member, ToString gives the number itself,
                // for example 50 gives "Estimate_50".
                MEI_HYOJI = ((BEEstimate.PrintType)printType).ToString();
            }

            return "Estimate_" + MEI_HYOJI;
        }

        /// <summary>
        /// 支払取引先コードを指定して得意先情報をすべて取得して返す
        /// </summary>
        /// <param name="tokuisakiCode"></param>
        /// <returns></returns>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(string tokuisakiCode)
        {

            // Matches one customer code exactly, uses master department output, and turns off
            // every optional join listed below.
            BEMasterTmsCondition condition = new BEMasterTmsCondition();
            condition.TorihikisakiCode = tokuisakiCode;
            condition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;
            condition.BumonOutputType = BumonOutputType.Master;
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

            // The proxy is created directly rather than through a factory, and its result,
            // including an error status, is returned as is.
            return new CPH1500().Find(CallerId, condition);
        }

        /// <summary>
        /// ReportWorkerState 設定処理
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH2200Condition condition, TORMETO.Pelrinix.ClTools.OutputConditionEx outputCondition)
        {
            // Returns the typed state that the DisplayViewState property casts to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 見積伝票を取得します。
        /// </summary>
        /// <returns>帳票出力処理結果。</returns>
        protected override BusinessResult CalculateOutput(BEH2200Condition condition)
        {
            BEInputCondition inputCondition = new BEInputCondition();

            // The filter is built from CurrentCondition through SetInputCondition, the same
            // builder that ExecuteOutputAsync uses.
            inputCondition = SetInputCondition();


            // Runs the same query as ExecuteOutputAsync, so the view and the printed output select
            // the same slips.
            return CPH2100Factory.Create().Find(this.CallerId, inputCondition);
        }
        /// <summary>
        /// 見積書ビューにデータを設定します。
        /// </summary>
        /// <param name="view">対象ビュー。</param>
        /// <param name="resultBase">取得結果。</param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            //見積書計算処理業務エンティティの実行結果
            BusinessEntityResult<List<BEInputMIT>> result = resultBase as BusinessEntityResult<List<BEInputMIT>>;

            // The list is cleared and then refilled, so showing the view again replaces the
            // previous results instead of adding to them.
            ViewDocument document = (ViewDocument)view;

            document.H2200Result.Clear();
            document.H2200Result.AddRange(result.Target);
        }

        /// <summary>
        /// 表示ビューを表示します。
        /// </summary>
        /// <param name="state"></param>
        protected override void DisplayViewWorker(object state)
        {
            // Only delegates, so the display behaviour comes entirely from the base class.
            base.DisplayViewWorker(state);
        }

        /// <summary>
        /// 帳票出力を実行します。
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="methodType"></param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            //出力条件をファイルに保存
            base.ConditionDataFile.SetOutputCondition(base.OutputCondition, this.CreateProfileName(EstimateCondition.PrintType));
            //見積書出力に引き渡す値の設定
            EstimateCondition.SysInfo = CurrentCondition.SysInfo;
            // These values are set on the shared EstimateCondition before OutputEstimate is
            // constructed from it. printDialog_TestPrint sets the same three values.
            EstimateCondition.MitsumorisyoSyamei = SenderName;
            EstimateCondition.ProgramKey = CallerId;
            //見積書出力処理
            OutputStatement.OutputEstimate output = new OutputStatement.OutputEstimate(parent, ClientInfo,
                EstimateCondition, this.OutputConditionDialog.DocumentHeader, PrintSettingsDialog);

            //電子文書アップロード情報を設定
            output.EDocUploadDataArea = EDocUploadDataArea;
            // Passes the electronic document upload area, settings and integrator on to the
            // estimate output.
            output.EDocUploadSetting = EDocUploadSetting;
            output.EDocIntegrator = EDocIntegrator;

            // The formal print dialog appears only for print preview, only when the print type is
            // not MEI_HYOJI, and only when StartUpFormalSetting is on.
            if (methodType == OutputMethodType.PrintPreview &&
                EstimateCondition.PrintType != (short)BEEstimate.PrintType.MEI_HYOJI &&
                PrintSettingsDialog.PrintCondition.StartUpFormalSetting)
            {
                if (!output.ShowFormalPrintDialog(OutputStatement.OutputEstimate.FormalPrintDialogType.鑑印のみ))
                {
                    // A false result from the dialog stops the output before any data is fetched.
                    return;
                }
            }

            // 見積書帳票出力の場合は、処理中ダイアログを表示
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.FrmOutput)
            {
                // For FrmOutput, the slips are fetched in ExecuteOutputAsync under a modal wait
                // dialog with a marquee bar. The same state object is handed over as ExecuteState
                // and read again after ShowDialog returns.
                WaitDialog asyncDialog = new WaitDialog();
                DataFindWorkerState state = new DataFindWorkerState();
                asyncDialog.Tag = methodType;
                asyncDialog.ProgressBarVisible = true;
                asyncDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                asyncDialog.ExecuteState = state;
                asyncDialog.Callback = ExecuteOutputAsync;
                asyncDialog.ShowDialog(parent);

                // Cancellation, or a fetch with no data or an error, returns without printing. Any
                // message has already been set on the wait context.
                if (state.Cancel)
                {
                    return;
                }
                if (!state.IsExistData)
                {
                    return;
                }
            }
            // For other categories, DataList is not fetched here and holds whatever value it was
            // last given.
            output.BeginPrintEstimateModal(methodType, DataList, true, EstimateCondition.SysInfo.ZeiritsuUchiwakeOutputOrder);
        }

        /// <summary>
        /// Handles the test print subscribed in Load. It prepares EstimateCondition as
        /// ExecuteOutput does, uses the print settings dialog as the parent, passes whether the
        /// preview option index is 1, and afterwards sets the formal print flags back to RowHeight.
        /// </summary>
        private void printDialog_TestPrint()
        {
            //見積書出力に引き渡す値の設定
            EstimateCondition.SysInfo = CurrentCondition.SysInfo;
            EstimateCondition.MitsumorisyoSyamei = SenderName;
            EstimateCondition.ProgramKey = CallerId;

            //見積書出力処理
            OutputStatement.OutputEstimate output = new OutputStatement.OutputEstimate(PrintSettingsDialog, 
                ClientInfo, EstimateCondition, this.OutputConditionDialog.DocumentHeader, PrintSettingsDialog);

            //テスト印刷を呼ぶ際に、印刷ステータスを見積書出力に渡す
            output.BeginPrintEstimateTest(this.OutputConditionDialog.OutputMethods[OutputMethodType.PrintPreview].OptionSelectedIndex == 1);

            //位置調整の行寄せのみ無効化する
            PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.RowHeight;
        }

        /// <summary>
        /// 帳票出力の非同期処理です。
        /// </summary>
        /// <param name="context">非同期処理のコンテキスト。</param>
        /// <param name="status">ステータス。</param>
        private void ExecuteOutputAsync(WaitContext context, object status)
        {
            // This is the DataFindWorkerState that ExecuteOutput passed in as ExecuteState.
            DataFindWorkerState state = (DataFindWorkerState)status;
            BusinessEntityResult<List<BEInputMIT>> result = new BusinessEntityResult<List<BEInputMIT>>();

            BEInputCondition condition = new BEInputCondition();

            // Cancellation is checked before the query, after it, and at the end. Each check sets
            // state.Cancel and returns, so that ExecuteOutput skips printing.
            if (context.Cancel)
            {
                state.Cancel = true;
                return;
            }
            condition = SetInputCondition();
            result = CPH2100Factory.Create().Find(this.CallerId, condition);

            if (context.Cancel)
            {
                state.Cancel = true;
                return;
            }

            // An error result shows its message when the wait dialog finishes and marks the run as
            // having no data.
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
                state.IsExistData = false;
            }
            else if (result.Target == null || result.Target.Count == 0)
            {
                // A null or empty list gives an informational message instead of an error, and
                // printing is skipped.
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Information);
                state.IsExistData = false;
            }
            else
            {
                state.IsExistData = true;
                // DataList is replaced only on this path, so a failed or empty fetch leaves the
                // previous list in place.
                DataList = result.Target;
            }

            // A cancellation that arrives after DataList was set still sets Cancel, and
            // ExecuteOutput checks Cancel before IsExistData, so nothing is printed.
            if (context.Cancel)
            {
                state.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 出力ドキュメントを返します。
        /// </summary>
        /// <param name="outputCondition">出力条件。</param>
        /// <returns>出力ドキュメント。</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Returns null, as do the two layout hooks below, since ExecuteOutput prints through
            // OutputEstimate and not through the base output engine.
            return null;    //廃止
        }

        /// <summary>
        /// OUTPUTENGINE用のレイアウトを生成し、返します。
        /// </summary>
        /// <returns>見積印刷用のレイアウト。</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            return null;    //廃止
        }
        protected override OutputDesignLayout GetOutputDesignLayoutExcel() {
            return null;    //廃止
        }

        /// <summary>
        /// 出力処理を実行します。
        /// </summary>
        /// <param name="context">非同期処理のコンテキスト。</param>
        /// <param name="workerState">実行時の情報。</param>
        /// <param name="outputEngine">出力エンジン。</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            //廃止
        }

        /// <summary>
        /// 非出力項目コード一覧を取得します。
        /// </summary>
        /// <returns>非出力の項目コード一覧。</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Returns null rather than an empty list for the invisible item codes.
            return null;
        }
        #endregion
    }
}
