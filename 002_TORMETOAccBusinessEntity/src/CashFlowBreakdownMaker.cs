/*
 * Builds the rows of a cash flow breakdown from journal details and a row layout held by the
 * master. Make first totals detail amounts into dictionaries keyed by KmkId and HojoId: fund
 * transaction amounts always, and adjustment amounts only when the calc type is InDirect. Each
 * posting goes through a MoneySetting subclass chosen by side and target kind. An AxisSetting
 * subclass for the calc type then writes those totals, sign-corrected, into master.AxisList,
 * removes rows left empty and clears brackets on leaf rows. Finally each remaining row is copied
 * into a BECashFlowJournalCheckListBreakdown.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー計算書内訳書 作成クラス
    /// </summary>
    internal static class CashFlowBreakdownMaker
    {
        /// <summary>
        /// 作成処理を行います。
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public static List<BECashFlowJournalCheckListBreakdown> Make(CashFlowBreakdownMaster master)
        {
            // Calculate has to run before AdjustAxis, because the axis setters only read the
            // dictionaries it returns and never look at the raw amounts of a detail, except for
            // the extra pass that InDirect total rows make over the details.
            CalculationMoney calculationMoney = Calculate(master);
            // AdjustAxis edits master.AxisList in place and hands back that same list, so the
            // conversion sees the filtered rows with their brackets reset. The setters add onto
            // MoneyDictionary[0] with +=, so each result includes whatever amounts those rows
            // already held before the call.
            return ConvertCashFlowJournalCheckListBreakdown(AdjustAxis(master, calculationMoney));
        }


        /// <summary>
        /// 計算処理を行います。
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        /// <remarks>
        /// ・各仕訳詳細を元に、科目ごとの金額、調整額、集計金額を算出します。
        /// ・通常仕訳の場合は、①資金取引、②調整計算を算出します。
        ///   取引入力の場合は、①資金取引　のみ算出を行います。
        /// </remarks>
        private static CalculationMoney Calculate(CashFlowBreakdownMaster master)
        {
            //クラス生成
            CalculationMoney calculationMoney = new CalculationMoney();

            //資金取引は調整計算区分が入力方式関わらず、全て算出します。
            calculationMoney.FundTransactionDictionary = CreateFundTransactionDictionary(master);

            // Only InDirect mode builds the adjustment totals. Direct mode keeps the empty
            // AdjustmentDictionary from the constructor, and AxisSetting_Direct never reads it. In
            // InDirect mode a Torihiki detail reaches the fund dictionary twice: once through the
            // CfKmk and CfTaxKmk setters above, and once more through the negated CfAdjustmentKmk
            // setters called by AddFundsTransactionDictionary_Torihiki.
            if (master.Condition.CFCalcType == CFCalcType.InDirect)     //間接法
            {
                //調整計算を作成
                calculationMoney.AdjustmentDictionary = CreateAdjustmentDictionary(master);

                //資金取引を取引入力を含めて作る必要があります。
                AddFundsTransactionDictionary_Torihiki(master, calculationMoney.FundTransactionDictionary);
            }

            // In Direct mode the returned object carries fund transaction totals only; its
            // AdjustmentDictionary is still the empty one from the constructor.
            return calculationMoney;
        }


        /// <summary>
        /// 資金取引のディクショナリを作成します。
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        private static Dictionary<CalculationMoneyKey, decimal> CreateFundTransactionDictionary(CashFlowBreakdownMaster master)
        {
            //科目コードで取引金額を集計する。
            var fundTransactionDictionary = new Dictionary<CalculationMoneyKey, decimal>(new CalculationMoneyKeyComparer());
            // Every detail is visited, Torihiki input included. IsInTax is read again for each
            // detail, but it comes from the shared condition, so one call always takes the same
            // branch for all details.
            master.DetailList.ForEach(detail =>
            {
                //消費税の抜き差しなどによって金額を分ける。
                if (master.Condition.OtherCondition.IsInTax)            //消費税込み
                {
                    // The tax-included path adds tax into the one CF amount per side, and it posts
                    // nothing for details whose CfReplaceClass is false.
                    SetFundTransaction_TaxIncluded(master, detail, fundTransactionDictionary);
                }
                else                                                    //消費税抜き
                {
                    // The tax-excluded path splits each side into a CF amount and a separate
                    // CfTaxKmk amount. It also posts for details without CfReplaceClass, which the
                    // tax-included path ignores.
                    SetFundTransaction_TaxExcluded(master, detail, fundTransactionDictionary);
                }
            });
            return fundTransactionDictionary;
        }


        /// <summary>
        /// 資金取引Dictionaryに外部金額を設定 （消費税込み）
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        /// <param name="calculationMoneyDictionary"></param>
        /// <remarks>
        /// キャッシュ・フロー置換科目クラスにチェックが入っている場合に算出対象とする。
        /// </remarks>
        private static void SetFundTransaction_TaxIncluded(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, Dictionary<CalculationMoneyKey, decimal> fundTransactionDictionary)
        {
            //キャッシュ・フロー置換科目クラスにチェックが入っていない場合は、なにもしない。
            if (detail.SlipData.CfReplaceClass == false)
            {
                // When tax is included, a detail with CfReplaceClass false adds nothing to fund
                // transactions on either side, whatever its BuIds are.
                return;
            }

            //借方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.DrBuId, master.BuIdHashSet))
            {
                //消費税込みの借方金額（借方金額＋借方消費税金額）
                decimal drMoney = detail.SlipData.DrMoney + detail.SlipData.DrTaxMoney;
                //借方キャッシュ・フローの科目に設定
                MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfKmk).SetMoney(master, detail, drMoney, fundTransactionDictionary);
            }

            //貸方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.CrBuId, master.BuIdHashSet))
            {
                //消費税込みの貸方金額（貸方金額＋貸方消費税金額）
                decimal crMoney = detail.SlipData.CrMoney + detail.SlipData.CrTaxMoney;
                //貸方キャッシュ・フローの科目に設定
                MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfKmk).SetMoney(master, detail, crMoney, fundTransactionDictionary);
            }
        }


        /// <summary>
        /// 資金取引Dictionaryに外部金額を設定 - 消費税抜き
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        /// <param name="calculationMoneyDictionary"></param>
        /// <remarks>
        /// 借方キャッシュ・フロー、借方キャッシュ・フロー（消費税）を算出対象にする。
        /// 貸方キャッシュ・フロー、貸方キャッシュ・フロー（消費税）を算出対象にする。
        /// </remarks>
        private static void SetFundTransaction_TaxExcluded(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, Dictionary<CalculationMoneyKey, decimal> fundTransactionDictionary)
        {
            //借方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.DrBuId, master.BuIdHashSet))
            {
                //置換科目クラスにチェックした科目明細かどうかで借方キャッシュ・フローに入れる金額が違うだけ。

                //キャッシュ・フロー置換科目クラスにチェックが入っている場合
                if (detail.SlipData.CfReplaceClass == true)
                {
                    // A flagged detail sends the net DrMoney to the Dr CF target, and the tax goes
                    // to the CfTaxKmk target just below. Example: DrMoney 1000 and DrTaxMoney 100
                    // post 1000 here and 100 there, and each may still be negated by the DrCrMode
                    // check in SetKmkMoney.
                    MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfKmk).SetMoney(master, detail, detail.SlipData.DrMoney, fundTransactionDictionary);
                }
                else
                {
                    //マイナスを親科目にのみ掛ける必要があるので、掛けておく。
                    decimal drTaxMoneyInverse = -1 * detail.SlipData.DrTaxMoney;
                    // An unflagged detail posts only the negated tax to the Dr CF target. With
                    // DrTaxMoney 100 the CF target gets -100 and the tax target below gets +100,
                    // and DrMoney itself is not posted on this path.
                    MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfKmk).SetMoney(master, detail, drTaxMoneyInverse, fundTransactionDictionary);
                }

                //なんの制約もない
                MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfTaxKmk).SetMoney(master, detail, detail.SlipData.DrTaxMoney, fundTransactionDictionary);
            }

            //貸方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.CrBuId, master.BuIdHashSet))
            {
                //置換科目クラスにチェックした科目明細かどうかで貸方キャッシュ・フローに入れる金額が違うだけ。

                //キャッシュ・フロー置換科目クラスにチェックが入っている場合
                if (detail.SlipData.CfReplaceClass == true)
                {
                    // The Cr side mirrors the Dr side: when CfReplaceClass is set, CrMoney alone
                    // goes to the Cr CF target and CrTaxMoney goes to the Cr tax target.
                    MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfKmk).SetMoney(master, detail, detail.SlipData.CrMoney, fundTransactionDictionary);
                }
                else
                {
                    //マイナスを親科目にのみ掛ける必要があるので、掛けておく。
                    decimal crTaxMoneyInverse = -1 * detail.SlipData.CrTaxMoney;
                    // An unflagged Cr detail posts -CrTaxMoney to the Cr CF target. With a tax of
                    // 80 that target gets -80 and the Cr tax target on the next step gets +80.
                    MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfKmk).SetMoney(master, detail, crTaxMoneyInverse, fundTransactionDictionary);
                }
                //なんの制約もない
                MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfTaxKmk).SetMoney(master, detail, detail.SlipData.CrTaxMoney, fundTransactionDictionary);
            }
        }


        /// <summary>
        /// 調整計算Dictionaryを作成します。
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        private static Dictionary<CalculationMoneyKey, decimal> CreateAdjustmentDictionary(CashFlowBreakdownMaster master)
        {
            //科目コードで調整計算額を集計する。
            var adjustmentDictionary = new Dictionary<CalculationMoneyKey, decimal>(new CalculationMoneyKeyComparer());
            // Torihiki details are skipped here. In InDirect mode their negated amounts go into
            // the fund dictionary through AddFundsTransactionDictionary_Torihiki instead.
            master.DetailList.ForEach(detail =>
            {
                //その取引が通常仕訳入力かどうかの判定
                if (detail.Header.InputProgramClass == InputProgramClass.Torihiki)
                {
                    //取引入力の場合は、調整計算は行わないので、スキップする。
                    return;
                }

                //消費税の抜き差しなどによって金額を分ける。
                if (master.Condition.OtherCondition.IsInTax)            //消費税込み
                {
                    // With tax included, each side posts the negated sum of money and tax to its
                    // adjustment target. Example: DrMoney 1000 and DrTaxMoney 100 post -1100
                    // before the DrCrMode check.
                    SetAdjustment_TaxIncluded(master, detail, adjustmentDictionary);
                }
                else                                                    //消費税抜き
                {
                    // Without tax, only the negated net money is posted; tax amounts have no
                    // adjustment target in this mode.
                    SetAdjustment_TaxExcluded(master, detail, adjustmentDictionary);
                }
            });
            // The dictionary uses CalculationMoneyKeyComparer, so postings from different details
            // that share a KmkId and HojoId add up in one entry.
            return adjustmentDictionary;
        }


        /// <summary>
        /// 資金取引のディクショナリに取引入力の仕訳明細を加算します。
        /// </summary>
        /// <param name="master"></param>
        /// <param name="fundsTransactionDictionary"></param>
        private static void AddFundsTransactionDictionary_Torihiki(CashFlowBreakdownMaster master,
            Dictionary<CalculationMoneyKey, decimal> fundsTransactionDictionary)
        {
            //取引入力のみ資金取引Dictionaryに金額を加算する。
            master.DetailList.ForEach(detail =>
            {
                //その取引が通常仕訳入力かどうかの判定
                if (detail.Header.InputProgramClass != InputProgramClass.Torihiki)
                {
                    // Only Torihiki details pass this check. Ordinary journal details were already
                    // routed to the adjustment dictionary by CreateAdjustmentDictionary.
                    return;
                }

                //消費税の抜き差しなどによって金額を分ける。
                if (master.Condition.OtherCondition.IsInTax)            //消費税込み
                {
                    //取引入力対応はSetFundsTransaction_TaxIncludedではなくSetAdjustmentを使う。
                    SetAdjustment_TaxIncluded(master, detail, fundsTransactionDictionary);
                }
                else                                                    //消費税抜き
                {
                    //取引入力対応はSetFundsTransaction_TaxExcludedではなくSetAdjustmentを使う。
                    SetAdjustment_TaxExcluded(master, detail, fundsTransactionDictionary);
                }
            });
        }


        /// <summary>
        /// 調整計算Dictionaryに外部金額を設定 - 消費税込み
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        /// <param name="calculationMoneyDictionary"></param>
        /// <remarks>
        /// 借方調整計算、貸方調整計算に設定する
        /// </remarks>
        private static void SetAdjustment_TaxIncluded(CashFlowBreakdownMaster master,
            BECashFlowJournalCheckListDetail detail,
            Dictionary<CalculationMoneyKey, decimal> adjustmentDictionary)
        {
            //借方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.DrBuId, master.BuIdHashSet))
            {
                //消費税込みの借方金額（借方金額＋借方消費税金額）
                decimal drMoney = -1 * (detail.SlipData.DrMoney + detail.SlipData.DrTaxMoney);
                //借方調整計算科目に明細金額を設定する。
                MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfAdjustmentKmk).SetMoney(master, detail, drMoney, adjustmentDictionary);
            }

            //貸方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.CrBuId, master.BuIdHashSet))
            {
                //消費税込みの貸方金額（貸方金額＋貸方消費税金額）
                decimal crMoney = -1 * (detail.SlipData.CrMoney + detail.SlipData.CrTaxMoney);
                //貸方調整計算科目に明細金額を設定する。
                MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfAdjustmentKmk).SetMoney(master, detail, crMoney, adjustmentDictionary);
            }
        }


        /// <summary>
        /// 調整計算Dictionaryに外部金額を設定 - 消費税抜き
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        /// <param name="calculationMoneyDictionary"></param> 
        /// <remarks>
        /// 借方調整計算額（消費税抜）には、消費税を含まない金額を加算する
        /// 貸方調整計算額（消費税抜）には、消費税を含まない金額を加算する
        /// </remarks>
        private static void SetAdjustment_TaxExcluded(CashFlowBreakdownMaster master,
            BECashFlowJournalCheckListDetail detail,
            Dictionary<CalculationMoneyKey, decimal> adjustmentDictionary)
        {
            //借方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.DrBuId, master.BuIdHashSet))
            {
                //借方調整計算科目に調整計算額を設定する。
                decimal drMoney = -1 * detail.SlipData.DrMoney;
                // Example: DrMoney 500 is passed as -500. If the matched Kmk or Hojo record has
                // DrCrMode Cr, SetKmkMoney or SetCyuShoMoney flips it back to +500 before storing.
                MoneySettingFactory.Create(DrCrMode.Dr, CfKmkMode.CfAdjustmentKmk).SetMoney(master, detail, drMoney, adjustmentDictionary);
            }

            //貸方側が対象外であれば、算出処理等を行う必要がない。
            if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.CrBuId, master.BuIdHashSet))
            {
                //貸方調整計算科目に調整計算額を設定する。
                decimal crMoney = -1 * detail.SlipData.CrMoney;
                // Example: CrMoney 300 is passed as -300, and the stored value becomes +300 only
                // when the matched master record's DrCrMode is Dr.
                MoneySettingFactory.Create(DrCrMode.Cr, CfKmkMode.CfAdjustmentKmk).SetMoney(master, detail, crMoney, adjustmentDictionary);
            }
        }


        /// <summary>
        /// 科目構成中、行・列を調整します。
        /// </summary>
        /// <param name="master"></param>
        /// <param name="calculationMoney"></param>
        /// <remarks>
        /// ・出力形式で、間接法、直接法で行・列の制御が異なる。
        /// </remarks>
        private static List<BECashFlowAxis> AdjustAxis(CashFlowBreakdownMaster master, CalculationMoney calculationMoney)
        {
            // Each calc type gets a new AxisSetting subclass. The base AdjustAxis runs the same
            // fill, remove and bracket steps, and the subclass supplies the amount rules and
            // removal rules.
            switch (master.Condition.CFCalcType)
            {
                //間接法
                case CFCalcType.InDirect:
                    // InDirect rows fill both the fund and adjustment columns. Total rows also
                    // pick up amounts straight from details whose CfPLTradeMode is set.
                    return new AxisSetting_Indirect().AdjustAxis(master, calculationMoney);

                //直接法
                case CFCalcType.Direct:
                    // Direct rows fill only the fund column, and SetAmount copies it into
                    // CfAmount.
                    return new AxisSetting_Direct().AdjustAxis(master, calculationMoney);

                //不正はエラー
                default:
                    // Any other CFCalcType value ends the build with a TormetoException. Calculate
                    // has already run by then, but no axis row has been changed yet.
                    throw new TormetoException("出力形式が不正です。");
            }

        }


        /// <summary>
        /// 科目構成をデータモデルに変換します。
        /// </summary>
        /// <param name="axisList"></param>
        /// <returns></returns>
        private static List<BECashFlowJournalCheckListBreakdown> ConvertCashFlowJournalCheckListBreakdown(List<BECashFlowAxis> axisList)
        {
            // An empty axis list, for example one cleared by RemoveAxisAll, gives a new empty
            // result list and never null.
            if (axisList.Count == 0)
            {
                return new List<BECashFlowJournalCheckListBreakdown>();
            }

            // ConvertAll keeps the order of the adjusted axis list and makes one output row per
            // axis.
            return axisList.ConvertAll(axis =>
            {
                // Heading rows and other non-money rows keep zero in all three amount fields.
                decimal fundTransaction = default(decimal);
                decimal adjustment = default(decimal);
                decimal cfAmount = default(decimal);
                // Only Kmk and Total rows are read from MoneyDictionary, so the other row types do
                // not need an entry at Define.Index.
                if ( CashFlowBreakdownMakerTool.IsMoneyAxisItem(axis))
                {
                    // Define.Index is 0, the same single column that every axis setter and
                    // IsAll0Yen use.
                    fundTransaction = axis.MoneyDictionary[Define.Index].FundTransaction;
                    adjustment = axis.MoneyDictionary[Define.Index].Adjustment;
                    cfAmount = axis.MoneyDictionary[Define.Index].CfAmount;
                }
                return new BECashFlowJournalCheckListBreakdown()
                {
                    AttributeType = axis.AttributeType,
                    DisplayItemType = axis.DisplayItemType,
                    KmkDataType = axis.KmkDataType,
                    KmkId = axis.KmkId,
                    HojoId = axis.HojoId,
                    ItemName = axis.ItemName,
                    Indent = axis.Indent,
                    MoneyColumnBracket = axis.MoneyColumnBracket,
                    FundTransactionValue = fundTransaction,
                    Adjustment = adjustment,
                    CashFlowMoney = cfAmount
                };
            });

        }


        /// <summary>
        /// ツール
        /// </summary>
        private static class CashFlowBreakdownMakerTool
        {
            /// <summary>
            /// 指定された部門が対象計算内かどうかを判定します。
            /// </summary>
            /// <param name="buId"></param>
            /// <param name="buHashSet"></param>
            /// <returns></returns>
            /// <remarks>
            /// 指定部門での出力ではない場合、常に対象です。
            /// </remarks>
            public static bool IsTargetCalculation(int buId, HashSet<int> buIdHashSet)
            {
                //出力部門がない場合は、計算対象。
                if (buIdHashSet.Count == 0)
                {
                    // With an empty BuId set, both sides of every detail count, whatever their
                    // BuIds are.
                    return true;
                }

                // Otherwise the Dr and Cr sides are filtered on their own, so one detail may count
                // on one side only. Example: with the set {3}, DrBuId 3 and CrBuId 5, only the Dr
                // side is posted.
                return buIdHashSet.Contains(buId);
            }


            /// <summary>
            /// 指定された行が科目行かどうかを判定します。
            /// </summary>
            /// <param name="axis"></param>
            /// <returns></returns>
            public static bool IsMoneyAxisItem(BECashFlowAxis axis)
            {
                // Kmk and Total rows are the only rows the setters fill with money, and the only
                // rows that removal by amount looks at.
                return ((axis.DisplayItemType == FundsDisplayItemType.Kmk) ||
                                (axis.DisplayItemType == FundsDisplayItemType.Total));

            }

        }


        /// <summary>
        /// 金額設定 生成クラス
        /// </summary>
        private static class MoneySettingFactory
        {
            /// <summary>
            /// クラスを生成します。（借貸区分、キャッシュ・フロー科目の分類から判定）
            /// </summary>
            /// <param name="drCrMode"></param>
            /// <param name="cfKmkMode"></param>
            /// <returns></returns>
            /// <remarks>
            /// 戻り値　MoneySetting
            /// 　借方分類、貸方分類に別れた金額セットクラス
            /// </remarks>
            public static MoneySetting Create(DrCrMode drCrMode, CfKmkMode cfKmkMode)
            {
                // A new setting object is made on every call. The classes hold no fields, so the
                // instance only chooses which detail id fields and which side are used.
                switch (drCrMode)
                {
                    //借方分類
                    case DrCrMode.Dr:
                        // Dr settings read the Dr* id groups of the detail and pass DrCrMode.Dr,
                        // which is compared with each master record's DrCrMode.
                        return CreateByDrCfKmkMode(cfKmkMode);

                    //貸方分類
                    case DrCrMode.Cr:
                        // Cr settings read the Cr* id groups and pass DrCrMode.Cr for the same
                        // comparison.
                        return CreateByCrCfKmkMode(cfKmkMode);

                    //その他はエラー
                    default:
                        // Reached for any DrCrMode other than Dr and Cr, such as None.
                        throw new ArgumentException("貸借区分が不正です。");
                }
            }

            /// <summary>
            /// 戻り値はDrMoneySettingのインスタンス
            /// </summary>
            /// <param name="cfKmkMode"></param>
            /// <returns></returns>
            /// <remarks>
            ///  戻り値　DrMoneySetting
            ///  　借方分類の金額セットクラス
            /// </remarks>
            private static MoneySetting CreateByDrCfKmkMode(CfKmkMode cfKmkMode)
            {
                // The same three target kinds exist on each side; each kind names its own Kmk, Cyu
                // and Sho id fields in the detail.
                switch (cfKmkMode)
                {
                    //借方CF科目
                    case CfKmkMode.CfKmk:
                        // Posts to DrCfKmkId, with DrCfCyuId and DrCfShoId choosing how deep the
                        // posting goes.
                        return new DrCfMoneySetting();

                    //借方CF科目（消費税）
                    case CfKmkMode.CfTaxKmk:
                        // Posts to DrCfTaxKmkId and its own tax Cyu and Sho ids, which are
                        // independent of the main CF ids.
                        return new DrCfTaxMoneySetting();

                    //借方調整計算科目
                    case CfKmkMode.CfAdjustmentKmk:
                        // Posts to DrCfAdjustmentKmkId and its adjustment Cyu and Sho ids.
                        return new DrCfAdjustmentMoneySetting();

                    //その他はエラー
                    default:
                        // Only the three CfKmkMode members are handled; any other value throws an
                        // ArgumentException.
                        throw new ArgumentException("キャッシュ・フロー科目の分類が不正です。");
                }
            }


            /// <summary>
            /// 戻り値はCrMoneySettingのインスタンス
            /// </summary>
            /// <param name="cfKmkMode"></param>
            /// <returns></returns>
            /// <remarks>
            ///  戻り値　CrMoneySetting
            ///  　貸方分類の金額セットクラス
            /// </remarks>
            private static MoneySetting CreateByCrCfKmkMode(CfKmkMode cfKmkMode)
            {
                // This mirrors CreateByDrCfKmkMode with the Cr id groups of the detail.
                switch (cfKmkMode)
                {
                    //貸方CF科目
                    case CfKmkMode.CfKmk:
                        // Posts to CrCfKmkId, with CrCfCyuId and CrCfShoId choosing the depth.
                        return new CrCfMoneyMoneySetting();

                    //貸方CF科目（消費税）
                    case CfKmkMode.CfTaxKmk:
                        // Posts to CrCfTaxKmkId and its Cr tax Cyu and Sho ids.
                        return new CrCfTaxMoneyMoneySetting();

                    //貸方調整科目
                    case CfKmkMode.CfAdjustmentKmk:
                        // Posts to CrCfAdjustmentKmkId and its Cr adjustment Cyu and Sho ids.
                        return new CrCfAdjustmentMoneySetting();

                    //その他はエラー
                    default:
                        // Any value outside the three CfKmkMode members throws, just as on the Dr
                        // side.
                        throw new ArgumentException("キャッシュ・フロー科目の分類が不正です。");
                }
            }
        }


        /// <summary>
        /// キャッシュ・フロー科目の分類
        /// </summary>
        private enum CfKmkMode
        {
            /// <summary>
            /// キャッシュ・フロー科目
            /// </summary>
            CfKmk,

            /// <summary>
            /// キャッシュ・フロー科目（消費税）
            /// </summary>
            CfTaxKmk,

            /// <summary>
            /// 調整計算科目
            /// </summary>
            CfAdjustmentKmk
        }


        /// <summary>
        /// 科目の分類
        /// </summary>
        private enum KmkMode
        {
            /// <summary>
            /// 科目に金額を設定する
            /// </summary>
            Kmk,

            /// <summary>
            /// 中科目に金額を設定する。
            /// </summary>
            Cyu,

            /// <summary>
            /// 小科目に金額を設定する。
            /// </summary>
            Sho
        }


        /// <summary>
        /// 金額の取扱いをこのクラスのインスタンスにやらせます。
        /// </summary>
        private abstract class MoneySetting
        {
            /// <summary>
            /// 科目の分類を取得します。
            /// </summary>
            /// <param name="detail"></param>
            /// <returns></returns>
            protected abstract KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail);


            /// <summary>
            /// 科目に金額をセットします。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="detail"></param>
            /// <param name="money"></param>
            /// <param name="calculationMoneyDictionary"></param>
            protected abstract void SetKmkMoney(CashFlowBreakdownMaster master,
                BECashFlowJournalCheckListDetail detail, decimal money,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary);

            /// <summary>
            /// 中科目に金額をセットします。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="detail"></param>
            /// <param name="money"></param>
            /// <param name="calculationMoneyDictionary"></param>
            protected abstract void SetCyuMoney(CashFlowBreakdownMaster master,
                BECashFlowJournalCheckListDetail detail, decimal money,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary);

            /// <summary>
            /// 小科目に金額をセットします。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="detail"></param>
            /// <param name="money"></param>
            /// <param name="calculationMoneyDictionary"></param>
            protected abstract void SetShoMoney(CashFlowBreakdownMaster master,
                BECashFlowJournalCheckListDetail detail, decimal money,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary);


            /// <summary>
            /// 指定された情報に対し、金額を設定します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="detail"></param>
            /// <param name="money"></param>
            /// <param name="calculationMoneyDictionary"></param>
            public void SetMoney(CashFlowBreakdownMaster master,
                BECashFlowJournalCheckListDetail detail, decimal money,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {

                // GetKmkMode picks the deepest level that has a nonzero id. Each deeper level also
                // posts to every level above it, so one amount reaches the Kmk total and each Hojo
                // entry on its path.
                switch (GetKmkMode(detail))
                {
                    //科目を名目に金額登録する。
                    case KmkMode.Kmk:
                        // Kmk level only: one entry is written, keyed (KmkId, 0).
                        SetKmkMoney(master, detail, money, calculationMoneyDictionary);
                        break;

                    //補助科目を登録する。
                    case KmkMode.Cyu:
                        // Cyu level: the entries (KmkId, 0) and (KmkId, CyuId) each get the
                        // amount.
                        SetCyuMoney(master, detail, money, calculationMoneyDictionary);
                        break;

                    //小科目を登録する。
                    case KmkMode.Sho:
                        // Sho level: (KmkId, 0), (KmkId, CyuId) and (KmkId, ShoId) each get the
                        // full amount, so adding up several keys of one KmkId counts that amount
                        // more than once.
                        SetShoMoney(master, detail, money, calculationMoneyDictionary);
                        break;

                    //その他はエラー
                    default:
                        // Every GetKmkMode override shown returns one of the three members handled
                        // above.
                        throw new TormetoBCException("科目区分が不正です。");
                }
            }





            /// <summary>
            /// 指定された補助科目、小科目から科目の分類を取得します。	
            /// </summary>
            /// <param name="detail"></param>
            /// <returns></returns>
            protected KmkMode GetKmkMode(int cyuId, int shoId)
            {
                //小科目のチェックを行います。
                if (shoId != 0)
                {
                    // Sho wins over Cyu. Example: ids (Cyu 12, Sho 0) give Cyu, and (Cyu 12, Sho
                    // 34) give Sho.
                    return KmkMode.Sho;
                }

                //中科目のチェックを行います。
                if (cyuId != 0)
                {
                    // A nonzero Cyu with a zero Sho posts to two levels.
                    return KmkMode.Cyu;
                }

                //科目のみの場合もあります。
                return KmkMode.Kmk;
            }



            /// <summary>
            /// 指定された科目情報を元に、科目に金額をセットします。
            /// </summary>
            /// <param name="drCrMode"></param>
            /// <param name="money"></param>
            /// <param name="kmkId"></param>
            /// <param name="kmkDictionary"></param>
            /// <param name="calculationMoneyDictionary"></param>
            protected void SetKmkMoney(DrCrMode drCrMode, decimal money, int kmkId,
                Dictionary<int, BEKmk> kmkDictionary,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                //科目マスタを取得出来ない時は処理対象外を意味する。
                BEKmk kmk = null;
                // A Kmk id that is not in the master's KmkDictionary drops the amount without
                // error, so ids outside the loaded records never reach the totals.
                if (kmkDictionary.TryGetValue(kmkId, out kmk) == false)
                {
                    return;
                }

                //借貸が一致するか？
                if (kmk.DrCrMode != drCrMode)
                {
                    // Amounts are stored in the record's own orientation, so a posting whose side
                    // differs from the record's DrCrMode is negated. Example: 1000 posted on the
                    // Dr side of a Cr-type Kmk is stored as -1000.
                    money *= -1;
                }

                //キー生成
                CalculationMoneyKey key = new CalculationMoneyKey(kmkId, 0);

                //登録されていれば加算、されていなければ追加
                if (calculationMoneyDictionary.ContainsKey(key))
                {
                    // An existing key accumulates, because many details, and both their Dr and Cr
                    // sides, can land on one key.
                    calculationMoneyDictionary[key] += money;
                }
                else
                {
                    // Key equality comes from the dictionary's comparer. With
                    // CalculationMoneyKeyComparer, two separately created keys with equal ids map
                    // to the same entry.
                    calculationMoneyDictionary.Add(key, money);
                }
            }

            /// <summary>
            /// 指定された補助科目情報を元に、科目に金額をセットします。
            /// </summary>
            /// <param name="drCrMode"></param>
            /// <param name="money"></param>
            /// <param name="kmkId"></param>
            /// <param name="cyuOrShoId"></param>
            /// <param name="hojokmkDictionary"></param>
            /// <param name="calculationMoneyDictionary"></param>
            protected void SetCyuShoMoney(DrCrMode drCrMode, decimal money, int kmkId, int cyuOrShoId,
                Dictionary<int, BEHojo> hojoDictionary,
                Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                //補助科目を取得出来ない時は処理対象外を意味する。
                BEHojo hojo = null;
                // The Hojo record is looked up by the Cyu or Sho id alone, while the stored key
                // pairs that id with kmkId.
                if (hojoDictionary.TryGetValue(cyuOrShoId, out hojo) == false)
                {
                    return;
                }

                //借貸が一致するか？
                if (hojo.DrCrMode != drCrMode)
                {
                    // The sign follows the Hojo record's DrCrMode, which may differ from its
                    // parent Kmk's. One posting can therefore be stored with opposite signs under
                    // (KmkId, 0) and (KmkId, HojoId).
                    money *= -1;
                }

                //キー生成
                CalculationMoneyKey key = new CalculationMoneyKey(kmkId, cyuOrShoId);

                //登録されていれば加算、されていなければ追加
                if (calculationMoneyDictionary.ContainsKey(key))
                {
                    // Like the Kmk level, Hojo entries add up over all details that reach them.
                    calculationMoneyDictionary[key] += money;
                }
                else
                {
                    // The first posting for this pair creates the entry with the sign-corrected
                    // amount.
                    calculationMoneyDictionary.Add(key, money);
                }
            }
        }


        /// <summary>
        /// DrMoneySetting
        /// </summary>
        private class DrCfMoneySetting : MoneySetting
        {
            /// <summary>
            /// The level comes from DrCfCyuId and DrCfShoId, the same ids the Cyu and Sho setters
            /// below write to.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.DrCfCyuId, detail.DrCfShoId);
            }

            /// <summary>
            /// Kmk level: only the DrCfKmkId total is written.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: parent total first, then the Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                // Both calls get the same uncorrected amount, and each applies its own record's
                // sign rule.
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfKmkId, detail.DrCfCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: posts to the Kmk, Cyu and Sho entries in that order.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
                // If DrCfCyuId is 0 and the Hojo dictionary has no entry for 0, this call adds
                // nothing and only the Kmk and Sho entries change.
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfKmkId, detail.DrCfCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfKmkId, detail.DrCfShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// DrTaxMoneySetting
        /// </summary>
        private  class DrCfTaxMoneySetting : MoneySetting
        {
            /// <summary>
            /// The tax level depends only on DrCfTaxCyuId and DrCfTaxShoId.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.DrCfTaxCyuId, detail.DrCfTaxShoId);
            }

            /// <summary>
            /// Kmk level: writes only to DrCfTaxKmkId.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: the tax Kmk total and the tax Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, detail.DrCfTaxCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: the tax Kmk, Cyu and Sho entries, each with the full amount.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, detail.DrCfTaxCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfTaxKmkId, detail.DrCfTaxShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// DrCfAdjustment
        /// </summary>
        private class DrCfAdjustmentMoneySetting : MoneySetting
        {
            /// <summary>
            /// The adjustment level depends only on DrCfAdjustmentCyuId and DrCfAdjustmentShoId.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.DrCfAdjustmentCyuId, detail.DrCfAdjustmentShoId);
            }

            /// <summary>
            /// Kmk level: writes only to DrCfAdjustmentKmkId, which in InDirect mode can be the
            /// adjustment dictionary or, for Torihiki details, the fund dictionary.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: the adjustment Kmk total and its Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, detail.DrCfAdjustmentCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: the adjustment Kmk, Cyu and Sho entries.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, detail.DrCfAdjustmentCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Dr, money, detail.DrCfAdjustmentKmkId, detail.DrCfAdjustmentShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// CrMoneySetting
        /// </summary>
        private class CrCfMoneyMoneySetting : MoneySetting
        {
            /// <summary>
            /// The Cr CF level comes from CrCfCyuId and CrCfShoId.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.CrCfCyuId, detail.CrCfShoId);
            }

            /// <summary>
            /// Kmk level: writes only to CrCfKmkId, with signs checked against DrCrMode.Cr.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: the Cr CF Kmk total and its Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfKmkId, detail.CrCfCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: the Cr CF Kmk, Cyu and Sho entries.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfKmkId, detail.CrCfCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfKmkId, detail.CrCfShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// CrTaxMoneySetting
        /// </summary>
        private class CrCfTaxMoneyMoneySetting : MoneySetting
        {
            /// <summary>
            /// The Cr tax level comes from CrCfTaxCyuId and CrCfTaxShoId.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.CrCfTaxCyuId, detail.CrCfTaxShoId);
            }

            /// <summary>
            /// Kmk level: writes only to CrCfTaxKmkId.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: the Cr tax Kmk total and its Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, detail.CrCfTaxCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: the Cr tax Kmk, Cyu and Sho entries.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, detail.CrCfTaxCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfTaxKmkId, detail.CrCfTaxShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// CrCfAdjustment
        /// </summary>
        private class CrCfAdjustmentMoneySetting : MoneySetting
        {
            /// <summary>
            /// The Cr adjustment level comes from CrCfAdjustmentCyuId and CrCfAdjustmentShoId.
            /// </summary>
            protected override KmkMode GetKmkMode(BECashFlowJournalCheckListDetail detail)
            {
                return GetKmkMode(detail.CrCfAdjustmentCyuId, detail.CrCfAdjustmentShoId);
            }

            /// <summary>
            /// Kmk level: writes only to CrCfAdjustmentKmkId.
            /// </summary>
            protected override void SetKmkMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Cyu level: the Cr adjustment Kmk total and its Cyu entry.
            /// </summary>
            protected override void SetCyuMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, detail.CrCfAdjustmentCyuId, master.HojoDictionary, calculationMoneyDictionary);
            }

            /// <summary>
            /// Sho level: the Cr adjustment Kmk, Cyu and Sho entries.
            /// </summary>
            protected override void SetShoMoney(CashFlowBreakdownMaster master, BECashFlowJournalCheckListDetail detail, decimal money, Dictionary<CalculationMoneyKey, decimal> calculationMoneyDictionary)
            {
                SetKmkMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, master.KmkDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, detail.CrCfAdjustmentCyuId, master.HojoDictionary, calculationMoneyDictionary);
                SetCyuShoMoney(DrCrMode.Cr, money, detail.CrCfAdjustmentKmkId, detail.CrCfAdjustmentShoId, master.HojoDictionary, calculationMoneyDictionary);
            }
        }


        /// <summary>
        /// 軸設定部署
        /// </summary>
        private abstract class AxisSetting
        {
            /// <summary>
            /// 分類グループ明細科目行にデータ設定します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <param name="axis"></param>
            protected abstract void SetGroupLineKmkItem(CashFlowBreakdownMaster master,
                CalculationMoney calculationMoney, BECashFlowAxis axis);


            /// <summary>
            /// 分類グループ行以外の科目行にデータ設定します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <param name="axis"></param>
            protected abstract void SetNormalKmkItem(CashFlowBreakdownMaster master,
                CalculationMoney calculationMoney, BECashFlowAxis axis);


            /// <summary>
            /// 合計行にデータ設定します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <param name="axis"></param>
            protected abstract void SetTotalItemCore(CashFlowBreakdownMaster master, 
                CalculationMoney calculationMoney, BECashFlowAxis axis);


            /// <summary>
            /// 集計金額を設定します。
            /// </summary>
            /// <param name="axis"></param>
            protected abstract void SetAmount(BECashFlowAxis axis);


            /// <summary>
            /// 軸を削除します。
            /// </summary>
            protected abstract void RemoveAxis(List<BECashFlowAxis> axisList);


            /// <summary>
            /// 軸を調整します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <returns></returns>
            /// <remarks>
            /// 軸には、金額、行・列のカッコを設定する。
            /// 不要となった軸を削除する。
            /// </remarks>
            public List<BECashFlowAxis> AdjustAxis(CashFlowBreakdownMaster master, CalculationMoney calculationMoney)
            {
                // Money is written into Kmk and Total rows first, since the removal step decides
                // by those amounts.
                List<BECashFlowAxis> axisList = SetMoney(master, calculationMoney);
                // Removal runs before the bracket reset, so the leaf test compares each row with
                // the neighbours that remain in the final list.
                RemoveAxis(axisList);
                // Brackets are reset only on rows that survived removal.
                ResetMoneyColumnBracket(axisList);
                // This is master.AxisList itself, now shorter and with its amounts filled.
                return axisList;
            }


            /// <summary>
            /// 軸に科目金額を設定します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <returns></returns>
            private List<BECashFlowAxis> SetMoney(CashFlowBreakdownMaster master, CalculationMoney calculationMoney)
            {
                // Rows are filled in list order. A Total row reads the calculation dictionaries,
                // or the details, rather than other rows, so its position does not change its
                // amount.
                master.AxisList.ForEach(axis =>
                {
                    switch (axis.DisplayItemType)
                    {
                        //科目行
                        case FundsDisplayItemType.Kmk:
                            // Kmk rows are split by KmkDataType into group lines and other Kmk
                            // rows.
                            SetKmkItem(master, calculationMoney, axis);
                            break;

                        //合計行
                        case FundsDisplayItemType.Total:
                            // Total rows go through the virtual SetTotalItem, which InDirect
                            // extends.
                            SetTotalItem(master, calculationMoney, axis);
                            break;

                        // Other display types, such as headings, keep their amounts unchanged.
                        default:
                            break;
                    }
                });

                // The same list object is returned, so the removals that follow edit
                // master.AxisList.
                return master.AxisList;
            }


            /// <summary>
            /// 科目行に金額設定を行います。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <param name="axis"></param>
            /// <remarks>
            /// 科目データタイプ - 分類グループ明細科目行は、画面入力で制御している。
            /// </remarks>
            private void SetKmkItem(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                //分類グループ行
                if (axis.KmkDataType == DataType.KmkGroupLine)
                {
                    //分類グループ科目明細を出力する場合のみ
                    if (master.Condition.KmkExpandCondition.IsOutputKmkGroup)
                    {
                        // Group lines get money only when IsOutputKmkGroup is set. Otherwise their
                        // amounts stay as they were, and the zero-row removal may later drop them.
                        SetGroupLineKmkItem(master, calculationMoney, axis);
                        // SetAmount runs after the columns are filled, so CfAmount reflects the
                        // new column values.
                        SetAmount(axis);
                    }
                }
                else
                {
                    // This covers every KmkDataType other than KmkGroupLine, including Cyu and Sho
                    // rows.
                    SetNormalKmkItem(master, calculationMoney, axis);
                    // CfAmount is recomputed from the filled columns, overwriting any earlier
                    // CfAmount.
                    SetAmount(axis);
                }
            }


            /// <summary>
            /// 合計行に金額設定を行います。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="calculationMoney"></param>
            /// <param name="axis"></param>
            protected virtual void SetTotalItem(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {

                // The core fills the columns and SetAmount then derives CfAmount. The InDirect
                // override adds amounts after this, straight into the columns and CfAmount.
                SetTotalItemCore(master, calculationMoney, axis);
                SetAmount(axis);
            }


            /// <summary>
            /// 分類グループで指定された科目IDのリストを取得します。
            /// </summary>
            /// <param name="kmkGroup"></param>
            /// <param name="kmkDictionary"></param>
            /// <returns></returns>
            protected List<int> GetExpandKmkIdList(BEKmk kmkGroup, Dictionary<int, BEKmk> kmkDictionary)
            {
                // A null group gives an empty list, which the callers treat as nothing to add.
                if (kmkGroup == null)
                {
                    return new List<int>();
                }

                // Breadth-first walk: each round replaces the target list with the children of the
                // groups found in the round before.
                List<BEKmk> targetKmkList = new List<BEKmk>() { kmkGroup };
                var expandKmkIdList = new List<int>();
                // The loop ends when a round finds no more children.
                while (targetKmkList.Count > 0)
                {
                    var nextTargetKmkList = new List<BEKmk>();
                    targetKmkList.ForEach(kmk =>
                    {
                        //科目又は補助科目が存在しない場合、科目明細
                        //存在する場合、科目分類
                        if ((kmk.KmkGroupCount == 0) &&
                            (kmk.KmkCount == 0))
                        {
                            // A record with KmkGroupCount and KmkCount both zero is a leaf and is
                            // collected. The starting group itself is collected when it has no
                            // child counts.
                            expandKmkIdList.Add(kmk.Id);
                        }
                        else
                        {
                            // Children are found by scanning the whole dictionary for entries
                            // whose KmkGroupId equals this Id. If the counts are nonzero but no
                            // entry points back, that branch simply ends.
                            nextTargetKmkList.AddRange(FindGroupKmk(kmk.Id, kmkDictionary));
                        }
                    });
                    // Leaves found in one round come before leaves from deeper rounds in the
                    // result.
                    targetKmkList = nextTargetKmkList;
                }
                // The list may be empty when no leaf is reached, and callers then leave the row
                // untouched.
                return expandKmkIdList;
            }


            /// <summary>
            /// 指定された科目グループIDから所属する科目リストを取得する。
            /// </summary>
            /// <param name="kmkGroupId"></param>
            /// <param name="kmkDictionary"></param>
            /// <returns></returns>
            private IEnumerable<BEKmk> FindGroupKmk(int kmkGroupId, Dictionary<int, BEKmk> kmkDictionary)
            {
                // This is a linear scan over every dictionary entry for each group that is
                // expanded.
                return kmkDictionary.Where(kmkPair => kmkPair.Value.KmkGroupId == kmkGroupId).Select(kmkPair => kmkPair.Value);
            }


            /// <summary>
            /// 分類グループ箇条の貸借区分調整を行います。
            /// </summary>
            /// <param name="axis"></param>
            /// <param name="money"></param>
            /// <param name="groupLineKmk"></param>
            /// <param name="targetKmk"></param>
            /// <returns></returns>
            protected decimal AdjustDrCrMode_GroupLineKmk(BECashFlowAxis axis, decimal money, BEKmk groupLineKmk, BEKmk targetKmk)
            {
                // Only the two Kmk-following modes correct each leaf's sign against the group
                // record. Other modes pass the leaf amount through, and AdjustDrCrMode later
                // applies their rule once to the summed total.
                if ((axis.FollowKmkDrCrMode != CfCalcDrCrMode.FollowKmkDrCrMode) &&
                    (axis.FollowKmkDrCrMode != CfCalcDrCrMode.ReverseKmkDrCrMode))
                {
                    return money;
                }

                // A leaf with the same DrCrMode as the group keeps its sign.
                if (groupLineKmk.DrCrMode == targetKmk.DrCrMode)
                {
                    return money;
                }
                else
                {
                    // Example: a Dr group and a Cr leaf with 200 gives -200.
                    return -1 * money;
                }
            }


            /// <summary>
            /// 行データに応じた貸借区分の基準で金額符号を調整します。
            /// </summary>
            /// <param name="master"></param>
            /// <param name="axis"></param>
            /// <param name="money"></param>
            /// <returns></returns>
            protected decimal AdjustDrCrMode(CashFlowBreakdownMaster master, BECashFlowAxis axis, decimal money)
            {
                // The row's FollowKmkDrCrMode decides how a stored amount, which is in its
                // record's orientation, is turned into the row's sign.
                switch (axis.FollowKmkDrCrMode)
                {
                    //科目、補助科目の貸借に連動
                    case CfCalcDrCrMode.FollowDrCrMode:

                    //通常仕訳入力の時のみ科目、補助科目の貸借に連動
                    case CfCalcDrCrMode.OnlyJournalFollowDrCrMode:
                        {
                            // Both follow modes compare the row's DrCrMode with its own Kmk or
                            // Hojo record, and OnlyJournalFollowDrCrMode is handled exactly like
                            // FollowDrCrMode here.
                            if (InvertsSign_FollowDrCrMode(master, axis))
                            {
                                // Example: a Dr row over a Cr record turns a stored 500 into -500.
                                return -1 * money;
                            }
                            else
                            {
                                return money;
                            }
                        }

                    //集計科目の貸借に連動
                    case CfCalcDrCrMode.FollowKmkDrCrMode:
                        // The amount is already in the record's orientation and passes unchanged.
                        return money;

                    //集計科目の反対の貸借に連動
                    case CfCalcDrCrMode.ReverseKmkDrCrMode:
                        // Reverse mode always negates, so 150 becomes -150.
                        return -1 * money;

                    //その他
                    default:
                        // Any other mode value stops the build with a TormetoBCException.
                        throw new TormetoBCException("キャッシュ・フロー集計時の貸借区分の判断基準が不正です。");
                }
            }


            /// <summary>
            /// DrCrMode調整が必要かどうかの判定 - 科目、補助科目の借方貸方 に連動
            /// </summary>
            /// <param name="master"></param>
            /// <param name="axis"></param>
            /// <param name="targetKmk"></param>
            /// <returns></returns>
            private bool InvertsSign_FollowDrCrMode(CashFlowBreakdownMaster master, BECashFlowAxis axis)
            {
                //科目の貸借区分
                DrCrMode drCrMode = DrCrMode.None;

                //科目データタイプが科目分類グループ行科目行の場合は、科目を見る
                if (axis.KmkDataType == DataType.KmkGroupLine ||
                    axis.KmkDataType == DataType.KmkLine)
                {
                    // Indexer lookups throw KeyNotFoundException when the row's KmkId or HojoId is
                    // missing from the master dictionaries.
                    drCrMode = master.KmkDictionary[axis.KmkId].DrCrMode;
                }
                //補助科目
                else
                {
                    // Every row type other than KmkGroupLine and KmkLine, such as Cyu and Sho
                    // rows, takes its DrCrMode from the Hojo record.
                    drCrMode = master.HojoDictionary[axis.HojoId].DrCrMode;

                }

                //軸と科目が借貸逆の場合は、符号を反対にする。
                return (axis.DrCrMode != drCrMode);
            }


            /// <summary>
            /// 合計行の貸借区分の取扱いを判定し返却する。
            /// </summary>
            /// <param name="totalItem"></param>
            /// <param name="targetKmk"></param>
            /// <param name="money"></param>
            /// <returns></returns>
            protected decimal AdjustDrCrMode_TotalItem(BECashFlowAxisTotalItem totalItem, BEKmk targetKmk, decimal money)
            {
                // This uses the same modes as AdjustDrCrMode, but compares the total item's
                // DrCrMode with the Kmk behind each contributing entry, one entry at a time.
                switch (totalItem.FollowKmkDrCrMode)
                {
                    //科目の借貸に連動
                    case CfCalcDrCrMode.FollowDrCrMode:

                    //通常仕訳でのみ科目の借貸に連動
                    case CfCalcDrCrMode.OnlyJournalFollowDrCrMode:
                        // Example: a Cr total item and a Dr Kmk entry of 400 add -400 to the
                        // total.
                        if (totalItem.DrCrMode == targetKmk.DrCrMode)
                        {
                            return money;
                        }
                        else
                        {
                            return -1 * money;
                        }

                    //科目の符号に連動
                    case CfCalcDrCrMode.FollowKmkDrCrMode:
                        // The entry keeps its stored sign.
                        return money;

                    //科目の反対符号に連動
                    case CfCalcDrCrMode.ReverseKmkDrCrMode:
                        // The entry is added negated.
                        return -1 * money;

                    //その他
                    default:
                        // Unknown modes on a total item abort the build.
                        throw new TormetoBCException("キャッシュ・フロー集計時の貸借区分の判断基準が不正です。");
                }
            }


            /// <summary>
            /// DisplayItemTypeが科目、合計以外の行を削除します。
            /// </summary>
            /// <param name="axisList"></param>
            protected void RemoveAxisBase(List<BECashFlowAxis> axisList)
            {
                // Drops Kmk and Total rows whose three amounts are all zero, except rows with
                // AttributeType Other. Every other display type stays.
                axisList.RemoveAll(axis =>
                {
                    //科目行、合計行の場合に、指定された場合は削除する。
                    return IsTargetRemoveItemByDisplayItemType(axis);
                });
            }


            /// <summary>
            /// 指定された行が削除対象かどうかを判定する
            /// </summary>
            /// <param name="axis"></param>
            /// <returns></returns>
            /// <remarks>
            /// 科目行、合計行の場合に、指定された場合に判定する。
            /// </remarks>
            private bool IsTargetRemoveItemByDisplayItemType(BECashFlowAxis axis)
            {
                // Only Total and Kmk rows can be removed by amount here.
                switch (axis.DisplayItemType)
                {
                    //合計行
                    case FundsDisplayItemType.Total:

                    //科目行
                    case FundsDisplayItemType.Kmk:
                        // Both types go through the same amount check.
                        return IsTargetRemoveItemByMoney(axis);

                    //その他
                    default:
                        // Headings and other row types are never removed by this step.
                        return false;
                }
            }


            /// <summary>
            /// 指定された行が科目行か合計行で金額が全て0円の時に判定する。
            /// </summary>
            /// <param name="axis"></param>
            /// <returns></returns>
            /// <remarks>
            /// 削除可能 - 金額が全てゼロ
            /// 削除不可 - 定形区分がその他
            /// </remarks>
            private bool IsTargetRemoveItemByMoney(BECashFlowAxis axis)
            {
                // Only Kmk and Total rows carry money, so any other type is never removed by
                // amount.
                if (CashFlowBreakdownMakerTool.IsMoneyAxisItem(axis) == false)
                {
                    return false;
                }

                //定形区分でその他の場合は、削除出来ない。
                if (axis.AttributeType == CfAttributeType.Other)
                {
                    // Other rows stay even when all their amounts are zero.
                    return false;
                }

                // Removal needs the fund, adjustment and CfAmount columns all to be zero.
                return IsAll0Yen(axis);
            }


            /// <summary>
            /// 指定された行の金額が全て0円かどうかを判断する。
            /// </summary>
            /// <param name="axis"></param>
            /// <returns></returns>
            private bool IsAll0Yen(BECashFlowAxis axis)
            {
                // A row with no money entry counts as zero and can be removed.
                if (axis.MoneyDictionary.Count == 0)
                {
                    return true;
                }
                //DictionaryのKeyは0。科目照会に表示するのは1列だから。
                var moneyData = axis.MoneyDictionary[0];
                // All three columns must be zero. A row with fund 500 and adjustment -500 has a
                // CfAmount of 0 in InDirect mode, but it stays because its columns are nonzero.
                return ((moneyData.FundTransaction == 0) &&
                            (moneyData.Adjustment == 0) &&
                            (moneyData.CfAmount == 0));
            }


            /// <summary>
            /// 集計明細行で定形区分に対して明細行が全て０円の場合は削除する。
            /// </summary>
            /// <param name="axisList"></param>
            /// <remarks>
            /// その他の定形区分は削除を行わない。
            /// </remarks>
            protected void RemoveAxisByAttributeType(List<BECashFlowAxis> axisList)
            {
                //存在している定形区分ごとに判定する。（定形区分ごとに定義された明細行が存在しない時は、削除出来ない。）
                var distinctAttributeTypeList = axisList.ConvertAll(axis => axis.AttributeType).Distinct();
                // ConvertAll copies the types into a new list first, so the removals inside the
                // loop do not disturb this enumeration.
                foreach (var attributeType in distinctAttributeTypeList)
                {
                    //定形区分ごとの削除を行わない定形区分 - その他
                    if (attributeType == CfAttributeType.Other)
                    {
                        // Other is never removed by type.
                        continue;
                    }

                    // For each type, zero Kmk rows of exactly that type are removed. Other rows of
                    // that type are removed when every row whose type includes its bits is all
                    // zero.
                    axisList.RemoveAll(axis =>
                    {
                        if (axis.DisplayItemType == FundsDisplayItemType.Kmk)
                        {
                            // Kmk rows are judged only by their own amounts.
                            return IsRemoveAxis_Kmk(axis, attributeType);
                        }

                        // Total rows and headings of this type are judged by the rows related to
                        // them through their type bits.
                        return IsRemoveAxis(axis, axisList, attributeType);
                    });
                }
            }


            /// <summary>
            /// 指定された行が削除対象かどうかを判定する
            /// </summary>
            /// <param name="axis"></param>
            /// <param name="axisList"></param>
            /// <param name="attributeType"></param>
            /// <returns></returns>
            private bool IsRemoveAxis_Kmk(BECashFlowAxis axis, CfAttributeType attributeType)
            {
                // Rows of another type are left for their own round of the loop.
                if (axis.AttributeType != attributeType)
                {
                    return false;
                }

                // The row goes when its own three amounts are zero.
                return IsAll0Yen(axis);
            }


            /// <summary>
            /// 指定された行の金額が削除対象かどうか判定する。
            /// </summary>
            /// <param name="axisList"></param>
            /// <param name="axis"></param>
            /// <returns></returns>
            private bool IsRemoveAxis(BECashFlowAxis axis, List<BECashFlowAxis> axisList, CfAttributeType attributeType)
            {
                //定形区分が異なるものは削除しない。
                if (axis.AttributeType != attributeType)
                {
                    // Only rows of the current type are candidates.
                    return false;
                }

                //当該定形区分の科目行が0円かどうかを判定する
                List<BECashFlowAxis> searchList = axisList.FindAll(target =>
                {
                    // This is a bit test: a row matches when its AttributeType contains every bit
                    // of the candidate's type. Example: type 0b0100 matches rows typed 0b0100 and
                    // 0b0110.
                    return ((target.AttributeType & axis.AttributeType) == axis.AttributeType);
                });
                // A heading of the type is removed when none of the matching rows has money. Such
                // a heading is all zero itself, so it can match its own search.
                return ((searchList.Count == 0) ||
                    searchList.All(child => IsAll0Yen(child)));
            }


            /// <summary>
            /// 全部が「その他」で削除
            /// </summary>
            /// <param name="axisList"></param>
            protected void RemoveAxisAll(List<BECashFlowAxis> axisList)
            {
                // Only when every remaining row is Other is the whole list cleared; an empty list
                // also passes this test and stays empty.
                if (axisList.All(axis => axis.AttributeType == CfAttributeType.Other))
                {
                    // Clearing the list makes Make return an empty result.
                    axisList.RemoveAll(item => true);
                }
            }


            /// <summary>
            /// 不要となったカッコを取る
            /// </summary>
            /// <param name="axisList"></param>
            /// <remarks>
            /// 末端の科目に対し、カッコを取る。
            /// （親科目行にカッコがあるけど、子科目行にカッコがない場合に親科目行のカッコを削除。
            /// </remarks>
            private void ResetMoneyColumnBracket(List<BECashFlowAxis> axisList)
            {
                // Only leaf Kmk rows without Bracket are set to MoneyColumnBracket.None; non-leaf
                // rows keep whatever they had.
                axisList.ForEach(axis =>
                {
                    // Parent rows, Total rows and headings keep their bracket setting.
                    if (IsKmkBottom(axisList, axis) == false)
                    {
                        return;
                    }

                    //既にカッコの付いている説はそのまま
                    if (axis.MoneyColumnBracket == MoneyColumnBracket.Bracket)
                    {
                        // A leaf that has Bracket keeps it.
                        return;
                    }

                    // Any other bracket value on a leaf is cleared.
                    axis.MoneyColumnBracket = MoneyColumnBracket.None;
                });
            }


            /// <summary>
            /// 指定された軸が最下位の科目行かどうかを判定する。
            /// </summary>
            /// <param name="axisList"></param>
            /// <param name="targetAxis"></param>
            /// <returns></returns>
            /// <remarks>
            /// 科目構成の階層ごとに定義されている。（階層の下位の行が存在しない場合に最下位と判定）
            /// １．分類グループ科目行、科目行　　－　最下位
            /// ２．下位の階層科目行なし　　　　　－　最下位
            /// ３．中科目行に対する小科目行　　　－　最下位
            /// ４．小科目行　　　　　　　　　　　－　最下位
            /// </remarks>
            private bool IsKmkBottom(List<BECashFlowAxis> axisList, BECashFlowAxis targetAxis)
            {
                //科目行以外は最下位はありえない。
                if (targetAxis.DisplayItemType != FundsDisplayItemType.Kmk)
                {
                    // Total rows and headings are never leaves.
                    return false;
                }

                //次の行がなければ、最下位。
                BECashFlowAxis nextAxis = GetNextAxis(axisList, targetAxis);
                // The last row, or a Kmk row followed by a Total or heading row, is a leaf.
                if (nextAxis == null ||
                    nextAxis.DisplayItemType != FundsDisplayItemType.Kmk)
                {
                    // No lower row follows, so this row is the bottom of its branch.
                    return true;
                }

                //１．分類グループ科目行、科目行　　－　最下位
                switch (targetAxis.KmkDataType)
                {
                    case DataType.KmkGroupLine:
                        // A group line is a leaf if another group or account line follows.
                        return ((nextAxis.KmkDataType == DataType.KmkGroupLine) ||
                                    (nextAxis.KmkDataType == DataType.KmkLine));

                    // A Kmk line followed by a Cyu or Sho line has children below it and is not a
                    // leaf.
                    case DataType.KmkLine:
                        return ((nextAxis.KmkDataType == DataType.KmkGroupLine) ||
                                    (nextAxis.KmkDataType == DataType.KmkLine));

                    // ２．下位の階層科目行なし　　　　　－　最下位
                    // ３．中科目行に対する小科目行　　　－　最下位
                    case DataType.CyuLine:
                        // A Cyu line is a leaf unless a Sho line follows it directly.
                        return (nextAxis.KmkDataType != DataType.ShoLine);

                    //４．小科目行　　　　　　　　　　　－　最下位
                    case DataType.ShoLine:
                        // A Sho line never has rows below it.
                        return true;

                    // その他
                    default:
                        // A Kmk row with any other KmkDataType aborts the whole build with a
                        // TormetoBEException.
                        throw new TormetoBEException("科目データタイプが不正です。");
                }
            }


            /// <summary>
            /// 指定した行の下にある行を返却する。
            /// </summary>
            /// <param name="axisList"></param>
            /// <param name="targetAxis"></param>
            /// <returns></returns>
            private BECashFlowAxis GetNextAxis(List<BECashFlowAxis> axisList, BECashFlowAxis targetAxis)
            {
                // Each call scans the list from the start, so the bracket pass grows with the
                // square of the row count.
                int currentIndex = axisList.IndexOf(targetAxis);

                int nextIndex = currentIndex + 1;
                // Past the last row, nextIndex equals Count, which means there is no next row.
                if (axisList.Count == nextIndex)
                {
                    return null;
                }

                return axisList[nextIndex];
            }
        }


        /// <summary>
        /// AxisSetting_Direct
        /// </summary>
        private class AxisSetting_Direct : AxisSetting
        {
            /// <summary>
            /// A group line sums the fund totals of every leaf Kmk under the group, each
            /// sign-corrected against the group record, and then applies the row's own sign rule
            /// once to the sum.
            /// </summary>
            protected override void SetGroupLineKmkItem(CashFlowBreakdownMaster master,
                CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                //分類グループ明細科目行に指定された科目IDのリストを取得
                BEKmk groupLineKmk = master.KmkDictionary[axis.KmkId];
                // The indexer above throws if the row's KmkId is missing from the dictionary; the
                // walk itself never returns null.
                List<int> targetKmkIdList = GetExpandKmkIdList(groupLineKmk, master.KmkDictionary);
                if (targetKmkIdList.Count == 0)
                {
                    // A group with no leaves leaves the row's amount unchanged.
                    return;
                }

                decimal totalFundTransaction = 0;


                targetKmkIdList.ForEach(kmkId =>
                {
                    //資金取引の金額を取得する。
                    var fundTransaction = default(decimal);
                    // Only the Kmk-level key (kmkId, 0) is read, and every Cyu or Sho posting also
                    // reached that key.
                    if (calculationMoney.FundTransactionDictionary.TryGetValue(new CalculationMoneyKey(kmkId, 0), out fundTransaction) == false)
                    {
                        fundTransaction = 0;
                    }

                    //資金取引科目　符号調整
                    totalFundTransaction += AdjustDrCrMode_GroupLineKmk(axis, fundTransaction, groupLineKmk, master.KmkDictionary[kmkId]);
                });

                // Example: leaves A 300 and B -100 give 200, which FollowDrCrMode may then negate
                // by comparing the row with the group record.
                axis.MoneyDictionary[0].FundTransaction += AdjustDrCrMode(master, axis, totalFundTransaction);
            }


            /// <summary>
            /// A normal row reads exactly one dictionary entry.
            /// </summary>
            protected override void SetNormalKmkItem(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                // The key pairs the row's KmkId and HojoId, matching how SetKmkMoney and
                // SetCyuShoMoney stored them.
                var calculationMoneyKey = new CalculationMoneyKey(axis.KmkId, axis.HojoId);

                //資金取引の金額を取得する。
                var fundTransaction = default(decimal);
                // A missing key means nothing was posted there, so zero is added.
                if (calculationMoney.FundTransactionDictionary.TryGetValue(calculationMoneyKey, out fundTransaction) == false)
                {
                    fundTransaction = 0;
                }

                //資金取引科目　符号調整
                axis.MoneyDictionary[0].FundTransaction += AdjustDrCrMode(master, axis, fundTransaction);
            }


            /// <summary>
            /// A Total row scans every Kmk-level entry and adds each one whose Kmk belongs to one
            /// of the row's TotalItemList group types.
            /// </summary>
            protected override void SetTotalItemCore(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                foreach (KeyValuePair<CalculationMoneyKey, decimal> fundTransaction in calculationMoney.FundTransactionDictionary)
                {
                    //科目行の場合のみ
                    if (fundTransaction.Key.HojoId == 0)
                    {
                        var kmk = master.KmkDictionary[fundTransaction.Key.KmkId];
                        // Find returns the first item whose GroupType the Kmk belongs to, so item
                        // order decides which sign rule applies when several items match.
                        var totalItem = axis.TotalItemList.Find(item => kmk.IsGroupType(item.GroupType));

                        if (totalItem != null)
                        {
                            // Entries with no matching item are not counted in this row.
                            axis.MoneyDictionary[0].FundTransaction += AdjustDrCrMode_TotalItem(totalItem, kmk, fundTransaction.Value);
                        }
                    }
                }
            }



            /// <summary>
            /// Direct mode has no adjustment column, so CfAmount is overwritten with the fund
            /// amount.
            /// </summary>
            protected override void SetAmount(BECashFlowAxis axis)
            {
                //集計額を加算する。(資金取引＋調整額）
                axis.MoneyDictionary[0].CfAmount = axis.MoneyDictionary[0].FundTransaction;
            }


            /// <summary>
            /// 軸が不要となったのを削除する。
            /// </summary>
            /// <param name="axisList"></param>
            protected override void RemoveAxis(List<BECashFlowAxis> axisList)
            {
                // Zero rows go first, then the per-type cleanup, then the removal that depends on
                // CorporateTax, and finally the clear when only Other remains.
                RemoveAxisBase(axisList);
                RemoveAxisByAttributeType(axisList);
                // This runs after the type cleanup, so it only sees CorporateTax rows that
                // survived.
                RemoveAxis_事業活動_直接_法人税等(axisList);
                // This runs last, so the all-Other check uses the final rows.
                RemoveAxisAll(axisList);
            }


            /// <summary>
            /// 不要となった「事業活動キャッシュ・フロー_直接法_法人税等」を削除します。
            /// </summary>
            /// <param name="axisList"></param>
            private void RemoveAxis_事業活動_直接_法人税等(List<BECashFlowAxis> axisList)
            {
                // Rows are removed only when no CorporateTax row is left in the list.
                if (Removes_事業活動_直接_法人税等(axisList))
                {
                    axisList.RemoveAll(axis =>
                    {
                        // Every row typed exactly Operations_Direct_IncomeAndExpenses is removed,
                        // whatever its amounts.
                        return (axis.AttributeType == CfAttributeType.Operations_Direct_IncomeAndExpenses);
                    });
                }
            }


            /// <summary>
            /// 「事業活動キャッシュ・フロー_直接法_法人税等」を削除するのかどうかを判定する。
            /// </summary>
            /// <param name="axisList"></param>
            /// <returns></returns>
            /// <remarks>
            /// 出力の経常区分に「事業活動キャッシュ・フロー_直接法_法人税等」があれば、「法人税、住民税及び事業税」を削除しない。
            /// 出力の経常区分になければ、削除する。
            /// </remarks>
            private bool Removes_事業活動_直接_法人税等(List<BECashFlowAxis> axisList)
            {
                // True when no row of type Operations_Direct_CorporateTax remains after the
                // earlier removals.
                return (
                    axisList.Exists(axis =>
                    {
                        return (axis.AttributeType == CfAttributeType.Operations_Direct_CorporateTax);
                    }) == false
                    );
            }

        }


        /// <summary>
        /// AxisSetting_Indirect
        /// </summary>
        private class AxisSetting_Indirect : AxisSetting
        {
            /// <summary>
            /// This is the same group walk as in Direct mode, but each leaf adds both its fund
            /// total and its adjustment total, and each is sign-corrected on its own.
            /// </summary>
            protected override void SetGroupLineKmkItem(CashFlowBreakdownMaster master,
                CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                //分類グループ明細科目行に指定された科目IDのリストを取得
                BEKmk groupLineKmk = master.KmkDictionary[axis.KmkId];
                // An empty leaf list leaves both columns unchanged.
                List<int> targetKmkIdList = GetExpandKmkIdList(groupLineKmk, master.KmkDictionary);
                if (targetKmkIdList.Count == 0)
                {
                    return;
                }

                decimal totalFundTransaction = 0;
                decimal totalAdjustment = 0;

                targetKmkIdList.ForEach(kmkId =>
                {
                    // The indexer throws if a leaf id is missing, although leaves come from this
                    // same dictionary.
                    var kmk = master.KmkDictionary[kmkId];

                    //資金取引の金額を取得する。
                    var fundTransaction = default(decimal);
                    // Only the Kmk-level fund entry of each leaf is read.
                    if (calculationMoney.FundTransactionDictionary.TryGetValue(new CalculationMoneyKey(kmkId, 0), out fundTransaction) == false)
                    {
                        fundTransaction = 0;
                    }

                    //資金取引科目　符号調整
                    totalFundTransaction += AdjustDrCrMode_GroupLineKmk(axis, fundTransaction, groupLineKmk, kmk);


                    //調整計算の金額を取得する。
                    var adjustment = default(decimal);
                    // In InDirect mode Calculate replaced this dictionary with one that uses the
                    // key comparer, so a newly built key finds the stored entry.
                    if (calculationMoney.AdjustmentDictionary.TryGetValue(new CalculationMoneyKey(kmkId, 0), out adjustment) == false)
                    {
                        adjustment = 0;
                    }

                    //調整計算科目　符号調整
                    totalAdjustment += AdjustDrCrMode_GroupLineKmk(axis, adjustment, groupLineKmk, kmk);                    
                });

                // The row's sign rule is applied once to the summed fund amount.
                axis.MoneyDictionary[0].FundTransaction += AdjustDrCrMode(master, axis, totalFundTransaction);
                // The same rule is applied once to the summed adjustment amount.
                axis.MoneyDictionary[0].Adjustment += AdjustDrCrMode(master, axis, totalAdjustment);
            }


            /// <summary>
            /// A normal row reads one fund entry and one adjustment entry under the same key.
            /// </summary>
            protected override void SetNormalKmkItem(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                // The same key is used for both dictionaries, so a row sees the fund and
                // adjustment postings of the same Kmk and Hojo pair.
                var calculationMoneyKey = new CalculationMoneyKey(axis.KmkId, axis.HojoId);

                //資金取引の金額を取得する。
                var fundTransaction = default(decimal);
                // No fund posting for this pair adds zero.
                if (calculationMoney.FundTransactionDictionary.TryGetValue(calculationMoneyKey, out fundTransaction) == false)
                {
                    fundTransaction = 0;
                }

                //資金取引科目　符号調整
                axis.MoneyDictionary[0].FundTransaction += AdjustDrCrMode(master, axis, fundTransaction);


                //調整計算の金額を取得する。
                var adjustment = default(decimal);
                // No adjustment posting for this pair adds zero.
                if (calculationMoney.AdjustmentDictionary.TryGetValue(calculationMoneyKey, out adjustment) == false)
                {
                    adjustment = 0;
                }

                //調整計算科目　符号調整
                axis.MoneyDictionary[0].Adjustment += AdjustDrCrMode(master, axis, adjustment);
            }


            /// <summary>
            /// The base fill runs first and sets CfAmount to fund plus adjustment. Detail amounts
            /// are then added to a column and to CfAmount directly, so CfAmount is not recomputed
            /// afterwards.
            /// </summary>
            protected override void SetTotalItem(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {

                base.SetTotalItem(master, calculationMoney, axis);
                // This runs once for each Total row, scanning every detail each time.
                SetAmount_当期一般正味財産増減額(master, axis);
            }

            /// <summary>
            /// Fund and adjustment columns are each summed over their own dictionary, using the
            /// same TotalItemList rules.
            /// </summary>
            protected override void SetTotalItemCore(CashFlowBreakdownMaster master, CalculationMoney calculationMoney, BECashFlowAxis axis)
            {
                // The fund column gets the sign-adjusted sum of the matching Kmk-level fund
                // entries.
                axis.MoneyDictionary[0].FundTransaction += CalculateTotalItemMoney(
                    axis, master.KmkDictionary, calculationMoney.FundTransactionDictionary);

                // The adjustment column gets the matching Kmk-level adjustment entries, summed the
                // same way.
                axis.MoneyDictionary[0].Adjustment += CalculateTotalItemMoney(
                    axis, master.KmkDictionary, calculationMoney.AdjustmentDictionary);
            }


            /// <summary>
            /// 金額計算処理
            /// </summary>
            /// <param name="axis"></param>
            /// <param name="targetDictionary"></param>
            /// <remarks></remarks>
            private decimal CalculateTotalItemMoney(BECashFlowAxis axis, Dictionary<int, BEKmk> kmkDictionary, Dictionary<CalculationMoneyKey, decimal> fundTransactionDictionary)
            {
                // Starts at zero, so a row whose group types match nothing adds zero.
                var money = default(decimal);

                // Every entry is visited, whatever the dictionary holds.
                foreach (KeyValuePair<CalculationMoneyKey, decimal> fundTransaction in fundTransactionDictionary)
                {
                    //科目行の場合のみ
                    if (fundTransaction.Key.HojoId == 0)
                    {
                        // The indexer throws if an entry's KmkId is missing from the dictionary,
                        // but SetKmkMoney only stores keys it found there.
                        var kmk = kmkDictionary[fundTransaction.Key.KmkId];
                        // The first matching item supplies the sign rule.
                        var totalItem = axis.TotalItemList.Find(item => kmk.IsGroupType(item.GroupType));

                        if (totalItem != null)
                        {
                            // Example: a total item in ReverseKmkDrCrMode adds -250 for an entry
                            // of 250.
                            money += AdjustDrCrMode_TotalItem(totalItem, kmk, fundTransaction.Value);
                        }
                    }
                }

                // The sum is returned for the caller to add onto the column.
                return money;
            }


            /// <summary>
            /// 当期一般正味財産増減額を算出し、設定する。
            /// </summary>
            /// <param name="axis"></param>
            /// <remarks>
            /// 当期一般正味財産増減額、前期繰越収支差額、指定正味財産への振替額 等で分類グループ科目明細に科目が含まれていない科目に対し、集計する。
            /// </remarks>
            private void SetAmount_当期一般正味財産増減額(CashFlowBreakdownMaster master, BECashFlowAxis axis)
            {
                // Only details with CfPLTradeMode set are read, and each side is filtered by BuId
                // as in the calculation pass. Each Total row sums only the details that match its
                // own TotalItemList.
                master.DetailList.ForEach(detail =>
                {
                    //損益取引仕訳ではない場合は対象外
                    if (detail.CfPLTradeMode == false)
                    {
                        return;
                    }

                    //借方
                    if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.DrBuId, master.BuIdHashSet))
                    {
                        // The Dr side is judged by the detail's DrKmkId.
                        SetAmount_当期一般正味財産増減額_Dr(master, axis, detail);
                    }

                    //貸方
                    if (CashFlowBreakdownMakerTool.IsTargetCalculation(detail.SlipData.CrBuId, master.BuIdHashSet))
                    {
                        // The Cr side is judged by the detail's CrKmkId.
                        SetAmount_当期一般正味財産増減額_Cr(master, axis, detail);
                    }
                });
            }


            /// <summary>
            /// 当期一般正味財産増減額を算出し、借方設定する。
            /// </summary>
            /// <param name="axis"></param>
            /// <remarks>
            /// 当期一般正味財産増減額、前期繰越収支差額、指定正味財産への振替額 等で分類グループ科目明細に科目が含まれていない科目に対し、集計する。
            /// </remarks>
            private void SetAmount_当期一般正味財産増減額_Dr(CashFlowBreakdownMaster master, BECashFlowAxis axis, BECashFlowJournalCheckListDetail drDetail)
            {
                //科目がなければ対象外
                BEKmk kmk = null;
                // This uses the detail's DrKmkId, not the CF target ids used by the MoneySetting
                // classes.
                if (master.KmkDictionary.TryGetValue(drDetail.SlipData.DrKmkId, out kmk) == false)
                {
                    return;
                }

                //キャッシュ・フロー計算書に関する科目気グループの場合には、集計しない。
                if (kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書)) 
                {
                    // Kmk records in the Koeki20 group tested here are skipped.
                    return;
                }

                //対象の分類グループ科目
                var totalItem = axis.TotalItemList.Find(item => kmk.IsGroupType(item.GroupType));
                // A Kmk outside every group of this Total row adds nothing to it.
                if (totalItem == null)
                {
                    return;
                }

                // This holds the sign-adjusted Dr amount.
                decimal crAmount = 0;

                //消費税の抜き差しなどによって金額を分ける。
                if (master.Condition.OtherCondition.IsInTax)            //消費税込み
                {
                    //借方合計金額 = 借方金額 + 借方消費税金額
                    crAmount = AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Dr, drDetail.SlipData.DrMoney + drDetail.SlipData.DrTaxMoney);
                    // Torihiki details go into the fund column, and every other detail goes into
                    // the adjustment column.
                    if (drDetail.Header.InputProgramClass == InputProgramClass.Torihiki)
                    {
                        axis.MoneyDictionary[0].FundTransaction += crAmount;
                    }
                    else                                               
                    {
                        axis.MoneyDictionary[0].Adjustment += crAmount;
                    }
                    // CfAmount gets the same amount added directly. Example: SetAmount left 100 +
                    // 50 = 150, and a 40 Dr detail on a Dr total item adds 40 to adjustment and
                    // brings CfAmount to 190.
                    axis.MoneyDictionary[0].CfAmount += AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Dr, drDetail.SlipData.DrMoney + drDetail.SlipData.DrTaxMoney);
                }
                else                                                    //消費税抜き
                {
                    // Without tax, only DrMoney is used.
                    crAmount = AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Dr, drDetail.SlipData.DrMoney);
                    // The column choice is the same as in the tax-included branch.
                    if (drDetail.Header.InputProgramClass == InputProgramClass.Torihiki)
                    {
                        axis.MoneyDictionary[0].FundTransaction += crAmount;
                    }
                    else
                    {
                        axis.MoneyDictionary[0].Adjustment += crAmount;
                    }
                    // CfAmount again gets the same adjusted amount as the column.
                    axis.MoneyDictionary[0].CfAmount += AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Dr, drDetail.SlipData.DrMoney);
                }
            }


            /// <summary>
            /// 当期一般正味財産増減額を算出し、貸方設定する。
            /// </summary>
            /// <param name="axis"></param>
            /// <remarks>
            /// 当期一般正味財産増減額、前期繰越収支差額、指定正味財産への振替額 等で分類グループ科目明細に科目が含まれていない科目に対し、集計する。
            /// </remarks>
            private void SetAmount_当期一般正味財産増減額_Cr(CashFlowBreakdownMaster master, BECashFlowAxis axis, BECashFlowJournalCheckListDetail crDetail)
            {
                //科目がなければ対象外
                BEKmk kmk = null;
                // This uses the detail's CrKmkId.
                if (master.KmkDictionary.TryGetValue(crDetail.SlipData.CrKmkId, out kmk) == false)
                {
                    return;
                }

                //キャッシュ・フロー計算書に関する科目気グループの場合には、集計しない。
                if (kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書)) 
                {
                    // Kmk records in this group are skipped on the Cr side too.
                    return;
                }

                //対象の分類グループ科目
                var totalItem = axis.TotalItemList.Find(item => kmk.IsGroupType(item.GroupType));
                // A Kmk outside every group of this Total row adds nothing.
                if (totalItem == null)
                {
                    return;
                }

                // This holds the sign-adjusted Cr amount.
                decimal crAmount = 0;

                //消費税の抜き差しなどによって金額を分ける。
                if (master.Condition.OtherCondition.IsInTax)            //消費税込み
                {
                    //貸方合計金額 = 貸方金額 + 貸方消費税金額
                    crAmount = AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Cr, crDetail.SlipData.CrMoney + crDetail.SlipData.CrTaxMoney);
                    // Torihiki details go into the fund column, and all others into adjustment.
                    if (crDetail.Header.InputProgramClass == InputProgramClass.Torihiki)
                    {
                        axis.MoneyDictionary[0].FundTransaction += crAmount;
                    }
                    else
                    {
                        axis.MoneyDictionary[0].Adjustment += crAmount;
                    }
                    // CfAmount is raised by the same amount so it stays the sum of both columns.
                    axis.MoneyDictionary[0].CfAmount += AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Cr, crDetail.SlipData.CrMoney + crDetail.SlipData.CrTaxMoney);
                }
                else                                                    //消費税抜き
                {
                    // Without tax, only CrMoney is used.
                    crAmount = AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Cr, crDetail.SlipData.CrMoney);
                    // The column is chosen by input type as above.
                    if (crDetail.Header.InputProgramClass == InputProgramClass.Torihiki)
                    {
                        axis.MoneyDictionary[0].FundTransaction += crAmount;
                    }
                    else
                    {
                        axis.MoneyDictionary[0].Adjustment += crAmount;
                    }
                    // CfAmount follows the column change.
                    axis.MoneyDictionary[0].CfAmount += AdjustDrCrMode_当期一般正味財産増減額(totalItem, DrCrMode.Cr, crDetail.SlipData.CrMoney);
                }
            }


            /// <summary>
            /// 対象行と貸借が異なる場合に、符号を反転する。
            /// </summary>
            /// <param name="totalItem"></param>
            /// <param name="drCrMode"></param>
            /// <param name="money"></param>
            /// <returns></returns>
            private decimal AdjustDrCrMode_当期一般正味財産増減額(BECashFlowAxisTotalItem totalItem, DrCrMode drCrMode, decimal money)
            {
                //異なる場合に符号調整する。
                if (totalItem.DrCrMode != drCrMode)
                {
                    // Example: a Cr total item and a Dr detail of 60 give -60.
                    return -1 * money;
                }
                // The same side keeps the sign.
                return money;
            }


            /// <summary>
            /// 集計額を合計する。
            /// </summary>
            /// <param name="axis"></param>
            protected override void SetAmount(BECashFlowAxis axis)
            {
                //集計額を加算する。(資金取引＋調整額）
                axis.MoneyDictionary[0].CfAmount = axis.MoneyDictionary[0].FundTransaction + axis.MoneyDictionary[0].Adjustment;
            }


            /// <summary>
            /// 軸が不要となったのを削除する。
            /// </summary>
            /// <param name="axisList"></param>
            protected override void RemoveAxis(List<BECashFlowAxis> axisList)
            {
                // Zero Kmk and Total rows are removed first.
                RemoveAxisBase(axisList);
                // Per-type cleanup runs on the rows that remain.
                RemoveAxisByAttributeType(axisList);
                // InDirect has no CorporateTax step, so the all-Other clear runs directly after
                // the type cleanup.
                RemoveAxisAll(axisList);
            }
        }


        /// <summary>
        /// キャッシュ・フロー計算書で計算した結果
        /// </summary>
        private class CalculationMoney
        {
            /// <summary>
            /// 資金取引の計算
            /// </summary>
            public Dictionary<CalculationMoneyKey, decimal> FundTransactionDictionary { get; set; }


            /// <summary>
            /// 間接法の場合のみ算出する金額
            /// </summary>
            public Dictionary<CalculationMoneyKey, decimal> AdjustmentDictionary { get; set; }


            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CalculationMoney()
            {
                // This uses the default comparer. Calculate replaces FundTransactionDictionary
                // with a comparer-based dictionary on every call, and replaces
                // AdjustmentDictionary only in InDirect mode.
                FundTransactionDictionary = new Dictionary<CalculationMoneyKey, decimal>();
                // In Direct mode this empty dictionary is returned unchanged.
                AdjustmentDictionary = new Dictionary<CalculationMoneyKey, decimal>();
            }
        }


        /// <summary>
        /// キー
        /// </summary>
        private class CalculationMoneyKey
        {
            /// <summary>
            /// キャッシュ・フロー科目ID
            /// </summary>
            public int KmkId { get; set; }


            /// <summary>
            /// キャッシュ・フロー科目に紐づく補助科目ID
            /// </summary>
            public int HojoId { get; set; }


            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="kmkId"></param>
            /// <param name="hojoId"></param>
            public CalculationMoneyKey(int kmkId, int hojoId)
            {
                // HojoId 0 marks a Kmk-level entry, as SetKmkMoney creates it.
                KmkId = kmkId;
                HojoId = hojoId;
            }
        }


        /// <summary>
        /// Dictionaryのキー比較
        /// </summary>
        private class CalculationMoneyKeyComparer : IEqualityComparer<CalculationMoneyKey>
        {
            /// <summary>
            /// 等しいかどうか - KmkID HojoIdが共に等しいかどうか判定する。
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public bool Equals(CalculationMoneyKey x, CalculationMoneyKey y)
            {
                // Two keys are equal when both ids match, so keys created separately for the same
                // ids reach one entry.
                return (x.KmkId == y.KmkId) && (x.HojoId == y.HojoId);
            }


            /// <summary>
            /// ハッシュ値取得 - KmkID HojoIdで
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            /// <remarks>
            /// KmkID HojoIdで同一値にならないように演算してハッシュ値を返却する。
            /// </remarks>
            public int GetHashCode(CalculationMoneyKey obj)
            {
                // The hash is the XOR of the two id hashes, so swapped pairs such as (1,2) and
                // (2,1) give the same hash. Equals still tells those keys apart.
                return obj.KmkId.GetHashCode() ^ obj.HojoId.GetHashCode();
            }
        }


        /// <summary>
        /// 定数クラス
        /// </summary>
        private static class Define
        {
            /// <summary>
            /// インデックス
            /// </summary>
            public const int Index = 0;
        }
    }
}
