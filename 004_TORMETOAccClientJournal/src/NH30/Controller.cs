/*
 * Controls the NH30/NH40 InTranAdjustedData screen. Load fixes InTranKind from the program id.
 * CachedList masters, filled by the Retrieve handlers here, are shared with ConditionData.
 * DisplayView takes a server exclusive lock for the chosen Mgr/Bu pair and runs BeginCalculate on
 * a delegate worker that fills a fresh ViewDocument; m_ViewStateLock guards DisplayViewState
 * against CancelView and Closing. Save, ReflectMoney and BatchErase send edits to the server,
 * update matching view rows and call CreateLog, which writes one operation log until IsCreatedLog
 * is cleared. ExecuteOutputCore builds an OutputEngine document, and OutputHelper then appends one
 * block per selected Mgr/Bu on a WaitDialog worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using TORMETO.UITools;
using TORMETO.OutputTools;
using PaperDirection = TORMETO.OutputTools.PaperDirection;
using TORMETO.Services;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools.TreeTable;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.Acc.BusinessEntity;
using KmkLockType = TORMETO.Acc.BusinessEntity.MasterLockType;
using DataType = TORMETO.Acc.BusinessEntity.DataType;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>
    /// 内部取引消去調整データ (NH30/NH40) コントローラクラスです。
    /// </summary>
    public class Controller
        : AccOutputControllerBase
    {
        #region フィールド

        /// <summary>
        /// Print-settings dialog created once in the constructor and handed to the base class
        /// through the OutputConditionDialog override. ExecuteOutputCore reads its DocumentHeader,
        /// and ShowPreviewDialogForForm does nothing while the dialog or that header is null.
        /// </summary>
        private readonly OutputConditionDialog m_OutputConditionDialog;

        /// <summary>
        /// ViewState ロック用オブジェクト
        /// </summary>
        private object m_ViewStateLock;
        /// <summary>
        /// 部門マスタ
        /// </summary>
        private readonly CachedList<BEMgr> m_BEMgrList;
        /// <summary>
        /// 部署マスタ
        /// </summary>
        private readonly CachedList<BEBu> m_BEBuList;
        /// <summary>
        /// 勘定科目マスタ
        /// </summary>
        private readonly CachedList<BEKmk> m_BEKmkList;
        /// <summary>
        /// 補助科目マスタ
        /// </summary>
        private readonly CachedList<BEHojoSimple> m_BEHojoList;
        /// <summary>
        /// 地区登録ユーザマスタ
        /// </summary>
        private readonly CachedList<BEAreaUser> m_BEAreaUserList;
        /// <summary>
        /// 比較会社会計期間マスタ
        /// </summary>
        private readonly CachedList<BEPastCompTerm> m_BEPastCompTermList;
        /// <summary>
        /// 勘定科目属性マスタマスタ
        /// </summary>
        private readonly CachedList<BEKmkAttribute> m_BEKmkAttributeList;
        /// <summary>
        /// 内部取引区分マスタマスタ
        /// </summary>
        private readonly CachedList<BEInTranName> m_BEInTranNameList;
        /// <summary>
        /// 出力設計書名リスト
        /// </summary>
        private readonly CachedList<BEFormatFile> m_BEFormatFileList;
        /// <summary>
        /// 勘定科目ロック用オブジェクト
        /// </summary>
        private Object m_LockObjectKmkCheck;

        /// <summary>
        /// 集計条件の内部取引区分
        /// </summary>
        private InTranType m_CalcInTranType;
        /// <summary>
        /// 集計条件の管理部署
        /// </summary>
        private MgrBuCondition m_CalcMgrBuCondition;

        #endregion

        #region プロパティ

        /// <summary>
        /// 現在表示しているシート用の作業テーブル
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // Replaced under m_ViewStateLock by DisplayView for each new calculation. Closing and
            // CancelView only set Cancel on it, and a replaced state's BeginCalculate keeps
            // running until it checks that flag.
            get;
            set;
        }

        /// <summary>
        /// 内部取引消去調整データ集計条件
        /// </summary>
        public BEInTranAdjustedDataReportCondition ReportCondition
        {
            // Condition read directly by Save, ReflectMoney, BatchErase, CreateLog and the print
            // header code. DisplayView and ExecuteOutputCore instead hand OutputWorkerState a
            // clone of it.
            get;
            private set;
        }

        /// <summary>
        /// 内部取引消去調整データがロックされたか
        /// </summary>
        private BEExclusiveRecord InTranAdjustedDataLockRecord
        {
            // Non-null while this controller holds the server exclusive record. Lock compares its
            // IntKey1/IntKey2 with the Mgr and Bu ids to skip relocking, and
            // UnlockInTranAdjustedData clears it only after a successful unlock.
            get;
            set;
        }

        /// <summary>
        /// 編集中のツリーデータを直接参照している変数
        /// </summary>
        public AccTreeData ModifiedTreeData
        {
            // Set by EnterInputModifyEntity when focus reaches a row with a non-null Tag. Save
            // takes its report from this row's Tag and returns true without saving while it is
            // null.
            get;
            private set;
        }

        /// <summary>
        /// 親画面
        /// </summary>
        public new MainForm MainForm
        {
            // Casts the base form to this namespace's MainForm; if the base holds a form of
            // another type, the cast throws InvalidCastException.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>条件指定画面のダイアログ取得用</summary>
        protected override TormetoConditionDialog ConditionDialog
        {
            // Null means this controller gives the base class no condition dialog; only the output
            // condition dialog below is supplied.
            get { return null; }
        }

        /// <summary>印刷設定画面のダイアログ取得用</summary>
        protected override TormetoOutputConditionDialog OutputConditionDialog
        {
            get { return m_OutputConditionDialog; }
        }

        ///<summary>
        ///印刷帳票ごとの用紙方向の初期値を返します。
        ///</summary>
        ///<returns></returns> 
        protected override PaperDirection DefaultPaperDirection
        {
            get { return PaperDirection.Landscape; }
        }

        /// <summary>
        /// 処理中の管理部署の部署無指定による印刷を許可するか
        /// </summary>
        /// <remarks>抽出対象となる部署が存在しない時にtrueになる</remarks>
        public Boolean BuAllowNoSpecify { get; private set; }

        /// <summary>
        /// Closingが呼ばれているか
        /// </summary>
        private bool IsClosing { get; set; }

        /// <summary>
        /// 比較会社会計ログ作成済みフラグ
        /// </summary>
        private Boolean IsCreatedModifyPastCompTermLog { get; set; }

        /// <summary>集計条件の内部取引区分</summary>
        private InTranType CalcInTranType
        {
            get { return this.m_CalcInTranType; }
            set
            {
                // Only a real change clears IsCreatedLog, so the next CreateLog writes a new
                // operation log for the new InTranType; assigning the same value keeps the current
                // flag.
                if (this.m_CalcInTranType != value)
                {
                    this.m_CalcInTranType = value;
                    this.IsCreatedLog = false;
                }
            }
        }

        /// <summary>集計条件の管理部署</summary>
        private MgrBuCondition CalcMgrBuCondition
        {
            get { return this.m_CalcMgrBuCondition; }
            set
            {
                // Compares Type and Id, then copies both into the existing m_CalcMgrBuCondition
                // rather than keeping the passed object. Later edits to
                // ReportCondition.MgrBuCondition therefore do not alter the stored pair. Example:
                // moving from Mgr 5 to Bu 5 differs in Type, so IsCreatedLog is cleared and the
                // next save logs again.
                if (this.m_CalcMgrBuCondition.Type != value.Type
                    || this.m_CalcMgrBuCondition.Id != value.Id)
                {
                    this.m_CalcMgrBuCondition.Type = value.Type;
                    this.m_CalcMgrBuCondition.Id = value.Id;
                    this.IsCreatedLog = false;
                }
            }
        }

        /// <summary>内部取引消去調整データログを作成済みかどうか</summary>
        /// <value>作成済みならTrue、未作成ならFalse</value>
        public bool IsCreatedLog { get; set; }

        /// <summary>複数月度入力ロック勘定科目がロック会社データから取得できたか</summary>
        public bool IsExistsInputLockKmk { get; private set; }

        /// <summary>翌年度の月度リスト</summary>
        public List<BEMonthRange> NextMonthRangeList { get; private set; }

        /// <summary>
        /// プログラムIDに対応する内部取引区分
        /// </summary>
        public InTranKind InTranKind { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">アプリケーションのメイン フォーム。</param>
        /// <param name="container">クライアントが使用する共用コンテナ。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="mainForm"/> が null です。または、<paramref name="container"/> が null です。
        /// </exception>
        /// <remarks><paramref name="container"/> が null の場合は、新しいコンテナが作成されます。</remarks>
        public Controller(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            this.m_OutputConditionDialog = new OutputConditionDialog();

            // The dialog gets a back-reference to this controller before any master list has been
            // created.
            this.m_OutputConditionDialog.Controller = this;

            // Guards DisplayViewState: DisplayView, CancelView and Closing all take it before
            // reading or replacing the state.
            m_ViewStateLock = new object();
            // Each CachedList starts empty; the Retrieve handlers wired below do the server Find
            // whenever the list is synced.
            m_BEMgrList = new CachedList<BEMgr>();
            m_BEBuList = new CachedList<BEBu>();
            m_BEKmkList = new CachedList<BEKmk>();
            m_BEHojoList = new CachedList<BEHojoSimple>();
            m_BEAreaUserList = new CachedList<BEAreaUser>();
            m_BEPastCompTermList = new CachedList<BEPastCompTerm>();
            m_BEKmkAttributeList = new CachedList<BEKmkAttribute>();
            m_BEInTranNameList = new CachedList<BEInTranName>();
            m_BEFormatFileList = new CachedList<BEFormatFile>();

            // Serializes the check-then-set of IsExistsInputLockKmk inside BEKmkList_RetrieveNH30
            // under one lock object.
            m_LockObjectKmkCheck = new object();

            // Starting calculated condition: the CalcInTranType and CalcMgrBuCondition setters
            // compare against these values to decide when IsCreatedLog must be cleared.
            m_CalcInTranType = InTranType.Ubt;
            m_CalcMgrBuCondition = new MgrBuCondition();

            // The Bu, Kmk and Hojo lists use NH30-specific handlers that can request only rows
            // updated after LastCachedTime. The PastCompTerm, AreaUser, KmkAttribute and
            // InTranName handlers send no update-time filter.
            this.m_BEMgrList.Retrieve += new EventHandler<CachedListEventArgs<BEMgr>>(this.BEMgrList_Retrieve);
            this.m_BEBuList.Retrieve += new EventHandler<CachedListEventArgs<BEBu>>(BEBuList_RetrieveNH30);
            this.m_BEKmkList.Retrieve += new EventHandler<CachedListEventArgs<BEKmk>>(BEKmkList_RetrieveNH30);
            this.m_BEHojoList.Retrieve += new EventHandler<CachedListEventArgs<BEHojoSimple>>(this.BEHojoSimpleList_RetrieveNH30);
            this.m_BEAreaUserList.Retrieve += new EventHandler<CachedListEventArgs<BEAreaUser>>(this.BEAreaUserList_Retrieve);
            this.m_BEPastCompTermList.Retrieve += new EventHandler<CachedListEventArgs<BEPastCompTerm>>(this.PastCompTermList_Retrieve);
            this.m_BEKmkAttributeList.Retrieve += new EventHandler<CachedListEventArgs<BEKmkAttribute>>(this.BEKmkAttributeList_Retrieve);
            this.m_BEInTranNameList.Retrieve += new EventHandler<CachedListEventArgs<BEInTranName>>(this.BEInTranNameList_Retrieve);

            // 出力設計書一覧の初期化
            this.BEOutputDesignList = new CachedList<BECommonOutputDesignCatalog>();
            // BEOutputDesignList gets a fresh list with its own Retrieve handler.
            // InitializeFormatFileList later copies its entries into m_BEFormatFileList once
            // Load's deferred action runs.
            this.BEOutputDesignList.Retrieve += new EventHandler<CachedListEventArgs<BECommonOutputDesignCatalog>>(this.BEOutputDesign_Retrieve);

            // ReportCondition and NextMonthRangeList exist from construction on, so
            // GetTargetTermLimit's null check on NextMonthRangeList always passes and Load only
            // needs to clear and refill it.
            this.ReportCondition = new BEInTranAdjustedDataReportCondition();
            this.NextMonthRangeList = new List<BEMonthRange>();
            this.BuAllowNoSpecify = false;

            // 管理部署条件によるEXCEL出力のファイル名設定
            this.UseMgrBuCondition = true;
        }

        #endregion

        #region 初期化メソッド

        /// <summary>出力設計書リストを作成する</summary>
        private void InitializeFormatFileList()
        {
            // Appends one BEFormatFile per loaded output design without clearing first.
            // ConditionData.FormatFileList refers to this same list, so the entries appear there
            // too; Load's master-completed action is its caller.
            BEOutputDesignList.ForEach((BECommonOutputDesignCatalog outputDesign) =>
            {
                BEFormatFile befFormatFile = new BEFormatFile();
                befFormatFile.Flag = outputDesign.Flag1;
                befFormatFile.DisplayName = outputDesign.DisplayName;
                befFormatFile.OutpuType = outputDesign.DesignType;
                this.m_BEFormatFileList.Add(befFormatFile);
            });
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 起動時の処理を行います。
        /// </summary>
        /// <returns>成功した場合は true。それ以外は false。</returns>
        public override Boolean Load()
        {
            // 個別会社データのロード
            if (!base.Load())
            {
                // If the base load fails, the conditions and InTranKind below are left unset and
                // false is returned.
                return false;
            }

            //// 検索条件の初期化 ////

            // ログインユーザの地区登録ユーザを探す
            BEAreaUser beAreaUser = this.ConditionData.AreaUserList.Find(delegate(BEAreaUser target)
            {
                // m_BEAreaUserList is filtered by the logged-on user id in its Retrieve handler,
                // so this Find checks that the load produced that user's row.
                return target.UserId == this.ClientInfo.CallReceiver.LogOnUserId;
            });
            if (beAreaUser == null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "起動ユーザーの取得に失敗しました。", this.ClientInfo.Caption);
                // Without that row there is no starting Mgr id, so start-up fails after the
                // message.
                return false;
            }
            // The user's starting Mgr becomes the initial condition; the deferred action below
            // resets it to 0 if that Mgr is missing or locked.
            this.Condition.MgrBu.Id = beAreaUser.InitMgrId;     // 起動時担当管理部署ＩＤ
            this.Condition.MgrBu.Type = MgrBuConditionType.Mgr;

            // 翌年度の月度リストの取得
            this.NextMonthRangeList.Clear();
            // Next year's months are computed from the day after the company's EndDate.
            // GetTargetMonthRange and GetTargetTermLimit read this list for InZanYear.NextYear.
            this.NextMonthRangeList.AddRange(MonthRangeTool.GetNextMonthRange(this.XComp.Comp.EndDate.AddDays(1)));

            #region プログラムＩＤに対応する内部取引区分の取得
            // The program id alone decides InTranKind: NH30 works on JournalData and NH40 on
            // BudgetData. Any other id throws TormetoException, so Load never returns normally for
            // it.
            switch (this.ClientInfo.ProgramId)
            {
                case "NH30":
                    this.InTranKind = InTranKind.JournalData;
                    break;
                case "NH40":
                    this.InTranKind = InTranKind.BudgetData;
                    break;
                default:
                    throw new TormetoException("想定していないプログラムIDが設定されています。");
            }
            #endregion

            // Handed to MasterCompletedAcion. It searches m_BEMgrList and fills
            // m_BEFormatFileList, so it needs those masters loaded when it runs.
            Action masterCompleted = new Action(() =>
            {
                // 選択されている部門が存在しない場合はクリア
                BEMgr retrievedMgr = m_BEMgrList.Find(delegate(BEMgr mgr)
                {
                    return mgr.Id == this.Condition.MgrBu.Id;
                });
                // 権限で部門ロック又は、機能ロックしてる場合
                if (retrievedMgr == null || retrievedMgr.MgrLockType == MasterLockType.Reference)
                {
                    // 担当管理部署の属する部門がなければ、最初の管理部署を設定
                    this.Condition.MgrBu.Id = 0;
                    // A missing or Reference-locked Mgr makes the start Mgr invalid. Id is reset
                    // to 0 and InitializeOutputMgrBuCodeSetting chooses the Mgr/Bu setting again.
                    this.InitializeOutputMgrBuCodeSetting();
                }

                // 会社名や空行などの先頭行処理 出力設計書編集→印刷後でも反映されるように入力/出力非で常に設定する。
                this.DocumentHeader.CompanyName = base.ConditionData.Comp.FormalName;
                this.DocumentHeader.KoyomiMode = base.ConditionData.Comp.KoyomiMode;
                // The header visibility flags are copied from OtherOutputCondition, so the print
                // header follows the current output settings.
                this.DocumentHeader.CompanyNameVisible = this.OutputCondition.OtherOutputCondition.IsCompanyName;
                this.DocumentHeader.PageVisible = this.OutputCondition.OtherOutputCondition.IsPageNum;
                this.DocumentHeader.PrintDateVisible = this.OutputCondition.OtherOutputCondition.IsOutputDate;
                this.DocumentHeader.PrintUserInfoVisible = this.OutputCondition.OtherOutputCondition.IsOutputUser;
                this.DocumentHeader.TextFileVersion = this.OutputCondition.OtherOutputCondition.IsVersion;

                // 出力設計書一覧の初期化
                this.InitializeFormatFileList();
            });
            MasterCompletedAcion(masterCompleted);

            return true;
        }

        /// <summary>
        /// 非同期でマスタを初期化することを許可するかどうかを取得します。
        /// </summary>
        /// <value>
        /// <para>既定実装では、「起動時マスタ読込を別スレッド処理する」設定を取得できた場合はその値を、
        /// 取得できない場合には false を返します。</para>
        /// </value>
        public override Boolean UseStartingAsyncMaster
        {
            get
            {
                return ClCommonProfile.GetAsyncMasterEnabled(this.ClientInfo);
            }
        }

        /// <summary>
        /// フォーム上で非同期でマスタを初期化することを通知する場合に処理を実装します。
        /// </summary>
        protected sealed override void NotifyStartingAsyncMasterOnForm()
        {
            this.MainForm.NotifyStartingAsyncMaster();
        }

        /// <summary>
        /// 必要とされるマスタキャッシュを同期処理で読み込みます。
        /// </summary>
        /// <returns>成功した場合は true。それ以外は false。</returns>
        protected override bool LoadMustMasters()
        {
            // 地区登録ユーザの同期は絶対
            BusinessIntResult syncResult =
              CPAreaUserFactory.Create().SyncCache(this.CallerId);
            // The AreaUser cache sync is done first and synchronously; if it fails, none of the
            // four lists below is started.
            if (syncResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, syncResult, this.Caption);
                return false;
            }

            // The four lists begin syncing together and are ended one by one in this order. The
            // first error is shown and false returned, so results of lists after it are not
            // examined.
            IAsyncResult _m_BEPastCompTermList = this.m_BEPastCompTermList.BeginSync(null, null);
            IAsyncResult _m_BEAreaUserList = this.m_BEAreaUserList.BeginSync(null, null);
            IAsyncResult _m_BEKmkAttributeList = this.m_BEKmkAttributeList.BeginSync(null, null);
            IAsyncResult _m_BEInTranNameList = this.m_BEInTranNameList.BeginSync(null, null);

            BusinessResult result;

            #region m_BEPastCompTermList
            result = this.m_BEPastCompTermList.EndSync(_m_BEPastCompTermList);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            #endregion

            #region m_BEAreaUserList
            result = this.m_BEAreaUserList.EndSync(_m_BEAreaUserList);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            #endregion

            #region m_BEKmkAttributeList
            result = this.m_BEKmkAttributeList.EndSync(_m_BEKmkAttributeList);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            #endregion

            #region m_BEInTranNameList
            result = this.m_BEInTranNameList.EndSync(_m_BEInTranNameList);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// 指定フラグに応じたマスタキャッシュの一覧を取得します。
        /// </summary>
        /// <param name="isInitialize">起動時の初期化か</param>
        /// <returns>マスタキャッシュのリスト。</returns>
        protected override List<ICachedList> GetMasterList(bool isInitialize)
        {
            List<ICachedList> list = new List<ICachedList>();

            // At start-up Mgr, the output designs and, when Bu management is on, Bu are added. Kmk
            // and Hojo are added on every call, so a non-start-up load covers only those two.
            if (isInitialize)
            {
                list.Add(this.m_BEMgrList);

                // 出力設計書
                list.Add(this.BEOutputDesignList);

                // 部署管理の場合
                if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    list.Add(this.m_BEBuList);
                }
            }

            // 勘定科目（ＭＨ付）
            list.Add(this.m_BEKmkList);

            // 補助科目
            list.Add(this.m_BEHojoList);

            return list;
        }

        /// <summary>
        /// 指定フラグに応じた SyncCacheMasterFlags を取得します。
        /// </summary>
        /// <param name="isInitialize">起動時の初期化か</param>
        /// <returns>指定フラグに応じた SyncCacheMasterFlags。</returns>
        protected override AccOutputControllerBase.SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize)
        {
            // Kmk and Hojo are synced on every call; AreaUser and Bu only at start-up, and Bu only
            // when BuManageMode is not NotManage. Example: start-up with NotManage gives Kmk |
            // Hojo | AreaUser.
            SyncCacheMasterFlags flags = SyncCacheMasterFlags.Kmk | SyncCacheMasterFlags.Hojo;

            if (isInitialize)
            {
                flags |= SyncCacheMasterFlags.AreaUser;

                if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    flags |= SyncCacheMasterFlags.Bu;
                }
            }

            return flags;
        }

        /// <summary>
        /// ConditionData を初期化します。
        /// </summary>
        protected override void InitializeConditionData()
        {
            // ConditionData is given the same CachedList instances this controller fills, so later
            // syncs are visible there. PastCompTermList is the exception: it receives the current
            // items by AddRange and does not follow later changes to m_BEPastCompTermList.
            this.ConditionData.Comp = this.XComp.Comp;
            this.ConditionData.MonthRangeList = new CachedList<BEMonthRange>(this.XComp.MonthRanges);

            this.ConditionData.FormatFileList = m_BEFormatFileList;
            this.ConditionData.MgrList = m_BEMgrList;
            this.ConditionData.BuList = m_BEBuList;
            this.ConditionData.KmkList = m_BEKmkList;
            this.ConditionData.HojoSimpleList = m_BEHojoList;
            this.ConditionData.AreaUserList = m_BEAreaUserList;
            this.ConditionData.PastCompTermList.AddRange(m_BEPastCompTermList);
            this.ConditionData.InTranNameList = m_BEInTranNameList;
        }

        /// <summary>
        /// 終了時の処理を行います。
        /// </summary>
        /// <returns>成功した場合は true。それ以外は false。</returns>
        public override bool Closing()
        {
            // IsClosing is set before anything else so a DisplayView arriving during shutdown
            // returns at once. The running calculation is then flagged to stop and the exclusive
            // lock released before the base close.
            this.IsClosing = true;
            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null) { this.DisplayViewState.Cancel = true; }
            }

            this.UnlockInTranAdjustedData();

            bool success = base.Closing();
            if (!success)
            {
                // If the base refuses to close, the flag is cleared so DisplayView works again.
                this.IsClosing = false;
            }
            return success;
        }

        /// <summary>
        /// 表示処理のキャンセル処理を行います。
        /// </summary>
        public override void CancelView()
        {
            // Only flags the running state. BeginCalculate sees Cancel between its steps, and its
            // finally block completes the ViewDocument with Cancel true.
            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null) { this.DisplayViewState.Cancel = true; }
            }
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// マスタ再取得処理です
        /// </summary>
        public void RefreshEntity()
        {
            // 強制再取得
            this.SyncCacheMasterRefresh();

            // 科目
            this.m_BEKmkList.SyncFull();

            // 補助科目
            this.m_BEHojoList.SyncFull();

            // 部門
            this.m_BEMgrList.SyncFull();

            // 部署管理の場合
            if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // Bu is refreshed only when BuManageMode is not NotManage, the same rule
                // GetMasterList and SyncCacheMasterRefresh use for m_BEBuList.
                this.m_BEBuList.SyncFull();
            }
        }


        /// <summary>
        /// マスタキャッシュの強制再取得処理です。
        /// </summary>
        /// <returns>成功の場合trueを、失敗の場合falseを返します。</returns>
        private bool SyncCacheMasterRefresh()
        {
            // Starts server cache syncs for Kmk, Hojo, Mgr and, with Bu management, Bu at the same
            // time, then ends each one. Results are checked only after all have ended, so every
            // started call is ended even when one fails.
            CPKmk cpKmk = CPKmkFactory.Create();
            CPHojo cpHojo = CPHojoFactory.Create();
            CPMgr cpMgr = CPMgrFactory.Create();
            CPBu cpBu = CPBuFactory.Create();

            IAsyncResult ar_Kmk = cpKmk.BeginSyncCache(this.CallerId, null, null);
            IAsyncResult ar_Hojo = cpHojo.BeginSyncCache(this.CallerId, null, null);
            IAsyncResult ar_Mgr = cpMgr.BeginSyncCache(this.CallerId, null, null);

            // ar_Bu stays null without Bu management, which leaves result_Bu null; the loop below
            // skips null results.
            IAsyncResult ar_Bu = null;
            if (this.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                ar_Bu = cpBu.BeginSyncCache(this.CallerId, null, null);
            }

            BusinessResult result_Kmk = cpKmk.EndSyncCache(ar_Kmk);
            BusinessResult result_Hojo = cpHojo.EndSyncCache(ar_Hojo);
            BusinessResult result_Mgr = cpMgr.EndSyncCache(ar_Mgr);

            BusinessResult result_Bu = null;
            if (ar_Bu != null)
            {
                result_Bu = cpBu.EndSyncCache(ar_Bu);
            }

            List<BusinessResult> resultList = new List<BusinessResult>();
            resultList.Add(result_Kmk);
            resultList.Add(result_Hojo);
            resultList.Add(result_Mgr);
            resultList.Add(result_Bu);

            // Shows only the first error, checked in Kmk, Hojo, Mgr, Bu order, and returns false.
            foreach (BusinessResult result in resultList)
            {
                if (result != null && result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                    return false;
                }
            }
            return true;
        }

        #region プロファイル
        /// <summary>
        /// プロファイルを読み込みます。
        /// </summary>
        internal void LoadProfile()
        {
            // Entries live in a section named by the program id, so NH30 and NH40 keep separate
            // settings.
            string programId = this.ClientInfo.ProgramId;

            // ローミングユーザプロファイル読み込み
            using (ProfileSettings roamingUsersSettings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // Vertical is the default passed to GetEnum; the value read is applied to the main
                // form's input direction.
                MovingDirectionType movingDirectionType = (MovingDirectionType)roamingUsersSettings.Sections[programId].Entries["MovingDirectionType"].GetEnum(MovingDirectionType.Vertical);
                this.MainForm.SetInputDirection(movingDirectionType);
            }

            // ローカルユーザプロファイル読み込み
            using (ProfileSettings localUsersSettings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.CategoryArea))
            {
                // 自動反映チェック
                this.MainForm.AutoReflect = localUsersSettings.Sections[programId].Entries["AutoReflect"].GetBool(false);
            }
        }

        /// <summary>
        /// プロファイルを保存します。
        /// </summary>
        internal void SaveProfile()
        {
            // Writes back the same two entries LoadProfile reads, each to the storage it was read
            // from, and saves each store separately.
            string programId = this.ClientInfo.ProgramId;

            // ローミングユーザプロファイル保存
            using (ProfileSettings roamingUsersSettings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // チェック方向
                roamingUsersSettings.Sections[programId].Entries["MovingDirectionType"].SetEnum(this.MainForm.MovingDirectionType);
                // プロファイルを保存
                roamingUsersSettings.Save();
            }
            // ローカルユーザプロファイル保存
            using (ProfileSettings localUsersSettings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.CategoryArea))
            {
                // 自動反映チェック
                localUsersSettings.Sections[programId].Entries["AutoReflect"].SetBool(this.MainForm.AutoReflect);
                // プロファイルを保存
                localUsersSettings.Save();
            }
        }
        #endregion

        /// <summary>
        /// 印刷区分の選択肢に対応する条件を設定する
        /// </summary>
        public void InitializeOutputPreviewCodeSetting()
        {
            // Exposes the base class's InitializeOutputMgrBuCodeSetting under a public name.
            base.InitializeOutputMgrBuCodeSetting();
        }



        /// <summary>
        /// 入力画面数値の編集する前の処理
        /// </summary>
        /// <param name="treeData">フォーカスをが拾得する欄</param>
        /// <returns>成功ならtrueを返す</returns>
        public Boolean EnterInputModifyEntity(AccTreeData treeData)
        {
            // 直接参照している変数が一緒なら何もしない
            if (treeData == this.ModifiedTreeData)
            {
                // Re-entering the row already being edited keeps it as the edit target.
                return true;
            }

            // Tagプロパティがnullなら何もしない
            if (treeData.Tag == null)
            {
                // A row without a Tag does not replace the edit target, so a later Save still uses
                // the last tagged row.
                return true;
            }

            // 編集中のデータを直接参照するオブジェクトをセットする
            this.ModifiedTreeData = treeData;

            return true;
        }

        /// <summary>
        /// 画面が表示された時の処理
        /// </summary>
        /// <returns>成功ならtrueを返す</returns>
        /// <remarks>比較会社会計期間が取得出来なかったならば、テーブル再構築し、比較会社会計期間を登録する</remarks>
        public Boolean FormShown()
        {
            // 予算内部取引消去調整データの場合は、比較会社会計期間は使わないので、すぐに終了
            if (this.InTranKind == InTranKind.BudgetData)
            {
                // BudgetData skips the term checks entirely, so for NH40 FormShown never calls
                // InitializePastCompTerm or EditPastCompTerm.
                return true;
            }
            // 比較会社会計期間の取得
            if (this.m_BEPastCompTermList.Count == 0)
            {
                // 取得出来なかったならば、テーブル再構築を行う
                if (!this.InitializePastCompTerm())
                {
                    // An empty cached list leads to the server's Initialize call; if it fails,
                    // FormShown returns false.
                    return false;
                }
            }
            else if (!BEPastCompTerm.CheckChain(this.XComp, this.m_BEPastCompTermList))
            {
                // 比較会社会計期間に過不足があるならば、比較会社会計期間編集画面を開く
                this.EditPastCompTerm();
            }

            // An incomplete term chain opens the edit dialog, but FormShown still returns true
            // either way.
            return true;
        }

        /// <summary>
        /// 年度区分に対応する比較会社会計期間を取得する
        /// </summary>
        /// <param name="yearBefore">年度区分</param> 
        /// <returns>比較会社会計期間</returns>
        public BEPastCompTerm GetTargetPastCompTerm(YearBefore yearBefore)
        {
            // Returns the first term whose YearBefore matches, or null if none does. Callers that
            // use the result directly, such as GetTargetMonthRange for Before1Year, depend on a
            // LastYear term being present.
            return this.m_BEPastCompTermList.Find((BEPastCompTerm target) => { return target.YearBefore == yearBefore; });
        }

        /// <summary>
        /// 比較会社会計期間 取得
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool InitializePastCompTerm()
        {
            BusinessEntityResult<List<BEPastCompTerm>> result = CPPastCompTermFactory.Create().Initialize(base.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }
            // On success the cache is replaced with the server's list, and the same items are
            // appended to ConditionData.PastCompTermList.
            this.m_BEPastCompTermList.Clear();
            this.m_BEPastCompTermList.AddRange(result.Target);
            this.ConditionData.PastCompTermList.AddRange(m_BEPastCompTermList);
            return true;
        }

        /// <summary>
        /// 編集画面
        /// </summary>
        public void EditPastCompTerm()
        {
            // The view is cleared and focus moved before the modal dialog opens, so no calculated
            // rows remain on screen while terms are edited.
            this.MainForm.ClearView(false, true);
            this.MainForm.FocusFirst();

            PastCompTermDialogController dialog = new PastCompTermDialogController(this.ClientInfo, this.XComp, this.m_BEPastCompTermList);
            // The flag goes into the dialog and is read back afterwards, so the state reported
            // after one opening is passed to the next.
            dialog.IsCreatedLog = this.IsCreatedModifyPastCompTermLog;
            dialog.Execute(this.MainForm);
            this.IsCreatedModifyPastCompTermLog = dialog.IsCreatedLog;
        }

        /// <summary>
        /// 科目で入力された金額を補助科目へ反映
        /// </summary>
        /// <param name="treeData">反映する科目が入っているrow</param>
        /// <returns>成功:true 失敗:false</returns>
        public Boolean ReflectMoney(AccTreeData treeData)
        {
            // With a null treeData, kmkId and hojoId stay 0 and report stays null. The block after
            // the server call runs only when an id is non-zero, so report is not dereferenced in
            // that case.
            BEInTranAdjustedDataReport report = null;
            int kmkId = 0;
            int hojoId = 0;

            if (treeData != null)
            {
                report = treeData.Tag as BEInTranAdjustedDataReport;
                // A row whose Tag is not a report fails before any server call.
                if (report == null) { return false; }
                kmkId = report.KmkId;
                hojoId = report.HojoId;
            }

            CPInTranAdjustedData cpInTranAdjustedData = CPInTranAdjustedDataFactory.Create();
            // Called before ReflectKmkMoneyFromHojo, which is given this.ReportCondition and the
            // two ids.
            this.MainForm.RetrieveCondition(false);

            #region 勘定科目で入力した金額を補助科目へ反映
            // 勘定科目で入力した金額を反映
            BIInTranAdjustedDataReportResult result = cpInTranAdjustedData.ReflectKmkMoneyFromHojo(this.CallerId, this.ReportCondition, kmkId, hojoId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }
            // 複数月度入力ログ作成処理
            this.CreateLog();


            // 反映が勘定科目の場合、画面モデルとの整合性を取る
            if (kmkId != 0 || hojoId != 0)
            {
                // 合計行を更新
                report.MonthlyItem = result.Target.MonthlyItem;

                // 勘定科目で入力した金額を反映した補助科目リストの入力欄を全て更新
                if (result.ReflectKmkInTranAdjustedDataReportList != null)
                {
                    // Each returned row is matched in the view by KmkId, HojoId and ShoId. Rows
                    // not found in ViewDocument.ReportList are skipped; matched rows have their
                    // whole MonthlyItem list replaced before AdjustDataView redraws them.
                    result.ReflectKmkInTranAdjustedDataReportList.ForEach((BEInTranAdjustedDataReport list) =>
                    {
                        // 勘定科目は選択されているのでそれに付随する補助科目の金額を反映
                        BEInTranAdjustedDataReport target = this.MainForm.ViewDocument.ReportList.Find((BEInTranAdjustedDataReport target_) =>
                        {
                            return target_.KmkId == list.KmkId && target_.HojoId == list.HojoId && target_.ShoId == list.ShoId;
                        });
                        if (target != null)
                        {
                            target.MonthlyItem = list.MonthlyItem;
                            this.MainForm.AdjustDataView(target);
                        }
                    });
                }
            }

            #endregion

            return true;
        }

        /// <summary>
        /// 勘定科目属性名を取得する
        /// </summary>
        /// <param name="beKmk">親:勘定科目エンティティ</param>
        /// <returns>string</returns>
        public string GetKmkAttributeName(BEKmk beKmk)
        {
            // Matches on LinkNumber; a Kmk without a matching attribute yields an empty string
            // instead of the labelled text.
            BEKmkAttribute target = this.m_BEKmkAttributeList.Find((BEKmkAttribute beKmkAttribute) => { return beKmkAttribute.LinkNumber == beKmk.KmkAttributeLinkNumber; });
            if (target == null)
            {
                return string.Empty;
            }

            return string.Format("勘定科目属性：{0}（{1}）", target.GroupName, target.Name);
        }

        /// <summary>「金額」の複写元とする勘定科目か</summary>
        /// <param name="beKmk">勘定科目情報</param>
        /// <returns>
        /// 「金額」の複写元とする場合は true。
        /// それ以外は false。
        /// </returns>
        public Boolean IsMoneyCopyKmk(BEKmk beKmk)
        {
            // 予算データの場合は非対象
            if (this.InTranKind == InTranKind.BudgetData)
            {
                // BudgetData rows never copy money, whatever the Kmk.
                return false;
            }

            // 部署管理を常に使用する場合
            if (this.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // Companies whose BuManageMode is AllKmk also never copy money.
                return false;
            }

            // 商品を取得
            NpcProductType product = GetNpcProductType();

            // 商品別
            if (product == NpcProductType.Npc)
            {
                // ネットプロ
                if (beKmk.KmkAttributeLinkNumber == 269500 || beKmk.KmkAttributeLinkNumber == 269600 || beKmk.KmkAttributeLinkNumber == 689900)
                {
                    // Npc accepts three attribute link numbers, DesktopCloud accepts only 689900,
                    // and any other product type falls through to false.
                    return true;
                }
            }
            else if (product == NpcProductType.DesktopCloud)
            {
                // ソリューション会計
                if (beKmk.KmkAttributeLinkNumber == 689900)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 件数1以上の管理部門か部署無指定があるかの判定
        /// </summary>
        /// <param name="mgrId">管理部門ID</param>
        /// <returns>true:ある false:ない</returns>
        public Boolean HasLockMgrBu(int mgrId)
        {
            // 部署管理を使用する場合
            if (this.InTranKind == InTranKind.JournalData && this.GetBuManageMode == BuManageMode.AllKmk)
            {
                // 指定された管理部署を持つロック部署が存在しないか
                Boolean isNotExistsBu =
                    !(
                        // m_BEBuList：権限/機能ロック部署含めたキャッシュ
                        this.m_BEBuList.Any(bu => bu.MgrId == mgrId && !this.FilterBu(bu))
                    );
                // 指定された管理部署を持つロック部署が存在しない場合に限り
                // 一律部署無指定による抽出が可能とする
                this.BuAllowNoSpecify = isNotExistsBu;
                // Only JournalData with AllKmk looks at Bu rows. It returns true when at least one
                // Bu under mgrId is Reference-locked (FilterBu false), and sets BuAllowNoSpecify
                // to the opposite. Example: mgrId 3 with only unlocked Bu rows, or none, returns
                // false and sets BuAllowNoSpecify true.
                return !isNotExistsBu;
            }
            // 部署管理を使用しないならば管理部門が抽出対象
            this.BuAllowNoSpecify = (this.GetBuManageMode ==
                BuManageMode.NotManage) ? true : false;
            // Every other case returns true. BuAllowNoSpecify is true only when GetBuManageMode is
            // NotManage, for example NH40 with NotManage.
            return true;
        }

        /// <summary>
        /// 部門権限/機能ロックされているか
        /// </summary>
        /// <param name="mgr">制限するか判定する部門情報</param>
        /// <returns>true:制限しない false:制限する</returns>
        public Boolean FilterMgr(BEMgr mgr)
        {
            // Returns false only for Reference locks; any other MgrLockType counts as usable.
            return !(mgr.MgrLockType == MasterLockType.Reference);
        }

        /// <summary>
        /// 部署権限/機能ロックされているか
        /// </summary>
        /// <param name="bu">制限するか判定する部門情報</param>
        /// <returns>true:制限しない false:制限する</returns>
        public Boolean FilterBu(BEBu bu)
        {
            // Returns false only for Reference locks; HasLockMgrBu negates this to count locked Bu
            // rows.
            return !(bu.BuLockType == MasterLockType.Reference);
        }

        #region 「当年度」「翌年度」「前年度」の月度リストを取得
        /// <summary>年度による対象月度リスト取得処理</summary>
        /// <param name="inZanYear">内部残高年度区分</param>
        /// <returns>対象月度リスト</returns>
        public List<BEMonthRange> GetTargetMonthRange(InZanYear inZanYear)
        {
            // 当年度
            if (inZanYear == InZanYear.ThisYear)
            {
                // Returns the ConditionData list object itself, so any change a caller makes shows
                // up in ConditionData.
                return this.ConditionData.MonthRangeList;
            }
            // 翌年度
            else if (inZanYear == InZanYear.NextYear)
            {
                // Returns the controller's own NextMonthRangeList, the list Load filled.
                return this.NextMonthRangeList;
            }
            // 前年度
            else if (inZanYear == InZanYear.Before1Year)
            {
                List<BEMonthRange> beMonthRangeList = new List<BEMonthRange>();
                // Builds new BEMonthRange items field by field from the LastYear term's
                // PastMonthRangeList, so last-year months can be used like this year's. If
                // GetTargetPastCompTerm finds no LastYear term, this throws
                // NullReferenceException.
                this.GetTargetPastCompTerm(YearBefore.LastYear).PastMonthRangeList.ForEach((BEPastMonthRange monthRange) =>
                {
                    beMonthRangeList.Add(new BEMonthRange
                    {
                        Id = monthRange.Id,
                        Month = monthRange.Month,
                        FromDate = monthRange.FromDate,
                        ToDate = monthRange.ToDate,
                        QuarterMode = monthRange.QuarterMode,
                        HalfMode = monthRange.HalfMode,
                        State = monthRange.State,
                        OrderNumber = monthRange.OrderNumber,
                    });
                });
                return beMonthRangeList;
            }
            else
            {
                // Any other InZanYear yields an empty list, so ExecuteOutputCore adds no month
                // captions for it.
                return new List<BEMonthRange>();
            }
        }
        #endregion



        /// <summary>
        /// 断面エンティティの比較
        /// </summary>
        /// <param name="beInTranAdjustedData">内部取引消去調整データ</param>
        /// <param name="editedInTranAdjustedData">内部取引消去調整データ</param>
        /// <returns>変更ならtrue</returns>
        /// <remarks>変更があるかは、金額だけを比較する</remarks>
        private Boolean IsModified(BEInTranAdjustedData beInTranAdjustedData, BEInTranAdjustedData editedInTranAdjustedData)
        {
            // Only Money is compared; Save treats a difference in any other field as no change.
            if (beInTranAdjustedData.Money != editedInTranAdjustedData.Money) { return true; }
            return false;
        }

        /// <summary>
        /// 複数月度入力ログ作成処理
        /// </summary>
        private void CreateLog()
        {
            // 未作成であれば作成する
            if (this.IsCreatedLog == false)
            {
                // 集計定義名
                string inTranTermName = "内部取引消去調整データ";
                // The log label follows ReportCondition.Kind, not the InTranKind chosen by program
                // id.
                if (this.ReportCondition.Kind == InTranKind.BudgetData)
                {
                    inTranTermName = "予算内部取引消去調整データ";
                }

                string inTranName = string.Empty;
                // If no InTranName matches the condition's Type, the name part of the summary
                // stays empty.
                BEInTranName beInTranName = this.m_BEInTranNameList.Find((BEInTranName target) => { return target.InTranType == this.ReportCondition.Type; });
                if (beInTranName != null)
                {
                    inTranName = beInTranName.Name;
                }

                // ログ作成
                string summary = string.Empty;
                if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    // For a Bu condition both the Bu and its owning Mgr go into the summary.
                    BEBu beBu = this.ConditionData.BuList.Find((BEBu target) => { return target.Id == this.ReportCondition.MgrBuCondition.Id; });
                    BEMgr beMgr = this.ConditionData.MgrList.Find((BEMgr target) => { return target.Id == beBu.MgrId; });
                    summary = string.Format("{0}[{1} {2} {3} {4} {5}]を修正", inTranTermName, inTranName, beMgr.Code, beMgr.Name, beBu.Code, beBu.Name);
                }
                else
                {
                    // For any non-Bu type the condition Id is looked up as a Mgr id.
                    BEMgr beMgr = this.ConditionData.MgrList.Find((BEMgr target) => { return target.Id == this.ReportCondition.MgrBuCondition.Id; });
                    summary = string.Format("{0}[{1} {2} {3}]を修正", inTranTermName, inTranName, beMgr.Code, beMgr.Name);
                }
                AccOperationLog.Write(this.CallerId, new BEOperationLog { Type = OperationLogType.Change, Summary = summary });
                // The flag is set after writing. Repeated saves under one condition therefore
                // write a single log until CalcInTranType, CalcMgrBuCondition or a caller clears
                // IsCreatedLog.
                this.IsCreatedLog = true;
            }
        }

        /// <summary>
        /// 内部取引消去調整データ情報を保存する
        /// </summary>
        /// <param name="month">月</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool Save(int month)
        {
            // 変更もしくは追加が無い場合は何もしない
            if (this.ModifiedTreeData == null) { return true; }

            // 変更、もしくは追加を行った断面の情報を取得
            BEInTranAdjustedDataReport report = this.ModifiedTreeData.Tag as BEInTranAdjustedDataReport;

            // 空レポート(追加行のTAG)値の場合は何もしない(ありえないけど)
            if (report == null) { return true; }

            // Save builds a record from the edited month and clones it, then passes the clone to
            // MainForm.RetrieveInTranAdjustedData, whose false result ends the save. Modify is
            // called with the clone only when its Money then differs from the record. Example: a
            // HojoLine row edited in month 4 sends Month 4 with its KmkId and HojoId, and ShoId
            // left unset.
            BEKmk beKmk = null;     // 保存する勘定科目
            BEHojoSimple beHojo = null;    // 保存する補助科目
            BEHojoSimple beSho = null;     // 保存する枝番

            //// 保存する体系を判定
            // 科目
            if (report.DataType == DataType.KmkLine)
            {
                beKmk = report.Kmk;
            }
            // 科目-補助
            else if (report.DataType == DataType.HojoLine)
            {
                beKmk = report.Kmk;
                beHojo = report.Hojo;
            }
            // 科目-補助-補助枝番
            else if (report.DataType == DataType.ShoLine)
            {
                beKmk = report.Kmk;
                beHojo = report.Hojo;
                beSho = report.Sho;
            }
            else { return true; }

            // 変更されるモデルの対象月を保存
            BEInTranAdjustedDataMonthlyItem editedMonthlyItem = report.MonthlyItem.Find((BEInTranAdjustedDataMonthlyItem target) => { return target.Month == month; });

            // 保存用の断面を作る
            BEInTranAdjustedData beReportProperty = new BEInTranAdjustedData
            {
                Kind = this.ReportCondition.Kind,                 // 集計対象内部取引区分
                Type = this.ReportCondition.Type,                 // 内部取引区分
                InZanYear = this.ReportCondition.InZanYear,       // 内部残高年度区分
                Month = editedMonthlyItem.Month,                  // 集計対象月度
                JournalClass = this.ReportCondition.JournalClass, // 集計対象伝票区分ビットフラグ付き列挙型
                KmkId = beKmk.Id,                                 // 勘定科目ID
                DrCrMode = report.DrCrMode,                       // 貸借区分
                Money = editedMonthlyItem.Money,                  // 金額
            };
            // 合計行の場合
            if (beReportProperty.Month == 0)
            {
                // 集計対象伝票区分ビットフラグ付き列挙型に０をセットする
                beReportProperty.JournalClass = JournalClass.All;
            }

            // 管理部署
            if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                // The month item was picked by number. Month 0 is the total row and is saved with
                // JournalClass.All instead of the chosen class. For a Bu condition MgrId is the
                // Bu's owning Mgr and BuId the Bu itself, matching how DisplayView derives lock
                // keys.
                beReportProperty.MgrId = this.ConditionData.BuList.Find((BEBu target) => { return target.Id == this.ReportCondition.MgrBuCondition.Id; }).MgrId;    // 管理部署の管理部門の部門ID
                beReportProperty.BuId = this.ReportCondition.MgrBuCondition.Id;    // 管理部署の部署の部署ID
            }
            else
            {
                // Any non-Bu condition stores its Id as MgrId with BuId 0.
                beReportProperty.MgrId = this.ReportCondition.MgrBuCondition.Id;    // 管理部かの管理部署の部門ID
                beReportProperty.BuId = 0;  // 管理部なので0
            }

            // 補助科目
            if (beHojo != null) { beReportProperty.HojoId = beHojo.Id; }   // 補助科目ID
            // 枝番
            if (beSho != null) { beReportProperty.ShoId = beSho.Id; }   // 枝番科目ID

            // 集計条件により　再取得した情報
            BEInTranAdjustedData beInTranAdjustedData = beReportProperty.Clone();

            // 集計条件により　再取得 入力重複チェック
            if (!this.MainForm.RetrieveInTranAdjustedData(beInTranAdjustedData)) { return false; }

            // 変更をチェック 届いた情報が修正前の情報と異なるかを比較
            // 画面モデルから取得した情報と画面モデル上での「修正前データ」が異なるかを比較
            if (!this.IsModified(beReportProperty, beInTranAdjustedData)) { return true; }

            // ファクトリから　内部残高データ　管理インスタンス取得
            BIInTranAdjustedDataResult result = CPInTranAdjustedDataFactory.Create().Modify(
                this.CallerId,
                beInTranAdjustedData,
                this.MainForm.AutoReflect
                );

            // エラーチェック
            if (result.Status == BusinessStatus.Error)
            {
                // On error the view is left untouched and no log is written; the edited item keeps
                // the value it already had.
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            // ログを作成する
            this.CreateLog();

            // 内部金額取引消去調整税抜額データを最新情報に更新
            editedMonthlyItem.Money = result.Target.Money;

            // 科目から反映を使った場合の科目親だけでなく、反映した科目よる補助科目等も更新する。
            if (result.ReflectKmkInTranAdjustedDataList != null)
            {
                // Rows changed by reflection come back with their month. Each is matched in the
                // view by Kmk, Hojo and Sho ids, and only that month's Money is updated, unlike
                // ReflectMoney, which replaces the whole MonthlyItem list.
                result.ReflectKmkInTranAdjustedDataList.ForEach((BEInTranAdjustedData list) =>
                {
                    Int32 kmkId = list.KmkId;
                    Int32 hojoId = list.HojoId;
                    Int32 shoId = list.ShoId;
                    Int32 month_ = list.Month;

                    BEInTranAdjustedDataReport target = this.MainForm.ViewDocument.ReportList.Find((BEInTranAdjustedDataReport target_) =>
                    {
                        return target_.KmkId == kmkId && target_.HojoId == hojoId && target_.ShoId == shoId;
                    });
                    if (target != null)
                    {
                        BEInTranAdjustedDataMonthlyItem foundItem = target.MonthlyItem.Find((BEInTranAdjustedDataMonthlyItem target_) => { return target_.Month == month_; });
                        foundItem.Money = list.Money;

                        this.MainForm.AdjustDataView(target);
                    }
                });
            }

            // 消去反映被消去
            // 当該金額変更の消去反映により金額が変更になった方にも影響を及ぼす可能性が
            // 有るので複数月度出力設計書文言の再計算を行う
            this.MainForm.ReCalcReportList();

            return true;
        }

        /// <summary>
        /// 作業テーブルのアンロック
        /// </summary>
        public Boolean UnlockInTranAdjustedData()
        {
            // With no record held it succeeds at once. After a failed unlock the record is kept,
            // so a later call retries the same release.
            if (this.InTranAdjustedDataLockRecord != null && !this.UnlockCore(this.InTranAdjustedDataLockRecord))
            {
                return false;
            }
            this.InTranAdjustedDataLockRecord = null;
            return true;
        }

        /// <summary>
        /// 作業テーブルのアンロック
        /// </summary>
        /// <param name="record">ロックを解除するレコード情報</param>
        /// <returns>ロック:true 失敗:false</returns>
        private bool UnlockCore(BEExclusiveRecord record)
        {
            // A server error is shown and reported as false, and the caller then keeps its lock
            // record.
            BusinessResult unlockResult = CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, record);
            if (unlockResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, unlockResult, this.ClientInfo.Caption);
                return false;
            }
            return true;
        }

        /// <summary>
        /// データのクリア
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool BatchErase()
        {
            // Derives the same MgrId/BuId pair as Save from ReportCondition.MgrBuCondition, then
            // maps the single-valued JournalClass and InTranType onto their flag enums for the
            // server call.
            int mgrId;
            int buId;

            // 管理部署
            if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
            {
                // マスタ情報から管理部門の部門ID探す
                mgrId = this.ConditionData.BuList.Find((BEBu target) => { return target.Id == this.ReportCondition.MgrBuCondition.Id; }).MgrId;

                // 集計対象の管理部署の部署ID
                buId = this.ReportCondition.MgrBuCondition.Id;
            }
            else
            {
                // 集計対象の管理部署の部門ID
                mgrId = this.ReportCondition.MgrBuCondition.Id;

                // 集計対象の管理部署の部署ID 管理部署を使ってないので0を入れる
                buId = 0;
            }

            // 選択された伝票区分
            JournalClassFlags jourClass;
            // Each JournalClass value maps to its own flag; any unlisted value throws
            // TormetoArgumentException before anything is erased.
            switch (this.ReportCondition.JournalClass)
            {
                case JournalClass.All:
                    jourClass = JournalClassFlags.All;
                    break;
                case JournalClass.NyuKin:
                    jourClass = JournalClassFlags.NyuKin;
                    break;
                case JournalClass.ShuKin:
                    jourClass = JournalClassFlags.ShuKin;
                    break;
                case JournalClass.Ury:
                    jourClass = JournalClassFlags.Ury;
                    break;
                case JournalClass.Siire:
                    jourClass = JournalClassFlags.Siire;
                    break;
                case JournalClass.Hen:
                    jourClass = JournalClassFlags.Hen;
                    break;
                default:
                    throw new TormetoArgumentException("想定外の JournalClass が指定されました。");
            }
            // Kei is OR-ed into every selection, so NyuKin becomes NyuKin | Kei and All becomes
            // All | Kei.
            jourClass |= JournalClassFlags.Kei;   // 常に、計を選択する必要がある。

            // 集計対象内部取引区分
            InTranKind kind = this.ReportCondition.Kind;

            // 内部取引区分
            InTranTypeFlags inTranType;
            // InTranType maps one to one onto InTranTypeFlags; an unknown value throws before the
            // server call.
            switch (this.ReportCondition.Type)
            {
                case InTranType.Expense:
                    inTranType = InTranTypeFlags.Expense;
                    break;
                case InTranType.Revenue:
                    inTranType = InTranTypeFlags.Revenue;
                    break;
                case InTranType.Sot:
                    inTranType = InTranTypeFlags.Sot;
                    break;
                case InTranType.Ubt:
                    inTranType = InTranTypeFlags.Ubt;
                    break;
                default:
                    throw new TormetoArgumentException("想定外の InTranType が指定されました。");
            }

            // 対象年度区分
            InZanYear inZanYear = this.ReportCondition.InZanYear;

            // 内部取引消去調整税抜額データを削除
            BusinessResult deleteResult = CPInTranAdjustedDataFactory.Create().BatchErase(this.CallerId, kind, inTranType, jourClass, inZanYear, mgrId, buId);
            if (deleteResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, deleteResult, this.ClientInfo.Caption);
                return false;
            }

            // ログを作成する
            this.CreateLog();

            return true;
        }

        /// <summary>
        /// 作業テーブルのロック
        /// </summary>
        /// <param name="mgrId">管理部門ID</param>
        /// <param name="buId">管理部署ID</param>
        /// <returns>ロックに成功した場合は true。それ以外は false。</returns>
        private Boolean Lock(Int32 mgrId, Int32 buId)
        {
            // Holding a lock for the same Mgr and Bu ids returns true without a server call.
            // Otherwise the old lock is released first, and a failed release fails the new lock
            // too.
            if (this.InTranAdjustedDataLockRecord != null &&
                this.InTranAdjustedDataLockRecord.TargetMultipleKey.IntKey1 == mgrId &&
                this.InTranAdjustedDataLockRecord.TargetMultipleKey.IntKey2 == buId)
            {
                return true;
            }

            if (!this.UnlockInTranAdjustedData())
            {
                return false;
            }

            BEExclusiveRecord record = new BEExclusiveRecord();
            // The record is keyed by this name and the (mgrId, buId) pair; IntKey1 and IntKey2 are
            // compared against these two ids on later calls.
            record.Name = "InTranAdjustedData";
            record.TargetMultipleKey = new MultipleKey(mgrId, buId);

            CPAccExclusiveRecord cpRecord = CPAccExclusiveRecordFactory.Create();

            BIExclusiveRecordResult result = cpRecord.Lock(this.CallerId, record);

            if (result.IsLocked)
            {
                this.InTranAdjustedDataLockRecord = result.LockedRecord;
            }
            else
            {
                // When the lock is refused, the first ExclusiveRecords entry's user is looked up
                // to name the holder; if no area user is found, the fallback name set just below
                // is shown.
                BEAreaUserCondition condition = new BEAreaUserCondition();
                condition.UserId = result.ExclusiveRecords[0].UserId;

                BusinessEntityResult<List<BEAreaUser>> areaUserResult = CPAreaUserFactory.Create().Find(this.CallerId, condition);

                string userName = "不明";
                if (areaUserResult.Target.Count > 0)
                {
                    userName = areaUserResult.Target[0].NameCache;
                }

                TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("ユーザー '{0}' が{1}を修正しているため編集を行うことができません。\r\nしばらく待ってから操作を実行してください。", userName, "内部取引消去調整データ"), this.ClientInfo.Caption);
            }

            // DisplayView stores this result in ViewDocument.IsLocked and starts the calculation
            // even when the lock is refused.
            return result.IsLocked;
        }



        #endregion









        #region 集計処理

        /// <summary>
        /// Runs on the delegate's worker thread. It fetches the list for the state's cloned
        /// condition, joins Kmk and Hojo masters and fills the ViewDocument, checking Cancel
        /// between steps. The finally block completes the document unless the server returned an
        /// error, which Failure has already reported.
        /// </summary>
        private void BeginCalculate(Object state)
        {
            OutputWorkerState workerState = state as OutputWorkerState;
            Boolean isComplete = true;
            try
            {
                // A state cancelled before the work starts still reaches Complete with Cancel true
                // through the finally block.
                if (workerState.Cancel) { return; }

                BusinessEntityWithLockResult<List<BEInTranAdjustedDataReport>> result = null;
                // The fetch runs inside CalclateScope; a false result ends the method before any
                // rows are added.
                if (!CalclateScope(() =>
                {
                    result = CPInTranAdjustedDataFactory.Create().GetBalanceList(
                        CallerId,
                        workerState.Condition,
                        false);     // 作業テーブルからのみ取得

                    if (workerState.Cancel) { return false; }

                    if (result.Status == BusinessStatus.Error)
                    {
                        // isComplete false stops the finally block from calling Complete, since
                        // Failure has already handled the document; the state's Condition is also
                        // nulled.
                        isComplete = false;
                        // 失敗した条件は覚えない（同じ条件の入力開始で集計し直す）
                        workerState.Condition = null;
                        workerState.ViewDocument.Failure(result);

                        return false;
                    }

                    // LoadMasters(false) runs before the Join below, which reads m_BEKmkList and
                    // m_BEHojoList.
                    this.LoadMasters(false);

                    return true;
                }))
                {
                    return;
                }
                if (workerState.Cancel) { return; }

                // 科目内訳登録
                result.Target.Join(this.m_BEKmkList, this.m_BEHojoList);
                if (workerState.Cancel) { return; }

                // 取得したエンティティをモデルにセットする
                workerState.ViewDocument.ReportList.AddRange(result.Target);

                if (workerState.Cancel) { return; }
            }
            finally
            {
                // Complete runs on every exit except the error path, including the early returns
                // on Cancel.
                if (isComplete) { workerState.ViewDocument.Complete(workerState.Cancel); }
            }
        }

        #endregion

        #region 集計

        /// <summary>
        /// ビューウインドウに集計結果を表示する
        /// </summary>
        /// <param name="owner">親フォーム</param>
        public override void DisplayView(Form owner)
        {
            // 終了メソッドが呼ばれていたら何もしない
            if (this.IsClosing) { return; }

            lock (this.m_ViewStateLock)
            {
                if (this.DisplayViewState != null)
                {
                    // A calculation still running for the same condition is kept (it shows its rows
                    // when it completes); a finished one is calculated again.
                    if (!this.DisplayViewState.ViewDocument.IsCompleted && !base.CanDisplayView(this.ReportCondition, this.DisplayViewState.Condition))
                    {
                        return;
                    }
                    // Any state not kept above is cancelled before being replaced. Its worker may
                    // still finish, but it writes into a ViewDocument the main form no longer
                    // shows.
                    this.DisplayViewState.Cancel = true;
                }

                // The new state is built from clones of ReportCondition and OutputCondition and
                // brings its own ViewDocument, which the main form switches to immediately.
                this.DisplayViewState = new OutputWorkerState(this.ReportCondition, this.OutputCondition);
                this.MainForm.ViewDocument = this.DisplayViewState.ViewDocument;
                // Both ids default to 0. A Bu condition takes the Bu id and its owning Mgr; a Mgr
                // condition takes only the Mgr id. Example: Bu 12 with MgrId 4 locks (4, 12), and
                // Mgr 4 locks (4, 0).
                Int32 mgrId = 0;
                Int32 buId = 0;

                // プリントを作る時必要となる変数を集計モデルと区別する為取得
                if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    // 個別／部署
                    buId = this.ReportCondition.MgrBuCondition.Id;

                    // 個別／部署
                    mgrId = this.ConditionData.BuList.Find((BEBu target) =>
                    {
                        return target.Id == buId;
                    }).MgrId;
                }
                else if (this.ReportCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                {
                    // 単独／部門
                    mgrId = this.ReportCondition.MgrBuCondition.Id;
                }

                // ロックを備えている場合はロック解除
                if (this.InTranAdjustedDataLockRecord != null
                    && this.InTranAdjustedDataLockRecord.TargetMultipleKey.IntKey1 != mgrId
                    && this.InTranAdjustedDataLockRecord.TargetMultipleKey.IntKey2 != buId)
                {
                    // The held lock is released here only when both keys differ. If the release
                    // fails, DisplayView returns before the view is initialized and no calculation
                    // starts.
                    if (!this.UnlockInTranAdjustedData())
                    {
                        return;
                    }
                }

                this.MainForm.ViewDocument.InitializeView();

                // ロック
                this.DisplayViewState.ViewDocument.IsLocked = this.Lock(mgrId, buId);

                // 選択された条件を取得
                CalcInTranType = this.ReportCondition.Type;
                // These setters may clear IsCreatedLog, so the first Save, ReflectMoney or
                // BatchErase under a new InTranType or Mgr/Bu writes a new log.
                CalcMgrBuCondition = this.ReportCondition.MgrBuCondition;
                // Started while m_ViewStateLock is still held; BeginCalculate itself never takes
                // that lock.
                this.StartDisplayViewAsync(this.DisplayViewState);
            }
        }

        private void StartDisplayViewAsync(OutputWorkerState state)
        {
            // BeginInvoke runs BeginCalculate on a thread-pool thread. The callback's EndInvoke
            // rethrows any exception from the worker, which is passed to base.ThrowException.
            Action viewCalc = () => this.BeginCalculate(state);

            AsyncCallback callBack = (IAsyncResult result) =>
            {
                try
                {
                    viewCalc.EndInvoke(result);
                }
                catch (Exception e)
                {
                    base.ThrowException(e);
                }
            };

            viewCalc.BeginInvoke(callBack, null);
        }
        #endregion












        #region 集計結果出力
        /// <summary>
        /// 集計結果のプレビュー画面を開きます。
        /// </summary>
        /// <param name="parent">親フォーム。</param>
        public void ShowPreviewDialogForForm(Form parent)
        {
            // Marks the header as Preview and runs ExecuteOutputCore with TormetoDirectPreview,
            // isForMainForm true and setOutput0Yen false.
            if (this.OutputConditionDialog != null && this.OutputConditionDialog.DocumentHeader != null)
            {
                this.OutputConditionDialog.DocumentHeader.OutputType = OutputType.Preview;
                this.ExecuteOutputCore(parent, OutputMethodType.TormetoDirectPreview, true, false);
            }
        }

        /// <summary>
        /// 帳簿出力管理オブジェクトエンジンを使用した出力処理を行います。
        /// </summary>
        /// <param name="parent">親画面</param>
        /// <param name="methodType">出力方法</param>
        /// <param name="isForMainForm">メイン画面の更新をするか</param>
        /// <param name="setOutput0Yen">0円を出力する設定にするか</param>

        private void ExecuteOutputCore(Form parent, OutputMethodType methodType, Boolean isForMainForm, Boolean setOutput0Yen)
        {
            OutputEngine outputEngine =
                new OutputEngine(this.Caption);
            outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;

            // 出力設計書一覧の選択されている出力設計書を取得
            string formatDisplayName = this.OutputCondition.GetOutputMethodCondition(methodType).FormatDisplayName;

            // 一致する出力設計書がない場合かどうか
            if (string.IsNullOrEmpty(formatDisplayName) ||
                !this.BEOutputDesignList.Exists((BECommonOutputDesignCatalog design) =>
                {
                    // Catalog names are compared with the database collation, not ordinary string
                    // equality.
                    return StringTool.Equals(formatDisplayName, design.DisplayName, this.DatabaseCollationType);
                }))
            {
                // NH30は出力設計書が１種類なので決め打ち
                OutputDesignType designType = (methodType == OutputMethodType.ExcelSheet ? OutputDesignType.Excel : OutputDesignType.Normal);

                // 出力設計書一覧の最初の通常の出力設計書を取得
                foreach (BECommonOutputDesignCatalog bu in this.BEOutputDesignList)
                {
                    // When the saved name is empty or no longer in the catalog, the first design
                    // of the needed type is used instead: Excel for ExcelSheet, Normal for every
                    // other method.
                    if (bu.DesignType == designType)
                    {
                        formatDisplayName = bu.DisplayName;
                        break;
                    }
                }
            }

            // 一致する出力設計書がない場合は、NH30は出力設計書が1種類なので一致するものが絶対にある。
            BECommonOutputDesignCatalog outputDesign = null;
            // The loop does not break, so the last matching design wins: Excel for ExcelSheet,
            // Normal or ForPDF otherwise. A match must exist, because outputDesign.Name is read
            // right after the loop.
            foreach (BECommonOutputDesignCatalog designCatalog in this.GetOutputDesignList(formatDisplayName))
            {
                if (methodType == OutputMethodType.ExcelSheet)
                {
                    // NH30は出力設計書が1種類なので一致するものが絶対にある。
                    if (designCatalog.DesignType == OutputDesignType.Excel)
                    {
                        outputDesign = designCatalog;
                    }
                }
                else
                {
                    //ダイレクトファイル、画面プレビュー
                    if (designCatalog.DesignType == OutputDesignType.Normal
                        || designCatalog.DesignType == OutputDesignType.ForPDF)
                    {
                        formatDisplayName = designCatalog.DisplayName;
                        outputDesign = designCatalog;
                    }
                }
            }

            // The layout is loaded by the design's Name, while the loop above matched designs by
            // display name.
            outputEngine.DesignLayout = this.GetOutputDesignLayoutCore(outputDesign.Name);
            outputEngine.DesignLayout.ExtendItemDigits = this.GetDesignLayoutExtendItemDigits();

            // 画面プレビューと直接出力の場合のみ、選択条件により、モノクロを指定できる
            if (methodType != OutputMethodType.ExcelSheet &&
                this.OutputCondition.GetOutputMethodCondition(methodType).OptionSelectedIndex == 0)
            {
                // For methods other than ExcelSheet, option index 0 means monochrome; any other
                // index leaves colour as the layout has it.
                outputEngine.DesignLayout.Monochrome = true;
            }

            outputEngine.PrintSettings = base.PrintCondition;

            #region DocumentHeader
            ReportOutputDocument document = new ReportOutputDocument(this.ClientInfo.CallReceiver.Collation, this.XComp.Comp);
            // The engine's document is this ReportOutputDocument. OutputHelper casts it back to
            // add records, and the Excel overwrite and preview-print handlers are attached to it
            // just below.
            outputEngine.Document = document;

            ((AccOutputDocument)outputEngine.Document).FilePath = this.DocumentHeader.FilePath;
            ((AccOutputDocument)outputEngine.Document).ExcelOptionSelectedIndex = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.ExcelSheet).OptionSelectedIndex;
            ((AccOutputDocument)outputEngine.Document).ComfirmOverlapFileNameCase += this.OutputDocument_OutputExcelConfirming;
            ((AccOutputDocument)outputEngine.Document).PrintFromPreview += this.PrintFromPreview;

            //作成日時・集計条件
            BEInTranAdjustedDataReportPrintHeader beReportPrintHeader = new BEInTranAdjustedDataReportPrintHeader();

            // 内部取引区分名称
            BEInTranName beInTranName = this.m_BEInTranNameList.Find((BEInTranName target) => { return target.InTranType == this.ReportCondition.Type; });
            // If no InTranName matches, the header's InTranName stays unset.
            if (beInTranName != null)
            {
                beReportPrintHeader.InTranName = beInTranName.Name;
            }

            // 対象年度区分
            beReportPrintHeader.InZanYear = TermTool.GetEnumFieldText(this.ReportCondition.InZanYear.GetType(), this.ReportCondition.InZanYear);

            // 選択された伝票区分
            beReportPrintHeader.JournalClass = this.ReportCondition.JournalClass.ToStringEx();

            // 部署管理なし
            if (this.XComp.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // Without Bu management the code column width is 3. With it, the width is the
                // larger of 3 and the company's Bu code length, so a Bu code length of 5 gives 5.
                beReportPrintHeader.MaxCodeLength = 3;
            }
            else // 部署管理あり
            {
                beReportPrintHeader.MaxCodeLength = Math.Max((short)3, this.XComp.Comp.BuCodeLength);
            }

            // 上限、下限年月度取得
            IntDate startDate;
            IntDate endDate;
            // Start and end dates come from the company term, the next-year month list or last
            // year's term, according to InZanYear.
            this.GetTargetTermLimit(this.ReportCondition.InZanYear, out startDate, out endDate);
            beReportPrintHeader.StartDate = startDate;
            beReportPrintHeader.EndDate = endDate;

            // 期首残高表示
            if (this.InTranKind == InTranKind.JournalData)
            {
                // JournalData gets an opening-balance caption before the months, so NH30 prints
                // one more column than NH40 for the same months.
                document.CaptionList.Add("期首残高");
            }

            // 選択された月度を文字列に入れる
            this.GetTargetMonthRange(this.ReportCondition.InZanYear).ForEach((BEMonthRange monthRange) =>
            {
                if (monthRange.State)
                {
                    // Only months with State true become captions, and the month number passes
                    // through ToZenkakuKana.
                    document.CaptionList.Add(string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString())));
                }
            });

            // 最大段数を設定
            if (this.InTranKind == InTranKind.BudgetData)
            {
                // BudgetData fits 6 money columns per page; JournalData, which has the extra
                // opening-balance caption, fits 7.
                document.PrintMoneyColumnMaxCount = 6;
            }
            else
            {
                document.PrintMoneyColumnMaxCount = 7;
            }

            // 改ページが必要な場合、NH30, NH40では1レコード分２ページの処理
            if (methodType != OutputMethodType.ExcelSheet
                && methodType != OutputMethodType.Preview
                && document.CaptionList.Count > document.PrintMoneyColumnMaxCount)
            {
                // For paged methods with more captions than fit on a page, each record spans two
                // pages; ExcelSheet and Preview never set this. Example: JournalData with 12
                // active months has 13 captions against a maximum of 7, so DirectExport prints two
                // pages per record.
                document.IsOneRecordTwoPage = true;
            }

            outputEngine.Document.Header = new List<BEInTranAdjustedDataReportPrintHeader> { beReportPrintHeader };
            #endregion

            // If PrepareDocument fails, output stops before any worker state or dialog is created.
            if (!outputEngine.PrepareDocument(parent, null))
            {
                return;
            }

            var state = new OutputWorkerState(this.ReportCondition, this.OutputCondition);
            state.OutputEngine = outputEngine;

            // 画面プレビューか？
            state.IsOnPreviewForMainForm = isForMainForm;

            // 出力方法の種類
            state.MethodType = methodType;

            #region 0円を出力するかのチェックがされているかどうか
            if (setOutput0Yen)
            {
                // setOutput0Yen turns IsOutput0Yen on and IsOmit0Yen off on the state's condition
                // objects. OutputHelper later sets IsOmit0Yen from IsOutput0Yen, so the two stay
                // consistent.
                state.OutputCondition.OtherOutputCondition.IsOutput0Yen = true;
                state.Condition.IsOmit0Yen = false;
            }
            #endregion

            #region WaitDialogを生成

            // WaitDialogを生成、出力先を指定
            WaitDialog waitDialog = new WaitDialog();
            state.WaitDialog = waitDialog;
            waitDialog.Tag = methodType;

            // プログレスバーを表示する
            waitDialog.ProgressBarVisible = true;
            waitDialog.ExecuteState = state;
            // ExecuteOutputAsync is the work the dialog runs, receiving this state as
            // executeState.
            waitDialog.Callback = new ExecuteCallback(this.ExecuteOutputAsync);

            //プログレスバーの表示方法の判定(非連続/総部署)

            if (this.OutputCondition.BuOutputCondition.SelectType == SelectType.MobilitySpecify || this.OutputCondition.BuOutputCondition.BuIdList.Count <= 1)
            {
                // A marquee bar is used for MobilitySpecify selection or a Bu list of at most one
                // entry; OutputHelper still sets MaximumProgressValue from the Mgr/Bu list.
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            }

            #endregion

            if (state.MethodType == OutputMethodType.DirectExport)
            {
                // DirectExport with PDF e-document integration shows the dialog modally and
                // uploads the file only when data was produced. Every other DirectExport falls
                // through to the modeless output task below.
                if (this.EDocUploadDataArea.Enabled && this.PdfEDocIntegration)
                {
                    this.EDocIntegrator.Items.Clear();
                    // 電子帳簿保存法 ON/Pdf 出力：指定
                    // 進捗表示（モーダルダイアログ）
                    if (waitDialog.ShowDialog(parent) == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (state.IsExistData)
                    {
                        this.PdfUpload(outputEngine.DocumentHeader.FilePath);
                    }
                    return;
                }
            }
            else if (methodType == OutputMethodType.TormetoDirectPreview)
            {
                // 計算
                waitDialog.ShowDialog(parent);

                // OutputHelper sets ReCalcCheck when zero-yen rows were omitted and an item came
                // back empty. A rerun passes isForMainForm false, so it cannot ask the question
                // again.
                if (state.ReCalcCheck)
                {
                    if (TormetoMessageBox.ShowQuestion(parent, "発生金額が、0円の科目を出力しますか？", this.ClientInfo.Caption, false))
                    {
                        ExecuteOutputCore(parent, methodType, false, true);
                        return;
                    }
                    else
                    {
                        TormetoMessageBox.ShowInformation(parent, "対象データがありません。", this.ClientInfo.Caption);
                        return;
                    }
                }

                if (state.IsExistData)
                {
                    // The preview opens only when data exists. A main-form preview without data
                    // shows no message, because ExecuteOutputAsync skips it when
                    // IsOnPreviewForMainForm is set.
                    outputEngine.ShowPreviewDailog(null);
                }

                return;
            }

            // 出力タスクの登録
            this.AddOutputTask(waitDialog);

            // WaitDialog表示
            waitDialog.Show(parent);
        }

        #region 確認ダイアログ表示

        /// <summary>
        /// Excel出力前にファイルの上書き確認ダイアログを出すメソッド
        /// </summary>
        /// <param name="sender">出力時に呼び出した人</param>
        /// <param name="args">OutputEventArgsを格納したイベント</param>
        private void OutputDocument_OutputExcelConfirming(Object sender, OutputEventArgs args)
        {
            // Builds a Yes/No/Cancel overwrite prompt with an apply-to-all option.
            Action action = () =>
            {
                TormetoMessageBox messageBox = new TormetoMessageBox(this.MainForm);
                messageBox.Text = string.Format("出力するファイル {0} は既に存在しています。\n\n「はい」を押すと、同じ名前のファイルを出力するファイルで置き換えます。\n「いいえ」を押すと、同じ名前のファイルを残して別名で出力します。\n「キャンセル」を押すと、以降の出力を取り消します。", args.FilePath);
                messageBox.Caption = this.Caption;
                messageBox.OptionMessage = "同じ処理を以降のファイルに適用(&A)";
                messageBox.DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2;
                messageBox.Icon = MessageBoxIcon.Question;
                messageBox.Buttons = MessageBoxButtons.YesNoCancel;

                args.Result = messageBox.Show();
                // Checking the option turns IsShowDialog off, so the same answer applies to later
                // files.
                args.IsShowDialog = !messageBox.OptionChecked;
            };
            // Invoke runs the prompt on MainForm's thread and waits for it, so args.Result is set
            // before this handler returns.
            this.MainForm.Invoke(action);
        }

        #endregion
        /// <summary>
        /// 出力設計書の拡張項目の桁数を取得する
        /// </summary>
        /// <returns>拡張項目の桁数</returns>
        private Dictionary<String, Int32> GetDesignLayoutExtendItemDigits()
        {
            // CodeLength is the widest of the Kmk, Cyu and Sho code lengths, plus Hojo unless
            // IsOmitHojo is set. Example: Kmk 5, Hojo 7, Cyu 4 and Sho 6 give 7, or 6 when Hojo is
            // omitted.
            Int32 outputCodeLength = 0;
            //補助を使用しない
            if (OutputCondition.OtherOutputCondition.IsOmitHojo)
            {
                outputCodeLength = XComp.Comp.KmkCodeLength;
            }
            else
            {
                outputCodeLength =
                    Math.Max(XComp.Comp.KmkCodeLength, XComp.Comp.HojoCodeLength);
            }
            outputCodeLength = Math.Max(outputCodeLength, XComp.Comp.CyuCodeLength);
            outputCodeLength = Math.Max(outputCodeLength, XComp.Comp.ShoCodeLength);

            Dictionary<String, Int32> dictionary;
            dictionary = new Dictionary<String, Int32>();
            dictionary.Add("CodeLength", outputCodeLength);

            return dictionary;
        }


        /// <summary>
        /// 出力方法を与えて、出力を行います。
        /// </summary>
        /// <param name="parent">親画面</param>
        /// <param name="methodType">出力方法の列挙</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // 出力処理
            this.ExecuteOutputCore(parent, methodType, false, false);

            // 印刷系操作ログ出力
            this.WriteOpelationLog(methodType);
        }

        /// <summary>
        /// Runs on the WaitDialog worker. If OutputHelper fails, the engine is marked cancelled;
        /// FinalizeDocument is called in every case.
        /// </summary>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            OutputWorkerState workerState = (OutputWorkerState)executeState;
            OutputEngine outputEngine = workerState.OutputEngine;
            #region 帳票ドキュメントを作る
            if (!this.OutputHelper(context, workerState, outputEngine))
            {
                outputEngine.Cancel = true;
            }
            #endregion

            // 進捗表示用のプログレスバーをマーキー形式に変更
            workerState.WaitDialogStyleChange(ProgressBarStyle.Marquee);


            // 出力を終了する
            BusinessEntityResult<BEOutput> result =
                outputEngine.FinalizeDocument();

            // IsExistData is reset before the result is read, so on an error it stays false and
            // ExecuteOutputCore neither previews nor uploads.
            workerState.IsExistData = false;
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(
                    result.ErrorMessage, this.Caption);
            }
            else
            {
                workerState.IsExistData = result.Target.ExistData;

                if (!workerState.IsExistData && !workerState.IsOnPreviewForMainForm)
                {
                    context.SetErrorOnFinish(
                        "対象データがありません。", this.ClientInfo.Caption, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region 出力集計
        private bool OutputHelper(
            WaitContext context, OutputWorkerState state, OutputEngine engine)
        {
            // success stays false on any cancel, and also when the loop stops early on an error.
            Boolean success = false;

            // 選択された条件を取得
            BEInTranAdjustedDataReportCondition condition = state.Condition;

            // 選択された出力用の設定等を取得
            OutputConditionEx outputCondition = state.OutputCondition;

            if (context.Cancel) { return success; }

            // 選択された管理部署リストを取得
            List<MgrBuCondition> execulteMgrBu = outputCondition.MgrBuOutputCondition.MgrIdList;

            // プログレスバーの最大値を設定
            context.MaximumProgressValue = execulteMgrBu.Count;

            // 0円を反映する情報を取得
            condition.IsOmit0Yen = !outputCondition.OtherOutputCondition.IsOutput0Yen;

            // 内部取引消去調整データを補助科目まで表示するかを取得
            condition.IsOmitHojo = outputCondition.OtherOutputCondition.IsOmitHojo;

            if (context.Cancel) { return success; }

            // 選択された項目の数分　データ集計を繰り返す
            Boolean isCancel = execulteMgrBu.Exists((MgrBuCondition mgrBu) =>
            {
                // Exists serves as a loop with early exit: the lambda returns true to stop on an
                // error and false to go on, so isCancel means an item failed.
                if (context.Cancel) { return false; }

                // Progress is advanced before the work, so an item counts even when its fetch
                // fails.
                context.ProgressValue++;

                // 管理部署の指定
                condition.MgrBuCondition = mgrBu;

                // The same condition object is reused with MgrBuCondition replaced for each item,
                // so each server call covers one Mgr or Bu.
                BusinessEntityResult<List<BEInTranAdjustedDataReport>> result = CPInTranAdjustedDataFactory.Create().GetBalanceList(
                    this.CallerId,
                    condition,
                    false            // 一時データから
                    );

                if (context.Cancel) { return false; }

                // エラーチェック
                if (result.Status != BusinessStatus.Success)
                {
                    // Any status other than Success, not only Error, is reported into
                    // state.ViewDocument and stops the loop.
                    state.ViewDocument.Failure(result);
                    return true;
                }

                // 新規に補助科目や、科目が追加されている場合に無駄に再取得しないように
                // 再取得判断はこのタイミングで行う
                if (result.Target.Count == 0 && condition.IsOmit0Yen && state.IsOnPreviewForMainForm)
                {
                    // An empty result with zero-yen rows omitted, in a main-form preview, sets
                    // ReCalcCheck; the loop still goes on to the next item.
                    state.ReCalcCheck = true;
                    return false;
                }

                // Masters are reloaded before the Join, which reads the ConditionData lists; these
                // share instances with m_BEKmkList and m_BEHojoList.
                this.LoadMasters(false);

                // 科目内訳登録
                result.Target.Join(this.ConditionData.KmkList, this.ConditionData.HojoSimpleList);

                if (context.Cancel) { return false; }

                // 終了処理
                // 対象データが１件以上ある場合は出力開始
                if (result.Target.Count > 0)
                {
                    ReportOutputDocument reportOutputDocument = engine.Document as ReportOutputDocument;
                    if (reportOutputDocument == null)
                    {
                        // If the engine document is not a ReportOutputDocument, the item is
                        // skipped without error.
                        return false;
                    }

                    BEMgr beMgr;
                    BEBu beBu;
                    // Header entities for the printed block: a Bu item looks up its Bu and owning
                    // Mgr, a Mgr item uses an empty BEBu, and any other type uses empty entities
                    // for both.
                    if (mgrBu.Type == MgrBuConditionType.Bu)
                    {
                        beBu = this.m_BEBuList.Find((BEBu target) => { return target.Id == mgrBu.Id; });
                        beMgr = this.m_BEMgrList.Find((BEMgr target) => { return target.Id == beBu.MgrId; });
                    }
                    else if (mgrBu.Type == MgrBuConditionType.Mgr)
                    {
                        beMgr = this.m_BEMgrList.Find((BEMgr target) => { return target.Id == mgrBu.Id; });
                        beBu = new BEBu();
                    }
                    else
                    {
                        beMgr = new BEMgr();
                        beBu = new BEBu();
                    }

                    // Records are added and executed item by item, so the output builds up one
                    // Mgr/Bu block at a time.
                    reportOutputDocument.AddRecords(reportOutputDocument.ConvertForPrint(
                         result.Target,
                         beMgr,
                         beBu,
                         outputCondition));

                    // 帳簿エンジンを利用する出力の処理(通常)
                    if (engine.ExecuteCurrentDocument().Status == BusinessStatus.Error)
                    {
                        // An engine error while executing the current document stops the loop and
                        // fails OutputHelper.
                        return true;
                    }
                }
                return false;
            });

            if (context.Cancel || isCancel)
            {
                return success;
            }

            success = true;
            return success;
        }

        /// <summary>
        /// 期間制限を入力検索条件、年度区分から取得する
        /// </summary>
        /// <param name="inZanYear">年度区分</param>
        /// <param name="startDate">開始日</param>
        /// <param name="endDate">終了日</param>
        private void GetTargetTermLimit(InZanYear inZanYear, out IntDate startDate, out IntDate endDate)
        {
            // Both dates start as new IntDate values and stay that way when nothing matches, for
            // example with no LastYear term or an InZanYear other than the three handled.
            startDate = new IntDate();
            endDate = new IntDate();

            // 選択された年度
            if (inZanYear == InZanYear.ThisYear)
            {
                startDate = this.ConditionData.Comp.StartDate;
                endDate = this.ConditionData.Comp.EndDate;
            }
            else if (inZanYear == InZanYear.NextYear)
            {
                if (this.NextMonthRangeList != null)
                {
                    // The range runs from the first entry's FromDate to the last entry's ToDate;
                    // entries are read by index, so the list needs at least one month.
                    startDate = this.NextMonthRangeList[0].FromDate;
                    endDate = this.NextMonthRangeList[this.NextMonthRangeList.Count() - 1].ToDate;
                }
            }
            else if (inZanYear == InZanYear.Before1Year)
            {
                BEPastCompTerm beTarget = this.GetTargetPastCompTerm(YearBefore.LastYear);
                if (beTarget != null)
                {
                    startDate = beTarget.StartDate;
                    endDate = beTarget.EndDate;
                }
            }
        }

        #endregion 出力集計

        #region マスタ取得ハンドラ



        /// <summary>
        /// 再取得処理で、比較会社会計期間を再取得する
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベントハンドラ引数</param>
        private void PastCompTermList_Retrieve(object sender, CachedListEventArgs<BEPastCompTerm> e)
        {
            CPPastCompTerm cpPastCompTerm = CPPastCompTermFactory.Create();
            // Fetches every term with a null condition; Items is set only on Success, and the
            // Result carries any error to the cache.
            e.Result = cpPastCompTerm.Find(this.CallerId, null); ;
            if (e.Result.Status == BusinessStatus.Success)
            {
                e.Items = (e.Result as BusinessEntityResult<List<BEPastCompTerm>>).Target;
            }
        }

        /// <summary>
        /// 地区登録ユーザマスタ モデルを生成します。
        /// </summary>
        void BEAreaUserList_Retrieve(object sender, CachedListEventArgs<BEAreaUser> args)
        {
            CPAreaUser cpAreaUser =
                CPAreaUserFactory.Create();

            // Queries only the logged-on user's rows, from cache, which is the row Load then looks
            // for.
            BEAreaUserCondition beAreaUserCondition = new BEAreaUserCondition();
            beAreaUserCondition.UserId = this.ClientInfo.CallReceiver.LogOnUserId;
            beAreaUserCondition.UserIdOperator = WhereQueryOperator.Equal;
            beAreaUserCondition.ByCache = true;

            args.Result =
                cpAreaUser.Find(this.CallerId, beAreaUserCondition);

            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items =
                    (args.Result as BusinessEntityResult<List<BEAreaUser>>).Target;
            }
        }

        /// <summary>
        /// アプリケーションに対応する商品区分を取得する
        /// </summary>
        /// <returns>商品区分</returns>
        private NpcProductType GetNpcProductType()
        {
            NpcProductType productType = default(NpcProductType);
            // One application id takes the product type from the company, the other is fixed to
            // DesktopCloud, and any other id returns the enum default.
            if (ApplicationConfig.AppId == "Psc20")
            {
                productType = this.XComp.Comp.ProductType;
            }
            else if (ApplicationConfig.AppId == "Ssc20")
            {
                productType = NpcProductType.DesktopCloud;
            }
            return productType;
        }

        /// <summary>
        /// 勘定科目属性マスタを再取得する
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベントハンドラ引数</param>
        private void BEKmkAttributeList_Retrieve(object sender, CachedListEventArgs<BEKmkAttribute> args)
        {
            BEKmkAttributeCondition beCondition = new BEKmkAttributeCondition();
            // Attribute rows are filtered to the same product type IsMoneyCopyKmk checks, so
            // GetKmkAttributeName only finds attributes for that product.
            beCondition.ProductType = this.GetNpcProductType();
            beCondition.ProductTypeOperator = WhereQueryOperator.Equal;
            beCondition.ByCache = true;

            args.Result = CPKmkAttributeFactory.Create().Find(this.CallerId, beCondition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = (args.Result as BusinessEntityResult<List<BEKmkAttribute>>).Target;
            }
        }

        /// <summary>
        /// 内部取引区分を再取得する
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベントハンドラ引数</param>
        private void BEInTranNameList_Retrieve(object sender, CachedListEventArgs<BEInTranName> args)
        {
            // Fetches all InTranName rows; CreateLog and the print header match them by
            // InTranType.
            args.Result = CPInTranNameFactory.Create().Find(this.CallerId, null, false);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = (args.Result as BusinessEntityResult<List<BEInTranName>>).Target;
            }
        }

        #region マスタ取得の個別処理
        /// <summary>
        /// 部署リストを再取得する
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベントハンドラ引数</param>
        private void BEBuList_RetrieveNH30(object sender, CachedListEventArgs<BEBu> args)
        {
            BEBuCondition beCondition = new BEBuCondition();
            beCondition.ByCache = true;
            beCondition.IsSelectBuGroup = true;

            // A full fetch when the cache needs all items; otherwise only rows whose update time
            // is after LastCachedTime are requested.
            if (!args.IsAllItemsRequired)
            {
                beCondition.UpdateTime = args.LastCachedTime;
                beCondition.UpdateTimeOperator = WhereQueryOperator.GreaterThan;
            }

            args.Result = CPBuFactory.Create().Find(this.CallerId, beCondition);
            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = (args.Result as BusinessEntityResult<List<BEBu>>).Target;
            }
        }

        /// <summary>
        /// 勘定科目一覧再取得処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベントハンドラ引数</param>
        private void BEKmkList_RetrieveNH30(object sender, CachedListEventArgs<BEKmk> args)
        {
            BEKmkCondition beKmkCondition = new BEKmkCondition();
            beKmkCondition.UseMode = true;
            beKmkCondition.ByCache = true;

            // メモは取得しない
            beKmkCondition.RequireMemo = false;

            // Same incremental rule as the Bu handler: with IsAllItemsRequired false, only Kmk
            // rows updated after LastCachedTime are fetched.
            if (!args.IsAllItemsRequired)
            {
                beKmkCondition.UpdateTime = args.LastCachedTime;
                beKmkCondition.UpdateTimeOperator = WhereQueryOperator.GreaterThan;
            }

            args.Result = CPKmkFactory.Create().Find(this.CallerId, beKmkCondition);

            if (args.Result.Status == BusinessStatus.Success)
            {
                var result = (args.Result as BusinessEntityResult<List<BEKmk>>).Target;
                args.Items = result;

                //複数月度入力ロックの勘定科目を検索し、ロック会社データにも存在するか
                lock (m_LockObjectKmkCheck)
                {
                    if (!IsExistsInputLockKmk)
                    {
                        // Once true, IsExistsInputLockKmk stays true: later fetches only search
                        // their own rows and are never allowed to clear it. Example: a full load
                        // with no locked Kmk leaves it false, and a later fetch containing one
                        // locked Kmk sets it true.
                        IsExistsInputLockKmk = result.Exists((BEKmk target) => { return target.KmkLockType != KmkLockType.None; });
                    }
                }
            }
        }

        /// <summary>
        /// 補助科目一覧再取得処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベントハンドラ引数</param>
        private void BEHojoSimpleList_RetrieveNH30(object sender, CachedListEventArgs<BEHojoSimple> args)
        {
            BEHojoCondition beHojoCondition = new BEHojoCondition();
            beHojoCondition.ByCache = true;

            // メモは取得しない
            beHojoCondition.RequireMemo = false;


            // Hojo rows follow the same rule: a full fetch when required, otherwise only rows
            // updated after LastCachedTime.
            if (!args.IsAllItemsRequired)
            {
                beHojoCondition.UpdateTime = args.LastCachedTime;
                beHojoCondition.UpdateTimeOperator = WhereQueryOperator.GreaterThan;
            }
            args.Result = CPHojoFactory.Create().FindSimple(this.CallerId, beHojoCondition);

            if (args.Result.Status == BusinessStatus.Success)
            {
                args.Items = (args.Result as BusinessEntityResult<List<BEHojoSimple>>).Target;
            }
        }
        #endregion

        #endregion マスタ取得ハンドラ








        /// <summary>出力状態</summary>
        private class OutputWorkerState
        {
            public OutputWorkerState(BEInTranAdjustedDataReportCondition condition, OutputConditionEx outputCondition)
            {
                // Each state holds clones of both conditions and its own ViewDocument; DisplayView
                // hands that document to the main form.
                this.Condition = condition.Clone();
                this.OutputCondition = outputCondition.Clone();
                this.ViewDocument = new ViewDocument();
            }

            /// <summary>検索条件</summary>
            public BEInTranAdjustedDataReportCondition Condition { get; set; }

            /// <summary>出力条件</summary>
            public OutputConditionEx OutputCondition { get; set; }

            public ViewDocument ViewDocument { get; set; }
            public TextFileCreator TextFileCreator { get; set; }

            public OutputEngine OutputEngine { get; set; }

            /// <summary>親ウィンドウ</summary>
            public Form Owner { get; set; }

            /// <summary>出力方式</summary>
            public OutputMethodType MethodType { get; set; }

            /// <summary>対象データが存在したか</summary>
            public Boolean IsExistData { get; set; }

            /// <summary>キャンセルしたかどうか</summary>
            public Boolean Cancel { get; set; }

            /// <summary>メイン画面のプレビューボタンか</summary>
            public Boolean IsOnPreviewForMainForm { get; set; }

            /// <summary>直接プレビューで再計算が必要か</summary>
            /// <value>再計算が必要ならTrue</value>
            public Boolean ReCalcCheck { get; set; }

            /// <summary>
            /// 進捗表示ダイアログ用
            /// </summary>
            public WaitDialog WaitDialog { get; set; }

            /// <summary>
            /// Called from the output worker. When the dialog needs marshalling, the style change
            /// is posted with BeginInvoke and not waited for.
            /// </summary>
            public void WaitDialogStyleChange(ProgressBarStyle style)
            {
                if (this.WaitDialog.InvokeRequired)
                {
                    this.WaitDialog.BeginInvoke(
                        new Action<ProgressBarStyle>(this.WaitDialogStyleChangeCore),
                        style);
                }
                else
                {
                    this.WaitDialogStyleChangeCore(style);
                }
            }

            private void WaitDialogStyleChangeCore(ProgressBarStyle style)
            {
                if (this.WaitDialog == null)
                {
                    return;
                }

                this.WaitDialog.ProgressBarStyle = style;
            }
        }
    }
}
