/*
 * Classifies financial statement display rows and maps product type and paper type to money column
 * layouts. It then uses these rules to turn a computed axis of layout rows into editable financial
 * statement rows or analysis sheet rows. GetEditFinancialStatements drives the main path: it
 * builds the axis, converts each axis entry into a row object, joins account and sub-account data,
 * runs product-specific adjustments, resets per-row edit data, and groups the rows by paper type.
 * IsKmkItem and IsCalculationItem decide which rows carry money columns, and GetMoneyColumnType
 * decides which of Money1 to Money3 are flagged present. The class keeps no state of its own, and
 * several helpers throw for a product type outside the three handled ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書マスタ関連機能を提供する静的クラスです。
    /// </summary>
    public static partial class FinancialStatementsTool
    {

        #region 表示アイテム判定

        /// <summary>
        /// 科目行の表示アイテムかどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <returns>科目行かどうか</returns>
        public static bool IsKmkItem(this FsDisplayItemType displayItemType)
        {
            // Four display item types count as account rows: plain account rows, the cash
            // calculation row and both deposit account rows. Every other type, including
            // calculation and line rows, returns false. As an extension method it can be called as
            // displayItemType.IsKmkItem().
            switch (displayItemType)
            {
                case FsDisplayItemType.Kmk:
                case FsDisplayItemType.CashCalculation:
                case FsDisplayItemType.DepositTopKmk:
                case FsDisplayItemType.DepositKmk:
                    return true;                    
                default:
                    return false;
            }
        }

        /// <summary>
        /// 合計行の表示アイテムかどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <returns>合計行かどうか</returns>
        public static bool IsCalculationItem(this FsDisplayItemType displayItemType)
        {
            // Three types count as total rows. CashCalculation is not among them; IsKmkItem treats
            // it as an account row instead, so for any value at most one of the two checks returns
            // true.
            switch (displayItemType)
            {
                case FsDisplayItemType.Calculation:
                case FsDisplayItemType.SubTotal:
                case FsDisplayItemType.CashDepositCalculation:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 罫線行の表示アイテムかどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <returns>罫線行かどうか</returns>
        public static bool IsLineItem(FsDisplayItemType displayItemType)
        {
            // Unlike the two checks above, this one is not an extension method. It accepts the
            // three ruled-line types only.
            switch (displayItemType)
            {
                case FsDisplayItemType.SingleLine:
                case FsDisplayItemType.DoubleLine:
                case FsDisplayItemType.DashLine:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 見出行の表示アイテムかどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <returns>見出行かどうか</returns>
        public static bool IsHeadLineItem(FsDisplayItemType displayItemType)
        {
            // Only HeadLine and Chapter count as heading rows.
            switch (displayItemType)
            {
                case FsDisplayItemType.HeadLine:
                case FsDisplayItemType.Chapter:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        /// <summary>
        /// 予備費かどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <param name="itemCode">アイテムコード</param>
        /// <param name="productType">製品種別</param>
        /// <returns>予備費かどうか</returns>
        public static bool IsYobihi(FsDisplayItemType displayItemType, string itemCode, NpcProductType productType)
        {
            // Only total rows can match, so any other type returns false before the product type
            // is examined. As a result, an unhandled product type throws only when the row is a
            // total row with a non-empty code.
            if (!IsCalculationItem(displayItemType)) return false;

            // A null or empty code returns false rather than reaching the product switch.
            if (string.IsNullOrEmpty(itemCode)) return false;

            // Each product type has exactly one matching item code, compared with ordinal string
            // equality. For example, a Calculation row with code F0803 under Koeki62 returns true,
            // while the same code under Koeki20 returns false.
            switch (productType)
            {
                case NpcProductType.Koeki20: return itemCode == "F0410";
                case NpcProductType.Koeki62: return itemCode == "F0803";
                case NpcProductType.Syafuku23: return itemCode == "F0213";
                default: throw new TormetoArgumentException("想定していない製品種別が指定されました。");
            }
        }

        /// <summary>
        /// 予備費振替かどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <param name="itemCode">アイテムコード</param>
        /// <param name="productType">製品種別</param>
        /// <returns>予備費振替かどうか</returns>
        public static bool IsYobihiFurikae(FsDisplayItemType displayItemType, string itemCode, NpcProductType productType)
        {
            // The guards run in the same order as in IsYobihi, so an unhandled product type throws
            // only for a total row with a non-empty code.
            if (!IsCalculationItem(displayItemType)) return false;

            if (String.IsNullOrEmpty(itemCode)) return false;

            // The accepted code for each product differs from the one IsYobihi accepts; for
            // example, Koeki20 accepts F0411 here but F0410 there.
            switch (productType)
            {
                case NpcProductType.Koeki20: return itemCode == "F0411";
                case NpcProductType.Koeki62: return itemCode == "F0804";
                case NpcProductType.Syafuku23: return itemCode == "F0214";
                default: throw new TormetoArgumentException("想定していない製品種別が指定されました。");
            }
        }

        /// <summary>
        /// 当期収支差額かどうか判定します。
        /// </summary>
        /// <param name="displayItemType">表示アイテム種別</param>
        /// <param name="itemCode">科目アイテムコード</param>
        /// <param name="productType">製品種別</param>
        /// <returns>当期収支差額かどうか</returns>
        public static bool IsTokiShushiSagaku(FsDisplayItemType displayItemType, string itemCode, NpcProductType productType)
        {
            // Only Koeki62 can match. Other product types return false without throwing, unlike
            // IsYobihi and IsYobihiFurikae.
            if (productType != NpcProductType.Koeki62) return false;

            if (!IsCalculationItem(displayItemType)) return false;

            // Either of the two codes matches. A null itemCode simply compares unequal and yields
            // false.
            return itemCode == "F0901" || itemCode == "F0905";
        }

        /// <summary>
        /// 減価償却累計額または減損損失累計額かどうか判定します。
        /// </summary>
        /// <param name="kmk">科目情報</param>
        /// <returns>減価償却累計額または減損損失累計額かどうか</returns>
        public static bool IsSyafukuRuikeigaku(this BEKmk kmk)
        {
            // Returns true when the account belongs to any of four attribute groups. The groups
            // are checked in turn and the first match ends the check.
            if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額)) return true;

            if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額)) return true;

            if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額)) return true;

            if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額)) return true;

            return false;
        }

        /// <summary>
        /// 最後の部分を無視する分析表タイプかどうか判定します。
        /// </summary>
        /// <param name="type">分析表タイプ</param>
        /// <param name="outputType">分析表出力タイプ</param>
        /// <param name="productType">製品種別</param>
        /// <returns>最後の部分を無視するかどうか</returns>
        public static bool IgnorePLEndPart(AnalysisSheetType type, AnalysisMgrBuOutputType outputType, NpcProductType productType)
        {
            // All three conditions must hold for a true result: the product is Syafuku23, the
            // sheet type is not InTran, and the output type is Bu. For example, Syafuku23 with
            // AnalysisSheet and Bu returns true, while the same call with any other output type
            // returns false.
            if (productType != NpcProductType.Syafuku23) return false;

            if (type == AnalysisSheetType.InTran) return false;

            if (outputType != AnalysisMgrBuOutputType.Bu) return false;

            return true;
        }

        /// <summary>
        /// Only the AnalysisSheet type returns true; every other sheet type, InTran included,
        /// returns false.
        /// </summary>
        public static bool DisplayINV(AnalysisSheetType type)
        {
            if (type == AnalysisSheetType.AnalysisSheet)
            {
                return true;
            }

            return false;
        }


        #region 内部実装

        /// <summary>
        /// Wraps FinancialStatementsAxis: it constructs the axis with all three layout lists and
        /// the collation, then returns what GetAxis produces. The NVF list may be null, which is
        /// how GetEditFinancialStatements calls it.
        /// </summary>
        internal static List<BEFinancialStatementsAxis> GetAxis_Internal(BEFinancialStatementsAxisCondition condition, List<BEKmkOutputLayout> outputLayoutList, List<BEKmkOutputLayout> outputLayoutListForINV, List<BEKmkOutputLayout> outputLayoutListForNVF, DatabaseCollationType collation)
        {
            FinancialStatementsAxis axis = new FinancialStatementsAxis(condition, outputLayoutList,outputLayoutListForINV,outputLayoutListForNVF, collation);
            return axis.GetAxis();
        }

        /// <summary>
        /// Builds row lists for editing the statement layout, passing no NVF layout list. Both
        /// branches return a dictionary keyed by paper type. Within each paper type the rows keep
        /// the axis order, because GroupBy preserves source order inside each group.
        /// </summary>
        public static IFinancialStatementsResult GetEditFinancialStatements(BEAccCondition beCondition,BEFinancialStatementsAxisCondition beAxisCondition, List<BEKmkOutputLayout> outputLayoutList,List<BEKmkOutputLayout> outputLayoutListINV, DatabaseCollationType collation)
        {
            var axisList = GetAxis_Internal(beAxisCondition, outputLayoutList, outputLayoutListINV, null,collation);

            // The AnalysisSheet flag selects the analysis sheet branch. That branch builds its
            // rows with a null condition, so no row receives an analysis item dictionary.
            if (beAxisCondition.Option.HasFlag(AxisOptionFlags.AnalysisSheet))
            {
                // 分析表


                var analysisSheetList = CreateAnalysisSheetList(axisList,null, beAxisCondition.Comp.ProductType);

                // Only Koeki62 removes the current-period balance row, and the returned list
                // replaces the original before any later step runs.
                if (beAxisCondition.Comp.ProductType == NpcProductType.Koeki62)
                {
                    // 公益法人会計では、当期収支差額を除外する
                    analysisSheetList = Remove当期収支差額(analysisSheetList,NpcProductType.Koeki62);
                }

                // Join receives the rows together with the condition's account and sub-account
                // lists before flags and merging run. Any Kmk and Hojo references left on the rows
                // are cleared again at the end by ClearAnalysisSheetForEdit.
                BEFinancialStatementsBase.Join<BEAnalysisSheet, BEHojo>(analysisSheetList,beAxisCondition.KmkList,beAxisCondition.HojoList);

                // SetLineFlags runs before MergeLine in both branches, and the same order is kept
                // there.
                SetLineFlags(analysisSheetList, beAxisCondition.Comp.ProductType);



                MergeLine(analysisSheetList);


                // SetPrefix is called only in the analysis sheet branch. It takes the IsKmkNo
                // option from the general condition, which is the only use of beCondition in this
                // method.
                SetPrefix(analysisSheetList, beCondition.OtherCondition.IsKmkNo);


                // The reset runs last so that none of the earlier steps see rows whose account,
                // sub-account and bracket have already been cleared.
                ClearAnalysisSheetForEdit(analysisSheetList);

                // Rows are grouped by PaperType. A paper type with no rows gets no key in the
                // dictionary.
                return new BIAnalysisSheetResult
                {
                    AnalysisSheetDict = analysisSheetList.GroupBy(target => target.PaperType).ToDictionary(group => group.Key, group => group.ToList())
                };
            }
            else
            {
                // 内訳
                var fsList = CreateFinancialStatementsList(axisList, true, beAxisCondition.Comp.ProductType);

                // The statement rows were built with setAcquisitionPrice true, so inventory-type
                // rows already hold their acquisition price in Money1 when Join runs.
                BEFinancialStatementsBase.Join<BEFinancialStatements, BEHojo>(fsList,beAxisCondition.KmkList,beAxisCondition.HojoList);

                // MergeKmkItem returns a list that replaces fsList, and every following step works
                // on that returned list.
                fsList = MergeKmkItem(fsList, beAxisCondition.KmkList, beAxisCondition.Comp.ProductType);

                // MoveMoney is given null as its second argument in this path.
                MoveMoney(fsList, null, beAxisCondition.Comp.ProductType);
                
                SetLineFlags(fsList, beAxisCondition.Comp.ProductType);



                // InsertLine runs only for Koeki62, after the flags are set and before merging.
                // The list it returns replaces fsList.
                if (beAxisCondition.Comp.ProductType == NpcProductType.Koeki62)
                {
                    fsList = InsertLine(fsList, beAxisCondition.Comp.ProductType);
                }


                // Merging runs after any Koeki62 inserted lines, so those lines take part in it.
                MergeLine(fsList);


                // The product type decides whether Money1 survives on INV rows; see
                // ClearFinancialStatementsForEdit.
                ClearFinancialStatementsForEdit(fsList, beAxisCondition.Comp.ProductType);

                return new BIFinancialStatementsResult
                {
                    FinancialStatementsDict = fsList.GroupBy(target => target.PaperType).ToDictionary(group => group.Key, group => group.ToList())
                };
            }
        }


        /// <summary>
        /// 決算書データ情報一括更新用の最終編集情報を削除します。
        /// </summary>
        /// <param name="financialStatementsList">
        /// <para>決算書の構成要素情報を表す</para>
        /// <para>決算書情報のリスト</para>
        /// </param>
        /// <param name="productType">製品種別</param>
        private static void ClearFinancialStatementsForEdit(List<BEFinancialStatements> financialStatementsList, NpcProductType productType)
        {
            // For products other than Syafuku23, every row loses its account, sub-account, bracket
            // setting and all three money values and their presence flags.
            if (productType != NpcProductType.Syafuku23)
            {


                financialStatementsList.ForEach(target => {
                    target.Kmk = null;
                    target.Hojo = null;
                    target.MoneyColumnBracket = MoneyColumnBracket.None;
                    target.Money1 = decimal.Zero;
                    target.Money2 = decimal.Zero;
                    target.Money3 = decimal.Zero;
                    target.HasMoney1 = false;
                    target.HasMoney2 = false;
                    target.HasMoney3 = false;

                    if (target.PaperType != NpcPaperType.INV)
                    {
                        target.Money1 = decimal.Zero;
                        target.HasMoney1 = false;
                    }

                });
            }
            else
            {
                // For Syafuku23, Money1 and HasMoney1 are kept on INV rows and reset on every
                // other row. Under this product INV rows use the Inventory column type, where
                // CreateFinancialStatementsList stores the acquisition price in Money1.
                financialStatementsList.ForEach(target => {
                    target.Kmk = null;
                    target.Hojo = null;
                    target.MoneyColumnBracket = MoneyColumnBracket.None;
                    target.Money2 = decimal.Zero;
                    target.Money3 = decimal.Zero;
                    target.HasMoney2 = false;
                    target.HasMoney3 = false;

                    if (target.PaperType != NpcPaperType.INV)
                    {
                        target.Money1 = decimal.Zero;
                        target.HasMoney1 = false;
                    }
                });

            }
        }

        /// <summary>
        /// 分析表単位データ情報一括更新用の最終編集情報を削除します。
        /// </summary>
        /// <param name="analysisSheetList">
        /// <para>分析表の構成要素情報を表す</para>
        /// <para>分析表情報のリスト</para>
        /// </param>
        private static void ClearAnalysisSheetForEdit(List<BEAnalysisSheet> analysisSheetList)
        {
            // Only the account, the sub-account and the bracket setting are reset; analysis sheet
            // rows keep all other values.
            analysisSheetList.ForEach(target => {
                target.Kmk = null;
                target.Hojo = null;
                target.MoneyColumnBracket = MoneyColumnBracket.None;
            });
        }

        /// <summary>
        /// 決算書行DataTable用のリストを作成します。
        /// </summary>
        /// <param name="axisEnumerable">決算書縦軸列挙可能オブジェクト</param>
        /// <param name="setAcquisitionPrice">取得価額を設定するかどうか</param>
        /// <param name="productType">製品種別</param>
        /// <returns>決算書行DataTable用リスト</returns>
        internal static List<BEFinancialStatements> CreateFinancialStatementsList(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, bool setAcquisitionPrice, NpcProductType productType)
        {
            // One row is produced per axis entry, in input order, so an empty sequence yields an
            // empty list.
            List<BEFinancialStatements> financialStatementsList = new List<BEFinancialStatements>();

            foreach (BEFinancialStatementsAxis axis in axisEnumerable)
            {
                BEFinancialStatements financialStatements = new BEFinancialStatements();

                financialStatements.LayoutId = axis.LayoutId;
                financialStatements.DisplayItemType = axis.DisplayItemType;
                financialStatements.Indent = axis.Indent;
                financialStatements.Layer = axis.Layer;
                financialStatements.ItemCode = axis.ItemCode;
                financialStatements.ItemNameDictionary = axis.ItemNameDictionary;
                financialStatements.ItemNameSuffix = axis.ItemNameSuffix;
                financialStatements.KmkDataType = axis.KmkDataType;
                financialStatements.GroupType = axis.GroupType;
                financialStatements.GroupCategory = axis.GroupCategory;
                financialStatements.KmkId = axis.KmkId;
                financialStatements.HojoId = axis.HojoId;
                // The axis NpcPaperType becomes the row's PaperType, which
                // GetEditFinancialStatements later uses as the grouping key.
                financialStatements.PaperType = axis.NpcPaperType;
                financialStatements.InsertPositionKmkId = axis.InsertPositionKmkId;
                financialStatements.InsertPositionHojoId = axis.InsertPositionHojoId;
                financialStatements.OrderNumber = axis.OrderNumber;
                financialStatements.Deletable = axis.Deletable;

                // Only account and total rows get a money column type and presence flags; heading,
                // line and other rows keep the defaults of a new row. GetMoneyColumnType is asked
                // for the statement layout (isAnalysisSheet false), and it throws if the paper
                // type is not mapped for the product.
                if (IsKmkItem(financialStatements.DisplayItemType) || IsCalculationItem(financialStatements.DisplayItemType))
                {
                    // 科目行および合計行の場合

                    financialStatements.MoneyColumnType = GetMoneyColumnType(financialStatements.PaperType, productType, false);

                    // For the MoveMoney type, Money1 is the only column marked present.
                    if (financialStatements.MoneyColumnType == FinancialStatementsMoneyColumnType.MoveMoney)
                    {
                        // 金額列タイプが増減金額欄の場合

                        financialStatements.HasMoney1 = true;
                        financialStatements.HasMoney2 = false;
                        financialStatements.HasMoney3 = false;
                    }
                    else if (financialStatements.MoneyColumnType == FinancialStatementsMoneyColumnType.Inventory)
                    {
                        // 金額列タイプが棚卸資産金額欄の場合

                        financialStatements.HasMoney1 = false;
                        financialStatements.HasMoney2 = false;
                        financialStatements.HasMoney3 = true;

                        // For the Inventory type, only Money3 is marked present at first. With
                        // setAcquisitionPrice, Money1 takes the acquisition price and is marked
                        // present only when the row is not auto-calculated and the price is
                        // non-zero. For example, a manual row with 5000 gets HasMoney1 true, while
                        // an auto-calculated row stores 5000 but keeps HasMoney1 false.
                        if (setAcquisitionPrice)
                        {
                            // 取得価額をセットする場合

                            financialStatements.Money1 = axis.AcquisitionPrice;
                            financialStatements.HasMoney1 = !axis.AutomaticallyCalculates && (axis.AcquisitionPrice != decimal.Zero);
                        }
                        else
                        {
                            // 取得価額をセットしない場合

                            if (axis.DisplayItemType == FsDisplayItemType.CashCalculation && !axis.AutomaticallyCalculates)
                            {
                                // 対象が現金預金計の計算項目で、自動集計計算しない場合

                                financialStatements.Money1 = axis.AcquisitionPrice;
                                // Without setAcquisitionPrice, only a cash calculation row that is
                                // not auto-calculated takes the acquisition price.
                                financialStatements.HasMoney1 = financialStatements.Money1 != decimal.Zero;

                                // Money2 is derived as Money1 minus Money3; for instance, Money1
                                // 8000 and Money3 3000 give 5000. HasMoney2 requires both Money1
                                // and the difference to be non-zero.
                                financialStatements.Money2 = financialStatements.Money1 - financialStatements.Money3;
                                financialStatements.HasMoney2 = financialStatements.Money1 != decimal.Zero && financialStatements.Money2 != decimal.Zero;
                            }
                        }
                    }
                    else
                    {
                        // Zan, Budget, BudgetAndZan and Money mark all three columns present.
                        // GetZanMoney and GetBudgetMoney later read the column that matches the
                        // type.
                        financialStatements.HasMoney1 = true;
                        financialStatements.HasMoney2 = true;
                        financialStatements.HasMoney3 = true;
                    }
                }

                financialStatementsList.Add(financialStatements);
            }

            return financialStatementsList;
        }

        /// <summary>
        /// 分析表行DataTable用のリストを作成します。
        /// </summary>
        /// <param name="axisEnumerable">決算書縦軸列挙可能オブジェクト</param>
        /// <param name="beCondition">分析表条件情報</param>
        /// <param name="productType">製品種別</param>
        /// <returns>分析表行DataTable用リスト</returns>
        internal static List<BEAnalysisSheet> CreateAnalysisSheetList(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, BEAnalysisSheetCondition beCondition, NpcProductType productType)
        {
            // One analysis sheet row is created per axis entry, in input order.
            List<BEAnalysisSheet> analysisSheetList = new List<BEAnalysisSheet>();

            foreach (BEFinancialStatementsAxis axis in axisEnumerable)
            {
                var analysisSheet = new BEAnalysisSheet
                {
                    LayoutId = axis.LayoutId,
                    DisplayItemType = axis.DisplayItemType,
                    Indent = axis.Indent,
                    Layer = axis.Layer,
                    GroupCategory = axis.GroupCategory,
                    GroupType = axis.GroupType,
                    ItemCode = axis.ItemCode,
                    ItemNamePrefixType = axis.ItemNamePrefixType,
                    ItemNameSuffix = axis.ItemNameSuffix,
                    KmkDataType = axis.KmkDataType,
                    KmkId = axis.KmkId,
                    HojoId = axis.HojoId,
                    Deletable = axis.Deletable,
                    PaperType = axis.NpcPaperType,
                    InsertPositionKmkId = axis.InsertPositionKmkId,
                    InsertPositionHojoId = axis.InsertPositionHojoId,
                    OrderNumber = axis.OrderNumber,
                    CalculationOutputType = axis.CalculationOutputType,
                };

                // Only the Kmk entry of the name dictionary is used. A null dictionary or a
                // missing Kmk key leaves ItemName null instead of throwing.
                analysisSheet.ItemName = axis.ItemNameDictionary != null && axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.Kmk, out string kmkItemName) ? kmkItemName : null;

                if (IsKmkItem(axis.DisplayItemType) || IsCalculationItem(axis.DisplayItemType))
                {
                    // 科目行および合計行の場合

                    if (beCondition != null)
                    {
                        // The dictionary is built only for account and total rows, and only when a
                        // condition is supplied. Each such row gets its own dictionary built from
                        // the same page entries.
                        analysisSheet.ItemDictionary = CreateAnalysisSheetItemDictionary(beCondition.AnalysisSheetPageEntryList, beCondition.InTranType, productType);
                    }
                }

                analysisSheetList.Add(analysisSheet);
            }

            return analysisSheetList;
        }

        /// <summary>
        /// 分析表アイテム辞書を作成します。
        /// </summary>
        /// <param name="pageEntryEnumerable">分析表ページエントリー列挙可能オブジェクト</param>
        /// <param name="inTranType">分析単位条件内部取引区分</param>
        /// <param name="productType">製品種別</param>
        /// <returns>分析表アイテム辞書</returns>
        internal static Dictionary<int, BEAnalysisSheetItem> CreateAnalysisSheetItemDictionary(IEnumerable<AnalysisSheetPageEntry> pageEntryEnumerable, InTranType inTranType, NpcProductType productType)
        {
            // Keys are the page entries' column numbers, so two entries with the same column
            // number make ToDictionary throw ArgumentException. A new item is created for each
            // entry and copies its type and three rank conditions.
            return pageEntryEnumerable.ToDictionary(pageEntry => pageEntry.ColumnNumber, pageEntry =>
            {
                BEAnalysisSheetItem analysisSheetItem = new BEAnalysisSheetItem();

                analysisSheetItem.Type = pageEntry.Type;
                analysisSheetItem.MgrBuConditionRank1 = pageEntry.MgrBuConditionRank1;
                analysisSheetItem.MgrBuConditionRank2 = pageEntry.MgrBuConditionRank2;
                analysisSheetItem.MgrBuConditionRank3 = pageEntry.MgrBuConditionRank3;

                // The condition's in-transaction type is narrowed for each item type by
                // GetTargetInTranType.
                analysisSheetItem.TargetInTranType = GetTargetInTranType(analysisSheetItem.Type, inTranType, productType);

                return analysisSheetItem;
            });
        }

        /// <summary>
        /// 内部取引の対象区分を取得します。
        /// </summary>
        /// <param name="itemType">分析表アイテムタイプ</param>
        /// <param name="inTranType">分析単位条件内部取引区分</param>
        /// <param name="productType">製品種別</param>
        /// <returns>内部取引対象区分</returns>
        internal static InTranType GetTargetInTranType(AnalysisSheetItemType itemType, InTranType inTranType, NpcProductType productType)
        {
            // Both Koeki products pass the condition's type through unchanged for every item type.
            if (productType == NpcProductType.Koeki20 || productType == NpcProductType.Koeki62)
            {
                // 公益法人、公益法人62号の場合

                return inTranType;
            }
            else if (productType == NpcProductType.Syafuku23)
            {
                // 社会福祉法人の場合

                switch (itemType)
                {
                    // For rank-3 items and rank-2 eliminations, Mgr narrows to Bu. Any other
                    // input, Bu and BuGroup included, yields None.
                    case AnalysisSheetItemType.ItemRank3:
                    case AnalysisSheetItemType.InTranEliminationRank2:
                        // 対象アイテムが事業ランク３または内部取引消去ランク２の場合

                        if (inTranType == InTranType.Mgr)
                        {
                            // 内部取引区分が管理者指定の場合

                            return InTranType.Bu;
                        }
                        else
                        {
                            return InTranType.None;
                        }
                    // Rank-2 items, rank-2 subtotals and rank-1 eliminations step one level down:
                    // BuGroup gives Bu, Mgr gives BuGroup, and anything else gives None. For
                    // example, Mgr yields BuGroup here but Bu for ItemRank3.
                    case AnalysisSheetItemType.ItemRank2:
                    case AnalysisSheetItemType.SubTotalRank2:
                    case AnalysisSheetItemType.InTranEliminationRank1:
                        // 対象アイテムが事業ランク２、小計ランク２または内部取引消去ランク１の場合

                        if (inTranType == InTranType.BuGroup)
                        {
                            // 内部取引区分が事業間グループの場合

                            return InTranType.Bu;
                        }
                        else if (inTranType == InTranType.Mgr)
                        {
                            // 内部取引区分が管理者指定の場合

                            return InTranType.BuGroup;
                        }
                        else
                        {
                            return InTranType.None;
                        }
                    // All other item types keep the condition's type unchanged.
                    default:
                        // 上記以外

                        return inTranType;
                }
            }
            else
            {
                // Unlike IsYobihi, this method throws TormetoException rather than
                // TormetoArgumentException for an unhandled product.
                throw new TormetoException("想定していない製品種別が設定されています。");
            }
        }

        /// <summary>
        /// 決算書辞書を作成します。
        /// </summary>
        /// <typeparam name="T">決算書基本クラスの派生クラス</typeparam>
        /// <param name="paperTypeEnumerable">帳票区分列挙可能オブジェクト</param>
        /// <param name="financialStatementsEnumerable">決算書情報列挙可能オブジェクト</param>
        /// <returns>決算書辞書</returns>
        internal static Dictionary<NpcPaperType, List<T>> CreateFinancialStatementsDictionary<T>(IEnumerable<NpcPaperType> paperTypeEnumerable, IEnumerable<T> financialStatementsEnumerable)
            where T : BEFinancialStatementsBase
        {
            // The rows are grouped in a lookup by paper type. Indexing a lookup with a missing key
            // gives an empty sequence, so each requested paper type gets a list, empty when it has
            // no rows. Rows whose paper type was not requested are dropped, and a duplicate
            // requested paper type makes ToDictionary throw.
            var financialStatementsLookup = financialStatementsEnumerable.ToLookup(financialStatements => financialStatements.PaperType);

            return paperTypeEnumerable.ToDictionary(paperType => paperType, paperType => financialStatementsLookup[paperType].ToList());
        }

        /// <summary>
        /// 計算要素情報と科目情報、補助情報との突き合せを行います。
        /// </summary>
        /// <typeparam name="T">決算書基本クラスの派生クラス</typeparam>
        /// <typeparam name="U">補助情報簡易クラスの派生クラス</typeparam>
        /// <param name="beCalcEnumerable">計算要素列挙可能オブジェクト</param>
        /// <param name="kmkEnumerable">科目情報列挙可能オブジェクト</param>
        /// <param name="hojoEnumerable">補助情報列挙可能オブジェクト</param>
        internal static void JoinKmkHojo<T, U>(IEnumerable<T> beCalcEnumerable, IEnumerable<BEKmk> kmkEnumerable, IEnumerable<U> hojoEnumerable)
            where T : BECalcBase
            where U : BEHojoSimple
        {
            // Both dictionaries are keyed by Id, so a duplicate Id in either input makes
            // ToDictionary throw ArgumentException.
            var kmkDictionary = kmkEnumerable.ToDictionary(kmk => kmk.Id);
            var hojoDictionary = hojoEnumerable.ToDictionary(hojo => hojo.Id);

            foreach (T beCalc in beCalcEnumerable)
            {
                BEKmk kmk = null;
                U hojo = null;

                // Only one lookup runs, in this order of precedence: a non-zero ShoId, then
                // HojoId, then KmkId. A row with both a HojoId and a KmkId therefore gets only its
                // sub-account, and its Kmk ends up as BEKmk.Empty.
                if (beCalc.ShoId != 0)
                {
                    // ShoId is looked up in the same sub-account dictionary as HojoId.
                    hojoDictionary.TryGetValue(beCalc.ShoId, out hojo);
                }
                else if (beCalc.HojoId != 0)
                {
                    hojoDictionary.TryGetValue(beCalc.HojoId, out hojo);
                }
                else if (beCalc.KmkId != 0)
                {
                    kmkDictionary.TryGetValue(beCalc.KmkId, out kmk);
                }

                // Missing matches are replaced with the Empty instances, so this method never
                // leaves Kmk or HojoSimple null.
                beCalc.Kmk = kmk ?? BEKmk.Empty;
                beCalc.HojoSimple = hojo ?? BEHojoSimple.Empty;

                // DrCrMode comes from the matched sub-account, otherwise from the matched account.
                // With neither match, the existing DrCrMode is left unchanged.
                if (hojo != null)
                {
                    // 対象の科目行に補助が存在する場合

                    beCalc.DrCrMode = hojo.DrCrMode;
                }
                else if (kmk != null)
                {
                    // 対象の科目行に科目が存在する場合

                    beCalc.DrCrMode = kmk.DrCrMode;
                }
            }
        }

        /// <summary>
        /// 科目名称の項目名称区分を取得します。
        /// </summary>
        /// <param name="itemType">表示アイテム種別</param>
        /// <param name="kmkDataType">科目データ種別</param>
        /// <param name="paperType">決算区分</param>
        /// <param name="productType">製品種別</param>
        /// <returns>科目名称の項目名称区分</returns>
        internal static FinancialStatementsItemNameType GetItemNameType(FsDisplayItemType itemType, DataType kmkDataType, NpcPaperType paperType, NpcProductType productType)
        {
            // Every paper type except INV uses the account name, for any product and without
            // throwing. Only INV rows vary by product and item type.
            if (paperType != NpcPaperType.INV)
            {
                // 帳票区分が棚卸資産種別明細書以外の場合

                // 科目名称を表示
                return FinancialStatementsItemNameType.Kmk;
            }
            else
            {
                // 帳票区分が棚卸資産種別明細書の場合

                switch (productType)
                {
                    // For Koeki20 INV rows, calculation and heading rows use the left account
                    // name, while cash calculation, top deposit and account rows use the right
                    // one. Deposit account rows use the location/quantity name.
                    case NpcProductType.Koeki20:
                        {
                            // 制度会計が公益法人の場合


                            // 表示アイテムが計算要素、見出し行の場合、

                            if (itemType == FsDisplayItemType.Calculation || itemType == FsDisplayItemType.HeadLine)
                            {
                                // 左科目名を返します。
                                return FinancialStatementsItemNameType.LeftKmk;
                            }


                            // 表示アイテムが現金預金計算要素、預金最上位科目行、科目行の場合、

                            if (itemType == FsDisplayItemType.CashCalculation || itemType == FsDisplayItemType.DepositTopKmk || itemType == FsDisplayItemType.Kmk)
                            {
                                // 右科目名を返します。
                                return FinancialStatementsItemNameType.RightKmk;
                            }


                            // 表示アイテムが預金科目行かどうか判定


                            if (itemType == FsDisplayItemType.DepositKmk)
                            {
                                // 銘柄・所在地・数量を返します。
                                return FinancialStatementsItemNameType.LocationQuantity;
                            }


                            // Other item types, such as SubTotal or line rows, fall back to the
                            // account name.
                            return FinancialStatementsItemNameType.Kmk;
                        }
                    // Koeki62 always uses the account name, even on INV rows.
                    case NpcProductType.Koeki62:
                        {
                            // 制度会計が公益法人62号の場合


                            return FinancialStatementsItemNameType.Kmk;

                        }
                    // For Syafuku23 INV rows, account-type rows whose data type is HojoLine use
                    // the location/quantity name. For example, a DepositKmk row with HojoLine data
                    // gets LocationQuantity, while the same row with any other data type gets Kmk.
                    case NpcProductType.Syafuku23:
                        {
                            // 制度会計が社会福祉法人の場合


                            // 表示アイテムが科目行且つ、科目データ種別が補助行の場合

                            if (IsKmkItem(itemType) && kmkDataType == DataType.HojoLine)
                            {
                                // 銘柄・所在地・数量を返す

                                return FinancialStatementsItemNameType.LocationQuantity;
                            }
                            else
                            {
                                return FinancialStatementsItemNameType.Kmk;
                            }
                        }
                    default:
                        // Any other product throws, but only when the paper type is INV.
                        throw new TormetoException("想定していない製品種別が設定されています。");
                }
            }
        }

        /// <summary>
        /// 金額列タイプを取得します。
        /// </summary>
        /// <param name="paperType">帳票区分</param>
        /// <param name="productType">製品種別</param>
        /// <param name="isAnalysisSheet">分析表かどうか</param>
        /// <returns>金額列タイプ</returns>
        internal static FinancialStatementsMoneyColumnType GetMoneyColumnType(this NpcPaperType paperType, NpcProductType productType, bool isAnalysisSheet)
        {
            // Maps a product and paper type pair to a column layout. The analysis sheet flag
            // changes the result for only a few paper types, and in each of those the analysis
            // sheet gets Zan or Budget. A paper type that is not listed for the product throws.
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    {
                        // 制度会計が公益法人会計の場合

                        switch (paperType)
                        {
                            // For Koeki20, BNV gives Budget on an analysis sheet but BudgetAndZan
                            // on a statement. IB and IBI always give Budget.
                            case NpcPaperType.BS:
                            case NpcPaperType.PL:
                            case NpcPaperType.NV:
                                return FinancialStatementsMoneyColumnType.Zan;
                            case NpcPaperType.BNV:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Budget : FinancialStatementsMoneyColumnType.BudgetAndZan;
                            case NpcPaperType.IE:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.BudgetAndZan;
                            case NpcPaperType.IB:
                            case NpcPaperType.IBI:
                                return FinancialStatementsMoneyColumnType.Budget;
                            case NpcPaperType.INV:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.Money;
                            default:
                                throw new TormetoException("決算書に想定していない帳票区分が設定されています。");

                        }
                    }
                case NpcProductType.Koeki62:
                    {
                        // 公益法人62号の場合

                        switch (paperType)
                        {
                            // For Koeki62, BS, NVS, NVF and INV use MoveMoney on statements, a
                            // type CreateFinancialStatementsList marks as having only Money1.
                            case NpcPaperType.BS:
                            case NpcPaperType.NVS:
                            case NpcPaperType.NVF:
                            case NpcPaperType.INV:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.MoveMoney;
                            case NpcPaperType.IE:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.BudgetAndZan;
                            case NpcPaperType.IB:
                                return FinancialStatementsMoneyColumnType.Budget;
                            default:
                                throw new TormetoException("決算書に想定していない帳票区分が設定されています。");

                        }
                    }
                case NpcProductType.Syafuku23:
                    {
                        // 制度会計が社会福祉法人の場合

                        switch (paperType)
                        {
                            // Syafuku23 INV is the only pair that maps to Inventory. PL is listed
                            // here but not under Koeki62, so a Koeki62 PL row throws.
                            case NpcPaperType.BS:
                            case NpcPaperType.PL:
                                return FinancialStatementsMoneyColumnType.Zan;
                            case NpcPaperType.FIB:
                                return FinancialStatementsMoneyColumnType.Budget;
                            case NpcPaperType.FIE:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.BudgetAndZan;
                            case NpcPaperType.INV:
                                return (isAnalysisSheet) ? FinancialStatementsMoneyColumnType.Zan : FinancialStatementsMoneyColumnType.Inventory;
                            case NpcPaperType.CR:
                            case NpcPaperType.SG:
                            case NpcPaperType.VB:
                            case NpcPaperType.JPL:
                                return FinancialStatementsMoneyColumnType.Zan;
                            default:
                                throw new TormetoException("決算書に想定していない帳票区分が設定されています。");
                        }
                    }
                default:
                    // An unhandled product type throws before the paper type is examined.
                    throw new TormetoException("想定していない製品種別が設定されています。");
            }
        }

        /// <summary>
        /// 残高を取得します。
        /// </summary>
        /// <param name="financialStatements">決算書情報</param>
        /// <returns>残高</returns>
        internal static decimal GetZanMoney(BEFinancialStatements financialStatements)
        {
            // Where the balance sits depends on the column type: single-column types keep it in
            // Money1, BudgetAndZan in Money2 and Inventory in Money3. Budget has no balance, so
            // zero is returned.
            switch (financialStatements.MoneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Money:
                case FinancialStatementsMoneyColumnType.Zan:
                case FinancialStatementsMoneyColumnType.MoveMoney:
                    return financialStatements.Money1;
                case FinancialStatementsMoneyColumnType.BudgetAndZan:
                    return financialStatements.Money2;
                case FinancialStatementsMoneyColumnType.Budget:
                    return decimal.Zero;
                case FinancialStatementsMoneyColumnType.Inventory:
                    return financialStatements.Money3;
                default:
                    throw new TormetoException("決算書に想定していない金額列タイプが設定されています。");
            }
        }

        /// <summary>
        /// 予算額を取得します。
        /// </summary>
        /// <param name="financialStatements">決算書情報</param>
        /// <returns>予算額</returns>
        internal static decimal GetBudgetMoney(BEFinancialStatements financialStatements)
        {
            // Only Budget (in Money2) and BudgetAndZan (in Money1) carry a budget. Every other
            // known type returns zero, and an unknown type throws.
            switch (financialStatements.MoneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Budget:
                    return financialStatements.Money2;
                case FinancialStatementsMoneyColumnType.BudgetAndZan:
                    return financialStatements.Money1;
                case FinancialStatementsMoneyColumnType.Zan:
                case FinancialStatementsMoneyColumnType.Money:
                case FinancialStatementsMoneyColumnType.MoveMoney:
                case FinancialStatementsMoneyColumnType.Inventory:
                    return decimal.Zero;
                default:
                    throw new TormetoException("決算書に想定していない金額列タイプが設定されています。");
            }
        }

        /// <summary>
        /// 算出対象の帳票区分すべてを取得します。
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <param name="mgrBuEnumerable">管理者事業条件列挙可能オブジェクト</param>
        /// <param name="forceContainBS">貸借対照表を必ず含めるかどうか</param>
        /// <returns>算出対象の帳票区分リスト</returns>
        public static List<NpcPaperType> GetPaperTypeAllList(BEComp comp, IEnumerable<MgrBuCondition> mgrBuEnumerable, bool forceContainBS)
        {
            // The order is fixed: BS first when included, then the product's own list, then INV
            // last.
            var paperTypeList = new List<NpcPaperType>();

            // 貸借対照表を出力する条件かどうか判定
            var outputBs = (forceContainBS || IsOutputBs(comp.BuManageMode, mgrBuEnumerable));

            // forceContainBS skips the business management check entirely. BS and INV are always
            // added or left out together.
            if (outputBs) paperTypeList.Add(NpcPaperType.BS);

            switch (comp.ProductType)
            {
                // Koeki20 adds five paper types.
                case NpcProductType.Koeki20:
                    paperTypeList.Add(NpcPaperType.NV);
                    paperTypeList.Add(NpcPaperType.IE);
                    paperTypeList.Add(NpcPaperType.IB);
                    paperTypeList.Add(NpcPaperType.IBI);
                    paperTypeList.Add(NpcPaperType.BNV);
                    break;
                // Koeki62 adds four, so with BS included the result is BS, IE, NVS, NVF, IB, INV.
                case NpcProductType.Koeki62:
                    paperTypeList.Add(NpcPaperType.IE);
                    paperTypeList.Add(NpcPaperType.NVS);
                    paperTypeList.Add(NpcPaperType.NVF);
                    paperTypeList.Add(NpcPaperType.IB);
                    break;
                // Syafuku23 adds seven paper types, PL first.
                case NpcProductType.Syafuku23:
                    paperTypeList.Add(NpcPaperType.PL);
                    paperTypeList.Add(NpcPaperType.CR);
                    paperTypeList.Add(NpcPaperType.SG);
                    paperTypeList.Add(NpcPaperType.VB);
                    paperTypeList.Add(NpcPaperType.FIE);
                    paperTypeList.Add(NpcPaperType.FIB);
                    paperTypeList.Add(NpcPaperType.JPL);
                    break;
                default:
                    // The exception discards the partly built list, BS included.
                    throw new TormetoException("想定していない製品種別が設定されています。");
            }


            // INV shares the BS condition, so it appears only in lists that also start with BS.
            if (outputBs) paperTypeList.Add(NpcPaperType.INV);


            return paperTypeList;
        }

        /// <summary>
        /// Any business management mode other than PLKmk always outputs the balance sheet. Under
        /// PLKmk it is output only when no condition selects a specific unit.
        /// </summary>
        private static bool IsOutputBs(BuManageMode buManageMode, IEnumerable<MgrBuCondition> mgrBuEnumerable)
        {
            if (buManageMode != BuManageMode.PLKmk) return true;


            // 貸借対照表を出力しない条件
            var noBsMgrBuFunc = new Func<MgrBuCondition, bool>(mgrBu =>
            {
                // An entry with Id 0 never blocks the balance sheet. A non-zero Id blocks it only
                // for the MgrGroup, Bu and BuGroup types.
                if (mgrBu.Id != 0)
                {
                    // 集計単位が管理者指定時

                    if (mgrBu.Type == MgrBuConditionType.MgrGroup || mgrBu.Type == MgrBuConditionType.Bu || mgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        // 「管理単位集計レベル１～３」「事業」「事業間グループ」どれかの場合
                        return false;
                    }
                }

                return true;
            });

            // All returns true for an empty sequence, so PLKmk with no conditions still outputs
            // BS, and a single blocking entry turns it off. For example, entries with Id 0 and Id
            // 5 of type Bu give false.
            return mgrBuEnumerable.All(noBsMgrBuFunc);   // どれでもなかった場合
        }

        /// <summary>
        /// 科目ロック情報をセットします。
        /// </summary>
        /// <typeparam name="T">決算書基本クラスの派生クラス</typeparam>
        /// <param name="financialStatementsEnumerable">決算書情報列挙可能オブジェクト</param>
        /// <param name="kmkEnumerable">科目情報列挙可能オブジェクト</param>
        internal static void SetKmkLock<T>(IEnumerable<T> financialStatementsEnumerable, IEnumerable<BEKmk> kmkEnumerable)
            where T : BEFinancialStatementsBase
        {
            // Collects the Ids of accounts whose lock type is Reference; the set absorbs duplicate
            // Ids.
            var lockKmkIdSet = new HashSet<int>();

            foreach (var kmk in kmkEnumerable)
            {
                if (kmk.KmkLockType == MasterLockType.Reference)
                {
                    // 科目ロック種別が参照の場合

                    lockKmkIdSet.Add(kmk.Id);
                }
            }

            foreach (var financialStatements in financialStatementsEnumerable)
            {
                // Only account rows that are not already locked are updated, so an existing true
                // Lock is never cleared. Such a row becomes locked when its KmkId is in the set,
                // and non-account rows are left untouched.
                if (IsKmkItem(financialStatements.DisplayItemType) && !financialStatements.Lock)
                {
                    financialStatements.Lock = lockKmkIdSet.Contains(financialStatements.KmkId);
                }
            }
        }

        #endregion
    }
}
