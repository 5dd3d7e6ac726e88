/*
 * Computes the amounts on financial statement rows, passing everything to the base CalcManager
 * unless the product type is Syafuku23. For Syafuku23, InitializeCalcInfoDictionary splits the
 * account-item axes by paper type. Non-INV axes use the base calc-info dictionary and base add-up,
 * and their amounts are written by SetMoney. INV axes get a separate dictionary of CalcInfoINV
 * entries keyed by (KmkId, HojoId), seeded from the axes and from the base CalcInfoDictionary, and
 * child-item balances are folded into their parents. CalcMoney must run after initialization,
 * because it reads both dictionaries to fill Money1, Money2, Money3 and the Has/Lock/Is0Yen flags
 * on each row.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書の計算情報マネージャ
    /// </summary>
    internal class FinancialStatementsCalcManager : CalcManager<BEFinancialStatements>
    {
        /// <summary>
        /// Calc info for INV rows, keyed by (KmkId, HojoId), with HojoId 0 for an account-level
        /// entry. It is seeded by InitializeCalcInfoDictINV and extended on demand by
        /// GetCalcInfoListINV. AddUpCalcInfoINV removes child entries once they have been added up.
        /// CalcKmkINV and CalcCalculationINV read it. Entries are added with Add, so a key that is
        /// already present makes a second initialization on the same instance throw.
        /// </summary>
        private readonly Dictionary<PTuple<int, int>, CalcInfoINV> m_CalcInfoDictINV;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="header">決算書ヘッダーエンティティ</param>
        internal FinancialStatementsCalcManager(BEFinancialStatementsHeader header)
            : base(header, false)
        {
            // Starts empty and is filled only by the Syafuku23 branch of
            // InitializeCalcInfoDictionary.
            m_CalcInfoDictINV = new Dictionary<PTuple<int, int>, CalcInfoINV>();
        }

        #region CalcManager<BEFinancialStatements> メンバ

        /// <summary>
        /// 計算情報ディクショナリの作成
        /// </summary>
        /// <param name="kmkEnumerable">科目エンティティ郡</param>
        /// <param name="hojoEnumerable">補助科目エンティティ郡</param>
        /// <param name="axisEnumerable">決算書軸エンティティ郡</param>
        public override void InitializeCalcInfoDictionary<U>(IEnumerable<BEKmk> kmkEnumerable, IEnumerable<U> hojoEnumerable, IEnumerable<BEFinancialStatementsAxis> axisEnumerable)
        {
            // 社福の決算書でなければ
            if (m_ProductType != NpcProductType.Syafuku23)
            {
                // On this path the INV dictionary stays empty; CalcMoney takes the matching base
                // path, so the INV methods below are not reached.
                base.InitializeCalcInfoDictionary(kmkEnumerable, hojoEnumerable, axisEnumerable);
                return;
            }

            // 対象の勘定科目／補助科目リストの作成
            var kmkDictionary = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            // Both ToDictionary calls throw ArgumentException if two entities share an Id.
            var hojoDictionary = hojoEnumerable.ToDictionary(hojo => hojo.Id);
            // Must run before InitializeCalcInfoDictINV, which walks CalcInfoDictionary to copy
            // balances into the INV entries.
            InitializeCalcInfoDictionary(kmkDictionary, hojoDictionary);

            var kmkAxisList = new List<BEFinancialStatementsAxis>();
            var kmkAxisListINV = new List<BEFinancialStatementsAxis>();

            // Only axes whose display item type is an account item take part; calculation rows are
            // handled later in CalcMoney.
            var kmkAxisEnumerable = axisEnumerable.Where(a => a.DisplayItemType.IsKmkItem());

            foreach (BEFinancialStatementsAxis kmkAxis in kmkAxisEnumerable)
            {
                // Every axis whose paper type is not INV goes to the base add-up; INV axes are
                // kept apart so their balances never mix with the ordinary calc info.
                if (kmkAxis.NpcPaperType != NpcPaperType.INV)
                {
                    kmkAxisList.Add(kmkAxis);
                    continue;
                }
                kmkAxisListINV.Add(kmkAxis);
            }
            // The INV entries must exist before AddUpCalcInfoINV, which only adds up children it
            // finds in m_CalcInfoDictINV.
            InitializeCalcInfoDictINV(kmkAxisListINV, kmkDictionary);

            AddUpCalcInfo(kmkAxisList, kmkDictionary, hojoDictionary);
            AddUpCalcInfoINV(kmkAxisListINV, kmkDictionary, hojoDictionary);
        }

        /// <summary>
        /// 決算書金額の計算
        /// </summary>
        /// <param name="financialStatementsEnumerable">決算書エンティティ郡</param>
        /// <param name="axisEnumerable">決算書軸エンティティ郡</param>
        public override void CalcMoney(IEnumerable<BEFinancialStatements> financialStatementsEnumerable, IEnumerable<BEFinancialStatementsAxis> axisEnumerable)
        {
            // 社福の決算書でなければ
            if (m_ProductType != NpcProductType.Syafuku23)
            {
                base.CalcMoney(financialStatementsEnumerable, axisEnumerable);
                return;
            }

            // 計算を行う決算書軸リスト
            var calcAxisDictionary = axisEnumerable.Where(axis => axis.DisplayItemType.IsCalculationItem()).ToDictionary(axis => axis.LayoutId);

            // Each row adds its amounts into Money1–Money3 with +=. The exception is INV rows,
            // where Money1 and Money2 are overwritten.
            foreach (BEFinancialStatements financialStatements in financialStatementsEnumerable)
            {
                // The column type decides which balances SetMoney, Is0Yen and IsPlusCalculation
                // read for this row.
                FinancialStatementsMoneyColumnType moneyColumnType = financialStatements.PaperType.GetMoneyColumnType(m_ProductType, false);
                // Display item types not listed here get no amounts, but Is0Yen is still evaluated
                // for them.
                switch (financialStatements.DisplayItemType)
                {
                    case FsDisplayItemType.Kmk:
                    case FsDisplayItemType.DepositKmk:
                    case FsDisplayItemType.TopKmk:
                        // 棚卸ユニットの決算書である場合
                        if (financialStatements.PaperType == NpcPaperType.INV)
                        {
                            // INV account rows ignore moneyColumnType; their amounts come from the
                            // BS price and acquisition price in m_CalcInfoDictINV.
                            CalcKmkINV(financialStatements);
                            break;
                        }
                        CalcKmk(financialStatements, moneyColumnType);
                        break;
                    case FsDisplayItemType.Calculation:
                    case FsDisplayItemType.CashDepositCalculation:
                    case FsDisplayItemType.CashCalculation:
                        BEFinancialStatementsAxis axis;
                        // A calculation row without a matching calculation axis is skipped with
                        // continue rather than break, so its Is0Yen flag is not updated either.
                        if (!calcAxisDictionary.TryGetValue(financialStatements.LayoutId, out axis))
                        {
                            continue;
                        }
                        // 棚卸ユニットの決算書である場合
                        if (financialStatements.PaperType == NpcPaperType.INV)
                        {
                            CalcCalculationINV(financialStatements, axis, moneyColumnType);
                            break;
                        }
                        CalcCalculation(financialStatements, axis, moneyColumnType);
                        break;
                }
                // A row counts as zero only when all three money columns are exactly 0 after the
                // amounts above are added.
                financialStatements.Is0Yen = Is0Yen(financialStatements);
            }
        }

        /// <summary>
        /// 決算書金額のセット
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <param name="calcInfo">計算情報</param>
        /// <param name="moneyColumnType">金額列のタイプ</param>
        /// <param name="isPlusValue">科目金額として加算するか</param>
        protected override void SetMoney(BEFinancialStatements financialStatements, FinancialStatementsCalcInfo calcInfo, FinancialStatementsMoneyColumnType moneyColumnType, bool isPlusValue)
        {
            // flag reverses the sign of every amount when the row should subtract this calc info,
            // for example when its debit/credit side differs from the row.
            var flag = isPlusValue ? 1 : -1;

            decimal money1;
            decimal money2;
            decimal money3;

            // Example for Zan: GetZanAndInTranJournal(true) = 500, (false) = 300, isPlusValue
            // false gives money1 −500, money2 −300, money3 −200.
            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                    money1 = calcInfo.GetZanAndInTranJournal(true) * flag;
                    money2 = calcInfo.GetZanAndInTranJournal(false) * flag;
                    money3 = money1 - money2;
                    break;

                case FinancialStatementsMoneyColumnType.BudgetAndZan:
                    money1 = calcInfo.GetBudgetAndInTranBudget(true) * flag;
                    money2 = calcInfo.GetZanAndInTranJournal(true) * flag;
                    money3 = money1 - money2;
                    break;

                case FinancialStatementsMoneyColumnType.Budget:
                    money1 = calcInfo.GetBudgetAndInTranBudget(false) * flag;
                    money2 = calcInfo.GetBudgetAndInTranBudget(true) * flag;
                    money3 = money1 - money2;
                    break;

                // Money puts the same balance in all three columns, while MoveMoney fills only the
                // first.
                case FinancialStatementsMoneyColumnType.Money:
                    money1 = calcInfo.GetZanAndInTranJournal(true) * flag;
                    money2 = money1;
                    money3 = money1;
                    break;

                case FinancialStatementsMoneyColumnType.MoveMoney:
                    money1 = calcInfo.GetZanAndInTranJournal(true) * flag;
                    money2 = 0;
                    money3 = 0;
                    break;

                // Inventory fills only the third column.
                case FinancialStatementsMoneyColumnType.Inventory:
                    money1 = 0;
                    money2 = 0;
                    money3 = calcInfo.GetZanAndInTranJournal(true) * flag;
                    break;

                // Any other column type stops the calculation with an exception rather than
                // leaving the row partly filled.
                default:
                    throw new TormetoException("決算書で想定していない金額列タイプが指定されました。");
            }

            // The amounts are added, not assigned, so several calc infos that feed the same row
            // add up in it.
            financialStatements.Money1 += money1;
            financialStatements.Money2 += money2;
            financialStatements.Money3 += money3;
        }

        /// <summary>
        /// 金額が0円か
        /// </summary>
        /// <param name="calcInfo">計算情報</param>
        /// <param name="moneyColumnType">金額列のタイプ</param>
        /// <returns>0円であればTrue</returns>
        protected override bool Is0Yen(FinancialStatementsCalcInfo calcInfo, FinancialStatementsMoneyColumnType moneyColumnType)
        {
            // Checks the same balances that SetMoney reads for each column type. Inventory is not
            // handled here, so it reaches the default case and throws.
            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                    return calcInfo.GetZanAndInTranJournal(true) == 0
                           && calcInfo.GetZanAndInTranJournal(false) == 0;

                case FinancialStatementsMoneyColumnType.BudgetAndZan:
                    return calcInfo.GetBudgetAndInTranBudget(true) == 0
                           && calcInfo.GetZanAndInTranJournal(true) == 0;

                case FinancialStatementsMoneyColumnType.Budget:
                    return calcInfo.GetBudgetAndInTranBudget(false) == 0
                           && calcInfo.GetBudgetAndInTranBudget(true) == 0;

                case FinancialStatementsMoneyColumnType.Money:
                case FinancialStatementsMoneyColumnType.MoveMoney:
                    return calcInfo.GetZanAndInTranJournal(true) == 0;

                default:
                    throw new TormetoArgumentException("想定していない金額列タイプが指定されました。");
            }
        }

        /// <summary>
        /// 金額が0円か
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <returns>0円であればTrue</returns>
        protected override bool Is0Yen(BEFinancialStatements financialStatements)
        {
            // Compares the amounts already set on the row, so it must be called after the row's
            // amounts have been calculated.
            return financialStatements.Money1 == 0 && financialStatements.Money2 == 0 && financialStatements.Money3 == 0;
        }

        /// <summary>
        /// 科目と補助科目を加算した金額が+か
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <param name="drCrMode">借貸モード</param>
        /// <param name="moneyColumnType">金額列のタイプ</param>
        /// <returns>科目と補助科目を加算した金額が+であればTrue</returns>
        protected override bool IsPlusCalculation(BEFinancialStatements financialStatements, DrCrMode drCrMode, FinancialStatementsMoneyColumnType moneyColumnType)
        {
            // Only calculation rows can be flagged as plus; account rows always return false.
            if (!financialStatements.DisplayItemType.IsCalculationItem())
            {
                return false;
            }

            decimal targetMoney;
            // Picks the column that carries the row's main amount for the column type. Budget rows
            // are never flagged as plus.
            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                case FinancialStatementsMoneyColumnType.Money:
                case FinancialStatementsMoneyColumnType.MoveMoney:
                    targetMoney = financialStatements.Money1;
                    break;

                case FinancialStatementsMoneyColumnType.BudgetAndZan:
                    targetMoney = financialStatements.Money2;
                    break;

                case FinancialStatementsMoneyColumnType.Budget:
                    return false;

                case FinancialStatementsMoneyColumnType.Inventory:
                    targetMoney = financialStatements.Money3;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない金額列タイプが指定されました。");
            }

            // Debit-side rows are negated before the test. For example, Money1 −100 on a Dr row
            // becomes 100 and returns true. Exactly 0 also counts as plus.
            if (drCrMode == DrCrMode.Dr)
            {
                targetMoney *= -1;
            }
            return targetMoney >= 0;
        }

        #endregion

        #region 棚卸用

        /// <summary>
        /// 計算用科目金額情報ディクショナリの初期化
        /// </summary>
        /// <param name="kmkAxisEnumerableINV">決算書軸エンティティ</param>
        /// <param name="kmkDictionary">科目エンティティリスト</param>
        private void InitializeCalcInfoDictINV(IEnumerable<BEFinancialStatementsAxis> kmkAxisEnumerableINV,
            Dictionary<int, BEKmk> kmkDictionary)
        {
            // ToDictionary throws if two INV axes share the same (KmkId, HojoId) pair.
            var kmkAxisDict = kmkAxisEnumerableINV.ToDictionary(
                axis => PTuple.Create(axis.KmkId, axis.HojoId), axis => axis);
            foreach (var pairKmkAxis in kmkAxisDict)
            {
                var targetKmkHojoIdPair = pairKmkAxis.Key;
                var kmkAxis = pairKmkAxis.Value;
                // The axis constructor carries the axis's AutomaticallyCalculates setting and any
                // manually entered acquisition price into the entry.
                m_CalcInfoDictINV.Add(targetKmkHojoIdPair, new CalcInfoINV(kmkAxis, kmkDictionary));
            }

            // Copies balances from the base calc info into the INV entries, creating entries for
            // pairs that no INV axis covers.
            foreach (var pairCalcInfo in CalcInfoDictionary)
            {
                var targetKmkHojoIdPair = pairCalcInfo.Key;
                var calcInfo = pairCalcInfo.Value;

                // Only base entries whose account PaperType is 0 are copied; the rest stay out of
                // the INV calculation.
                if (calcInfo.Kmk.PaperType != 0)
                {
                    continue;
                }
                CalcInfoINV calcInfoINV;
                // An entry created here uses the (kmk, hojo) constructor, so
                // AutomaticallyCalculates keeps its default of true.
                if (!m_CalcInfoDictINV.TryGetValue(targetKmkHojoIdPair, out calcInfoINV))
                {
                    calcInfoINV = new CalcInfoINV(calcInfo.Kmk, calcInfo.Hojo);
                    m_CalcInfoDictINV.Add(targetKmkHojoIdPair, calcInfoINV);
                }
                // The BS price is the value returned by GetZanAndInTranJournal(true). HasBSPrice
                // marks the entry as having a balance even when that value is 0.
                calcInfoINV.BSPrice = calcInfo.GetZanAndInTranJournal(true);
                calcInfoINV.HasBSPrice = true;
                // When the acquisition price is entered by hand, it keeps the axis value and is
                // not overwritten by the balance.
                if (calcInfoINV.AutomaticallyCalculates)
                {
                    calcInfoINV.AcquisitionPrice = calcInfoINV.BSPrice;
                }
            }
        }

        /// <summary>
        /// 子部品データの加算
        /// </summary>
        /// <param name="kmkAxisEnumerableINV">決算書軸エンティティ</param>
        /// <param name="kmkDict">科目エンティティリスト</param>
        /// <param name="hojoDict">補助科目エンティティリスト</param>
        private void AddUpCalcInfoINV<U>(IEnumerable<BEFinancialStatementsAxis> kmkAxisEnumerableINV, Dictionary<int, BEKmk> kmkDict, Dictionary<int, U> hojoDict)
            where U : BEHojoSimple
        {
            // Maps each child item's (KmkId, HojoId) to the set of axis pairs that list it as a
            // child, so one child can feed several parents.
            var targetKmkHojoIdDictionary = new Dictionary<PTuple<int, int>, HashSet<PTuple<int, int>>>();

            // Only axes calculated with child accounts contribute. The ToDictionary keeps one axis
            // per pair and throws on duplicates.
            foreach (var axis in kmkAxisEnumerableINV.Where(axis => axis.CalcWay == CalcWay.WithChildKmk).ToDictionary(axis => PTuple.Create(axis.KmkId, axis.HojoId), axis => axis).Values)
            {
                // A local copy of the loop variable, captured by the lambda below.
                var axisLocal = axis;
                axis.ChildItemList.ForEach(childItem =>
                {
                    // A child sub-account is keyed by its own account id and its own id; a child
                    // account without a sub-account is keyed with HojoId 0.
                    var targetKmkId = childItem.ChildHojo != null
                                      ? PTuple.Create(childItem.ChildHojo.KmkId, childItem.ChildHojo.Id)
                                      : PTuple.Create(childItem.ChildKmk.Id, 0);
                    HashSet<PTuple<int, int>> targetKmkHojoIdHashSet;
                    if (!targetKmkHojoIdDictionary.TryGetValue(targetKmkId, out targetKmkHojoIdHashSet))
                    {
                        targetKmkHojoIdHashSet = new HashSet<PTuple<int, int>>();
                        targetKmkHojoIdDictionary.Add(targetKmkId, targetKmkHojoIdHashSet);
                    }
                    // The HashSet drops a parent that lists the same child more than once, so each
                    // child is added to it only once.
                    targetKmkHojoIdHashSet.Add(PTuple.Create(axisLocal.KmkId, axisLocal.HojoId));

                    // 行分類であれば、グループで指定された相手科目も決算書の金額計算対象に含める
                    if (axisLocal.KmkDataType == DataType.KmkGroupLine)
                    {
                        // For group-line axes, the child's OrgTargetKmkId at HojoId 0 also
                        // receives the child's balance.
                        targetKmkHojoIdHashSet.Add(PTuple.Create(childItem.OrgTargetKmkId, 0));
                    }
                });
            }
            foreach (var pair in targetKmkHojoIdDictionary)
            {
                var targetKmkHojoIdPair = pair.Key;
                var hashSet = pair.Value;
                CalcInfoINV calcInfoINV;
                // Children without an INV entry are skipped. A child that is added up is then
                // removed, so CalcKmkINV later finds no entry for it and leaves its row unchanged.
                if (m_CalcInfoDictINV.TryGetValue(targetKmkHojoIdPair, out calcInfoINV))
                {
                    // Each id returned by GetParentKmkHojoIdList receives the child with isPlus
                    // false. The parent axes collected above receive it with isPlus true. Missing
                    // entries for both are created on the way.
                    var parentKmkHojoIdList = GetParentKmkHojoIdList(targetKmkHojoIdPair.Item1,
                                                                     targetKmkHojoIdPair.Item2, kmkDict, hojoDict);
                    foreach (var parentCalcInfo in GetCalcInfoListINV(parentKmkHojoIdList, kmkDict, hojoDict))
                    {
                        AddUpCalcInfoCoreINV(calcInfoINV, parentCalcInfo, false);
                    }
                    foreach (var childCalcInfo in GetCalcInfoListINV(hashSet, kmkDict, hojoDict))
                    {
                        AddUpCalcInfoCoreINV(calcInfoINV, childCalcInfo, true);
                    }
                    // 加算済みの子部品データの計算情報をディクショナリから削除する
                    m_CalcInfoDictINV.Remove(targetKmkHojoIdPair);
                }
            }
        }

        /// <summary>
        /// 決算書計算情報に指定の計算情報を加算
        /// </summary>
        /// <param name="source">計算情報</param>
        /// <param name="destination">加算対象の計算情報</param>
        /// <param name="isPlus">子部品として加算するか</param>
        private static void AddUpCalcInfoCoreINV(CalcInfoINV source, CalcInfoINV destination, bool isPlus)
        {
            decimal bsPrice;
            // The balance keeps its sign when added as a child on the same debit/credit side, or
            // as a non-child on the opposite side; otherwise it is negated. For example, a Dr
            // child with 1000 added as a child to a Cr parent adds −1000.
            if ((isPlus && source.DrCrMode == destination.DrCrMode) || (!isPlus && source.DrCrMode != destination.DrCrMode))
            {
                bsPrice = source.BSPrice;
            }
            else
            {
                bsPrice = source.BSPrice * -1;
            }
            destination.BSPrice += bsPrice;
            // The destination counts as having a balance if either side had one.
            destination.HasBSPrice = destination.HasBSPrice || source.HasBSPrice;

            // 積増相手減でなく、加算対象の取得原価を自動計算する場合は取得原価にも加算する
            if (!source.IsRuikeigaku && destination.AutomaticallyCalculates)
            {
                destination.AcquisitionPrice += bsPrice;
            }
        }

        /// <summary>
        /// 科目と補助科目のペアEnumerableから計算情報のリストを生成
        /// </summary>
        /// <param name="kmkHojoIdEnumerable">科目IDと補助科目IDのペアEnumerable</param>
        /// <param name="kmkDictionary">科目ディクショナリ</param>
        /// <param name="hojoDictionary">補助科目ディクショナリ</param>
        /// <returns>計算情報リスト</returns>
        private List<CalcInfoINV> GetCalcInfoListINV<U>(IEnumerable<PTuple<int, int>> kmkHojoIdEnumerable, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary)
           where U : BEHojoSimple
        {
            // Entries created here are stored in m_CalcInfoDictINV, so later lookups for the same
            // pair share one object. Pairs whose account or sub-account is unknown are left out of
            // the list.
            var calcInfoList = new List<CalcInfoINV>();

            foreach (var kmkHojoId in kmkHojoIdEnumerable)
            {
                CalcInfoINV calcInfoINV;
                if (!m_CalcInfoDictINV.TryGetValue(kmkHojoId, out calcInfoINV))
                {
                    calcInfoINV = CreateCalcInfoINV(kmkHojoId.Item1, kmkHojoId.Item2, kmkDictionary, hojoDictionary);
                    if (calcInfoINV == null)
                    {
                        continue;
                    }
                    m_CalcInfoDictINV.Add(kmkHojoId, calcInfoINV);
                }
                calcInfoList.Add(calcInfoINV);
            }
            return calcInfoList;
        }

        /// <summary>
        /// 科目と補助科目に対する計算情報を生成
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="kmkDictionary">科目ディクショナリ</param>
        /// <param name="hojoDictionary">補助科目ディクショナリ</param>
        /// <returns>計算情報</returns>
        private CalcInfoINV CreateCalcInfoINV<U>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, U> hojoDictionary)
            where U : BEHojoSimple
        {
            // Returns null when the account id is unknown, or when a non-zero sub-account id is
            // unknown. A HojoId of 0 yields an entry with no sub-account.
            BEKmk kmk;
            if (!kmkDictionary.TryGetValue(kmkId, out kmk))
            {
                return null;
            }
            U hojo = null;
            if (hojoId != 0 && !hojoDictionary.TryGetValue(hojoId, out hojo))
            {
                return null;
            }
            return new CalcInfoINV(kmk, hojo);
        }

        /// <summary>
        /// 棚卸ユニットの決算書科目金額を計算する
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        protected void CalcKmkINV(BEFinancialStatements financialStatements)
        {
            // Rows with no INV entry, including children removed after being added up, are left
            // unchanged.
            CalcInfoINV calcInfo;
            if (!m_CalcInfoDictINV.TryGetValue(PTuple.Create(financialStatements.KmkId, financialStatements.HojoId), out calcInfo))
            {
                return;
            }

            // BS asset accounts subtract when the entry is credit-side. Liabilities/net assets and
            // the accounts IsCrKmk selects subtract when the entry is debit-side. All other
            // accounts add.
            bool isPlusValue = true;
            if (IsBSShisan(calcInfo.Kmk, m_ProductType))
            {
                // BS資産の場合
                if (calcInfo.DrCrMode == DrCrMode.Cr)
                {
                    isPlusValue = false;
                }
            }
            else if (IsBSFusaiOrJunShisan(calcInfo.Kmk, m_ProductType) || IsCrKmk(calcInfo.Kmk, m_ProductType))
            {
                // BS負債・純資産もしくは、BS資産のカスタム選択「取得原価－」のいずれかの場合
                if (calcInfo.DrCrMode == DrCrMode.Dr)
                {
                    isPlusValue = false;
                }
            }

            SetKmkMoneyINV(financialStatements, calcInfo, isPlusValue);
        }

        /// <summary>
        /// 棚卸ユニットの計算科目の金額設定を行う
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <param name="axis">決算書軸エンティティ</param>
        /// <param name="moneyColumnType">金額列のタイプ</param>
        protected void CalcCalculationINV(BEFinancialStatements financialStatements, BEFinancialStatementsAxis axis, FinancialStatementsMoneyColumnType moneyColumnType)
        {
            // Every INV entry that is account-level and has a BS price is tested against each
            // calculation item of the axis.
            foreach (var calcInfo in m_CalcInfoDictINV.Values)
            {
                if (!calcInfo.IsKmkCalc() || !calcInfo.HasBSPrice)
                {
                    continue;
                }
                // An item with a non-zero attribute link number matches on that number only;
                // otherwise it matches when the account belongs to any of its group types.
                var targetCalculations =
                    axis.CalculationItemList.FindAll(
                        item =>
                        item.KmkAttributeLinkNumber != 0
                            ? calcInfo.IsCalculateTarget(item.KmkAttributeLinkNumber)
                            : item.GroupTypeList.Exists(groupType => calcInfo.IsCalculateTarget(groupType)));

                if (targetCalculations.Count == 0)
                {
                    continue;
                }
                targetCalculations.ForEach(calculationItem =>
                {
                    // 計算方法がプラスの集計かどうか判定する
                    bool isPlusValue = calculationItem.IsPlusValue == (axis.DrCrMode == calcInfo.DrCrMode);
                    SetCalculationMoneyINV(financialStatements, axis, calcInfo, isPlusValue);
                });

                // Any matched entry marks the row as having a calculation target. One
                // reference-locked entry is enough to lock the row.
                financialStatements.HasCalculationTarget = true;
                if (calcInfo.Lock)
                {
                    financialStatements.Lock = true;
                }
            }
            // Evaluated after all entries are applied, so it reflects the final totals.
            financialStatements.IsPlusCalculation = IsPlusCalculation(financialStatements, axis.DrCrMode, moneyColumnType);
        }

        /// <summary>
        /// 決算書金額をセットする
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <param name="calcInfo">計算情報</param>
        /// <param name="isPlusValue">科目金額として加算するか</param>
        private void SetKmkMoneyINV(BEFinancialStatements financialStatements, CalcInfoINV calcInfo, bool isPlusValue)
        {
            // Money3 accumulates with the signed BS price. Money1 and Money2 are then assigned
            // from the entry, not added.
            var flag = isPlusValue ? 1 : -1;

            // BS現在高
            financialStatements.Money3 += (calcInfo.BSPrice * flag);
            // When the price is calculated automatically and no child account is a Ruikeigaku
            // account, the acquisition price and the next-period balance are cleared. Otherwise
            // both are filled.
            financialStatements.HasMoney3 = true;

            // 取得原価を自動計算し、積増相手減を加算しない場合は、取得原価と次期繰越高を設定しない
            if (calcInfo.AutomaticallyCalculates && !calcInfo.AddUpRuikeigaku)
            {
                // 取得原価
                financialStatements.Money1 = 0;
                // 次期繰越高
                financialStatements.Money2 = 0;

                financialStatements.HasMoney1 = false;
                financialStatements.HasMoney2 = false;
            }
            else
            {
                // 取得原価
                financialStatements.Money1 = calcInfo.AutomaticallyCalculates ? calcInfo.AcquisitionPrice * flag : calcInfo.AcquisitionPrice;
                // A manually entered acquisition price is not flipped by flag. Example: price 1200
                // and Money3 800 give Money2 400, and HasMoney2 is true because both values are
                // non-zero.
                financialStatements.HasMoney1 = financialStatements.Money1 != decimal.Zero;

                // 次期繰越高
                financialStatements.Money2 = financialStatements.Money1 - financialStatements.Money3;
                financialStatements.HasMoney2 = financialStatements.Money1 != decimal.Zero && financialStatements.Money2 != decimal.Zero;
            }
        }

        /// <summary>
        /// 棚卸ユニットの決算書金額をセットする
        /// </summary>
        /// <param name="financialStatements">決算書エンティティ</param>
        /// <param name="axis">決算書軸エンティティ</param>
        /// <param name="calcInfo">計算情報</param>
        /// <param name="isPlusValue">科目金額として加算するか</param>
        private void SetCalculationMoneyINV(BEFinancialStatements financialStatements, BEFinancialStatementsAxis axis, CalcInfoINV calcInfo, bool isPlusValue)
        {
            // This is called once per matching item, so Money3 accumulates while Money1 and Money2
            // are overwritten. After the last call, Money2 equals Money1 minus the total Money3.
            var flag = isPlusValue ? 1 : -1;

            // BS現在高
            financialStatements.Money3 += (calcInfo.BSPrice * flag);
            // Money1 and Money2 are filled only for a CashCalculation row whose axis has a
            // manually entered acquisition price; every other row gets zeros and false flags.
            financialStatements.HasMoney3 = true;

            // 現金集計行で取得原価を指定している場合以外は、設定しない
            if (financialStatements.DisplayItemType != FsDisplayItemType.CashCalculation
                || axis.AutomaticallyCalculates)
            {
                // 取得原価
                financialStatements.Money1 = 0;
                // 次期繰越高（取得原価ー現在高）
                financialStatements.Money2 = 0;
                financialStatements.HasMoney1 = false;
                financialStatements.HasMoney2 = false;
            }
            else
            {
                // 取得原価
                financialStatements.Money1 = axis.AcquisitionPrice;
                // Example: axis price 1000 and total Money3 600 give Money2 400. A price of 0
                // leaves HasMoney1 and HasMoney2 false.
                financialStatements.HasMoney1 = financialStatements.Money1 != decimal.Zero;

                // 次期繰越高（取得原価ー現在高）
                financialStatements.Money2 = financialStatements.Money1 - financialStatements.Money3;
                financialStatements.HasMoney2 = financialStatements.Money1 != decimal.Zero && financialStatements.Money2 != decimal.Zero;
            }
        }
        #endregion

        /// <summary>
        /// Holds the INV balances for one account or sub-account. The identity fields are fixed at
        /// construction, while BSPrice, HasBSPrice and AcquisitionPrice change during
        /// initialization and add-up.
        /// </summary>
        private class CalcInfoINV
        {
            private readonly BEKmk m_Kmk;
            private readonly BEHojoSimple m_Hojo;
            private readonly DrCrMode m_DrCrMode;
            private readonly bool m_Lock;
            /// <summary>
            /// Only the axis constructor can set this to false.
            /// </summary>
            private readonly bool m_AutomaticallyCalculates = true;
            private readonly bool m_IsReikeigaku;
            /// <summary>
            /// True only for axes calculated with child accounts, when at least one child account
            /// is a Ruikeigaku account.
            /// </summary>
            private readonly bool m_AddupRuikeigaku;
            /// <summary>
            /// Mutable amounts, changed by InitializeCalcInfoDictINV and AddUpCalcInfoCoreINV.
            /// </summary>
            public decimal AcquisitionPrice { get; set; }
            public decimal BSPrice { get; set; }
            public bool HasBSPrice { get; set; }
            public BEKmk Kmk { get { return m_Kmk; } }
            public BEHojoSimple Hojo { get { return m_Hojo; } }
            public DrCrMode DrCrMode { get { return m_DrCrMode; } }
            public bool Lock { get { return m_Lock; } }
            public bool AutomaticallyCalculates { get { return m_AutomaticallyCalculates; } }
            public bool IsRuikeigaku { get { return m_IsReikeigaku; } }
            public bool AddUpRuikeigaku { get { return m_AddupRuikeigaku; } }

            internal CalcInfoINV(BEKmk kmk, BEHojoSimple hojo)
            {
                // Null inputs are replaced with the Empty objects, so the checks below read their
                // Id and settings instead of null.
                m_Kmk = kmk ?? BEKmk.Empty;
                m_Hojo = hojo ?? BEHojoSimple.Empty;
                // A real sub-account sets the debit/credit side and the lock; otherwise the
                // account does. The entry is locked when the lock type is Reference.
                if (m_Hojo.Id != 0)
                {
                    m_DrCrMode = m_Hojo.DrCrMode;
                    m_Lock = m_Hojo.KmkLockType == MasterLockType.Reference;
                }
                else
                {
                    m_DrCrMode = m_Kmk.DrCrMode;
                    m_Lock = m_Kmk.KmkLockType == MasterLockType.Reference;
                }
                m_IsReikeigaku = m_Kmk.IsSyafukuRuikeigaku();
            }

            /// <summary>
            /// axis.Hojo is cast with as, so a sub-account of another type is treated like no
            /// sub-account.
            /// </summary>
            internal CalcInfoINV(BEFinancialStatementsAxis axis, Dictionary<int, BEKmk> kmkDictionary)
                : this(axis.Kmk, axis.Hojo as BEHojoSimple)
            {
                m_AutomaticallyCalculates = axis.AutomaticallyCalculates;
                m_AddupRuikeigaku = axis.CalcWay == CalcWay.WithChildKmk && ExistsRuikeigaku(axis.ChildItemList, kmkDictionary);
                // A manually entered acquisition price is copied once here; automatic prices start
                // at 0 and are built from balances later.
                if (!axis.AutomaticallyCalculates)
                {
                    AcquisitionPrice = axis.AcquisitionPrice;
                }
            }

            /// <summary>
            /// 計算情報が科目で計算する計算情報か
            /// </summary>
            /// <returns>科目で計算する計算情報であればTrue</returns>
            public bool IsKmkCalc()
            {
                // True for an account entry with no sub-account and no group level. Only such
                // entries feed calculation rows.
                return Hojo.Id == 0 && Kmk.KmkGroupLevel == KmkGroupLevel.None;
            }

            /// <summary>
            /// 勘定科目属性連番が計算対象となっているか
            /// </summary>
            /// <param name="kmkAttributeLinkNumber">勘定科目属性連番</param>
            /// <returns>計算対象であればTrue</returns>
            public bool IsCalculateTarget(int kmkAttributeLinkNumber)
            {
                if (m_Kmk == null)
                {
                    return false;
                }
                return m_Kmk.KmkAttributeLinkNumber == kmkAttributeLinkNumber;
            }

            /// <summary>
            /// 科目グループ区分が計算対象となっているか
            /// </summary>
            /// <param name="groupType">科目グループ区分</param>
            /// <returns>計算対象であればTrue</returns>
            public bool IsCalculateTarget(long groupType)
            {
                if (m_Kmk == null)
                {
                    return false;
                }
                return m_Kmk.IsGroupType(groupType);
            }

            /// <summary>
            /// 積増相手減が含まれているか
            /// </summary>
            /// <param name="childItemEnumerable">子部品データEnumerable</param>
            /// <param name="kmkDictionary">科目エンティティ辞書</param>
            /// <returns>積増相手減が含まれていたらTrue</returns>
            private static bool ExistsRuikeigaku(IEnumerable<BEChildItem> childItemEnumerable, Dictionary<int, BEKmk> kmkDictionary)
            {
                // A child sub-account is judged by its parent account, looked up in the
                // dictionary; if that lookup fails, the child does not count. Any stops at the
                // first match.
                return childItemEnumerable.Any(childItem =>
                {
                    BEKmk childKmk;
                    if (childItem.ChildHojo != null)
                    {
                        kmkDictionary.TryGetValue(childItem.ChildHojo.KmkId, out childKmk);
                    }
                    else
                    {
                        childKmk = childItem.ChildKmk;
                    }
                    return childKmk != null && childKmk.IsSyafukuRuikeigaku();
                });
            }
        }
    }
}
