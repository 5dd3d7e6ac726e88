/*
 * Caches BEHojoSimple records for slip entry, indexed by Id, by KmkId, by KmkId plus code, and for
 * Sho entries by CyuId plus code. Initialize must run first: it passes the other master lists to
 * the base class, gives the base no BEHojo data, and builds the five dictionaries here. Before
 * that, or when nothing matches, every lookup returns null. The base class's BEHojo lookups are
 * hidden behind compile errors, so on this type only the BEHojoSimple methods can be called.
 */
using System;
using System.Collections.Generic;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon.Constants;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// 伝票登録マスタ
    /// </summary>
    public class Masters : JournalMasters
    {
        /// <summary>補助科目リスト（ＤＢ登録ID）</summary>
        private Dictionary<int, BEHojoSimple> m_HojoSimpleDictionary_Id;

        /// <summary>補助科目リスト（科目ID）</summary>
        private Dictionary<int, List<BEHojoSimple>> m_HojoSimpleListDictionary_KmkId;

        /// <summary>補助科目リスト（一意キー）</summary>
        private Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple> m_HojoSimpleDictionary_HojoUnique;
        /// <summary>小分類リスト（中分類ID）</summary>
        protected Dictionary<int, List<BEHojoSimple>> m_HojoSimpleShoListDictionary_CyuId;
        /// <summary>小分類リスト（一意キー）</summary>
        protected Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple> m_HojoSimpleShoDictionary_ShoUnique;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientProcess">実行者</param>
        public Masters(IClientProcess clientProcess)
            : base(clientProcess)
        {
        }

        /// <summary>
        /// A null hojoSimpleList leaves the dictionaries null, or as an earlier call built them, so
        /// the lookups below return null or stale data.
        /// </summary>
        public void Initialize(List<BEKmk> kmkList,
            List<BEHojoSimple> hojoSimpleList,
            List<BEBu> buList,
            List<BETaxClass> taxClassList,
            List<BERem> remList,
            List<BEMgr> mgrList,
            List<BEInitialBu> initialBuList)
        {
            // Null is passed for the base's second BEKmk list and for its BEHojo list, so all
            // sub-account data lives only in the dictionaries built below.
            base.Initialize(kmkList, (List<BEKmk>)null, (List<BEHojo>)null, buList, taxClassList, remList, mgrList, initialBuList);

            if (hojoSimpleList != null)
            {
                // 補助科目リスト辞書生成
                m_HojoSimpleDictionary_Id = new Dictionary<int, BEHojoSimple>();
                m_HojoSimpleListDictionary_KmkId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleDictionary_HojoUnique = new Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple>();
                m_HojoSimpleShoListDictionary_CyuId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleShoDictionary_ShoUnique = new Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple>();

                // 科目辞書登録
                hojoSimpleList.ForEach(delegate(BEHojoSimple hojoSimple)
                {
                    // Add throws ArgumentException on a repeated Id, which stops the build
                    // part-way and leaves the dictionaries partly filled.
                    m_HojoSimpleDictionary_Id.Add(hojoSimple.Id, hojoSimple);

                    // Sho entries are indexed only by CyuId and never appear in the KmkId list or
                    // the KmkId/code dictionary, and every other type is indexed the other way.
                    if (hojoSimple.HojoType == HojoType.Sho)
                    {
                        // The per-CyuId list is created the first time a CyuId is seen, so each
                        // list keeps the input order.
                        if (!m_HojoSimpleShoListDictionary_CyuId.ContainsKey(hojoSimple.CyuId))
                        {
                            this.m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId] = new List<BEHojoSimple>();
                        }
                        this.m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId].Add(hojoSimple);

                        // Each entry is stored under a case-sensitive key and also under a
                        // case-insensitive one, so lookups can prefer an exact-case match and fall
                        // back otherwise.
                        CyuIdShoCodeUniqueKey shoKeyCaseP = new CyuIdShoCodeUniqueKey();
                        shoKeyCaseP.CyuId = hojoSimple.CyuId;
                        shoKeyCaseP.ShoCode = hojoSimple.Code;
                        shoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseSensitive;
                        // The case-sensitive key is added without a guard, so a key equal to one
                        // already present throws ArgumentException.
                        m_HojoSimpleShoDictionary_ShoUnique.Add(shoKeyCaseP, hojoSimple);

                        CyuIdShoCodeUniqueKey shoKeyCaseI = new CyuIdShoCodeUniqueKey();
                        shoKeyCaseI.CyuId = hojoSimple.CyuId;
                        shoKeyCaseI.ShoCode = hojoSimple.Code;
                        shoKeyCaseI.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
                        // The case-insensitive key is guarded: when an equal key already exists,
                        // the earlier entry keeps it, and this entry can be found only by its
                        // exact-case key.
                        if (!m_HojoSimpleShoDictionary_ShoUnique.ContainsKey(shoKeyCaseI))
                        {
                            m_HojoSimpleShoDictionary_ShoUnique.Add(shoKeyCaseI, hojoSimple);
                        }
                    }
                    else
                    {
                        if (!m_HojoSimpleListDictionary_KmkId.ContainsKey(hojoSimple.KmkId))
                        {
                            this.m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId] = new List<BEHojoSimple>();
                        }
                        this.m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId].Add(hojoSimple);

                        // Same two-key scheme as the Sho branch, keyed by KmkId and code instead.
                        KmkIdHojoCodeUniqueKey hojoKeyCaseP = new KmkIdHojoCodeUniqueKey();
                        hojoKeyCaseP.KmkId = hojoSimple.KmkId;
                        hojoKeyCaseP.HojoCode = hojoSimple.Code;
                        hojoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseSensitive;
                        this.m_HojoSimpleDictionary_HojoUnique.Add(hojoKeyCaseP, hojoSimple);

                        KmkIdHojoCodeUniqueKey hojoKeyCaseI = new KmkIdHojoCodeUniqueKey();
                        hojoKeyCaseI.KmkId = hojoSimple.KmkId;
                        hojoKeyCaseI.HojoCode = hojoSimple.Code;
                        hojoKeyCaseI.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
                        if (!m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoKeyCaseI))
                        {
                            this.m_HojoSimpleDictionary_HojoUnique.Add(hojoKeyCaseI, hojoSimple);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 補助科目取得（ID指定）
        /// </summary>
        /// <param name="id">補助科目ID</param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimple(int id)
        {
            // 初期化前
            if (this.m_HojoSimpleDictionary_Id == null)
            {
                // Before a successful Initialize this dictionary is null, so null is returned
                // instead of throwing.
                return null;
            }

            if (m_HojoSimpleDictionary_Id.ContainsKey(id))
            {
                return m_HojoSimpleDictionary_Id[id];
            }

            return null;
        }

        /// <summary>
        /// 補助科目取得（科目指定）
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        public List<BEHojoSimple> GetHojoSimpleListByKmkId(int kmkId)
        {
            // 初期化前
            if (this.m_HojoSimpleListDictionary_KmkId == null)
            {
                return null;
            }

            if (m_HojoSimpleListDictionary_KmkId.ContainsKey(kmkId))
            {
                // Returns the cached list itself, so changes a caller makes alter what later calls
                // return.
                return m_HojoSimpleListDictionary_KmkId[kmkId];
            }

            return null;
        }

        /// <summary>
        /// 補助科目取得（コード指定）
        /// </summary>
        /// <param name="HojoSimpleCode">補助科目コード</param>
        /// <param name="kmkId">科目ID</param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimple(string HojoSimpleCode, int kmkId)
        {
            // 初期化前
            if (this.m_HojoSimpleDictionary_HojoUnique == null)
            {
                return null;
            }

            // Exact-case lookup comes first, so an entry whose code matches exactly wins over one
            // that matches only when case is ignored.
            KmkIdHojoCodeUniqueKey hojoKeyCaseP = new KmkIdHojoCodeUniqueKey();
            hojoKeyCaseP.KmkId = kmkId;
            hojoKeyCaseP.HojoCode = HojoSimpleCode;
            hojoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseSensitive;
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoKeyCaseP))
            {
                return m_HojoSimpleDictionary_HojoUnique[hojoKeyCaseP];
            }

            // The same local key object is reused with its collation switched; it was never stored
            // in the dictionary, so changing it affects no entry.
            hojoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoKeyCaseP))
            {
                return m_HojoSimpleDictionary_HojoUnique[hojoKeyCaseP];
            }
            // Null also covers Sho entries, which are never stored in this dictionary.
            return null;
        }

        /// <summary>
        /// 小分類取得（コード指定）
        /// </summary>
        /// <param name="shoCode">小分類コード</param>
        /// <param name="cyuId">中分類科目ID</param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimpleSho(string shoCode, int cyuId)
        {
            // 初期化前
            if (this.m_HojoSimpleShoDictionary_ShoUnique == null)
            {
                return null;
            }

            // Mirrors the KmkId/code lookup for Sho entries, with the exact-case key first and the
            // case-insensitive key second, each done in one TryGetValue.
            CyuIdShoCodeUniqueKey shoKeyCaseP = new CyuIdShoCodeUniqueKey();
            shoKeyCaseP.CyuId = cyuId;
            shoKeyCaseP.ShoCode = shoCode;
            shoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseSensitive;

            BEHojoSimple value = null;

            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(shoKeyCaseP, out value))
            {
                return value;
            }

            shoKeyCaseP.DatabaseCollationType = DatabaseCollationType.CaseInsensitive;
            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(shoKeyCaseP, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// 小分類取得（中分類指定）
        /// </summary>
        /// <param name="cyuId">中分類科目ID</param>
        public List<BEHojoSimple> GetHojoSimpleShoListByCyuId(int cyuId)
        {
            // 初期化前
            if (this.m_HojoSimpleShoListDictionary_CyuId == null)
            {
                return null;
            }

            List<BEHojoSimple> hojoList = null;

            // Returns the stored list, not a copy, and a CyuId with no Sho entries yields null
            // rather than an empty list.
            if (m_HojoSimpleShoListDictionary_CyuId.TryGetValue(cyuId, out hojoList))
            {
                return hojoList;
            }

            return null;
        }

        /// <summary>
        /// Obsolete with error=true makes any call through a Masters reference fail to compile;
        /// because new hides rather than overrides, a call through a JournalMasters reference still
        /// reaches the base method.
        /// </summary>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public new BEHojo GetHojo(int id)
        {
            return base.GetHojo(id);
        }

        [Obsolete("このメソッドを使用することはできません。", true)]
        public new List<BEHojo> GetHojoListByKmkId(int kmkId)
        {
            return base.GetHojoListByKmkId(kmkId);
        }

        [Obsolete("このメソッドを使用することはできません。", true)]
        public new BEHojo GetHojo(string hojoCode, int kmkId)
        {
            return base.GetHojo(hojoCode, kmkId);
        }

        /// <summary>
        /// Because this is new virtual, it opens a separate virtual slot, so subclasses of Masters
        /// that override it do not replace the base GetSho.
        /// </summary>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public new virtual BEHojo GetSho(string shoCode, int cyuId)
        {
            return base.GetSho(shoCode, cyuId);
        }

        [Obsolete("このメソッドを使用することはできません。", true)]
        public new virtual List<BEHojo> GetShoListByCyuId(int cyuId)
        {
            return base.GetShoListByCyuId(cyuId);
        }
    }
}
