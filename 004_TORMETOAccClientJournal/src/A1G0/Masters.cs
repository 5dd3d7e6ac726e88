/*
 * Keeps in-memory lookup tables for hojo entities and bu lists, and hands the kmk, bu, mgr and
 * trial balance pattern data to the AllocationMasters base. Initialize must run before any hojo
 * lookup; until then, or when it gets no hojo list, the hojo getters return null. Each hojo entity
 * is stored by Id. Those whose HojoType is Sho are also indexed under CyuId, and all others under
 * KmkId. Each code key is stored with Binary collation and also, if not already present, with
 * Japanese_Dictionary collation. The code lookups try Binary first, then Japanese_Dictionary.
 * CreateConcatenateCodeText combines the base kmk lookup with the Id table.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    public class Masters : AllocationMasters
    {
        /// <summary>
        /// 補助科目ＩＤが主キーのマスターエンティティ
        /// </summary>
        Dictionary<int, BEHojoSimple> m_HojoSimpleDictionary_Id;

        /// <summary>
        /// 科目IDが主キー[補助科目Listのディクショナリ]
        /// </summary>
        Dictionary<int, List<BEHojoSimple>> m_HojoSimpleListDictionary_KmkId;

        /// <summary>
        /// 銀行Id、主キー[BEHojoSimpleのリスト]の辞書
        /// </summary>
        Dictionary<int, List<BEHojoSimple>> m_ShoListDictionary_CyuId;

        /// <summary>
        /// 補助科目コードで、元から検索できるようにする用の辞書
        /// </summary>
        Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple> m_HojoSimpleDictionary_HojoUnique;


        /// <summary>
        /// 銀行コードで、元から検索できるようにする用の辞書
        /// </summary>
        Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple> m_ShoDictionary_ShoUnique;

        /// <summary>
        /// 部門IDが主キー
        /// </summary>
        Dictionary<int, List<BEBu>> m_BuDictionary_MgrId = new Dictionary<int, List<BEBu>>();

        /// <summary>
        /// Only passes the client process to the base; every dictionary except the bu one stays
        /// null until Initialize runs.
        /// </summary>
        public Masters(IClientProcess clientProcess) : base(clientProcess) { }


        /// <summary>
        /// 科目、補助科目、部門のエンティティ一覧を使用して初期化
        /// </summary>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="hojoSimpleList">補助科目一覧 </param>
        /// <param name="buList">部門一覧</param>
        /// <param name="trialBalancePattern">集計パターン</param>
        /// <param name="mgrList">管理１部門リスト</param>
        public void Initialize(List<BEKmk> kmkList, List<BEHojoSimple> hojoSimpleList, List<BEBu> buList,
                                BETrialBalancePattern trialBalancePattern, List<BEMgr> mgrList)
        {
            // The hojo list goes to the base as null and is indexed only by this class, so hojo
            // lookups must go through the getters here.
            base.Initialize(kmkList, null/*(補助科目のＤＢアクセスレスの為削除。本データはm_HojoSimpleDictionary_Idに対して格納）*/, buList, null, null, mgrList, null, null, trialBalancePattern);
            // With a null list the hojo dictionaries are not rebuilt; they stay null if no earlier
            // call loaded them, and otherwise keep that earlier content.
            if (hojoSimpleList != null)
            {

                m_HojoSimpleDictionary_Id = new Dictionary<int, BEHojoSimple>();
                m_HojoSimpleListDictionary_KmkId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleDictionary_HojoUnique = new Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple>();

                m_ShoListDictionary_CyuId = new Dictionary<int, List<BEHojoSimple>>();
                m_ShoDictionary_ShoUnique = new Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple>();
            
                hojoSimpleList.ForEach(hojoSimple =>
                {
                    // Add throws ArgumentException on a duplicate Id and stops the build partway.
                    // Sho entities are stored here too, which lets CreateConcatenateCodeText
                    // resolve shoId through GetHojoSimple.
                    m_HojoSimpleDictionary_Id.Add(hojoSimple.Id, hojoSimple);
                    // HojoType decides the index: Sho entities never enter the KmkId tables, and
                    // other entities never enter the CyuId tables.
                    if (hojoSimple.HojoType == HojoType.Sho)
                    {
                        if (!m_ShoListDictionary_CyuId.ContainsKey(hojoSimple.CyuId))
                        {
                            m_ShoListDictionary_CyuId[hojoSimple.CyuId] = new List<BEHojoSimple>();
                        }
                        m_ShoListDictionary_CyuId[hojoSimple.CyuId].Add(hojoSimple);

                        CyuIdShoCodeUniqueKey key = new CyuIdShoCodeUniqueKey() { CyuId = hojoSimple.CyuId, ShoCode = hojoSimple.Code, DatabaseCollationType = DatabaseCollationType.Binary };
                        // A second Sho with the same CyuId and code under Binary collation makes
                        // this Add throw. The Japanese_Dictionary entry below is added only when
                        // that key is not yet present, so the first matching entity keeps it.
                        m_ShoDictionary_ShoUnique.Add(key, hojoSimple);

                        key = new CyuIdShoCodeUniqueKey() { CyuId = hojoSimple.CyuId, ShoCode = hojoSimple.Code, DatabaseCollationType = DatabaseCollationType.Japanese_Dictionary };
                        if (!m_ShoDictionary_ShoUnique.ContainsKey(key))
                        {
                            m_ShoDictionary_ShoUnique.Add(key, hojoSimple);
                        }
                    }
                    else
                    {
                        // 科目をキーとした辞書
                        if (!m_HojoSimpleListDictionary_KmkId.ContainsKey(hojoSimple.KmkId))
                        {
                            m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId] = new List<BEHojoSimple>();
                        }
                        m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId].Add(hojoSimple);

                        KmkIdHojoCodeUniqueKey key = new KmkIdHojoCodeUniqueKey() { KmkId = hojoSimple.KmkId, HojoCode = hojoSimple.Code, DatabaseCollationType = DatabaseCollationType.Binary };
                        // Same two-collation scheme keyed by KmkId: the Binary Add throws on a
                        // repeat, and the Japanese_Dictionary entry keeps the first entity that
                        // claims it.
                        m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);

                        key = new KmkIdHojoCodeUniqueKey() { KmkId = hojoSimple.KmkId, HojoCode = hojoSimple.Code, DatabaseCollationType = DatabaseCollationType.Japanese_Dictionary };
                        if (!m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
                        {
                            m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);
                        }
                    }
                }
                );
            }
            #region MyRegion

            // Rebuilt on every call. buList must not be null, because GroupBy throws
            // ArgumentNullException on a null source. For bu with MgrIds 3, 3, 5 the result is {3:
            // [first, second], 5: [third]}, with each list in input order.
            m_BuDictionary_MgrId = new Dictionary<int, List<BEBu>>();
            foreach (var buGroup in buList.GroupBy(bu => bu.MgrId))
            {
                m_BuDictionary_MgrId.Add(buGroup.Key, new List<BEBu>(buGroup));
            }
            #endregion
        }

        /// <summary>
        /// 管理１IDで部門リストを探す
        /// </summary>
        /// <param name="mgrId">管理１Id</param>
        /// <returns>部門リスト</returns>
        public List<BEBu> GetBuList(int mgrId)
        {
            // Returns null for an mgrId that has no bu. A found list is the stored instance, so
            // changes made to it affect later calls.
            if (m_BuDictionary_MgrId == null)
            {
                return null;
            }
            List<BEBu> buList;
            if (!m_BuDictionary_MgrId.TryGetValue(mgrId, out buList))
            {
                return null;
            }
            return buList;
        }

        #region MyRegion

        /// <summary>
        /// 補助科目IDで補助科目エンティティを探す
        /// </summary>
        /// <param name="id">補助科目Id</param>
        /// <returns>補助科目エンティティ</returns>
        public BEHojoSimple GetHojoSimple(int id)
        {
            // Ids of either hojo kind resolve here, including Sho entities. Unknown Ids, and calls
            // made before any hojo list was loaded, give null.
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
        /// 科目IDで補助科目リストを探す
        /// </summary>
        /// <param name="kmkId">科目Id</param>
        /// <returns>補助科目リスト</returns>
        public List<BEHojoSimple> GetHojoSimpleListByKmkId(int kmkId)
        {
            if (m_HojoSimpleListDictionary_KmkId == null)
            {
                return null;
            }

            if (m_HojoSimpleListDictionary_KmkId.ContainsKey(kmkId))
            {
                return m_HojoSimpleListDictionary_KmkId[kmkId];
            }
            return null;
        }

        /// <summary>
        /// 科目IDと補助コードから補助科目エンティティを探す
        /// </summary>
        /// <param name="HojoSimpleCode">補助コード</param>
        /// <param name="kmkId">科目Id</param>
        /// <returns>補助科目エンティティ</returns>
        public BEHojoSimple GetHojoSimple(string HojoSimpleCode, int kmkId)
        {
            if (m_HojoSimpleDictionary_HojoUnique == null)
            {
                return null;
            }

            // The Binary-collation key is tried first, so an exact entry wins over the
            // Japanese_Dictionary one built for the same code.
            KmkIdHojoCodeUniqueKey key = new KmkIdHojoCodeUniqueKey() { KmkId = kmkId, HojoCode = HojoSimpleCode, DatabaseCollationType = DatabaseCollationType.Binary };
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return m_HojoSimpleDictionary_HojoUnique[key];
            }

            // Reuses the same key with only its collation switched for the fallback lookup.
            key.DatabaseCollationType = DatabaseCollationType.Japanese_Dictionary;
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return m_HojoSimpleDictionary_HojoUnique[key];
            }
            return null;
        }

        /// <summary>
        /// 銀行コードから銀行エンティティを探す
        /// </summary>
        /// <param name="shoCode">銀行コード</param>
        /// <param name="cyuId">銀行Id</param>
        /// <returns>銀行エンティティ</returns>
        public BEHojoSimple GetSho(string shoCode, int cyuId)
        {
            if (m_ShoDictionary_ShoUnique == null)
            {
                return null;
            }

            // Same Binary-then-Japanese_Dictionary order as the kmk-based lookup, keyed by CyuId
            // instead of KmkId.
            CyuIdShoCodeUniqueKey key = new CyuIdShoCodeUniqueKey() { CyuId = cyuId, ShoCode = shoCode, DatabaseCollationType = DatabaseCollationType.Binary };
            BEHojoSimple BEHojoSimple = null;
            if (m_ShoDictionary_ShoUnique.TryGetValue(key, out BEHojoSimple))
            {
                return BEHojoSimple;
            }

            key.DatabaseCollationType = DatabaseCollationType.Japanese_Dictionary;
            if (m_ShoDictionary_ShoUnique.TryGetValue(key, out BEHojoSimple))
            {
                return BEHojoSimple;
            }
            return null;
        }

        /// <summary>
        /// 銀行Idで支店を探す
        /// </summary>
        /// <param name="cyuId">銀行Id</param>
        /// <returns>支店リスト</returns>
        public List<BEHojoSimple> GetShoListByCyuId(int cyuId)
        {
            List<BEHojoSimple> BEHojoSimples;

            // A null dictionary and an unknown cyuId both give null; otherwise the stored list
            // itself is returned.
            if (m_ShoListDictionary_CyuId != null && m_ShoListDictionary_CyuId.TryGetValue(cyuId, out BEHojoSimples))
            {
                return BEHojoSimples;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 科目コード＋科目名、補助科目コード＋補助科目名を結合して、結合用の科目名、結合用の補助科目名を求める
        /// </summary>
        /// <param name="kmkId">科目Id</param>
        /// <param name="hojoId">補助科目Id</param>
        /// <param name="shoId">支店Id</param>
        /// <param name="checkMasterLock">マスターロックを確認するか</param>
        /// <returns>結合した文字列</returns>
        public override string CreateConcatenateCodeText(int kmkId, int hojoId, int shoId, bool checkMasterLock)
        {
            // The kmk comes from the base lookup with checkMasterLock applied. Hojo and sho both
            // come from the Id table, so an unknown or unloaded Id passes null to
            // JournalCommonTools.
            BEKmk kmk = GetResultKmk(kmkId, checkMasterLock);
            BEHojoSimple hojo = GetHojoSimple(hojoId);
            BEHojoSimple sho = GetHojoSimple(shoId);
            return JournalCommonTools.CreateConcatenateCodeText<BEHojoSimple>(kmk, hojo, sho);
        }
    }
}
