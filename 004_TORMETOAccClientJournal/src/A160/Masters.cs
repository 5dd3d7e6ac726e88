/*
 * Builds in-memory lookup tables over Hojo entries and Bu entries on top of the AllocationMasters
 * base, then answers lookups by id, by parent id and by code. Initialize must run first, since
 * every getter returns null while its dictionary is still null and also returns null for a missing
 * key. Hojo entries are split by HojoType: Sho entries are keyed under their CyuId, and all other
 * types are keyed under their KmkId. All types share one id dictionary. Code lookups try a
 * CodeSearchBinary key first and then a StringComparing key. Tax class resolution prefers the Sho,
 * then the Hojo, then the Kmk, and picks the Dr or Cr tax class id by DrCrMode.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// マスタ群管理クラスです。
    /// </summary>
    public class Masters : AllocationMasters
    {
        /// <summary>
        /// 補助を補助IDで検索するディクショナリ
        /// </summary>
        Dictionary<int, BEHojoSimple> m_HojoSimpleDictionary_Id;

        /// <summary>
        /// 科目IDで補助のリストを検索するディクショナリ
        /// </summary>
        Dictionary<int, List<BEHojoSimple>> m_HojoSimpleListDictionary_KmkId;

        /// <summary>
        /// 注釈IDで小のリストを検索するディクショナリ
        /// </summary>
        Dictionary<int, List<BEHojoSimple>> m_ShoListDictionary_CyuId;

        /// <summary>
        /// 指定科目内で補助をコードで検索するディクショナリ
        /// </summary>
        /// <remarks>
        /// エントリベースで使用するためユニークになっている。
        /// </remarks>
        private Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple> m_HojoSimpleDictionary_HojoUnique;

        /// <summary>
        /// 指定注釈内で小をコードで検索するディクショナリ
        /// </summary>
        /// <remarks>
        /// エントリベースで使用するためユニークになっている。
        /// </remarks>
        private Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple> m_ShoDictionary_ShoUnique;

        /// <summary>
        /// 部門を担当者IDで検索するディクショナリ
        /// </summary>
        Dictionary<int, List<BEBu>> m_BuDictionary_MgrId = new Dictionary<int, List<BEBu>>();

        /// <summary>
        /// マスタ群管理クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="clientProcess"> 親のクライアントプロセス </param>
        public Masters(IClientProcess clientProcess) : base(clientProcess)
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="kmkList"> 科目リスト </param>
        /// <param name="hojoSimpleList"> 補助リスト </param>
        /// <param name="buList"> 部門リスト </param>
        /// <param name="taxClassList"> 課税区分リスト </param>
        /// <param name="trialBalancePattern"> 残高集計表パターン </param>
        /// <param name="mgrList"> 担当者リスト </param>
        /// <param name="allocationBasisList"> 配賦基準リスト </param>
        public void Initialize(List<BEKmk> kmkList,
                                List<BEHojoSimple> hojoSimpleList,
                                List<BEBu> buList,
                                List<BETaxClass> taxClassList,
                                BETrialBalancePattern trialBalancePattern,
                                List<BEMgr> mgrList,
                                List<BEAllocationBasis> allocationBasisList)
        {
            //科目の初期化
            this.Initialize(kmkList, null, buList, taxClassList, null, mgrList, null, (List<BEBuGroup>)null, trialBalancePattern);
            // Passes only the allocation basis list to the other base Initialize overload, after
            // the Kmk-related lists have been handed over in the preceding call.
            this.Initialize(null, null, allocationBasisList, null);
            //補助の初期化
            if (hojoSimpleList != null)
            {
                // These five dictionaries are rebuilt only when a Hojo list is given; with a null
                // list they keep whatever they held before, which is null if no earlier call
                // supplied a list.
                this.m_HojoSimpleDictionary_Id = new Dictionary<int, BEHojoSimple>();
                this.m_HojoSimpleListDictionary_KmkId = new Dictionary<int, List<BEHojoSimple>>();
                this.m_HojoSimpleDictionary_HojoUnique = new Dictionary<KmkIdHojoCodeUniqueKey, BEHojoSimple>();
                this.m_ShoListDictionary_CyuId = new Dictionary<int, List<BEHojoSimple>>();
                this.m_ShoDictionary_ShoUnique = new Dictionary<CyuIdShoCodeUniqueKey, BEHojoSimple>();

                hojoSimpleList.ForEach((hojoSimple) =>
                    {
                        // Every entry goes into the id dictionary whatever its HojoType, which is
                        // why Sho ids can later be resolved through GetHojo(int); a repeated Id
                        // makes Add throw ArgumentException.
                        this.m_HojoSimpleDictionary_Id.Add(hojoSimple.Id, hojoSimple);
                        if (hojoSimple.HojoType == HojoType.Sho) {
                            // 小
                            if (!this.m_ShoListDictionary_CyuId.ContainsKey(hojoSimple.CyuId))
                            {
                                // A list is created the first time a CyuId is seen, so every
                                // stored list has at least one entry.
                                this.m_ShoListDictionary_CyuId[hojoSimple.CyuId] = new List<BEHojoSimple>();
                            }
                            this.m_ShoListDictionary_CyuId[hojoSimple.CyuId].Add(hojoSimple);
                            CyuIdShoCodeUniqueKey key = new CyuIdShoCodeUniqueKey()
                            {
                                CyuId = hojoSimple.CyuId,
                                ShoCode = hojoSimple.Code,
                                DatabaseCollationType = DatabaseCollationType.CodeSearchBinary
                            };
                            // Add is used for the binary key, so two Sho entries whose CyuId and
                            // Code are equal under that key make Initialize throw.
                            this.m_ShoDictionary_ShoUnique.Add(key, hojoSimple);

                            key = new CyuIdShoCodeUniqueKey()
                            {
                                CyuId = hojoSimple.CyuId,
                                ShoCode = hojoSimple.Code,
                                DatabaseCollationType = DatabaseCollationType.StringComparing
                            };
                            // Whether this key equals one already stored is decided by the key
                            // type's equality; the check avoids an exception and leaves the first
                            // entry in list order holding the key.
                            if (!this.m_ShoDictionary_ShoUnique.ContainsKey(key))
                            {
                                this.m_ShoDictionary_ShoUnique.Add(key, hojoSimple);
                            }
                        } else {
                            //補助・仮補助
                            if (!this.m_HojoSimpleListDictionary_KmkId.ContainsKey(hojoSimple.KmkId))
                            {
                                this.m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId] = new List<BEHojoSimple>();
                            }
                            // Non-Sho entries are grouped by KmkId in list order;
                            // GetHojoListByKmkId returns this same list instance.
                            this.m_HojoSimpleListDictionary_KmkId[hojoSimple.KmkId].Add(hojoSimple);
                            KmkIdHojoCodeUniqueKey key = new KmkIdHojoCodeUniqueKey()
                            {
                                KmkId = hojoSimple.KmkId,
                                HojoCode = hojoSimple.Code,
                                DatabaseCollationType = DatabaseCollationType.CodeSearchBinary
                            };
                            // Same duplicate rule as for Sho: a repeated KmkId and Code under the
                            // binary key makes Add throw.
                            this.m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);

                            key = new KmkIdHojoCodeUniqueKey()
                            {
                                KmkId = hojoSimple.KmkId,
                                HojoCode = hojoSimple.Code,
                                DatabaseCollationType = DatabaseCollationType.StringComparing
                            };
                            // As with Sho, the first entry in list order keeps a StringComparing
                            // key that compares equal to one already stored.
                            if (!this.m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
                            {
                                this.m_HojoSimpleDictionary_HojoUnique.Add(key, hojoSimple);
                            }
                        }
                    });
            }

            // Rebuilt on every call; buList must not be null here, because GroupBy on a null
            // source throws ArgumentNullException.
            this.m_BuDictionary_MgrId = new Dictionary<int, List<BEBu>>();
            var groupedByMgrId = buList.GroupBy(bu => bu.MgrId);
            foreach (var group in groupedByMgrId)
            {
                // GroupBy yields each MgrId once, so Add cannot collide; each group is copied into
                // its own List.
                this.m_BuDictionary_MgrId.Add(group.Key, new List<BEBu>(group));
            }
        }

        /// <summary>
        /// 部門リストを担当者IDで検索し取得します。
        /// </summary>
        /// <param name="mgrId"> 担当者ID </param>
        /// <returns> 部門リスト </returns>
        public List<BEBu> GetBuList(int mgrId)
        {
            if (this.m_BuDictionary_MgrId == null)
            {
                return null;
            }

            List<BEBu> buList;
            if (!this.m_BuDictionary_MgrId.TryGetValue(mgrId, out buList))
            {
                // A manager with no Bu entries gives null, not an empty list.
                return null;
            }

            return buList;
        }

        /// <summary>
        /// 補助を補助IDで検索します。
        /// </summary>
        /// <param name="id"> 補助ID </param>
        /// <returns> 補助 </returns>
        public BEHojoSimple GetHojo(int id)
        {
            if (this.m_HojoSimpleDictionary_Id == null)
            {
                return null;
            }

            if (this.m_HojoSimpleDictionary_Id.ContainsKey(id))
            {
                // Resolves Sho ids as well as other Hojo ids, since all types share this
                // dictionary.
                return this.m_HojoSimpleDictionary_Id[id];
            }

            return null;
        }

        /// <summary>
        /// 補助を科目IDで検索します。
        /// </summary>
        /// <param name="kmkId"> 科目ID </param>
        /// <returns> 補助リスト </returns>
        public List<BEHojoSimple> GetHojoListByKmkId(int kmkId)
        {
            if (this.m_HojoSimpleListDictionary_KmkId == null)
            {
                return null;
            }

            if (this.m_HojoSimpleListDictionary_KmkId.ContainsKey(kmkId))
            {
                // Only non-Sho entries are stored here; Sho entries are reached through
                // GetShoListByCyuId.
                return this.m_HojoSimpleListDictionary_KmkId[kmkId];
            }

            return null;
        }
        
        /// <summary>
        /// 補助を科目IDとコードから調べます。
        /// </summary>
        /// <param name="HojoSimpleCode"> 補助コード </param>
        /// <param name="kmkId"> 科目ID </param>
        /// <returns> 補助 </returns>
        /// <remarks>
        /// このメソッドは連続して呼ばれるため、呼出し元でロックして使用してください。
        /// </remarks>
        public BEHojoSimple GetHojo(string HojoSimpleCode, int kmkId)
        {
            if (this.m_HojoSimpleDictionary_HojoUnique == null)
            {
                return null;
            }

            // The exact binary-key match is tried first, so a code stored exactly as given is
            // found before any StringComparing match.
            KmkIdHojoCodeUniqueKey key = new KmkIdHojoCodeUniqueKey()
            {
                KmkId = kmkId,
                HojoCode = HojoSimpleCode,
                DatabaseCollationType = DatabaseCollationType.CodeSearchBinary
            };
            if (this.m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return this.m_HojoSimpleDictionary_HojoUnique[key];
            }

            // The same key object is changed and reused for the second lookup, which succeeds only
            // for an entry whose StringComparing key was stored during Initialize.
            key.DatabaseCollationType = DatabaseCollationType.StringComparing;
            if (this.m_HojoSimpleDictionary_HojoUnique.ContainsKey(key))
            {
                return this.m_HojoSimpleDictionary_HojoUnique[key];
            }

            return null;
        }

        /// <summary>
        /// 小をコードと注釈IDから取得します。
        /// </summary>
        /// <param name="shoCode"> 小コード </param>
        /// <param name="cyuId"> 注釈ID </param>
        /// <returns> 小 </returns>
        /// <remarks>
        /// このメソッドは連続して呼ばれるため、呼出し元でロックして使用してください。
        /// </remarks>
        public BEHojoSimple GetSho(string shoCode, int cyuId)
        {
            if (this.m_ShoDictionary_ShoUnique == null)
            {
                return null;
            }

            CyuIdShoCodeUniqueKey key = new CyuIdShoCodeUniqueKey()
            {
                CyuId = cyuId,
                ShoCode = shoCode,
                DatabaseCollationType = DatabaseCollationType.CodeSearchBinary
            };

            // Same two-step lookup as GetHojo(string, int), using TryGetValue so each step is a
            // single dictionary probe.
            BEHojoSimple sho = null;
            if (this.m_ShoDictionary_ShoUnique.TryGetValue(key, out sho))
            {
                return sho;
            }

            // Falls back to the StringComparing key; a code matching neither key gives null.
            key.DatabaseCollationType = DatabaseCollationType.StringComparing;
            if (this.m_ShoDictionary_ShoUnique.TryGetValue(key, out sho))
            {
                return sho;
            }

            return null;
        }

        /// <summary>
        /// 小を注釈IDから検索し取得します。
        /// </summary>
        /// <param name="cyuId"> 注釈ID </param>
        /// <returns> 小リスト </returns>
        public List<BEHojoSimple> GetShoListByCyuId(int cyuId)
        {
            if (this.m_ShoListDictionary_CyuId == null)
            {
                return null;
            }

            List<BEHojoSimple> list;
            if (this.m_ShoListDictionary_CyuId.TryGetValue(cyuId, out list))
            {
                return list;
            }

            return null;
        }

        /// <summary>
        /// 摘要テキストを作成します。
        /// </summary>
        /// <param name="kmkId"> 科目ID </param>
        /// <param name="hojoId"> 補助ID </param>
        /// <param name="shoId"> 小ID </param>
        /// <param name="checkMasterLock"> マスタがロックされているかチェックするか </param>
        /// <returns> 摘要テキスト </returns>
        public override string CreateConcatenateCodeText(int kmkId, int hojoId, int shoId, bool checkMasterLock)
        {
            // Delegates with taxClassId 0, so the resulting text is built with whatever
            // GetTaxClass returns for 0.
            return this.CreateConcatenateCodeText(kmkId, hojoId, shoId, 0, checkMasterLock);
        }

        public string CreateConcatenateCodeText(int kmkId, int hojoId, int shoId, int taxClassId, bool checkMasterLock)
        {
            BEKmk kmk = this.GetResultKmk(kmkId, checkMasterLock);
            BEHojoSimple hojo = GetHojo(hojoId);
            // The Sho is looked up through GetHojo(int), which works because Sho entries are also
            // in the id dictionary; an id of 0 or an unknown id gives null.
            BEHojoSimple sho = GetHojo(shoId);
            BETaxClass taxClass = GetTaxClass(taxClassId);

            return JournalCommonTools.CreateConcatenateCodeText(kmk, hojo, sho, taxClass);
        }

        /// <summary>
        /// Chooses the most specific level whose id is nonzero. For example, (10, 20, 30) uses Sho
        /// 30, (10, 20, 0) uses Hojo 20, and (10, 0, 0) uses Kmk 10.
        /// </summary>
        public BETaxClass GetTaxClass(int kmkId, int hojoId, int shoId)
        {
            if (shoId != 0)
            {
                // A nonzero shoId that is unknown returns null here without falling back to the
                // Hojo or Kmk.
                return this.GetTaxClassByHojoId(shoId);
            }

            if (hojoId != 0)
            {
                return this.GetTaxClassByHojoId(hojoId);
            }

            return this.GetTaxClassByKmkId(kmkId);
        }

        private BETaxClass GetTaxClassByKmkId(int kmkId)
        {
            BEKmk kmk = this.GetKmk(kmkId, false);

            if (kmk == null)
            {
                return null;
            }

            // DrCrMode.Dr selects DrTaxClassId; any other mode selects CrTaxClassId.
            int taxClassId = kmk.DrCrMode == DrCrMode.Dr ? kmk.DrTaxClassId : kmk.CrTaxClassId;

            BETaxClass taxClass;
            // TryGetValue leaves taxClass null when the id is absent, so an unknown tax class id
            // gives null.
            this.TaxClassDictionary_Id.TryGetValue(taxClassId, out taxClass);

            return taxClass;
        }

        private BETaxClass GetTaxClassByHojoId(int hojoId)
        {
            // Goes through the shared id dictionary, so this works for both Sho and Hojo ids and
            // gives null when Initialize got no Hojo list.
            BEHojoSimple hojo = this.GetHojo(hojoId);

            if (hojo == null)
            {
                return null;
            }

            // Uses the same Dr/Cr rule as the Kmk path, applied to the entry's own DrCrMode.
            int taxClassId = hojo.DrCrMode == DrCrMode.Dr ? hojo.DrTaxClassId : hojo.CrTaxClassId;

            BETaxClass taxClass;
            this.TaxClassDictionary_Id.TryGetValue(taxClassId, out taxClass);

            return taxClass;
        }
    }
}
