/*
 * Holds the client-side master lists used while entering journal slips, answers lookups against
 * them by id or by code, and hands snapshots of the same lists to MasterContainer for slip
 * reference. Assigning Kmks, Bumons, TaxClasses or HojoSimples rebuilds the matching private
 * index, so each list must be assigned before its id or code lookups are used. Code lookups first
 * compare under the client's collation and, only when that collation is case-sensitive, retry
 * case-insensitively. The Bu, Kmk, Hojo and Sho lookups then hide a record whose lock type is not
 * None unless the caller asks for locked items. The initial Bu workflow runs in a fixed order:
 * take the exclusive lock through the server proxy, show the settings dialog, save any change, and
 * release the lock in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    ///     Clientでのデータソースを表すクラスです。
    /// </summary>
    internal class ClientDataSource : IReferenceMaster
    {
        /// <summary>
        ///     科目リスト（科目IDをKeyとしたDictionary）
        /// </summary>
        private Dictionary<int, BEKmk> m_KmkDictionaryById;

        /// <summary>
        ///     科目リスト（科目コードをKeyとしたDictionary）
        /// </summary>
        private Dictionary<string, BEKmk> m_KmkDictionaryByCode;

        /// <summary>
        ///     初期設定伝票入力部門にて取得した排他を保持するフィールド
        /// </summary>
        private BEExclusiveRecord m_InitBuLockInfo;

        /// <summary>
        ///     クライアントプロセスの情報を保持するフィールド
        /// </summary>
        private readonly ClientProcessInfo m_ClientProcessInfo;
        
        /// <summary>
        ///     部門リスト（部門IDをKeyとしたDictionary）
        /// </summary>
        private Dictionary<int, BEBu> m_BuDictionaryById;

        /// <summary>
        ///     「課税区分」のリスト（課税IDをKeyとしたDictionary）
        /// </summary>
        private Dictionary<int, BETaxClass> m_TaxClassDictionaryById;

        /// <summary>
        ///     「課税区分」のリスト（課税区分コードをKeyとしたDictionary）
        /// </summary>
        private Dictionary<string, BETaxClass> m_TaxClassDictionaryByCode;
        
        /// <summary>
        ///     補助勘定リスト
        /// </summary>
        private IEnumerable<BEHojoSimple> m_HojoSimple;

        
        /// <summary>
        /// 自社データを取得または設定します。
        /// </summary>
        public BEComp Comp { get; set; }

        /// <summary>
        /// 科目属性グループリストを取得または設定します。
        /// </summary>
        public IEnumerable<BEKmkAttributeGroup> KmkAttributeGroups { get; private set; }

        /// <summary>
        /// 管理情報リストを取得または設定します。
        /// </summary>
        public IEnumerable<BEMgr> Mgrs { get; set; }

        /// <summary>
        /// 部門リストを取得または設定します。
        /// </summary>
        public IEnumerable<BEBu> Bumons
        {
            get
            {
                // Returns the list exactly as assigned; null until the setter has run.
                return m_Bumons;
            }

            set
            {
                m_Bumons = value;

                // Rebuilt on every assignment. ToDictionary reads the sequence once, so later
                // changes to the assigned collection are not seen by GetBu(int). Duplicate Ids
                // throw ArgumentException, and assigning null throws ArgumentNullException.
                m_BuDictionaryById = Bumons.ToDictionary(bu => bu.Id);
            }
        }
        /// <summary>
        /// Backing field read by both GetBu overloads and ShowInitialBuDialog through the property.
        /// </summary>
        private IEnumerable<BEBu> m_Bumons;

        /// <summary>
        /// ログオンユーザーを取得または設定します。
        /// </summary>
        public BEAreaUser LogOnUser { get; set; }

        /// <summary>
        /// 部門グループリストを取得または設定します。
        /// </summary>
        public IEnumerable<BEBuGroup> BuGroups { get; set; }
        
		/// <summary>
        /// 科目リストを取得または設定します。
        /// </summary>
        public IEnumerable<BEKmk> Kmks
        {
            get
            {
                return m_Kmks;
            }
            
			set
            {
                m_Kmks = value;

                // Id index used by GetKmk(int) and, through it, by GetTaxClassByKmkId; duplicate
                // Ids throw ArgumentException during assignment.
                m_KmkDictionaryById = Kmks.ToDictionary(kmk => kmk.Id);
                // The comparer is built from the client process info, so dictionary matching on
                // Code already follows the client's collation; two codes equal under that comparer
                // throw ArgumentException.
                m_KmkDictionaryByCode = Kmks.ToDictionary(kmk => kmk.Code, StringTool.CreateEqualityComparer(m_ClientProcessInfo));
            }
        }
        private IEnumerable<BEKmk> m_Kmks;

        /// <summary>
        /// 補助勘定リストを取得または設定します。
        /// </summary>
        public IEnumerable<BEHojoSimple> HojoSimples
        {
            get
            {
                return m_HojoSimple;
            }

            set
            {
                m_HojoSimple = value;
                // ToLookup groups by KmkId and, unlike the dictionaries, accepts many records per
                // key; FindHojos and both GetHojo overloads read only this grouping.
                HojoGroups = m_HojoSimple.ToLookup(target => target.KmkId);
            }
        }

        
        /// <summary>
        /// 補助簡易リストのグループを取得します。
        /// </summary>
        private ILookup<int, BEHojoSimple> HojoGroups { get; set; }

        /// <summary>
        /// 課税区分リストを取得または設定します。
        /// </summary>
        public IEnumerable<BETaxClass> TaxClasses
        {
            get
            {
                return m_TaxClasses;
            }
            
            set
            {
                m_TaxClasses = value;

                // Id index shared by GetTaxClass(int), GetTaxClassByKmkId and GetTaxClassByHojoId.
                m_TaxClassDictionaryById = TaxClasses.ToDictionary(taxClass => taxClass.Id);
                // Code index using the collation comparer; duplicate codes under that comparer
                // throw ArgumentException.
                m_TaxClassDictionaryByCode = TaxClasses.ToDictionary(taxClass => taxClass.Code, StringTool.CreateEqualityComparer(m_ClientProcessInfo));
            }
        }
        private IEnumerable<BETaxClass> m_TaxClasses;

        /// <summary>
        /// 摘要リストを取得または設定します。
        /// </summary>
        public IEnumerable<BERem> Rems { get; set; }

        /// <summary>
        /// 管理情報IDを取得または設定します。
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// 初期値設定伝票入力部門を取得または設定します。
        /// </summary>
        public BEInitialBu InitialBu { get; set; }

        /// <summary>
        /// クライアント情報を指定して<see cref="ClientDataSource"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="clientProcessInfo">クライアント情報。</param>
        public ClientDataSource(ClientProcessInfo clientProcessInfo)
        {
            // Precondition: the comparers built in the setters and every code lookup read
            // m_ClientProcessInfo, so it must exist before any list is assigned.
            if (clientProcessInfo == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("clientProcessInfo");
            }

            m_ClientProcessInfo = clientProcessInfo;
        }

        /// <summary>
        /// 科目IDに属する補助リストを返します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <returns>科目IDに属する補助リスト。</returns>
        public IEnumerable<BEHojoSimple> FindHojos(int kmkId)
        {
            // An ILookup indexer returns an empty sequence for an unknown key instead of throwing,
            // so callers of FindHojos get nothing to enumerate and GetHojo returns null.
            // HojoSimples must have been assigned first, otherwise HojoGroups is null.
            return HojoGroups[kmkId];
        }

        /// <summary>
        /// マスターコンテナを作成します。
        /// </summary>
        /// <returns>作成したマスターコンテナ。</returns>
        public IInputSlipRefMasterContainerReceivedJournal CreateMasterContainer()
        {
            // A new container is built on each call from the current lists; assigning new lists
            // here afterwards does not change containers already created, because the container
            // copies them into its own dictionaries.
            return new MasterContainer(Comp, Mgrs, Bumons, BuGroups, Kmks, HojoSimples, TaxClasses);
        }

        /// <summary>
        /// 所属情報のマスターコンテナを作成します。
        /// </summary>
        /// <returns>作成したマスターコンテナ。</returns>
        public IInputSlipRefMasterContainer CreateInputSlipRefMasterContainer()
        {
            // Same construction as CreateMasterContainer, returned through the other interface the
            // container implements.
            return new MasterContainer(Comp, Mgrs, Bumons, BuGroups, Kmks, HojoSimples, TaxClasses);
        }

        /// <summary>
        /// 部門IDを指定して部門情報を取得します。
        /// </summary>
        /// <param name="buId">部門IDです。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEBu GetBu(int buId, bool isGetLockedItem)
        {
            BEBu bu = null;

            // Guard for the case where Bumons was never assigned: the lookup then returns null
            // instead of throwing.
            if (m_BuDictionaryById != null)
            {
                m_BuDictionaryById.TryGetValue(buId, out bu);
            }

            // Example: a Bu whose BuLockType is not None is returned when isGetLockedItem is true
            // and hidden as null when it is false.
            if ((bu != null) && !isGetLockedItem && (bu.BuLockType != MasterLockType.None))
            {
                return null;
            }

            return bu;
        }

        /// <summary>
        /// 部門コードを指定して部門情報を取得します。
        /// </summary>
        /// <param name="buCode">部門コードです。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        /// <param name="mgrId">管理情報ID。</param>
        public BEBu GetBu(string buCode, bool isGetLockedItem, int mgrId)
        {
            // Filtering by mgrId first keeps a Bu with the same code under another MgrId from
            // matching. ToList lets both the collation pass and the fallback pass read one
            // materialized list. Bumons must be assigned.
            var target = Bumons.Where(t => t.MgrId == mgrId).ToList(); 
            var bu = target.FirstOrDefault(t => StringTool.Equals(t.Code, buCode, m_ClientProcessInfo.Collation));

            // The match under the client's collation is tried first. Only under a case-sensitive collation is a
            // case-insensitive match tried as a fallback, so "abc" can still find "ABC".
            if (bu == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                // The fallback pass scans the same MgrId-filtered list, so it still cannot cross
                // into another MgrId.
                bu = target.FirstOrDefault(t => StringTool.Equals(t.Code, buCode, DatabaseCollationType.CaseInsensitive));
            }

            if ((bu != null) && !isGetLockedItem && (bu.BuLockType != MasterLockType.None))
            {
                return null;
            }

            return bu;
        }

        /// <summary>
        /// 科目IDを指定して科目情報を取得します。
        /// </summary>
        /// <param name="kmkId">科目IDです。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEKmk GetKmk(int kmkId, bool isGetLockedItem)
        {
            BEKmk kmk = null;

            // Null until Kmks is assigned; the lookup then leaves kmk null.
            if (m_KmkDictionaryById != null)
            {
                m_KmkDictionaryById.TryGetValue(kmkId, out kmk); 
            }
            
            // A locked Kmk is hidden unless isGetLockedItem is true; GetTaxClassByKmkId passes
            // false, so a locked Kmk yields no tax class.
            if ((kmk != null) && !isGetLockedItem && (kmk.KmkLockType != MasterLockType.None))
            {
                return null;
            }

            return kmk;
        }

        /// <summary>
        /// 科目コードを指定して科目情報を取得します。
        /// </summary>
        /// <param name="kmkCode">科目コードです。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEKmk GetKmk(string kmkCode, bool isGetLockedItem)
        {
            BEKmk kmk = null;

            if (m_KmkDictionaryById != null)
            {
                m_KmkDictionaryByCode.TryGetValue(kmkCode, out kmk); 
            }

            // The code dictionary can only match under the client collation, so the
            // case-insensitive retry scans Kmks linearly and takes the first match in list order.
            if (kmk == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                kmk = Kmks.FirstOrDefault(target => StringTool.Equals(target.Code, kmkCode, DatabaseCollationType.CaseInsensitive));
            }

            if ((kmk != null) && !isGetLockedItem && (kmk.KmkLockType != MasterLockType.None))
            {
                return null;
            }

            return kmk;
        }

        /// <summary>
        /// 補助IDを指定して補助情報を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="hojoId">補助ID。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEHojoSimple GetHojo(int kmkId, int hojoId, bool isGetLockedItem)
        {
            // Looks only inside the group for kmkId. Example: kmkId 10 and hojoId 20 find a record
            // only when that record's KmkId is 10; the same Id under KmkId 11 is not returned.
            BEHojoSimple hojo = FindHojos(kmkId).FirstOrDefault(target => target.Id == hojoId);
            
            if (hojo != null && !isGetLockedItem && hojo.KmkLockType != MasterLockType.None)
            {
                return null;
            }

            return hojo;
        }

        /// <summary>
        /// 補助コードを指定して補助情報を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="hojoCode">補助コード。</param>
        /// <param name="hojoType">補助タイプ。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEHojoSimple GetHojo(int kmkId, string hojoCode, HojoType hojoType, bool isGetLockedItem)
        {
             // The first pass matches the code alone, without regard to hojoType.
             var hojo = FindHojos(kmkId).FirstOrDefault(target => StringTool.Equals(target.Code, hojoCode, m_ClientProcessInfo.Collation));

            if (hojo == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                // The case-insensitive retry also requires HojoType to equal hojoType, so it is
                // narrower than the first pass.
                hojo = FindHojos(kmkId).FirstOrDefault(target => StringTool.Equals(target.Code, hojoCode, DatabaseCollationType.CaseInsensitive) && target.HojoType == hojoType);
            }

            // The lock check reads KmkLockType on the HojoSimple record itself.
            if (hojo != null && !isGetLockedItem && hojo.KmkLockType != MasterLockType.None)
            {
                return null;
            }

            return hojo;
        }

        /// <summary>
        /// 枝番IDを指定して枝番情報を取得します。
        /// </summary>
        /// <param name="cyuId">中項目ID。</param>
        /// <param name="shoId">枝番ID。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEHojoSimple GetSho(int cyuId, int shoId, bool isGetLockedItem)
        {
            // Scans all HojoSimples rather than the KmkId grouping, keyed by CyuId and restricted
            // to HojoType Sho; HojoSimples must be assigned.
            var sho = HojoSimples.Where(target => target.CyuId == cyuId && target.HojoType == HojoType.Sho).ToList().Find(target => target.Id == shoId);

            if (sho != null && !isGetLockedItem && sho.KmkLockType != MasterLockType.None)
            {
                return null;
            }

            return sho;
        }

        /// <summary>
        /// 枝番コードを指定して枝番情報を取得します。
        /// </summary>
        /// <param name="cyuId">中項目ID。</param>
        /// <param name="shoCode">枝番コード。</param>
        /// <param name="isGetLockedItem">ロックされている情報も取得するかどうか。</param>
        public BEHojoSimple GetSho(int cyuId, string shoCode, bool isGetLockedItem)
        {
            // Materialized once so that both the collation pass and the case-insensitive pass
            // search the same Sho records.
            var shoList = HojoSimples.Where(target => target.CyuId == cyuId && target.HojoType == HojoType.Sho).ToList();

            var sho = shoList.Find(target => StringTool.Equals(target.Code, shoCode, m_ClientProcessInfo.Collation));

            if (sho == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                // Reached only under a case-sensitive collation after the first pass found
                // nothing.
                sho = shoList.Find(target => StringTool.Equals(target.Code, shoCode, DatabaseCollationType.CaseInsensitive));
            }

            // A locked Sho is hidden unless isGetLockedItem is true, the same rule the Hojo
            // lookups apply.
            if (sho != null && !isGetLockedItem && sho.KmkLockType != MasterLockType.None)
            {
                return null;
            }

            return sho;
        }

        /// <summary>
        /// 課税区分IDを指定して課税区分情報を取得します。
        /// </summary>
        /// <param name="taxClassId">課税区分ID。</param>
        public BETaxClass GetTaxClass(int taxClassId)
        {
            BETaxClass taxClass; 
            
            // TaxClasses must be assigned, otherwise the dictionary is null. An unknown id leaves
            // taxClass at its default null. No lock filtering applies to tax classes.
            m_TaxClassDictionaryById.TryGetValue(taxClassId, out taxClass);
            
            return taxClass;
        }

        /// <summary>
        /// 課税区分コードを指定して課税区分情報を取得します。
        /// </summary>
        /// <param name="taxClassCode">課税区分コード。</param>
        public BETaxClass GetTaxClass(string taxClassCode)
        {
            BETaxClass taxClass;
            
            // A null code throws ArgumentNullException from the dictionary; an unknown code leaves
            // taxClass null.
            m_TaxClassDictionaryByCode.TryGetValue(taxClassCode, out taxClass);

            if (taxClass == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                // Linear case-insensitive retry over TaxClasses, first match in list order.
                taxClass = TaxClasses.FirstOrDefault(target => StringTool.Equals(target.Code, taxClassCode, DatabaseCollationType.CaseInsensitive));
            }

            return taxClass;
        }

        /// <summary>
        /// 科目又は補助に対して入力可能な課税区分を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="hojoId">補助ID。</param>
        /// <param name="shoId">枝番ID。</param>
        /// <param name="drCrMode">借方か貸方のどちらで入力するか。</param>
        /// <returns>入力可能な課税区分。</returns>
        public BETaxClass GetTaxClass(int kmkId, int hojoId, int shoId, DrCrMode drCrMode)
        {
            // A non-zero id counts as given, and the most specific one wins. Example: kmkId 10,
            // hojoId 20, shoId 30 reads the tax class of record 30 within KmkId 10's group; hojoId
            // 20, shoId 0 reads record 20; both 0 reads Kmk 10's own setting.
            if (shoId != 0)
            {
                // The Sho id is resolved through the KmkId grouping, so the Sho record must carry
                // the same KmkId as kmkId.
                return GetTaxClassByHojoId(kmkId, shoId, drCrMode);
            }

            if (hojoId != 0)
            {
                return GetTaxClassByHojoId(kmkId, hojoId, drCrMode);
            }

            return GetTaxClassByKmkId(kmkId, drCrMode);
        }

        /// <summary>
        /// 科目ID、借貸別から入力可能な課税区分を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="drCrMode">借方か貸方のどちらで入力するか。</param>
        /// <returns>科目ID、借貸別が指定された科目に入力可能な課税区分。</returns>
        private BETaxClass GetTaxClassByKmkId(int kmkId, DrCrMode drCrMode)
        {
            // Passing false hides a locked Kmk, so no tax class is offered for it.
            BEKmk kmk = GetKmk(kmkId, false);
            
            if (kmk == null)
            {
                return null;
            }

            // DrCrMode.Dr selects DrTaxClassId; any other mode selects CrTaxClassId.
            int taxClassId = (drCrMode == DrCrMode.Dr) ? kmk.DrTaxClassId : kmk.CrTaxClassId;
            
            BETaxClass taxClass;

            // A tax class id absent from TaxClasses leaves taxClass null.
            m_TaxClassDictionaryById.TryGetValue(taxClassId, out taxClass);

            return taxClass;
        }

        /// <summary>
        /// 補助ID、借貸別から入力可能な課税区分を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID。</param>
        /// <param name="hojoId">補助ID。</param>
        /// <param name="drCrMode">借方か貸方のどちらで入力するか。</param>
        /// <returns>補助ID、借貸別が指定された科目に入力可能な課税区分。</returns>
        private BETaxClass GetTaxClassByHojoId(int kmkId, int hojoId, DrCrMode drCrMode)
        {
            // A missing or locked HojoSimple ends the lookup with null.
            BEHojoSimple hojo = GetHojo(kmkId, hojoId, false);
            
            if (hojo == null)
            {
                return null;
            }

            // DrCrMode.Dr selects DrTaxClassId; any other mode selects CrTaxClassId.
            int taxClassId = (drCrMode == DrCrMode.Dr) ? hojo.DrTaxClassId : hojo.CrTaxClassId;
            
            BETaxClass taxClass;
            
            // A tax class id absent from TaxClasses leaves taxClass null.
            m_TaxClassDictionaryById.TryGetValue(taxClassId, out taxClass);

            return taxClass;
        }

        /// <summary>
        /// 摘要コードを指定して摘要情報を取得します。
        /// </summary>
        /// <param name="code">摘要コード。</param>
        public BERem GetRem(string code)
        {
            // Rems has no index, so each call scans the whole list; Rems must be assigned.
            var rem = Rems.FirstOrDefault(target => StringTool.Equals(target.Code, code, m_ClientProcessInfo.Collation)); 

            if (rem == null && m_ClientProcessInfo.Collation == DatabaseCollationType.CaseSensitive)
            {
                // Retry under case-insensitive comparison, reached only when the client collation
                // is case-sensitive.
                rem = Rems.FirstOrDefault(target => StringTool.Equals(target.Code, code, DatabaseCollationType.CaseInsensitive));
            }

            return rem;
        }

        /// <summary>
        /// 初期値設定伝票入力部門画面を表示します。
        /// </summary>
        /// <param name="mainForm"> メイン画面を指定して下さい。 </param>
        /// <param name="controller"> ReportConroller。 </param>
        public void ShowInitialBuDialog(MainForm mainForm, ReportController controller)
        {
            // Without loaded Mgrs and at least one Bu nothing happens and no lock is taken.
            if (Mgrs == null || Bumons == null || Bumons.Count() < 1) return;
            // A failed lock returns before the try block, so UnlockInitialBu is not called for a
            // lock that was never held.
            if (!LockInitialBu(mainForm, controller)) return;

            try
            {
                // LogOnUser and MgrId must be set beforehand; the using block disposes the dialog
                // on every exit path.
                using (var dialog = new AccInitInputBuSettingDialog(LogOnUser.Id, Comp, controller.JournalMasters.GetMgr(this.MgrId, false), this.InitialBu, Bumons, m_ClientProcessInfo))
                {
                    // Cancelling, or closing without a change, returns early, yet the finally
                    // block still releases the lock.
                    if (dialog.ShowDialog(mainForm) != System.Windows.Forms.DialogResult.OK) return;
                    if (dialog.ModifyInitialBu == null) return;

                    // The boolean result is not used here; ModifyInitialBu shows any error itself.
                    this.ModifyInitialBu(dialog.ModifyInitialBu, mainForm, controller);
                }
            }
            finally
            {
                // Runs on every path after a successful lock, including early returns and
                // exceptions from the dialog or the save.
                this.UnlockInitialBu(mainForm, controller);
            }
        }

        /// <summary>
        /// 初設伝票入力部門のロックを行います。
        /// </summary>
        /// <param name="mainForm"> 画面を設定してください。 </param>
        /// <param name="controller"> ReportController。 </param>
        public bool LockInitialBu(MainForm mainForm, ReportController controller)
        {
            // Asks the server for the current initial Bu of LogOnUser under
            // m_ClientProcessInfo.CallerId; the result carries both the record and an exclusive
            // lock record.
            var initResult = CPInitialBuFactory.Create().Get(this.m_ClientProcessInfo.CallerId, this.LogOnUser.Id, true);

            // On error the message is shown and no lock record is stored.
            if (initResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(mainForm, initResult, controller.ProgramName);

                return false;
            }
            // Kept so that UnlockInitialBu can release exactly this lock later.
            this.m_InitBuLockInfo = initResult.ExclusiveRecord;
            // Refreshes the controller's JournalMasters with the current Bumons and the retrieved
            // initial Bu; the null arguments are passed as shown.
            controller.JournalMasters.Initialize(null, null, null, this.Bumons.ToList(), null, null, null, initResult.Target);

            return true;
        }

        /// <summary>
        /// 初設伝票入力部門を更新を行います。
        /// </summary>
        /// <param name="initialBu">更新する初設部門。</param>
        /// <param name="mainForm"> 画面を設定してください。 </param>
        /// <param name="controller"> ReportController。 </param>
        public bool ModifyInitialBu(BEInitialBu initialBu, MainForm mainForm, ReportController controller)
        {
            // Sends the edited initial Bu to the server under this data source's CallerId.
            var result = CPInitialBuFactory.Create().Modify(m_ClientProcessInfo.CallerId, initialBu);

            if (result.Status == BusinessStatus.Error)
            {
                // Error path: the message is shown and InitialBu keeps its previous value.
                TormetoBusinessErrorBox.Show(mainForm, result, controller.ProgramName);
                return false;
            }

            // Keeps the record the server returned rather than the edited input, then pushes it to
            // JournalMasters under its own MgrId.
            this.InitialBu = result.Target;
            controller.JournalMasters.UpdateInitialBu(this.InitialBu, this.InitialBu.MgrId);

            return true;
        }

        /// <summary>
        /// 初設伝票入力部門画面をアンロックを行います。
        /// </summary>
        /// <param name="mainForm"> 画面を設定してください。 </param>
        /// <param name="controller"> ReportController。 </param>
        public bool UnlockInitialBu(MainForm mainForm, ReportController controller)
        {
            // With no lock held there is nothing to release, so a second call after a successful
            // unlock does nothing.
            if (this.m_InitBuLockInfo == null) return true;

            // Releases the stored lock record using the CallerId from controller.ClientInfo.
            var result = CPExclusiveRecordFactory.Create().Unlock(
                controller.ClientInfo.CallerId, this.m_InitBuLockInfo);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(mainForm, result, controller.ProgramName);
                return false;
            }
            // Cleared only after success; on error the record stays, so a later call retries the
            // same lock.
            this.m_InitBuLockInfo = null;

            return true;
        }
        
        /// <summary>
        ///     仕訳参照用マスターコンテナクラス
        /// </summary>
        public class MasterContainer : IInputSlipRefMasterContainerReceivedJournal, IInputSlipRefMasterContainer
        {
            /// <summary>
            /// 管理情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BEMgr> m_MgrDict;

            /// <summary>
            /// 部門情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BEBu> m_BuDict;

            /// <summary>
            /// 科目情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BEKmk> m_KmkDict;

            /// <summary>
            /// 補助情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BEHojoSimple> m_HojoDict;

            /// <summary>
            /// 課税区分情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BETaxClass> m_TaxClassDict;

            /// <summary>
            /// 管理情報毎に分けられた部門情報のディクショナリを取得します。
            /// </summary>
            private readonly Dictionary<int, BEBu> m_BuDictByMgrId;

            /// <summary>
            /// 仮払金科目を保持するフィールド
            /// </summary>
            private BEKmk m_KaribaraiKmk;

            /// <summary>
            /// 仮受金科目を保持するフィールド
            /// </summary>
            private BEKmk m_KariukeKmk;

            /// <summary>
            ///     自社情報を取得します。
            /// </summary>
            public BEComp Comp { get; }

            /// <summary>
            ///     手数料区分リストを取得します。
            /// </summary>
            public IEnumerable<BEFeeClass> FeeClassCollection { get; }
            
            /// <summary>
            /// <see cref="MasterContainer"/> クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="comp"> 自社データ </param>
            /// <param name="mgrs"> 管理情報 </param>
            /// <param name="bus"> 部門 </param>
            /// <param name="buGroups"> 部門グループ </param>
            /// <param name="kmks"> 科目 </param>
            /// <param name="hojoSimples"> 補助勘定簡易 </param>
            /// <param name="taxClasses"> 課税区分 </param>
            public MasterContainer(
                BEComp comp,
                IEnumerable<BEMgr> mgrs,
                IEnumerable<BEBu> bus,
                IEnumerable<BEBuGroup> buGroups,
                IEnumerable<BEKmk> kmks,
                IEnumerable<BEHojoSimple> hojoSimples,
                IEnumerable<BETaxClass> taxClasses)
            {
                // The container copies every list into its own dictionaries; each sequence must be
                // non-null and have unique Ids, else ToDictionary throws.
                this.Comp = comp;
                this.m_MgrDict = mgrs.ToDictionary(target => target.Id);
                this.m_BuDict = bus.ToDictionary(target => target.Id);
                this.m_KmkDict = kmks.ToDictionary(target => target.Id);
                this.m_HojoDict = hojoSimples.ToDictionary(target => target.Id);
                this.m_TaxClassDict = taxClasses.ToDictionary(target => target.Id);
                // Only Bu records with Deletable false are indexed, keyed by MgrId; two such Bu
                // under one MgrId throw ArgumentException here. GetCommonBu reads this index.
                this.m_BuDictByMgrId = bus.Where(target => !target.Deletable).ToDictionary(target => target.MgrId);
            }

            public BEMgr GetMgr(int id)
            {
                // Unknown ids return null instead of letting the indexer throw
                // KeyNotFoundException.
                if (!this.m_MgrDict.ContainsKey(id))
                {
                    return null;
                }
                return this.m_MgrDict[id];
            }

            /// <summary>
            /// Looks up every Bu regardless of Deletable, unlike GetCommonBu.
            /// </summary>
            public BEBu GetBu(int id)
            {
                if (!this.m_BuDict.ContainsKey(id))
                {
                    return null;
                }
                return this.m_BuDict[id];
            }

            /// <summary>
            /// 仮払金科目の科目情報を取得します。
            /// </summary>
            public BEKmk KaribaraiKmk
            {
                get
                {
                    // Resolved on first access and cached. Single throws InvalidOperationException
                    // if no Kmk, or more than one, has SpecialMode TaxPaid.
                    return this.m_KaribaraiKmk ??
                        (this.m_KaribaraiKmk = this.m_KmkDict.Values.Single(p => p.SpecialMode == KmkSpecialMode.TaxPaid));
                }
            }

            /// <summary>
            /// 仮受金科目の科目情報を取得します。
            /// </summary>
            public BEKmk KariukeKmk
            {
                get
                {
                    // Same lazy rule for SpecialMode TaxReceived: exactly one such Kmk must exist,
                    // and the result is cached after the first read.
                    return this.m_KariukeKmk ??
                        (this.m_KariukeKmk = this.m_KmkDict.Values.Single(p => p.SpecialMode == KmkSpecialMode.TaxReceived));
                }
            }   

            /// <summary>
            /// 科目IDから科目情報を取得します。
            /// </summary>
            /// <param name="id">科目ID。</param>
            public BEKmk GetKmk(int id)
            {
                // Unknown ids return null instead of throwing.
                if (!this.m_KmkDict.ContainsKey(id))
                {
                    return null;
                }

                return this.m_KmkDict[id];
            }

            /// <summary>
            /// 補助IDから補助情報を取得します。
            /// </summary>
            /// <param name="id">補助ID。</param>
            public BEHojoSimple GetHojo(int id)
            {
                // Every HojoSimple type shares this one id index, so Hojo, Cyu and Sho ids must be
                // distinct across the whole list.
                if (!this.m_HojoDict.ContainsKey(id))
                {
                    return null;
                }

                return this.m_HojoDict[id];
            }

            /// <summary>
            /// 指定された科目IDから補助情報を取得します。
            /// </summary>
            /// <param name="kmkId">科目ID。</param>
            public IEnumerable<BEHojoSimple> FindChildHojo(int kmkId)
            {
                // Scans every HojoSimple on each call; only HojoType Hojo and Cyu records under
                // kmkId are returned, so Sho records are left for FindChildSho.
                return this.m_HojoDict.Values.Where(target => target.KmkId == kmkId && (target.HojoType == HojoType.Hojo || target.HojoType == HojoType.Cyu));
            }

            /// <summary>
            /// 指定された中項目IDから枝番情報を取得します。
            /// </summary>
            /// <param name="cyuId">中項目ID。</param>
            public IEnumerable<BEHojoSimple> FindChildSho(int cyuId)
            {
                // Returns Sho records whose CyuId is cyuId, scanning every HojoSimple on each
                // call.
                return this.m_HojoDict.Values.Where(target => target.CyuId == cyuId && target.HojoType == HojoType.Sho);
            }

            /// <summary>
            /// 課税区分をIDから取得します。
            /// </summary>
            /// <param name="id">課税区分ＩＤ。</param>
            public BETaxClass GetTaxClass(int id)
            {
                // Unknown ids return null instead of throwing.
                if (!this.m_TaxClassDict.ContainsKey(id))
                {
                    return null;
                }
                
                return this.m_TaxClassDict[id];
            }

            /// <summary>
            /// 課税区分をIDで検索し結果を取得します。
            /// </summary>
            /// <param name="id">課税区分ＩＤ。</param>
            /// <returns>存在すれば true</returns>
            public bool ContaintsTaxClass(int id)
            {
                // Lets callers test for a tax class without a null check on GetTaxClass.
                return this.m_TaxClassDict.ContainsKey(id);
            }

            /// <summary>
            /// 共通部門情報を管理情報IDから検索し取得します。
            /// </summary>
            /// <param name="mgrId">管理情報ＩＤ。</param>
            BEBu IInputSlipRefMasterContainer.GetCommonBu(int mgrId)
            {
                // An explicit interface member, callable only through an
                // IInputSlipRefMasterContainer reference; an MgrId with no non-deletable Bu
                // returns null.
                if (!this.m_BuDictByMgrId.ContainsKey(mgrId))
                {
                    return null;
                }
                return this.m_BuDictByMgrId[mgrId];
            }
        }
    }
}
