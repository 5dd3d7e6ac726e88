/*
 * Splits 100 percent across an allocation pattern's destinations in two levels. First, each
 * destination business, keyed by MgrId and BuId, gets its share of the business ratio total. Then
 * each account row inside that business gets part of the business's portion, weighted by the
 * account ratios. Business shares are kept as fractions of one and account shares as percentages;
 * each is rounded down to three decimals, and the leftover goes to the row with the largest
 * absolute ratio. CalcMoneyByRatio resets every Parcent through InitializeParcent first, so rows
 * it never reaches end at zero.
 */
using System;

using System.Collections.Generic;

using System.Linq;


using TORMETO.Acc.BusinessEntity;

using TORMETO.BaseFramework;

using TORMETO.Acc.ClTools;



namespace TORMETO.Acc.Client.Journal.A160

{
    /// <summary>

    /// 配賦パターン入力画面計算クラス

    /// </summary>

    internal static class AllocationPatternCalculationTool

    {

        #region 定数

        /// <summary>

        /// デフォルトの割合（初期値）

        /// </summary>

        private const decimal DefaultParcent = 100.0m;

        #endregion



        #region 各金額計算クラス

        /// <summary>

        /// 比率から割合を計算する

        /// </summary>

        /// <param name="allocationInfo">配賦先情報</param>

        public static void CalcMoneyByRatio(AllocationInfomation allocationInfo)

        {

            // If any collection is missing, every Parcent is left untouched, because the reset
            // below has not run yet.
            if (allocationInfo == null || allocationInfo.SelectedDestinationInfoBuDict == null ||

                allocationInfo.SelectedDestinationInfoKmkList == null)

            {

                return;

            }



            // 割合を初期化

            InitializeParcent(allocationInfo);



            decimal totalRatioBu = allocationInfo.GetTotalRaitoBu();



            // 比率計算用

            Dictionary<MgrBuUniqueKey, decimal> keisanBuParcentDictionary = new Dictionary<MgrBuUniqueKey, decimal>();



            // A zero business total cannot be divided, so the whole 100 goes to one account row,
            // and every business Parcent keeps the zero from the reset.
            if (totalRatioBu == decimal.Zero)

            {

                // 配賦先事業の比率が０でない最初の配賦先科目の行に 100 をセットする

                var destinationInfo = allocationInfo.SelectedDestinationInfoKmkList.FirstOrDefault(

                    destinationInfoKmk =>

                    {

                        var destinationBu = destinationInfoKmk.AllocationDestination;

                        var destinationBuKey = new MgrBuUniqueKey(destinationBu.MgrId, destinationBu.BuId);

                        BEAllocationDestination targetBuDestination = null;

                        var targetdestinationInfo = allocationInfo.GetSameDestinationInfoBu(destinationBuKey, true);

                        if (!object.ReferenceEquals(targetdestinationInfo, null))

                        {

                            targetBuDestination = targetdestinationInfo.AllocationDestination;

                        }



                        // A row qualifies only when its business is in the selection and has a
                        // nonzero ratio; if no row qualifies, nothing is set.
                        return (!object.ReferenceEquals(targetBuDestination, null) && targetBuDestination.Ratio != decimal.Zero);

                    });



                if (!object.ReferenceEquals(destinationInfo, null))

                {

                    destinationInfo.Parcent = 100.0m;

                }



                return;

            }



            // 配賦先事業単位で行をグループ化して辞書に格納する

            Dictionary<MgrBuUniqueKey, List<DestinationInfomation>> destinationInfoListDict =

                allocationInfo.SelectedDestinationInfoKmkList.ToLookup(

                    destinationInfo => new MgrBuUniqueKey(

                        destinationInfo.AllocationDestination.MgrId, destinationInfo.AllocationDestination.BuId)).ToDictionary(

                        destinationInfoGroup => destinationInfoGroup.Key, destinationInfoGroup => destinationInfoGroup.ToList());



            // 配賦先事業の割合の合計

            decimal totalBuParcent = decimal.Zero;



            // 切り捨てで発生した差分を調整する配賦先事業

            DestinationInfomation adjustDestinationInfo = null;



            // Keys with no matching business get no entry in keisanBuParcentDictionary, and the
            // account loop below skips those same keys, so the lookup in the final check always
            // finds an entry.
            foreach (KeyValuePair<MgrBuUniqueKey, List<DestinationInfomation>> destinationInfoListKeyValuePair in destinationInfoListDict)

            {

                DestinationInfomation destinationInfoBu = allocationInfo.GetSameDestinationInfoBu(destinationInfoListKeyValuePair.Key, true);



                if (!object.ReferenceEquals(destinationInfoBu, null))

                {

                    // 毎回０で初期化

                    destinationInfoBu.Parcent = decimal.Zero;



                    // 比率を取得

                    decimal destinationInfoBuRatio = destinationInfoBu.AllocationDestination.Ratio;



                    // 比率が０の場合はスキップ

                    if (destinationInfoBuRatio == decimal.Zero)

                    {

                        // Recording zero here gives the final check an entry to compare against
                        // for this business.
                        keisanBuParcentDictionary.Add(destinationInfoListKeyValuePair.Key, decimal.Zero);

                        continue;

                    }



                    // 比率／比率合計=配賦割合

                    decimal betItem = destinationInfoBuRatio / totalRatioBu;



                    // 小数点以下３桁で切り捨てる

                    betItem = Tool.RoundDown(betItem, 3);



                    // 切り捨て後の値を保持しておく

                    destinationInfoBu.Parcent = betItem;

                    // Example: ratios 1, 1 and 1 give a total of 3, each share is cut to 0.333,
                    // and the running sum reaches 0.999, leaving 0.001 for the adjustment below.
                    totalBuParcent += betItem;



                    // 100 を掛けたものを格納

                    keisanBuParcentDictionary.Add(destinationInfoListKeyValuePair.Key, betItem * 100.0m);



                    // 比率の絶対値が最も大きい配賦先事業を保持する

                    if (adjustDestinationInfo == null

                        || Math.Abs(adjustDestinationInfo.AllocationDestination.Ratio) < Math.Abs(destinationInfoBu.AllocationDestination.Ratio))

                    {

                        // The strict less-than keeps the first business met when absolute ratios
                        // tie.
                        adjustDestinationInfo = destinationInfoBu;

                    }

                }

            }



            // 割合の合計が１にならない場合は差分を調整する

            if (adjustDestinationInfo != null)

            {

                decimal one = decimal.One;

                if (one != totalBuParcent)

                {

                    // Continuing the example, the first business becomes 0.334, and its stored
                    // percentage is rewritten to 33.4 so that the account check compares against
                    // the adjusted value.
                    adjustDestinationInfo.Parcent = adjustDestinationInfo.Parcent + one - totalBuParcent;



                    MgrBuUniqueKey mgrBuKey = new MgrBuUniqueKey(

                        adjustDestinationInfo.AllocationDestination.MgrId,

                        adjustDestinationInfo.AllocationDestination.BuId);



                    keisanBuParcentDictionary[mgrBuKey] = adjustDestinationInfo.Parcent * 100.0m;

                }

            }



            // 科目の割合計算



            // 事業ごとの割合合計確認用

            Dictionary<MgrBuUniqueKey, decimal> checkDictionary = new Dictionary<MgrBuUniqueKey, decimal>();



            // 配賦先一覧の科目ごとの行ループ

            int targetIndex = 0;



            // targetIndex counts positions in SelectedDestinationInfoKmkList and must be
            // incremented on every path, because it is compared with indexes from
            // GetSameMgrBuDestinationKmkIndexList.
            foreach (DestinationInfomation destinationInfoKmk in allocationInfo.SelectedDestinationInfoKmkList)

            {

                BEAllocationDestination destination = destinationInfoKmk.AllocationDestination;

                var key = new MgrBuUniqueKey(destination.MgrId, destination.BuId);



                DestinationInfomation destinationInfoBu = allocationInfo.GetSameDestinationInfoBu(key, true);



                if (destinationInfoBu == null)

                {

                    targetIndex++;

                    continue;

                }



                // 配賦先事業の割合を取得

                decimal keisanKmkParcent = destinationInfoBu.Parcent;



                // 配賦先事業の割合が０の場合

                if (keisanKmkParcent == decimal.Zero)

                {

                    destinationInfoKmk.Parcent = decimal.Zero;



                    if (!checkDictionary.ContainsKey(key))

                    {

                        checkDictionary.Add(key, decimal.Zero);

                    }



                    targetIndex++;

                    continue;

                }



                // 配賦先事業内の配賦先科目の比率合計

                decimal keisanKmk;

                decimal destinationSumRatio = destinationInfoListDict[key].Sum(d => d.AllocationDestination.Ratio);



                // 配賦先科目の比率がすべて０の場合、最初の行に配賦先事業の割合×100 を設定し、

                // 以降の行は０とする



                if (destinationSumRatio == decimal.Zero)

                {

                    //配賦科目の最初のインデックス取得

                    int tmpMin = allocationInfo.GetSameMgrBuDestinationKmkIndexList(key.MgrId, key.BuId).Min();



                    // When the account ratios in this business sum to zero, the row at the lowest
                    // index receives the whole business share, so the share is not split.
                    if (targetIndex == tmpMin)

                    {

                        keisanKmk = keisanKmkParcent * 100.0m;

                    }

                    else

                    {

                        keisanKmk = decimal.Zero;

                    }



                    destinationInfoKmk.Parcent = keisanKmk;

                }

                else

                {

                    // 配賦先科目の比率が０の場合は０

                    if (destination.Ratio == decimal.Zero)

                    {

                        // This path does not write the row's Parcent, so it keeps the zero set by
                        // InitializeParcent.
                        keisanKmk = decimal.Zero;

                    }

                    else

                    {

                        // 配賦先事業の割合×(配賦先科目の比率／配賦先科目の比率の事業合計)

                        keisanKmk = keisanKmkParcent * (destination.Ratio / destinationSumRatio);

                        // Example: a business share of 0.334 with account ratios 1 and 2 gives
                        // 0.11133 and 0.22266, cut to 0.111 and 0.222 and stored as 11.1 and 22.2,
                        // which sum to 33.3.
                        keisanKmk = Tool.RoundDown(keisanKmk, 3);



                        // 格納値に直す

                        destinationInfoKmk.Parcent = keisanKmk * 100.0m;

                    }

                }



                // 事業ごとの合計値を取得

                if (checkDictionary.ContainsKey(key))

                {

                    checkDictionary[key] += destinationInfoKmk.Parcent;

                }

                else

                {

                    checkDictionary.Add(key, destinationInfoKmk.Parcent);

                }



                targetIndex++;

            }



            // 比率計算した事業の割合合計と配賦先科目から出す事業の割合があってるかの確認

            foreach (var checkPair in checkDictionary)

            {

                decimal checkKeisanKmkParcent = checkPair.Value;

                decimal checkKeisanBuParcent = keisanBuParcentDictionary[checkPair.Key];



                // Continuing the example, 33.3 against 33.4 leaves 0.1, which is added to the
                // ratio-2 row, making it 22.3; businesses whose totals already match are not
                // changed.
                if (checkKeisanKmkParcent != checkKeisanBuParcent)

                {

                    DestinationInfomation renewDestinationInfo = null;



                    foreach (DestinationInfomation tmpDestinationInfo in destinationInfoListDict[checkPair.Key])

                    {

                        // The same tie rule as the business step applies: the first row in the
                        // group with the largest absolute ratio takes the difference.
                        if (renewDestinationInfo == null

                            || Math.Abs(renewDestinationInfo.AllocationDestination.Ratio) < Math.Abs(tmpDestinationInfo.AllocationDestination.Ratio))

                        {

                            renewDestinationInfo = tmpDestinationInfo;

                        }

                    }



                    if (renewDestinationInfo != null)

                    {

                        renewDestinationInfo.Parcent += checkKeisanBuParcent - checkKeisanKmkParcent;

                    }

                }

            }

        }



        /// <summary>

        /// 割合を初期化する

        /// </summary>

        /// <param name="allocationInfo">配賦先情報</param>

        private static void InitializeParcent(AllocationInfomation allocationInfo)

        {

            foreach (KeyValuePair<MgrBuUniqueKey, DestinationInfomation> destinationInfoBuKeyValuePair in allocationInfo.SelectedDestinationInfoBuDict)

            {

                destinationInfoBuKeyValuePair.Value.Parcent = decimal.Zero;

            }

            // Account rows are reset too, so rows that are skipped, have zero ratio, or are not
            // picked on the zero-total path read zero.
            allocationInfo.SelectedDestinationInfoKmkList.ForEach(destinationInfoKmk => destinationInfoKmk.Parcent = decimal.Zero);

        }

        #endregion

    }

}
