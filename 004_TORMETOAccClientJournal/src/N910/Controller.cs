/*
 * Loads the budget of one accounting unit under an exclusive lock, lets the screen edit it row by
 * row or in bulk, and prints it as a checklist. LoadCore derives the budget type, number and date
 * from ProgramId, and LoadProfile may replace the unit with the saved one. CallsBCCalculate reads
 * the report with a lock on the worker thread. ReflectedViewDocument then releases the previous
 * lock, keeps the new one and decides whether the report can be edited. BeginModify snapshots a
 * row, CancelModifiedData restores it and Save sends it. Every write of budget amounts goes
 * through Save(BEBudget), which requires IsLocked, merges the server's answer into the displayed
 * report and recalculates it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算入力（N910 当初予算・N920 補正予算・N930 流用・N940 翌年度予算）のコントローラです。
    /// 集計で会計区分（事業）の予算を予算科目の一覧にし、行の編集（BeginModify～Save～EndModify）で科目の予算を登録します。
    /// </summary>
    public class Controller : ReportOutputControllerBaseEx
    {
        #region フィールド

        /// <summary>編集中の予算科目（画面の行の Tag そのもの）</summary>
        private BEBudgetKmk m_ModifyTargetData;

        /// <summary>編集を始めたときの予算科目の写し（取り消しで戻します）</summary>
        private BEBudgetKmk m_ModifyTargetSourceData;

        /// <summary>表示している予算の排他制御レコード（編集のために押さえていなければ null）</summary>
        private BEExclusiveRecord m_ExclusiveRecord;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">メイン フォーム</param>
        /// <param name="container">コンテナ</param>
        public Controller(Form mainForm, IContainer container) : base(mainForm, container)
        {
            // The master caches start empty, and GetMasterList hands these same instances to the
            // base class for loading. LoadProfile, ValidateMgrBu, GetMgrBu and ExecuteOutput
            // search them afterwards.
            base.BEMgrList = new CachedList<BEMgr>();
            base.BEBuList = new CachedList<BEBu>();
            base.BEBuGroupList = new CachedList<BEBuGroup>();
            base.BEKmkList = new CachedList<BEKmk>();
            base.BEHojoSimpleList = new CachedList<BEHojoSimple>();
            base.BEHojoList = new CachedList<BEHojo>();
            base.BELabelList = new CachedList<BELabel>();
            base.BEInTranNameList = new CachedList<BEInTranName>();
            base.BERemList = new CachedList<BERem>();
            // Created once and refilled in place by GetBudgetNumberDate, so a reference obtained
            // from the property keeps showing the latest numbers.
            this.BEBudgetGetNumberDateList = new List<BEBudgetGetNumberDate>();
            this.LabelAndInTranName = new BELabelAndInTranName();
        }

        #endregion

        #region プロパティ

        /// <summary>編集中の予算科目（画面の行の Tag）。編集していなければ null。</summary>
        public BEBudgetKmk ModifyTargetData
        {
            get { return m_ModifyTargetData; }
        }

        /// <summary>編集を始めたときの予算科目の写し。編集していなければ null。</summary>
        public BEBudgetKmk ModifyTargetSourceData
        {
            get { return m_ModifyTargetSourceData; }
        }

        /// <summary>補正次数・流用回数を選ぶ予算（N920 補正・N930 流用）か</summary>
        public bool IsRevisionAndDivert
        {
            get
            {
                // With no ClientInfo this is false. Only the program ids N920 and N930 give true.
                return this.ClientInfo != null && (this.ClientInfo.ProgramId == "N920" || this.ClientInfo.ProgramId == "N930");
            }
        }

        /// <summary>回数ごとの予算日付と登録の有無（GetBudgetNumberDate で読みます）</summary>
        public List<BEBudgetGetNumberDate> BEBudgetGetNumberDateList { get; private set; }

        /// <summary>フセンと内部取引区分名称（月別予算入力の内訳で使います）</summary>
        public BELabelAndInTranName LabelAndInTranName { get; private set; }

        /// <summary>表示している予算を、この画面が編集のために押さえているか（Unlock で放します）</summary>
        public bool IsLocked { get; private set; }

        /// <summary>表示している予算が承認済みで編集できないか</summary>
        public bool IsApprovalLock
        {
            get
            {
                BEBudgetReport report = this.BudgetReport;
                // One header with an ApprovalRank other than None is enough to mark the whole
                // report as approved. With no report or no header list the result is false.
                return report != null && report.BudgetHeaderList != null
                    && report.BudgetHeaderList.Exists(header => header.ApprovalRank != ApprovalRank.None);
            }
        }

        /// <summary>アプリケーションに対応する商品区分</summary>
        public NpcProductType GetNpcProductType
        {
            get
            {
                // Any application id other than the two checked here yields
                // default(NpcProductType).
                NpcProductType productType = default(NpcProductType);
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
        }

        /// <summary>起動した画面が閉じたときの呼び戻しを望んでいるか</summary>
        public bool IsCallbackClient
        {
            // A launch by another screen counts as a callback request only when an InvocationState
            // was passed along.
            get { return this.IsLaunchedByClient && this.ClientInfo.InvocationState != null; }
        }

        /// <summary>起動した画面に返す条件（今の集計条件）</summary>
        public object KickConditionEx
        {
            get { return this.Condition; }
        }

        /// <summary>表示している予算</summary>
        private BEBudgetReport BudgetReport
        {
            get
            {
                var view = this.ViewDocument as ViewDocument;
                return view == null ? null : view.BudgetReport;
            }
        }

        /// <summary>ログオン ユーザーの ID（予算ヘッダーの入力者）</summary>
        private int InputAreaUserId
        {
            get
            {
                BEAreaUser user = this.GetLogOnUser;
                // With no logon user the id is 0, and that 0 is what Save and BudgetCopy send as
                // the input user.
                return user == null ? 0 : user.Id;
            }
        }

        #endregion

        #region 作るもの

        /// <summary>
        /// There is no separate condition dialog, so null is returned.
        /// </summary>
        protected override ReportConditionDialogBaseEx CreateConditonDialog() { return null; }

        /// <summary>予算チェックリストの出力条件の画面（出力条件 OutputCondition を見せます。出力は PDF の帳票だけで、テキスト ファイルは選べません）</summary>
        protected override ReportOutputConditionDialogBaseEx CreateOutputConditonDialog()
        {
            // The dialog edits OutputCondition directly. The text file choice is hidden, so only
            // the printer and PDF paths of ExecuteOutput are reachable from it.
            return new ReportOutputConditionDialogBaseEx { BindingEntity = this.OutputCondition, ProgramName = this.Caption, TextFileVisible = false };
        }

        protected override ReportOutputDocumentBase CreateOutputDocument() { return new BudgetCheckListOutputDocument(); }

        protected override IAccViewDocument CreateViewDocument() { return new ViewDocument(); }

        #endregion

        #region 起動

        /// <summary>画面のマスタ（会計区分・事業・科目・補助・フセン・内部取引区分・摘要）</summary>
        protected override List<ICachedList> GetMasterList(bool isInitialize)
        {
            // The same cached instances created in the constructor are returned, so whatever loads
            // them fills the lists that the rest of this class reads.
            var masterList = new List<ICachedList>();
            masterList.Add(base.BEMgrList);
            masterList.Add(base.BEBuList);
            masterList.Add(base.BEBuGroupList);
            masterList.Add(base.BEKmkList);
            masterList.Add(base.BEHojoSimpleList);
            masterList.Add(base.BEHojoList);
            masterList.Add(base.BELabelList);
            masterList.Add(base.BEInTranNameList);
            masterList.Add(base.BERemList);
            return masterList;
        }

        /// <summary>月次予算入力の月度は会社の月度範囲です。</summary>
        protected override void InitializeConditionData()
        {
            // The month ranges for monthly input come from the company's month ranges.
            this.ConditionData.MonthRangeList = new CachedList<BEMonthRange>(this.XComp.MonthRanges);
        }

        protected override SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize)
        {
            // Only the Mgr, Bu, Kmk and Hojo masters are flagged for synchronising.
            return SyncCacheMasterFlags.Mgr | SyncCacheMasterFlags.Bu | SyncCacheMasterFlags.Kmk | SyncCacheMasterFlags.Hojo;
        }

        /// <summary>
        /// プログラムの予算区分、ログオン ユーザーの担当会計区分、予算日付（期首）を集計条件にします。
        /// </summary>
        protected override bool LoadCore()
        {
            BEAreaUser logOnUser = base.GetLogOnUser;
            // Without a logon user there is neither a default unit nor an input user, so loading
            // stops here.
            if (logOnUser == null)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "起動ユーザーの取得に失敗しました。", this.ClientInfo.Caption);
                return false;
            }
            // N920 gives Revision with number 1, N930 gives Divert with number 1, N940 gives Next
            // with number 0, and every other id gives First with number 0.
            switch (this.ClientInfo.ProgramId)
            {
                case "N920":
                    this.Condition.NpcBudgetType = NpcBudgetType.Revision;
                    this.Condition.BudgetNumber = 1;
                    break;
                case "N930":
                    this.Condition.NpcBudgetType = NpcBudgetType.Divert;
                    this.Condition.BudgetNumber = 1;
                    break;
                case "N940":
                    this.Condition.NpcBudgetType = NpcBudgetType.Next;
                    this.Condition.BudgetNumber = 0;
                    break;
                default:
                    this.Condition.NpcBudgetType = NpcBudgetType.First;
                    this.Condition.BudgetNumber = 0;
                    break;
            }
            // The user's initial Mgr is the default unit, and LoadProfile may replace it next.
            this.Condition.MgrBu.Type = MgrBuConditionType.Mgr;
            this.Condition.MgrBu.Id = logOnUser.InitMgrId;
            // For N940 the budget date is the day after the company's end date. For the other
            // programs it is the company's start date.
            this.Condition.BudgetDate = this.ClientInfo.ProgramId == "N940" ? this.XComp.Comp.EndDate.AddDays(1) : this.XComp.Comp.StartDate;
            // This runs after the defaults are set, so a saved unit that still exists in the
            // masters overrides them.
            this.LoadProfile();
            // Building the label and in-transaction-name lists is deferred until the masters have
            // been loaded.
            this.MasterCompletedAcion(() => this.GetLabelAndInTranName());
            return base.LoadCore();
        }

        /// <summary>ほかの画面から起動されたとき、渡された条件（会計区分・回数・日付・科目）を集計条件にします。</summary>
        protected override void SetLaunchByClientCondition(string sourceProgramId, object launchState)
        {
            // Any launch state that is not a BEAccCondition is ignored, and the conditions set in
            // LoadCore stay as they were.
            var condition = launchState as BEAccCondition;
            if (condition == null)
            {
                return;
            }
            this.Condition.MgrBu = condition.MgrBu.Clone();
            this.Condition.BudgetNumber = condition.BudgetNumber;
            // An empty date from the launcher keeps the date that LoadCore derived from the
            // program.
            if (!condition.BudgetDate.IsEmpty())
            {
                this.Condition.BudgetDate = condition.BudgetDate;
            }
            this.Condition.Kmk = condition.Kmk;
            this.Condition.Hojo = condition.Hojo;
            this.Condition.Sho = condition.Sho;
            this.Condition.RemString1 = condition.RemString1;
        }

        /// <summary>マスタを読み直します（条件を画面に出し直す前）。</summary>
        public void RefreshEntity()
        {
            this.LoadMasters(true);
        }

        /// <summary>フセンと内部取引区分名称を、読んだマスタから作ります。</summary>
        public void GetLabelAndInTranName()
        {
            // New lists are built from the cached masters, and a null master gives an empty list,
            // so the two lists are never null after this call.
            this.LabelAndInTranName.Labels = base.BELabelList == null ? new List<BELabel>() : new List<BELabel>(base.BELabelList);
            this.LabelAndInTranName.InTranNames = base.BEInTranNameList == null ? new List<BEInTranName>() : new List<BEInTranName>(base.BEInTranNameList);
        }

        /// <summary>前回の会計区分（事業）を読みます。</summary>
        private void LoadProfile()
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                int mgrId = profile.Sections[this.ClientInfo.ProgramId].Entries["MgrBuId"].GetInt(0);
                MgrBuConditionType type = profile.Sections[this.ClientInfo.ProgramId].Entries["MgrBuType"].GetEnum(MgrBuConditionType.Mgr);
                // 前回のものが今の法人のマスタにあるときだけ使います。
                bool exists = (type == MgrBuConditionType.Mgr && base.BEMgrList.Exists(mgr => mgr.Id == mgrId))
                    || (type == MgrBuConditionType.Bu && base.BEBuList.Exists(bu => bu.Id == mgrId))
                    || (type == MgrBuConditionType.BuGroup && base.BEBuGroupList.Exists(group => group.Id == mgrId));
                // The saved unit is used only if it still exists in the master of its own type. A
                // launch from another screen keeps the launcher's unit even then.
                if (exists && !this.IsLaunchedByClient)
                {
                    this.Condition.MgrBu.Type = type;
                    this.Condition.MgrBu.Id = mgrId;
                }
            }
        }

        /// <summary>今の会計区分（事業）を次の起動のために保存します。</summary>
        public void SaveProfile()
        {
            // A launch from another screen does not save anything, so the launcher's choice never
            // becomes this screen's remembered unit.
            if (this.ClientInfo == null || this.IsLaunchedByClient)
            {
                return;
            }
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // The keys MgrBuId and MgrBuType in the section named by ProgramId are the same
                // ones that LoadProfile reads.
                profile.Sections[this.ClientInfo.ProgramId].Entries["MgrBuId"].SetInt(this.Condition.MgrBu.Id);
                profile.Sections[this.ClientInfo.ProgramId].Entries["MgrBuType"].SetEnum(this.Condition.MgrBu.Type);
                profile.Save();
            }
        }

        #endregion

        #region 条件

        /// <summary>
        /// 入力された会計区分（事業）のコードが読んだマスタにあるか確かめます（空なら指定なしで、集計条件のままにします）。なければ知らせて false。
        /// </summary>
        public bool ValidateMgrBu(IWin32Window owner, string mgrCodeText, string buCodeText)
        {
            // Blank text passes, because it means no unit was specified. Otherwise the code must
            // match a loaded Mgr as compared by SameCode.
            if (!string.IsNullOrWhiteSpace(mgrCodeText) && !base.BEMgrList.Exists(mgr => SameCode(mgr.Code, mgrCodeText)))
            {
                TormetoMessageBox.ShowExclamation(owner, TermTool.会計区分 + "を正しく指定してください。", this.Caption);
                return false;
            }
            // The Bu code is checked only when UseBu is set, so without it any Bu text passes.
            if (this.UseBu && !string.IsNullOrWhiteSpace(buCodeText) && !base.BEBuList.Exists(bu => SameCode(bu.Code, buCodeText)))
            {
                TormetoMessageBox.ShowExclamation(owner, TermTool.事業 + "を正しく指定してください。", this.Caption);
                return false;
            }
            return true;
        }

        /// <summary>コードが同じか（前後の空白と先頭の 0 を除いて比べます）</summary>
        private static bool SameCode(string code, string text)
        {
            string left = (code ?? string.Empty).Trim();
            string right = text.Trim();
            // Text matches exactly after trimming, or after stripping leading zeros. For example
            // "0012" and " 12" both become "12" and match, and "000" matches "0" because both
            // strip to an empty string.
            return left == right || (left.TrimStart('0') == right.TrimStart('0'));
        }

        /// <summary>集計条件の会計区分と事業（事業を指定しなければ 0）</summary>
        private void GetMgrBu(out int mgrId, out int buId)
        {
            // For a Mgr condition the id is used as it stands and buId stays 0.
            MgrBuCondition mgrBu = this.Condition.MgrBu;
            mgrId = mgrBu.Id;
            buId = 0;
            if (mgrBu.Type == MgrBuConditionType.Bu)
            {
                // For a Bu condition the Mgr comes from the Bu's MgrId, or 0 if the Bu is not in
                // the list, and buId is the chosen id.
                BEBu bu = base.BEBuList.Find(target => target.Id == mgrBu.Id);
                mgrId = bu == null ? 0 : bu.MgrId;
                buId = mgrBu.Id;
            }
            else if (mgrBu.Type == MgrBuConditionType.BuGroup)
            {
                // For a BuGroup condition only the group's Mgr is passed on, or 0 if the group is
                // missing, and buId stays 0.
                BEBuGroup buGroup = base.BEBuGroupList.Find(target => target.Id == mgrBu.Id);
                mgrId = buGroup == null ? 0 : buGroup.MgrId;
            }
        }

        /// <summary>回数ごとの予算日付と登録の有無を読みます。読めなければ false。</summary>
        public bool GetBudgetNumberDate()
        {
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            BusinessEntityResult<List<BEBudgetGetNumberDate>> result = CPBudgetFactory.Create().GetNumberDateList(this.CallerId, this.Condition.NpcBudgetType, mgrId, buId);
            // On error the message is shown and the previous list is left untouched.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            // The list is cleared and refilled in place rather than replaced.
            this.BEBudgetGetNumberDateList.Clear();
            this.BEBudgetGetNumberDateList.AddRange(result.Target);
            return true;
        }

        /// <summary>予算ヘッダーの、金額のある月別予算額の件数</summary>
        public int GetBudgetHeaderCount(BEBudgetHeader header)
        {
            BusinessEntityResult<int> result = CPBudgetFactory.Create().GetDataCount(this.CallerId, header);
            // An error is reported as a count of 0, without any message.
            return result.Status == BusinessStatus.Error ? 0 : result.Target;
        }

        /// <summary>集計条件（予算区分・回数・会計区分（事業））の予算ヘッダーの件数</summary>
        public int GetTargetBudgetHeaderCount()
        {
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            var condition = new BEBudgetHeaderCondition
            {
                NpcBudgetType = this.Condition.NpcBudgetType,
                NpcBudgetTypeOperator = WhereQueryOperator.Equal,
                BudgetNumber = this.Condition.BudgetNumber,
                BudgetNumberOperator = WhereQueryOperator.Equal,
                MgrId = mgrId,
                MgrIdOperator = WhereQueryOperator.Equal,
            };
            // The BuId filter is added only when a Bu was chosen, so a Mgr or BuGroup condition
            // counts headers by Mgr alone.
            if (buId != 0)
            {
                condition.BuId = buId;
                condition.BuIdOperator = WhereQueryOperator.Equal;
            }
            BusinessEntityResult<int> result = CPBudgetFactory.Create().GetHeaderCount(this.CallerId, condition);
            return result.Status == BusinessStatus.Error ? 0 : result.Target;
        }

        #endregion

        #region 集計

        /// <summary>集計条件の予算を読みます（作業スレッド）。</summary>
        protected override BusinessResult CallsBCCalculate(BEAccCondition condition)
        {
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            // Runs on the worker thread. The result must be a
            // BusinessEntityWithLockResult<BEBudgetReport>, because ReflectedViewDocument casts it
            // to that type.
            return CPBudgetFactory.Create().GetReportWithLock(this.CallerId, condition.NpcBudgetType, condition.BudgetNumber, mgrId, buId, this.FootNotesBudgetType);
        }

        /// <summary>このプログラムが備考を登録する予算区分（画面の備考と同じ: N910～N940）</summary>
        private NpcBudgetType FootNotesBudgetType
        {
            get
            {
                // N920, N930 and N940 map to their own budget types for notes, and every other id
                // maps to First.
                switch (this.ClientInfo.ProgramId)
                {
                    case "N920":
                        return NpcBudgetType.N920;
                    case "N930":
                        return NpcBudgetType.N930;
                    case "N940":
                        return NpcBudgetType.N940;
                    default:
                        return NpcBudgetType.First;
                }
            }
        }

        /// <summary>読んだ予算を表示ドキュメントに入れ、科目の予算計算をして、編集のために押さえます。</summary>
        protected override void ReflectedViewDocument(IAccViewDocument view, BusinessResult resultBase, object state)
        {
            var document = (ViewDocument)view;
            // This cast depends on CallsBCCalculate having returned the locked report result.
            var lockResult = (BusinessEntityWithLockResult<BEBudgetReport>)resultBase;
            BEBudgetReport report = lockResult.Target;
            // The previous lock is released before the new record is stored, so reading a second
            // report never keeps two locks. Unlock also clears IsLocked.
            this.Unlock();
            m_ExclusiveRecord = lockResult.ExclusiveRecord;
            BEMgr mgr = base.BEMgrList.Find(target => target.Id == report.MgrId);
            // The lock state comes from the Mgr master, and a Mgr that is not in the list counts
            // as None.
            report.MgrLockType = mgr == null ? MasterLockType.None : mgr.MgrLockType;
            // Totals are calculated with the same arguments that Save uses after merging saved
            // data.
            BEBudgetReport.CalculateReport(report, 0, this.GetNpcProductType);
            document.BudgetReport = report;
            document.FormalNameOutputMode = this.XComp.Comp.FormalNameOutputMode;
            // ほかの利用者が編集している予算（ロックできなかった）は参照だけです。
            document.IsAllNotEdit = report.MgrLockType != MasterLockType.None || this.IsApprovalLock || m_ExclusiveRecord == null;
            // IsLocked is true only when the Mgr is not locked, nothing is approved and the
            // exclusive record was obtained, and Save refuses to run without it.
            this.IsLocked = !document.IsAllNotEdit;
            // Any row being edited belonged to the previous report, so both references are
            // dropped.
            this.EndModify();
        }

        #endregion

        #region 編集

        /// <summary>行の予算科目の編集を始めます（入力できる科目の行だけ）。同じ行なら続けます。</summary>
        public void BeginModify(AccTreeData treeData)
        {
            var budgetKmk = treeData == null ? null : treeData.Tag as BEBudgetKmk;
            // Non-input rows and rows without a BEBudgetKmk tag are ignored, and any edit already
            // in progress continues unchanged.
            if (budgetKmk == null || !budgetKmk.InputItem)
            {
                return;
            }
            // Reselecting the same row keeps the existing snapshot, so a cancel still returns to
            // the values from when editing began.
            if (object.ReferenceEquals(m_ModifyTargetData, budgetKmk))
            {
                return;
            }
            m_ModifyTargetData = budgetKmk;
            this.TakeSourceData();
        }

        /// <summary>編集中の予算科目の今の金額・配分区分を、取り消しで戻す写しにします。</summary>
        private void TakeSourceData()
        {
            // The monthly list is replaced with per-item clones, so later changes to the row's
            // month items do not reach the snapshot. This needs a current row whose monthly list
            // is not null.
            m_ModifyTargetSourceData = m_ModifyTargetData.Clone();
            m_ModifyTargetSourceData.BudgetMonthlyItemList = m_ModifyTargetData.BudgetMonthlyItemList.Select(item => item.Clone()).ToList();
        }

        /// <summary>編集を終えます。</summary>
        public void EndModify()
        {
            // After this both properties are null, and CancelModifiedData and Save do nothing.
            m_ModifyTargetData = null;
            m_ModifyTargetSourceData = null;
        }

        /// <summary>編集中の予算科目を、編集を始めたときの金額・配分区分に戻します。</summary>
        public void CancelModifiedData()
        {
            // With no edit in progress there is nothing to restore.
            if (m_ModifyTargetData == null || m_ModifyTargetSourceData == null)
            {
                return;
            }
            m_ModifyTargetData.DistributionMode = m_ModifyTargetSourceData.DistributionMode;
            // The months are cloned again so a second cancel still has intact values. The itemize
            // list and the notes are put back as the same objects as in the snapshot.
            m_ModifyTargetData.BudgetMonthlyItemList = m_ModifyTargetSourceData.BudgetMonthlyItemList.Select(item => item.Clone()).ToList();
            m_ModifyTargetData.BudgetItemizeItemList = m_ModifyTargetSourceData.BudgetItemizeItemList;
            m_ModifyTargetData.FootNotes = m_ModifyTargetSourceData.FootNotes;
        }

        /// <summary>編集中の予算科目（行で入力した合計・配分区分）を登録します。</summary>
        public bool Save()
        {
            // With no row being edited there is nothing to send, and that counts as success.
            BEBudgetKmk budgetKmk = m_ModifyTargetData;
            if (budgetKmk == null)
            {
                return true;
            }
            // A single data entry is sent under the displayed header, or under a new header built
            // from the conditions when none exists yet.
            var budget = new BEBudget { BudgetHeader = this.CreateHeader(), BudgetDataList = new List<BEBudgetData>() };
            budget.BudgetDataList.Add(ToBudgetData(budgetKmk, budgetKmk.BudgetMonthlyItemList));
            return this.Save(budget);
        }

        /// <summary>月別予算入力で入力した予算を登録し、表示している予算科目に反映します。</summary>
        public bool Save(BEBudget budget)
        {
            // Reading without a lock, an approved budget or a locked Mgr all leave IsLocked false,
            // so nothing is sent.
            if (!this.IsLocked)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "この予算は編集できません。", this.Caption);
                return false;
            }
            // The logon user's id is sent as the input user, or 0 when there is no logon user.
            BusinessEntityResult<BEBudget> result = CPBudgetFactory.Create().Save(this.CallerId, budget, this.InputAreaUserId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            BEBudgetReport report = this.BudgetReport;
            if (report != null)
            {
                // The first save of a budget returns its new header, so a list is created to hold
                // it.
                if (report.BudgetHeaderList == null)
                {
                    report.BudgetHeaderList = new List<BEBudgetHeader>();
                }
                // The returned header replaces the one with the same Id, or is appended when there
                // is none.
                int index = report.BudgetHeaderList.FindIndex(header => header.Id == result.Target.BudgetHeader.Id);
                if (index < 0)
                {
                    report.BudgetHeaderList.Add(result.Target.BudgetHeader);
                }
                else
                {
                    report.BudgetHeaderList[index] = result.Target.BudgetHeader;
                }
                foreach (BEBudgetData data in result.Target.BudgetDataList)
                {
                    // Returned data is matched to displayed rows in IeBudgetKmkList by KmkId,
                    // CyuId and ShoId, and data without a matching row is skipped.
                    BEBudgetKmk budgetKmk = report.IeBudgetKmkList.Find(target => target.KmkId == data.KmkId && target.CyuId == data.CyuId && target.ShoId == data.ShoId);
                    // When the row already holds this very list the copy is skipped. Otherwise the
                    // returned mode, months, itemize list and notes become the row's values.
                    if (budgetKmk != null && !object.ReferenceEquals(budgetKmk.BudgetMonthlyItemList, data.BudgetMonthlyItemList))
                    {
                        budgetKmk.DistributionMode = data.DistributionMode;
                        budgetKmk.BudgetMonthlyItemList = data.BudgetMonthlyItemList;
                        budgetKmk.BudgetItemizeItemList = data.BudgetItemizeItemList;
                        budgetKmk.FootNotes = data.FootNotes;
                    }
                }
                // Totals are recalculated after every merge, so displayed sums follow the saved
                // months.
                BEBudgetReport.CalculateReport(report, 0, this.GetNpcProductType);
            }
            // 続けて同じ行を編集して取り消したときは、登録した金額に戻します。
            if (m_ModifyTargetData != null)
            {
                // The snapshot is retaken from the row as it stands after the merge.
                this.TakeSourceData();
            }
            return true;
        }

        /// <summary>予算科目を、この月別予算額で登録する予算データにします。</summary>
        private static BEBudgetData ToBudgetData(BEBudgetKmk budgetKmk, List<BEBudgetMonthlyItem> monthlyItems)
        {
            // The monthly list is a parameter rather than the row's own, so bulk operations can
            // send computed months without changing the displayed row before the server accepts
            // them.
            return new BEBudgetData
            {
                KmkId = budgetKmk.KmkId,
                CyuId = budgetKmk.CyuId,
                ShoId = budgetKmk.ShoId,
                DrCrMode = budgetKmk.DrCrMode,
                DistributionMode = budgetKmk.DistributionMode,
                BudgetMonthlyItemList = monthlyItems,
                BudgetItemizeItemList = budgetKmk.BudgetItemizeItemList,
                FootNotes = budgetKmk.FootNotes,
            };
        }

        /// <summary>表示している予算のヘッダー（まだなければ集計条件から作ります）</summary>
        private BEBudgetHeader CreateHeader()
        {
            BEBudgetReport report = this.BudgetReport;
            // The first displayed header is cloned. When there are no headers yet, a header is
            // built from the unit, budget type, number and date of the current conditions.
            if (report != null && report.BudgetHeaderList != null && report.BudgetHeaderList.Count > 0)
            {
                return report.BudgetHeaderList[0].Clone();
            }
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            return new BEBudgetHeader
            {
                MgrId = mgrId,
                BuId = buId,
                NpcBudgetType = this.Condition.NpcBudgetType,
                BudgetNumber = this.Condition.BudgetNumber,
                BudgetDate = this.Condition.BudgetDate,
            };
        }

        /// <summary>閉じるとき、編集のための押さえを放します。</summary>
        public override bool Closing()
        {
            // When the base refuses to close, the lock is kept because the screen stays open.
            if (!base.Closing())
            {
                return false;
            }
            this.Unlock();
            return true;
        }

        /// <summary>編集のための押さえ（予算の排他制御レコード）を放します。</summary>
        public void Unlock()
        {
            // IsLocked is cleared even when no record is held.
            this.IsLocked = false;
            if (m_ExclusiveRecord != null)
            {
                // The record is set to null after release, so calling Unlock again does nothing.
                CPAccExclusiveRecordFactory.Create().Unlock(this.CallerId, m_ExclusiveRecord);
                m_ExclusiveRecord = null;
            }
        }

        #endregion

        #region 一括の処理

        /// <summary>集計条件の予算を消します（eraseType が IncludesHeader ならヘッダーも）。</summary>
        public bool DeleteBudget(BudgetEraseType eraseType, BudgetSyomiSyushiType syomiSyushi)
        {
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            // All budget data for the current type, number and unit is passed to the delete
            // together with an empty list, and any error is shown by Succeeded.
            BusinessResult result = CPBudgetFactory.Create().Delete(this.CallerId, this.Condition.NpcBudgetType, this.Condition.BudgetNumber, mgrId, buId, eraseType, new List<int>());
            return this.Succeeded(result);
        }

        /// <summary>表示している予算の全科目の配分区分を変えます。</summary>
        public bool UpdateDistributionMode(DistributionMode distributionMode)
        {
            BEBudgetReport report = this.BudgetReport;
            if (report == null || report.BudgetHeaderList == null)
            {
                return false;
            }
            // There is one update per header, and the loop stops at the first failure with earlier
            // headers already changed.
            foreach (BEBudgetHeader header in report.BudgetHeaderList)
            {
                if (!this.Succeeded(CPBudgetFactory.Create().UpdateDistributionMode(this.CallerId, header, distributionMode)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 当初予算（First）または最終の補正予算（Final）を、集計条件の予算（翌年度予算）へ複写します。
        /// </summary>
        public bool BudgetCopy(BudgetCopySource copySource, bool copyDistribution, bool copyItemize, bool copyNotes)
        {
            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            // The copy comes from First number 0 unless Final finds a registered revision.
            NpcBudgetType fromType = NpcBudgetType.First;
            short fromNumber = 0;
            if (copySource == BudgetCopySource.Final)
            {
                BusinessEntityResult<List<BEBudgetGetNumberDate>> numbers = CPBudgetFactory.Create().GetNumberDateList(this.CallerId, NpcBudgetType.Revision, mgrId, buId);
                if (numbers.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, numbers, this.Caption);
                    return false;
                }
                // The last registered revision in the returned order is used. When no revision is
                // registered, the copy falls back to First.
                BEBudgetGetNumberDate last = numbers.Target.LastOrDefault(target => target.BudgetRegister);
                if (last != null)
                {
                    fromType = NpcBudgetType.Revision;
                    fromNumber = last.BudgetNumber;
                }
            }
            // Notes are copied from First when the source is First and from N920 otherwise, into
            // the budget type that this program uses for notes.
            BusinessResult result = CPBudgetFactory.Create().Copy(this.CallerId, fromType, fromNumber, this.Condition.NpcBudgetType, this.Condition.BudgetNumber,
                mgrId, buId, this.Condition.BudgetDate, copyDistribution, copyItemize, this.InputAreaUserId,
                copyNotes, fromType == NpcBudgetType.First ? NpcBudgetType.First : NpcBudgetType.N920, this.FootNotesBudgetType);
            return this.Succeeded(result);
        }

        /// <summary>正味科目の読替先の収支科目（資金収支科目: 借方の科目は借方の、貸方の科目は貸方の資金収支科目）。なければ 0。</summary>
        private static int SyushiKmkId(BEKmk kmk)
        {
            // A Dr account maps to its Dr fund account and any other account maps to its Cr one. A
            // mapping to itself counts as none, so an account with Id 5 whose DrShikinKmkId is 5
            // gives 0.
            int id = kmk.DrCrMode == DrCrMode.Dr ? kmk.DrShikinKmkId : kmk.CrShikinKmkId;
            return id == kmk.Id ? 0 : id;
        }

        /// <summary>一つの収支科目を読替先にしている正味科目が複数あるか</summary>
        public bool IsMultiSyomiKmk()
        {
            // Accounts are grouped by the income/expense account they map to, and the result is
            // true as soon as one group holds two or more accounts.
            return base.BEKmkList.Where(kmk => SyushiKmkId(kmk) != 0).GroupBy(SyushiKmkId).Any(group => group.Count() > 1);
        }

        /// <summary>
        /// 正味科目と収支科目（正味科目の資金収支科目）の間で予算額を読み替えます。正味から収支へは、収支科目の予算額をそれを読替先にする
        /// 正味科目の合計にします。収支から正味へは、収支科目の予算額を読替元の正味科目へ、複数あれば <paramref name="budgetRefectWay"/>
        /// （均等割・初めの科目・今の予算額の割合）で分けます。<paramref name="syomiSyushiRefectNonCorrespond"/> なら読替のない科目の予算額を消します。
        /// 入力できる科目の行（補助のない科目）だけが対象です。
        /// </summary>
        public bool BudgetAutoCopy(BudgetAutoRefectType budgetAutoRefectType, bool syomiSyushiRefectNonCorrespond, BudgetRefectWay budgetRefectWay)
        {
            BEBudgetReport report = this.BudgetReport;
            // Each group's key is an income/expense account id, and its elements are the net
            // accounts that map to it.
            List<IGrouping<int, BEKmk>> groups = base.BEKmkList.Where(kmk => SyushiKmkId(kmk) != 0).GroupBy(SyushiKmkId).ToList();
            if (groups.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "正味科目に読替先の収支科目（資金収支科目）が設定されていません。", this.Caption);
                return false;
            }
            if (report == null)
            {
                return false;
            }
            // The lookup finds the input row of an account with CyuId 0 in IeBudgetKmkList, or
            // null when no such row is shown.
            Func<int, BEBudgetKmk> line = kmkId => report.IeBudgetKmkList.Find(target => target.KmkId == kmkId && target.CyuId == 0 && target.InputItem);
            var results = new Dictionary<BEBudgetKmk, List<BEBudgetMonthlyItem>>();
            foreach (IGrouping<int, BEKmk> group in groups)
            {
                BEBudgetKmk syushi = line(group.Key);
                List<BEBudgetKmk> syomis = group.Select(kmk => line(kmk.Id)).Where(target => target != null).ToList();
                // A group is skipped when its income/expense row or all of its net rows are
                // missing.
                if (syushi == null || syomis.Count == 0)
                {
                    continue;
                }
                if (budgetAutoRefectType == BudgetAutoRefectType.SyomiToSyushi)
                {
                    // For each month of the income/expense row, the net rows' amounts for the same
                    // Month are added up. For example, April amounts of 100 and 50 give 150.
                    results[syushi] = syushi.BudgetMonthlyItemList.Select(item => new BEBudgetMonthlyItem
                    {
                        Month = item.Month,
                        Money = syomis.Sum(syomi => syomi.BudgetMonthlyItemList.Where(month => month.Month == item.Month).Sum(month => month.Money)),
                    }).ToList();
                    continue;
                }
                // These are the yearly totals of the net rows, in group order, and they are used
                // as weights for PrevBalance.
                List<decimal> owns = syomis.Select(syomi => syomi.BudgetMonthlyItemList.Sum(item => item.Money)).ToList();
                for (int index = 0; index < syomis.Count; index++)
                {
                    // The loop index is copied so each lambda keeps its own position.
                    int at = index;
                    results[syomis[index]] = syushi.BudgetMonthlyItemList.Select(item => new BEBudgetMonthlyItem
                    {
                        Month = item.Month,
                        Money = at == 0 ? item.Money - Enumerable.Range(1, owns.Count - 1).Sum(other => Share(item.Money, other, owns, budgetRefectWay))
                            : Share(item.Money, at, owns, budgetRefectWay),
                    }).ToList();
                }
            }
            if (syomiSyushiRefectNonCorrespond)
            {
                // The set holds every mapped account on both sides, including those in groups that
                // were skipped.
                var related = new HashSet<int>(groups.Select(group => group.Key).Concat(groups.SelectMany(group => group.Select(kmk => kmk.Id))));
                // Input rows outside any mapping that have a non-zero month are sent with month
                // entries that carry only their Month.
                foreach (BEBudgetKmk other in report.IeBudgetKmkList.Where(target => target.CyuId == 0 && target.InputItem && !related.Contains(target.KmkId)
                    && target.BudgetMonthlyItemList.Any(item => item.Money != 0)))
                {
                    results[other] = other.BudgetMonthlyItemList.Select(item => new BEBudgetMonthlyItem { Month = item.Month }).ToList();
                }
            }
            // Each row's computed months become one data entry under the displayed or newly built
            // header.
            var budget = new BEBudget { BudgetHeader = this.CreateHeader(), BudgetDataList = results.Select(pair => ToBudgetData(pair.Key, pair.Value)).ToList() };
            // When nothing was computed the result is true without calling Save, and otherwise
            // Save requires IsLocked.
            return budget.BudgetDataList.Count == 0 || this.Save(budget);
        }

        /// <summary>
        /// 収支科目の金額の、読替元の２番目以降の正味科目（owns: 各科目の今の予算額の index 番目）の分（初めの科目は残りの全部です）。
        /// 均等割は等分の切り捨て、初月に反映（First）は 0、今の予算額の割合（PrevBalance）はその割合の切り捨て（どれも 0 なら均等割）です。
        /// </summary>
        private static decimal Share(decimal money, int index, List<decimal> owns, BudgetRefectWay way)
        {
            // With First the other net rows get 0, so the first row receives the whole amount.
            if (way == BudgetRefectWay.First)
            {
                return 0m;
            }
            decimal total = owns.Sum();
            if (way == BudgetRefectWay.PrevBalance && total != 0)
            {
                // With PrevBalance the share is proportional. For example, money 100 with owns 300
                // and 100 gives the second row Truncate(100 × 100 / 400) = 25.
                return Math.Truncate(money * owns[index] / total);
            }
            // Any other way, and PrevBalance when every total is 0, splits evenly and truncates.
            // For example, 100 over three rows gives 33.
            return Math.Truncate(money / owns.Count);
        }

        /// <summary>
        /// 内訳金額の予算一括反映: 内訳のある科目の月別予算額を内訳の金額にして登録します。月の指定のない内訳（年間）は科目の配分区分で配分し、
        /// 月の指定のある内訳はその月に加えます。内訳のある科目がなければ知らせて false。
        /// </summary>
        public bool BudgetAllCopy()
        {
            BEBudgetReport report = this.BudgetReport;
            if (report == null)
            {
                return false;
            }
            // N940 uses the month ranges of the year that follows its budget date, and the other
            // programs use the company's ranges.
            List<BEMonthRange> ranges = this.ClientInfo.ProgramId == "N940"
                ? MonthRangeTool.GetNextMonthRange(this.Condition.BudgetDate)
                : new List<BEMonthRange>(this.XComp.MonthRanges);
            // Distribution starts at the month that contains the budget date.
            int startMonth = MonthRangeTool.GetContainMonth(ranges, this.Condition.BudgetDate);
            var budget = new BEBudget { BudgetHeader = this.CreateHeader(), BudgetDataList = new List<BEBudgetData>() };
            foreach (BEBudgetKmk budgetKmk in report.IeBudgetKmkList.Where(target => target.InputItem && target.BudgetItemizeItemList != null && target.BudgetItemizeItemList.Count > 0))
            {
                // The months start as fresh entries with only Month set, so earlier amounts are
                // not carried over.
                List<BEBudgetMonthlyItem> monthlyItems = budgetKmk.BudgetMonthlyItemList.Select(item => new BEBudgetMonthlyItem { Month = item.Month }).ToList();
                // The itemize entries with Month 0 are yearly amounts. Their sum is spread over
                // the months by the row's distribution mode.
                BEBudgetReport.DistributionMoney(startMonth, budgetKmk.BudgetItemizeItemList.Where(item => item.Month == 0).Sum(item => item.BudgetMoney),
                    monthlyItems, budgetKmk.DistributionMode, ranges);
                foreach (BEBudgetMonthlyItem monthly in monthlyItems)
                {
                    // Month-specific itemize amounts are added on top. For example, a June entry
                    // of 300 adds 300 to whatever June received from the yearly spread.
                    monthly.Money += budgetKmk.BudgetItemizeItemList.Where(item => item.Month == monthly.Month).Sum(item => item.BudgetMoney);
                }
                budget.BudgetDataList.Add(ToBudgetData(budgetKmk, monthlyItems));
            }
            // No input row with itemize entries means nothing to send.
            if (budget.BudgetDataList.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "内訳の登録されている科目がありません。", this.Caption);
                return false;
            }
            return this.Save(budget);
        }

        /// <summary>表示している予算の予算日付を変えます。</summary>
        public bool ChangeBudgetDate(IntDate newBudgetDate)
        {
            BEBudgetReport report = this.BudgetReport;
            if (report == null || report.BudgetHeaderList == null)
            {
                return false;
            }
            // All displayed headers are sent in one call.
            return this.Succeeded(CPBudgetFactory.Create().ChangeBudgetDate(this.CallerId, report.BudgetHeaderList, newBudgetDate));
        }

        #endregion

        #region 備考・承認

        /// <summary>科目の備考を新しく登録します。</summary>
        public bool CreateFootNotes(ref BEFootNotes footNotes, ref BEBudgetHeader budgetHeader)
        {
            // New notes and changed notes go through the same save path.
            return this.SaveFootNotes(ref footNotes, ref budgetHeader);
        }

        /// <summary>科目の備考を変えます。</summary>
        public bool ModifyFootNotes(ref BEFootNotes footNotes, ref BEBudgetHeader budgetHeader)
        {
            // New notes and changed notes go through the same save path.
            return this.SaveFootNotes(ref footNotes, ref budgetHeader);
        }

        private bool SaveFootNotes(ref BEFootNotes footNotes, ref BEBudgetHeader budgetHeader)
        {
            // On success the caller's footNotes is replaced with the entity the server returned,
            // and on failure it is left as it was passed.
            BusinessEntityResult<BEFootNotes> result = CPBudgetFactory.Create().SaveFootNotes(this.CallerId, footNotes);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            footNotes = result.Target;
            return true;
        }

        /// <summary>備考を、選んだ会計区分（事業）へ一括で複写します。</summary>
        public bool BatchCopyFootNote(BEFootNotesCopyCondition condition)
        {
            // The company's BuManageMode is passed along with the caller's copy condition.
            return this.Succeeded(CPBudgetFactory.Create().BatchCopyFootNotes(this.CallerId, condition, this.XComp.Comp.BuManageMode));
        }

        /// <summary>予算区分・回数の予算が承認済みの会計区分（事業）を返します（備考の複写先に選べません）。</summary>
        public bool FindBudgetCheckApproval(NpcBudgetType budgetType, short budgetNumber, out List<MgrBuCondition> approvalMgrBuList)
        {
            // The out list exists before the call, so it is never null even when false is
            // returned.
            approvalMgrBuList = new List<MgrBuCondition>();
            BusinessEntityResult<List<BEBudgetHeader>> result = CPBudgetFactory.Create().GetHeaders(this.CallerId, budgetType, budgetNumber);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            foreach (BEBudgetHeader header in result.Target.Where(target => target.ApprovalRank != ApprovalRank.None))
            {
                // A header with BuId 0 becomes a Mgr condition, and any other header becomes a Bu
                // condition on its BuId.
                approvalMgrBuList.Add(header.BuId == 0
                    ? new MgrBuCondition { Type = MgrBuConditionType.Mgr, Id = header.MgrId }
                    : new MgrBuCondition { Type = MgrBuConditionType.Bu, Id = header.BuId });
            }
            return true;
        }

        /// <summary>予算チェックリスト（印刷）: 印刷の条件の画面を出して出力します。</summary>
        public void ForBudgetCheckList()
        {
            // The dialog opens with Printer as the output method, and ExecuteOutput runs when the
            // output is carried out.
            this.ShowOutputConditionDialog(this.MainForm, OutputMethodType.Printer);
        }

        /// <summary>予算チェックリストの出力設計書の名前（出力設計書の置き場に登録がなければ config/designs の（名前）.xml）</summary>
        private const string BudgetCheckListDesignName = "TORMETO.Acc.N910.BudgetCheckList.OutputDesign";

        /// <summary>
        /// 表示している予算の科目と予算額を予算チェックリストに出力します（出力エンジンは PDF を書き、PDF ファイル以外はそれを開きます）。
        /// </summary>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            BEBudgetReport report = this.BudgetReport;
            if (report == null)
            {
                // Without a displayed report nothing is printed.
                return;
            }
            OutputDocumentHeader header = this.OutputConditionDialog.DocumentHeader;
            if (methodType != OutputMethodType.PdfFile)
            {
                // Any method other than PdfFile writes to a uniquely named file in the temp
                // folder, while PdfFile keeps the path chosen in the dialog.
                header.FilePath = Path.Combine(Path.GetTempPath(), "N910_" + Guid.NewGuid().ToString("N") + ".pdf");
            }
            header.CompanyName = this.XComp.Comp.FormalName;
            header.KoyomiMode = this.XComp.Comp.KoyomiMode;
            var engine = new OutputEngine(this.Caption) { DocumentHeader = header, PrintSettings = this.PrintCondition };
            // The layout is looked up by the design name constant.
            engine.DesignLayout = this.GetOutputDesignLayoutCore(BudgetCheckListDesignName);

            int mgrId, buId;
            this.GetMgrBu(out mgrId, out buId);
            BEMgr mgr = base.BEMgrList.Find(target => target.Id == mgrId);
            BEBu bu = buId == 0 ? null : base.BEBuList.Find(target => target.Id == buId);
            ReportOutputDocumentBase document = this.CreateOutputDocument();
            document.Comp = this.XComp.Comp;
            document.SelectedOutputMethodType = methodType;
            document.Header = new List<BudgetCheckListOutputDocument.PrintHeader>
            {
                new BudgetCheckListOutputDocument.PrintHeader
                {
                    // The Mgr name is followed by a full-width space and the Bu name when a Bu was
                    // chosen. A BuGroup condition shows only its Mgr name, and a missing Mgr gives
                    // an empty name.
                    MgrBuName = (mgr == null ? string.Empty : mgr.Name) + (bu == null ? string.Empty : "　" + bu.Name),
                    BudgetTypeName = TermTool.GetEnumFieldText(typeof(NpcBudgetType), this.Condition.NpcBudgetType),
                    BudgetDate = this.Condition.BudgetDate.ToString("yyyy/MM/dd"),
                },
            };
            engine.Document = document;
            // The rows are built here on the calling thread from the displayed report, before the
            // wait dialog starts.
            List<BEBudgetCheckListDetail> records = BudgetCheckListOutputDocument.CreateRecords(report, this.GetNpcProductType);
            // When preparation fails nothing is logged and nothing is output.
            if (!engine.PrepareDocument(parent, null))
            {
                return;
            }
            // The operation log is written only after preparation succeeds.
            this.WriteOpelationLog(methodType);
            using (var waitDialog = new WaitDialog(parent, methodType, engine, (context, state) =>
            {
                // This runs inside the wait dialog. An error from FinalizeDocument is recorded in
                // the context rather than shown at once.
                engine.Document.AddRecords(records);
                engine.ExecuteCurrentDocument();
                BusinessEntityResult<BEOutput> result = engine.FinalizeDocument();
                if (result.Status == BusinessStatus.Error)
                {
                    context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
                }
            }))
            {
                waitDialog.MessageCaption = this.Caption;
                // 出力のエラーは進捗画面が閉じるときに知らせます。
                if (waitDialog.ShowDialogWithParent() != DialogResult.OK || !string.IsNullOrEmpty(waitDialog.Context.ErrorMessage))
                {
                    // A dialog closed without OK, or a recorded output error, ends here with no
                    // preview.
                    return;
                }
                if (waitDialog.Exception != null)
                {
                    // An exception from the dialog is handed to AddOutputTask instead of opening a
                    // preview.
                    this.AddOutputTask(waitDialog);
                    return;
                }
                if (methodType != OutputMethodType.PdfFile)
                {
                    // Every method other than PdfFile opens the temp PDF in the preview.
                    engine.ShowPreviewDailog(parent);
                }
            }
        }

        #endregion

        private bool Succeeded(BusinessResult result)
        {
            // An error result is shown to the user here, so callers only need to check the
            // returned false.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }
            return true;
        }
    }
}
