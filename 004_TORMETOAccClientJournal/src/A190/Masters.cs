/*
 * Builds in-memory lookups over simple sub-account records for the automatic journal master, on
 * top of `JournalMasters`. `Initialize` hands the other master lists to the base but passes null
 * for its two sub-account lists. It then splits `hojoSimpleList`: records of type `Sho` are
 * grouped by `CyuId`, and all others by `KmkId`. Each record is also keyed by code under two
 * collation types. Code lookups try the `HalfWidthKana` key first and fall back to `NoOption`.
 * Every getter returns null until `Initialize` has received a non-null list, or when nothing
 * matches. The base class's full sub-account getters are hidden behind error-level `Obsolete`
 * members, so code typed as `Masters` cannot call them.
 */
using System;
using System.Collections.Generic;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// A190:自動仕訳マスタで使用するMasters拡張クラス
    /// </summary>
    public class Masters : JournalMasters
    {
        #region メンバ変数
        /// <summary>
        /// 簡易補助科目Dictionary
        /// </summary>
        private Dictionary<int, BEHojoSimple> m_HojoSimpleDictionary_Id;

        /// <summary>
        /// 簡易補助科目リストDictionary
        /// </summary>
        private Dictionary<int, List<BEHojoSimple>> m_HojoSimpleListDictionary_KmkId;

        /// <summary>
        /// 簡易補助科目Dictionary
        /// </summary>
        private Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple> m_HojoSimpleDictionary_HojoUnique;

        /// <summary>
        /// 簡易小科目リストDictionary
        /// </summary>
        protected Dictionary<int, List<BEHojoSimple>> m_HojoSimpleShoListDictionary_CyuId;

        /// <summary>
        /// 簡易補助科目Dictionary
        /// </summary>
        protected Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple> m_HojoSimpleShoDictionary_ShoUnique;
        #endregion

        /// <summary>
        /// Mastersの初期化
        /// </summary>
        /// <param name="clientProcess"></param>
        public Masters(TORMETO.BaseFramework.IClientProcess clientProcess) : base(clientProcess)
        {
        }

        /// <summary>
        /// Mastersの初期化
        /// </summary>
        /// <param name="kmkList"></param>
        /// <param name="hojoSimpleList"></param>
        /// <param name="buList"></param>
        /// <param name="taxClassList"></param>
        /// <param name="remList"></param>
        /// <param name="mgrList"></param>
        /// <param name="initialBuList"></param>
        public void Initialize(List<BEKmk> kmkList, List<BEHojoSimple> hojoSimpleList, List<BEBu> buList,  List<BETaxClass> taxClassList, List<BERem> remList, List<BEMgr> mgrList, List<BEInitialBu> initialBuList)
        {
            // The two null arguments leave the base class's own sub-account data unset; the hidden
            // members at the end of the class exist for that reason.
            base.Initialize(kmkList, null, null, buList, taxClassList, remList, mgrList, initialBuList);
            // With a null list the dictionaries are not touched. They stay null on a first call,
            // or keep the contents of an earlier call.
            if (hojoSimpleList != null)
            {
                // Fresh dictionaries are created on each call with a list, so a repeated
                // `Initialize` replaces the earlier lookups rather than merging into them.
                m_HojoSimpleDictionary_Id = new Dictionary<int, BEHojoSimple>();

                m_HojoSimpleListDictionary_KmkId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleDictionary_HojoUnique = new Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple>();
                m_HojoSimpleShoListDictionary_CyuId = new Dictionary<int, List<BEHojoSimple>>();
                m_HojoSimpleShoDictionary_ShoUnique = new Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple>();
                hojoSimpleList.ForEach(delegate(BEHojoSimple hojoSimple)
                {
                    // `Dictionary.Add` throws `ArgumentException` when two records share an `Id`.
                    m_HojoSimpleDictionary_Id.Add(hojoSimple.Id, hojoSimple);

                    //取引身小科目
                    if (hojoSimple.HojoType == BusinessEntity.HojoType.Sho)
                    {
                        // The per-`CyuId` list is created on first sight. The records then keep
                        // their input order within the list.
                        if (m_HojoSimpleShoListDictionary_CyuId.ContainsKey(hojoSimple.CyuId) == false)
                        {
                            m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId] = new List<BEHojoSimple>();
                        }
                        m_HojoSimpleShoListDictionary_CyuId[hojoSimple.CyuId].Add(hojoSimple);
                        //半角区別あり
                        CyuIdShoCodeUniqueKey cyuIdShoCodeUniqueKeyNoOption = new CyuIdShoCodeUniqueKey();
                        cyuIdShoCodeUniqueKeyNoOption.CyuId = hojoSimple.CyuId;
                        cyuIdShoCodeUniqueKeyNoOption.ShoCode = hojoSimple.Code;
                        cyuIdShoCodeUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.HalfWidthKana;
                        // This is an `Add`, not a guarded insert, so a key equal to one already
                        // stored throws `ArgumentException`.
                        m_HojoSimpleShoDictionary_ShoUnique.Add(cyuIdShoCodeUniqueKeyNoOption, hojoSimple);
                        //半角区別なし
                        CyuIdShoCodeUniqueKey cyuIdShoCodeUniqueKeyOption = new CyuIdShoCodeUniqueKey();
                        cyuIdShoCodeUniqueKeyOption.CyuId = hojoSimple.CyuId;
                        cyuIdShoCodeUniqueKeyOption.ShoCode = hojoSimple.Code;
                        cyuIdShoCodeUniqueKeyOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.NoOption;
                        //既に登録されている場合は、更新しない
                        if (! m_HojoSimpleShoDictionary_ShoUnique.ContainsKey(cyuIdShoCodeUniqueKeyOption))
                        {
                            m_HojoSimpleShoDictionary_ShoUnique.Add(cyuIdShoCodeUniqueKeyOption, hojoSimple);
                        }
                    }
                    //科目別補助科目
                    else
                    {
                        // Every record not of type `Sho` lands here, grouped by `KmkId` in input
                        // order.
                        if (m_HojoSimpleListDictionary_KmkId.ContainsKey(hojoSimple.KmkId) == false)
                        {
                            m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId] = new List<BEHojoSimple>();
                        }
                        m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId].Add(hojoSimple);
                        //半角区別あり
                        KmkIdHojoCodeUniqueKey hojoUniqueKeyNoOption = new KmkIdHojoCodeUniqueKey();
                        hojoUniqueKeyNoOption.KmkId = hojoSimple.KmkId;
                        hojoUniqueKeyNoOption.HojoCode = hojoSimple.Code;
                        hojoUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.HalfWidthKana;
                        // As for `Sho` records, a duplicate `HalfWidthKana` key makes `Add` throw.
                        m_HojoSimpleDictionary_HojoUnique.Add(hojoUniqueKeyNoOption, hojoSimple);
                        //半角区別なし
                        KmkIdHojoCodeUniqueKey hojoUniqueKeyOption = new KmkIdHojoCodeUniqueKey();
                        hojoUniqueKeyOption.KmkId = hojoSimple.KmkId;
                        hojoUniqueKeyOption.HojoCode = hojoSimple.Code;
                        hojoUniqueKeyOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.NoOption;
                        //既に登録されている場合は、更新しない
                        if (!m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoUniqueKeyOption))
                        {
                            m_HojoSimpleDictionary_HojoUnique.Add(hojoUniqueKeyOption, hojoSimple);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 簡易補助科目Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimple(int id)
        {
            // Null here means `Initialize` has not yet been given a non-null list.
            if (m_HojoSimpleDictionary_Id == null)
            {
                return null;
            }
            if (m_HojoSimpleDictionary_Id.ContainsKey(id))
            {
                // Returns the stored instance itself, so any change a caller makes to it is
                // visible to later lookups.
                return m_HojoSimpleDictionary_Id[id];
            }
            return null;
        }

        /// <summary>
        /// 科目別補助科目リスト
        /// </summary>
        /// <param name="kmkId"></param>
        /// <returns></returns>
        public List<BEHojoSimple> GetHojoSimpleListByKmkId(int kmkId)
        {
            // Returns null both before initialisation and for an account with no sub-accounts,
            // never an empty list.
            if (m_HojoSimpleListDictionary_KmkId == null)
            {
                return null;
            }
            if (m_HojoSimpleListDictionary_KmkId.ContainsKey(kmkId))
            {
                // The live list inside the dictionary is returned, so adding to or removing from
                // it alters later results for the same `kmkId`.
                return m_HojoSimpleListDictionary_KmkId[kmkId];
            }
            return null;
        }

        /// <summary>
        /// 簡易科目別補助科目
        /// </summary>
        /// <param name="HojoSimpleCode"></param>
        /// <param name="kmkId"></param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimple(string HojoSimpleCode, int kmkId)
        {
            // Lookup goes from strict to loose collation.
            if (m_HojoSimpleDictionary_HojoUnique == null)
            {
                return null;
            }
            //半角区別あり
            KmkIdHojoCodeUniqueKey hojoUniqueKeyNoOption = new KmkIdHojoCodeUniqueKey();
            hojoUniqueKeyNoOption.KmkId = kmkId;
            // The same key object is reused for both attempts; only its collation type changes.
            // For code "A1" and `kmkId` 10, the lookup tries (10, "A1", `HalfWidthKana`) and then
            // (10, "A1", `NoOption`).
            hojoUniqueKeyNoOption.HojoCode = HojoSimpleCode;
            hojoUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.HalfWidthKana;
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoUniqueKeyNoOption))
            {
                return m_HojoSimpleDictionary_HojoUnique[hojoUniqueKeyNoOption];
            }
            //半角区別なし
            hojoUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.NoOption;
            // The fallback returns the first-registered record for that `NoOption` key, following
            // the first-wins rule in `Initialize`.
            if (m_HojoSimpleDictionary_HojoUnique.ContainsKey(hojoUniqueKeyNoOption))
            {
                return m_HojoSimpleDictionary_HojoUnique[hojoUniqueKeyNoOption];
            }
            return null;
        }

        /// <summary>
        /// 簡易小科目別小科目
        /// </summary>
        /// <param name="shoCode"></param>
        /// <param name="cyuId"></param>
        /// <returns></returns>
        public BEHojoSimple GetHojoSimpleSho(string shoCode, int cyuId)
        {
            // Same two-step lookup as for sub-accounts, against the `Sho` dictionary keyed by
            // `CyuId`.
            if (m_HojoSimpleShoDictionary_ShoUnique == null)
            {
                return null;
            }
            //半角区別あり
            CyuIdShoCodeUniqueKey cyuIdShoCodeUniqueKeyNoOption = new CyuIdShoCodeUniqueKey();
            cyuIdShoCodeUniqueKeyNoOption.CyuId = cyuId;
            cyuIdShoCodeUniqueKeyNoOption.ShoCode = shoCode;
            cyuIdShoCodeUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.HalfWidthKana;
            BEHojoSimple beHojoSimple = null;
            // `TryGetValue` performs one hash lookup per attempt, where `ContainsKey` plus the
            // indexer would perform two.
            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(cyuIdShoCodeUniqueKeyNoOption, out beHojoSimple))
            {
                return beHojoSimple;
            }
            //半角区別なし
            cyuIdShoCodeUniqueKeyNoOption.DatabaseCollationType = BaseFramework.DatabaseCollationType.NoOption;
            // This second attempt only runs when no record matched under `HalfWidthKana`.
            if (m_HojoSimpleShoDictionary_ShoUnique.TryGetValue(cyuIdShoCodeUniqueKeyNoOption, out beHojoSimple))
            {
                return beHojoSimple;
            }
            return null;
        }

        /// <summary>
        /// 簡易小科目別小科目リスト
        /// </summary>
        /// <param name="cyuId"></param>
        /// <returns></returns>
        public List<BEHojoSimple> GetHojoSimpleShoListByCyuId(int cyuId)
        {
            // Null both before initialisation and for a `cyuId` with no `Sho` records.
            if (m_HojoSimpleShoListDictionary_CyuId == null)
            {
                return null;
            }
            List<BEHojoSimple> shoList;
            // A hit returns the live list held in the dictionary.
            if (m_HojoSimpleShoListDictionary_CyuId.TryGetValue(cyuId, out shoList))
            {
                return shoList;
            }
            return null;
        }


        //以下Masters.Initializeしていない為ArgumentExceptionエラーになるので、非表示

        /// <summary>
        /// 科目別補助科目Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public new BEHojo GetHojo(int id)
        {
            // With `Obsolete(..., true)`, any call made through a `Masters`-typed reference fails
            // to compile. Because `new` hides rather than overrides, a call through a
            // `JournalMasters` reference still reaches the base method.
            return base.GetHojo(id);
        }

        /// <summary>
        /// 科目別補助科目リスト
        /// </summary>
        /// <param name="kmkId"></param>
        /// <returns></returns>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public new List<BEHojo> GetHojoListByKmkId(int kmkId)
        {
            // Hidden for the same reason: the base received null sub-account lists in
            // `Initialize`.
            return base.GetHojoListByKmkId(kmkId);
        }

        /// <summary>
        /// 科目別補助科目
        /// </summary>
        /// <param name="hojoCode"></param>
        /// <param name="kmkId"></param>
        /// <returns></returns>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public new BEHojo GetHojo(string hojoCode, int kmkId)
        {
            // The error-level attribute stops compilation, so this forwarding body cannot run
            // through a `Masters` reference.
            return base.GetHojo(hojoCode, kmkId);
        }

        /// <summary>
        /// 小科目別小科目
        /// </summary>
        /// <param name="shoCode"></param>
        /// <param name="cyuId"></param>
        /// <returns></returns>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public virtual new BEHojo GetSho(string shoCode, int cyuId)
        {
            // Declared `virtual new`, so a subclass can override this hiding member while the base
            // method stays reachable through a base-typed reference.
            return base.GetSho(shoCode, cyuId);
        }

        /// <summary>
        /// 小科目別小科目リスト
        /// </summary>
        /// <param name="cyuId"></param>
        /// <returns></returns>
        [Obsolete("このメソッドを使用することはできません。", true)]
        public virtual new List<BEHojo> GetShoListByCyuId(int cyuId)
        {
            // Like `GetSho`, this stays overridable in subclasses but cannot be called through the
            // `Masters` type.
            return base.GetShoListByCyuId(cyuId);
        }

    }
}
