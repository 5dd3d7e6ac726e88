/*
 * Computes the seven-section balance breakdown from financial statements, inventory edits and
 * master data, and returns it as a flat list of display rows plus a list of statement rows that
 * could not be used. Calculate runs one calculation manager per section in a fixed order: usable
 * property, used real property, repossession property, working capital, the balance itself, and
 * the status-report figure. Later managers read results from earlier ones, either directly or
 * through a shared CalculateManagerCollection. CreateEnhancementBalanceList then turns whatever
 * managers exist into rows. A non-positive usable-property total ends the run early with only
 * section 1 filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.EnhancementBalance
{
    /// <summary>
    /// 社会福祉充実残額計算クラス
    /// </summary>
    internal class Calculator : ICalculator
    {
        /// <summary>
        /// Lists of statement rows keyed by paper type; the managers read BS, INV and FIE entries
        /// and treat a missing paper type as "nothing to sum" rather than an error.
        /// </summary>
        private readonly IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> m_FinancialStatementsDict;
        /// <summary>
        /// Snapshot of the inventory edits, materialised once so every manager iterates the same
        /// list.
        /// </summary>
        private readonly IReadOnlyList<BEInventoryEdit> m_InventoryEdits;
        /// <summary>
        /// Master lookups by Id, shared by all managers that resolve accounts; a hojo resolves to
        /// its account through BEHojo.KmkId.
        /// </summary>
        private readonly IReadOnlyDictionary<int, BEKmk> m_KmkDict;
        private readonly IReadOnlyDictionary<int, BEHojo> m_HojoDict;
        /// <summary>
        /// Company master passed only to the repossession calculation, where it selects configured
        /// ratios, costs and deflators.
        /// </summary>
        private readonly BEComp m_Comp;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Calculator(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IEnumerable<BEInventoryEdit> inventoryEdits, BENpcBasicAllMaster allMaster)
        {
            // Values is a sequence, so this binds to the IEnumerable overload: a null dictionary
            // and a null list inside it both throw.
            CheckArgumentNotNull(financialStatementsDict?.Values, nameof(financialStatementsDict));
            // Also binds to the sequence overload, so a null element in inventoryEdits throws here
            // instead of later inside a manager.
            CheckArgumentNotNull(inventoryEdits, nameof(inventoryEdits));
            CheckArgumentNotNull(allMaster, nameof(allMaster));
            // allMaster is checked before its members are read, so these three checks cannot
            // themselves throw a NullReferenceException.
            CheckArgumentNotNull(allMaster.Comp, nameof(allMaster.Comp));
            CheckArgumentNotNull(allMaster.KmkList, nameof(allMaster.KmkList));
            CheckArgumentNotNull(allMaster.HojoList, nameof(allMaster.HojoList));

            m_FinancialStatementsDict = financialStatementsDict;
            // ToList enumerates the caller's sequence once, so a lazy query is not re-evaluated by
            // each manager.
            m_InventoryEdits = inventoryEdits.ToList();
            // ToDictionary throws on duplicate Ids in KmkList or HojoList, so master data must
            // have unique Ids.
            m_KmkDict = allMaster.KmkList.ToDictionary(kmk => kmk.Id);
            m_HojoDict = allMaster.HojoList.ToDictionary(hojo => hojo.Id);
            m_Comp = allMaster.Comp;
        }

        /// <summary>
        /// 社会福祉充実残額を計算
        /// </summary>
        public BIEnhancementBalanceResult Calculate()
        {
            // The collection starts empty; each manager is stored as soon as it is created so
            // later managers and the row builder can find it.
            var calcManagerCollection = new CalculateManagerCollection();
            // Both lists start empty, so the early return below still gives callers non-null
            // lists.
            var calcResult = new BIEnhancementBalanceResult
            {
                EnhancementBalanceList = new List<BEEnhancementBalance>(),
                ErrorFinancialStatementsList = new List<BEFinancialStatements>(),
            };

            // 活用可能な財産
            var usableProperty = new CalculateManagerUsableProperty(m_FinancialStatementsDict, m_KmkDict, m_HojoDict);
            // Stored before computing so the early-return path can still emit section 1 with its
            // figures.
            calcManagerCollection.UsableProperty = usableProperty;
            usableProperty.CalcMoney();
            // With only UsableProperty set, the row builder finds the other managers null and
            // leaves their amounts unset; IsSpecialCase sees a null repossession manager and
            // returns false.
            if (usableProperty.Money合計 <= 0)
            {
                // 「1.活用可能な財産」の合計が0以下の場合、後続の項目は全て０円となる為、強制的に０円で計算結果を設定する。
                calcResult.EnhancementBalanceList = CreateEnhancementBalanceList(calcManagerCollection, m_InventoryEdits);
                return calcResult;
            }

            // 社会福祉事業に活用している不動産等
            var usedRealProperty = new CalculateManagerUsedProperty(m_FinancialStatementsDict, m_InventoryEdits, m_KmkDict, m_HojoDict, usableProperty);
            // Must run after usableProperty.CalcMoney, because this manager copies its Money積立金
            // from the usable-property manager.
            calcManagerCollection.UsedRealProperty = usedRealProperty;
            usedRealProperty.CalcMoney();

            // 再取得に必要な財産
            var repossessionProperty = new CalculateManagerRepossessionProperty(m_FinancialStatementsDict, m_InventoryEdits, m_KmkDict, m_HojoDict, m_Comp);
            calcManagerCollection.RepossessionProperty = repossessionProperty;
            // Runs independently of the earlier sections; it also fills
            // ErrorFinancialStatementsList, which is returned below.
            repossessionProperty.CalcMoney();

            // 必要な運転資金
            var workingCapital = new CalculateManagerWorkingCapital(m_FinancialStatementsDict);
            calcManagerCollection.WorkingCapital = workingCapital;
            // Uses only the FIE statement; it supplies both the annual figure and the quarter
            // figure used for the special-case decision.
            workingCapital.CalcMoney();

            // 社会福祉充実残額
            var enhancementBalance = new CalculateManagerEnhancementBalance(calcManagerCollection, m_InventoryEdits);
            calcManagerCollection.EnhancementBalance = enhancementBalance;
            enhancementBalance.CalcMoney();

            // 現況報告書に記載する「社会福祉充実残額」
            var statusReport = new CalculateManagerStatusReport(m_FinancialStatementsDict, m_InventoryEdits, m_KmkDict, m_HojoDict, enhancementBalance);
            // Reads the balance already computed above, so enhancementBalance.CalcMoney must come
            // first.
            calcManagerCollection.StatusReport = statusReport;
            statusReport.CalcMoney();


            calcResult.EnhancementBalanceList = CreateEnhancementBalanceList(calcManagerCollection, m_InventoryEdits);
            // Rows without an acquisition date or with an unparseable one are reported here; they
            // are left out of the building costs.
            calcResult.ErrorFinancialStatementsList = repossessionProperty.ErrorFinancialStatementsList;
            return calcResult;
        }

        /// <summary>
        /// 計算の特例 判定
        /// </summary>
        private static bool IsSpecialCase(CalculateManagerRepossessionProperty repossessionProperty, CalculateManagerWorkingCapital workingCapital, IEnumerable<BEInventoryEdit> inventoryEdits)
        {
            // Without both managers there is nothing to compare, as on the early-return path in
            // Calculate.
            if (repossessionProperty == null
                || workingCapital == null)
            {
                return false;
            }

            // 計算の特例・適用しない
            var target = inventoryEdits.FirstOrDefault(target_ => target_.Type == InventoryEditType.Exception);
            if (target != null
                && target.NotApplyException)
            {
                return false;
            }

            // Applies when the annual outflow exceeds the quarter outflow plus the repossession
            // total. Example: annual 10,000,000, quarter 2,500,000, repossession 5,000,000 gives
            // 10,000,000 > 7,500,000, so the special case applies and the larger deduction is
            // used.
            return workingCapital.Money事業活動支出 > workingCapital.Money事業活動支出3月分 + repossessionProperty.Money合計;
        }

        /// <summary>
        /// 社会福祉充実残額　一覧データを作成
        /// </summary>
        private static List<BEEnhancementBalance> CreateEnhancementBalanceList(CalculateManagerCollection calcManagerCollection, IEnumerable<BEInventoryEdit> inventoryEdits)
        {
            var resultList = new List<BEEnhancementBalance>();

            // A null collection is replaced by an empty one, so every section still emits its
            // rows, with no amounts set.
            var target = calcManagerCollection ?? new CalculateManagerCollection();
            // Computed once and shared by sections 3, 4 and 5, which toggle complementary rows so
            // the display shows which deduction was applied.
            var isSpecialCase = IsSpecialCase(target.RepossessionProperty, target.WorkingCapital, inventoryEdits);

            // Sections are appended in their display order, 1 through 7; each builder returns its
            // heading row first.
            resultList.AddRange(CreateUsablePropertyList(target.UsableProperty));
            resultList.AddRange(CreateUsedRealPropertyList(target.UsedRealProperty));
            resultList.AddRange(CreateRepossessionPropertyList(target.RepossessionProperty, isSpecialCase));
            resultList.AddRange(CreateWorkingCapitalList(target.WorkingCapital, isSpecialCase));
            resultList.AddRange(CreateSpecialCaseList(target.WorkingCapital, isSpecialCase));
            resultList.AddRange(CreateEnhancementBalanceList(target.EnhancementBalance));
            resultList.AddRange(CreateStatusReportList(target.StatusReport));

            return resultList;
        }

        /// <summary>
        /// １．活用可能な財産
        /// </summary>
        private static List<BEEnhancementBalance> CreateUsablePropertyList(CalculateManagerUsableProperty calculateManager)
        {
            // Heading rows never receive an amount; only the detail and total rows below are
            // filled.
            var property活用可能な財産 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.活用可能な財産);
            var property資産 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.資産);
            var property負債 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.負債);
            var property基本金 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.基本金);
            var property国庫積立金 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.国庫補助金等特別積立金);
            var property合計 = CreateEnhancementBalance(EnhancementBalanceItems.UsableProperty.合計);

            // A null manager leaves all amounts unset, while the row labels are still returned.
            if (calculateManager != null)
            {
                property資産.Money = calculateManager.Money資産;
                property負債.Money = calculateManager.Money負債;
                property基本金.Money = calculateManager.Money基本金;
                property国庫積立金.Money = calculateManager.Money積立金;
                property合計.Money = calculateManager.Money合計;
            }

            return new List<BEEnhancementBalance>()
            {
                property活用可能な財産,
                property資産,
                property負債,
                property基本金,
                property国庫積立金,
                property合計,
            };
        }

        /// <summary>
        /// ２．社会福祉法に基づく事業に活用している不動産等
        /// </summary>
        private static List<BEEnhancementBalance> CreateUsedRealPropertyList(CalculateManagerUsedProperty calculateManager)
        {
            var property社会福祉等に基づく事業に活用している不動産等 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.社会福祉等に基づく事業に活用している不動産等);
            var property財産目録における貸借対照表価額 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.財産目録における貸借対照表価額);
            var property対応負債 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.対応負債);
            var property対応基本金 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.対応基本金);
            var property国庫積立金 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.国庫補助金等特別積立金);
            var property合計 = CreateEnhancementBalance(EnhancementBalanceItems.UsedRealProperty.合計);

            // Same pattern as section 1: rows are always created and amounts are copied only when
            // the manager exists.
            if (calculateManager != null)
            {
                property財産目録における貸借対照表価額.Money = calculateManager.Money貸借対照表価額;
                property対応負債.Money = calculateManager.Money対応負債;
                property対応基本金.Money = calculateManager.Money対応基本金;
                property国庫積立金.Money = calculateManager.Money積立金;
                property合計.Money = calculateManager.Money合計;
            }

            return new List<BEEnhancementBalance>()
            {
                property社会福祉等に基づく事業に活用している不動産等,
                property財産目録における貸借対照表価額,
                property対応負債,
                property対応基本金,
                property国庫積立金,
                property合計,
            };
        }

        /// <summary>
        /// ３．再取得に必要な財産
        /// </summary>
        private static List<BEEnhancementBalance> CreateRepossessionPropertyList(CalculateManagerRepossessionProperty calculateManager, bool isSpecialCase)
        {
            var property再取得に必要な財産 = CreateEnhancementBalance(EnhancementBalanceItems.RepossessionProperty.再取得に必要な財産);
            var property将来の建替費用 = CreateEnhancementBalance(EnhancementBalanceItems.RepossessionProperty.将来の建替費用);
            var property大規模修繕に必要な費用 = CreateEnhancementBalance(EnhancementBalanceItems.RepossessionProperty.大規模修繕に必要な費用);
            var property設備車輌等の更新に必要な費用 = CreateEnhancementBalance(EnhancementBalanceItems.RepossessionProperty.設備車輌等の更新に必要な費用);
            var property合計 = CreateEnhancementBalance(EnhancementBalanceItems.RepossessionProperty.合計);

            // The total copied here is the sum of the rebuilding, repair and renewal amounts
            // computed by the manager.
            if (calculateManager != null)
            {
                property将来の建替費用.Money = calculateManager.Money建替費用;
                property大規模修繕に必要な費用.Money = calculateManager.Money修繕費用;
                property設備車輌等の更新に必要な費用.Money = calculateManager.Money更新費用;
                property合計.Money = calculateManager.Money合計;
            }

            // In the special case this total is not deducted from the balance, so its row is
            // disabled while its amount stays visible.
            if (isSpecialCase)
            {
                property合計.Enabled = false;
            }

            return new List<BEEnhancementBalance>()
            {
                property再取得に必要な財産,
                property将来の建替費用,
                property大規模修繕に必要な費用,
                property設備車輌等の更新に必要な費用,
                property合計,
            };
        }

        /// <summary>
        /// ４．必要な運転資金
        /// </summary>
        private static List<BEEnhancementBalance> CreateWorkingCapitalList(CalculateManagerWorkingCapital calculateManager, bool isSpecialCase)
        {
            var property必要な運転資金 = CreateEnhancementBalance(EnhancementBalanceItems.WorkingCapital.必要な運転資金);
            var property事業活動支出３月分 = CreateEnhancementBalance(EnhancementBalanceItems.WorkingCapital.年間事業活動支出３月分);

            if (calculateManager != null)
            {
                // Quarter of the annual outflow, already rounded down by the working-capital
                // manager.
                property事業活動支出３月分.Money = calculateManager.Money事業活動支出3月分;
            }

            // Disabled in the special case because the annual figure of section 5 replaces the
            // quarter figure in the deduction.
            if (isSpecialCase)
            {
                property事業活動支出３月分.Enabled = false;
            }

            return new List<BEEnhancementBalance>()
            {
                property必要な運転資金,
                property事業活動支出３月分,
            };
        }

        /// <summary>
        /// ５．計算の特例
        /// </summary>
        private static List<BEEnhancementBalance> CreateSpecialCaseList(CalculateManagerWorkingCapital calculateManager, bool isSpecialCase)
        {
            // Section 5 reads the same working-capital manager as section 4 but shows the full
            // annual outflow.
            var property計算の特例 = CreateEnhancementBalance(EnhancementBalanceItems.SpecialCase.計算の特例);
            var property年間事業支出 = CreateEnhancementBalance(EnhancementBalanceItems.SpecialCase.年間事業支出);

            if (calculateManager != null)
            {
                property年間事業支出.Money = calculateManager.Money事業活動支出;
            }

            // The reverse of sections 3 and 4: the annual row is enabled only when the special
            // case applies.
            if (!isSpecialCase)
            {
                property年間事業支出.Enabled = false;
            }

            return new List<BEEnhancementBalance>()
            {
                property計算の特例,
                property年間事業支出,
            };
        }

        /// <summary>
        /// ６．社会福祉充実残額
        /// </summary>
        private static List<BEEnhancementBalance> CreateEnhancementBalanceList(CalculateManagerEnhancementBalance calculateManager)
        {
            var property社会福祉充実残額 = CreateEnhancementBalance(EnhancementBalanceItems.EnhancementBalance.社会福祉充実残額);

            if (calculateManager != null)
            {
                // Already rounded down to a multiple of 10,000 by the balance manager.
                property社会福祉充実残額.Money = calculateManager.Money社会福祉充実残額;
            }

            return new List<BEEnhancementBalance>()
            {
                property社会福祉充実残額,
            };
        }

        /// <summary>
        /// ７．現況報告書に記載する「社会福祉充実残額」
        /// </summary>
        private static List<BEEnhancementBalance> CreateStatusReportList(CalculateManagerStatusReport calculateManager)
        {
            // The section heading gets no amount; the status-report balance is shown on the total
            // row instead.
            var property社会福祉充実残額 = CreateEnhancementBalance(EnhancementBalanceItems.StatusReport.社会福祉充実残額_現況報告書);
            var property社会福祉充実計画用財産 = CreateEnhancementBalance(EnhancementBalanceItems.StatusReport.社会福祉充実計画用財産);
            var property合計 = CreateEnhancementBalance(EnhancementBalanceItems.StatusReport.合計);

            if (calculateManager != null)
            {
                property社会福祉充実計画用財産.Money = calculateManager.Money社会福祉充実計画用財産;
                // The total row carries the balance minus the planned-property amount, not a sum
                // of the rows above it.
                property合計.Money = calculateManager.Money社会福祉充実残額_現況報告書;
            }

            return new List<BEEnhancementBalance>()
            {
                property社会福祉充実残額,
                property社会福祉充実計画用財産,
                property合計,
            };
        }

        /// <summary>
        /// 社会福祉充実残額　ビジネスエンティティを作成
        /// </summary>
        private static BEEnhancementBalance CreateEnhancementBalance(EnhancementBalanceInfo info)
        {
            // Every row starts enabled; only sections 3 to 5 disable rows, depending on the
            // special case.
            return new BEEnhancementBalance
            {
                ItemName = info.ItemName,
                Type = info.DataType,
                Enabled = true,
            };
        }

        /// <summary>
        /// Object overload, used for single references such as allMaster and its Comp.
        /// </summary>
        private static void CheckArgumentNotNull(object param, string paramName)
        {
            if (param == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Sequence overload: rejects a null sequence and any null element in it. It enumerates the
        /// whole sequence once.
        /// </summary>
        private static void CheckArgumentNotNull(IEnumerable<object> param, string paramName)
        {
            if (param == null
                || param.Any(target => target == null))
            {
                throw AccExceptionFactory.CreateArgumentNullException(paramName);
            }
        }

        #region クラス定義
        /// <summary>
        /// 各計算マネージャーを保持するクラス
        /// </summary>
        private class CalculateManagerCollection
        {
            /// <summary>
            /// Each property stays null until Calculate creates that manager; consumers treat null
            /// as "section not computed".
            /// </summary>
            public CalculateManagerUsableProperty UsableProperty { get; set; }
            public CalculateManagerUsedProperty UsedRealProperty { get; set; }
            public CalculateManagerRepossessionProperty RepossessionProperty { get; set; }
            public CalculateManagerWorkingCapital WorkingCapital { get; set; }
            public CalculateManagerEnhancementBalance EnhancementBalance { get; set; }
            public CalculateManagerStatusReport StatusReport { get; set; }
        }

        /// <summary>
        /// 計算マネージャー基底クラス
        /// </summary>
        private abstract class CalculateManagerBase
        {
            /// <summary>
            /// Statement rows keyed by paper type; the balance manager passes null because it never
            /// reads them.
            /// </summary>
            protected readonly IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> m_FinancialStatementsDict;
            protected readonly IReadOnlyDictionary<int, BEKmk> m_KmkDict;
            protected readonly IReadOnlyDictionary<int, BEHojo> m_HojoDict;
            /// <summary>
            /// Only these edit types can key an account; any other type, Exception included, is
            /// dropped when the edit dictionary is built.
            /// </summary>
            private static readonly HashSet<InventoryEditType> UsableEditType = new HashSet<InventoryEditType>
            {
                InventoryEditType.CashCalculation,
                InventoryEditType.Foundation,
                InventoryEditType.Kmk,
            };

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerBase(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IReadOnlyDictionary<int, BEKmk> kmkDict, IReadOnlyDictionary<int, BEHojo> hojoDict)
            {
                m_FinancialStatementsDict = financialStatementsDict;
                m_KmkDict = kmkDict;
                m_HojoDict = hojoDict;
            }

            /// <summary>
            /// Fills the manager's Money properties; callers read those properties only after this
            /// runs.
            /// </summary>
            public abstract void CalcMoney();

            /// <summary>
            /// 科目編集データリストを科目編集データを特定するツリーに変換
            /// </summary>
            protected static Dictionary<PTuple<InventoryEditType, int, int>, BEInventoryEdit> CreateInventoryEditDict(IReadOnlyList<BEInventoryEdit> inventotryEditList)
            {
                var dictionary = new Dictionary<PTuple<InventoryEditType, int, int>, BEInventoryEdit>();
                foreach (var inventoryEdit in inventotryEditList)
                {
                    // Edits of types outside UsableEditType are skipped, so they never match a
                    // statement row.
                    if (!UsableEditType.Contains(inventoryEdit.Type))
                    {
                        continue;
                    }

                    var key = CreateInventoryEditKey(inventoryEdit);
                    // The first edit wins for a key; later edits with the same type, account and
                    // hojo are ignored.
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, inventoryEdit);
                    }
                }

                return dictionary;
            }

            /// <summary>
            /// 科目編集データから科目を特定するキーを作成
            /// </summary>
            protected static PTuple<InventoryEditType, int, int> CreateInventoryEditKey(BEInventoryEdit inventoryEdit)
            {
                // For non-Kmk types both ids stay 0, so all CashCalculation edits share one key,
                // and all Foundation edits share another.
                var kmkId = 0;
                var hojoId = 0;

                // Only for Kmk edits a nonzero hojo takes priority over the account: an edit with
                // hojo 12 and account 5 keys as (Kmk, 0, 12), matching statement rows at hojo
                // level only.
                if (inventoryEdit.Type == InventoryEditType.Kmk)
                {
                    if (inventoryEdit.InsertPositionHojoId != 0)
                    {
                        hojoId = inventoryEdit.InsertPositionHojoId;
                    }
                    else if (inventoryEdit.InsertPositionKmkId != 0)
                    {
                        kmkId = inventoryEdit.InsertPositionKmkId;
                    }
                }

                // Keys built here must equal those from the statement overload below for an edit
                // to apply to a row.
                return PTuple.Create(inventoryEdit.Type, kmkId, hojoId);
            }

            /// <summary>
            /// 決算書から科目を特定するキーを作成
            /// </summary>
            protected static PTuple<InventoryEditType, int, int> CreateInventoryEditKey(BEFinancialStatements financialStatements)
            {
                // The calculation row with item code F0601 maps to the single CashCalculation key,
                // so one CashCalculation edit governs that row.
                if (FinancialStatementsTool.IsCalculationItem(financialStatements.DisplayItemType))
                {
                    if (financialStatements.ItemCode == "F0601")
                    {
                        return PTuple.Create(InventoryEditType.CashCalculation, 0, 0);
                    }
                }

                // Mirrors the edit key: a row with a hojo is matched by hojo only, with the
                // account id left 0.
                if (financialStatements.HojoId != 0)
                {
                    return PTuple.Create(InventoryEditType.Kmk, 0, financialStatements.HojoId);
                }

                // Rows without a hojo are matched by account id; this is also the fallback for
                // calculation rows other than F0601.
                return PTuple.Create(InventoryEditType.Kmk, financialStatements.KmkId, 0);
            }

            /// <summary>
            /// 金額列（帳票種類に応じて使用される列も変更）から金額を返却
            /// </summary>
            protected static decimal GetMoney(BEFinancialStatements financialStatements)
            {
                // A missing row counts as 0, so callers can pass the result of a search that found
                // nothing.
                if (financialStatements == null)
                {
                    return 0;
                }

                // The amount column depends on the paper type: BS, PL and FIB read Money1, FIE
                // reads Money2, INV reads Money3; an unset column gives 0.
                switch (financialStatements.PaperType)
                {
                    case NpcPaperType.BS:
                    case NpcPaperType.PL:
                    case NpcPaperType.FIB:
                        return financialStatements.HasMoney1 ? financialStatements.Money1 : 0;
                    case NpcPaperType.FIE:
                        return financialStatements.HasMoney2 ? financialStatements.Money2 : 0;
                    case NpcPaperType.INV:
                        return financialStatements.HasMoney3 ? financialStatements.Money3 : 0;
                    // Any other paper type throws a TormetoArgumentException rather than returning
                    // 0.
                    default:
                        throw new TormetoArgumentException("決算書に出力されない帳票が指定されました。");
                }
            }

            protected BEKmk GetKmk(int kmkId, int hojoId)
            {
                // A hojo resolves to its parent account and takes precedence over the kmkId
                // argument.
                if (hojoId != 0)
                {
                    if (m_HojoDict.TryGetValue(hojoId, out BEHojo hojo))
                    {
                        kmkId = hojo.KmkId;
                    }
                    else
                    {
                        // An unknown hojo returns null without falling back to kmkId.
                        return null;
                    }
                }

                // An unknown account leaves kmk null, which callers treat as "skip this edit".
                m_KmkDict.TryGetValue(kmkId, out BEKmk kmk);

                return kmk;
            }

            protected List<BEFinancialStatements> GetCalcTargetList(NpcPaperType paperType, HashSet<PTuple<InventoryEditType, int, int>> targetKeys)
            {
                // A paper type absent from the dictionary yields an empty list, so sums over it
                // are 0.
                if (!m_FinancialStatementsDict.TryGetValue(paperType, out List<BEFinancialStatements> allTargetList))
                {
                    return new List<BEFinancialStatements>();
                }

                // Bottom rows come from EnhancementBalanceTool, and only those whose statement key
                // is in targetKeys are kept.
                return EnhancementBalanceTool.GetBottomRowList(allTargetList, m_KmkDict, m_HojoDict)
                    .FindAll(target => targetKeys.Contains(CreateInventoryEditKey(target)));
            }
        }

        /// <summary>
        /// 活用可能な財産　計算マネージャー
        /// </summary>
        private class CalculateManagerUsableProperty : CalculateManagerBase
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerUsableProperty(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IReadOnlyDictionary<int, BEKmk> kmkDict, IReadOnlyDictionary<int, BEHojo> hojoDict)
                : base(financialStatementsDict, kmkDict, hojoDict)
            {
            }

            /// <summary>
            /// All amounts stay 0 when no BS statement is present, which makes Calculate take its
            /// early return.
            /// </summary>
            public decimal Money資産 { get; private set; }
            public decimal Money負債 { get; private set; }
            public decimal Money基本金 { get; private set; }
            public decimal Money積立金 { get; private set; }
            public decimal Money合計 { get; private set; }

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                if (!m_FinancialStatementsDict.TryGetValue(NpcPaperType.BS, out List<BEFinancialStatements> targetListBS))
                {
                    return;
                }

                BEFinancialStatements target資産 = null;
                BEFinancialStatements target負債 = null;
                BEFinancialStatements target基本金 = null;
                BEFinancialStatements target積立金 = null;
                // Only calculation rows are examined; when several rows share an item code, the
                // last one in list order wins.
                targetListBS.ForEach(financialStatements =>
                {
                    if (!FinancialStatementsTool.IsCalculationItem(financialStatements.DisplayItemType))
                    {
                        return;
                    }

                    if (financialStatements.ItemCode == "F0005")
                    {
                        target資産 = financialStatements;
                    }
                    else if (financialStatements.ItemCode == "F0008")
                    {
                        target負債 = financialStatements;
                    }
                    else if (financialStatements.ItemCode == "F0009")
                    {
                        target基本金 = financialStatements;
                    }
                    else if (financialStatements.ItemCode == "F0012")
                    {
                        target積立金 = financialStatements;
                    }
                });

                // A code that was not found leaves its target null, which GetMoney turns into 0;
                // the BS column read is Money1.
                Money資産 = GetMoney(target資産);
                Money負債 = GetMoney(target負債);
                Money基本金 = GetMoney(target基本金);
                Money積立金 = GetMoney(target積立金);
                // Example: assets 500, liabilities 200, foundation 100, reserve 50 gives 150; a
                // result of 0 or below stops Calculate after section 1.
                Money合計 = Money資産 - Money負債 - Money基本金 - Money積立金;
            }
        }

        /// <summary>
        /// 社会福祉法に基づく事業に活用している不動産等　計算マネージャー
        /// </summary>
        private class CalculateManagerUsedProperty : CalculateManagerBase
        {
            /// <summary>
            /// Source of Money積立金, which this section deducts exactly as section 1 does.
            /// </summary>
            private readonly CalculateManagerUsableProperty m_CalcManagerUsableProperty;
            /// <summary>
            /// Taken from a Foundation edit's AcquisitionPrice; with several such edits the last
            /// one in the list wins.
            /// </summary>
            private readonly decimal m_Money対応基本金;
            /// <summary>
            /// Keys of INV rows added into Money貸借対照表価額.
            /// </summary>
            private readonly HashSet<PTuple<InventoryEditType, int, int>> m_TargetKeys控除対象;
            /// <summary>
            /// Keys of INV rows added into Money対応負債.
            /// </summary>
            private readonly HashSet<PTuple<InventoryEditType, int, int>> m_TargetKeys対応負債;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerUsedProperty(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IReadOnlyList<BEInventoryEdit> inventoryEditList, IReadOnlyDictionary<int, BEKmk> kmkDict, IReadOnlyDictionary<int, BEHojo> hojoDict, CalculateManagerUsableProperty calcManagerUsableProperty)
                : base(financialStatementsDict, kmkDict, hojoDict)
            {
                m_CalcManagerUsableProperty = calcManagerUsableProperty;
                m_TargetKeys控除対象 = new HashSet<PTuple<InventoryEditType, int, int>>();
                m_TargetKeys対応負債 = new HashSet<PTuple<InventoryEditType, int, int>>();
                // Only edits marked EnhancementTargetMode.Target contribute keys; Foundation edits
                // supply the amount whatever their mode.
                foreach (var inventoryEdit in inventoryEditList)
                {
                    switch (inventoryEdit.Type)
                    {
                        case InventoryEditType.Foundation:
                            m_Money対応基本金 = inventoryEdit.AcquisitionPrice;
                            break;

                        case InventoryEditType.CashCalculation:
                            if (inventoryEdit.IsEnhancementTarget == EnhancementTargetMode.Target)
                            {
                                m_TargetKeys控除対象.Add(CreateInventoryEditKey(inventoryEdit));
                            }
                            break;

                        case InventoryEditType.Kmk:
                            if (inventoryEdit.IsEnhancementTarget == EnhancementTargetMode.Target)
                            {
                                // Runs inside the constructor body, after the base constructor has
                                // set the master dictionaries that GetKmk reads.
                                var kmk = GetKmk(inventoryEdit.InsertPositionKmkId, inventoryEdit.InsertPositionHojoId);
                                if (kmk != null)
                                {
                                    // The account's attribute group sorts the edit into assets or
                                    // liabilities; an account in neither group, or one that cannot
                                    // be resolved, contributes nothing.
                                    if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産))
                                    {
                                        m_TargetKeys控除対象.Add(CreateInventoryEditKey(inventoryEdit));
                                    }
                                    else if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_負債))
                                    {
                                        m_TargetKeys対応負債.Add(CreateInventoryEditKey(inventoryEdit));
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                // Without the usable-property manager nothing is computed and every amount stays
                // 0.
                if (m_CalcManagerUsableProperty == null)
                {
                    return;
                }

                // Reset before summing so a repeated call does not add onto a previous result; INV
                // rows contribute their Money3 column.
                Money貸借対照表価額 = 0;
                GetCalcTargetList(NpcPaperType.INV, m_TargetKeys控除対象)
                    .ForEach(target =>
                    {
                        Money貸借対照表価額 += GetMoney(target);
                    });

                Money対応基本金 = m_Money対応基本金;
                // Copied, not recomputed, so this section deducts the same reserve as section 1.
                Money積立金 = m_CalcManagerUsableProperty.Money積立金;

                Money対応負債 = 0;
                GetCalcTargetList(NpcPaperType.INV, m_TargetKeys対応負債)
                    .ForEach(target =>
                    {
                        Money対応負債 += GetMoney(target);
                    });

                // Example: 300 - 100 - 50 - 20 = 130; a negative result is clamped to 0, so this
                // section never adds to the balance.
                Money合計 = Money貸借対照表価額 - Money対応基本金 - Money対応負債 - Money積立金;
                if (Money合計 < 0)
                {
                    Money合計 = 0;
                }
            }

            public decimal Money貸借対照表価額 { get; private set; }
            public decimal Money対応負債 { get; private set; }
            public decimal Money対応基本金 { get; private set; }
            public decimal Money積立金 { get; private set; }
            public decimal Money合計 { get; private set; }
        }

        /// <summary>
        /// 再取得に必要な財産　計算マネージャー
        /// </summary>
        private class CalculateManagerRepossessionProperty : CalculateManagerBase
        {
            /// <summary>
            /// Names the three INV columns: Money1 is the acquisition price, Money2 accumulated
            /// depreciation, Money3 the balance-sheet value.
            /// </summary>
            private enum MoneyTypeINV
            {
                取得価額 = 0,
                減価償却累計額 = 1,
                貸借対照表価額 = 2
            }

            /// <summary>
            /// Account attribute link numbers that mark a row as a building; such rows feed
            /// rebuilding and repair costs, never the renewal costs.
            /// </summary>
            private static readonly HashSet<int> BuildingAttributeHashSet =
                new HashSet<int>
                {
                    120100, // 建物_建物
                    120200, // 建物_建物付属設備
                    121100, // 構築物_構築物
                    121300, // 構築物_舗装路面
                };

            /// <summary>
            /// Built through CreateInventoryEditDict, so the first edit per key wins and only the
            /// three usable edit types are present.
            /// </summary>
            private readonly Dictionary<PTuple<InventoryEditType, int, int>, BEInventoryEdit> m_InventoryEditDict;
            private readonly BEComp m_Comp;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerRepossessionProperty(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IReadOnlyList<BEInventoryEdit> inventoryEditList, IReadOnlyDictionary<int, BEKmk> kmkDict, IReadOnlyDictionary<int, BEHojo> hojoDict, BEComp comp)
                : base(financialStatementsDict, kmkDict, hojoDict)
            {
                m_InventoryEditDict = CreateInventoryEditDict(inventoryEditList);
                m_Comp = comp;
            }

            public decimal Money建替費用 { get; private set; }
            public decimal Money修繕費用 { get; private set; }
            public decimal Money更新費用 { get; private set; }
            public decimal Money合計 { get; private set; }
            /// <summary>
            /// Refilled on every CalcMoney; it stays empty when there is no INV statement.
            /// </summary>
            public List<BEFinancialStatements> ErrorFinancialStatementsList { get; } =
                new List<BEFinancialStatements>();

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                // Without an INV statement every amount stays 0.
                if (!m_FinancialStatementsDict.TryGetValue(NpcPaperType.INV, out List<BEFinancialStatements> targetListINV))
                {
                    return;
                }

                // 財産目録の合計行は除き、集計で表示していない科目は取得
                var bottomRowList = EnhancementBalanceTool.GetBottomRowList(targetListINV, m_KmkDict, m_HojoDict);

                // Filled by the building scan, then copied into the public list after Clear, so
                // repeated calls do not accumulate entries.
                var errorTargetList = new List<BEFinancialStatements>();
                // 対象の「建物」を取得して、建物の計算用マネージャーを作成する
                var calcManagerBuildingList = CreateBuildingCalcManagerList(bottomRowList, errorTargetList);
                calcManagerBuildingList.ForEach(calcManager => calcManager.CalcMoney());
                ErrorFinancialStatementsList.Clear();
                ErrorFinancialStatementsList.AddRange(errorTargetList);

                // Each sum is reset before adding, so CalcMoney can be called again safely.
                Money建替費用 = 0;
                calcManagerBuildingList.ForEach(calcManager =>
                {
                    Money建替費用 += calcManager.Money建替費用;
                });

                Money修繕費用 = 0;
                calcManagerBuildingList.ForEach(calcManager =>
                {
                    Money修繕費用 += calcManager.Money修繕費用;
                });

                // 対象の「建物以外の固定資産」を取得して、固定資産の計算用マネージャを作成する
                var calcManagerList = CreateFixedAssetsCalcManagerList(bottomRowList);
                // Non-building fixed assets contribute their accumulated depreciation as the
                // renewal cost.
                calcManagerList.ForEach(calcManager => calcManager.CalcMoney());

                Money更新費用 = 0;
                calcManagerList.ForEach(calcManager =>
                {
                    Money更新費用 += calcManager.Money減価償却累計額;
                });

                // This total is compared with the working capital in IsSpecialCase and deducted
                // from the balance only when the special case does not apply.
                Money合計 = Money建替費用 + Money修繕費用 + Money更新費用;
            }

            /// <summary>
            /// 建物の計算用マネージャーのリストを作成
            /// </summary>
            private List<BuildingCalcManager> CreateBuildingCalcManagerList(List<BEFinancialStatements> targetListINV, List<BEFinancialStatements> errorTargetList)
            {
                // A row becomes a building only if it is an account row, its account is in
                // BuildingAttributeHashSet, a usable edit matches its key, and that edit is marked
                // Target.
                var calcManagerList = new List<BuildingCalcManager>();
                targetListINV.ForEach(target =>
                {
                    // 科目行以外は対象外
                    if (!FinancialStatementsTool.IsKmkItem(target.DisplayItemType))
                    {
                        return;
                    }

                    // 科目ツリーから「建物」を抽出
                    if (!m_KmkDict.TryGetValue(target.KmkId, out BEKmk kmk))
                    {
                        // The account is looked up by the row's KmkId even for hojo rows; the edit
                        // lookup below still uses the hojo key.
                        return;
                    }

                    if (!IsBuilding(kmk))
                    {
                        return;
                    }

                    // 科目編集ツリーから「建物」を抽出
                    if (!m_InventoryEditDict.TryGetValue(CreateInventoryEditKey(target), out BEInventoryEdit inventoryEdit))
                    {
                        return;
                    }

                    // 対象で無い場合、無視
                    if (inventoryEdit.IsEnhancementTarget != EnhancementTargetMode.Target)
                    {
                        return;
                    }

                    // A missing acquisition date puts the row into the error list and leaves it
                    // out of the costs.
                    var acquisitionDateStr = target.GetItemName(FinancialStatementsItemNameType.AcquisitionDate);
                    if (string.IsNullOrEmpty(acquisitionDateStr))
                    {
                        errorTargetList.Add(target);
                        return;
                    }
                    var acquisitionYear = EnhancementBalanceTool.ConvertToYear(acquisitionDateStr);
                    // A negative year from ConvertToYear is treated as unparseable and also
                    // reported as an error.
                    if (acquisitionYear < 0)
                    {
                        errorTargetList.Add(target);
                        return;
                    }
                    var deflators = EnhancementBalanceConfig.GetDeflators(m_Comp, acquisitionYear);
                    // A negative deflator drops the row from the costs without adding it to the
                    // error list.
                    if (deflators < 0)
                    {
                        return;
                    }

                    // 建物の計算
                    var calcManager = new BuildingCalcManager(target, inventoryEdit, m_Comp, deflators);
                    // Only rows that pass every check get a manager; its amounts are computed
                    // later by the caller's CalcMoney loop.
                    calcManagerList.Add(calcManager);
                });

                return calcManagerList;
            }

            /// <summary>
            /// A null account is never a building, so callers need no separate null check.
            /// </summary>
            private static bool IsBuilding(BEKmk kmk)
            {
                if (kmk == null)
                {
                    return false;
                }

                return BuildingAttributeHashSet.Contains(kmk.KmkAttributeLinkNumber);
            }

            /// <summary>
            /// 固定資産で建物を除いた計算用マネージャーのリストを作成
            /// </summary>
            private List<FixedAssetsCalcManager> CreateFixedAssetsCalcManagerList(List<BEFinancialStatements> targetListINV)
            {
                // Same filter as for buildings, plus the row must have a nonzero
                // accumulated-depreciation column and must not be a building, so no row counts in
                // both sums.
                var calcManagerList = new List<FixedAssetsCalcManager>();
                targetListINV.ForEach(target =>
                {
                    // 科目行以外は対象外
                    if (!FinancialStatementsTool.IsKmkItem(target.DisplayItemType))
                    {
                        return;
                    }

                    // 減価償却累計額が０の場合は対象外
                    if (!HasMoney(target, MoneyTypeINV.減価償却累計額)
                        || GetMoney(target, MoneyTypeINV.減価償却累計額) == 0)
                    {
                        // A row whose depreciation column is unset or 0 is skipped before any
                        // lookup.
                        return;
                    }

                    // 科目ツリーから固定資産を抽出（建物は除く）
                    if (!m_KmkDict.TryGetValue(target.KmkId, out BEKmk kmk))
                    {
                        return;
                    }

                    // Fixed-asset group membership is checked on the account; buildings are
                    // excluded because they are costed separately.
                    if (!IsFixedAssets(kmk) || IsBuilding(kmk))
                    {
                        return;
                    }

                    // 科目編集ツリーから抽出
                    if (!m_InventoryEditDict.TryGetValue(CreateInventoryEditKey(target), out BEInventoryEdit inventoryEdit))
                    {
                        return;
                    }

                    // 対象で無い場合、無視
                    if (inventoryEdit.IsEnhancementTarget != EnhancementTargetMode.Target)
                    {
                        return;
                    }

                    // 建物以外の計算
                    var fixedSssetsCalcManager = new FixedAssetsCalcManager(target);
                    calcManagerList.Add(fixedSssetsCalcManager);
                });

                return calcManagerList;
            }

            private static bool IsFixedAssets(BEKmk kmk)
            {
                if (kmk == null)
                {
                    return false;
                }

                return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産);
            }

            /// <summary>
            /// Reports whether the chosen INV column holds a value; a null row reports none.
            /// </summary>
            private static bool HasMoney(BEFinancialStatements financialStatements, MoneyTypeINV type)
            {
                if (financialStatements == null)
                {
                    return false;
                }

                switch (type)
                {
                    case MoneyTypeINV.取得価額:
                        return financialStatements.HasMoney1;

                    case MoneyTypeINV.減価償却累計額:
                        return financialStatements.HasMoney2;

                    case MoneyTypeINV.貸借対照表価額:
                        return financialStatements.HasMoney3;

                    default:
                        throw new TormetoException("想定していない金額列タイプが指定されました。");
                }
            }

            /// <summary>
            /// Unlike the base GetMoney, which always reads Money3 for INV rows, this overload
            /// selects the column by MoneyTypeINV.
            /// </summary>
            private static decimal GetMoney(BEFinancialStatements financialStatements, MoneyTypeINV type)
            {
                // An unset column returns 0, so a missing acquisition price or depreciation yields
                // zero costs downstream.
                if (financialStatements == null || !HasMoney(financialStatements, type))
                {
                    return 0;
                }

                switch (type)
                {
                    case MoneyTypeINV.取得価額:
                        return financialStatements.Money1;

                    case MoneyTypeINV.減価償却累計額:
                        return financialStatements.Money2;

                    case MoneyTypeINV.貸借対照表価額:
                        return financialStatements.Money3;

                    default:
                        throw new TormetoException("想定していない金額列タイプが指定されました。");
                }
            }

            /// <summary>
            /// 建物計算用マネージャー
            /// </summary>
            private class BuildingCalcManager
            {
                /// <summary>
                /// The INV row of one building and its matching edit, which supplies floor space,
                /// own resources and repair costs.
                /// </summary>
                private readonly BEFinancialStatements m_FinancialStatements;
                private readonly BEInventoryEdit m_InventoryEdit;
                private readonly BEComp m_Comp;
                /// <summary>
                /// Deflator for the acquisition year, already checked to be non-negative when the
                /// manager was created.
                /// </summary>
                private readonly decimal m_Deflators;

                public BuildingCalcManager(BEFinancialStatements financialStatements, BEInventoryEdit inventoryEdit, BEComp comp, decimal deflators)
                {
                    m_FinancialStatements = financialStatements;
                    m_InventoryEdit = inventoryEdit;
                    m_Comp = comp;
                    m_Deflators = deflators;
                }

                public BEFinancialStatements FinancialStatements => m_FinancialStatements;
                public decimal Money建替費用 { get; private set; }
                public decimal Money修繕費用 { get; private set; }
                /// <summary>
                /// These wrappers fall back to 0 or false when no edit is present, so the formulas
                /// below never dereference null.
                /// </summary>
                private decimal TotalFloorSpace => m_InventoryEdit?.TotalFloorSpace ?? 0;
                private decimal OwnResources => m_InventoryEdit?.OwnResources ?? 0;
                private decimal RepairCosts => m_InventoryEdit?.RepairCosts ?? 0;
                private bool UseRepairCosts => m_InventoryEdit?.UseRepairCosts ?? false;

                /// <summary>
                /// 金額を計算
                /// </summary>
                public void CalcMoney()
                {
                    // Rebuilding is computed before repair; the two calculations are independent
                    // and share no state.
                    CalcMoney建替費用();
                    CalcMoney修繕費用();
                }
                
                /// <summary>
                /// 建替費用を計算
                /// </summary>
                private void CalcMoney建替費用()
                {
                    var accumulatedDepreciation = GetMoney(FinancialStatements, MoneyTypeINV.減価償却累計額);
                    var acquisitionPrice = GetMoney(FinancialStatements, MoneyTypeINV.取得価額);
                    decimal rebuildingUnitPice;
                    // The per-area cost ratio needs both a price and a floor space; if either is 0
                    // the ratio is 0 and the deflator alone applies.
                    if (acquisitionPrice != 0 && TotalFloorSpace != 0)
                    {
                        // Configured build cost divided by acquisition price per unit of floor
                        // space. Example with a configured cost of 250,000, a price of 100,000,000
                        // and floor space 500: 250,000 / 200,000 = 1.25, then rounded to three
                        // places.
                        rebuildingUnitPice = EnhancementBalanceConfig.GetBuildCosts(m_Comp) / (acquisitionPrice / TotalFloorSpace);
                        rebuildingUnitPice = Tool.Round(rebuildingUnitPice, 3, FractionRoundType.Roundoff);
                    }
                    else
                    {
                        rebuildingUnitPice = 0m;
                    }

                    // Takes the larger of the deflator and the cost ratio; with deflator 1.1 and
                    // ratio 1.25 the multiplier is 1.25.
                    var rebuildingMbp = m_Deflators >= rebuildingUnitPice ? m_Deflators : rebuildingUnitPice;
                    
                    decimal ownResourcesRatio;
                    // The own-resources share is defined only for a nonzero price; otherwise it is
                    // 0 and the configured ratio applies.
                    if (acquisitionPrice != 0)
                    {
                        // Example: own resources 30,000,000 over a price of 100,000,000 gives
                        // 0.300 after rounding to three places.
                        ownResourcesRatio = OwnResources / acquisitionPrice;
                        ownResourcesRatio = Tool.Round(ownResourcesRatio, 3, FractionRoundType.Roundoff);
                    }
                    else
                    {
                        ownResourcesRatio = 0m;
                    }

                    // The configured ratio acts as a floor: the larger of it and the actual share
                    // is used.
                    var configOwnResourcesRatio = EnhancementBalanceConfig.GetOwnResourcesRatio(m_Comp);
                    var mbp = configOwnResourcesRatio >= ownResourcesRatio ? configOwnResourcesRatio : ownResourcesRatio;
                    
                    // Example: depreciation 40,000,000 × 1.25 × 0.3 = 15,000,000, rounded down to
                    // whole units.
                    Money建替費用 = Tool.RoundDown(accumulatedDepreciation * rebuildingMbp * mbp, 0);
                }

                /// <summary>
                /// 修繕費用を計算
                /// </summary>
                private void CalcMoney修繕費用()
                {
                    var accumulatedDepreciation = GetMoney(FinancialStatements, MoneyTypeINV.減価償却累計額);

                    // 修繕工事
                    if (UseRepairCosts)
                    {
                        // With recorded repair work, the configured share of depreciation minus
                        // RepairCosts is used, clamped at 0. Example: 40,000,000 × ratio 0.3 −
                        // 5,000,000 = 7,000,000.
                        Money修繕費用 = Tool.RoundDown(accumulatedDepreciation * EnhancementBalanceConfig.GetRepairCostsRatio(m_Comp) - RepairCosts, 0);
                        if (Money修繕費用 < 0)
                        {
                            Money修繕費用 = 0;
                        }
                    }
                    // 修繕工事なし
                    else
                    {
                        // Without recorded repair work, the cost is scaled by the remaining-value
                        // share: balance / (balance + depreciation).
                        var balanceSheet = GetMoney(FinancialStatements, MoneyTypeINV.貸借対照表価額);
                        // Example: balance 60,000,000, depreciation 40,000,000, ratio 0.3 gives
                        // 40,000,000 × 0.3 × 0.6 = 7,200,000; when the denominator is 0 the result
                        // is 0.
                        Money修繕費用 = balanceSheet + accumulatedDepreciation != 0
                            ? Tool.RoundDown(accumulatedDepreciation * EnhancementBalanceConfig.GetRepairCostsRatio(m_Comp) * (balanceSheet / (balanceSheet + accumulatedDepreciation)), 0)
                            : 0;
                    }
                }
            }

            /// <summary>
            /// 建物以外の固定資産計算用マネージャー
            /// </summary>
            private class FixedAssetsCalcManager
            {
                /// <summary>
                /// Holds one non-building fixed-asset INV row; its only output is that row's
                /// accumulated depreciation.
                /// </summary>
                private readonly BEFinancialStatements m_FinancialStatements;

                /// <summary>
                /// 建物以外の固定資産計算クラス
                /// </summary>
                public FixedAssetsCalcManager(BEFinancialStatements financialStatements)
                {
                    m_FinancialStatements = financialStatements;
                }

                public BEFinancialStatements FinancialStatements => m_FinancialStatements;
                public decimal Money減価償却累計額 { get; private set; }

                /// <summary>
                /// 金額を計算
                /// </summary>
                public void CalcMoney()
                {
                    // Reads column Money2, which CreateFixedAssetsCalcManagerList already required
                    // to be set and nonzero.
                    Money減価償却累計額 = GetMoney(FinancialStatements, MoneyTypeINV.減価償却累計額);
                }
            }
        }

        /// <summary>
        /// 必要な運転資金　計算マネージャー
        /// </summary>
        private class CalculateManagerWorkingCapital : CalculateManagerBase
        {
            /// <summary>
            /// Empty master dictionaries are passed because only the FIE statement is read and no
            /// accounts are resolved.
            /// </summary>
            public CalculateManagerWorkingCapital(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict)
                : base(financialStatementsDict, new Dictionary<int, BEKmk>(),
                      new Dictionary<int, BEHojo>())
            {
            }

            public decimal Money事業活動支出 { get; private set; }
            public decimal Money事業活動支出3月分 { get; private set; }

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                // Without an FIE statement, or without the F0205 calculation row, both amounts
                // stay 0.
                if (!m_FinancialStatementsDict.TryGetValue(NpcPaperType.FIE, out List<BEFinancialStatements> targetListFie))
                {
                    return;
                }

                // Only the first calculation row with item code F0205 is used; for FIE, GetMoney
                // reads column Money2.
                var target = targetListFie.Find(target_ => FinancialStatementsTool.IsCalculationItem(target_.DisplayItemType) && target_.ItemCode == "F0205");
                if (target == null)
                {
                    return;
                }

                Money事業活動支出 = GetMoney(target);
                // Three months of twelve is a quarter: 1,000,003 / 4 = 250,000.75, rounded down to
                // 250,000.
                Money事業活動支出3月分 = Tool.RoundDown(Money事業活動支出 / 4, 0);
            }
        }

        /// <summary>
        /// 社会福祉充実残額　計算マネージャー
        /// </summary>
        private class CalculateManagerEnhancementBalance : CalculateManagerBase
        {
            /// <summary>
            /// Shared with Calculate, which must have stored the four earlier managers before
            /// CalcMoney runs.
            /// </summary>
            private readonly CalculateManagerCollection m_CalcManagerCollection;
            private readonly IEnumerable<BEInventoryEdit> m_InventoryEdits;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerEnhancementBalance(CalculateManagerCollection calcManagerCollection, IEnumerable<BEInventoryEdit> inventoryEdits)
                : base(null, null, null)
            {
                m_CalcManagerCollection = calcManagerCollection;
                m_InventoryEdits = inventoryEdits;
            }

            public decimal Money社会福祉充実残額 { get; private set; }

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                // Any missing earlier manager leaves Money社会福祉充実残額 at 0.
                var calcManagerUsableProperty = m_CalcManagerCollection.UsableProperty;
                if (calcManagerUsableProperty == null)
                {
                    return;
                }

                var calcManagerUsedProperty = m_CalcManagerCollection.UsedRealProperty;
                if (calcManagerUsedProperty == null)
                {
                    return;
                }

                var calcManagerRepossessionProperty = m_CalcManagerCollection.RepossessionProperty;
                if (calcManagerRepossessionProperty == null)
                {
                    return;
                }

                var calcManagerWorkingCapital = m_CalcManagerCollection.WorkingCapital;
                if (calcManagerWorkingCapital == null)
                {
                    return;
                }

                decimal money;
                // The special case swaps the deduction: the full annual outflow replaces the
                // repossession total plus the quarter outflow, and by its own condition it is the
                // larger of the two.
                if (IsSpecialCase(calcManagerRepossessionProperty, calcManagerWorkingCapital, m_InventoryEdits))
                {
                    // Example: usable 50,000,000, used 10,000,000, annual 10,000,000 gives
                    // 30,000,000.
                    money = calcManagerUsableProperty.Money合計
                            - (calcManagerUsedProperty.Money合計 + calcManagerWorkingCapital.Money事業活動支出);
                }
                else
                {
                    // Example: 50,000,000 − (10,000,000 + 5,000,000 + 2,500,000) = 32,500,000.
                    money = calcManagerUsableProperty.Money合計
                            - (calcManagerUsedProperty.Money合計 + calcManagerRepossessionProperty.Money合計 + calcManagerWorkingCapital.Money事業活動支出3月分);
                }

                // Rounded down to a whole multiple of 10,000: 32,512,345 / 10,000 = 3,251.2345,
                // rounded down to 3,251, gives 32,510,000.
                Money社会福祉充実残額 = Tool.RoundDown(money / 10000, 0) * 10000;
            }
        }

        /// <summary>
        /// 現況報告書に記載する「社会福祉充実残額」　計算マネージャー
        /// </summary>
        private class CalculateManagerStatusReport : CalculateManagerBase
        {
            private readonly CalculateManagerEnhancementBalance m_CalcManagerEnhancementBalance;
            /// <summary>
            /// Keys of INV rows marked for the status report; their sum is subtracted from the
            /// balance.
            /// </summary>
            private readonly HashSet<PTuple<InventoryEditType, int, int>> m_TargetKeys控除対象;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculateManagerStatusReport(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IReadOnlyList<BEInventoryEdit> inventoryEditList, IReadOnlyDictionary<int, BEKmk> kmkDict, IReadOnlyDictionary<int, BEHojo> hojoDict, CalculateManagerEnhancementBalance calcManagerEnhancementBalance)
                : base(financialStatementsDict, kmkDict, hojoDict)
            {
                m_CalcManagerEnhancementBalance = calcManagerEnhancementBalance;
                // Only edits with EnhancementTargetMode.StatusReport contribute, so these rows
                // differ from those flagged Target for section 2.
                m_TargetKeys控除対象 = new HashSet<PTuple<InventoryEditType, int, int>>();
                foreach (var inventoryEdit in inventoryEditList)
                {
                    switch (inventoryEdit.Type)
                    {
                        case InventoryEditType.Kmk:
                            if (inventoryEdit.IsEnhancementTarget == EnhancementTargetMode.StatusReport)
                            {
                                // Any account that resolves qualifies, unlike section 2, which
                                // also checks for the asset or liability group.
                                var kmk = GetKmk(inventoryEdit.InsertPositionKmkId, inventoryEdit.InsertPositionHojoId);
                                if (kmk != null)
                                {
                                    m_TargetKeys控除対象.Add(CreateInventoryEditKey(inventoryEdit));
                                }
                            }
                            break;

                        case InventoryEditType.CashCalculation:
                            if (inventoryEdit.IsEnhancementTarget == EnhancementTargetMode.StatusReport)
                            {
                                m_TargetKeys控除対象.Add(CreateInventoryEditKey(inventoryEdit));
                            }
                            break;
                    }
                }
            }

            public decimal Money社会福祉充実計画用財産 { get; private set; }
            public decimal Money社会福祉充実残額_現況報告書 { get; private set; }

            /// <summary>
            /// 金額を計算
            /// </summary>
            public override void CalcMoney()
            {
                // Sums the INV column Money3 of matching bottom rows; no matching rows gives 0.
                Money社会福祉充実計画用財産 = GetCalcTargetList(NpcPaperType.INV, m_TargetKeys控除対象).Sum(target => GetMoney(target));
                // Not rounded, and it can go below zero. Example: 32,510,000 − 2,000,000 =
                // 30,510,000.
                Money社会福祉充実残額_現況報告書 = m_CalcManagerEnhancementBalance.Money社会福祉充実残額 - Money社会福祉充実計画用財産;
            }
        }

        /// <summary>
        /// 社会福祉充実残額　各項目情報クラス
        /// </summary>
        private class EnhancementBalanceInfo
        {
            /// <summary>
            /// An immutable label and row-type pair, copied into every row created from it.
            /// </summary>
            private readonly string m_ItemName;
            private readonly DataType m_DataType;

            public EnhancementBalanceInfo(DataType dataType, string itemName)
            {
                m_ItemName = itemName;
                m_DataType = dataType;
            }

            public string ItemName => m_ItemName;

            public DataType DataType => m_DataType;
        }
        #endregion

        #region 定数定義
        /// <summary>
        /// One static EnhancementBalanceInfo per display row, grouped by section; the section
        /// builders select from these.
        /// </summary>
        private static class EnhancementBalanceItems
        {
            public static class UsableProperty
            {
                /// <summary>
                /// HeadLine rows label each section and never receive an amount.
                /// </summary>
                public static readonly EnhancementBalanceInfo 活用可能な財産
                    = new EnhancementBalanceInfo(DataType.HeadLine, "１．活用可能な財産");
                public static readonly EnhancementBalanceInfo 資産
                    = new EnhancementBalanceInfo(DataType.Normal, "資産 (a)");
                public static readonly EnhancementBalanceInfo 負債
                    = new EnhancementBalanceInfo(DataType.Normal, "負債 (b)");
                public static readonly EnhancementBalanceInfo 基本金
                    = new EnhancementBalanceInfo(DataType.Normal, "基本金 (c)");
                public static readonly EnhancementBalanceInfo 国庫補助金等特別積立金
                    = new EnhancementBalanceInfo(DataType.Normal, "国庫補助金等特別積立金 (d)");
                /// <summary>
                /// The label states the formula Money合計 applies in section 1.
                /// </summary>
                public static readonly EnhancementBalanceInfo 合計
                    = new EnhancementBalanceInfo(DataType.Total, "合計 (a - b - c - d)");
            }

            public static class UsedRealProperty
            {
                /// <summary>
                /// HeadLine for section 2; its total row below applies the same a - b - c - d
                /// pattern, here with a floor of 0.
                /// </summary>
                public static readonly EnhancementBalanceInfo 社会福祉等に基づく事業に活用している不動産等
                    = new EnhancementBalanceInfo(DataType.HeadLine, "２．社会福祉法に基づく事業に活用している不動産等");
                public static readonly EnhancementBalanceInfo 財産目録における貸借対照表価額
                    = new EnhancementBalanceInfo(DataType.Normal, "財産目録における貸借対照表価額 (a)");
                public static readonly EnhancementBalanceInfo 対応負債
                    = new EnhancementBalanceInfo(DataType.Normal, "対応負債 (b)");
                public static readonly EnhancementBalanceInfo 対応基本金
                    = new EnhancementBalanceInfo(DataType.Normal, "対応基本金 (c)");
                public static readonly EnhancementBalanceInfo 国庫補助金等特別積立金
                    = new EnhancementBalanceInfo(DataType.Normal, "国庫補助金等特別積立金 (d)");
                public static readonly EnhancementBalanceInfo 合計
                    = new EnhancementBalanceInfo(DataType.Total, "合計 (a - b - c - d)");
            }

            public static class RepossessionProperty
            {
                /// <summary>
                /// HeadLine for section 3; only its total row is disabled in the special case.
                /// </summary>
                public static readonly EnhancementBalanceInfo 再取得に必要な財産
                    = new EnhancementBalanceInfo(DataType.HeadLine, "３．再取得に必要な財産");
                public static readonly EnhancementBalanceInfo 将来の建替費用
                    = new EnhancementBalanceInfo(DataType.Normal, "将来の建替費用");
                public static readonly EnhancementBalanceInfo 大規模修繕に必要な費用
                    = new EnhancementBalanceInfo(DataType.Normal, "大規模修繕に必要な費用");
                public static readonly EnhancementBalanceInfo 設備車輌等の更新に必要な費用
                    = new EnhancementBalanceInfo(DataType.Normal, "設備・車輌等の更新に必要な費用");
                public static readonly EnhancementBalanceInfo 合計
                    = new EnhancementBalanceInfo(DataType.Total, "合計");
            }

            public static class WorkingCapital
            {
                public static readonly EnhancementBalanceInfo 必要な運転資金
                    = new EnhancementBalanceInfo(DataType.HeadLine, "４．必要な運転資金");
                /// <summary>
                /// Three twelfths of the annual outflow, matching the division by 4 in the
                /// working-capital manager.
                /// </summary>
                public static readonly EnhancementBalanceInfo 年間事業活動支出３月分
                    = new EnhancementBalanceInfo(DataType.Normal, $"年間事業活動支出×３／１２");
            }

            public static class SpecialCase
            {
                public static readonly EnhancementBalanceInfo 計算の特例
                    = new EnhancementBalanceInfo(DataType.HeadLine, "５．計算の特例");
                /// <summary>
                /// Shows the full annual outflow, enabled only when the special case applies.
                /// </summary>
                public static readonly EnhancementBalanceInfo 年間事業支出
                    = new EnhancementBalanceInfo(DataType.Normal, "年間事業活動支出");
            }

            public static class EnhancementBalance
            {
                /// <summary>
                /// The only Calculation-typed row; it holds the balance rounded down to a multiple
                /// of 10,000.
                /// </summary>
                public static readonly EnhancementBalanceInfo 社会福祉充実残額
                    = new EnhancementBalanceInfo(DataType.Calculation, "６．社会福祉充実残額");
            }

            public static class StatusReport
            {
                public static readonly EnhancementBalanceInfo 社会福祉充実残額_現況報告書
                    = new EnhancementBalanceInfo(DataType.HeadLine, "７．現況報告書に記載する「社会福祉充実残額」");
                public static readonly EnhancementBalanceInfo 社会福祉充実計画用財産
                    = new EnhancementBalanceInfo(DataType.Normal, "社会福祉充実計画用財産");
                /// <summary>
                /// Typed Difference because it holds the balance minus the planned-property amount
                /// rather than a sum.
                /// </summary>
                public static readonly EnhancementBalanceInfo 合計
                    = new EnhancementBalanceInfo(DataType.Difference, "合計");
            }
        }
        #endregion
    }
}
