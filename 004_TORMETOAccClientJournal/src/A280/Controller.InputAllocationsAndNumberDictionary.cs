/*
 * Turns balance-calculation rows (BEZanCalc) into BEInputAllocation entities and fills each
 * entity's DataList with destination rows that carry MgrId/BuId, KmkId/HojoId/ShoId and
 * BuRatio/KmkRatio. The destinations come from the allocation source's own destination list or
 * from a matching entry in AllocationBasisList. A second group of methods keeps journal-number
 * dictionaries keyed by MgrBuUniqueKey, following one path when IsBatchAllocation is set and
 * another for direct input. Header values come from the shared CalcCondition and master data, and
 * the key shape depends on Comp.BuManageMode and the controller's AllocationSplitMode.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// A280:替賦処理クラス
    /// </summary>
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region メソッド

        /// <summary>
        /// 賦課計算の結果と賦課基準から入力賦課データ一覧を作成し返します。
        /// </summary>
        private List<BEInputAllocation> CreateInputAllocationList(List<BEZanCalc> zanCalcList, BEAllocationSource beAllocationSource, bool createZero, PriorKmk priorKmk)
        {
            List<BEInputAllocation> inputAllocationList = new List<BEInputAllocation>();
            if (zanCalcList == null || zanCalcList.Count == 0) return inputAllocationList;

            foreach (var zanCalc in zanCalcList)
            {
                // Unless createZero is set, rows whose debit and credit money are equal (net zero)
                // produce no entity; the tax columns are not compared.
                if (!createZero && zanCalc.DrMoney == zanCalc.CrMoney) continue;
                // The source's summary is prefixed to the calculation condition's summary, and the
                // same text goes on the header and on every data row.
                string summary = beAllocationSource.Summary + CalcCondition.Summary;
                // These writes change the caller's BEZanCalc objects, and they must happen before
                // CreateInputAllocationCore, which copies MgrId and BuId from zanCalc.
                zanCalc.MgrId = beAllocationSource.MgrId;
                zanCalc.BuId = beAllocationSource.BuId;
                var beInputAllocation = CreateInputAllocationCore(zanCalc);
                beInputAllocation.AllocationBasis = beAllocationSource.AllocationBasis;
                beInputAllocation.AllocationBasisId = beAllocationSource.AllocationBasisId;
                beInputAllocation.Summary = summary;
                // For Manual allocation, the calculation Kmk/Hojo/Sho and CalculationCode keep
                // whatever CreateInitialInputAllocation set.
                if (beInputAllocation.AllocationBasis != TORMETO.Acc.BusinessEntity.AllocationBasis.Manual)
                {
                    beInputAllocation.CalcKmkId = beAllocationSource.CalcKmkId;
                    beInputAllocation.CalcHojoId = beAllocationSource.CalcHojoId;
                    beInputAllocation.CalcShoId = beAllocationSource.CalcShoId;
                    beInputAllocation.CalculationCode = beAllocationSource.CalculationCode;
                }

                // AllocationBasisId 0 takes destinations from the source's own
                // AllocationDestinationList; any other id looks the basis up in
                // AllocationBasisList.
                if (beAllocationSource.AllocationBasisId == 0)
                {
                    beInputAllocation.DataList.AddRange(CreateDataList(beAllocationSource, summary));
                }
                else
                {
                    beInputAllocation.AllocationBasisId = beAllocationSource.AllocationBasisId;
                    beInputAllocation.DataList.AddRange(CreateDataListFromAllocationBasis(beAllocationSource, summary, priorKmk));
                }

                inputAllocationList.Add(beInputAllocation);
            }

            return inputAllocationList;
        }

        /// <summary>
        /// 賦課計算の結果から入力賦課データ一覧を作成し返します。
        /// </summary>
        /// <returns></returns>
        private List<BEInputAllocation> CreateInputAllocationList(List<BEZanCalc> zanCalcList, bool createZero)
        {
            List<BEInputAllocation> inputAllocationList = new List<BEInputAllocation>();
            // This overload takes every header value from CalcCondition instead of from an
            // allocation source and leaves DataList unfilled.
            if (zanCalcList == null || zanCalcList.Count == 0) return inputAllocationList;

            foreach (var zanCalc in zanCalcList)
            {
                if (!createZero && zanCalc.DrMoney == zanCalc.CrMoney) continue;
                
                zanCalc.MgrId = CalcCondition.MgrId;
                // When Bu is managed only for PLKmk and this row's Kmk passes IsBSKmk, the row is
                // booked to the mgr's common Bu instead of the condition's Bu.
                if (Comp.BuManageMode == BuManageMode.PLKmk && IsBSKmk(zanCalc.KmkId))
                {
                    zanCalc.BuId = JournalMasters.GetCommonBu(zanCalc.MgrId, false).Id;
                }
                else
                {
                    zanCalc.BuId = CalcCondition.BuId;
                }

                var beInputAllocation = CreateInputAllocationCore(zanCalc);
                beInputAllocation.AllocationBasis = CalcCondition.AllocationBasis;
                beInputAllocation.AllocationBasisId = CalcCondition.AllocationBasisId;
                beInputAllocation.Summary = CalcCondition.Summary;
                if (beInputAllocation.AllocationBasis != TORMETO.Acc.BusinessEntity.AllocationBasis.Manual)
                {
                    beInputAllocation.CalcKmkId = CalcCondition.CalcKmkId;
                    beInputAllocation.CalcHojoId = CalcCondition.CalcHojoId;
                    beInputAllocation.CalcShoId = CalcCondition.CalcShoId;
                    beInputAllocation.CalculationCode = CalcCondition.CalculationCode;
                }
                inputAllocationList.Add(beInputAllocation);
            }

            return inputAllocationList;
        }

        /// <summary>
        /// 賦課入力データを作成して返します。
        /// </summary>
        /// <returns></returns>
        private BEInputAllocation CreateInputAllocationCore(BEZanCalc zanCalc)
        {
            // The Kmk's DrCrMode decides the sign of the net amount and is also copied to the
            // entity.
            BEKmk kmk = JournalMasters.GetKmk(zanCalc.KmkId, false);

            decimal taxAmount = 0;

            var beInputAllocation = CreateInitialInputAllocation();
            beInputAllocation.Date = CalcCondition.JournalDate;
            beInputAllocation.CalcPeriodFrom = CalcCondition.FromDate;
            beInputAllocation.CalcPeriodTo = CalcCondition.ToDate;
            beInputAllocation.JournalClassCalcFrom = CalcCondition.JournalClassFrom;
            beInputAllocation.JournalClassCalcTo = CalcCondition.JournalClassTo;
            beInputAllocation.AllocationSplitMode = CalcCondition.AllocationSplitMode;
            beInputAllocation.AllocationTempKmkUseMode = CalcCondition.AllocationTempKmkUseMode;
            beInputAllocation.TaxCalcMode = CalcCondition.TaxCalcMode;
            beInputAllocation.DrCrMode = kmk.DrCrMode;
            beInputAllocation.MgrId = zanCalc.MgrId;
            beInputAllocation.BuId = zanCalc.BuId;
            beInputAllocation.KmkId = zanCalc.KmkId;
            beInputAllocation.HojoId = zanCalc.HojoId;
            beInputAllocation.ShoId = zanCalc.ShoId;
            beInputAllocation.TaxClassId = zanCalc.TaxClassId;
            beInputAllocation.FundTradeMode = zanCalc.ShikinReplaceClass;

            // Example for a Dr-mode Kmk with DrMoney 1000, CrMoney 300, DrTaxMoney 100 and
            // CrTaxMoney 30: Money is 700 and taxAmount is 70. A Cr-mode Kmk subtracts the other
            // way, and the result can be negative.
            if (kmk.DrCrMode == DrCrMode.Cr)
            {
                // 貸方の場合
                beInputAllocation.Money = zanCalc.CrMoney - zanCalc.DrMoney;
                taxAmount = zanCalc.CrTaxMoney - zanCalc.DrTaxMoney;
            }
            else
            {
                beInputAllocation.Money = zanCalc.DrMoney - zanCalc.CrMoney;
                taxAmount = zanCalc.DrTaxMoney - zanCalc.CrTaxMoney;
            }

            // With TaxIn the tax is folded into Money, so the example gives 770. With TaxEx Money
            // stays 700.
            if (beInputAllocation.TaxCalcMode == TaxCalcMode.TaxIn)
            {
                beInputAllocation.Money += taxAmount;
            }

            // TaxMoney and TaxOrgMoney are set to the net tax (70 in the example) only for TaxIn
            // and TaxEx; any other mode leaves them at their initial values.
            if (beInputAllocation.TaxCalcMode == TaxCalcMode.TaxIn || beInputAllocation.TaxCalcMode == TaxCalcMode.TaxEx)
            {
                beInputAllocation.TaxMoney = taxAmount;
                beInputAllocation.TaxOrgMoney = taxAmount;
            }
            return beInputAllocation;
        }

        /// <summary>
        /// 登録科目ごとのデータ一覧を作成して返します。
        /// </summary>
        /// <param name="beAllocationSource">賦課基準</param>
        /// <returns>登録科目ごとのデータ一覧</returns>
        private List<BEInputSlipAllocationData> CreateDataList(BEAllocationSource beAllocationSource, string summary)
        {
            List<BEInputSlipAllocationData> dataList = new List<BEInputSlipAllocationData>();

            // Destinations with KmkId 0 carry the ratio for a Mgr/Bu pair. ToDictionary throws if
            // two of them share the same pair.
            Dictionary<PTuple<int, int>, BEAllocationDestination> destDictionary = beAllocationSource.AllocationDestinationList
                                                                                                     .Where(target => target.KmkId == 0)
                                                                                                     .ToDictionary(target => new PTuple<int, int>(target.MgrId, target.BuId));

            int number = 0;
            BEInputSlipAllocationData data;
            // Only destinations with a KmkId become rows, numbered from 1 in list order. Each row
            // takes BuRatio from its pair's KmkId 0 destination and KmkRatio from itself. Example:
            // (M1,B1,Kmk 0,60) and (M1,B1,Kmk 5,100) give one row with BuRatio 60, KmkRatio 100
            // and LineNumber 1.
            foreach (var target in beAllocationSource.AllocationDestinationList)
            {
                if (target.KmkId == 0) continue;
                number++;
                data = new BEInputSlipAllocationData();
                data.MgrId = target.MgrId;
                data.BuId = target.BuId;
                data.MatchBuId = target.BuId;
                data.KmkId = target.KmkId;
                data.HojoId = target.HojoId;
                data.ShoId = target.ShoId;
                // This throws KeyNotFoundException if the pair has no KmkId 0 destination.
                data.BuRatio = destDictionary[new PTuple<int, int>(target.MgrId, target.BuId)].Ratio;
                data.KmkRatio = target.Ratio;
                data.Summary = summary;
                data.LineNumber = number;
                dataList.Add(data);
            }

            return dataList;
        }

        /// <summary>
        /// 登録科目ごとのデータ一覧を作成して返します。
        /// </summary>
        /// <returns>登録科目ごとのデータ一覧</returns>
        private List<BEInputSlipAllocationData> CreateDataListFromAllocationBasis(BEAllocationSource beAllocationSource, string summary, PriorKmk priorKmk)
        {
            List<BEInputSlipAllocationData> dataList = new List<BEInputSlipAllocationData>();

            int number = 0;
            BEInputSlipAllocationData data;

            // If the basis id is not found or the basis has no entries, an empty list is returned.
            BEAllocationBasis beAllocationBasis = AllocationBasisList.Find(target => target.Id == beAllocationSource.AllocationBasisId);
            if (beAllocationBasis != null && beAllocationBasis.AllocationBasisEntryList != null && beAllocationBasis.AllocationBasisEntryList.Count > 0)
            {
                // ratioDict maps each Mgr/Bu pair to the ManualRatio of its KmkId 0 entry.
                // ToDictionary throws if a pair has two KmkId 0 entries.
                var ratioDict = beAllocationBasis.AllocationBasisEntryList.Where(entry => entry.KmkId == 0)
                                                                          .ToDictionary(target => new MgrBuUniqueKey(target.MgrId, target.BuId), target => target.ManualRatio);

                // countDict counts the entries per pair; a pair with a single entry is treated as
                // a lone Mgr/Bu row.
                var countDict = beAllocationBasis.AllocationBasisEntryList.GroupBy(entry => new MgrBuUniqueKey(entry.MgrId, entry.BuId))
                                                                          .ToDictionary(target => target.Key, target => target.Count());

                // number and data are shared with this lambda, so line numbers keep rising across
                // all entries. Each return only skips to the next entry.
                beAllocationBasis.AllocationBasisEntryList.ForEach(entry =>
               {
                   MgrBuUniqueKey key = new MgrBuUniqueKey(entry.MgrId, entry.BuId);
                   bool singleFlag = countDict[key] == 1;
                   if (priorKmk == PriorKmk.BaseKmk)
                   {
                       // With PriorKmk.BaseKmk, a KmkId 0 entry becomes a row only when it is the
                       // only entry of its pair.
                       if (!singleFlag && entry.KmkId == 0) return;
                       number++;

                       data = new BEInputSlipAllocationData();
                       data.MgrId = entry.MgrId;
                       data.BuId = entry.BuId;
                       data.MatchBuId = entry.BuId;
                       data.Summary = summary;
                       data.LineNumber = number;
                       // The Kmk is chosen in this order: the entry's own Kmk, then the source's
                       // BaseKmk if set, then the source's Kmk.
                       if (entry.KmkId != 0)
                       {
                           data.KmkId = entry.KmkId;
                           data.HojoId = entry.HojoId;
                           data.ShoId = entry.ShoId;
                       }
                       else if (beAllocationSource.BaseKmkId != 0)
                       {
                           data.KmkId = beAllocationSource.BaseKmkId;
                           data.HojoId = beAllocationSource.BaseHojoId;
                           data.ShoId = beAllocationSource.BaseShoId;
                       }
                       else
                       {
                           data.KmkId = beAllocationSource.KmkId;
                           data.HojoId = beAllocationSource.HojoId;
                           data.ShoId = beAllocationSource.ShoId;
                       }
                       // In Manual mode BuRatio comes from the pair's KmkId 0 entry and needs one
                       // to exist, or the lookup throws. KmkRatio is set only for Kmk-bearing
                       // entries whose BuRatio is nonzero. Otherwise only KmkRatio is set, from
                       // CalculationRatio.
                       if (beAllocationSource.AllocationBasis == AllocationBasis.Manual)
                       {
                           data.BuRatio = ratioDict[key];
                           if (entry.KmkId != 0 && data.BuRatio != 0) data.KmkRatio = entry.ManualRatio;
                       }
                       else
                       {
                           data.KmkRatio = entry.CalculationRatio;
                       }
                       dataList.Add(data);
                       return;
                   }
                   {
                       // This block runs for every other PriorKmk value, because the BaseKmk
                       // branch always returns. When a BaseKmk is set, only KmkId 0 entries make
                       // rows, and all of them are booked to the BaseKmk.
                       if (beAllocationSource.BaseKmkId != 0)
                       {
                           if (entry.KmkId != 0) return;
                           number++;
                           data = new BEInputSlipAllocationData();
                           data.MgrId = entry.MgrId;
                           data.BuId = entry.BuId;
                           data.MatchBuId = entry.BuId;
                           data.KmkId = beAllocationSource.BaseKmkId;
                           data.HojoId = beAllocationSource.BaseHojoId;
                           data.ShoId = beAllocationSource.BaseShoId;
                           data.Summary = summary;
                           data.LineNumber = number;
                           if (beAllocationSource.AllocationBasis == AllocationBasis.Manual)
                           {
                               data.BuRatio = ratioDict[key];
                               if (entry.KmkId != 0 && data.BuRatio != 0) data.KmkRatio = entry.ManualRatio;
                           }
                           else
                           {
                               data.KmkRatio = entry.CalculationRatio;
                           }
                           dataList.Add(data);
                           return;
                       }
                       else if (singleFlag || entry.KmkId != 0)
                       {
                           number++;
                           data = new BEInputSlipAllocationData();
                           data.MgrId = entry.MgrId;
                           data.BuId = entry.BuId;
                           data.MatchBuId = entry.BuId;
                           data.KmkId = singleFlag ? beAllocationSource.KmkId : entry.KmkId;
                           data.HojoId = singleFlag ? beAllocationSource.HojoId : entry.HojoId;
                           data.ShoId = singleFlag ? beAllocationSource.ShoId : entry.ShoId;
                           data.Summary = summary;
                           data.LineNumber = number;
                           if (beAllocationSource.AllocationBasis == AllocationBasis.Manual)
                           {
                               data.BuRatio = ratioDict[key];
                               if (entry.KmkId != 0 && data.BuRatio != 0) data.KmkRatio = entry.ManualRatio;
                           }
                           else
                           {
                               data.KmkRatio = entry.CalculationRatio;
                           }
                           dataList.Add(data);
                           return;
                       }
                   }
               });
            }
            return dataList;
        }

        /// <summary>
        /// 連番格納用Dictionaryをクリアします。
        /// </summary>
        private void ClearJournalNumberDictionary()
        {
            // Batch mode clears only the two batch dictionaries; direct mode clears only the four
            // Mgr and MgrBu dictionaries.
            if (IsBatchAllocation)
            {
                JournalNumbersDictionary.Clear();
                InitJournalNumbersDictionary.Clear();
                return;
            }

            JournalNumberDictionaryMgr.Clear();
            JournalNumberDictionaryMgrBu.Clear();
            InitJournalNumberDictionaryMgr.Clear();
            InitJournalNumberDictionaryMgrBu.Clear();
        }

        /// <summary>
        /// 連番格納用Dictionaryを初期化します。
        /// </summary>
        private void InitializeJournalNumberDictionary()
        {
            if (IsBatchAllocation)
            {
                JournalNumbersDictionary.Clear();
                // Each allocation gets its own per-key dictionary of current numbers. Numbers from
                // the init dictionary are then added only for Mgr/Bu keys the current data lacks,
                // so current numbers win.
                foreach (var beInputAllocation in SelectedEntity.InputAllocationList)
                {
                    // 条件科目・税区分・特記・YMの組み合わせで一意のキーを作成する。
                    AllocationKmkUniqueKey uniqueKey = new AllocationKmkUniqueKey(beInputAllocation);

                    // 賦課伝票の連番を設定する
                    SetJournalNumberDictionary(uniqueKey, beInputAllocation);

                    Dictionary<MgrBuUniqueKey, int> initTarget = GetInitJournalNumbersDictionary(uniqueKey);
                    Dictionary<MgrBuUniqueKey, int> target = GetJournalNumbersDictionary(uniqueKey);
                    foreach (var key in initTarget.Keys)
                    {
                        if (!target.ContainsKey(key))
                        {
                            target.Add(key, initTarget[key]);
                        }
                    }
                }
            }
            else
            {
                // Direct input uses only the first allocation, so InputAllocationList is expected
                // to hold at least one entry.
                JournalNumberDictionaryMgr.Clear();
                JournalNumberDictionaryMgrBu.Clear();
                // 賦課伝票の連番を設定する
                SetJournalNumberDictionary(null, SelectedEntity.InputAllocationList[0]);

                Dictionary<MgrBuUniqueKey, int> initTarget = GetInitJournalNumbersDictionary(null);
                Dictionary<MgrBuUniqueKey, int> target = GetJournalNumbersDictionary(null);
                foreach (var key in initTarget.Keys)
                {
                    if (!target.ContainsKey(key))
                    {
                        target.Add(key, initTarget[key]);
                    }
                }
            }
        }

        /// <summary>
        /// 連番格納用Dictionaryに連番を登録します。
        /// </summary>
        private void SetJournalNumberDictionary(AllocationKmkUniqueKey key, BEInputAllocation beInputAllocation)
        {
            if (IsBatchAllocation)
            {
                JournalNumbersDictionary.Add(key, CreateJournalNumberDictionary(beInputAllocation));
            }
            else
            {
                SetJournalNumberDictionary_Direct(beInputAllocation);
            }
        }

        /// <summary>
        /// 連番格納用Dictionaryに連番を登録します。
        /// 直接入力タブで呼び出し
        /// </summary>
        private void SetJournalNumberDictionary_Direct(BEInputAllocation beInputAllocation)
        {
            if (beInputAllocation == null) return;

            // The target is chosen by the controller's AllocationSplitMode, not the entity's, and
            // is emptied before it is refilled.
            Dictionary<MgrBuUniqueKey, int> target = AllocationSplitMode == AllocationSplitMode.Mgr ? JournalNumberDictionaryMgr : JournalNumberDictionaryMgrBu;
            target.Clear();
            // 賦課伝票の連番を保持する
            if (beInputAllocation.JournalNumber != 0)
            {
                target.Add
                    (
                        CreateJournalNumberUniqueKey(beInputAllocation.MgrId, beInputAllocation.BuId),
                        beInputAllocation.JournalNumber
                    );
            }

            // 登録科目の連番を保持する
            foreach (var data in beInputAllocation.DataList)
            {
                MgrBuUniqueKey key = CreateJournalNumberUniqueKey(data.MgrId, data.BuId);
                // Only the first nonzero number seen for a key is kept. Example: in Mgr split mode
                // the header M1/B1 with 12 and a row M1/B2 with 15 both map to (M1,0), so 12
                // stays.
                if (data.JournalNumber != 0 && !target.ContainsKey(key))
                {
                    // 管理or事業or管理-事業の連番が存在しない場合
                    target.Add(key, data.JournalNumber);
                }
            }
        }

        /// <summary>
        /// 連番を管理or事業or管理-事業毎に登録したDictionaryを作成して返します。
        /// </summary>
        /// <returns>管理or事業or管理-事業毎の連番が格納されたDictionary</returns>
        private Dictionary<MgrBuUniqueKey, int> CreateJournalNumberDictionary(BEInputAllocation beInputAllocation)
        {
            // This builds the same first-wins mapping as SetJournalNumberDictionary_Direct but in
            // a new dictionary for batch mode; a null entity gives an empty dictionary.
            Dictionary<MgrBuUniqueKey, int> dictionary = new Dictionary<MgrBuUniqueKey, int>();

            if (beInputAllocation == null) return dictionary;

            // 賦課伝票の連番を保持する
            if (beInputAllocation.JournalNumber != 0)
            {
                dictionary.Add
                    (
                        CreateJournalNumberUniqueKey(beInputAllocation.MgrId, beInputAllocation.BuId),
                        beInputAllocation.JournalNumber
                    );
            }

            // 登録科目の連番を保持する
            foreach (var data in beInputAllocation.DataList)
            {
                MgrBuUniqueKey key = CreateJournalNumberUniqueKey(data.MgrId, data.BuId);
                if (data.JournalNumber != 0 && !dictionary.ContainsKey(key))
                {
                    // 管理or事業or管理-事業の連番が存在しない場合
                    dictionary.Add(key, data.JournalNumber);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// 連番格納用Dictionaryの管理-事業キーを作成して返します。
        /// </summary>
        private MgrBuUniqueKey CreateJournalNumberUniqueKey(int mgrId, int buId)
        {
            // Example: for mgr 3 and bu 8, the key is (3,0) when Bu is not managed or the split is
            // by Mgr, and (3,8) otherwise.
            if (Comp.BuManageMode == BuManageMode.NotManage || AllocationSplitMode == AllocationSplitMode.Mgr)
            {
                // 事業を管理しない、もしくは科目属性に関係なく管理ベースの場合は、
                // 管理-事業キーの事業は０
                return new MgrBuUniqueKey(mgrId, 0);
            }

            // 管理-事業キーの事業は入力値
            return new MgrBuUniqueKey(mgrId, buId);
        }

        /// <summary>
        /// 空の賦課データを計算条件から作成し賦課入力データにセットします。
        /// </summary>
        private void SetInitialDataList(BEInputAllocation beInputAllocation)
        {
            // This only fills an entity whose DataList is empty, so rows already entered are never
            // overwritten.
            if (beInputAllocation == null || beInputAllocation.DataList.Count != 0) return;

            BEInputSlipAllocationData data;
            List<BEInputSlipAllocationData> dataList = new List<BEInputSlipAllocationData>();
            int number = 0;

            // Without a basis, one row is made for each Bu of the entity's Mgr in BuList, or a
            // single row with BuId 0 when Bu is not managed. The rows carry the entity's
            // Kmk/Hojo/Sho and no ratios.
            if (beInputAllocation.AllocationBasisId == 0)
            {
                int mgrId = beInputAllocation.MgrId;
                List<int> buIdList = Comp.BuManageMode == BuManageMode.NotManage ? new List<int> { 0 } :
                                                                                                   BuList.Where(target => target.MgrId == mgrId).Select(bu => bu.Id).ToList();
                buIdList.ForEach(buId =>
                {
                    number++;
                    data = new BEInputSlipAllocationData();
                    data.MgrId = mgrId;
                    data.BuId = buId;
                    data.MatchBuId = buId;
                    data.KmkId = beInputAllocation.KmkId;
                    data.HojoId = beInputAllocation.HojoId;
                    data.ShoId = beInputAllocation.ShoId;
                    data.LineNumber = number;
                    dataList.Add(data);
                });
            }
            else
            {
                dataList.AddRange(CreateDataListFromAllocationBasis(beInputAllocation));
            }

            // DataList is replaced by the new list, which is empty when BuList has no Bu for the
            // Mgr.
            beInputAllocation.DataList = dataList;
        }

        #endregion
    }
}
