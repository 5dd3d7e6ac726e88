/*
 * Lets the allocation journal screen derive allocation ratios from trial-balance results and open
 * the dialogs that edit allocation settings. DefineRatioByCalc builds a calculation condition, one
 * row entry and one page column per distinct manager/department from the allocation input, then
 * sends them to the trial-balance service. It maps each returned column back to the lines through
 * a line-number-to-column dictionary and writes each line's BuRatio. The dialog methods read and
 * replace controller state shared across the partial class: m_BEInputAllocation,
 * InputAllocationDictionary, AllocationKmkUniqueKeyList, SelectedAllocationKmkUniqueKey and
 * BatchSettingEntity. After a target selection they must update targets before assigning journal
 * numbers and rebuilding tabs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.ClInterfaces;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region 配賦科目計算処理

        /// <summary>
        /// Copies the calculation period and journal class range from the allocation input, and
        /// sets IsInTax true only when TaxCalcMode is TaxInclude. Every basis that is not a total
        /// basis falls to UnSettlementOnly.
        /// </summary>
        private BEAccCondition CreateCondition(BEInputAllocation beInputAllocation)
        {
            var condition = new BEAccCondition();
            condition.CalcDateFrom = beInputAllocation.CalcPeriodFrom;
            condition.CalcDateTo = beInputAllocation.CalcPeriodTo;
            condition.JournalClassFrom = beInputAllocation.JournalClassCalcFrom;
            condition.JournalClassTo = beInputAllocation.JournalClassCalcTo;
            condition.OtherCondition.IsInTax = beInputAllocation.TaxCalcMode == TaxCalcMode.TaxInclude;
            if (AllocationPatternTool.IsAllocationBasisTotal(beInputAllocation.AllocationBasis))
            {
                // 前月残,期首残の時は合計のみ
                condition.CalcType = CalcType.Total;
            }
            else
            {
                condition.CalcType = CalcType.UnSettlementOnly;
            }
            return condition;
        }

        /// <summary>
        /// Chooses the single row to calculate. For an account basis the most specific non-zero id
        /// wins, and a Sho id is also written into HojoId. For example, CalcShoId 5 with CalcHojoId
        /// 3 gives HojoId 5 and leaves KmkId unset. A calculation basis uses only CalculationCode.
        /// Any other basis throws a TormetoException, so a Manual basis must not reach this method.
        /// </summary>
        private KmkCalculationRowEntry CreateKmkCalculationRowEntry(BEInputAllocation beInputAllocation)
        {
            var kmkCalculationRowEntry = new KmkCalculationRowEntry();
            if (AllocationPatternTool.IsAllocationBasisKmk(beInputAllocation.AllocationBasis))
            {
                if (beInputAllocation.CalcShoId != 0)
                {
                    kmkCalculationRowEntry.HojoId = beInputAllocation.CalcShoId;
                }
                else if (beInputAllocation.CalcHojoId != 0)
                {
                    kmkCalculationRowEntry.HojoId = beInputAllocation.CalcHojoId;
                }
                else
                {
                    kmkCalculationRowEntry.KmkId = beInputAllocation.CalcKmkId;
                }
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(beInputAllocation.AllocationBasis))
            {
                kmkCalculationRowEntry.CalculationCode = beInputAllocation.CalculationCode;
            }
            else
            {
                throw new TormetoException("想定していない配賦基準です。");
            }
            return kmkCalculationRowEntry;
        }

        private List<MgrBuPageEntry> CreateMgrBuPageEntryList(List<BEInputSlipAllocationData> dataList, out Dictionary<int, int> columnNumberDictionary)
        {
            var mgrBuPageEntryList = new List<MgrBuPageEntry>();
            var mgrBuUniqueKeyHashSet = new HashSet<MgrBuUniqueKey>();
            columnNumberDictionary = new Dictionary<int, int>();
            int columnNumber = 1;

            foreach (var data in dataList)
            {
                // When departments are not managed, BuId is forced to 0 in the key so that lines
                // group by manager alone, matching the Mgr-type condition below.
                var mgrBuUniqueKey = new MgrBuUniqueKey(data.MgrId, Comp.BuManageMode != BuManageMode.NotManage ? data.BuId : 0);
                if (!mgrBuUniqueKeyHashSet.Contains(mgrBuUniqueKey))
                {
                    var mgrBuCondition = new MgrBuCondition();
                    if (Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        mgrBuCondition.Id = data.BuId;
                        mgrBuCondition.Type = MgrBuConditionType.Bu;
                    }
                    else
                    {
                        mgrBuCondition.Id = data.MgrId;
                        mgrBuCondition.Type = MgrBuConditionType.Mgr;
                    }

                    mgrBuPageEntryList.Add(new MgrBuPageEntry() { MgrBuCondition = mgrBuCondition, PageEntryType = TotalType.Sum, ColumnNumber = columnNumber });
                    // The post-increment stores the current column number and then advances it for
                    // the next new key.
                    columnNumberDictionary.Add(data.LineNumber, columnNumber++);
                    mgrBuUniqueKeyHashSet.Add(mgrBuUniqueKey);
                }
            }

            return mgrBuPageEntryList;
        }

        /// <summary>
        /// If any input is null it returns a new, empty result without calling the service.
        /// </summary>
        private BusinessEntityResult<List<BETrialBalanceList>> CalcZanAllocationBasis(BEAccCondition condition, KmkCalculationRowEntry kmkCalculationRowEntry, List<MgrBuPageEntry> mgrBuPageEntryList)
        {
            if (condition == null || kmkCalculationRowEntry == null || mgrBuPageEntryList == null)
            {
                return new BusinessEntityResult<List<BETrialBalanceList>>();
            }
            // Only one row entry is sent, and DefineRatioByCalc reads only the first element of
            // the returned list.
            return CPTrialBalanceListFactory.Create().CalculateRowListOutput(ClientInfo.CallerId, TrialBalanceHeaderId, condition, new List<KmkCalculationRowEntry> { kmkCalculationRowEntry }, mgrBuPageEntryList);
        }

        /// <summary>
        /// Returns an empty string on success, on an application error and on an empty result. It
        /// returns the message text only when the result is locked, and shows it when showMessage
        /// is true. Ratios are written into dataList in place. For a money basis BuRatio holds the
        /// amount itself, and for a ratio basis it holds a percentage truncated to two decimals.
        /// </summary>
        private string DefineRatioByCalc(List<BEInputSlipAllocationData> dataList, BEInputAllocation beInputAllocation, bool showMessage)
        {
            var ret = string.Empty;
            var isBuManage = Comp.BuManageMode != BuManageMode.NotManage;

            Dictionary<int, int> columnNumberDictionary;
            var result = CalcZanAllocationBasis(CreateCondition(beInputAllocation), CreateKmkCalculationRowEntry(beInputAllocation), CreateMgrBuPageEntryList(dataList, out columnNumberDictionary));
            // An application error also returns an empty string and leaves the existing ratios
            // untouched, so callers cannot tell it from success by the return value alone.
            if (result.Status == BusinessStatus.ApplicationError)
            {
                if (showMessage)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                }
                return ret;
            }

            // A locked first row means the calculation item contains an account that cannot be
            // used, and no ratio is changed.
            if (result.Target.Count != 0
                && result.Target[0] != null
                && result.Target[0].Lock)
            {
                ret = "指定された集計項目には利用できない科目が含まれるため、実績の集計はできません。";
                if (showMessage)
                {
                    MainForm.ShowExclamationMessage(ret);
                }
                return ret;
            }

            if (result.Target.Count == 0
                || result.Target[0].ItemDictionary.Count == 0)
            {
                // 計算結果が空の場合は、初期化する。
                dataList.ForEach(data => { data.BuRatio = 0; data.KmkRatio = 0; });
                return ret;
            }

            // ItemDictionary is keyed by the column numbers assigned in CreateMgrBuPageEntryList.
            var itemList = result.Target[0].ItemDictionary;
            decimal totalMoney = 0;
            var checkedKeyHashSet = new HashSet<MgrBuUniqueKey>();

            // 入力した科目の残高を取得する。
            if (AllocationPatternTool.IsAllocationBasisCalcByRatio(beInputAllocation.AllocationBasis))
            {
                // The total sums every returned column, including departments that no line maps
                // to. The negative flag matters when positive and negative balances cancel, for
                // example +100 and -100 totalling 0.
                var haveMinusMoney = false;
                foreach (var item in itemList.Values)
                {
                    // 部門ごとの残高を加算する。
                    totalMoney += item.Money;

                    // ゼロ以下があったらフラグを立てる
                    if (item.Money < 0)
                    {
                        haveMinusMoney = true;
                    }
                }

                // With a zero total, ratios are reset unless there is a negative amount and the
                // basis is also money-based. In that case the amounts are still assigned below.
                if (totalMoney == 0)
                {
                    // 部門のゼロ以下のフラグが立っていない場合は、初期化する。
                    // 部門のゼロ以下のフラグが立っていて、金額ベースの場合は、値はすでに入っているため実行しない。
                    if (!haveMinusMoney || !AllocationPatternTool.IsAllocationBasisCalcByMoney(beInputAllocation.AllocationBasis))
                    {
                        // 全ての値がゼロの場合。(期間が一致していないとか、科目を使っていないとか、マスタがないなど)
                        dataList.ForEach(data => { data.BuRatio = 0; data.KmkRatio = 0; });
                        return ret;
                    }
                }
            }

            // Holds one amount per key. Later lines that share a key are skipped here because
            // their LineNumber is not in the column dictionary, and so are columns missing from
            // the result.
            var moneyDictionary = new Dictionary<MgrBuUniqueKey, decimal>(); // 計算結果を入れておく。
            // 配賦先部門のみで割り算になる配列にするため入れ直す。
            dataList.ForEach(data =>
            {
                if (!columnNumberDictionary.ContainsKey(data.LineNumber)
                    || !itemList.ContainsKey(columnNumberDictionary[data.LineNumber]))
                {
                    return;
                }
                moneyDictionary.Add(new MgrBuUniqueKey(data.MgrId, (isBuManage ? data.BuId : 0)), itemList[columnNumberDictionary[data.LineNumber]].Money);
            });

            // 各配賦先の配賦率を求める
            decimal parcentageTotal = 0;
            // topData is the first-seen line with the largest absolute ratio. It is replaced only
            // on a strictly larger value, so the earliest line wins a tie.
            BEInputSlipAllocationData topData = null;
            checkedKeyHashSet.Clear();
            dataList.ForEach(data =>
                {
                    var key = new MgrBuUniqueKey(data.MgrId, isBuManage ? data.BuId : 0);
                    if (!moneyDictionary.ContainsKey(key))
                    {
                        data.BuRatio = 0; data.KmkRatio = 0;
                        return;
                    }

                    // Every line sharing a key reads the same amount, so duplicate department
                    // lines get identical ratios.
                    var calcResultKmkMoney = moneyDictionary[key];
                    if (calcResultKmkMoney == 0)
                    {
                        data.BuRatio = 0; data.KmkRatio = 0;
                        return;
                    }

                    // 金額ベースの場合は金額を代入する。
                    if (AllocationPatternTool.IsAllocationBasisCalcByMoney(beInputAllocation.AllocationBasis))
                    {
                        // On a money basis the raw amount is stored as BuRatio and the percentage
                        // steps below do not run.
                        data.BuRatio = calcResultKmkMoney;
                        return;
                    }

                    // 比率ベースなので計算し直す
                    // 元配賦額に基づき基準金額は計算時に丸めず、基準金額を元に切捨てて計算する。
                    data.BuRatio = Tool.RoundDown(calcResultKmkMoney / totalMoney * 100, 2);
                    // Each key's ratio is added to the total only once, so duplicate lines do not
                    // inflate it. Amounts of 1, 1 and 1 (total 3) truncate to 33.33 each and sum
                    // to 99.99.
                    if (!checkedKeyHashSet.Contains(key))
                    {
                        parcentageTotal += data.BuRatio;
                        if (topData == null
                            || Math.Abs(topData.BuRatio) < Math.Abs(data.BuRatio))
                        {
                            topData = data;
                        }
                    }
                    checkedKeyHashSet.Add(key);
                });

            // 配賦額を元の金額に合わせる。
            if (AllocationPatternTool.IsAllocationBasisCalcByRatio(beInputAllocation.AllocationBasis)
                && topData != null // 配賦内容の領域の配賦先が空の場合。
                && parcentageTotal != 100)
            {
                // Continuing the example, the shortfall of 100 - 99.99 = 0.01 goes to the first
                // 33.33 line, giving 33.34, 33.33 and 33.33.
                topData.BuRatio += 100 - parcentageTotal; //丸め誤差= (本当の配賦率の合計値-切捨てた合計値) 端数は大きい値(金額の高い方)に加えて帳尻を合わせる。
                // Every line that shares the adjusted line's department key gets the same
                // corrected ratio, so duplicate lines for one department stay equal.
                dataList.ForEach(data =>
                {
                    // Matches on BuId only when departments are managed, which is the same rule
                    // used to build the keys.
                    if (data.MgrId != topData.MgrId || (isBuManage && data.BuId != topData.BuId))
                    {
                        return;
                    }
                    data.BuRatio = topData.BuRatio;
                });
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Builds the display text for the calculation source. It is empty for Manual, a
        /// calculation code takes precedence over an account id, and it is empty when neither is
        /// set.
        /// </summary>
        public string GetResultSettingText()
        {
            if (m_BEInputAllocation.AllocationBasis == AllocationBasis.Manual)
            {
                return string.Empty;
            }

            string result;
            if (!string.IsNullOrEmpty(m_BEInputAllocation.CalculationCode))
            {
                // 共通項目
                var trialBalanceBase = JournalMasters.GetTrialBalanceBase(m_BEInputAllocation.CalculationCode);
                result = JournalMasters.GetResultCalculationItemName(trialBalanceBase);
            }
            else if (m_BEInputAllocation.CalcKmkId != 0)
            {
                // 科目補助枝番
                result = JournalMasters.CreateConcatenateCodeText(m_BEInputAllocation.CalcKmkId, m_BEInputAllocation.CalcHojoId, m_BEInputAllocation.CalcShoId, false);
            }
            else
            {
                // 配賦元科目と共通項目はデフォルトでは設定しない。
                return string.Empty;
            }

            var sb = new StringBuilder();
            sb.Append(result);
            // The period is appended in brackets using the company's calendar mode, except when
            // the item name equals the literal "指定なし".
            if (!"指定なし".Equals(result)) // 指定なしの時は、計算期間は付与しない。
            {
                sb.AppendFormat("({0}～{1})", m_BEInputAllocation.CalcPeriodFrom.ToDisplayString(Comp.KoyomiMode, IntDateDisplayStyle.LongSeparateKanjiTextAD), m_BEInputAllocation.CalcPeriodTo.ToDisplayString(Comp.KoyomiMode, IntDateDisplayStyle.LongSeparateKanjiTextAD));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The record from Get is kept so that the finally block can unlock it on every exit path
        /// after it was obtained, including cancel, a save error or an exception. If Get itself
        /// fails, excRec stays null and no unlock is attempted.
        /// </summary>
        public void ShowAllocationTempKmkSettingDialog()
        {
            BEExclusiveRecord excRec = null;
            try
            {
                // 配賦暫定科目マスタを取得して処理を分ける
                var getAllocationTempKmkResult = CPAllocationTempKmkFactory.Create().Get(ClientInfo.CallerId, true);
                if (getAllocationTempKmkResult.Status == BusinessStatus.ApplicationError)
                {
                    TormetoBusinessErrorBox.Show(MainForm, getAllocationTempKmkResult, ClientInfo.Caption);
                    return;
                }
                excRec = getAllocationTempKmkResult.ExclusiveRecord;

                using (var dialog = new AllocationTempKmkSettingDialog(ClientInfo))
                {
                    dialog.Initialize(Comp, MgrList, BuList, KmkAttributeGroupList, KmkList, HojoList, getAllocationTempKmkResult.Target);

                    if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                    {
                        return;
                    }

                    // A BatchModify error is only shown; the dialog is not reopened and the edits
                    // are not retried.
                    var result = CPAllocationTempKmkFactory.Create().BatchModify(ClientInfo.CallerId, dialog.ModifyAllocationTempKmkList, true);
                    if (result.Status == BusinessStatus.ApplicationError)
                    {
                        TormetoBusinessErrorBox.Show(MainForm, result, ClientInfo.Caption);
                    }
                }
            }
            finally
            {
                if (excRec != null)
                {
                    var unlockResult = CPExclusiveRecordFactory.Create().Unlock(ClientInfo.CallerId, excRec);
                    if (unlockResult.Status == BusinessStatus.ApplicationError)
                    {
                        TormetoBusinessErrorBox.Show(MainForm, unlockResult, ClientInfo.Caption);
                    }
                }
            }
        }

        /// <summary>
        /// 配賦先科目設定画面を表示する
        /// </summary>
        /// <returns></returns>
        public bool ShowSelectAllocationTargetDialog()
        {
            // Each entry in InputAllocationDictionary is offered with its key and money, and the
            // current target keys are preselected.
            using (var dialog = new SelectAllocationTargetDialog(ClientInfo, JournalMasters, Comp))
            {
                dialog.SelectAllocationTargetEntityList.AddRange(InputAllocationDictionary.Select(inputAllocationPair =>
                  {
                      var entity = new SelectAllocationTargetEntity();
                      entity.AllocationKmkUniqueKey = inputAllocationPair.Key;
                      entity.Money = inputAllocationPair.Value.Money;
                      return entity;
                  }));
                dialog.SelectedAllocationKmkUniqueKeyList.AddRange(AllocationKmkUniqueKeyList);

                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return false;
                }

                // The order is needed: UpdateAllocationTarget replaces AllocationKmkUniqueKeyList,
                // which SetJournalNumber and the tab rebuild then read. If the dialog returns an
                // empty selection, the update does nothing and the old list is used.
                UpdateAllocationTarget(dialog.SelectedAllocationKmkUniqueKeyList, ModifiedEntity);
                SetJournalNumber(AllocationKmkUniqueKeyList);
                MainForm.InitializeTabControl(AllocationKmkUniqueKeyList);
                return true;
            }
        }

        /// <summary>
        /// Only allocations whose JournalNumber is 0 or less are numbered. The source slip is
        /// numbered first, then each data line by its own manager and department, and the result is
        /// then reflected through ModifyJournalNumber for that date.
        /// </summary>
        private void SetJournalNumber(List<AllocationKmkUniqueKey> keys)
        {
            foreach (var key in keys)
            {
                var inputAllocation = GetInputAllocation(key);

                // 配賦伝票番号を設定
                if (inputAllocation.JournalNumber <= 0)
                {
                    ClearJournalNumber();
                    SetAllocationSourceJournalNumber(inputAllocation, GetJournalNumber(key, inputAllocation.Date, inputAllocation.MgrId, inputAllocation.BuId, true));
                    foreach (var data in inputAllocation.DataList)
                    {
                        data.JournalNumber = GetJournalNumber(key, inputAllocation.Date, data.MgrId, data.BuId, true);
                    }
                    ModifyJournalNumber(inputAllocation.Date, JournalNumber); // 選択伝票分も更新する
                }
            }
        }

        /// <summary>
        /// Replaces the controller's target key list, sets the selected key, and rebuilds the
        /// entity's InputAllocationList in key order from Clone() of each dictionary entry. A key
        /// absent from InputAllocationDictionary throws KeyNotFoundException. A null or empty list
        /// changes nothing.
        /// </summary>
        private void UpdateAllocationTarget(List<AllocationKmkUniqueKey> keyList, A280InputEntity inputEntity, AllocationKmkUniqueKey selectedKey)
        {
            if (keyList == null || keyList.Count == 0)
            {
                return;
            }

            // 配賦科目の配賦キーの情報を更新する
            AllocationKmkUniqueKeyList.Clear();
            AllocationKmkUniqueKeyList.AddRange(keyList);

            SelectedAllocationKmkUniqueKey = selectedKey;
            inputEntity.InputAllocationList.Clear();
            AllocationKmkUniqueKeyList.ForEach(key => inputEntity.InputAllocationList.Add(InputAllocationDictionary[key].Clone()));
        }

        private void UpdateAllocationTarget(List<AllocationKmkUniqueKey> keyList, A280InputEntity inputEntity)
        {
            if (keyList == null || keyList.Count == 0)
            {
                return;
            }

            // The first key in the list becomes the selected one.
            UpdateAllocationTarget(keyList, inputEntity, keyList[0]);
        }

        /// <summary>
        /// 配賦設定画面を表示する(初期状態)
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool ShowAllocationSettingDialog(List<BEInputSlipAllocationData> dataList, IntDate date)
        {
            // The dialog gets a clone of BatchSettingEntity, so the controller's setting is
            // replaced only on OK. Only entries flagged BatchReflect count. Their key uses the
            // entity's BuId as given, and a duplicate key makes ToDictionary throw.
            using (var dialog = new AllocationBatchSettingDialog(ClientInfo, JournalMasters, RefAndInputSetting, MainForm.ProgramName, CreateConditionEx(), null))
            {
                InitializeBatchSettingEntity(dataList);
                dialog.BatchSettingEntity = BatchSettingEntity.Clone();
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return false;
                }

                var isShowBu = Comp.BuManageMode != BuManageMode.NotManage;
                BatchSettingEntity = dialog.BatchSettingEntity.Clone();
                var batchSettingDataEntityDictionary = BatchSettingEntity.BatchSettingDataEntityList.Where(entity => entity.BatchReflect).ToDictionary(entity => new MgrBuUniqueKey(entity.MgrId, entity.BuId));

                var dataHashSet = new HashSet<MgrBuUniqueKey>();

                // 部門の一括設定値でデータを書き換える。
                dataList.RemoveAll(data =>
                {
                    var key = new MgrBuUniqueKey(data.MgrId, isShowBu ? data.BuId : 0);
                    if (batchSettingDataEntityDictionary.ContainsKey(key))
                    {
                        dataHashSet.Add(key);
                        return false;
                    }
                    return true;
                });

                // 金額のあるなしに関わらず更新する(ゼロの部門は一番最初の行のみ、一括設定配賦先の行は全て更新対象)
                foreach (var key in batchSettingDataEntityDictionary.Keys)
                {
                    // 部門未選択行は存在しない
                    if (isShowBu && key.BuId == 0)
                    {
                        continue;
                    }

                    // Every remaining line of the department gets the entered ratio. A 0% ratio
                    // also zeroes KmkRatio.
                    if (dataHashSet.Contains(key))
                    {
                        // 今回配賦対象にした部門
                        foreach (var data in dataList)
                        {
                            if (data.MgrId == key.MgrId && (!isShowBu || data.BuId == key.BuId))
                            {
                                data.BuRatio = batchSettingDataEntityDictionary[key].Ratio;

                                // 部門ごとの一括設定で割合が0%の場合は科目ベースの割合も0%とする。
                                if (data.BuRatio == 0)
                                {
                                    data.KmkRatio = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 今回配賦していない部門で、部管理で部門ごとの一括設定
                        var data = new BEInputSlipAllocationData
                                       {
                                           MgrId = key.MgrId,
                                           BuId = key.BuId,
                                           MatchBuId = key.BuId,
                                           BuRatio = batchSettingDataEntityDictionary[key].Ratio,
                                       };
                        data.KmkId = m_BEInputAllocation.KmkId;
                        data.HojoId = m_BEInputAllocation.HojoId;
                        data.ShoId = m_BEInputAllocation.ShoId;
                        if (InputJournalNumber)
                        {
                            data.JournalNumber = GetJournalNumber(date, data.MgrId, data.BuId);
                            data.InitJournalNumber = GetInitJournalNumber(data.MgrId, data.BuId);
                        }

                        dataList.Add(data);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 配賦の一括設定画面を表示する
        /// </summary>
        /// <returns></returns>
        public bool ShowAllocationBatchSettingDialog(List<BEInputSlipAllocationData> dataList)
        {
            // Unlike the initial setting dialog, this one gets TrialBalancePattern and
            // ClientInfo.Caption. Here dataList is used only to initialize the batch setting.
            using (var dialog = new AllocationBatchSettingDialog(ClientInfo, JournalMasters, RefAndInputSetting, ClientInfo.Caption, CreateConditionEx(), TrialBalancePattern))
            {
                InitializeBatchSettingEntity(dataList);
                dialog.BatchSettingEntity = BatchSettingEntity.Clone();
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return false;
                }

                BatchSettingEntity = dialog.BatchSettingEntity.Clone();
                var batchSettingDataEntityDictionary = BatchSettingEntity.BatchSettingDataEntityList.Where(entity => entity.BatchReflect).ToDictionary(entity => new MgrBuUniqueKey(entity.MgrId, entity.BuId));

                AllocationKmkUniqueKeyList.ForEach(key =>
                {
                    // The changes are applied to every target key that passes CanEdit. The date,
                    // summary and destinations are each applied only when their reflect flag is
                    // set.
                    if (!CanEdit(key))
                    {
                        return;
                    }
                    var inputAllocation = InputAllocationDictionary[key];

                    // 日付
                    if (BatchSettingEntity.BatchReflectDate)
                    {
                        inputAllocation.Date = BatchSettingEntity.Date;
                    }

                    // 配賦摘要
                    if (BatchSettingEntity.BatchReflectAllocationRem)
                    {
                        inputAllocation.Summary = BatchSettingEntity.RemBatchAllocation;
                    }

                    if (BatchSettingEntity.BatchReflectBuDestination)
                    {
                        // Rewriting destination lines is left to MainForm.UpdateDataList, using
                        // the reflected entries and the allocation's own account ids.
                        MainForm.UpdateDataList(key, batchSettingDataEntityDictionary, inputAllocation.KmkId, inputAllocation.HojoId, inputAllocation.ShoId);
                    }
                });
            }
            return true;
        }
    }
}
