/*
 * Builds allocation transfer slips from balance totals and keeps the journal-number dictionaries
 * in step with the allocation split mode. CalculateByCondition runs CalculateByConditionAsync
 * inside a modal WaitDialog and hands it an AllocationCalcState, which comes back holding either
 * an error result or the list of BEInputAllocation rows; the UI thread then resets numbering,
 * builds the initial entity and enters the new state. The worker walks either the pattern's
 * allocation sources or CalcCondition's key list. For each item it builds a fresh condition with
 * CreateZanCalcCondition, totals it through CalculateZanCalc, and caches results per tuple so
 * later tax-class items can reuse them. InitializeJournalNumberByAllocationSplitMode converts
 * numbers between the MgrId-only dictionary and the MgrId-plus-BuId dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦振替伝票入力制御クラスです。
    /// </summary>
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region privateメソッド

        /// <summary>
        /// 配賦データから伝票番号の作成モードに
        /// 従って、伝票番号を作成する。
        /// </summary>
        /// <param name="inputAllocation">配賦データ</param>
        private void InitializeJournalNumberByAllocationSplitMode(BEInputAllocation inputAllocation)
        {
            // The argument must be a BEInputSlipAllocation, because its split mode and header
            // MgrId/BuId are read directly below; with any other type the cast yields null.
            BEInputSlipAllocation inputSlipAllocation = inputAllocation as BEInputSlipAllocation;

            // Mgr mode collapses the MgrBu numbers into the Mgr dictionary, whose keys carry BuId
            // 0. The else branch does the reverse conversion.
            if (inputSlipAllocation.AllocationSplitMode == AllocationSplitMode.Mgr)
            {
                // Conversion is skipped when the Mgr dictionary already holds numbers or when
                // there are no MgrBu numbers to convert from, so calling this again is harmless.
                if (JournalNumberDictionaryMgr.Keys.Count > 0 || JournalNumberDictionaryMgrBu.Keys.Count == 0)
                {  // すでにされている場合
                    return;
                }
                // 仕訳作成区分が「事業部単位」の場合
                foreach (var mgrGroup in JournalNumberDictionaryMgrBu.Keys.GroupBy(key => key.MgrId))
                {
                    // These two track, within one MgrId group, the key whose BU code sorts lowest
                    // under the client collation.
                    MgrBuUniqueKey mgrBu = null;
                    string buCode = null;
                    foreach (var mgrBuKey in mgrGroup)
                    {
                        // Keys whose BuId finds no BU are ignored, so a group made only of such
                        // keys produces no Mgr entry.
                        BEBu bu = JournalMasters.GetBu(mgrBuKey.BuId, true);
                        if (bu != null)
                        {
                            // A positive comparison means the stored code sorts after the new one,
                            // so the new one replaces it. Example: codes 020, 010, 030 end with
                            // 010 and its key.
                            if (buCode == null || StringTool.Compare(buCode, bu.Code,
                                ClientInfo.Collation) > 0)
                            {
                                buCode = bu.Code;
                                mgrBu = mgrBuKey;
                            }
                        }
                    }
                    // 管理単位ごとに管理に対して採番した連番の一番若い事業部を採用して
                    // 計上してください。
                    if (mgrBu != null)
                    {
                        // Grouping by MgrId yields each MgrId once, and the Mgr dictionary was
                        // empty on entry, so this Add cannot meet a duplicate key.
                        JournalNumberDictionaryMgr.Add(new MgrBuUniqueKey(mgrGroup.Key, 0),
                            JournalNumberDictionaryMgrBu[mgrBu]);
                    }
                }
                // 元の管理単位の採番状態は維持してください。
                foreach (var mgrKey in InitJournalNumberDictionaryMgr.Keys)
                {
                    // Entries from the initial Mgr dictionary are restored only where no key was
                    // derived above; a derived number wins over the initial one.
                    if (!JournalNumberDictionaryMgr.ContainsKey(mgrKey))
                    {
                        JournalNumberDictionaryMgr.Add(mgrKey, InitJournalNumberDictionaryMgr[mgrKey]);
                    }
                }
            }
            else
            {
                // The reverse conversion needs Mgr numbers to spread and an empty MgrBu
                // dictionary; otherwise it has already been done.
                if (JournalNumberDictionaryMgr.Keys.Count == 0 || JournalNumberDictionaryMgrBu.Keys.Count > 0)
                {  // すでにされている場合
                    return;
                }
                // 管理＋事業部／管理のキーを管理単位（事業部＝0）のものにしてください。
                HashSet<MgrBuUniqueKey> mgrBuHashSet = new HashSet<MgrBuUniqueKey>();
                // Pairs are collected from the slip header and every detail row, but only where
                // both MgrId and BuId are non-zero. The HashSet keeps each pair once however many
                // rows share it.
                if (inputSlipAllocation.MgrId != 0 && inputSlipAllocation.BuId != 0)
                {
                    mgrBuHashSet.Add(new MgrBuUniqueKey(inputSlipAllocation.MgrId, inputSlipAllocation.BuId));
                }
                inputAllocation.DataList.ForEach(data =>
                {
                    if (data.MgrId != 0 && data.BuId != 0)
                    {
                        mgrBuHashSet.Add(new MgrBuUniqueKey(data.MgrId, data.BuId));
                    }
                });
                foreach (var mgrGroup in mgrBuHashSet.GroupBy(key => key.MgrId))
                {
                    // The lookup key uses BuId 0 to match the format that the Mgr branch writes.
                    MgrBuUniqueKey mgrKey = new MgrBuUniqueKey(mgrGroup.Key, 0);
                    // MgrId groups with no number in the Mgr dictionary get no MgrBu entry.
                    if (JournalNumberDictionaryMgr.ContainsKey(mgrKey))
                    {
                        MgrBuUniqueKey firstMgrBuKey = null;
                        string buCode = null;
                        foreach (var mgrBuKey in mgrGroup)
                        {
                            // As in the Mgr branch, BUs that cannot be found are skipped when
                            // choosing the lowest code.
                            BEBu bu = JournalMasters.GetBu(mgrBuKey.BuId, true);
                            if (bu != null)
                            {
                                if (buCode == null || StringTool.Compare(buCode, bu.Code,
                                    ClientInfo.Collation) > 0)
                                {
                                    buCode = bu.Code;
                                    firstMgrBuKey = mgrBuKey;
                                }
                            }
                        }
                        // 管理＋事業部／管理ごとに管理に対して採番した連番の一番若い事業部を採用して
                        // 計上してください。
                        if (firstMgrBuKey != null)
                        {
                            // Only the lowest-code BU of each MgrId receives that MgrId's number.
                            // The group's other BUs get no entry unless the initial dictionary
                            // supplies one below.
                            JournalNumberDictionaryMgrBu.Add(firstMgrBuKey, JournalNumberDictionaryMgr[mgrKey]);
                        }
                    }
                }
                // 元の管理単位の採番状態は維持してください。
                foreach (var mgrBuKey in InitJournalNumberDictionaryMgrBu.Keys)
                {
                    // Initial MgrBu numbers fill only the keys that the derivation above left
                    // empty.
                    if (!JournalNumberDictionaryMgrBu.ContainsKey(mgrBuKey))
                    {
                        JournalNumberDictionaryMgrBu.Add(mgrBuKey, InitJournalNumberDictionaryMgrBu[mgrBuKey]);
                    }
                }
            }
        }
        #endregion

        #region 残高取得

        /// <summary>
        /// 残高計算条件を生成します。
        /// </summary>
        /// <returns>残高計算条件</returns>
        private BEZanCalcCondition CreateZanCalcCondition()
        {
            // Each call returns a new object, which matters because callers add MgrBu, Kmk, Hojo
            // and Sho filters to it for a single item.
            BEZanCalcCondition zanCalcCondition = new BEZanCalcCondition();

            zanCalcCondition.CalcWay = CalcWayForZanCalc.CalcRecordRemake;
            zanCalcCondition.CalcTypes = CalcTypeForZanCalcFlags.Occur;

            // The date range and journal class range come from the shared CalcCondition, so every
            // item in one run is totalled over the same period.
            zanCalcCondition.CalcDateFrom = CalcCondition.FromDate;
            zanCalcCondition.CalcDateTo = CalcCondition.ToDate;
            zanCalcCondition.JournalClassFrom = CalcCondition.JournalClassFrom;
            zanCalcCondition.JournalClassTo = CalcCondition.JournalClassTo;
            // 残高照会から呼ばれたもの以外は
            // 集計元に含めない
            zanCalcCondition.ExcludedInputProgramClassList.Add(InputProgramClass.BatchAllocation);
            zanCalcCondition.IsInTax = false;

            return zanCalcCondition;
        }

        /// <summary>
        /// 残高計算を行ないます。
        /// 集計に失敗した場合、nullを返します。
        /// </summary>
        /// <param name="condition">残高計算条件</param>
        /// <param name="state">配賦データ計算状態</param>
        /// <returns>配賦データリスト</returns>
        private List<BEZanCalc> CalculateZanCalc(BEZanCalcCondition condition, AllocationCalcState state)
        {
            // A null condition is reported the same way as a failed calculation, and the caller
            // stops the whole run on null.
            if (condition == null)
            {
                return null;
            }

            // On an Error status the result is kept in the shared state so the UI thread can show
            // it after the wait dialog closes.
            var result = CPZanCalcFactory.Create().Calculate(ClientInfo.CallerId, condition);

            if (result.Status == BusinessStatus.Error)
            {
                state.ErrorResult = result;
                return null;
            }

            List<BEZanCalc> zanCalcList = new List<BEZanCalc>();
            // Only keys of rows whose Kmk has ShikinFundMode are registered here, so only those
            // rows are ever merged. Rows for other Kmk values are appended as they come,
            // duplicates included.
            HashSet<AllocationKmkUniqueKey> allocationKmkHashSet = new HashSet<AllocationKmkUniqueKey>();

            foreach (var zanCalc1 in result.Target)
            {
                AllocationKmkUniqueKey key1 = new AllocationKmkUniqueKey(zanCalc1);

                // A repeated fund-mode key folds the row's four amounts into the row kept earlier.
                // Example: two rows with the same KmkId, HojoId, ShoId and TaxClassId, with
                // CrMoney 100 and 50, leave one row with CrMoney 150.
                if (allocationKmkHashSet.Contains(key1))
                {
                    // 一致するものが存在する場合、
                    BEZanCalc findedZanCalc1 = zanCalcList.Find(
                        (target) =>
                        {
                            // The kept row is located by matching KmkId, HojoId, ShoId and
                            // TaxClassId.
                            return target.KmkId == zanCalc1.KmkId &&
                                target.HojoId == zanCalc1.HojoId &&
                                target.ShoId == zanCalc1.ShoId &&
                                target.TaxClassId == zanCalc1.TaxClassId;
                        });

                    findedZanCalc1.CrMoney += zanCalc1.CrMoney;
                    findedZanCalc1.CrTaxMoney += zanCalc1.CrTaxMoney;
                    findedZanCalc1.DrMoney += zanCalc1.DrMoney;
                    findedZanCalc1.DrTaxMoney += zanCalc1.DrTaxMoney;
                }
                else
                {
                    // The Kmk must exist in JournalMasters because its ShikinFundMode is read
                    // without a check. The first fund-mode row has its ShikinReplaceClass forced
                    // to false before it becomes the merge target.
                    if (JournalMasters.GetKmk(zanCalc1.KmkId, false).ShikinFundMode)
                    {
                        zanCalc1.ShikinReplaceClass = false;
                        allocationKmkHashSet.Add(key1);
                    }

                    zanCalcList.Add(zanCalc1);
                }
            }

            return zanCalcList;
        }

        #endregion

        #region 集計

        /// <summary>
        /// 集計条件を元に集計し、伝票を作成します。
        /// </summary>
        private void CalculateByCondition()
        {
            // The state object is the only channel between the worker and this method: the worker
            // fills ErrorResult on failure and Target on completion.
            AllocationCalcState state = new AllocationCalcState();

            using (WaitDialog dialog = new WaitDialog())
            {  // モデルレス待機ダイアログを生成
                // ShowDialog blocks until the callback finishes, so state can be read safely once
                // the using block ends.
                dialog.Callback = CalculateByConditionAsync;
                // 子スレッドから実行する処理への引数状態オブジェクト
                dialog.ExecuteState = state;
                // プログレスバーの表示を設定する。
                dialog.ProgressBarVisible = true;
                // プログレスバーの表示状態を設定する。
                dialog.ProgressBarStyle = ProgressBarStyle.Blocks;
                // キャンセルボタンの使用状態を設定する。
                dialog.CancelEnabled = false;
                // ダイアログを表示する。
                dialog.ShowDialog(MainForm);
                // 子スレッドの例外を表示
                ShowMainFormException(dialog.Exception);
            }

            // An error is shown but processing continues. The worker returns before setting Target
            // on error, so the null check below then resets the screen.
            if (state.ErrorResult != null)
            {
                // エラーメッセージを表示
                TormetoBusinessErrorBox.Show(MainForm, state.ErrorResult, MainForm.ProgramName);
            }

            // Target is also null when the worker threw an exception or received no state.
            if (state.Target == null)
            {
                SetDefaultState();
                return;
            }

            // 変換
            List<BEInputAllocation> inputAllocationList = state.Target;

            // A list in which every row has Money 0 is treated like an empty one. Example: two
            // rows with Money 0 give the no-data message, and the slip number stays unchanged.
            if (inputAllocationList.Count == 0 || !inputAllocationList.Exists(
                target => target.Money != 0m))
            {
                // 対象データが存在しませんでした
                // 空の伝票が表示される時Noも変更しないように
                SetDefaultState();

                MainForm.ShowExclamationMessage("対象データがありません。");
                return;
            }

            #region 伝票名称初期化

            // 伝票に変化あり。
            JournalNumber = 0;

            // Numbering is rebuilt from scratch: each new row's key is registered with a null
            // number, ready for numbering later.
            ClearJournalNumberDictionary();

            foreach (BEInputAllocation inputAllocation in inputAllocationList)
            {
                SetJournalNumberDictionary(new AllocationKmkUniqueKey(inputAllocation), null);
            }

            // The journal class is reset to Normal only when creating a new slip or working from
            // history; other states keep their class.
            if (State == JournalClientState.New || State == JournalClientState.History)
            {
                MainForm.SetJournalClass(JournalClass.Normal);
            }

            #endregion

            // 初期値を作成
            A280InputEntity entity = CreateInitialEntity(inputAllocationList);

            // The input allocation dictionary is updated from the new entity before SetNewState
            // displays it.
            UpdateInputAllocationDictionary(entity);

            SetNewState(entity);
        }

        /// <summary>
        /// 非同期で集計します。
        /// </summary>
        /// <param name="context">待機コンテキスト</param>
        /// <param name="executeState">状態</param>
        private void CalculateByConditionAsync(WaitContext context, Object executeState)
        {
            #region 状態の確認

            // Anything other than an AllocationCalcState ends the worker with no result, which the
            // caller then treats as no target.
            AllocationCalcState state = executeState as AllocationCalcState;

            if (state == null)
            {
                // 集計失敗時に何もしない。
                // 処理を抜ける。
                return;
            }

            #endregion

            #region 設定変更

            // Split mode, temp-Kmk mode and tax mode are copied from CalcCondition into controller
            // fields before any totals are made, so rows built in this run use the new settings.
            MainForm.IsFocusFirstByShown = true;

            // 変数置き換え
            AllocationSplitMode = CalcCondition.AllocationSplitMode;
            AllocationTempKmkUseMode = CalcCondition.AllocationTempKmkUseMode;

            m_TaxCalcMode = CalcCondition.TaxCalcMode;

            #endregion

            List<BEInputAllocation> inputAllocationList = new List<BEInputAllocation>();

            // An active search is ended before the slip is rebuilt.
            if (IsSearchModeOn)
            {
                // 検索条件の入力に戻す
                EndSearch();
            }

            // condition1 is the cache key for lastTaxZanCalcDic: the mgr-or-bu id, then KmkId,
            // HojoId and ShoId. The dictionary holds each key's unfiltered result list.
            var condition1 = new PTuple<int, int, int, int>();
            BEZanCalc zanCalc1; List<BEZanCalc> zanCalcs1;
            Dictionary<PTuple<int, int, int, int>, List<BEZanCalc>> lastTaxZanCalcDic =
                new Dictionary<PTuple<int, int, int, int>,
                List<BEZanCalc>>();
            // Pattern mode takes its Kmk, Hojo, Sho and MgrId or BuId from each allocation source.
            // The else branch takes them from CalcCondition's key list.
            if (CalcCondition.AllocationBaseType == AllocationBaseType.Pattern)
            {
                BEAllocationPattern allocationPattern = JournalMasters.GetAllocationPattern(CalcCondition.AllocationPatternId);

                // The progress maximum is the number of sources; the progress counter advances
                // only when a source is actually totalled.
                context.MaximumProgressValue = allocationPattern.AllocationSourceList.Count;

                foreach (BEAllocationSource source in allocationPattern.AllocationSourceList)
                {
                    int mgr = 0;

                    // MgrId is used when BUs are not managed, or under PLKmk when the source Kmk
                    // is a BS Kmk; otherwise BuId is used. The same rule picks the condition type
                    // below.
                    if (Comp.BuManageMode == BuManageMode.NotManage ||
                        (Comp.BuManageMode == BuManageMode.PLKmk && IsBSKmk(source.KmkId)))
                    {
                        mgr = source.MgrId;
                    }
                    else
                    {
                        mgr = source.BuId;
                    }

                    condition1 = new PTuple<int, int, int, int>(mgr,
                        source.KmkId, source.HojoId, source.ShoId);

                    // A cache hit needs a non-zero TaxClassId and an earlier non-zero-tax source
                    // with the same tuple. The cached full list is then filtered to this source's
                    // tax class, with no second service call.
                    if (source.TaxClassId != 0 && lastTaxZanCalcDic.ContainsKey(condition1))
                    {
                        zanCalcs1 = lastTaxZanCalcDic[condition1].FindAll(
                            (target1) =>
                                target1.TaxClassId == source.TaxClassId);
                        // When no row has the requested tax class, placeholder rows carrying only
                        // the ids are created. One has ShikinReplaceClass true, unless the product
                        // type is NB, and one has it false.
                        if (zanCalcs1.Count == 0)
                        {
                            if (Comp.ProductType != NpcProductType.NB)
                            {
                                zanCalc1 = new BEZanCalc
                                {
                                    KmkId = source.KmkId,
                                    HojoId = source.HojoId,
                                    ShoId = source.ShoId,
                                    TaxClassId = source.TaxClassId,
                                    ShikinReplaceClass = true
                                };
                                zanCalcs1.Add(zanCalc1);
                            }

                            zanCalc1 = new BEZanCalc
                            {
                                KmkId = source.KmkId,
                                HojoId = source.HojoId,
                                ShoId = source.ShoId,
                                TaxClassId = source.TaxClassId,
                                ShikinReplaceClass = false
                            };
                            zanCalcs1.Add(zanCalc1);
                        }

                        inputAllocationList.AddRange(CreateInputAllocationList(zanCalcs1,
                            source, true, allocationPattern.PriorKmk));
                        // Continuing here skips both the service call and the progress update for
                        // a cached source.
                        continue;
                    }

                    // A fresh condition per source keeps one source's filters from leaking into
                    // the next.
                    BEZanCalcCondition condition = CreateZanCalcCondition();

                    // 管理　又は　管理＋事業部　区分「　管理：管理単位設定を’管理に設定　」
                    if (Comp.BuManageMode == BuManageMode.NotManage ||
                        (Comp.BuManageMode == BuManageMode.PLKmk && IsBSKmk(source.KmkId)))
                    {
                        condition.MgrBuCondition.Id = source.MgrId;
                        condition.MgrBuCondition.Type = MgrBuConditionType.Mgr;
                    }
                    else
                    {
                        condition.MgrBuCondition.Id = source.BuId;
                        condition.MgrBuCondition.Type = MgrBuConditionType.Bu;
                    }

                    condition.KmkConditionList.Add(new KmkCondition
                    {
                        IsGroup = false,
                        KmkId = source.KmkId
                    });

                    // The filter depth follows the ids: HojoId 0 totals by Kmk; a HojoId with
                    // ShoId 0 totals by Hojo; both set totals by Sho. Example: HojoId 5, ShoId 0
                    // gives Hojo with HojoIdList [5].
                    if (source.HojoId == 0)
                    {
                        condition.CalcKmkWay = CalcKmkWayFlags.Kmk;
                    }
                    else
                    {
                        condition.HojoIdList.Add(source.HojoId);

                        if (source.ShoId == 0)
                        {
                            condition.CalcKmkWay = CalcKmkWayFlags.Hojo;
                        }
                        else
                        {
                            condition.ShoIdList.Add(source.ShoId);

                            condition.CalcKmkWay = CalcKmkWayFlags.Sho;
                        }
                    }

                    // 残高明細画面で条件入力に対応したため
                    // 本来の使い方に戻しました。
                    List<BEZanCalc> orgZanCalcs = CalculateZanCalc(condition, state);

                    // A failure ends the worker without setting Target, so rows already built for
                    // earlier sources are discarded.
                    if (orgZanCalcs == null)
                    {
                        // エラー発生
                        return;
                    }

                    // A source with TaxClassId 0 uses every returned row and is neither filtered
                    // nor cached.
                    if (source.TaxClassId == 0)
                    {
                        inputAllocationList.AddRange(CreateInputAllocationList(orgZanCalcs, source,
                            false, allocationPattern.PriorKmk));
                    }
                    else
                    {
                        zanCalcs1 = orgZanCalcs.FindAll(
                            (target1) =>
                                target1.TaxClassId == source.TaxClassId);
                        if (zanCalcs1.Count == 0)
                        {
                            if (Comp.ProductType != NpcProductType.NB)
                            {
                                zanCalc1 = new BEZanCalc
                                {
                                    KmkId = source.KmkId,
                                    HojoId = source.HojoId,
                                    ShoId = source.ShoId,
                                    TaxClassId = source.TaxClassId,
                                    ShikinReplaceClass = true
                                };
                                zanCalcs1.Add(zanCalc1);
                            }

                            zanCalc1 = new BEZanCalc
                            {
                                KmkId = source.KmkId,
                                HojoId = source.HojoId,
                                ShoId = source.ShoId,
                                TaxClassId = source.TaxClassId,
                                ShikinReplaceClass = false
                            };
                            zanCalcs1.Add(zanCalc1);
                        }

                        inputAllocationList.AddRange(CreateInputAllocationList(
                            zanCalcs1, source, true, allocationPattern.PriorKmk));

                        // This Add cannot meet an existing key: with a non-zero TaxClassId and the
                        // key already present, the cached branch above would have continued. The
                        // unfiltered list is stored so later sources with other tax classes can
                        // filter it.
                        lastTaxZanCalcDic.Add(condition1, orgZanCalcs);
                    }

                    context.ProgressValue++;

                    // The message shows items done out of the total, for example "3 / 10".
                    context.Message = string.Format(
                        "集計中...（ {0} / {1} ）", context.ProgressValue, context.MaximumProgressValue);
                }
            }
            else
            {
                // In key-list mode the tuple's first element is always 0, because one MgrId or
                // BuId from CalcCondition applies to every key.
                context.MaximumProgressValue = CalcCondition.KmkHojoShoUniqueKeyList.Count;
                foreach (var kmkKey in CalcCondition.KmkHojoShoUniqueKeyList)
                {
                    condition1 = new PTuple<int, int, int, int>(0,
                        kmkKey.KmkId, kmkKey.HojoId, kmkKey.ShoId);
                    // The cache rule is the same as in pattern mode: a non-zero tax class whose
                    // tuple was already totalled reuses the stored list.
                    if (kmkKey.TaxClassId != 0 && lastTaxZanCalcDic.ContainsKey(condition1))
                    {
                        zanCalcs1 = lastTaxZanCalcDic[condition1].FindAll(
                            (target1) =>
                                target1.TaxClassId == kmkKey.TaxClassId);
                        // Placeholder rows are built as in pattern mode, here from the key's ids.
                        if (zanCalcs1.Count == 0)
                        {
                            if (Comp.ProductType != NpcProductType.NB)
                            {
                                zanCalc1 = new BEZanCalc
                                {
                                    KmkId = kmkKey.KmkId,
                                    HojoId = kmkKey.HojoId,
                                    ShoId = kmkKey.ShoId,
                                    TaxClassId = kmkKey.TaxClassId,
                                    ShikinReplaceClass = true
                                };
                                zanCalcs1.Add(zanCalc1);
                            }

                            zanCalc1 = new BEZanCalc
                            {
                                KmkId = kmkKey.KmkId,
                                HojoId = kmkKey.HojoId,
                                ShoId = kmkKey.ShoId,
                                TaxClassId = kmkKey.TaxClassId,
                                ShikinReplaceClass = false
                            };
                            zanCalcs1.Add(zanCalc1);
                        }

                        inputAllocationList.AddRange(CreateInputAllocationList(
                            zanCalcs1, true));
                        continue;
                    }

                    BEZanCalcCondition condition = CreateZanCalcCondition();

                    // 管理　又は　管理＋事業部　区分「　管理：管理単位設定を’管理に設定　」
                    if (Comp.BuManageMode == BuManageMode.NotManage ||
                        (Comp.BuManageMode == BuManageMode.PLKmk && IsBSKmk(kmkKey.KmkId)))
                    {
                        // The MgrId or BuId comes from CalcCondition, not from a source, so every
                        // key is totalled for the same unit.
                        condition.MgrBuCondition.Id = CalcCondition.MgrId;
                        condition.MgrBuCondition.Type = MgrBuConditionType.Mgr;
                    }
                    else
                    {
                        condition.MgrBuCondition.Id = CalcCondition.BuId;
                        condition.MgrBuCondition.Type = MgrBuConditionType.Bu;
                    }

                    condition.KmkConditionList.Add(new KmkCondition
                    {
                        IsGroup = false,
                        KmkId = kmkKey.KmkId
                    });

                    // The filter depth depends on HojoId and ShoId exactly as in pattern mode.
                    if (kmkKey.HojoId == 0)
                    {
                        condition.CalcKmkWay = CalcKmkWayFlags.Kmk;
                    }
                    else
                    {
                        condition.HojoIdList.Add(kmkKey.HojoId);

                        if (kmkKey.ShoId == 0)
                        {
                            condition.CalcKmkWay = CalcKmkWayFlags.Hojo;
                        }
                        else
                        {
                            condition.ShoIdList.Add(kmkKey.ShoId);

                            condition.CalcKmkWay = CalcKmkWayFlags.Sho;
                        }
                    }

                    // 残高明細画面で条件入力に対応したため
                    // 本来の使い方に戻しました。
                    List<BEZanCalc> orgZanCalcs = CalculateZanCalc(condition, state);

                    // A failure again returns without a result, and the caller resets the screen.
                    if (orgZanCalcs == null)
                    {
                        // エラー発生
                        return;
                    }

                    if (kmkKey.TaxClassId == 0)
                    {
                        // This overload takes no source or PriorKmk, since key-list mode has no
                        // pattern.
                        inputAllocationList.AddRange(CreateInputAllocationList(orgZanCalcs,
                            false));
                    }
                    else
                    {
                        zanCalcs1 = orgZanCalcs.FindAll(
                            (target1) =>
                                target1.TaxClassId == kmkKey.TaxClassId);
                        if (zanCalcs1.Count == 0)
                        {
                            if (Comp.ProductType != NpcProductType.NB)
                            {
                                zanCalc1 = new BEZanCalc
                                {
                                    KmkId = kmkKey.KmkId,
                                    HojoId = kmkKey.HojoId,
                                    ShoId = kmkKey.ShoId,
                                    TaxClassId = kmkKey.TaxClassId,
                                    ShikinReplaceClass = true
                                };
                                zanCalcs1.Add(zanCalc1);
                            }

                            zanCalc1 = new BEZanCalc
                            {
                                KmkId = kmkKey.KmkId,
                                HojoId = kmkKey.HojoId,
                                ShoId = kmkKey.ShoId,
                                TaxClassId = kmkKey.TaxClassId,
                                ShikinReplaceClass = false
                            };
                            zanCalcs1.Add(zanCalc1);
                        }

                        inputAllocationList.AddRange(CreateInputAllocationList(
                            zanCalcs1, true));

                        // As in pattern mode, the key cannot already exist here.
                        lastTaxZanCalcDic.Add(condition1, orgZanCalcs);
                    }

                    context.ProgressValue++;

                    context.Message = string.Format(
                        "集計中...（ {0} / {1} ）", context.ProgressValue, context.MaximumProgressValue);
                }
            }

            // 結果（処理して編集した結果）を設定する。
            state.Target = inputAllocationList;
        }
        #endregion

        /// <summary>
        /// 残高取得に使用する配賦パターンを取得します。
        /// </summary>
        /// <returns>配賦パターン</returns>
        private BEAllocationPattern GetAllocationPattern()
        {
            // The destination lists below are rewritten on the object returned by Clone, not on
            // the one returned by GetAllocationPattern.
            BEAllocationPattern result = JournalMasters.GetAllocationPattern(
                CalcCondition.AllocationPatternId).Clone();

            // Without basis mode the pattern is returned with its stored destinations.
            if (result.UseAllocationBasisMode)
            {
                foreach (BEAllocationSource source in result.AllocationSourceList)
                {
                    // The basis must exist, since its entries are read without a null check.
                    BEAllocationBasis basis = JournalMasters.GetAllocationBasis(
                        source.AllocationBasisId, false);

                    // Existing destinations are replaced by one destination per basis entry. KmkId
                    // and HojoId come from the source; MgrId, BuId and ShoId come from the entry.
                    source.AllocationDestinationList.Clear();

                    foreach (BEAllocationBasisEntry entry in basis.AllocationBasisEntryList)
                    {
                        // The ratio is the entry's ManualRatio when the source's basis is Manual,
                        // and its CalculationRatio for any other basis.
                        source.AllocationDestinationList.Add(new BEAllocationDestination
                        {
                            AllocationPatternId = source.AllocationPatternId,
                            AllocationSourceId = source.Id,
                            MgrId = entry.MgrId,
                            BuId = entry.BuId,
                            KmkId = source.KmkId,
                            HojoId = source.HojoId,
                            ShoId = entry.ShoId,
                            Ratio = source.AllocationBasis == AllocationBasis.Manual ?
                            entry.ManualRatio : entry.CalculationRatio
                        });
                    }
                }
            }

            return result;
        }
    }
}
