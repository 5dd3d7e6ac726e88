/*
 * Controller logic for the A280 allocation journal screen. It builds the search condition, fills
 * the batch-setting grid from the saved allocation rows, and decides whether 部/事業単位 input is
 * allowed for an account. It also copies update times from the selected entity onto the edited one
 * and moves the form between new, refer and default states. Zoom requests launch the A1G0 or A160
 * program with data taken from the current allocations. Their change notifications are merged into
 * the cached AllocationPatternList and AllocationBasisList, and JournalMasters is then
 * reinitialized from those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// JournalControllerBase&lt;A280InputEntity&gt;から派生するコントローラ
    /// </summary>
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region - Method -
        #region The ConditionEx Relevant
        /// <summary>
        /// 抽出条件の生成
        /// </summary>
        private ConditionEx CreateConditionEx()
        {
            ConditionEx conditionEx = new ConditionEx();
            ConditionData conditionData = new ConditionData();

            // Comp is always set. The master lists below are added only when the running program
            // id is "A280"; any other caller gets a condition that carries only Comp.
            conditionData.Comp = Comp;

            if (ClientInfo.ProgramId == "A280")
            {
                conditionData.KmkList.AddRange(AllocationKmkList);
                conditionData.HojoSimpleList.AddRange(HojoList);

                conditionData.RemList.AddRange(RemList);
                conditionData.PaperTitleList.AddRange(PaperTitleList);

                // Only allocation bases whose BuLockType is None are sent in the condition.
                conditionData.AllocationBasisList.AddRange
                    (AllocationBasisList.FindAll(allocationBasis => (allocationBasis.BuLockType == MasterLockType.None)));
            }

            conditionEx.ConditionData = conditionData;
            return conditionEx;
        }
        #endregion

        #region The BatchSettingEntity Relevant

        /// <summary>
        /// Initialize BatchSettingEntity
        /// </summary>
        private void InitializeBatchSettingEntity(List<BEInputSlipAllocationData> dataList)
        {
            // Date and batch summary are copied from m_BEInputAllocation only in batch allocation
            // mode; otherwise BatchSettingEntity keeps its current values for them.
            if (IsBatchAllocation)
            {
                BatchSettingEntity.Date = m_BEInputAllocation.Date;
                BatchSettingEntity.RemBatchAllocation = m_BEInputAllocation.Summary;
            }

            /*Check 部/事業単位の管理モード*/
            if (Comp.BuManageMode == BuManageMode.NotManage)
            {
                // When 部/事業単位 is not managed, the grid rows are built from unlocked 部 only, and
                // each row is matched to saved data by MgrId alone. Find returns the first match
                // when several rows share a MgrId.
                BatchSettingEntity.UpdateMaster(MgrList.FindAll(mgr => (mgr.MgrLockType == MasterLockType.None)));

                BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    BEInputSlipAllocationData beInputSlipAllocationData
                        = dataList.Find(data =>
                            data.MgrId == entity.MgrId);

                    if (beInputSlipAllocationData != null)
                    {
                        entity.BatchReflect = true;
                        entity.Ratio = beInputSlipAllocationData.BuRatio;
                        entity.Summary = beInputSlipAllocationData.Summary;

                        // Returning from the ForEach lambda only skips to the next entity, so it
                        // works like continue.
                        return;
                    }

                    // Rows with no saved data are reset explicitly, so values left from an earlier
                    // call do not survive.
                    entity.BatchReflect = false;
                    entity.Ratio = decimal.Zero;
                    entity.Summary = string.Empty;
                });
            }
            else
            {
                // In managed mode the rows come from unlocked 事業単位, and rows with BuId 0 are
                // handled in the second pass below.
                BatchSettingEntity.UpdateMaster(BuList.FindAll(bu => (bu.BuLockType == MasterLockType.None)));

                BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    if (entity.BuId == 0)
                    {
                        return;
                    }

                    // A row is matched only when both MgrId and BuId agree with a saved data row.
                    BEInputSlipAllocationData beInputSlipAllocationData
                        = dataList.Find(data =>
                            data.MgrId == entity.MgrId &&
                            data.BuId == entity.BuId);

                    if (beInputSlipAllocationData != null)
                    {
                        entity.BatchReflect = true;
                        entity.Ratio = beInputSlipAllocationData.BuRatio;
                        entity.Summary = beInputSlipAllocationData.Summary;

                        return;
                    }

                    entity.BatchReflect = false;
                    entity.Ratio = decimal.Zero;
                    entity.Summary = string.Empty;
                });

                // This pass must run after the one above because it reads the BatchReflect values
                // set there. A row with BuId 0 is checked only when no sibling under the same
                // MgrId is unchecked. Example: siblings (5,11) checked and (5,12) unchecked give
                // (5,0) false, while a MgrId with no sibling rows gives true because Exists finds
                // nothing.
                BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    if (entity.BuId != 0)
                    {
                        return;
                    }

                    entity.BatchReflect =
                        !BatchSettingEntity.BatchSettingDataEntityList.Exists(
                            target =>
                                target.MgrId == entity.MgrId &&
                                target.BuId != 0 &&
                                !target.BatchReflect);
                });
            }
        }
        #endregion

        #region - 部/事業単位の入力制御 -
        /// <summary>
        /// 部/事業単位の入力制御
        /// </summary>
        /// <param name="kmkId">科目Id</param>
        /// <returns>True：入力可。False：入力不可。</returns>
        public bool IsShowBu(int kmkId)
        {
            // The checks run in this order: no company, then the management mode, then the account
            // type. The first one that decides wins.
            if (Comp == null)
            {
                return false;
            }

            //0：管理しない。
            if (Comp.BuManageMode == BuManageMode.NotManage)
            {
                return false;
            }

            //1：どの科目でも入力可。
            if (Comp.BuManageMode == BuManageMode.AllKmk)
            {
                return true;
            }

            //2：貸借対照科目（資産・負債・純資産）は入力不可。
            if (IsBSKmk(kmkId))
            {
                return false;
            }

            // In the remaining mode, kmkId 0 or an unknown account counts as not 貸借対照, so input is
            // allowed.
            return true;
        }
        #endregion

        #region - The BatchSetting Relevant -

        /// <summary>
        /// 部&事業単位抽出エンティティ取得
        /// </summary>
        /// <returns>BatchSettingForm用</returns>
        public List<BERefEntityEx> CreateRefEntityExMgrBu()
        {
            //部マスタ
            var beMgrList = MgrList.FindAll(beMgr => (beMgr.MgrLockType == MasterLockType.None));

            //事業単位マスタ
            var beBuList = BuList.FindAll(beBu => (beBu.BuLockType == MasterLockType.None));

            // 部 entries come first, followed by 事業単位 entries; both lists skip locked masters.
            var beRefEntityExList = new List<BERefEntityEx>(RefDialogCommonTools.ConvertMgrToEntityEx(beMgrList));
            beRefEntityExList.AddRange(RefDialogCommonTools.ConvertBuToEntityEx(beBuList));

            return beRefEntityExList;
        }

        /// <summary>
        /// 部&事業単位マスタリストを取得
        /// </summary>
        /// <returns>Batch入力画面用</returns>
        public List<BEBuEx> GetBuExList()
        {
            var beBuExList = new List<BEBuEx>();
            // A 事業単位 is listed only when neither its own lock nor its 部's lock is set.
            beBuExList.AddRange(
                from bu in BuList.FindAll(bu => (bu.MgrLockType == MasterLockType.None &&
                                                 bu.BuLockType == MasterLockType.None))
                select new BEBuEx()
                       {
                           Id = bu.Id,
                           EntityType = EntityType.Bu,
                           Target = bu
                       });

            return beBuExList;
        }
        #endregion

        /// <summary>
        /// 科目Idから対応する科目が貸借対照科目かを判断する
        /// </summary>
        /// <param name="kmkId">科目Id</param>
        /// <returns>対応する科目が貸借対照科目の場合:True, 損益計算科目の場合:False</returns>
        public bool IsBSKmk(int kmkId)
        {
            // An id of 0 or an account not found in JournalMasters yields false. Otherwise the
            // answer comes from the account's IsBS for the company's product type.
            if (kmkId == 0)
            {
                return false;
            }

            //科目のプロダクトタイプを取得
            BEKmk KmkTarget = JournalMasters.GetKmk(kmkId, false);

            if (null == KmkTarget)
            {
                return false;
            }

            return KmkTarget.IsBS(Comp.ProductType);
        }

        /// <summary>
        /// Copies JournalUpdateTime and the per-row UpdateTime values from SelectedEntity onto
        /// ModifiedEntity, matched by MgrId or BuId depending on the split mode. Both entities must
        /// hold at least one allocation. Modified items whose key has no entry keep their current
        /// time.
        /// </summary>
        private void SetUpdateTime()
        {
            BEInputAllocation selectedAllocation = SelectedEntity.InputAllocationList[0];
            BEInputAllocation modifiedAllocation = ModifiedEntity.InputAllocationList[0];

            Dictionary<int, DateTime> updateTimeDictionary = new Dictionary<int, DateTime>();

            // Selected split by 部: the key is MgrId. The header time is added first, so it wins
            // over any data row with the same MgrId, and the ContainsKey check keeps the first
            // time for each key.
            if (selectedAllocation.AllocationSplitMode == AllocationSplitMode.Mgr)
            {
                updateTimeDictionary.Add(selectedAllocation.MgrId, selectedAllocation.JournalUpdateTime);

                selectedAllocation.DataList.ForEach(data =>
                {
                    if (updateTimeDictionary.ContainsKey(data.MgrId) == false)
                    {
                        updateTimeDictionary.Add(data.MgrId, data.UpdateTime);
                    }
                });

                if (updateTimeDictionary.ContainsKey(modifiedAllocation.MgrId))
                {
                    modifiedAllocation.JournalUpdateTime = updateTimeDictionary[modifiedAllocation.MgrId];
                }

                modifiedAllocation.DataList.ForEach(target =>
                {
                    if (updateTimeDictionary.ContainsKey(target.MgrId))
                    {
                        target.UpdateTime = updateTimeDictionary[target.MgrId];
                    }
                });
            }
            else if (modifiedAllocation.AllocationSplitMode == AllocationSplitMode.Mgr)
            {
                selectedAllocation.DataList.ForEach(data =>
                {
                    if (updateTimeDictionary.ContainsKey(data.MgrId) == false)
                    {
                        // For a row under the header's 部 but with another 事業単位, the 事業単位 that
                        // sorts first by code under ClientInfo.Collation supplies the time.
                        // Example: row code "010" against header code "020" uses the row time; the
                        // reverse uses the header time. A missing 事業単位 compares as an empty code.
                        if (data.MgrId == selectedAllocation.MgrId
                            && data.BuId != selectedAllocation.BuId)
                        {
                            BEBu tmpBu = JournalMasters.GetBu(data.BuId, false);
                            BEBu selectedBu = JournalMasters.GetBu(selectedAllocation.BuId, false);

                            if (StringTool.Compare(tmpBu == null ? string.Empty : tmpBu.Code,
                                selectedBu == null ? string.Empty : selectedBu.Code,
                                ClientInfo.Collation) < 0)
                            {
                                updateTimeDictionary.Add(data.MgrId, data.UpdateTime);
                            }
                            else
                            {
                                updateTimeDictionary.Add(selectedAllocation.MgrId, selectedAllocation.JournalUpdateTime);
                            }
                        }
                        else
                        {
                            updateTimeDictionary.Add(data.MgrId, data.UpdateTime);
                        }
                    }
                });

                // This covers the case where no data row shares the header's 部, so the header time
                // is still available for that MgrId.
                if (updateTimeDictionary.ContainsKey(selectedAllocation.MgrId) == false)
                {
                    updateTimeDictionary.Add(selectedAllocation.MgrId, selectedAllocation.JournalUpdateTime);
                }

                if (updateTimeDictionary.ContainsKey(modifiedAllocation.MgrId))
                {
                    modifiedAllocation.JournalUpdateTime = updateTimeDictionary[modifiedAllocation.MgrId];
                }

                modifiedAllocation.DataList.ForEach(target =>
                {
                    if (updateTimeDictionary.ContainsKey(target.MgrId))
                    {
                        target.UpdateTime = updateTimeDictionary[target.MgrId];
                    }
                });

            }
            else
            {
                // Both sides split by 事業単位: the same first-wins mapping as the 部 case, keyed by
                // BuId.
                updateTimeDictionary.Add(selectedAllocation.BuId, selectedAllocation.JournalUpdateTime);

                selectedAllocation.DataList.ForEach(data =>
                {
                    if (updateTimeDictionary.ContainsKey(data.BuId) == false)
                    {
                        updateTimeDictionary.Add(data.BuId, data.UpdateTime);
                    }
                });

                if (updateTimeDictionary.ContainsKey(modifiedAllocation.BuId))
                {
                    modifiedAllocation.JournalUpdateTime = updateTimeDictionary[modifiedAllocation.BuId];
                }

                modifiedAllocation.DataList.ForEach(target =>
                {
                    if (updateTimeDictionary.ContainsKey(target.BuId))
                    {
                        target.UpdateTime = updateTimeDictionary[target.BuId];
                    }
                });
            }
        }
        #region - The InputEntity Relevant -
        /// <summary>
        /// 入力エンティティの初期化後に呼ばれる
        /// </summary>
        private void SetNewInputEntity(A280InputEntity inputEntity)
        {
            // The form edits a clone, so the passed entity itself is not changed by later input.
            this.ModifiedEntity = CreateCloneEntity(inputEntity);
            this.ModifiableEntity = true;

            this.SlipState = SlipState.Modifiable;

            try
            {
                // IsInitializing is set while the form values are filled, and the finally block
                // clears it even if filling throws.
                this.IsInitializing = true;

                this.MainForm.InitializeFormItemValues<A280InputEntity>(this.ModifiedEntity);
            }
            finally
            {
                this.IsInitializing = false;
            }

            this.InitializeFormTabControl();

            // The slip state shown comes from the first allocation of the edited clone, so the
            // entity must hold at least one allocation.
            this.ReflectSlipStateOnForm(this.ModifiedEntity.InputAllocationList[0]);

            this.MainForm.FocusFirst();
        }

        /// <summary>
        /// 新規状態へ遷移
        /// </summary>
        private void SetNewState(A280InputEntity inputEntity)
        {
            this.MainForm.ChangeNewState();
            // The batch allocation flag is passed through, and the entity is made modifiable
            // regardless of its stored slip state.
            this.UpdateActiveEntity(inputEntity, SlipState.Modifiable, this.IsBatchAllocation);

            this.InitializeFormTabControl();

            // The form reflects the first allocation of ModifiedEntity, not of the passed entity.
            this.ReflectSlipStateOnForm(this.ModifiedEntity.InputAllocationList[0]);

            this.MainForm.FocusFirst();
        }

        /// <summary>
        /// 参照状態へ遷移
        /// </summary>
        private void SetReferState(A280InputEntity inputEntity)
        {
            // The stored slip state of the first allocation decides how the active entity is set
            // up and what the form shows.
            BEInputAllocation entity = inputEntity.InputAllocationList[0];

            this.MainForm.ChangeReferState();
            this.UpdateActiveEntity(inputEntity, entity.SlipState);
            this.InitializeFormTabControl();

            this.ReflectSlipStateOnForm(entity);
        }

        /// <summary>
        /// 既定状態へ遷移
        /// </summary>
        private void SetDefaultState()
        {
            // Editing is turned off before the active entity is replaced with an empty
            // A280InputEntity. The held values and form items are cleared afterwards.
            this.IsEditing = false;
            this.UpdateActiveEntity(new A280InputEntity(), SlipState.Modifiable);

            this.ClearItemValues();

            this.MainForm.FocusOut();
            this.MainForm.ChangeDefaultState();
            this.EndChanged();
        }
        #endregion

        #region 複合仕訳Relevant
        /// <summary>
        /// 仕訳画面タブ制御処理
        /// </summary>
        private void InitializeFormTabControl()
        {
            // Batch mode shows a tab for every allocation key. Otherwise there is one tab for the
            // selected key, or null when no key is selected or the key is empty.
            if (IsBatchAllocation)
            {
                this.MainForm.InitializeTabControl(AllocationKmkUniqueKeyList);
            }
            else
            {
                if (this.SelectedAllocationKmkUniqueKey == null || this.SelectedAllocationKmkUniqueKey.IsEmpty)
                {
                    this.MainForm.InitializeTabControl(null);
                }
                else
                {
                    this.MainForm.InitializeTabControl(
                        new List<AllocationKmkUniqueKey>
                        {
                            this.SelectedAllocationKmkUniqueKey
                        });
                }
            }
           
        }

        #region - Item Value Related -
        /// <summary>
        /// 画面上の項目値をクリアするとともに保持中科目情報をクリアする。
        /// </summary>
        private void ClearItemValues()
        {
            // Clears the held allocations and journal numbers, then writes a null allocation entry
            // under the currently selected key.
            UpdateInputAllocationDictionary(null);
            ClearJournalNumberDictionary();
            SetJournalNumberDictionary(SelectedAllocationKmkUniqueKey, (BEInputAllocation)null);
        }
        #endregion

        /// <summary>
        /// 選択された科目のキーを更新
        /// </summary>
        public void ChangeSelectedAllocationKmkUniqueKey(AllocationKmkUniqueKey allocationKmkUniqueKey)
        {
            // Only stores the key; the tabs and form are not refreshed here.
            this.SelectedAllocationKmkUniqueKey = allocationKmkUniqueKey;
        }

        private void AdjustInputEntity(A280InputEntity inputEntity)
        {
            // Outside batch mode the entity is left untouched.
            if (IsBatchAllocation == false)
            {
                return;
            }

            // In batch mode, allocations with zero money are dropped, as are those for which
            // IsNotSettingHojo returns true.
            inputEntity.InputAllocationList.RemoveAll(target =>
                target.Money == decimal.Zero || IsNotSettingHojo(target));
        }

        private void AdjustData(A280InputEntity inputEntity)
        {
            // For every allocation, only the rows for which IsSetMoney returns true under its
            // TaxCalcMode are kept. The kept rows stay in their original order, and the list is
            // emptied when none qualify.
            inputEntity.InputAllocationList.ForEach(beInputAllocation =>
            {
                List<BEInputSlipAllocationData> addEntries = new List<BEInputSlipAllocationData>();

                beInputAllocation.DataList.ForEach(data =>
                {
                    if (IsSetMoney(beInputAllocation.TaxCalcMode, data.Money, data.TaxMoney))
                    {
                        addEntries.Add(data);
                    }

                });

                beInputAllocation.DataList.Clear();
                beInputAllocation.DataList.AddRange(addEntries);
            });
        }

        #endregion - The Relevant -

        #region - Launch Related -

        /// <summary>
        /// ユーザーがマスタの表示要求（ズーム要求）をしたときに呼び出される
        /// </summary>
        /// <param name="zoomTargetMasterItem">マスタアイテム</param>
        protected override void LaunchMasterCore(ZoomTargetMasterItem zoomTargetMasterItem)
        {
            // The result starts as Success, so a null item, an empty selected key, or any other
            // master type ends without a message.
            ClientLaunchResult launchResult = ClientLaunchResult.Success;

            if (zoomTargetMasterItem != null)
            {
                if (IsNullOrEmptySelectedKey() == false)
                {
                    if (zoomTargetMasterItem.MasterType == MasterType.AllocationBasis)
                    {
                        // The user must have "save" permission on A1G0. On failure a warning is
                        // shown and nothing is launched.
                        PermissionConfirmResult permissionResult
                            = new PermissionConfirmer("A1G0", "save",
                            ClientInfo.CallerId).Execute();
                        if (permissionResult.Success == false)
                        {
                            TormetoMessageBox.ShowExclamation(this.MainForm, permissionResult.ErrorMessage,
                                ClientInfo.Caption);

                            return;
                        }
                        
                        BEAllocationBasis beAllocationBasis = new BEAllocationBasis();
                        // A new slip launches A1G0 with an empty basis. Otherwise the basis is
                        // prefilled from the current allocation and its data rows.
                        if (State != JournalClientState.NewSlip)
                        {
                            beAllocationBasis.AllocationBasis = m_BEInputAllocation.AllocationBasis;
                            beAllocationBasis.CalcKmkId = m_BEInputAllocation.CalcKmkId;
                            beAllocationBasis.CalcHojoId = m_BEInputAllocation.CalcHojoId;
                            beAllocationBasis.CalcShoId = m_BEInputAllocation.CalcShoId;
                            beAllocationBasis.CalculationCode = m_BEInputAllocation.CalculationCode;

                            beAllocationBasis.AllocationBasisEntryList.AddRange(ConvertDataToAllocationBasisEntry());
                        }

                        launchResult = ClientInfo.LaunchClient("A1G0", beAllocationBasis, true);
                    }
                    else if (zoomTargetMasterItem.MasterType == MasterType.AllocationPattern)
                    {
                        // Same permission gate as above, this time for A160.
                        PermissionConfirmResult permissionResult 
                            = new PermissionConfirmer("A160", "save", 
                            ClientInfo.CallerId).Execute();
                        if (permissionResult.Success == false)
                        {
                            TormetoMessageBox.ShowExclamation(this.MainForm, permissionResult.ErrorMessage, 
                                ClientInfo.Caption);

                            return;
                        }

                        BEAllocationPattern beAllocationPattern = new BEAllocationPattern();
                        beAllocationPattern.UseAllocationBasisMode = false;

                        HashSet<KmkHojoShoUniqueKey> kmkHojoShoUniqueKeySet = new HashSet<KmkHojoShoUniqueKey>();

                        // Only one allocation source is built per distinct 科目/補助/小 triple. The
                        // first key in AllocationKmkUniqueKeyList wins, so keys that differ in
                        // other parts are skipped. Every key reached here must exist in
                        // InputAllocationDictionary, because the indexer throws otherwise.
                        foreach (AllocationKmkUniqueKey key in this.AllocationKmkUniqueKeyList)
                        {
                            KmkHojoShoUniqueKey kmkHojoShoUniqueKey = new KmkHojoShoUniqueKey(key.KmkId, key.HojoId, key.ShoId);

                            if (kmkHojoShoUniqueKeySet.Contains(kmkHojoShoUniqueKey) == false)
                            {
                                BEInputAllocation beInputAllocation = this.InputAllocationDictionary[key];

                                kmkHojoShoUniqueKeySet.Add(kmkHojoShoUniqueKey);

                                BEAllocationSource beAllocationSource = new BEAllocationSource();
                                beAllocationSource.AllocationBasis = beInputAllocation.AllocationBasis;
                                beAllocationSource.MgrId = beInputAllocation.MgrId;
                                beAllocationSource.BuId = beInputAllocation.BuId;
                                beAllocationSource.KmkId = beInputAllocation.KmkId;
                                beAllocationSource.HojoId = beInputAllocation.HojoId;
                                beAllocationSource.ShoId = beInputAllocation.ShoId;
                                beAllocationSource.CalcKmkId = beInputAllocation.CalcKmkId;
                                beAllocationSource.CalcHojoId = beInputAllocation.CalcHojoId;
                                beAllocationSource.CalcShoId = beInputAllocation.CalcShoId;
                                beAllocationSource.CalculationCode = beInputAllocation.CalculationCode;
                                beAllocationSource.Summary = beInputAllocation.Summary;

                                beAllocationSource.AllocationDestinationList.AddRange(this.ConvertDataToAllocationDestination(key));
                                beAllocationPattern.AllocationSourceList.Add(beAllocationSource);
                            }
                        }

                        launchResult = ClientInfo.LaunchClient("A160", beAllocationPattern, true);
                    }
                }
            }

            // Any result other than Success, from either launch, is reported with this screen's
            // program name.
            if (launchResult != ClientLaunchResult.Success)
            {
                TormetoMessageBox.ShowLaunchResult(this.MainForm, launchResult, this.MainForm.ProgramName);
            }
        }
        #endregion

        #region - Notify Related -
        /// <summary>
        /// 配賦パターン、配賦基準の変更通知を取得する
        /// </summary>
        protected override void NotifyUpdate(string callByProgramId, object callbackData)
        {
            // An A160 callback updates the cached pattern with the same Id, or appends it when no
            // match is found; the list stores a Clone of the pattern.
            if (callByProgramId == "A160")
            {
                BEAllocationPattern beAllocationPattern = callbackData as BEAllocationPattern;
                int index = this.AllocationPatternList.FindIndex(target => target.Id == beAllocationPattern.Id);

                if (index == -1)
                {
                    this.AllocationPatternList.Add(beAllocationPattern.Clone());
                }
                else
                {
                    this.AllocationPatternList[index] = beAllocationPattern.Clone();
                }
            }
            else if (callByProgramId == "A1G0")
            {
                // An A1G0 callback does the same for the cached allocation basis list.
                BEAllocationBasis beAllocationBasis = callbackData as BEAllocationBasis;
                int index = this.AllocationBasisList.FindIndex(target => target.Id == beAllocationBasis.Id);

                if (index == -1)
                {
                    this.AllocationBasisList.Add(beAllocationBasis.Clone());
                }
                else
                {
                    this.AllocationBasisList[index] = beAllocationBasis.Clone();
                }
            }

            // This runs for every caller id, so JournalMasters is always reinitialized from the
            // current pattern and basis lists. Null is passed for the account list and the trial
            // balance pattern.
            JournalMasters.Initialize((List<BEKmk>)null, this.AllocationPatternList, 
                this.AllocationBasisList, (BETrialBalancePattern)null);
        }
        #endregion

        #region - Launch Client Related -

        /// <summary>
        /// ランチされた場合には、コントロールの初期化完了直前にクライアント側の初期化処理を行うインターフェースを示す。
        /// </summary>
        protected override void InitializeLaunchedByClient()
        {
            // Report-launch setup runs only when the invocation state is a KickInfoJournal. Search
            // mode is switched on before the report-specific initialization runs.
            if (this.IsLaunchedByReport)
            {
                KickInfoJournal kickInfoJournal = this.ClientInfo.InvocationState as KickInfoJournal;

                if (kickInfoJournal != null)
                {
                    this.IsSearchModeOn = true;
                    InitializeLaunchedByClient_LaunchedByReport(kickInfoJournal);
                }
            }
        }
        #endregion
        #endregion
    }
}
