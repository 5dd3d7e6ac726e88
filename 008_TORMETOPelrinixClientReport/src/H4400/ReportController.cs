/*
 * Drives the delivery-slip report. On Load it sets up a hub slip controller and reads the H4100
 * e-document upload setting. InitializeConditionData then fetches the margin groups, formats,
 * sender details, saved delivery condition and user list that later steps read. A print type below
 * 1000 names one slip layout; a larger value picks a margin group whose layouts are issued one
 * after another, using DeliveryCondition.ActivePrintTypeIndex as a shared cursor that
 * SetCondition, the output overrides and ExecuteOutput advance and reset to 0. SetInputCondition
 * turns the on-screen condition into the sales-slip search used by CalculateOutput,
 * ExecuteOutputAsync and the RequireSlip handler. ExecuteOutput then hands DataList and
 * DeliveryCondition to OutputDelivery for print, PDF or delivery output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.ClientProxy;
using BEAreaUser = TORMETO.Acc.BusinessEntity.BEAreaUser;
using BEAreaUserCondition = TORMETO.Acc.BusinessEntity.BEAreaUserCondition;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.OutputStatement;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 納品書発行クラス。
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BEH4400Condition>
    {
        #region プロパティ

        /// <summary>
        /// Public field holding a value of the IsConveni enum declared at the end of this class.
        /// </summary>
        public IsConveni SelectedConveni;

        /// <summary>
        /// Created in the constructor as a ConvenienceDialogEx; PelrinixConveniDialog returns this
        /// same instance.
        /// </summary>
        public PelrinixConvenienceDialog m_ConveniDialog;

        /// <summary>
        /// Created in InitializeHubTranSlip during Load and null before that. Only
        /// PrepareOutputCondition checks it for null, so the other members that use it rely on Load
        /// having run first.
        /// </summary>
        private HubTranSlipDeliverySlipDeliveryController m_TranSlipDeliveryController;

        /// <summary>
        /// Filled by LoadH4100EdocSetting. It stays null when no H4100 row exists, and
        /// ExecuteOutput then leaves the report's own upload setting untouched.
        /// </summary>
        private BEEDocUploadSetting m_H4100EDocUploadSetting;

        /// <summary>
        /// 表示用の出力状態を取得、設定するプロパティ。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // Hides the base property behind the nested OutputWorkerState type; the cast expects
            // the state built by CreateDisplayViewState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        override public string ColorItemName
        {
            // Comma-separated color item names with blank entries between some commas; each blank
            // keeps its slot, so removing a comma shifts every later name to another position.
            get { return "罫線,タイトル行,明細行,小計,,,,合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// 帳票制御部が持つメインフォーム取得プロパティ。
        /// </summary>
        public new MainForm MainForm
        {
            // Casts the base form to this report's MainForm type, which the constructor takes as
            // its first argument.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// メインフォームを使用するか取得、設定するプロパティ。
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// 印刷データ取得プロパティ。
        /// </summary>
        public List<BEInputSYK> DataList { get; set; }

        /// <summary>
        /// 納品書記載情報取得プロパティ。
        /// </summary>
        public List<BESyameiDetail> SenderList { get; set; }

        /// <summary>
        /// 納品書余白取得プロパティ
        /// </summary>
        public List<BEMasterYoshiGroup> YoshiGroupList { get; set; }

        /// <summary>
        /// フォーマット取得プロパティ
        /// </summary>
        public List<BERAY> FormatList { get; set; }
        
        /// <summary>
        /// 担当者取得プロパティ
        /// </summary>
        public List<BEAreaUser> UserList { get; set; }
        
        /// <summary>
        /// 納品書発行用の印刷条件を取得・設定するプロパティ。
        /// </summary>
        public BEDeliveryCondition DeliveryCondition { get; set; }

        /// <summary>
        /// コンビニエンス設定ダイアログを取得するプロパティ。
        /// </summary>
        public PelrinixConvenienceDialog PelrinixConveniDialog
        {
            get { return m_ConveniDialog; }
        }

        #endregion

        #region メソッド

        #region 🔶外部公開メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="mainForm">帳票制御部が持つメインフォーム</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The item selection and condition dialogs go into base fields, the convenience dialog
            // into this class's m_ConveniDialog; each one receives this controller.
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ConveniDialog = new ConvenienceDialogEx(this);

        }

        /// <summary>
        /// ロード時処理。
        /// </summary>
        public override bool Load()
        {
            // The base result is kept, but it is only returned once both the hub slip setup and
            // the H4100 setting below succeed; if either fails, Load returns false whatever the
            // base said.
            bool ret = base.Load();

            // 帳票制御部メンバーの設定
            this.DocumentHeader.CompanyName = SysInfo.CompanyName;
            this.DocumentHeader.KoyomiMode = SysInfo.Nengo;
            // Hooks the test-print action of the print settings dialog to printDialog_TestPrint,
            // which issues a test slip with the current DeliveryCondition.
            this.PrintSettingsDialog.TestPrint += this.printDialog_TestPrint;
            // Starts with UseMainForm off, so cancelling the condition dialog in
            // ShowConditionDialog closes the main form.
            UseMainForm = false;
            
            // Short-circuit order matters: the H4100 setting is only read after the hub slip
            // controller loaded, and each helper has already shown its own error box before
            // returning false.
            if (!InitializeHubTranSlip() || !LoadH4100EdocSetting())
            {
                return false;
            }

            return ret;
        }

        /// <summary>
        /// CSVこだわり得意先伝票を初期化します。
        /// </summary>
        /// <returns></returns>
        private bool InitializeHubTranSlip()
        {
            // RequireSlip is subscribed right after construction, so the handler is in place
            // before LoadHubSetting or any later call on the controller.
            this.m_TranSlipDeliveryController =
              new HubTranSlipDeliverySlipDeliveryController(this.ClientInfo, this.SysInfo, this.MainForm, false);
            this.m_TranSlipDeliveryController.RequireSlip += this.TranSlipDeliveryController_RequireSlip;

            // LoadHubSetting is called through the HubTranSlipDeliveryControllerBase type; an
            // Error status shows the business error box and makes Load fail.
            var result = ((HubTranSlipDeliveryControllerBase)this.m_TranSlipDeliveryController).LoadHubSetting();
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result);
                return false;
            }
            return true;

        }

        /// <summary>
        /// H4100伝票の電子保存設定を取得します。
        /// </summary>
        private bool LoadH4100EdocSetting()
        {
            // Looks up the upload settings stored under program id H4100 with this report's caller
            // id.
            var result = CPEDocUploadSettingFactory.Create().Find(this.ClientInfo.CallerId, new BEEDocUploadSettingCondition(){ ProgramId = "H4100" });
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }

            // SingleOrDefault gives null when nothing matches and throws if more than one setting
            // comes back, so at most one H4100 row is expected.
            this.m_H4100EDocUploadSetting = result.Target.SingleOrDefault();
            return true;
        }

        /// <summary>
        /// ●設計書１－１①
        /// 抽出条件を取得する。
        /// </summary>
        /// <returns>取得処理の結果</returns>
        protected override bool InitializeConditionData()
        {
            if (!base.InitializeConditionData())
            {
                return false;
            }
            //③帳票設定マスタ の余白設定一覧を取得する。
            this.YoshiGroupList =
                CPH1700Factory.Create().Find(this.CallerId, new BEMasterYoshiGroupCondition()
                {
                    YoshiType = YoshiGroupType.Nohinryosyuusyo,
                    Order = BEMasterYoshiGroupCondition.OrderType.CodeAsc,
                    IsWithYobiKomoku = TORMETO.Pelrinix.BusinessEntity.OnOffType.Off
                }).Target;
            //⑤フォーマット一覧を取得する。
            this.FormatList =
                CPRAYNFactory.Create().Find(this.CallerId, new BERAYCondition()
                {
                    OrderBy = BERAYCondition.OrderByType.Ray_Flid,
                    OrderByDirection = false,
                    ray_flid = (short)0,
                    ray_flidOperator = WhereQueryOperator.Equal
                }).Target;

            // The sender list is the Nohinsyo part of the NohinKikaku company-name lookup;
            // ExecuteOutput and printDialog_TestPrint copy it into
            // DeliveryCondition.NohinsyoSyamei.
            BESyameiCondition condition = new BESyameiCondition();
            condition.Type = BESyameiCondition.SyameiType.NohinKikaku;
            this.SenderList = CPC1200Factory.Create().Find(this.CallerId, condition).Target.Nohinsyo;

            // 納品書発行情報を取得
            this.DeliveryCondition = this.CreateDeliveryCondition(
                CPDeliveryFactory.Create().LoadPelrinixApp(this.CallerId).Target)[0];

            // Must run after both YoshiGroupList and DeliveryCondition are assigned, since
            // SetPrintType writes into DeliveryCondition and searches the margin groups.
            this.SetPrintType(this.CurrentCondition.PrintTypeOutput); // ⑫印刷区分からシリーズ余白区分を導出する。

            //⑭担当者一覧を取得する。
            this.UserList =
                CPAreaUserFactory.Create().Find(this.CallerId, new BEAreaUserCondition()
                {
                    OrderBy = BEAreaUserCondition.OrderByType.UserId,
                    OrderByDirection = false,
                }).Target;
            // Re-sorts the users, which the query returned in user-id order, by name using the
            // caller receiver's collation through AreaUserNameCompare.
            this.UserList.Sort(new AreaUserNameCompare(this.ClientInfo.CallReceiver.Collation));

            // コンビニエンス取得
            if (this.SysInfo.Convenikit == OnOffType.On)
            {
                // Convenience-store conditions are loaded only when the system's Convenikit flag
                // is On; otherwise ConveniCondition keeps what DeliveryCondition was initialized
                // with.
                this.DeliveryCondition.ConveniCondition =
                    CPC1100Factory.Create().Get(this.CallerId).Target;
            }


            return true;
        }
        /// <summary>
        /// printTypeから納品書余白区分、ユーザーリスト、印刷タイプを取得するメソッド
        /// </summary>
        /// <param name="id"></param>
        internal void SetPrintType(short id)
        {
            // Every call resets the type, creates an empty collection and sets index 0, so a new
            // selection never keeps cursor state from an earlier series run.
            this.DeliveryCondition.PrintType = id;
            this.DeliveryCondition.PrintTypeCollection = new List<short>();
            this.DeliveryCondition.ActivePrintTypeIndex = 0;

            // Values under 1000 are single layouts and keep the empty collection; with no
            // YoshiGroupList the raw id also stays as PrintType, with no series resolved.
            if ((id < 1000) || (this.YoshiGroupList == null))
            {
                return;
            }

            // シリーズ余白情報を取得する
            BEMasterYoshiGroup ymg = this.YoshiGroupList.Find(ymg1 => ymg1.YoshiGroupCode == (short)(id - 1000));
            // An unknown group code falls back to PrintType 1 and leaves the collection empty.
            if (ymg == null)
            {
                // みつからなかった場合、品名で出力する
                this.DeliveryCondition.PrintType = 1;

                return;
            }

            // ToList builds a new List, so the RemoveAll below changes only DeliveryCondition's
            // list and not the group's own collection.
            this.DeliveryCondition.PrintTypeCollection = ymg.GetYoshiCollection(false).ToList();

            // 1(品名で出力する)は余白しない
            this.DeliveryCondition.PrintTypeCollection.RemoveAll(yosi => yosi <= 1);
        }

        /// <summary>
        /// 納品書発行情報を生成する
        /// </summary>
        /// <param name="amcCollection"></param>
        /// <returns></returns>
        private List<BEDeliveryCondition> CreateDeliveryCondition(List<BEAMC> amcCollection)
        {
            // Builds one BEDeliveryCondition per stored BEAMC entry, in input order.
            // InitializeConditionData uses only element 0, so it needs at least one stored entry.
            List<BEDeliveryCondition> list = new List<BEDeliveryCondition>();

            for (int i = 0; i < amcCollection.Count; ++i)
            {
                BEDeliveryCondition tmp = new BEDeliveryCondition();
                tmp.Initialize(amcCollection[i]);

                list.Add(tmp);
            }

            return list;
        }

        /// <summary>
        /// 抽出条件等をシリアライズして取得する
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads saved condition entries through the H4400 proxy. The delivery settings read in
            // InitializeConditionData and written in Closing go through CPDeliveryFactory instead.
            return CPH4400Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 抽出条件等をデシリアライズして保存する
        /// </summary>
        /// <param name="amc"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Persists the condition entries for this caller id through the same H4400 proxy that
            // GetAMC reads from.
            CPH4400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// ファイルをクローズ時に、条件を保存するメソッド
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
        }

        /// <summary>
        /// 帳票との接続を解除するメソッド
        /// </summary>
        public override bool Closing()
        {
            
            // Saves the delivery condition as a single-entry list before the base closing runs,
            // matching the first entry that InitializeConditionData reads back through
            // LoadPelrinixApp.
            List<BEAMC> condition = new List<BEAMC>();
            condition.Add(this.DeliveryCondition.GetBEAMC());
            CPDeliveryFactory.Create().SavePelrinixApp(this.CallerId, condition);
            
            return base.Closing();
        }

        /// <summary>
        /// 各印刷フォームの抽出条件ダイアログを表示する
        /// </summary>
        /// <param name="parent"></param>
        public override void ShowConditionDialog(Form parent)
        {
            this.ConditionDialog.Icon = this.MainForm.Icon;
            this.ConditionDialog.ShowIcon = false;
            // The dialog is modal; only OK and Cancel are acted on, and any other result leaves
            // the main form as it is.
            DialogResult result = this.ConditionDialog.ShowDialog(parent);

            // 抽出条件が表示された状態かチェック
            if (result == DialogResult.OK)
            {
                // On OK the main form shows the condition and the report view is rebuilt for it
                // through DisplayView.
                this.MainForm.ShowCondition();
                this.DisplayView(parent);
            }
            else if (result == DialogResult.Cancel && !this.UseMainForm)
            {
                // Cancel closes the main form only while UseMainForm is false; Load sets it to
                // false, and ShowOutputConditionDialog sets it to false again for the Basic
                // category.
                this.MainForm.Close();
            }
        }

        /// <summary>
        /// 発行条件ダイアログを表示する
        /// </summary>
        /// <param name="parent"></param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // SetCondition runs first, so the dialog opens with the profile, titles and visible
            // methods of the active print type.
            this.SetCondition();
            //印刷抽出条件を呼び出して設定する
            //帳票共通項目の設定を行う。
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Basic)
            {
                this.UseMainForm = false;
            }
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// 通常の出力を行うメソッド
        /// </summary>
        /// <param name="parent"></param>
        public override void PrintNormal(Form parent)
        {
            // Single layouts (below 1000) print straight through the base; the rest of the method
            // handles one step of a series.
            if (this.CurrentCondition.PrintTypeOutput < 1000)
            {
                base.PrintNormal(parent);
                return;
            }

            // The save happens before the index moves, because CreateProfileName targets the
            // current type and would point at the next type after the increment.
            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.DeliveryCondition.ActivePrintType)); // 処理前に設定を保存しておく
            // After the increment, an active type above 1 means another layout remains, so the
            // output condition dialog is reopened for it with Print passed as the method.
            // Otherwise the cursor goes back to the first layout, SetCondition reloads its profile
            // and the base prints.
            this.DeliveryCondition.ActivePrintTypeIndex++;

            if (this.DeliveryCondition.ActivePrintType > 1)
            {
                this.ShowOutputConditionDialog(parent, OutputMethodType.Print); // 発行条件ダイアログを出す
            }
            else
            {
                this.DeliveryCondition.ActivePrintTypeIndex = 0;
                this.SetCondition();
                base.PrintNormal(parent);
            }

            // On every path the cursor ends at 0, so the next output starts from the first layout.
            this.DeliveryCondition.ActivePrintTypeIndex = 0;
        }

        /// <summary>
        /// PDF作成を行うメソッド
        /// </summary>
        /// <param name="parent"></param>
        public override void CreatePdfFile(Form parent)
        {
            // Follows the same series stepping as PrintNormal, but passes CreatePdf to the dialog
            // and ends in the base PDF creation.
            if (this.CurrentCondition.PrintTypeOutput < 1000)
            {
                base.CreatePdfFile(parent);
                return;
            }

            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.DeliveryCondition.ActivePrintType)); // 処理前に設定を保存しておく
            this.DeliveryCondition.ActivePrintTypeIndex++;

            if (this.DeliveryCondition.ActivePrintType > 1)
            {
                this.ShowOutputConditionDialog(parent, OutputMethodType.CreatePdf); // 発行条件ダイアログを出す
            }
            else
            {
                this.DeliveryCondition.ActivePrintTypeIndex = 0;
                this.SetCondition();
                base.CreatePdfFile(parent);
            }

            this.DeliveryCondition.ActivePrintTypeIndex = 0;
        }

        /// <summary>
        /// 分割PDF作成を行うメソッド
        /// </summary>
        /// <param name="parent"></param>
        public override void CreateSplitPdfFile(Form parent)
        {
            // Follows the same series stepping as PrintNormal, but passes SplitPDF to the dialog
            // and ends in the base split PDF creation.
            if (this.CurrentCondition.PrintTypeOutput < 1000)
            {
                base.CreateSplitPdfFile(parent);
                return;
            }

            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.DeliveryCondition.ActivePrintType)); // 処理前に設定を保存しておく
            this.DeliveryCondition.ActivePrintTypeIndex++;

            if (this.DeliveryCondition.ActivePrintType > 1)
            {
                this.ShowOutputConditionDialog(parent, OutputMethodType.SplitPDF); // 発行条件ダイアログを出す
            }
            else
            {
                this.DeliveryCondition.ActivePrintTypeIndex = 0;
                this.SetCondition();
                base.CreateSplitPdfFile(parent);
            }

            this.DeliveryCondition.ActivePrintTypeIndex = 0;
        }
        #endregion

        #region 🔶内部処理メソッド

        #region 実装不要メソッド

        /// <summary>
        /// 集計列として出力する仕訳項目のリストを返す。
        /// 対象項目がない帳票の場合はnullを返す。
        /// </summary>
        /// <returns>集計列として出力する仕訳項目のリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Returns an empty list for this aggregation key; the other key and range getters
            // below also return empty lists.
            return new List<KomokuID>();
        }

        /// <summary>
        /// 集計列として出力する仕訳項目のリストを返す。
        /// 対象項目がない帳票の場合はnullを返す。
        /// </summary>
        /// <returns>集計列として出力する仕訳項目のリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 集計列として出力する仕訳項目のリストを返す。
        /// 対象項目がない帳票の場合はnullを返す。
        /// </summary>
        /// <returns>集計列として出力する仕訳項目のリスト</returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 出力範囲フィルタとして出力する仕訳項目のリストを返す。
        /// 対象項目がない帳票の場合はnullを返す。
        /// </summary>
        /// <returns>出力範囲フィルタとして出力する仕訳項目のリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 帳票の仕訳項目のリストを返す。
        /// 対象項目がない帳票の場合はnullを返す。
        /// </summary>
        /// <returns>帳票の仕訳項目のリスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Returns twelve fixed item names, AtesakiSyubetsu through Jyusyo2, in a fixed order;
            // each call builds a new list.
            return new List<KomokuItem>
                {
                    new KomokuItem("AtesakiSyubetsu"),
                    new KomokuItem("AtesakiCode"),
                    new KomokuItem("AtesakiMei"),
                    new KomokuItem("Tekiyomei"),
                    new KomokuItem("Kingaku"),
                    new KomokuItem("UchiSyohizei"),
                    new KomokuItem("SenpoTantousyaMei"),
                    new KomokuItem("Keisyo"),
                    new KomokuItem("Tel"),
                    new KomokuItem("YubinBango"),
                    new KomokuItem("Jyusyo1"),
                    new KomokuItem("Jyusyo2"),
                };
        }

        /// <summary>
        /// 入力条件を設定するメソッド
        /// </summary>
        /// <returns></returns>
        private BEInputCondition SetInputCondition()
        {
            // Builds a sales-slip search from CurrentCondition. Each From/To pair becomes Between
            // when both are set, GreaterEqual for From alone, LessEqual for To alone, and no
            // filter when both are empty.
            var condition = new BEInputCondition();

            // ﾏｽﾀ結合(あり、なし) 未入力時は結合します
            condition.IsWithMaster = OnOffType.On;

            // 納品書余白：未設定以外を対象とする
            condition.NohinsyoYoshi = 0;
            // By default, slips whose margin value is 0 are excluded; IsOnlyThisForm further down
            // replaces this with an exact match.
            condition.NohinsyoYoshiOperator = WhereQueryOperator.NotEqual;

            // 売上日 To From
            var inputCondition = base.CurrentCondition;
            // Example: UriagebiFrom set and UriagebiTo empty gives DenpyoHizuke = From with
            // GreaterEqual; with both set, From and then To go into the collection for Between.
            if (inputCondition.UriagebiFrom != IntDate.Empty
                && inputCondition.UriagebiTo != IntDate.Empty)
            {
                condition.DenpyoHizukeCollection.Add(inputCondition.UriagebiFrom);
                condition.DenpyoHizukeCollection.Add(inputCondition.UriagebiTo);
                condition.DenpyoHizukeOperator = WhereQueryOperator.Between;
            }
            else if (inputCondition.UriagebiFrom != IntDate.Empty)
            {
                condition.DenpyoHizuke = inputCondition.UriagebiFrom;
                condition.DenpyoHizukeOperator = WhereQueryOperator.GreaterEqual;
            }
            else if (inputCondition.UriagebiTo != IntDate.Empty)
            {
                condition.DenpyoHizuke = inputCondition.UriagebiTo;
                condition.DenpyoHizukeOperator = WhereQueryOperator.LessEqual;
            }

            // 伝票No To From
            if (inputCondition.DennoFrom != 0
                && inputCondition.DennoTo != 0)
            {
                // Slip number 0 counts as not entered, as IntDate.Empty does for the dates.
                condition.DenpyoNoCollection.Add(inputCondition.DennoFrom);
                condition.DenpyoNoCollection.Add(inputCondition.DennoTo);
                condition.DenpyoNoOperator = WhereQueryOperator.Between;
            }
            else if (inputCondition.DennoFrom != 0)
            {
                condition.DenpyoNo = inputCondition.DennoFrom;
                condition.DenpyoNoOperator = WhereQueryOperator.GreaterEqual;
            }
            else if (inputCondition.DennoTo != 0)
            {
                condition.DenpyoNo = inputCondition.DennoTo;
                condition.DenpyoNoOperator = WhereQueryOperator.LessEqual;
            }

            // 部門コード To From
            if (string.IsNullOrEmpty(inputCondition.TantoBumonFrom)
                && string.IsNullOrEmpty(inputCondition.TantoBumonTo))
            {
                // Department codes count as not entered when null or empty; with both blank the
                // operator is set explicitly to None.
                condition.BumonCodeOperator = WhereQueryOperator.None;
            }
            else if (string.IsNullOrEmpty(inputCondition.TantoBumonFrom))
            {
                // A blank From with a set To gives only an upper bound, and the next branch gives
                // only a lower bound.
                condition.BumonCode = inputCondition.TantoBumonTo;
                condition.BumonCodeOperator = WhereQueryOperator.LessEqual;
            }
            else if (string.IsNullOrEmpty(inputCondition.TantoBumonTo))
            {
                condition.BumonCode = inputCondition.TantoBumonFrom;
                condition.BumonCodeOperator = WhereQueryOperator.GreaterEqual;
            }
            else
            {
                condition.BumonCodeCollection.Add(inputCondition.TantoBumonFrom);
                condition.BumonCodeCollection.Add(inputCondition.TantoBumonTo);
                condition.BumonCodeOperator = WhereQueryOperator.Between;
            }

            {
                // 得意先別1～12
                var keyList = new List<string>();

                // Collects up to twelve customer codes and skips blank slots; for example, filling
                // only slots 1 and 5 gives a two-code list in slot order.
                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu1))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu1);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu2))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu2);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu3))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu3);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu4))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu4);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu5))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu5);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu6))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu6);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu7))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu7);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu8))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu8);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu9))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu9);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu10))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu10);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu11))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu11);
                }

                if (!PelrinixStringTool.IsNullOrEmpty(inputCondition.TokuisakiKobetsu12))
                {
                    keyList.Add(inputCondition.TokuisakiKobetsu12);
                }

                // With no codes entered, the customer fields stay unset rather than holding an
                // empty IN list, so no customer condition is added.
                if (keyList.Count != 0)
                {
                    condition.TorihikisakiCodeCollection.AddRange(keyList);
                    condition.TorihikisakiCodeOperator = WhereQueryOperator.IN;
                }
            }

            // 入力日From To
            DateTime to = new DateTime();
            // The input date filter uses DateTime values, so To is widened to the last second of
            // that day (converted, plus one day, minus one second). Slips entered at any time on
            // the To day still match.
            if (inputCondition.InputTo != IntDate.Empty)
            {
                to = (DateTime)inputCondition.InputTo;
                to = to.AddDays(1);
                to = to.AddSeconds(-1);
            }

            // Uses the same Between, GreaterEqual or LessEqual choice as the other ranges, with
            // the widened To value.
            if (inputCondition.InputFrom != IntDate.Empty
                && inputCondition.InputTo != IntDate.Empty)
            {
                condition.NyuryokuHizukeCollection.Add((DateTime)inputCondition.InputFrom);
                condition.NyuryokuHizukeCollection.Add(to);
                condition.NyuryokuHizukeOperator = WhereQueryOperator.Between;
            }
            else if (inputCondition.InputFrom != IntDate.Empty)
            {
                condition.NyuryokuHizuke = (DateTime)inputCondition.InputFrom;
                condition.NyuryokuHizukeOperator = WhereQueryOperator.GreaterEqual;
            }
            else if (inputCondition.InputTo != IntDate.Empty)
            {
                condition.NyuryokuHizuke = to;
                condition.NyuryokuHizukeOperator = WhereQueryOperator.LessEqual;
            }

            // 入力者
            if (inputCondition.InputUser != 0)
            {
                // User 0 means no input-user filter.
                condition.NyuryokuUser = inputCondition.InputUser;
                condition.NyuryokuUserOperator = WhereQueryOperator.Equal;
            }

            // 納品書余白
            if (inputCondition.IsOnlyThisForm)
            {
                // Limits the search to slips whose margin value equals the chosen print type,
                // replacing the NotEqual 0 default set at the top.
                condition.NohinsyoYoshi = inputCondition.PrintTypeOutput;
                condition.NohinsyoYoshiOperator = WhereQueryOperator.Equal;
            }

            // 伝区
            if (inputCondition.PrintTypeOutput == 6 
                || inputCondition.PrintTypeOutput == 7)
            {
                // For print types 6 and 7, Credit slips are left out; SetCondition also treats
                // these two types specially.
                condition.Denku = Denku.Credit;
                condition.DenkuOperator = WhereQueryOperator.NotEqual;
            }

            // 直送先
            if (inputCondition.ChokusoDenpyo == 1)
            {
                // 直送のみ
                condition.ChokusosakiCode = string.Empty;
                // ChokusoDenpyo 1 keeps slips with a non-empty direct-delivery code and 2 keeps
                // slips with an empty one; any other value adds no direct-delivery filter.
                condition.ChokusosakiCodeOperator = WhereQueryOperator.NotEqual;
            }
            else if (inputCondition.ChokusoDenpyo == 2)
            {
                // 直送以外
                condition.ChokusosakiCode = string.Empty;
                condition.ChokusosakiCodeOperator = WhereQueryOperator.Equal;
            }

            // 履歴データ取得しない
            condition.IsWithHistory = OnOffType.Off;
        
            // 伝票日付順
            condition.OrderType = BEInputCondition.SearchOrderType.DenpyoDate;        
            // Results come in slip-date order with Direction true, history rows excluded and
            // BumonOutputType All.
            condition.Direction = true;

            condition.BumonOutputType = BumonOutputType.All;

            return condition;
        }

        /// <summary>
        /// ﾌｫｰﾏｯﾄの選択に従って、条件を作成する
        /// </summary>
        public void SetCondition()
        {
            // From the second layout of a series on, the method chosen in the previous dialog is
            // reused. For the first layout Print is assumed, though the switch below only reads it
            // when the index is above 0.
            var forRePrint = this.DeliveryCondition.ActivePrintTypeIndex > 0 ? this.OutputConditionDialog.SelectedOutputMethodType : OutputMethodType.Print;
            // tran marks a series selection (PrintTypeOutput above 1000) and tran1 an active
            // layout of type 6 or 7. tran1 hides PDF, split PDF and delivery, and limits printing
            // to automatic fonts.
            var tran = this.CurrentCondition.PrintTypeOutput > 1000;
            var tran1 = this.DeliveryCondition.ActivePrintType == 6 || this.DeliveryCondition.ActivePrintType == 7;

            // CSVタイプの出力時はCSV帳票自身がデータアクセスするため通常の入力情報をロードしない
            if (!tran && !tran1)
            {
                this.m_TranSlipDeliveryController.LoadHubSetting();
            }

            // OutputCondition is replaced by the one saved under the active type's profile name,
            // so each layout in a series keeps its own settings; the flags below are then forced
            // over whatever was saved.
            this.OutputCondition = ConditionDataFile.GetOutputCondition(this.CreateProfileName(this.DeliveryCondition.ActivePrintType)); // 印刷抽出条件を呼び出して設定する

            //帳票共通項目の設定を行う。
            this.OutputCondition.PrintVisible = true;
            this.OutputCondition.PreviewVisible = true;
            this.OutputCondition.PdfVisible = !tran1;
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.ExcelVisible = false;
            this.OutputCondition.CompanyNameEnabled = false;
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;
            this.OutputCondition.SplitPdfVisible = !tran1;
            // Delivery is visible only for types other than 6 and 7 when the hub slip controller
            // reports ActivatesHubTranSlip, and it is disabled for series selections.
            this.OutputCondition.DeliveryVisible = !tran1 && this.m_TranSlipDeliveryController.ActivatesHubTranSlip;
            this.OutputCondition.DeliveryEnabled = !tran;
            this.OutputCondition.OptionalPdfProcessingType = OptionalPdfProcessingType.ImageOnly;
            
            // The output dialog is used as a PelrinixSimpleOutputConditionDialog; its color button
            // stays hidden, and it receives the system info and the hub slip controller.
            var dialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;
            dialog.ColorButtonAllwaysHide = true;
            dialog.SysInfo = this.CurrentCondition.SysInfo;
            dialog.HubTranSlipOutputCondition = this.m_TranSlipDeliveryController;

            // カラー出力の判定
            var colorFlg = this.DeliveryCondition.ActivePrintType >= 101;
            // Active types 101 and above count as color layouts; the same flag later turns on the
            // custom PDF font.
            this.OutputCondition.ColorMode = colorFlg;

            dialog.OutputCondition = this.OutputCondition;

            // 2枚目以降は選択した出力方法のみ表示
            if (this.DeliveryCondition.ActivePrintTypeIndex > 0)
            {
                // Example: if the previous dialog chose CreatePdf, the next layout's dialog shows
                // PDF creation as its only method, so a whole series runs with a single method.
                switch (forRePrint)
                {
                    case OutputMethodType.Print:
                        this.OutputCondition.PreviewVisible = false;
                        this.OutputCondition.PdfVisible = false;
                        this.OutputCondition.SplitPdfVisible = false;
                        this.OutputCondition.DeliveryVisible = false;
                        break;
                    case OutputMethodType.Preview:
                        this.OutputCondition.PrintVisible = false;
                        this.OutputCondition.PdfVisible = false;
                        this.OutputCondition.SplitPdfVisible = false;
                        this.OutputCondition.DeliveryVisible = false;
                        break;
                    case OutputMethodType.CreatePdf:
                        this.OutputCondition.PrintVisible = false;
                        this.OutputCondition.PreviewVisible = false;
                        this.OutputCondition.SplitPdfVisible = false;
                        this.OutputCondition.DeliveryVisible = false;
                        break;
                    case OutputMethodType.SplitPDF:
                        this.OutputCondition.PrintVisible = false;
                        this.OutputCondition.PreviewVisible = false;
                        this.OutputCondition.PdfVisible = false;
                        this.OutputCondition.DeliveryVisible = false;
                        break;
                    default:
                        break;
                }
            }

            // 納品書余白の名前を書式に
            string printTypeName =
                PaperStyleFactory.GetNohinsyoName(this.DeliveryCondition.ActivePrintType, this.FormatList, this.YoshiGroupList, true);
            // The layout name from PaperStyleFactory, found through the format and margin lists,
            // goes into the titles of the output condition, print settings and PDF settings
            // dialogs.
            dialog.Text = string.Format("印刷等の条件指示 - {0}", printTypeName);

            // タイトルの設定
            this.PrintSettingsDialog.Text = string.Format("印刷設定 - {0}", printTypeName);
            this.PdfSettingsDialog.Text = string.Format("PDF設定 - {0}", printTypeName);

            //印刷設定の設定を行う。
            this.PrintCondition.ProfileSection = this.CreateProfileName(this.DeliveryCondition.ActivePrintType) + "_PrintCondition";

            // 正式印刷のプリンタ設定を使用する
            this.PrintCondition.UseFormalPrinterSettings = true;
            // Printer settings load from the active type's profile section with the
            // _PrintCondition suffix, so each layout of a series keeps its own printer choice.
            this.PrintCondition.LoadPrintCondition(true);

            this.PrintCondition.AutoFontOnly = tran1;
            
            this.PrintCondition.PdfCondition.UseCustomFont = colorFlg;

            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            // The same flag set is restored by printDialog_TestPrint after a test print.
            this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.StartUpFormalSetting | PrintSettingItemFlags.ViewPreview | PrintSettingItemFlags.StartUpSetting | PrintSettingItemFlags.FormalPrinterSettings;

            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }

        /// <summary>
        /// プロファイル名を作成するメソッド
        /// </summary>
        /// <param name="printType"></param>
        /// <returns></returns>
        private string CreateProfileName(short printType)
        {
            // Profile names start with Delivery_. Add-on types from PRINT_FORM_SPECIAL up to but
            // not including PRINT_FORM_TOU use PRINT_FORM_ADON plus their offset, so
            // PRINT_FORM_SPECIAL + 2 becomes Delivery_ followed by PRINT_FORM_ADON and 2.
            string name = string.Empty;

            // アドオン
            if (printType >= PrintTypeConst.PRINT_FORM_SPECIAL
                && printType < PrintTypeConst.PRINT_FORM_TOU)
            {
                name = PrintTypeConst.PRINT_FORM_ADON + (printType - PrintTypeConst.PRINT_FORM_SPECIAL);
            }
            else
            {
                // Other values use the BEDelivery.PrintType member name; a value with no member
                // gives its number as text, as Enum.ToString does.
                name = ((BEDelivery.PrintType)printType).ToString();
            }

            return "Delivery_" + name;
        }

        /// <summary>
        /// 得意先マスタを取得する
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<List<BEMasterTms>> GetTms(string tokuisakiCode)
        {
            // Searches the customer master for one exact customer code, with every optional join
            // and history turned off and BumonOutputType None.
            BEMasterTmsCondition condition = new BEMasterTmsCondition();

            condition.TorihikisakiCode = tokuisakiCode;
            condition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;
            condition.BumonOutputType = BumonOutputType.None;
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

            return new CPH1500().Find(this.CallerId, condition);
        }

        /// <summary>
        /// OutputWorkerStateを作成するメソッド
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override PelrinixReportControllerBase<BEH4400Condition>.OutputWorkerStateBase CreateDisplayViewState(BEH4400Condition condition, OutputConditionEx outputCondition)
        {
            // Supplies the nested OutputWorkerState, which is the type the DisplayViewState
            // property casts to.
            return new ReportController.OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// DBにアクセスし、印刷データを取得するメソッドをコール
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH4400Condition condition)
        {
            // The new instance is replaced at once by SetInputCondition's result; the search uses
            // the same filters as ExecuteOutputAsync and the RequireSlip handler.
            BEInputCondition icondition = new BEInputCondition();

            // プレビューのメソッドをコールする前に条件を作成
            icondition = this.SetInputCondition();

            // データを検索する
            return CPH4100Factory.Create().Find(this.CallerId, icondition);
        }

        /// <summary>
        /// 印刷データを取得するメソッドの結果をcurrentstateにセット
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Expects resultBase to be the BEInputSYK list result from CalculateOutput with a
            // non-null Target.
            BusinessEntityResult<List<BEInputSYK>> result = resultBase as BusinessEntityResult<List<BEInputSYK>>;
            ViewDocument state1 = (ViewDocument)view;
            // ビューに引数レベルでデータを渡す
            state1.H4400Result.Clear();
            // Clearing first leaves the view holding only this search's rows, with nothing left
            // from an earlier display.
            state1.H4400Result.AddRange(result.Target);
        }

        /// <summary>
        /// 表示処理を行う。
        /// </summary>
        /// <param name="state"></param>
        protected override void DisplayViewWorker(object state)
        {
            base.DisplayViewWorker(state);
        }

        /// <summary>
        /// 発行条件ダイアログのOKボタン押下時の処理。メイン機能呼び出し前の処理です。
        /// </summary>
        protected override void PrepareOutputCondition()
        {
            // Base preparation runs first; then the hub slip controller prepares its own part if
            // Load created it.
            base.PrepareOutputCondition();

            if (this.m_TranSlipDeliveryController != null)
            {
                this.m_TranSlipDeliveryController.PrepareOutputCondition();                
            }
        }

        /// <summary>
        /// 納品書発行
        /// </summary>
        /// <param name="parent"></param>
        public override void CreateDelivery(Form parent)
        {
            //こだわり伝票の設定ダイアログを表示する
            if (!this.m_TranSlipDeliveryController.ShowTranSlipSettingDialog(parent))
            {
                // When the slip setting dialog returns false, the hub controller is finished and
                // no delivery is issued.
                this.m_TranSlipDeliveryController.FinishDelivery();
                return;
            }
            base.CreateDelivery(parent);
        }

        /// <summary>
        /// 出力オブジェクトを作るメソッド（未使用）
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return null;
        }
        
        /// <summary>
        /// 出力レイアウトを取得する（未使用）
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            return null;
        }

        /// <summary>
        /// 納品書発行で発行種別を選んで処理を行うメソッド
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="methodType"></param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // ⑤帳票設定マスタから自社情報の読み込む
            // ⑥フォーマット情報を読み込む
            this.SetPrintType(this.CurrentCondition.PrintTypeOutput);

            // 処理前に設定を保存しておく
            if (this.CurrentCondition.PrintTypeOutput < 1000
               || methodType == OutputMethodType.Preview)
            {
                // ExecuteOutput first re-derives the series with SetPrintType, which puts the
                // cursor back at 0. Single layouts and previews save the output condition here;
                // series print and PDF runs saved it in PrintNormal, CreatePdfFile or
                // CreateSplitPdfFile.
                this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.DeliveryCondition.ActivePrintType));
            }

            // 自社情報を参照する
            this.DeliveryCondition.SysInfo = this.CurrentCondition.SysInfo;
            
            // ⑨納品書記載情報を設定する
            this.DeliveryCondition.NohinsyoSyamei = this.SenderList;

            DeliveryCondition.ProgramKey = this.CallerId;
            // OutputDelivery receives the parent form, client info, the filled DeliveryCondition,
            // the dialog's document header and the print settings dialog, and it performs the slip
            // output.
            var print = new OutputDelivery(parent, this.ClientInfo, this.DeliveryCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);
            
            // The e-document upload data, setting and integrator come from the base report.
            print.EDocUploadDataArea = this.EDocUploadDataArea;
            print.EDocUploadSetting = this.EDocUploadSetting;
            print.EDocIntegrator = this.EDocIntegrator;

            //システムパラメータによるこだわり得意先伝票（CSV）対応での追加①
            print.TranSlipDeliveryController = this.m_TranSlipDeliveryController;

            // 分割PDF作成・納品書発行時は、H4100の電子保存設定で上書きする。
            if (this.m_H4100EDocUploadSetting != null)
            {
                // Only split PDF and delivery take the H4100 property map, set name and template
                // id; the assignments write into the object that print.EDocUploadSetting returns.
                if (methodType == OutputMethodType.SplitPDF
                    || methodType == OutputMethodType.Delivery)
                {
                    print.EDocUploadSetting.PropertyMapsString = this.m_H4100EDocUploadSetting.PropertyMapsString;
                    print.EDocUploadSetting.PropertySetName    = this.m_H4100EDocUploadSetting.PropertySetName;
                    print.EDocUploadSetting.PropertyTemplateId = this.m_H4100EDocUploadSetting.PropertyTemplateId;
                }
            }

            // Asks for formal print settings per layout before printing. For a series, the loop
            // runs once per layout and advances the index until the active type is 1 or less; for
            // a single layout it runs once.
            if (methodType == OutputMethodType.Print)
            {
                var tran = this.CurrentCondition.PrintTypeOutput > 1000;
                do
                {
                    // 正式印刷設定ダイアログ
                    bool show;
                    if (print.DeliveryCondition.ActivePrintTypeIndex == 0)
                    {
                        // The first layout uses the flag that SetCondition already loaded into the
                        // print settings dialog's condition.
                        show = this.PrintSettingsDialog.PrintCondition.StartUpFormalSetting;
                    }
                    else
                    {
                        // For later layouts, a new A4 vertical PrintCondition is loaded from that
                        // layout's own profile section to read its StartUpFormalSetting.
                        var cond = new PrintCondition(this.ClientInfo, PaperKind.A4, PaperDirection.Vertical)
                        {
                            ProfileSection = this.CreateProfileName(print.DeliveryCondition.ActivePrintType) + "_PrintCondition",
                            UseFormalPrinterSettings = true
                        };
                        cond.LoadPrintCondition(true);
                        show = cond.StartUpFormalSetting;
                    }

                    // Cancelling the formal print dialog for any layout resets the cursor and
                    // stops the whole output before any data is read.
                    if (show && !print.ShowFormalPrintDialog(OutputDelivery.FormalPrintDialogType.OnlyPrintDocument))
                    {
                        this.DeliveryCondition.ActivePrintTypeIndex = 0;
                        return;
                    }

                    if (tran)
                    {
                        print.DeliveryCondition.ActivePrintTypeIndex++;
                    }
                } while (tran && print.DeliveryCondition.ActivePrintType > 1);

                // Rewinds the cursor, so the output call below sees index 0.
                print.DeliveryCondition.ActivePrintTypeIndex = 0;
            }

            // Only the Basic category reads data here; other categories go straight to
            // BeginPrintDeliveryModal with DataList as it currently stands.
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Basic)
            {
                // The wait dialog runs ExecuteOutputAsync with a marquee bar and the method type
                // in Tag; results come back through the shared DataFindWorkerState.
                WaitDialog wdlg = new WaitDialog();
                DataFindWorkerState state = new DataFindWorkerState();
                wdlg.Tag = methodType;
                wdlg.ProgressBarVisible = true;
                wdlg.ProgressBarStyle = ProgressBarStyle.Marquee;
                wdlg.ExecuteState = state;
                wdlg.Callback = ExecuteOutputAsync;
                wdlg.ShowDialog(parent);

                // A cancel or an empty result finishes the hub slip controller and skips output;
                // any no-data or error message was already set in ExecuteOutputAsync.
                if (state.Cancel)
                {
                    this.m_TranSlipDeliveryController.FinishDelivery();
                    return;
                }

                if (!state.IsExistData)
                {
                    this.m_TranSlipDeliveryController.FinishDelivery();
                    return;
                }
            }

            // Passes DataList and the system info's tax-breakdown order to the modal output for
            // the chosen method type.
            print.BeginPrintDeliveryModal(methodType, this.DataList, true, this.DeliveryCondition.SysInfo.ZeiritsuUchiwakeOutputOrder);
        }

        /// <summary>
        /// 印刷実行イベントハンドラ
        /// </summary>
        private void printDialog_TestPrint()
        {
            // Fills DeliveryCondition as ExecuteOutput does, but the OutputDelivery here gets the
            // print settings dialog as its owner window.
            this.DeliveryCondition.SysInfo = this.CurrentCondition.SysInfo;

            // ⑨納品書記載情報を設定する
            this.DeliveryCondition.NohinsyoSyamei = this.SenderList;
            DeliveryCondition.ProgramKey = this.CallerId;
            var delivery = new OutputDelivery(this.PrintSettingsDialog, ClientInfo, this.DeliveryCondition, this.OutputConditionDialog.DocumentHeader, this.PrintSettingsDialog);
            // The test run is told whether option index 1 is selected for the Print method in the
            // output condition dialog.
            delivery.BeginPrintDeliveryTest(this.OutputConditionDialog.OutputMethods[OutputMethodType.Print].OptionSelectedIndex == 1);

            // 印刷設定項目を元に戻す
            this.PrintSettingsDialog.FormalPrintItemFlags =
                PrintSettingItemFlags.StartUpFormalSetting | PrintSettingItemFlags.ViewPreview | PrintSettingItemFlags.StartUpSetting | PrintSettingItemFlags.FormalPrinterSettings;
        }

        /// <summary>
        /// データ取得の非同期処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="status"></param>
        private void ExecuteOutputAsync(WaitContext context, object status)
        {
            // Runs inside the wait dialog; status is the DataFindWorkerState that ExecuteOutput
            // set as ExecuteState.
            DataFindWorkerState state = (DataFindWorkerState)status;
            BusinessEntityResult<List<BEInputSYK>> result = new BusinessEntityResult<List<BEInputSYK>>();
            BEInputCondition condition = new BEInputCondition();
            
            // Cancellation is checked before the search, after it and at the end. A cancel seen
            // only after DataList was stored still sets state.Cancel, and ExecuteOutput then
            // returns without output.
            if (context.Cancel)
            {
                // キャンセル時は終了する
                state.Cancel = true;
                return;
            }
            // 条件設定
            condition = this.SetInputCondition();
            result = CPH4100Factory.Create().Find(this.CallerId, condition);

            if (context.Cancel)
            {
                state.Cancel = true;
                return;
            }
            
            // An error status becomes the finish message with its own text, and a null or empty
            // target gives an information message. Only a non-empty list is stored in DataList and
            // sets IsExistData.
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
                state.IsExistData = false;
            }
            else if (result.Target == null || result.Target.Count == 0)
            {
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Information);
                state.IsExistData = false;
            }
            else
            {
                state.IsExistData = true;
                this.DataList = result.Target;
            }

            if (context.Cancel)
            {
                state.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 明細書を書くメソッド
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BEH4400Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
        }

        /// <summary>
        /// Excel用の出力レイアウトを取得する（未使用）
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout  GetOutputDesignLayoutExcel()
        {
            return null;
        }

        /// <summary>
        /// 非表示にする種別のリストを取得する（未使用）
        /// </summary>
        /// <returns></returns>
        protected override List<string>  GetInvisibleTypeList()
        {
            return null;
        }
        
        /// <summary>
        /// EDocのタグを作成する
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override Dictionary<string, string> GetEDocTags(object entity)
        {
            // Sales slips get tags from GetEDocTagsCore; any other entity falls back to the base
            // tags.
            var inputSYK = entity as BEInputSYK;
            if (inputSYK != null)
            {
                return this.GetEDocTagsCore(inputSYK);
            }

            return base.GetEDocTags(entity);
        }

        /// <summary>
        /// 売上伝票からEDocのタグを作成する
        /// </summary>
        /// <param name="inputSYK"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetEDocTagsCore(BEInputSYK inputSYK)
        {
            var ret = new Dictionary<string, string>();

            var inputSYKH = inputSYK.InputSYKH;
            var inputSYKT = inputSYK.InputSYKT;

            // Walks the upload setting's map for the current service type. Each entry's Value
            // names a source field and its Key receives the text; labels not matched below add
            // nothing.
            foreach (var item in this.EDocUploadSetting.GetMap(this.EDocUploadDataArea.ServiceType))
            {
                switch (item.Value)
                {
                    case "伝区":
                        ret[item.Key] = this.GetDenkuName(inputSYKH.Denku);
                        break;
                    case "売上日":
                        ret[item.Key] = inputSYKH.Uriagebi.ToString("yyyy/MM/dd");
                        break;
                    case "請求日":
                        if (inputSYKH.Seikyubi != 0)
                        {
                            // 請求日が未設定の場合は設定しない
                            ret[item.Key] = inputSYKH.Seikyubi.ToString("yyyy/MM/dd");
                        }
                        break;
                    case "伝票No":
                        ret[item.Key] = inputSYKH.DenpyoNo.ToString();
                        break;
                    case "得意先コード":
                        ret[item.Key] = inputSYKH.TokuisakiCode.TrimEnd();
                        break;
                    case "得意先名":
                        // With no first name part, the second part alone is used; otherwise both
                        // are joined by a space and trailing blanks are trimmed, so an empty
                        // second part leaves no trailing space.
                        ret[item.Key] = string.IsNullOrEmpty(inputSYKH.TokuisakiMei1) ?
                            inputSYKH.TokuisakiMei2.TrimEnd() :
                            (inputSYKH.TokuisakiMei1 + " " + inputSYKH.TokuisakiMei2).TrimEnd();
                        break;
                    case "税抜合計金額":
                        // Example: UriageGokei 1000.5 minus UchiZeiGokei 90 minus UchiZeiHosei 0
                        // gives 910.5, sent as 910.
                        ret[item.Key] = string.Format("{0}", decimal.Truncate(inputSYKT.UriageGokei - inputSYKT.UchiZeiGokei - inputSYKT.UchiZeiHosei)); // EDoc側は整数しか扱えないため小数部を切り捨てる。
                        break;
                    case "税込合計金額":
                        // Example: 1000.7 plus SotoZeiGokei 100 plus Hosei 0 gives 1100.7, sent as
                        // 1100; a negative total such as -12.9 becomes -12, since Truncate drops
                        // the fraction toward zero.
                        ret[item.Key] = string.Format("{0}", decimal.Truncate(inputSYKT.UriageGokei + inputSYKT.SotoZeiGokei + inputSYKT.Hosei)); // EDoc側は整数しか扱えないため小数部を切り捨てる。
                        break;
                    case "保存区分":
                        ret[item.Key] = "電子取引";
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 伝区を取得する
        /// </summary>
        /// <param name="denku"></param>
        /// <returns></returns>
        private string GetDenkuName(Denku denku)
        {
            // Maps each listed Denku value to its label for the e-document tag; any other value
            // gives an empty string.
            switch (denku)
            {
                case Denku.Kake:
                    return "掛売";
                case Denku.Genshu:
                    return "現収";
                case Denku.Card:
                    return "カード";
                case Denku.Other:
                    return "その他";
                case Denku.Credit:
                    return "ｸﾚｼﾞｯﾄ";
                case Denku.DenpyoKari:
                    return "仮伝";
                case Denku.DenpyoKeiyaku:
                    return "契約";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Answers the hub slip controller's request for slips. For Basic output it runs a
        /// FindSimple search with SetInputCondition; other categories hand over DataList.
        /// </summary>
        private void TranSlipDeliveryController_RequireSlip(object sender, RequireSlipEventArgs eventArgs)
        {
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Basic)
            {
                var slipListResult = CPH4100Factory.Create().FindSimple(this.CallerId, this.SetInputCondition());
                // An error, a null target or an empty target all give an empty list rather than
                // null, so in the Basic case the controller always receives a list.
                if (slipListResult.Status != BusinessStatus.Error && slipListResult.Target != null && slipListResult.Target.Any())
                {
                    eventArgs.OutputSlipList = slipListResult.Target;
                    return;
                }

                eventArgs.OutputSlipList = new List<BEInputSearchResult>();
                return;
            }

            // Outside the Basic category DataList is passed as it is; it stays null until
            // ExecuteOutputAsync or a caller sets it.
            eventArgs.OutputSykList = this.DataList;
        }

        // OutputWorkerStateクラス
        private class OutputWorkerState : PelrinixReportControllerBase<BEH4400Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Narrows ViewDocument to this report's ViewDocument type, the one CreateViewDocument
            /// builds.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH4400Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        #endregion
        #endregion
        #endregion

            
        #region 列挙体
        /// <summary>
        /// 出力先の列挙型
        /// </summary>
        public enum IsConveni
        {
            /// <summary>
            /// Nomal is 0, and the next two members follow as 1 and 2.
            /// </summary>
            Nomal = 0,  //　出荷案内書
            Conveni,    //　コンビニ納品書
            Postal      //　郵便局納品書
        }

        #endregion
    }
}
