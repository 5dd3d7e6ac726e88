/*
 * Builds and holds the sets of accounts (科目) and sub-accounts (補助) that a financial statements
 * axis will show, each keyed by Id, for three uses: the main statements, the property inventory
 * (INV) and the Koeki62 content check table (NVF). A constructor first makes sure any expand
 * pattern that the condition selects is attached to it, then runs the three initializers. Each
 * initializer reads the shared condition and fills its own pair of dictionaries. It either takes
 * everything, filters by the condition's group, sub-account and rank flags, or follows the entries
 * of an expand pattern. The UseKmkGroup properties report whether group rows were kept, using the
 * same rules the initializers apply.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 財務諸表軸で利用する科目と補助の管理クラスを表します。
    /// </summary>
    public class KmkHojoManagerForAxis
    {
        /// <summary>
        /// Shared by every initializer and by both UseKmkGroup properties; the constructors may
        /// write a pattern into its expand conditions before anything reads them.
        /// </summary>
        private readonly BEFinancialStatementsAxisCondition m_Condition;

        /// <summary>展開された科目のディクショナリを取得します。</summary>
        public Dictionary<int, BEKmk> KmkDict { get; private set; }
        /// <summary>展開された補助のディクショナリを取得します。</summary>
        public Dictionary<int, BEHojo> HojoDict { get; private set; }

        /// <summary>財産目録で展開された科目のディクショナリを取得します。</summary>
        public Dictionary<int, BEKmk> KmkDictForINV { get; private set; }
        /// <summary>財産目録で展開された補助のディクショナリを取得します。</summary>
        public Dictionary<int, BEHojo> HojoDictForINV { get; private set; }

        /// <summary>内容確認表用に展開された科目のディクショナリを取得します。</summary>
        public Dictionary<int, BEKmk> KmkDictForNVF { get; private set; }
        /// <summary>内容確認表用に展開された補助のディクショナリを取得します。</summary>
        public Dictionary<int, BEHojo> HojoDictForNVF { get; private set; }

        /// <summary>
        /// 科目グループで集計するかどうかを取得します。
        /// </summary>
        public bool UseKmkGroup
        {
            // Mirrors InitializeKmkHojoDict: a full expansion keeps every account, groups
            // included, so it reports true even if the other flags are off.
            get
            {
                if (m_Condition.Option.HasFlag(AxisOptionFlags.ExpandAllKmk))
                {
                    return true;
                }
                if (m_Condition.KmkExpandCondition.IsPattern)
                {
                    return m_Condition.KmkExpandCondition.beKmkExpandPattern.OutputKmkGroup;
                }
                return m_Condition.KmkExpandCondition.IsOutputKmkGroup;
            }
        }

        /// <summary>
        /// 科目グループで集計するかどうかを取得します。(財産目録用)
        /// </summary>
        public bool UseKmkGroupINV
        {
            // Without a pattern, InitializeKmkHojoDictINV always builds the inventory accounts
            // with group output off, so only a pattern with OutputKmkGroup can make this true.
            get
            {
                return m_Condition.KmkExpandConditionINV.IsPattern && m_Condition.KmkExpandConditionINV.beKmkExpandPattern.OutputKmkGroup;
            }
        }

        /// <summary>
        /// Passes no inventory pattern, so it only succeeds when the inventory condition is not
        /// pattern based or already holds its pattern; otherwise the check below throws.
        /// </summary>
        internal KmkHojoManagerForAxis(BEFinancialStatementsAxisCondition condition)
            : this(condition, null)
        {
        }

        /// <summary>
        /// KmkHojoManagerForAxisクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">財務諸表軸条件。</param>
        /// <param name="kmkExpandPatternINV">財産目録の科目展開パターン。</param>
        public KmkHojoManagerForAxis(BEFinancialStatementsAxisCondition condition, BEKmkExpandPattern kmkExpandPatternINV)
        {
            m_Condition = condition;
            // A pattern is needed only when the condition selects one and has none attached. A
            // passed pattern is accepted only if its Id equals SelectedPatternId. It is then
            // stored back into the caller's condition object, so a later manager built from the
            // same condition skips this check.
            if (condition.KmkExpandConditionINV.IsPattern && condition.KmkExpandConditionINV.beKmkExpandPattern == null)
            {
                if (kmkExpandPatternINV == null || kmkExpandPatternINV.Id != condition.KmkExpandConditionINV.SelectedPatternId)
                {
                    throw new TormetoArgumentException("財産目録の科目内容で選択されている科目展開パターンが渡されていません。");
                }

                condition.KmkExpandConditionINV.beKmkExpandPattern = kmkExpandPatternINV;
            }

            // These run after the pattern is attached because the pattern branches read
            // beKmkExpandPattern directly; each call sets only its own dictionaries.
            InitializeKmkHojoDict();
            InitializeKmkHojoDictNVF();
            InitializeKmkHojoDictINV();
        }

        /// <summary>
        /// KmkHojoManagerForAxisクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">財務諸表軸条件。</param>
        /// <param name="kmkExpandPattern">科目展開パターン。</param>
        /// <param name="kmkExpandPatternINV">財産目録の科目展開パターン。</param>
        public KmkHojoManagerForAxis(BEFinancialStatementsAxisCondition condition, BEKmkExpandPattern kmkExpandPattern, BEKmkExpandPattern kmkExpandPatternINV)
        {
            m_Condition = condition;
            // Same check as for the inventory pattern, applied to the main expand condition, which
            // the two-argument constructor leaves as it is.
            if (condition.KmkExpandCondition.IsPattern && condition.KmkExpandCondition.beKmkExpandPattern == null)
            {
                if (kmkExpandPattern == null || kmkExpandPattern.Id != condition.KmkExpandCondition.SelectedPatternId)
                {
                    throw new TormetoArgumentException("科目内容で選択されている科目展開パターンが渡されていません。");
                }

                condition.KmkExpandCondition.beKmkExpandPattern = kmkExpandPattern;
            }

            if (condition.KmkExpandConditionINV.IsPattern && condition.KmkExpandConditionINV.beKmkExpandPattern == null)
            {
                if (kmkExpandPatternINV == null || kmkExpandPatternINV.Id != condition.KmkExpandConditionINV.SelectedPatternId)
                {
                    throw new TormetoArgumentException("財産目録の科目内容で選択されている科目展開パターンが渡されていません。");
                }

                condition.KmkExpandConditionINV.beKmkExpandPattern = kmkExpandPatternINV;
            }

            InitializeKmkHojoDict();
            InitializeKmkHojoDictNVF();
            InitializeKmkHojoDictINV();
        }

        private void InitializeKmkHojoDict()
        {
            // For Koeki62 a filtered copy is made, so the condition's own HojoList is never
            // changed; other products use the list itself.
            List<BEHojo> hojoList;
            // For Koeki62, HojoType.Hojo rows are dropped from the main dictionaries.
            if (m_Condition.Comp.ProductType == NpcProductType.Koeki62)
            {
                // 公益会計の場合は考慮科目は除外する
                hojoList = m_Condition.HojoList.FindAll(hojo => hojo.HojoType != HojoType.Hojo);
            }
            else
            {
                hojoList = m_Condition.HojoList;
            }

            if (m_Condition.Option.HasFlag(AxisOptionFlags.ExpandAllKmk))
            {
                // 科目を全展開するかいなか
                KmkDict = m_Condition.KmkList.ToDictionary(kmk => kmk.Id);
                // Takes every account and sub-account as they are; ToDictionary throws if two rows
                // share an Id.
                HojoDict = hojoList.ToDictionary(hojo => hojo.Id);
            }
            else if (m_Condition.KmkExpandCondition.IsPattern == false)
            {
                // 科目展開パターンを使用しない場合
                KmkDict = CreateKmkDict(m_Condition.KmkList, m_Condition.KmkExpandCondition.IsOutputKmkGroup);
                // Sub-accounts are kept against the accounts that survived the group filter,
                // limited further by IsOutputHojo and the chosen rank.
                HojoDict = CreateHojoDict(hojoList, new HashSet<int>(KmkDict.Keys), m_Condition.KmkExpandCondition.IsOutputHojo, m_Condition.KmkExpandCondition.KmkRank);
            }
            else
            {
                // 科目展開パターンを使用する場合
                var expandedKmkId = new HashSet<int>();
                // An entry with a nonzero CyuId counts as an expanded sub-account even if it also
                // carries a KmkId. A KmkId counts only when CyuId is zero, and entries with both
                // zero are ignored.
                var expandedHojoId = new HashSet<int>();

                if (m_Condition.Comp.ProductType == NpcProductType.Koeki62)
                {
                    // NVF entries are skipped here because they feed only the content check
                    // dictionaries built in InitializeKmkHojoDictNVF.
                    m_Condition.KmkExpandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
                    {
                        if (entry.PaperType == NpcPaperType.NVF)
                        {
                            return; // continue;
                        }

                        if (entry.CyuId != 0)
                        {
                            expandedHojoId.Add(entry.CyuId);
                        }
                        else if (entry.KmkId != 0)
                        {
                            expandedKmkId.Add(entry.KmkId);
                        }
                    });
                }
                else
                {
                    m_Condition.KmkExpandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
                    {
                        if (entry.CyuId != 0)
                        {
                            expandedHojoId.Add(entry.CyuId);
                        }
                        else if (entry.KmkId != 0)
                        {
                            expandedKmkId.Add(entry.KmkId);
                        }
                    });
                }

                KmkDict = CreateKmkDict(m_Condition.KmkList, expandedKmkId, m_Condition.KmkExpandCondition.beKmkExpandPattern.OutputKmkGroup);
                HojoDict = CreateHojoDict(hojoList, expandedKmkId, expandedHojoId);
            }
        }

        private void InitializeKmkHojoDictINV()
        {
            // Only balance sheet (BS) accounts take part in the inventory, in both branches below.
            var kmkList = m_Condition.KmkList.FindAll(kmk => kmk.PaperType == NpcPaperType.BS);

            if (m_Condition.KmkExpandConditionINV.IsPattern == false)
            {
                KmkDictForINV = CreateKmkDict(kmkList, false);
                // For this application id, every HojoType.Hojo row under a kept inventory account
                // is included.
                if (ApplicationConfig.AppId == "Psc20")
                {
                    HojoDictForINV = m_Condition.HojoList.Where(hojo => hojo.HojoType == HojoType.Hojo && KmkDictForINV.ContainsKey(hojo.KmkId)).ToDictionary(hojo => hojo.Id);
                }
                else
                {
                    // Elsewhere, Hojo rows are kept only under accounts that
                    // TrialBalanceTool.IsBSShisan accepts as assets under the Syafuku23 rule,
                    // whatever the company's product type.
                    var shisanKmkIdHashSet = new HashSet<int>();
                    foreach (var kmk in KmkDictForINV.Values)
                    {
                        if (TrialBalanceTool.IsBSShisan(kmk, NpcProductType.Syafuku23))
                        {
                            shisanKmkIdHashSet.Add(kmk.Id);
                        }
                    }

                    HojoDictForINV = m_Condition.HojoList.Where(hojo => hojo.HojoType == HojoType.Hojo && shisanKmkIdHashSet.Contains(hojo.KmkId)).ToDictionary(hojo => hojo.Id);
                }
            }
            else
            {
                var expandedKmkIdHashSet = new HashSet<int>();
                var expandedHojoIdHashSet = new HashSet<int>();

                m_Condition.KmkExpandConditionINV.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
                {
                    if (entry.CyuId != 0)
                    {
                        expandedHojoIdHashSet.Add(entry.CyuId);
                    }
                    else if (entry.KmkId != 0)
                    {
                        expandedKmkIdHashSet.Add(entry.KmkId);
                    }
                });

                KmkDictForINV = CreateKmkDict(kmkList, expandedKmkIdHashSet, m_Condition.KmkExpandConditionINV.beKmkExpandPattern.OutputKmkGroup);

                // Because only HojoType.Hojo rows are passed in, the Cyu and Sho passes of
                // CreateHojoDict find nothing. Only Hojo rows whose account Id is in the expanded
                // set end up in the result.
                var hojoEnumerable = m_Condition.HojoList.Where(hojo => hojo.HojoType == HojoType.Hojo && KmkDictForINV.ContainsKey(hojo.KmkId));
                HojoDictForINV = CreateHojoDict(hojoEnumerable, expandedKmkIdHashSet, expandedHojoIdHashSet);
            }
        }

        private void InitializeKmkHojoDictNVF()
        {
            // Cleared first, so each early return below leaves both dictionaries null; callers
            // must expect null outside Koeki62 pattern-based runs.
            KmkDictForNVF = null;
            HojoDictForNVF = null;

            if (m_Condition.Comp.ProductType != NpcProductType.Koeki62)
            {
                // 公益会計以外では内容確認表はないので、NVF科目や考慮科目も必要ない
                return;
            }

            if (m_Condition.Option.HasFlag(AxisOptionFlags.ExpandAllKmk))
            {
                return; // 全展開指定時は利用しない
            }

            if (m_Condition.KmkExpandCondition.IsPattern == false)
            {
                return; // 科目展開パターンを使用しない場合は利用しない
            }

            var expandedKmkIdHashSet = new HashSet<int>();
            var expnadedCyuIdHashSet = new HashSet<int>();

            // The mirror of the main Koeki62 loop: here only NVF entries are collected.
            m_Condition.KmkExpandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
            {
                if (entry.PaperType != NpcPaperType.NVF)
                {
                    return; // continue;
                }

                if (entry.CyuId != 0)
                {
                    expnadedCyuIdHashSet.Add(entry.CyuId);
                }
                else if (entry.KmkId != 0)
                {
                    expandedKmkIdHashSet.Add(entry.KmkId);
                }
            });

            // The content check spans income statement (IE), NVS and NVF accounts.
            var kmkList = m_Condition.KmkList.FindAll(kmk => kmk.PaperType == NpcPaperType.IE || kmk.PaperType == NpcPaperType.NVS || kmk.PaperType == NpcPaperType.NVF);
            KmkDictForNVF = CreateKmkDict(kmkList, expandedKmkIdHashSet, m_Condition.KmkExpandCondition.beKmkExpandPattern.OutputKmkGroup);

            // Hojo-type rows are excluded, so only Cyu and Sho rows attached to kept accounts can
            // be added.
            var hojoList = m_Condition.HojoList.FindAll(hojo => hojo.HojoType != HojoType.Hojo && KmkDictForNVF.ContainsKey(hojo.KmkId));
            HojoDictForNVF = CreateHojoDict(hojoList, expandedKmkIdHashSet, expnadedCyuIdHashSet);
        }

        /// <summary>
        /// Without group output, accounts with any group level are dropped and ungrouped ones are
        /// kept. With it, every account is kept. Dictionary.Add and ToDictionary both throw on a
        /// repeated Id.
        /// </summary>
        private static Dictionary<int, BEKmk> CreateKmkDict(IEnumerable<BEKmk> kmkEnumerable, bool outputKmkGroup)
        {
            if (outputKmkGroup == false)
            {
                var dict = new Dictionary<int, BEKmk>();
                foreach (var kmk in kmkEnumerable)
                {
                    if (kmk.KmkGroupLevel == KmkGroupLevel.None)
                    {
                        dict.Add(kmk.Id, kmk);
                    }
                }
                return dict;
            }

            return kmkEnumerable.ToDictionary(kmk => kmk.Id);
        }

        /// <summary>
        /// Without group output the expanded set plays no part, and only ungrouped accounts are
        /// kept. With it, levels are processed top down because each level checks the dictionary
        /// built by the one before it.
        /// </summary>
        private static Dictionary<int, BEKmk> CreateKmkDict(IEnumerable<BEKmk> kmkEnumerable, HashSet<int> expandedKmkIds, bool outputKmkGroup)
        {
            if (outputKmkGroup == false)
            {
                var kmkList = new List<BEKmk>();
                foreach (var kmk in kmkEnumerable)
                {
                    if (kmk.KmkGroupLevel == KmkGroupLevel.None)
                    {
                        kmkList.Add(kmk);
                    }
                }
                return kmkList.ToDictionary(kmk => kmk.Id);
            }

            var dict = new Dictionary<int, BEKmk>();
            var kmkLookupByLevel = kmkEnumerable.ToLookup(kmk => kmk.KmkGroupLevel);
            foreach (var kmk in kmkLookupByLevel[KmkGroupLevel.Level1])
            {
                dict.Add(kmk.Id, kmk);
            }

            // A Level2 group appears only if its Level1 parent was added and that parent is
            // expanded. Example: group 10 is expanded, so group 20 with KmkGroupId 10 is added.
            foreach (var kmk in kmkLookupByLevel[KmkGroupLevel.Level2])
            {
                var kmkParentId = kmk.KmkGroupId;
                if (dict.ContainsKey(kmkParentId) == false)
                {
                    continue;
                }
                if (expandedKmkIds.Contains(kmkParentId))
                {
                    dict.Add(kmk.Id, kmk);
                }
            }

            // A plain account needs either no parent (KmkGroupId 0) or a parent that was added and
            // expanded. Continuing the example, account 30 under group 20 appears only if 20 is
            // also in the expanded set, because adding 20 alone does not expand it.
            foreach (var kmk in kmkLookupByLevel[KmkGroupLevel.None])
            {
                var kmkParentId = kmk.KmkGroupId;
                if (kmkParentId == 0 || (dict.ContainsKey(kmkParentId) && expandedKmkIds.Contains(kmkParentId)))
                {
                    dict.Add(kmk.Id, kmk);
                }
            }

            return dict;
        }

        /// <summary>
        /// The rank sets how deep sub-accounts go. Cyu adds Cyu rows under displayed accounts. Sho
        /// adds those and then the Sho rows whose parent Cyu was added. Both fall through to Kmk,
        /// which adds Hojo rows only when outputHojo is set. Any other rank throws. Example: with
        /// rank Sho and account 5 displayed, Cyu 7 of account 5 is added, then Sho 9 with CyuId 7.
        /// </summary>
        private static Dictionary<int, BEHojo> CreateHojoDict(IEnumerable<BEHojo> hojoEnumerable, HashSet<int> displayKmkIdHashSet, bool outputHojo, KmkRank rank)
        {
            var hojoLookupByType = hojoEnumerable.ToLookup(hojo => hojo.HojoType);
            var dict = new Dictionary<int, BEHojo>();

            switch (rank)
            {
                case KmkRank.Cyu:
                    foreach (var hojo in hojoLookupByType[HojoType.Cyu])
                    {
                        if (displayKmkIdHashSet.Contains(hojo.KmkId))
                        {
                            dict.Add(hojo.Id, hojo);
                        }
                    }
                    goto case KmkRank.Kmk; // ここに処理はいらない

                case KmkRank.Sho:
                    foreach (var hojo in hojoLookupByType[HojoType.Cyu])
                    {
                        if (displayKmkIdHashSet.Contains(hojo.KmkId))
                        {
                            dict.Add(hojo.Id, hojo);
                        }
                    }
                    foreach (var hojo in hojoLookupByType[HojoType.Sho])
                    {
                        if (dict.ContainsKey(hojo.CyuId))
                        {
                            dict.Add(hojo.Id, hojo);
                        }
                    }
                    goto case KmkRank.Kmk; // ここに処理はいらない

                case KmkRank.Kmk:
                    if (outputHojo)
                    {
                        foreach (var hojo in hojoLookupByType[HojoType.Hojo])
                        {
                            if (displayKmkIdHashSet.Contains(hojo.KmkId))
                            {
                                dict.Add(hojo.Id, hojo);
                            }
                        }
                    }
                    break;

                default:
                    throw new TormetoException("想定していない科目階層が設定されています。");
            }

            return dict;
        }

        /// <summary>
        /// Pattern-driven version. A Cyu row is kept when its account is expanded. A Sho row is
        /// kept only when its Cyu was kept and that Cyu's Id is also in the expanded sub-account
        /// set. A Hojo row is kept when its account is expanded. Example: account 5 expanded, Cyu 7
        /// listed, so Sho 9 under 7 is kept.
        /// </summary>
        private static Dictionary<int, BEHojo> CreateHojoDict(IEnumerable<BEHojo> hojoEnumerable, HashSet<int> expandedKmkIdHashSet, HashSet<int> expandedHojoIdHashSet)
        {
            var hojoLookupByType = hojoEnumerable.ToLookup(hojo => hojo.HojoType);
            var dict = new Dictionary<int, BEHojo>();

            foreach (var hojo in hojoLookupByType[HojoType.Cyu])
            {
                if (expandedKmkIdHashSet.Contains(hojo.KmkId))
                {
                    dict.Add(hojo.Id, hojo);
                }
            }

            foreach (var hojo in hojoLookupByType[HojoType.Sho])
            {
                if (dict.ContainsKey(hojo.CyuId))
                {
                    if (expandedHojoIdHashSet.Contains(hojo.CyuId))
                    {
                        dict.Add(hojo.Id, hojo);
                    }
                }
            }

            foreach (var hojo in hojoLookupByType[HojoType.Hojo])
            {
                if (expandedKmkIdHashSet.Contains(hojo.KmkId))
                {
                    dict.Add(hojo.Id, hojo);
                }
            }

            return dict;
        }
    }
}
