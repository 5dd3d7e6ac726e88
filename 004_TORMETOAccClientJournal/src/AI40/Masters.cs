/*
 * Builds lookup tables over the BEHojoSimple records passed to Initialize and passes the other
 * master lists on to the JournalMasters base. Initialize must run before the Hojo getters; until
 * it receives a non-null hojoSimpleList, each of them returns null. Records of HojoType.Sho are
 * indexed by CyuId and code, all others by KmkId and code, and every record by its Id. Code
 * lookups try a case-sensitive key first and then a case-insensitive one. FilteredRemList narrows
 * a BERem list to entries that match a deal's debit and credit account ids.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// Through IInputSlipRefMasterContainer, callers reach the Id table via GetHojo.
    /// </summary>
    public class Masters : JournalMasters, IInputSlipRefMasterContainer
    {
        #region 補助
        #region 補助汎用（勘定科目に紐づかない補助）
        /// <summary>
        /// 補助保持（補助IDキー）
        /// </summary>
        Dictionary<int, BEHojoSimple> m_HojoSimpleDictionary_Id;

        /// <summary>
        /// 補助保持（科目IDキー）
        /// </summary>
        Dictionary<int, List<BEHojoSimple>> m_HojoSimpleListDictionary_KmkId;

        /// <summary>
        /// 補助保持（補助コードキー）
        /// </summary>
        Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple> m_HojoSimpleDictionary_HojoUnique;
        #endregion
        #region 補助予算（中分類ID付きの補助）
        /// <summary>
        /// 補助保持（中分類IDキー）
        /// </summary>
        protected Dictionary<int, List<BEHojoSimple>> m_HojoSimpleShoListDictionary_CyuId;

        /// <summary>
        /// 補助保持（予補助コードキー）
        /// </summary>
        protected Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple> m_HojoSimpleShoDictionary_ShoUnique;
        #endregion
        #endregion

        /// <summary>
        /// Explicit interface member that delegates to GetHojoSimple(int), so it returns null for
        /// an unknown id or before the tables are built.
        /// </summary>
        BEHojoSimple IInputSlipRefMasterContainer.GetHojo(int id)
        {
            return this.GetHojoSimple(id);
        }

        public Masters(IClientProcess clientProcess)
            : base(clientProcess)
        {
        }

        #region  データ初期化
        /// <summary>
        /// 各種ディクショナリー初期化
        /// </summary>
        /// <param name="kmkList">科目情報</param>
        /// <param name="hojoSimpleList">補助情報（簡易）</param>
        /// <param name="buList">部門情報</param>
        /// <param name="taxClassList">税区分情報</param>
        /// <param name="remList">定型摘要情報</param>
        /// <param name="mgrList">担当者情報</param>
        /// <param name="initialBuList">事業所情報</param>
        /// <param name="buGroupList">部門グループ情報</param>
        public void Initialize(
            List<BEKmk> kmkList,
            List<BEHojoSimple> hojoSimpleList,
            List<BEBu> buList,
            List<BETaxClass> taxClassList,
            List<BERem> remList,
            List<BEMgr> mgrList,
            List<BEInitialBu> initialBuList,
            List<BEBuGroup> buGroupList)
        {
            //基底
            base.Initialize(kmkList, (List<BEKmk>)null, (List<BEHojo>)null, buList, taxClassList, remList, mgrList, initialBuList, buGroupList);

            #region 補助
            // When hojoSimpleList is null, the tables are left as they were, so on a first call
            // they stay null. A non-null list replaces all five tables, so each such call rebuilds
            // them from scratch.
            if (hojoSimpleList != null)
            {
                #region 補助
                m_HojoSimpleDictionary_Id = new Dictionary<int, BEHojoSimple>();
                m_HojoSimpleListDictionary_KmkId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleDictionary_HojoUnique = new Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple>();
                #endregion

                #region 補助予算
                m_HojoSimpleShoListDictionary_CyuId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleShoDictionary_ShoUnique = new Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple>();
                #endregion

                // Every record goes into the Id table; Dictionary.Add throws ArgumentException on
                // a repeated Id, so ids in the list must be unique.
                hojoSimpleList.ForEach(hojoSimple =>
                {
                    #region 補助
                    m_HojoSimpleDictionary_Id.Add(hojoSimple.Id, hojoSimple);
                    // Sho records are indexed only under CyuId and code, all others only under
                    // KmkId and code, so a Sho record is never returned by
                    // GetHojoSimpleListByKmkId or GetHojoSimple(string, int).
                    if (hojoSimple.HojoType == HojoType.Sho)
                    {
                        #region 補助予算

                        // A list is created on the first record of each CyuId, so each list keeps
                        // the input order of its records and is never empty.
                        if (!m_HojoSimpleShoListDictionary_CyuId.ContainsKey(hojoSimple.CyuId))
                        {
                            m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId] = new List<BEHojoSimple>();
                        }
                        m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId].Add(hojoSimple);

                        var key = new CyuIdShoCodeUniqueKey()
                        {
                            CyuId = hojoSimple.CyuId,
                            ShoCode = hojoSimple.Code,
                            DatabaseCollationType = DatabaseCollationType.CaseSensitive
                        };
                        // The case-sensitive key is added with Add, so two Sho records with the
                        // same CyuId and identical code make Initialize throw.
                        m_HojoSimpleShoDictionary_ShoUnique.Add(key, hojoSimple);

                        key = new CyuIdShoCodeUniqueKey()
                        {
                            CyuId = hojoSimple.CyuId,
                            ShoCode = hojoSimple.Code,
                            DatabaseCollationType = DatabaseCollationType.CaseInsensitive
                        };
                        // The case-insensitive key is stored only if no equal key exists yet, so
                        // the first record in the list keeps that entry when later codes collide
                        // with it.
                        if (!m_HojoSimpleShoDictionary_ShoUnique.ContainsKey(key))
                        {
                            m_HojoSimpleShoDictionary_ShoUnique.Add(key, hojoSimple);
                        }

                        #endregion
                    }
                    else
                    {
                        #region 通常の補助

                        if (!m_HojoSimpleListDictionary_KmkId.ContainsKey(hojoSimple.KmkId))
                        {
                            m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId] = new List<BEHojoSimple>();
                        }
                        m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId].Add(hojoSimple);

                        var key = new KmkIdHojoCodeUniqueKey()
                        {
                            KmkId = hojoSimple.KmkId,
                            HojoCode = hojoSimple.Code,
                            DatabaseCollationType = DatabaseCollationType.CaseSensitive
                        };
                        // Same scheme as the Sho branch: a repeated KmkId with an identical code
                        // throws here.
                        m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);

                        key = new KmkIdHojoCodeUniqueKey()
                        {
                            KmkId = hojoSimple.KmkId,
                            HojoCode = hojoSimple.Code,
                            DatabaseCollationType = DatabaseCollationType.CaseInsensitive
                        };
                        // First record wins the case-insensitive entry, as in the Sho branch.
                        if (!m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
                        {
                            m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);
                        }

                        #endregion
                    }
                    #endregion

                });
            }
            #endregion
        }
        #endregion

        #region テーブル情報取得
        #region 補助
        /// <summary>
        /// 補助IDを指定して補助を取得する
        /// </summary>
        /// <param name="id">補助ID</param>
        /// <returns>補助</returns>
        public BEHojoSimple GetHojoSimple(int id)
        {
            // Null until Initialize has received a non-null hojoSimpleList.
            if (m_HojoSimpleDictionary_Id == null)
            {
                return null;
            }

            if (m_HojoSimpleDictionary_Id.ContainsKey(id))
            {
                return m_HojoSimpleDictionary_Id[id];
            }
            return null;
        }

        /// <summary>
        /// 科目IDを指定して補助Listを取得する
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <returns>補助List</returns>
        public List<BEHojoSimple> GetHojoSimpleListByKmkId(int kmkId)
        {
            if (m_HojoSimpleListDictionary_KmkId == null)
            {
                return null;
            }

            if (m_HojoSimpleListDictionary_KmkId.ContainsKey(kmkId))
            {
                // Returns the list held in the table itself, not a copy, so changes made by the
                // caller show up in later lookups.
                return m_HojoSimpleListDictionary_KmkId[kmkId];
            }
            return null;
        }

        /// <summary>
        /// 補助コード取得
        /// </summary>
        /// <param name="HojoSimpleCode">補助コード</param>
        /// <param name="kmkId">科目ID</param>
        /// <returns>補助</returns>
        public BEHojoSimple GetHojoSimple(string HojoSimpleCode, int kmkId)
        {
            if (m_HojoSimpleDictionary_HojoUnique == null)
            {
                return null;
            }

            var key = new KmkIdHojoCodeUniqueKey()
            {
                KmkId = kmkId,
                HojoCode = HojoSimpleCode,
                DatabaseCollationType = DatabaseCollationType.CaseSensitive
            };
            // An exact-case match wins; only if none exists is the same key retried with
            // case-insensitive collation.
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return m_HojoSimpleDictionary_HojoUnique[key];
            }

            // Reuses the key object with only its collation changed; this finds the entry stored
            // by Initialize's case-insensitive branch.
            key.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return m_HojoSimpleDictionary_HojoUnique[key];
            }

            return null;
        }
        #endregion
        #region 補助（予算）
        /// <summary>
        /// Same two-step lookup as GetHojoSimple(string, int), but on the Sho table keyed by CyuId
        /// and code; returns null when nothing matches or before the tables are built.
        /// </summary>
        public BEHojoSimple GetHojoSimpleSho(string shoCode, int cyuId)
        {
            if (m_HojoSimpleShoDictionary_ShoUnique == null)
            {
                return null;
            }

            var key = new CyuIdShoCodeUniqueKey()
            {
                CyuId = cyuId,
                ShoCode = shoCode,
                DatabaseCollationType = DatabaseCollationType.CaseSensitive
            };
            BEHojoSimple retVal = null;
            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(key, out retVal))
            {
                return retVal;
            }

            key.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(key, out retVal))
            {
                return retVal;
            }

            return null;
        }

        /// <summary>
        /// Returns the stored Sho list for a CyuId, or null when that CyuId has no records; an
        /// empty list is never returned, because lists are only created when a record is added.
        /// </summary>
        public List<BEHojoSimple> GetHojoSimpleShoListByCyuId(int cyuId)
        {
            if (m_HojoSimpleShoListDictionary_CyuId == null)
            {
                return null;
            }

            List<BEHojoSimple> retVal;
            if (m_HojoSimpleShoListDictionary_CyuId.TryGetValue(cyuId, out retVal))
            {
                return retVal;
            }
            return null;
        }

        #endregion
        #endregion

        /// <summary>
        /// Falls back to the whole remList when filtering yields no items, so a non-empty remList
        /// always gives a non-empty result.
        /// </summary>
        public List<BERem> FilteredRemList(BEDealReceivedJournal beDealReceivedJournal, List<BERem> remList)
        {
            var filteredList = FilterDisplayRemList(beDealReceivedJournal, remList);
            if (0 < filteredList.Count)
            {
                return filteredList;
            }

            return remList;
        }

        /// <summary>
        /// 定型摘要個別表示制御情報による定型摘要リストを取得する
        /// 対象約定借方勘定科目、対象約定貸方勘定科目にマッチする定型摘要が
        /// 存在しない場合、引数のRemListを返す
        /// </summary>
        /// <param name="beDealReceivedJournal">約定</param>
        /// <param name="remList">定型摘要</param>
        /// <returns>抽出済み定型摘要</returns>
        private List<BERem> FilterDisplayRemList(BEDealReceivedJournal beDealReceivedJournal, List<BERem> remList)
        {
            //抽出条件
            int drKmkId = beDealReceivedJournal.MainElements.KmkId;
            // drKmkId comes from MainElements and crKmkId from MatchElements; the checks below
            // treat 0 as no account on that side.
            int crKmkId = beDealReceivedJournal.MatchElements.KmkId;
            // With neither account set, there is nothing to match, so the list comes back
            // unfiltered.
            if (drKmkId == 0 && crKmkId == 0)
            {
                return remList;
            }

            //抽出処理
            var filteredList = remList.FindAll(rem =>
            {
                // A BERem is kept when any entry in its RemEntryList matches.
                return rem.RemEntryList.Exists(remEntry =>
                {
                    // An entry matches when its debit id equals drKmkId and either its credit id
                    // or crKmkId is 0; when its credit id equals crKmkId and either its debit id
                    // or drKmkId is 0; or when both ids are equal. Example with dr 10 and cr 20:
                    // entries (10, 0), (0, 20) and (10, 20) match, while (10, 30) does not.
                    if (remEntry.EntryDrKmkId != drKmkId || (remEntry.EntryCrKmkId != 0 && crKmkId != 0))
                    {
                        if (remEntry.EntryCrKmkId != crKmkId || (remEntry.EntryDrKmkId != 0 && drKmkId != 0))
                        {
                            return (remEntry.EntryDrKmkId == drKmkId && remEntry.EntryCrKmkId == crKmkId);
                        }
                    }
                    return true;
                });
            });

            if (filteredList.Count == 0)
            {
                return remList;
            }
            // Matches go through JournalCommonTools.CreateVisibleRemList, and FilteredRemList
            // checks that result for emptiness again.
            return JournalCommonTools.CreateVisibleRemList(filteredList);
        }
    }
}
