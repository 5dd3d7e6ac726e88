/*
 * Turns per-account (kmk, hojo) balance, budget and transfer rows into amounts on financial
 * statement lines. How those amounts are written, signed and tested for zero is left to subclasses
 * through the abstract Is0Yen, IsPlusCalculation and SetMoney. Callers fill the eight public
 * lists, then call InitializeCalcInfoDictionary, which sums the non-zero rows into one CalcInfo
 * per key and then moves child amounts named by WithChildKmk axes onto their targets. CalcMoney
 * then reads that shared dictionary to fill account lines and calculation lines.
 * GetMismatchKmkIdList checks the same dictionary against group types the constructor picked from
 * product and layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 財務諸表金額計算のベースになるクラスです。
    /// </summary>
    /// <typeparam name="T">BEFinancialStatementsBaseの派生クラス</typeparam>
    internal abstract class CalcManager<T>
        where T : BEFinancialStatementsBase
    {
        #region 定数

        /// <summary>製品種別</summary>
        protected readonly NpcProductType m_ProductType;

        /// <summary>分析表作成時か否か</summary>
        private readonly bool m_IsAnalysisSheet;

        /// <summary>マイナスになって問題ないグループ種別</summary>
        private readonly HashSet<long> m_MismatchGroupType;

        #endregion
        #region プロパティ

        /// <summary>当月別科目集計データ</summary>
        private readonly List<BEZanCalc> m_ZanList;

        /// <summary>当月別科目集計データ</summary>
        public List<BEZanCalc> ZanList
        {
            // The getters return the live lists themselves, so callers fill them in place before
            // InitializeCalcInfoDictionary reads each one once. Rows here are summed into
            // CalcInfo.Zan using the debit/credit balance formula of GetZanMoney.
            get { return this.m_ZanList; }
        }

        /// <summary>前月別科目集計データリスト</summary>
        private readonly List<BEZanCalc> m_PreviousZanList;

        /// <summary>前月別科目集計データリスト</summary>
        public List<BEZanCalc> PreviousZanList
        {
            // Rows here are summed into PreviousZan with the same balance formula as ZanList.
            get { return this.m_PreviousZanList; }
        }

        /// <summary>当月別予算集計データ</summary>
        private readonly List<BEBudgetCalc> m_BudgetList;

        /// <summary>当月別予算集計データ</summary>
        public List<BEBudgetCalc> BudgetList
        {
            // Rows here are summed into Budget, taking each row's Money unchanged.
            get { return this.m_BudgetList; }
        }

        /// <summary>翌月繰越予算集計データ</summary>
        private readonly List<BEBudgetCalc> m_NextBudgetList;

        /// <summary>翌月繰越予算集計データ</summary>
        public List<BEBudgetCalc> NextBudgetList
        {
            // Rows here are summed into NextBudget, taking each row's Money unchanged.
            get { return this.m_NextBudgetList; }
        }

        /// <summary>当月別振替仕訳集計データ</summary>
        private readonly List<BEInTranCalc> m_InTranJournalList;

        /// <summary>当月別振替仕訳集計データ</summary>
        public List<BEInTranCalc> InTranJournalList
        {
            // Rows here go into InTranJournal, or on an analysis sheet are split by InTranType
            // into the Mgr, BuGroup and Bu fields.
            get { return this.m_InTranJournalList; }
        }

        /// <summary>前月別振替仕訳集計データリスト</summary>
        private readonly List<BEInTranCalc> m_PreviousInTranJournalList;

        /// <summary>前月別振替仕訳集計データリスト</summary>
        public List<BEInTranCalc> PreviousInTranJournalList
        {
            // Same handling as InTranJournalList, but into the Previous transfer fields.
            get { return this.m_PreviousInTranJournalList; }
        }

        /// <summary>当月別振替仕訳予算集計データ</summary>
        private readonly List<BEInTranCalc> m_InTranBudgetList;

        /// <summary>当月別振替仕訳予算集計データ</summary>
        public List<BEInTranCalc> InTranBudgetList
        {
            // Same handling as InTranJournalList, but into the InTranBudget fields.
            get { return this.m_InTranBudgetList; }
        }

        /// <summary>翌月繰越振替仕訳予算集計データ</summary>
        private readonly List<BEInTranCalc> m_NextInTranBudgetList;

        /// <summary>翌月繰越振替仕訳予算集計データ</summary>
        public List<BEInTranCalc> NextInTranBudgetList
        {
            // Same handling as InTranJournalList, but into the NextInTranBudget fields.
            get { return this.m_NextInTranBudgetList; }
        }

        /// <summary>CalcInfoの辞書</summary>
        private readonly Dictionary<PTuple<int, int>, FinancialStatementsCalcInfo> m_CalcInfoDictionary;

        /// <summary>CalcInfoの辞書</summary>
        public Dictionary<PTuple<int, int>, FinancialStatementsCalcInfo> CalcInfoDictionary
        {
            // Keyed by (kmk id, hojo id), where the second item is the sho id when one is set and
            // 0 for a kmk-level entry. Entries are added by the initialize methods and
            // GetCalcInfoList, removed only in AddUpCalcInfo, and read by CalcMoney and
            // GetMismatchKmkIdList.
            get { return this.m_CalcInfoDictionary; }
        }

        #endregion

        #region 抽象メソッド

        /// <summary>
        /// CalcInfoの金額が0円か否かを判定します。
        /// </summary>
        /// <param name="calcInfo">CalcInfo</param>
        /// <param name="moneyColumnType">金額項目種別</param>
        /// <returns>0円ならtrue</returns>
        protected abstract bool Is0Yen(FinancialStatementsCalcInfo calcInfo, FinancialStatementsMoneyColumnType moneyColumnType);

        /// <summary>
        /// 財務諸表の金額が0円か否かを判定します。
        /// </summary>
        /// <param name="financialStatements">財務諸表</param>
        /// <returns>0円ならtrue</returns>
        protected abstract bool Is0Yen(T financialStatements);

        /// <summary>
        /// 計算行をプラス表示するか否かを判定します。
        /// </summary>
        /// <param name="financialStatements">財務諸表</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="moneyColumnType">金額項目種別</param>
        /// <returns>プラス表示ならtrue</returns>
        protected abstract bool IsPlusCalculation(T financialStatements, DrCrMode drCrMode, FinancialStatementsMoneyColumnType moneyColumnType);

        /// <summary>
        /// 財務諸表に金額をセットします。
        /// </summary>
        /// <param name="financialStatements">財務諸表</param>
        /// <param name="calcInfo">CalcInfo</param>
        /// <param name="moneyColumnType">金額項目種別</param>
        /// <param name="isPlusValue">プラス値としてセットするか否か</param>
        protected abstract void SetMoney(T financialStatements, FinancialStatementsCalcInfo calcInfo, FinancialStatementsMoneyColumnType moneyColumnType, bool isPlusValue);

        #endregion

        #region 初期化
        /// <summary>
        /// CalcManagerの初期化処理
        /// </summary>
        /// <param name="header">財務諸表ヘッダ情報</param>
        /// <param name="isAnalysisSheet">分析表作成時か否か</param>
        public CalcManager(BEFinancialStatementsHeader header, bool isAnalysisSheet)
        {
            // Only the product type is kept from the header; layout pattern and pattern are used
            // once below to build the mismatch set and are not stored.
            this.m_ProductType = header.ProductType;
            this.m_IsAnalysisSheet = isAnalysisSheet;

            // Every input list starts empty; nothing is computed until a caller has filled them
            // and called InitializeCalcInfoDictionary.
            this.m_ZanList = new List<BEZanCalc>();
            this.m_PreviousZanList = new List<BEZanCalc>();
            this.m_BudgetList = new List<BEBudgetCalc>();
            this.m_NextBudgetList = new List<BEBudgetCalc>();
            this.m_InTranJournalList = new List<BEInTranCalc>();
            this.m_PreviousInTranJournalList = new List<BEInTranCalc>();
            this.m_InTranBudgetList = new List<BEInTranCalc>();
            this.m_NextInTranBudgetList = new List<BEInTranCalc>();

            this.m_CalcInfoDictionary = new Dictionary<PTuple<int, int>, FinancialStatementsCalcInfo>();
            // GetMismatchGroupTypeList throws for an unsupported product or layout, so such a
            // header fails construction itself. The HashSet drops any repeated group type.
            this.m_MismatchGroupType = new HashSet<long>( GetMismatchGroupTypeList(header.ProductType, header.LayoutPattern, header.Pattern) );
        }

        /// <summary>
        /// マイナスになって問題ないグループ種別の一覧を返します。
        /// </summary>
        /// <param name="productType">製品種別</param>
        /// <param name="layoutPattern">レイアウトパターン</param>
        /// <param name="pattern">パターン</param>
        /// <returns>一覧</returns>
        private static List<long> GetMismatchGroupTypeList(NpcProductType productType, AccLayoutPatternType layoutPattern, int pattern)
        {
            // Each named group is turned into a long through KmkAttributeGroupTool.GetGroupType
            // together with the header's pattern.
            List<long> result = new List<long>();

            // Each supported product and layout pair has its own list; a pair not listed throws
            // rather than yielding an empty set.
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    switch (layoutPattern)
                    {
                        // This layout is accepted but adds nothing, so GetMismatchKmkIdList
                        // returns no ids for it.
                        case AccLayoutPatternType.税効果会計適用_就労簡略_基金:
                            break;
                        case AccLayoutPatternType.基本:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_代替基金));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等));
                            break;
                        case AccLayoutPatternType.就労簡略_基金:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等));
                            break;
                        case AccLayoutPatternType.税効果会計適用:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_基金));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_正味財産_一般正味財産_代替基金));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_正味財産計算書_基金));
                            break;
                        default:
                            throw new TormetoException("想定していない財務諸表レイアウトパターンが設定されています。");
                    }
                    break;

                // Koeki62 accepts only the basic layout, and that layout adds no group types.
                case NpcProductType.Koeki62:
                    switch (layoutPattern)
                    {
                        case AccLayoutPatternType.基本:
                            break;
                        default:
                            throw new TormetoException("想定していない財務諸表レイアウトパターンが設定されています。");
                    }
                    break;

                case NpcProductType.Syafuku23:
                    switch (layoutPattern)
                    {
                        // This Syafuku23 layout is accepted but adds no group types.
                        case AccLayoutPatternType.税効果会計適用:
                            break;
                        case AccLayoutPatternType.基本:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_法人税等));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_税効果調整額));
                            break;
                        case AccLayoutPatternType.就労簡略_基金:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_法人税等));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_税効果調整額));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販管費支出));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_販管費明細書));
                            break;
                        case AccLayoutPatternType.法人税納税:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_税効果調整額));
                            break;
                        case AccLayoutPatternType.法人税納税_就労簡略:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_税効果調整額));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販管費支出));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_販管費明細書));
                            break;
                        case AccLayoutPatternType.税効果会計適用_就労簡略_基金:
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出_就労支援事業支出_就労支援事業販管費支出));
                            result.Add(KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_販管費明細書));
                            break;
                        default:
                            throw new TormetoException("想定していない財務諸表レイアウトパターンが設定されています。");
                    }
                    break;

                // An unknown product throws here before its layout is looked at.
                default:
                    throw new TormetoException("想定していない製品種別が設定されています。");
            }

            return result;
        }

        /// <summary>
        /// CalcInfoの辞書を作り直す
        /// </summary>
        /// <param name="kmkEnumerable">科目情報のリスト</param>
        /// <param name="hojoEnumerable">補助情報のリスト</param>
        /// <param name="axisEnumerable">財務諸表情報のリスト</param>
        public virtual void InitializeCalcInfoDictionary<U>(IEnumerable<BEKmk> kmkEnumerable, IEnumerable<U> hojoEnumerable, IEnumerable<BEFinancialStatementsAxis> axisEnumerable)
            where U : BEHojoSimple
        {
            // 高速化のために辞書を作成しておく
            Dictionary<int, BEKmk> kmkDict = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            // Both ToDictionary calls throw ArgumentException on a repeated Id, so each kmk id and
            // each hojo id must be unique in its input.
            Dictionary<int, U> hojoDict = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            // Raw amounts must be loaded before AddUpCalcInfo, since that step only moves amounts
            // already in the dictionary; with the calls swapped it would find no child entries and
            // move nothing. Neither call clears the dictionary, so calling this method again adds
            // onto existing entries.
            this.InitializeCalcInfoDictionary(kmkDict, hojoDict);

            // 集計・集計補助
            this.AddUpCalcInfo(axisEnumerable, kmkDict, hojoDict);
        }

        /// <summary>
        /// CalcInfoの辞書を作り直す
        /// </summary>
        /// <param name="kmkDict">科目情報の辞書</param>
        /// <param name="hojoDict">補助情報の辞書</param>
        protected void InitializeCalcInfoDictionary<U>(Dictionary<int, BEKmk> kmkDict, Dictionary<int, U> hojoDict)
            where U : BEHojoSimple
        {
            // Each call feeds one list into one CalcInfo field through the setMoney delegate; the
            // two balance and two budget lists are handled the same way in both modes.
            this.InitializeCalcInfoDictionaryCore(this.m_ZanList, kmkDict, hojoDict,
                target => GetZanMoney(target),
                (calcInfo, money) => calcInfo.Zan += money);
            this.InitializeCalcInfoDictionaryCore(this.m_PreviousZanList, kmkDict, hojoDict,
                target => GetZanMoney(target),
                (calcInfo, money) => calcInfo.PreviousZan += money);
            this.InitializeCalcInfoDictionaryCore(this.m_BudgetList, kmkDict, hojoDict,
                target => GetBudgetMoney(target),
                (calcInfo, money) => calcInfo.Budget += money);
            this.InitializeCalcInfoDictionaryCore(this.m_NextBudgetList, kmkDict, hojoDict,
                target => GetBudgetMoney(target),
                (calcInfo, money) => calcInfo.NextBudget += money);

            // On an analysis sheet each transfer list is split by InTranType so Mgr, BuGroup and
            // Bu amounts stay apart; rows with any other InTranType value are not added anywhere.
            // Otherwise every row of a list goes into one combined field whatever its type.
            if (this.m_IsAnalysisSheet)
            {
                // ToLookup yields an empty sequence for a type with no rows, so such a type simply
                // adds nothing.
                var inTranJournalGroup = this.m_InTranJournalList.ToLookup(target => target.InTranType);
                this.InitializeCalcInfoDictionaryCore(inTranJournalGroup[InTranType.Mgr], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranJournalMgr += money);
                this.InitializeCalcInfoDictionaryCore(inTranJournalGroup[InTranType.BuGroup], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranJournalBuGroup += money);
                this.InitializeCalcInfoDictionaryCore(inTranJournalGroup[InTranType.Bu], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranJournalBu += money);

                var previousInTranJournalGroup = this.m_PreviousInTranJournalList.ToLookup(target => target.InTranType);
                this.InitializeCalcInfoDictionaryCore(previousInTranJournalGroup[InTranType.Mgr], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.PreviousInTranJournalMgr += money);
                this.InitializeCalcInfoDictionaryCore(previousInTranJournalGroup[InTranType.BuGroup], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.PreviousInTranJournalBuGroup += money);
                this.InitializeCalcInfoDictionaryCore(previousInTranJournalGroup[InTranType.Bu], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.PreviousInTranJournalBu += money);

                var inTranBudgetGroup = this.m_InTranBudgetList.ToLookup(target => target.InTranType);
                this.InitializeCalcInfoDictionaryCore(inTranBudgetGroup[InTranType.Mgr], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranBudgetMgr += money);
                this.InitializeCalcInfoDictionaryCore(inTranBudgetGroup[InTranType.BuGroup], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranBudgetBuGroup += money);
                this.InitializeCalcInfoDictionaryCore(inTranBudgetGroup[InTranType.Bu], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranBudgetBu += money);

                // Same three-way split as above, for the carried-forward transfer budget rows.
                var nextInTranBudgetGroup = this.m_NextInTranBudgetList.ToLookup(target => target.InTranType);
                this.InitializeCalcInfoDictionaryCore(nextInTranBudgetGroup[InTranType.Mgr], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.NextInTranBudgetMgr += money);
                this.InitializeCalcInfoDictionaryCore(nextInTranBudgetGroup[InTranType.BuGroup], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.NextInTranBudgetBuGroup += money);
                this.InitializeCalcInfoDictionaryCore(nextInTranBudgetGroup[InTranType.Bu], kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.NextInTranBudgetBu += money);
            }
            else
            {
                // Here the InTranType of a row is ignored; all rows of the list add into
                // InTranJournal.
                this.InitializeCalcInfoDictionaryCore(this.m_InTranJournalList, kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranJournal += money);
                this.InitializeCalcInfoDictionaryCore(this.m_PreviousInTranJournalList, kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.PreviousInTranJournal += money);
                this.InitializeCalcInfoDictionaryCore(this.m_InTranBudgetList, kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.InTranBudget += money);
                this.InitializeCalcInfoDictionaryCore(this.m_NextInTranBudgetList, kmkDict, hojoDict,
                    target => GetInTranMoney(target),
                    (calcInfo, money) => calcInfo.NextInTranBudget += money);
            }
        }
        /// <summary>
        /// CalcInfoの辞書を作り直す
        /// </summary>
        /// <typeparam name="U">目合わせ対象リストの要素</typeparam>
        /// <typeparam name="V">補助情報リストの要素</typeparam>
        /// <param name="calcEnumerable">目合わせ対象リスト</param>
        /// <param name="kmkDict">科目情報の辞書</param>
        /// <param name="hojoDict">補助情報の辞書</param>
        /// <param name="getMoney">目合わせ対象リストから計算したい金額を返す処理</param>
        /// <param name="setMoney">CalcInfoの計算したい項目に金額をセットする処理</param>
        private void InitializeCalcInfoDictionaryCore<U, V>(IEnumerable<U> calcEnumerable, Dictionary<int, BEKmk> kmkDict, Dictionary<int, V> hojoDict, Func<U, decimal> getMoney, Action<FinancialStatementsCalcInfo, decimal> setMoney) where U : BECalcBase where V : BEHojoSimple
        {
            // Rows sharing a key add into one entry: two rows of 500 and -200 for key (10, 0)
            // leave 300 in the chosen field.
            foreach (var calcBase in calcEnumerable)
            {
                var money = getMoney(calcBase);
                // Zero rows are skipped before any lookup, so a key whose rows are all zero gets
                // no entry and later counts as absent in CalcKmk and AddUpCalcInfo.
                if (money == 0m) continue;

                // Both this key and CreateCalcInfo prefer ShoId over HojoId, so the stored entry
                // always describes the same kmk and hojo as its key.
                var key = GetKmkHojoId(calcBase);
                FinancialStatementsCalcInfo calcInfo;
                if (!this.CalcInfoDictionary.TryGetValue(key, out calcInfo))
                {
                    // CreateCalcInfo returns null when the kmk, or a non-zero hojo or sho id, is
                    // not in the dictionaries; the row is then dropped without error and nothing
                    // is stored for the key.
                    calcInfo = this.CreateCalcInfo(calcBase, kmkDict, hojoDict);
                    // 該当する科目、補助が無い
                    if (calcInfo == null) continue;
                    this.CalcInfoDictionary.Add(key, calcInfo);
                }

                // The delegate picks which field the amount adds into; getMoney has already
                // applied the debit/credit rule of that row type.
                setMoney(calcInfo, money);
            }
        }

        #endregion

        #region 付随する集計・集計補助を集計
        /// <summary>
        /// 目合わせ対象に付随する集計・集計補助をさらに集計します。
        /// </summary>
        /// <param name="kmkAxisEnumerable">目合わせのマスタ情報のリスト</param>
        /// <param name="kmkDict">科目情報の辞書</param>
        /// <param name="hojoDict">補助情報の辞書</param>
        protected void AddUpCalcInfo<U>(IEnumerable<BEFinancialStatementsAxis> kmkAxisEnumerable, Dictionary<int, BEKmk> kmkDict, Dictionary<int, U> hojoDict)
            where U : BEHojoSimple
        {
            // 集計にとける大元を科目、補助ごとに集める  集計 → ＝だとするとどちらの科目も集計をとる可能性があるがキーを科目補助と見れば問題ない
            var targetKmkHojoIdDictionary = new Dictionary<PTuple<int, int>, HashSet<PTuple<int, int>>>();
            // Only WithChildKmk axes take part, and for each (kmk, hojo) pair only the first such
            // axis in input order is used, so later axes with the same pair and other child lists
            // are ignored.
            foreach (var axis in kmkAxisEnumerable
                .Where(axis => axis.CalcWay == CalcWay.WithChildKmk)
                .GroupBy(axis => PTuple.Create(axis.KmkId, axis.HojoId))
                .Select(axisGroup => axisGroup.First()))
            {
                // The map built here goes from each child key to every key that takes its total;
                // one child named by several axes gets several targets.
                axis.ChildItemList.ForEach(childItem =>
                {
                    // 集計を取られる科目・補助
                    PTuple<int, int> childKmkHojoId;
                    // A child hojo gives the key (its KmkId, its Id); without one, the child kmk
                    // is used with hojo 0.
                    if (childItem.ChildHojo != null)
                    {
                        childKmkHojoId = PTuple.Create(childItem.ChildHojo.KmkId, childItem.ChildHojo.Id);
                    }
                    else
                    {
                        childKmkHojoId = PTuple.Create(childItem.ChildKmk.Id, 0);
                    }

                    // 集計を取られる科目・補助に集計をとる科目・補助を集める
                    HashSet<PTuple<int, int>> targetKmkHojoIdHashSet;
                    if (!targetKmkHojoIdDictionary.TryGetValue(childKmkHojoId, out targetKmkHojoIdHashSet))
                    {
                        targetKmkHojoIdHashSet = new HashSet<PTuple<int, int>>();
                        targetKmkHojoIdDictionary.Add(childKmkHojoId, targetKmkHojoIdHashSet);
                    }
                    // The HashSet keeps each target once even if two axes name the same child. For
                    // a kmk group line, the item's OrgTargetKmkId with hojo 0 is also made a
                    // target on the next line.
                    targetKmkHojoIdHashSet.Add(PTuple.Create(axis.KmkId, axis.HojoId));

                    // 科目・補助グループ行の場合はグループ対象科目にも集計計算対象があることを伝える
                    if (axis.KmkDataType == DataType.KmkGroupLine) targetKmkHojoIdHashSet.Add(PTuple.Create(childItem.OrgTargetKmkId, 0));
                });
            }

            foreach (var pair in targetKmkHojoIdDictionary)
            {
                var childKmkHojoId = pair.Key;
                var targetKmkHojoIdSet = pair.Value;

                // 集計しようの科目があるかチェックして無ければ何もしない
                FinancialStatementsCalcInfo childCalcInfo;
                // A child with no entry, because its rows were all zero or dropped, has nothing to
                // move and is skipped.
                if (!this.CalcInfoDictionary.TryGetValue(childKmkHojoId, out childCalcInfo)) continue;

                // 自科目補助に絡む集計科目
                var parentKmkHojoIdList = GetParentKmkHojoIdList(childKmkHojoId.Item1, childKmkHojoId.Item2, kmkDict, hojoDict);
                // The parent chain comes from GetParentKmkHojoIdList; GetCalcInfoList creates and
                // stores any parent missing from the dictionary so the subtraction has somewhere
                // to land.
                var currentCalcInfoList = this.GetCalcInfoList(parentKmkHojoIdList, kmkDict, hojoDict);
                foreach (var currentCalcInfo in currentCalcInfoList)
                {
                    // isPlus false takes the child's amounts out of each ancestor: with a child
                    // Zan of 300 and an ancestor of the same DrCrMode, the ancestor's Zan drops by
                    // 300; with the opposite mode it rises by 300.
                    AddUpCalcInfoCore(childCalcInfo, currentCalcInfo, false);
                }

                // 自科目補助の集計を取る科目を集める
                var targetCalcInfoList = this.GetCalcInfoList(targetKmkHojoIdSet, kmkDict, hojoDict);
                foreach (var targetCalcInfo in targetCalcInfoList)
                {
                    // isPlus true adds the child's amounts to each target: with the same DrCrMode
                    // a Zan of 300 adds 300, with the opposite mode it subtracts 300.
                    AddUpCalcInfoCore(childCalcInfo, targetCalcInfo, true);
                }

                // The child entry is removed once its amounts are moved, so CalcKmk sets nothing
                // on a line with that key and GetMismatchKmkIdList never lists it.
                this.CalcInfoDictionary.Remove(childKmkHojoId);
            }
        }

        /// <summary>
        /// CalcInfoを科目補助IDのリストから取得する
        /// </summary>
        /// <param name="kmkHojoIdEnumerable">科目補助IDのリスト</param>
        /// <param name="kmkDictionary">科目情報の辞書</param>
        /// <param name="hojoDictionary">補助情報の辞書</param>
        private List<FinancialStatementsCalcInfo> GetCalcInfoList<U>(IEnumerable<PTuple<int, int>> kmkHojoIdEnumerable, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary)
            where U : BEHojoSimple
        {
            // Results keep the order of the input ids; missing entries are created and stored, and
            // ids whose kmk or hojo is unknown are left out, so the list can be shorter than the
            // input.
            var calcInfoList = new List<FinancialStatementsCalcInfo>();
            foreach (var kmkHojoId in kmkHojoIdEnumerable)
            {
                FinancialStatementsCalcInfo calcInfo;
                if (!this.CalcInfoDictionary.TryGetValue(kmkHojoId, out calcInfo))
                {
                    var kmkId = kmkHojoId.Item1;
                    var hojoId = kmkHojoId.Item2;
                    // This overload takes the second id as given, so for a sho it must already
                    // hold the sho id.
                    calcInfo = this.CreateCalcInfo(kmkId, hojoId, kmkDictionary, hojoDictionary);
                    // 該当する科目、補助が無い
                    if (calcInfo == null) continue;

                    this.CalcInfoDictionary.Add(kmkHojoId, calcInfo);
                }

                calcInfoList.Add(calcInfo);
            }

            return calcInfoList;
        }

        /// <summary>
        /// CalcInfoの値をすべて加算または減算する
        /// </summary>
        /// <param name="source">加算元のCalcInfo</param>
        /// <param name="destination">加算先のCalcInfo</param>
        /// <param name="isPlus">加算ならばTrue、減算ならばFalse。</param>
        private static void AddUpCalcInfoCore(FinancialStatementsCalcInfo source, FinancialStatementsCalcInfo destination, bool isPlus)
        {
            // 標準と貸借区分が違うとき
            int sign;
            // && binds tighter than ||, so sign is +1 for (add, same DrCrMode) and (subtract,
            // different DrCrMode), and -1 for (add, different) and (subtract, same).
            if (isPlus && source.DrCrMode == destination.DrCrMode || !isPlus && source.DrCrMode != destination.DrCrMode)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }

            // Every amount field is moved with the same sign, both the combined transfer fields
            // and the Mgr, BuGroup and Bu ones, whichever set was filled; a CalcInfo amount field
            // not listed here is not moved.
            destination.Zan += source.Zan * sign;
            destination.PreviousZan += source.PreviousZan * sign;
            destination.Budget += source.Budget * sign;
            destination.NextBudget += source.NextBudget * sign;
            destination.InTranJournal += source.InTranJournal * sign;
            destination.InTranJournalMgr += source.InTranJournalMgr * sign;
            destination.InTranJournalBuGroup += source.InTranJournalBuGroup * sign;
            destination.InTranJournalBu += source.InTranJournalBu * sign;
            destination.PreviousInTranJournal += source.PreviousInTranJournal * sign;
            destination.PreviousInTranJournalMgr += source.PreviousInTranJournalMgr * sign;
            destination.PreviousInTranJournalBuGroup += source.PreviousInTranJournalBuGroup * sign;
            destination.PreviousInTranJournalBu += source.PreviousInTranJournalBu * sign;
            destination.InTranBudget += source.InTranBudget * sign;
            destination.InTranBudgetMgr += source.InTranBudgetMgr * sign;
            destination.InTranBudgetBuGroup += source.InTranBudgetBuGroup * sign;
            destination.InTranBudgetBu += source.InTranBudgetBu * sign;
            destination.NextInTranBudget += source.NextInTranBudget * sign;
            destination.NextInTranBudgetMgr += source.NextInTranBudgetMgr * sign;
            destination.NextInTranBudgetBuGroup += source.NextInTranBudgetBuGroup * sign;
            destination.NextInTranBudgetBu += source.NextInTranBudgetBu * sign;
        }

        /// <summary>
        /// 集計・集計補助のBCに該当する科目補助のCalcInfoを作成する
        /// </summary>
        /// <typeparam name="U">集計・集計補助</typeparam>
        /// <param name="calcBase">集計・集計補助</param>
        /// <param name="kmkDictionary">科目情報の辞書</param>
        /// <param name="hojoDictionary">補助情報の辞書</param>
        /// <returns>作成されたCalcInfo、該当する科目補助が無ければnull</returns>
        private FinancialStatementsCalcInfo CreateCalcInfo<U, V>(U calcBase, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, V> hojoDictionary)
            where U : BECalcBase
            where V : BEHojoSimple
        {
            // A non-zero ShoId wins over HojoId, as in GetKmkHojoId, so entries built from rows
            // agree with their keys.
            var hojoIdOrShoId = calcBase.ShoId != 0 ? calcBase.ShoId : calcBase.HojoId;
            return this.CreateCalcInfo(calcBase.KmkId, hojoIdOrShoId, kmkDictionary, hojoDictionary);
        }
        /// <summary>
        /// 科目補助BEに該当するCalcInfoを作成します。
        /// </summary>
        /// <typeparam name="U">科目補助</typeparam>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID(補助が無い場合は0を指定)</param>
        /// <param name="kmkDictionary">科目情報の辞書</param>
        /// <param name="hojoDictionary">補助情報の辞書</param>
        /// <returns>作成されたCalcInfo、該当する科目補助が無ければnull</returns>
        private FinancialStatementsCalcInfo CreateCalcInfo<U>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary)
            where U : BEHojoSimple
        {
            BEKmk kmk;
            // An unknown kmk id yields null, which every caller treats as skipping the key.
            if (!kmkDictionary.TryGetValue(kmkId, out kmk))
            {
                // 科目が無いためnull
                return null;
            }

            // hojoId 0 means a kmk-level entry: hojo stays default(U) and the hojo dictionary is
            // not consulted. A non-zero id that is missing yields null.
            U hojo = default(U);
            if (hojoId != 0 && !hojoDictionary.TryGetValue(hojoId, out hojo))
            {
                // 補助が無いためnull
                return null;
            }

            // Amounts are added to the new entry by the callers after it is created.
            return new FinancialStatementsCalcInfo(kmk, hojo);
        }

        /// <summary>
        /// 指定に科目補助が集計される科目補助のリスト(IDだけ)を取得します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="kmkDictionary">科目情報の辞書</param>
        /// <param name="hojoDictionary">補助情報の辞書</param>
        /// <returns>計算したい科目のリスト、無ければ空リスト</returns>
        protected static List<PTuple<int, int>> GetParentKmkHojoIdList<U>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary)
            where U : BEHojoSimple
        {
            // Walks up one level and recurses, nearest parent first. Example: sho 30 with CyuId 20
            // under kmk 10, where cyu 20 is in the hojo dictionary, kmk 10 has group 5 and kmk 5
            // has KmkGroupId 0: (10,30) gives (10,20), then (10,0), then (5,0), then stops,
            // returning [(10,20),(10,0),(5,0)].
            PTuple<int, int> current = null;
            if (hojoId != 0)
            {
                U hojo;
                // An unknown hojo id ends the chain with an empty list rather than an error.
                if (!hojoDictionary.TryGetValue(hojoId, out hojo))
                {
                    return new List<PTuple<int, int>>();
                }

                // Hojo and Cyu both step straight to their kmk with hojo 0; only Sho steps to its
                // Cyu first. Any other HojoType throws.
                switch (hojo.HojoType)
                {
                    case HojoType.Hojo:
                    case HojoType.Cyu:
                        current = PTuple.Create(hojo.KmkId, 0);
                        break;
                    case HojoType.Sho:
                        current = PTuple.Create(hojo.KmkId, hojo.CyuId);
                        break;
                    default:
                        throw new TormetoException("補助中小科目に想定していない補助区分が設定されています。");
                }
            }
            else
            {
                BEKmk kmk;
                // A kmk that is unknown or has KmkGroupId 0 is the top of the chain; the recursion
                // ends only when one of these empty-list returns is reached.
                if (!kmkDictionary.TryGetValue(kmkId, out kmk) || kmk.KmkGroupId == 0)
                {
                    return new List<PTuple<int, int>>();
                }

                current = PTuple.Create(kmk.KmkGroupId, 0);
            }

            // 指定した科目は無いか科目が属する科目グループは無い
            if (current == null)
            {
                return new List<PTuple<int, int>>();
            }

            // Nearer parents come first; AddUpCalcInfo subtracts from each of them, and since the
            // amounts only add, the order does not change the totals.
            var parentKmkHojoIdList = new List<PTuple<int, int>>() { current };
            parentKmkHojoIdList.AddRange(GetParentKmkHojoIdList(current.Item1, current.Item2, kmkDictionary, hojoDictionary));
            return parentKmkHojoIdList;
        }
        #endregion

        #region 金額計算

        /// <summary>
        /// 財務諸表の金額を計算します。
        /// </summary>
        /// <param name="financialStatementsEnumerable">財務諸表のリスト</param>
        /// <param name="axisEnumerable">目合わせのマスタ情報のリスト</param>
        public virtual void CalcMoney(IEnumerable<T> financialStatementsEnumerable, IEnumerable<BEFinancialStatementsAxis> axisEnumerable)
        {
            // Only calculation axes are indexed, by LayoutId; ToDictionary throws if two of them
            // share a LayoutId.
            var layoutIdItemDictionary = axisEnumerable
                .Where(axis => FinancialStatementsTool.IsCalculationItem(axis.DisplayItemType))
                .ToDictionary(axis => axis.LayoutId);
            foreach (var financialStatements in financialStatementsEnumerable)
            {
                // The target money column depends on the statement's paper type, the product and
                // whether this is an analysis sheet, and is passed through to the abstract
                // SetMoney.
                var moneyColumnType = FinancialStatementsTool.GetMoneyColumnType(financialStatements.PaperType, this.m_ProductType, this.m_IsAnalysisSheet);
                // Display item types not listed below get no amounts but still reach the Is0Yen
                // assignment at the end of the loop.
                switch (financialStatements.DisplayItemType)
                {
                    case FsDisplayItemType.Kmk:
                    case FsDisplayItemType.DepositKmk:
                        this.CalcKmk(financialStatements, moneyColumnType);
                        break;

                    case FsDisplayItemType.Calculation:
                    case FsDisplayItemType.CashDepositCalculation:
                    case FsDisplayItemType.CashCalculation:
                        BEFinancialStatementsAxis axis;
                        if (!layoutIdItemDictionary.TryGetValue(financialStatements.LayoutId, out axis))
                        {
                            // This skips only this statement and continues the loop.
                            // A calculation line without an axis gets no amounts
                            // and no Is0Yen value.
                            continue;
                        }
                        this.CalcCalculation(financialStatements, axis, moneyColumnType);
                        break;
                }

                // Is0Yen runs after the amounts are set, so the subclass check sees the filled
                // values.
                financialStatements.Is0Yen = Is0Yen(financialStatements);
            }
        }
        /// <summary>
        /// BEFinancialStatementsBaseの金額を計算します。
        /// </summary>
        /// <param name="financialStatements">財務諸表</param>
        /// <param name="moneyColumnType">計算先の金額項目種別</param>
        protected void CalcKmk(T financialStatements, FinancialStatementsMoneyColumnType moneyColumnType)
        {
            FinancialStatementsCalcInfo calcInfo;
            // A line whose (KmkId, HojoId) has no entry, because its rows were zero, unknown or
            // moved away by AddUpCalcInfo, is left as it was.
            if (!this.CalcInfoDictionary.TryGetValue(PTuple.Create(financialStatements.KmkId, financialStatements.HojoId), out calcInfo))
            {
                return;
            }


            // An asset kmk is negative when its entry is credit-mode; a liability, net-asset or
            // IsCrKmk kmk is negative when debit-mode; any other kmk stays positive. The asset
            // test runs first, so a kmk in both groups follows the asset rule.
            bool isPlusValue = true;
            if (IsBSShisan(calcInfo.Kmk, this.m_ProductType))
            {
                // 貸方 → マイナス
                if (calcInfo.DrCrMode == DrCrMode.Cr)
                {
                    isPlusValue = false;
                }
            }
            else if (IsBSFusaiOrJunShisan(calcInfo.Kmk, this.m_ProductType) || IsCrKmk(calcInfo.Kmk, this.m_ProductType))
            {
                // 借方 → マイナス
                if (calcInfo.DrCrMode == DrCrMode.Dr)
                {
                    isPlusValue = false;
                }
            }

            // SetMoney is abstract; which fields it writes for moneyColumnType, and how it applies
            // isPlusValue, is up to the subclass.
            this.SetMoney(financialStatements, calcInfo, moneyColumnType, isPlusValue);
        }

        /// <summary>
        /// 計算列の金額を計算する
        /// </summary>
        /// <param name="financialStatements">財務諸表BE</param>
        /// <param name="axis">目合わせのマスタ情報</param>
        /// <param name="moneyColumnType">計算先の金額項目種別</param>
        protected void CalcCalculation(T financialStatements, BEFinancialStatementsAxis axis, FinancialStatementsMoneyColumnType moneyColumnType)
        {
            // When a subclass returns true here the line is left untouched, and
            // HasCalculationTarget, Lock and IsPlusCalculation are not set either.
            if (this.IsNoMoneyCalculation(financialStatements)) return;

            // Every entry in the dictionary is tested against this one axis, so the work grows
            // with entries times calculation items.
            foreach (var calcInfo in this.CalcInfoDictionary.Values)
            {
                // Entries for which IsKmkCalc is false never contribute to any calculation line.
                if (!calcInfo.IsKmkCalc()) continue;

                // An item with a non-zero link number matches by that number alone; an item with
                // link number 0 matches when any one of its group types does.
                var matchedCalculationItemList = axis.CalculationItemList
                    .FindAll(item =>
                    {
                        if (item.KmkAttributeLinkNumber != 0)
                        {
                            return calcInfo.IsCalculateTarget(item.KmkAttributeLinkNumber);
                        }
                        else
                        {
                            return item.GroupTypeList.Exists(groupType => calcInfo.IsCalculateTarget(groupType));
                        }
                    });
                if (matchedCalculationItemList.Count == 0) continue;
                            
                // 対象科目に金額をそれぞれセット
                matchedCalculationItemList.ForEach(calculationItem =>
                {
                    // isPlusValue is true when the item's own sign agrees with whether the entry's
                    // DrCrMode equals the axis's. Example: item plus, axis Cr, entry Dr gives
                    // false; an item minus with the same modes gives true.
                    var isPlusValue = calculationItem.IsPlusValue == (axis.DrCrMode == calcInfo.DrCrMode);
                    // An entry matching two items is passed to SetMoney twice, once for each item
                    // and its sign.
                    this.SetMoney(financialStatements, calcInfo, moneyColumnType, isPlusValue);
                });

                // This flag is only set once at least one entry has matched.
                financialStatements.HasCalculationTarget = true;

                // 計算対象科目にロックが掛かる時自科目にもロックをかける
                if (calcInfo.Lock)
                {
                    // Lock is only ever turned on here; a line that matches no locked entry keeps
                    // its earlier Lock value.
                    financialStatements.Lock = true;
                }
            }

            // プラス表示かマイナス表示のどちらか判定する
            financialStatements.IsPlusCalculation = this.IsPlusCalculation(financialStatements, axis.DrCrMode, moneyColumnType);
        }

        /// <summary>
        /// 貸借区分で表示しない科目を差し引きする計算かどうかを判定します。
        /// たとえば、資金収支計算書→正味増減効果(6120)や、経常経費補助金等収益(7101)
        /// この時点にて用途締出有は対象外（変動と合わせたため）
        /// </summary>
        /// <param name="calculation">財務諸表情報</param>
        /// <returns>貸借区分で表示しない科目を差し引きする計算ならtrue、そうでなければfalse</returns>
        protected virtual bool IsNoMoneyCalculation(T calculation)
        {
            // The base class never skips a calculation line; subclasses override this to skip
            // some.
            return false;
        }

        /// <summary>
        /// 貸借対照表資産科目か否か
        /// </summary>
        /// <param name="kmk">科目BE</param>
        /// <param name="productType">製品種別</param>
        /// <returns>貸借対照表資産科目の場合はtrue、それ以外はfalse</returns>
        internal static bool IsBSShisan(BEKmk kmk, NpcProductType productType)
        {
            // Each product checks its own asset group; an unknown product throws
            // TormetoArgumentException, while the sibling checks throw TormetoException.
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産);
                case NpcProductType.Koeki62:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産);
                case NpcProductType.Syafuku23:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産);
                default:
                    throw new TormetoArgumentException("想定していな製品種別が指定されました。");
            }

        }

        /// <summary>
        /// 貸借対照表負債科目か純資産科目か
        /// </summary>
        /// <param name="kmk">科目情報</param>
        /// <param name="productType">製品種別</param>
        /// <returns>貸借対照表負債科目か純資産科目の場合はtrue、それ以外はfalse(資産科目もfalse)</returns>
        internal static bool IsBSFusaiOrJunShisan(BEKmk kmk, NpcProductType productType)
        {
            // For Syafuku23 net-asset kmks also count; for Koeki20 and Koeki62 only the liability
            // group is checked.
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_負債);
                case NpcProductType.Koeki62:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_負債);
                case NpcProductType.Syafuku23:
                    return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債) || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産);
                default:
                    throw new TormetoException("想定していない製品種別が指定されました。");
            }
        }

        /// <summary>
        /// 賞与引当金繰入額科目か
        /// </summary>
        /// <param name="kmk">科目情報</param>
        /// <param name="productType">製品種別</param>
        /// <returns>賞与引当金繰入額科目場合はtrue、それ以外はfalse</returns>
        internal static bool IsCrKmk(BEKmk kmk, NpcProductType productType)
        {
            // Only Koeki20 can return true, and only for the two link numbers below; CalcKmk then
            // signs such a kmk like a liability.
            if (productType != NpcProductType.Koeki20) return false;

            return kmk.KmkAttributeLinkNumber == 267500 || kmk.KmkAttributeLinkNumber == 673500;
        }

        /// <summary>
        /// 計算で使う残高を返す
        /// </summary>
        /// <param name="zanCalc">残高集計のBE</param>
        /// <returns>計算で使う残高</returns>
        private static decimal GetZanMoney(BEZanCalc zanCalc)
        {
            // Sums the opening balance and the period's movement in the account's own direction.
            // Example: ZenZan 1000, Dr 300, Cr 100 gives 1200 for Dr mode and 800 for Cr mode.
            switch (zanCalc.DrCrMode)
            {
                case DrCrMode.Dr:
                    return zanCalc.ZenZanMoney + zanCalc.DrMoney - zanCalc.CrMoney;
                case DrCrMode.Cr:
                    return zanCalc.ZenZanMoney - zanCalc.DrMoney + zanCalc.CrMoney;
                case DrCrMode.None:
                    // A None mode counts as zero, so InitializeCalcInfoDictionaryCore skips the
                    // row.
                    return 0m;
                default:
                    throw new TormetoException("想定していない貸借区分が科目に設定されています。");
            }
        }

        /// <summary>
        /// 計算で使う金額を返す
        /// </summary>
        /// <param name="budgetCalc">科目予算残高のBE</param>
        /// <returns>計算で使う金額</returns>
        private static decimal GetBudgetMoney(BEBudgetCalc budgetCalc)
        {
            // Budget rows carry their amount as is, with no debit/credit adjustment.
            return budgetCalc.Money;
        }

        /// <summary>
        /// 計算で使う金額を返す
        /// </summary>
        /// <param name="inTranCalc">振替残高集計のBE</param>
        /// <returns>計算で使う金額</returns>
        private static decimal GetInTranMoney(BEInTranCalc inTranCalc)
        {
            // Transfer rows add the opening amount to the period amount; e.g. ZenZanMoney 200 and
            // Money -50 give 150.
            return inTranCalc.ZenZanMoney + inTranCalc.Money;
        }

        /// <summary>
        /// 科目補助IDを取得(BECを入れて)
        /// </summary>
        /// <typeparam name="U">BECBase</typeparam>
        /// <param name="beCalc">科目補助IDの入ったBEC</param>
        /// <returns>科目補助ID</returns>
        public static PTuple<int, int> GetKmkHojoId<U>(U beCalc)
            where U : BECalcBase
        {
            // When ShoId is set HojoId is not part of the key, so sho keys share the second slot
            // with hojo keys as (kmk, sho).
            if (beCalc.ShoId != 0)
            {
                return PTuple.Create(beCalc.KmkId, beCalc.ShoId);
            }
            else
            {
                return PTuple.Create(beCalc.KmkId, beCalc.HojoId);
            }
        }
        #endregion

        #region 目合わせエラーチェック
        /// <summary>
        /// 目合わせ対象に限る紐付きのうち、チェック対象のグループ種別に該当する科目のリストを返します。
        /// </summary>
        /// <returns>チェック対象のグループ種別に該当する科目のリスト</returns>
        public List<int> GetMismatchKmkIdList()
        {
            // Reads the dictionary as it stands, so the result is meaningful only after
            // InitializeCalcInfoDictionary, including its AddUpCalcInfo step, has run.
            return this.CalcInfoDictionary.Values
                .Where(target =>
                {
                    // Only kmk-level entries count: entries with a hojo or sho id, and those with
                    // kmk id 0, are excluded.
                    if (target.Kmk.Id == 0 || target.Hojo.Id != 0)
                    {
                        return false;
                    }

                    // 科目のグループ種別がチェック対象かチェックします。
                    if (target.Kmk.KmkGroupLevel != 0) return false;
                    // A top-level kmk (group level 0) is listed when it falls in any group type
                    // the constructor picked for this product and layout; with an empty set the
                    // result is always empty.
                    return this.m_MismatchGroupType.Any(groupType => target.IsCalculateTarget(groupType));
                })
                .Select(target => target.Kmk.Id)
                .ToList();
        }
        #endregion

    }
}
