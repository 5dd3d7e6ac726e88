/*
 * Reads the master data the journal controller works with through the client proxies and keeps it
 * in public lists. LoadMasters optionally reads the company and area users first, which sets
 * LogOnUser. If fixed masters are wanted, it then reads accounts, sub-accounts, departments,
 * accounting categories and remarks every time, and the other masters only as the Use… flags
 * allow. The first failed read is copied into result and ends the load. The lists then go to
 * InitMasters so JournalMasters can look them up, and InitialBu is taken from it. SyncMasters
 * refreshes the proxy caches, and GetInitialBuId and VerifyPermission answer single questions from
 * the loaded data.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面のコントローラが起動時にデータ領域から読むマスタです。
    /// どのマスタを読むかは派生クラスが Use～ で決めます。読んだマスタは JournalMasters（InitMasters）でも引けます。
    /// </summary>
    public abstract partial class JournalControllerCore
    {
        #region 読むマスタ（派生クラスが決めます）

        /// <summary>
        /// Each Use… flag decides whether LoadMasters reads that master. When a flag is false, the
        /// matching list is left as a new empty list rather than null.
        /// </summary>
        protected virtual bool UseKmkAttributeGroupMaster { get { return true; } }
        protected virtual bool UseAutoMaster { get { return true; } }
        protected virtual bool UseLabelMaster { get { return true; } }
        protected virtual bool UseInTranMaster { get { return true; } }
        protected virtual bool UseInitialBuMaster { get { return true; } }
        protected virtual bool UseTaxClassMaster { get { return true; } }
        protected virtual bool UseReserveMaster { get { return false; } }
        protected virtual bool UseBuGroupMaster { get { return true; } }
        protected virtual bool UseAllocationPattern { get { return false; } }
        protected virtual bool UseAllocationBasis { get { return false; } }
        protected virtual bool UseTrialBalancePattern { get { return false; } }
        protected virtual bool UsePaperTitle { get { return false; } }
        /// <summary>部門が必須か（部門が 1 件もなければ起動できません）</summary>
        protected virtual bool NecessaryBu { get { return false; } }

        /// <summary>科目の検索条件（会社の科目属性の形態の科目）</summary>
        protected virtual BEKmkCondition GetkmkCondition()
        {
            // Without a company the pattern is 0, so the condition still builds before XComp is
            // read.
            return new BEKmkCondition { ByCache = true, Pattern = this.Comp != null ? this.Comp.DefaultKmkAttributePattern : 0 };
        }

        /// <summary>補助の検索条件</summary>
        protected virtual BEHojoCondition GetHojoCondition()
        {
            return new BEHojoCondition { ByCache = true };
        }

        /// <summary>検索条件に出す科目か</summary>
        protected virtual bool IsSetKmkList(BEKmk kmk)
        {
            // This is the predicate for ReferenceKmkList. Returning true keeps every account read,
            // so by default ReferenceKmkList and KmkList hold the same accounts.
            return true;
        }

        /// <summary>マスタを ID とコードで引く入れ物を作ります。</summary>
        protected virtual JournalMasters InitMasters()
        {
            // A new JournalMasters replaces the previous one on each load, so lookups always
            // reflect the latest LoadMasters call.
            this.JournalMasters = new JournalMasters(this.ClientInfo);
            return this.JournalMasters;
        }

        #endregion

        #region マスタ

        /// <summary>
        /// These are filled by LoadMasters and stay as they are until the next load, except where
        /// the settings dialogs change LogOnUser, BuGroup and InitialBu.
        /// </summary>
        public JournalMasters JournalMasters { get; protected set; }
        public BEAreaUser LogOnUser { get; protected set; }
        public List<BEKmk> KmkList { get; protected set; }
        /// <summary>検索条件に出す科目（IsSetKmkList）</summary>
        public List<BEKmk> ReferenceKmkList { get; protected set; }
        public List<BEHojo> HojoList { get; protected set; }
        public List<BEBu> BuList { get; protected set; }
        public List<BEMgr> MgrList { get; protected set; }
        public List<BETaxClass> TaxClassList { get; protected set; }
        public List<BERem> RemList { get; protected set; }
        public List<BELabel> LabelList { get; protected set; }
        public List<BEAuto> AutoList { get; protected set; }
        public List<BEInTranName> InTranNameList { get; protected set; }
        public List<BEAreaUser> AreaUserList { get; protected set; }
        public List<BEKmkAttributeGroup> KmkAttributeGroupList { get; protected set; }
        public List<BEInitialBu> InitialBuList { get; protected set; }
        public List<BEBuGroup> BuGroupList { get; protected set; }
        public List<BEReserve> ReserveList { get; protected set; }

        public List<BEAllocationPattern> AllocationPatternList { get; protected set; }
        public List<BEAllocationBasis> AllocationBasisList { get; protected set; }
        /// <summary>配賦に使う科目（IsSetKmkList）</summary>
        public List<BEKmk> AllocationKmkList { get { return this.ReferenceKmkList; } }
        /// <summary>配賦元残高の試算表パターン</summary>
        public BETrialBalancePattern TrialBalancePattern { get; protected set; }
        /// <summary>この処理の帳票タイトル</summary>
        public List<BEPaperTitle> PaperTitleList { get; protected set; }

        /// <summary>ログオンユーザーの部門グループ</summary>
        public BEBuGroup BuGroup { get; set; }

        /// <summary>部門グループの ID（0 は指定なし）</summary>
        public int BuGroupId { get { return this.BuGroup == null ? 0 : this.BuGroup.Id; } }

        /// <summary>選んでいる会計区分</summary>
        public BEMgr Mgr { get; set; }

        /// <summary>選んでいる会計区分の ID（未選択ならログオンユーザーの初期値）</summary>
        public int MgrId
        {
            // Example: if Mgr is null and LogOnUser.InitMgrId is 3, MgrId reads 3. If both Mgr and
            // LogOnUser are null, it reads 0, which ShowInitialBuDialog treats as no category.
            get
            {
                if (this.Mgr != null)
                {
                    return this.Mgr.Id;
                }
                return this.LogOnUser == null ? 0 : this.LogOnUser.InitMgrId;
            }
        }

        /// <summary>選んでいる会計区分の入力初期部門</summary>
        public BEInitialBu InitialBu { get; set; }

        /// <summary>入力・参照の設定</summary>
        public RefAndInputSetting RefAndInputSetting { get; protected set; }

        #endregion

        #region 読み込み

        /// <summary>配賦元残高の試算表パターンを読みます（JournalControllerCore.TrialBalance.cs）。</summary>
        partial void LoadTrialBalancePattern(string callerId, ref BusinessResult result);

        /// <summary>
        /// result is written only on failure, so a caller that passes in null gets null back on
        /// success.
        /// </summary>
        partial void LoadMasters(bool loadFixMaster, bool loadComp, ref BusinessResult result)
        {
            string callerId = this.ClientInfo.CallerId;
            // The company and user step comes first because GetkmkCondition reads Comp, and the
            // category choice, initial-department read and department-group choice below all read
            // LogOnUser.
            if (loadComp)
            {
                var compResult = CPXCompFactory.Create().GetCache(callerId);
                if (compResult.Status == BusinessStatus.Error) { result = compResult; return; }
                this.XComp = compResult.Target;
                // 入力支援設定（利用者のプロファイル）は会社の設定を既定に読みます。
                this.RefAndInputSetting = ClCommon.JournalProfile.GetRefAndInputSetting(this.ClientInfo, this.XComp.Comp);

                var userResult = CPAreaUserFactory.Create().Find(callerId, new BEAreaUserCondition { ByCache = true });
                if (userResult.Status == BusinessStatus.Error) { result = userResult; return; }
                this.AreaUserList = userResult.Target;
                // When no area user matches the logged-on ID, LogOnUser is null, and every later
                // user-based step is skipped or yields null or 0.
                this.LogOnUser = this.AreaUserList.Find(user => user.UserId == this.ClientInfo.CallReceiver.LogOnUserId);
            }
            // When only the company is wanted, everything below is skipped and JournalMasters is
            // not rebuilt.
            if (!loadFixMaster)
            {
                return;
            }

            var kmkResult = CPKmkFactory.Create().Find(callerId, this.GetkmkCondition());
            if (kmkResult.Status == BusinessStatus.Error) { result = kmkResult; return; }
            this.KmkList = kmkResult.Target;
            // ReferenceKmkList is a filtered copy of KmkList, so any override of IsSetKmkList
            // changes what the search and allocation screens offer.
            this.ReferenceKmkList = this.KmkList.FindAll(this.IsSetKmkList);

            var hojoResult = CPHojoFactory.Create().Find(callerId, this.GetHojoCondition());
            if (hojoResult.Status == BusinessStatus.Error) { result = hojoResult; return; }
            this.HojoList = hojoResult.Target;

            var buResult = CPBuFactory.Create().Find(callerId, new BEBuCondition { ByCache = true });
            if (buResult.Status == BusinessStatus.Error) { result = buResult; return; }
            this.BuList = buResult.Target;
            // With NecessaryBu set and no departments, startup fails with an error message built
            // from a term plus fixed text.
            if (this.NecessaryBu && this.BuList.Count == 0)
            {
                result = new BusinessResult { Status = BusinessStatus.Error, ErrorMessage = TermTool.事業 + "が登録されていません。" };
                return;
            }

            var mgrResult = CPMgrFactory.Create().Find(callerId, new BEMgrCondition { ByCache = true });
            if (mgrResult.Status == BusinessStatus.Error) { result = mgrResult; return; }
            this.MgrList = mgrResult.Target;
            // An accounting category that is already selected is kept across reloads. It is only
            // defaulted when none is selected, and it stays null if the user's initial ID matches
            // no category.
            if (this.Mgr == null && this.LogOnUser != null)
            {
                // 会計区分を選ぶ前は、ログオンユーザーの初期の会計区分を選んでいることにします。
                this.Mgr = this.MgrList.Find(mgr => mgr.Id == this.LogOnUser.InitMgrId);
            }

            var remResult = CPRemFactory.Create().Find(callerId, new BERemCondition { ByCache = true });
            if (remResult.Status == BusinessStatus.Error) { result = remResult; return; }
            this.RemList = remResult.Target;

            // Each optional list is reset before its flag is checked, so turning a flag off
            // empties any list left from an earlier load.
            this.TaxClassList = new List<BETaxClass>();
            if (this.UseTaxClassMaster)
            {
                var taxResult = CPTaxClassFactory.Create().Find(callerId, new BETaxClassCondition { ByCache = true });
                if (taxResult.Status == BusinessStatus.Error) { result = taxResult; return; }
                this.TaxClassList = taxResult.Target;
            }
            this.KmkAttributeGroupList = new List<BEKmkAttributeGroup>();
            if (this.UseKmkAttributeGroupMaster)
            {
                var groupResult = CPKmkAttributeGroupFactory.Create().Find(callerId, new BEKmkAttributeGroupCondition { ByCache = true });
                if (groupResult.Status == BusinessStatus.Error) { result = groupResult; return; }
                this.KmkAttributeGroupList = groupResult.Target;
            }
            this.AutoList = new List<BEAuto>();
            if (this.UseAutoMaster)
            {
                var autoResult = CPAutoFactory.Create().Find(callerId, new BEAutoCondition { ByCache = true });
                if (autoResult.Status == BusinessStatus.Error) { result = autoResult; return; }
                this.AutoList = autoResult.Target;
            }
            this.LabelList = new List<BELabel>();
            if (this.UseLabelMaster)
            {
                var labelResult = CPLabelFactory.Create().Find(callerId, new BELabelCondition());
                if (labelResult.Status == BusinessStatus.Error) { result = labelResult; return; }
                this.LabelList = labelResult.Target;
            }
            this.InTranNameList = new List<BEInTranName>();
            if (this.UseInTranMaster)
            {
                var inTranResult = CPInTranNameFactory.Create().Find(callerId, new BEInTranNameCondition());
                if (inTranResult.Status == BusinessStatus.Error) { result = inTranResult; return; }
                this.InTranNameList = inTranResult.Target;
            }
            this.InitialBuList = new List<BEInitialBu>();
            // Initial departments are read per user, so without LogOnUser the list stays empty and
            // InitialBu below resolves to null.
            if (this.UseInitialBuMaster && this.LogOnUser != null)
            {
                var initialBuResult = CPInitialBuFactory.Create().Find(callerId, new BEInitialBuCondition { AreaUserId = this.LogOnUser.Id });
                if (initialBuResult.Status == BusinessStatus.Error) { result = initialBuResult; return; }
                this.InitialBuList = initialBuResult.Target;
            }
            this.BuGroupList = new List<BEBuGroup>();
            if (this.UseBuGroupMaster)
            {
                var buGroupResult = CPBuGroupFactory.Create().Find(callerId, new BEBuGroupCondition { ByCache = true });
                if (buGroupResult.Status == BusinessStatus.Error) { result = buGroupResult; return; }
                this.BuGroupList = buGroupResult.Target;
                // The group is re-picked on every load. If the user's BuGroupId matches no group,
                // BuGroup becomes null and BuGroupId reads 0.
                this.BuGroup = this.LogOnUser == null ? null : this.BuGroupList.Find(group => group.Id == this.LogOnUser.BuGroupId);
            }
            this.ReserveList = new List<BEReserve>();
            if (this.UseReserveMaster)
            {
                var reserveResult = CPReserveFactory.Create().Find(callerId, new BEReserveCondition { ByCache = true });
                if (reserveResult.Status == BusinessStatus.Error) { result = reserveResult; return; }
                this.ReserveList = reserveResult.Target;
            }

            this.AllocationPatternList = new List<BEAllocationPattern>();
            if (this.UseAllocationPattern)
            {
                var patternResult = CPAllocationPatternFactory.Create().Find(callerId, new BEAllocationPatternCondition());
                if (patternResult.Status == BusinessStatus.Error) { result = patternResult; return; }
                this.AllocationPatternList = patternResult.Target;
            }
            this.AllocationBasisList = new List<BEAllocationBasis>();
            if (this.UseAllocationBasis)
            {
                var basisResult = CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition());
                if (basisResult.Status == BusinessStatus.Error) { result = basisResult; return; }
                this.AllocationBasisList = basisResult.Target;
            }
            if (this.UseTrialBalancePattern)
            {
                this.LoadTrialBalancePattern(callerId, ref result);
                // LoadTrialBalancePattern writes result only on error, and result may still be
                // null here, so both checks are needed.
                if (result != null && result.Status == BusinessStatus.Error) { return; }
            }
            this.PaperTitleList = new List<BEPaperTitle>();
            if (this.UsePaperTitle)
            {
                var paperTitleResult = CPPaperTitleFactory.Create().Get(callerId, this.ClientInfo.ProgramId, false);
                if (paperTitleResult.Status == BusinessStatus.Error) { result = paperTitleResult; return; }
                this.PaperTitleList = paperTitleResult.Target;
            }

            // This runs only after every read succeeded. JournalMasters is therefore never built
            // from a partial set of lists.
            this.InitMasters().Initialize(this.KmkList, null, this.HojoList, this.BuList, this.TaxClassList, this.RemList,
                this.MgrList, this.InitialBuList, this.BuGroupList);
            // This must follow Initialize and the category default above, because GetInitialBu
            // looks up the initial department of the category MgrId resolves to.
            this.InitialBu = this.JournalMasters.GetInitialBu(this.MgrId, false);
        }

        /// <summary>
        /// Every sync call is made even when an earlier one fails. Only the first error found is
        /// reported, and result is left alone when all succeed.
        /// </summary>
        partial void SyncMasters(bool loadFixMaster, bool loadComp, ref BusinessResult result)
        {
            string callerId = this.ClientInfo.CallerId;
            var results = new List<BusinessResult>();
            if (loadComp)
            {
                results.Add(CPXCompFactory.Create().SyncCache(callerId));
                results.Add(CPAreaUserFactory.Create().SyncCache(callerId));
            }
            if (loadFixMaster)
            {
                results.Add(CPKmkFactory.Create().SyncCache(callerId));
                results.Add(CPHojoFactory.Create().SyncCache(callerId));
                results.Add(CPBuFactory.Create().SyncCache(callerId));
                results.Add(CPMgrFactory.Create().SyncCache(callerId));
                results.Add(CPRemFactory.Create().SyncCache(callerId));
                // Only the tax-class master follows its Use flag here. The other optional masters
                // are not synced by this method.
                if (this.UseTaxClassMaster)
                {
                    results.Add(CPTaxClassFactory.Create().SyncCache(callerId));
                }
            }
            BusinessResult error = results.FirstOrDefault(item => item.Status == BusinessStatus.Error);
            if (error != null)
            {
                result = error;
            }
        }

        /// <summary>
        /// 科目の入力初期部門の ID です。会計区分の入力初期部門が貸借対照表の科目だけのときは、それ以外の科目は 0 です。
        /// </summary>
        public int GetInitialBuId(int kmkId)
        {
            // A department chosen in the settings dialog wins. Otherwise the current category's
            // initial department is looked up fresh.
            return this.GetInitialBuId(kmkId, this.InitialBu ?? this.JournalMasters.GetInitialBu(this.MgrId, false));
        }

        /// <summary>利用者の初期部門 <paramref name="initialBu"/> から、科目の部門の初期値を返します（初期部門が貸借対照表科目だけのときは、それ以外の科目は 0）。</summary>
        protected int GetInitialBuId(int kmkId, BEInitialBu initialBu)
        {
            if (initialBu == null)
            {
                return 0;
            }
            // Example: an initial department with BSKmk set and BuId 5 gives 5 for a balance-sheet
            // account. It gives 0 for any other account, and 0 for an ID that matches no account.
            if (initialBu.BSKmk)
            {
                BEKmk kmk = this.JournalMasters.GetKmk(kmkId, false);
                if (kmk == null || !kmk.IsBS(this.Comp.ProductType))
                {
                    return 0;
                }
            }
            return initialBu.BuId;
        }

        /// <summary>
        /// 操作の権限を確かめます。権限がなければ（showMessage なら知らせて）false です。
        /// </summary>
        public bool VerifyPermission(string operation, string programId, bool showMessage)
        {
            // The check uses the given program ID, so callers can test operations that belong to
            // other programs.
            bool hasPermission = this.ClientInfo.HasPermission(operation, programId);
            if (!hasPermission && showMessage)
            {
                TormetoMessageBox.ShowExclamation(m_MainForm, "権限がないため実行できません。", this.ClientInfo.Caption);
            }
            return hasPermission;
        }

        #endregion
    }
}
