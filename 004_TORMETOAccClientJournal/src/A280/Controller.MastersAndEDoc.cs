/*
 * Loads the journal masters and, for e-document contract input, builds an EDocIntegrator that
 * uploads or links documents to the single allocation line being edited. LoadMaster reads the
 * upload data area, the program's upload setting and the common data area, then recreates the
 * integrator and carries over items that are not yet Linked. The integrator then calls back into
 * this class. On job start the handler fills in the summary, link key and tags. On job completion
 * a link record is saved. On unlink the matching records are erased. Adding items by event or by
 * drag and drop runs a foreground batch job and waits for it. RefreshEDocLink rebuilds the item
 * list from the stored link records. These members share EDocUploadDataArea, EDocUploadSetting,
 * m_CommonDataArea and m_BEInputAllocation, so LoadMaster must run before the integrator is used.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.UITools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region プロパティ

        public bool IsChangingToModify { get { return m_IsChangingToModify; } }

        #endregion

        public override void LoadMaster(bool loadFixMaster, bool loadCompAndAreaUser)
        {
            base.LoadMaster(loadFixMaster, loadCompAndAreaUser);

            // Runs after the base load with the base allocation and trial balance lists;
            // JournalMasters is later read by GetHojo when building the sub-account tag.
            JournalMasters.Initialize(base.AllocationKmkList, base.AllocationPatternList, base.AllocationBasisList, base.TrialBalancePattern);

            InitializeBuListDictionary();
            this.InitializeHashSet();

            //イーdoku対応
            if (this.InputProgramClass == InputProgramClass.EDocumentContract)
            {
                // Each of the three loads stores an error result in LoadMasterResult and leaves
                // its target unchanged, and the next load still runs.
                this.LoadEDocUploadDataArea();
                this.LoadEDocUploadSetting();
                this.LoadCommonDataArea();
                // Without an upload data area there is no URL to build an integrator from, so the
                // current integrator is kept as it is.
                if (this.EDocUploadDataArea == null)
                {
                    return;
                }
                // Only items whose state is not Linked are carried over, because linked ones are
                // read back from the link records by RefreshEDocLink; on the first load
                // EDocIntegrator is null and this yields null.
                IEnumerable<EDocIntegration.Models.DocumentItem> linkedItems = this.EDocIntegrator?.Items.FindAll(eDocItem => eDocItem.State != EDocIntegration.Models.DocumentItemState.Linked);
                this.EDocIntegrator = CreateEDocIntegrator(linkedItems ?? Enumerable.Empty<EDocIntegration.Models.DocumentItem>());
            }

        }

        private void LoadEDocUploadDataArea()
        {
            // イーdoku設定情報
            var retEDocDataArea = CPEDocUploadDataAreaFactory.Create().Get(base.ClientInfo.CallerId);
            // On error the data area keeps its previous value, which is null on a first load, and
            // LoadMaster then stops at its null check.
            if (retEDocDataArea.Status == BusinessStatus.Error)
            {
                base.LoadMasterResult = retEDocDataArea;
                return;
            }

            this.EDocUploadDataArea = retEDocDataArea.Target;
        }

        private void LoadEDocUploadSetting()
        {
            // イーdoku設定情報
            BusinessEntityResult<List<BEEDocUploadSetting>> retEDocUploadSetting = CPEDocUploadSettingFactory.Create().Find(base.ClientInfo.CallerId, new BEEDocUploadSettingCondition() { ProgramId = base.ClientInfo.ProgramId });
            if (retEDocUploadSetting.Status == BusinessStatus.Error)
            {
                base.LoadMasterResult = retEDocUploadSetting;
                return;
            }
            // Null when the program has no setting; in that case the add handlers drop newly added
            // items again after their job.
            this.EDocUploadSetting = retEDocUploadSetting.Target.SingleOrDefault();
        }

        private void LoadCommonDataArea()
        {
            BusinessEntityResult<List<BECommonDataArea>> retCommonDataArea
                         = CPCommonDataAreaFactory.Create().Find(base.ClientInfo.CallerId,
                                                                 new BECommonDataAreaCondition { Name = base.ClientInfo.CallReceiver.LogOnDataArea });
            // ERROR
            if (retCommonDataArea.Status == BusinessStatus.Error)
            {
                LoadMasterResult = retCommonDataArea;
                return;
            }

            // 共通データエリア情報
            this.m_CommonDataArea = retCommonDataArea.Target.SingleOrDefault();

        }

        /// <summary>
        /// Builds a new integrator from the loaded settings, seeds it with the given items and
        /// subscribes this controller's handlers.
        /// </summary>
        private EDocIntegrator CreateEDocIntegrator(IEnumerable<EDocIntegration.Models.DocumentItem> unLinkedItems)
        {

            // Needs EDocUploadDataArea to be non-null, which LoadMaster checks before calling
            // this.
            EDocIntegrator eDocIntegrator = new EDocIntegrator(this.EDocUploadDataArea.Url, base.ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm)
            {
                ClientInfo = base.ClientInfo,
                UploadDataArea = this.EDocUploadDataArea,
                UploadSetting = this.EDocUploadSetting,
                LinkArea = EDocIntegrationTools.CreateLinkArea(base.XComp.Comp, EDocUploadDataArea, m_CommonDataArea),
            };

            eDocIntegrator.Items.AddRange(unLinkedItems ?? Enumerable.Empty<EDocIntegration.Models.DocumentItem>());

            eDocIntegrator.ItemJobStart += this.EDocIntegrator_ItemJobStart;
            eDocIntegrator.ItemJobCompleted += this.EDocIntegrator_ItemJobCompleted;

            eDocIntegrator.ItemUnLinkStart += this.EDocIntegrator_ItemUnLinkStart;
            eDocIntegrator.ItemsUnLinked += this.EDocIntegrator_ItemsUnLinked;
            eDocIntegrator.Items.CollectionChanged += this.EDocIntegrator_Items_CollectionChanged;

            eDocIntegrator.ItemsAdded += this.EDocIntegrator_ItemsAdded;

            return eDocIntegrator;
        }

        /// <summary>
        /// Fills in the job description for one item. The summary uses the selected slip's date and
        /// number, while the link key and tags come from the edited entity and the mapping.
        /// </summary>
        private void EDocIntegrator_ItemJobStart(object sender, ItemJobStartEventArgs e)
        {
            EDocBatchJobUserState userState = e.UserState as EDocBatchJobUserState;
            e.Summary = $"振替伝票 伝票日付 {userState.SelectedEntity.Date.ToAccSeirekiString()}, 伝票番号 {userState.SelectedEntity.JournalNumber}, 行番号 {1}";
            e.LinkDataKey = this.CreateLinkDataKey(userState.ModifiedEntity);
            e.Tags = this.CreateTags(userState);
        }

        private string CreateLinkDataKey(BEInputAllocation inputAllocation)
        {
            // Example: HeaderId 10 and RemId 3 give "10_3"; the unlink handler builds the same
            // key, so uploads and unlinks resolve to the same slip line.
            return $"{inputAllocation.HeaderId}_{inputAllocation.RemId}";
        }

        private Dictionary<string, string> CreateTags(EDocBatchJobUserState userState)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();

            // Each map pair gives a tag name as key and a mapping item name as value; names with
            // no builder in EDocMapItemValueDict are skipped, and a later pair with the same key
            // overwrites the earlier one.
            foreach (KeyValuePair<string, string> map in this.EDocUploadSetting.GetMap(this.EDocUploadDataArea.ServiceType))
            {
                if (!this.EDocMapItemValueDict.ContainsKey(map.Value))
                {
                    continue;
                }
                tags[map.Key] = this.EDocMapItemValueDict[map.Value].Invoke(userState);
            }
            return tags;
        }

        private Dictionary<string, Func<EDocBatchJobUserState, string>> EDocMapItemValueDict
        {
            // Built on first use and cached in m_EDocMapItemValueDict, so every later tag build
            // reuses the same delegates.
            get { return this.m_EDocMapItemValueDict ?? (this.m_EDocMapItemValueDict = this.CreateEDocMapItemValueDict()); }
        }

        private Dictionary<string, Func<EDocBatchJobUserState, string>> CreateEDocMapItemValueDict()
        {
            // Date, number, class and manager are taken from SelectedEntity, while money,
            // sub-account names and summary come from the edited allocation in ModifiedEntity.
            return new Dictionary<string, Func<EDocBatchJobUserState, string>>() {
                { "伝票日付", this.CreateEDocMapItemValueJournalDate},
                { "伝票番号", this.CreateEDocMapItemValueJournalNumber },
                { "仕訳区分", this.CreateEDocMapItemValueJournalClass},
                { EDocMapItem.Mgr, this.CreateEDocMapItemValueMgr},
                { "入力担当者", this.CreateEDocMapItemValueInputUser},
                { "金額", this.CreateEDocMapItemValueMoney},
                { "補助科目名", this.CreateEDocMapItemValueHojoName},
                { "摘要", this.CreateEDocMapItemValueRem}
            };
        }

        private string CreateEDocMapItemValueJournalDate(EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.Date.ToAccSeirekiString();
        }

        private string CreateEDocMapItemValueJournalNumber(EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.JournalNumber.ToString();
        }

        private string CreateEDocMapItemValueJournalClass(EDocBatchJobUserState userState)
        {
            return userState.SelectedEntity.JournalClass.ToStringEx();
        }

        private string CreateEDocMapItemValueMgr(EDocBatchJobUserState userState)
        {
            // Yields an empty string when no manager in MgrList has the slip's MgrId.
            return this.MgrList.Find(target => target.Id == userState.SelectedEntity.MgrId)?.Name ?? string.Empty;
        }

        private string CreateEDocMapItemValueInputUser(EDocBatchJobUserState userState)
        {
            // Makes one server call each time this tag is built; a non-OK status or a missing
            // header gives an empty string.
            var resultInputSlipHeader = CPJournalFactory.Create().FindHeader(base.ClientInfo.CallerId, new BEInputSlipCondition { HeaderId = userState.SelectedEntity.HeaderId });
            if (resultInputSlipHeader.Status != BusinessStatus.OK || resultInputSlipHeader.Target.Count == 0)
            {
                return string.Empty;
            }
                
            return this.AreaUserList.Find(entity => entity.Id == resultInputSlipHeader.Target[0].InputAreaUserId)?.NameCache ?? string.Empty;
        }

        private string CreateEDocMapItemValueMoney(EDocBatchJobUserState userState)
        {
            BEInputAllocation modifiedEntity = userState.ModifiedEntity;
            // The side of the entry decides which money, tax and tax mode fields are used; any
            // other mode gives an empty string.
            switch (modifiedEntity.DrCrMode)
            {
                case DrCrMode.Dr:
                    // "F0" prints no decimal places, e.g. money 1000 and tax 100 under Exclusive
                    // give "1100".
                    return this.GetEDocMapItemValueMoney(modifiedEntity.DrTaxCalcMode, modifiedEntity.DrMoney, modifiedEntity.DrTaxMoney).ToString("F0");
                case DrCrMode.Cr:
                    return this.GetEDocMapItemValueMoney(modifiedEntity.CrTaxCalcMode, modifiedEntity.CrMoney, modifiedEntity.CrTaxMoney).ToString("F0");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Tax is added only when the line is tax-exclusive; every other mode returns the money as
        /// entered.
        /// </summary>
        private decimal GetEDocMapItemValueMoney(TaxCalcMode taxCalcMode, decimal money, decimal taxMoney)
        {
            switch (taxCalcMode)
            {
                case TaxCalcMode.Exclusive:
                    return money + taxMoney;
                default:
                    return money;
            }
        }

        private string CreateEDocMapItemValueHojoName(EDocBatchJobUserState userState)
        {
            BEInputAllocation modifiedEntity = userState.ModifiedEntity;
            BEHojo drHojo = this.JournalMasters.GetHojo(modifiedEntity.DrHojoId);
            BEHojo crHojo = this.JournalMasters.GetHojo(modifiedEntity.CrHojoId);
            // A sub-account counts only when it is found and its type is HojoType.Hojo; otherwise
            // its part is empty.
            string drHojoName = (drHojo != null && drHojo.HojoType == HojoType.Hojo)? drHojo.FormalName : string.Empty;
            string crHojoName = (crHojo != null && crHojo.HojoType == HojoType.Hojo)? crHojo.FormalName : string.Empty;
            // Empty parts are dropped before joining, e.g. "A" and "B" give "A B", "A" and "" give
            // "A", and two empty parts give "".
            return string.Join(" ", new string[] { drHojoName, crHojoName }.Where(hojoName => !string.IsNullOrEmpty(hojoName)));
        }

        private string CreateEDocMapItemValueRem(EDocBatchJobUserState userState)
        {
            return userState.ModifiedEntity.JournalSummary;
        }

        /// <summary>
        /// Saves the link for an uploaded or linked item, unless an equal record already exists.
        /// </summary>
        private void EDocIntegrator_ItemJobCompleted(object sender, ItemJobCompletedEventArgs e)
        {
            EDocBatchJobUserState userState = e.UserState as EDocBatchJobUserState;
            // A skipped or failed item is removed from the list, so it is not shown as attached.
            if (e.Result.Skipped || e.Result.Status == BusinessStatus.Error)
            {
                this.EDocIntegrator.Items.Remove(e.Item);
                return;
            }
            BEEDocLink link = new BEEDocLink()
            {
                LinkType = EDocLinkType.Journal,
                LinkId = userState.ModifiedEntity.HeaderId,
                LinkDetailId = userState.ModifiedEntity.RemId,
                URL = e.Item.Url
            };
            // Looks for a record with the same type, slip, line and URL to tell an update from a
            // first registration.
            BusinessEntityResult<List<BEEDocLink>> resultFind = CPEDocLinkFactory.Create().Find(base.ClientInfo.CallerId, new BEEDocLinkCondition()
            {
                LinkId = link.LinkId,
                LinkDetailId = link.LinkDetailId,
                URL = link.URL,
                LinkType= link.LinkType 
            });
            if (resultFind.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, resultFind, this.MainForm.ProgramName);
                // A lookup error is shown and the rest of the batch is cancelled.
                this.EDocIntegrator.CancelBatchJob();
                return;
            }

            if(resultFind.Target.Any())
            {
                // When the same URL is already recorded and the list holds more than one equal
                // item, the new entry is a duplicate and e.Item is removed.
                if (EDocIntegrator.Items.Count(item => item.Equals(e.Item)) > 1)
                {
                    this.EDocIntegrator.Items.Remove(e.Item);
                }
                else
                {
                    //伝票更新時にリンク情報DB更新済みなので何もしない
                }
            }
            else
            {
                //伝票登録時はリンク情報はここでDB登録
                BusinessEntityResult<BEEDocLink> resultCreate = CPEDocLinkFactory.Create().Create(base.ClientInfo.CallerId, link);
                // A failed insert is shown and cancels the remaining jobs, but the item stays in
                // the list.
                if (resultCreate.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, resultCreate, this.MainForm.ProgramName);
                    this.EDocIntegrator.CancelBatchJob();
                }
            }

        }

        /// <summary>
        /// Runs a foreground upload job for items added to the integrator, except while a slip is
        /// being read or when the slip has no state yet.
        /// </summary>
        private void EDocIntegrator_ItemsAdded(object sender, ItemsAddedEventArgs e)
        {
            if (State == JournalClientState.ReadRequest)
            {
                return;
            }
            // Single throws unless the selected entity holds exactly one allocation.
            BEInputAllocation inputAllocation = base.SelectedEntity.InputAllocationList.Single();
            // The added items carry the edited allocation as user state; it becomes the modified
            // entity of the job.
            BEInputAllocation inputAllocationItemsAdded = e.UserState as BEInputAllocation;
            if(inputAllocation.SlipState == SlipState.None)
            {
                return;
            }
            this.EDocIntegrator.BatchJob(new EDocBatchJobUserState(inputAllocation, inputAllocationItemsAdded), ShowUI.Foreground);
            // Waits for the batch so that the removal below sees the finished items.
            this.EDocIntegrator.JoinBatchJob();
            if (this.EDocIntegrator.UploadSetting == null)
            {
                // Without an upload setting the new URLs are taken out of the list again after the
                // job.
                this.EDocIntegrator.Items.RemoveAll(eDocItem => e.NewUrls.Contains(eDocItem.Url));
            }
        }

        private void EDocIntegrator_Items_CollectionChanged(object sender, EventArgs e)
        {
            // Collection changes can be raised off the UI thread, so the icon refresh is posted to
            // the form's thread with BeginInvoke and runs later.
            if (this.MainForm.InvokeRequired)
            {
                this.MainForm.BeginInvoke(new Action(() =>
               {
                   this.MainForm.RefreshEDocIconChanged();
               }));
                return;
            }
            this.MainForm.RefreshEDocIconChanged();
        }

        private void EDocIntegrator_ItemUnLinkStart(object sender, EDocIntegration.ItemUnLinkStartEventArgs e)
        {
            BEInputAllocation inputAllocation = e.UserState as BEInputAllocation;
            // Builds the same HeaderId_RemId key as the upload path, so the integrator unlinks the
            // documents of this slip line.
            e.LinkDataKey = this.CreateLinkDataKey(inputAllocation);
        }

        private void EDocIntegrator_ItemsUnLinked(object sender, EDocIntegration.ItemsUnLinkedEventArgs e)
        {
            // The user state carries the allocation whose HeaderId and RemId, together with each
            // URL, select the link records.
            BEInputAllocation inputAllocation = e.UserState as BEInputAllocation;
            // Each URL is looked up again by slip line and URL, and only a record that is found is
            // erased; a lookup error is shown and stops the loop.
            foreach (string url in e.UnLinkedUrls)
            {
                BusinessEntityResult<List<BEEDocLink>> resultFind = CPEDocLinkFactory.Create().Find(base.ClientInfo.CallerId, new BEEDocLinkCondition() { LinkType = EDocLinkType.Journal, LinkId = inputAllocation.HeaderId, LinkDetailId = inputAllocation.RemId, URL = url });
                if (resultFind.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, resultFind, this.MainForm.ProgramName);
                    return;
                }
                if (resultFind.Status != BusinessStatus.Error)
                {
                    // Only the first matching record is erased for each URL.
                    BEEDocLink link = resultFind.Target.FirstOrDefault();
                    if (link != null)
                    {
                        BusinessResult resultErase = CPEDocLinkFactory.Create().Erase(base.ClientInfo.CallerId, link);
                        if (resultErase.Status == BusinessStatus.Error)
                        {
                            TormetoBusinessErrorBox.Show(this.MainForm, resultErase, this.MainForm.ProgramName);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the same foreground job for files dropped on the form, pairing the selected
        /// allocation with the first edited allocation, and does nothing while a slip is being
        /// read.
        /// </summary>
        public void EDocIntegrator_ItemJobAdd_ForDragDrop(IEnumerable<EDocIntegration.Models.DocumentItem> documentCollection)
        {
            if (State == JournalClientState.ReadRequest)
            {
                return;
            }

            // 選択されている仕訳情報
            BEInputAllocation inputAllocation  = base.SelectedEntity.InputAllocationList.Single();

            this.EDocIntegrator.BatchJob(new EDocBatchJobUserState(inputAllocation, base.ModifiedEntity.InputAllocationList[0]), ShowUI.Foreground);
            this.EDocIntegrator.JoinBatchJob();

            if (this.EDocIntegrator.UploadSetting == null)
            {
                // Here items are removed by item equality, not by URL as in the event handler.
                this.EDocIntegrator.Items.RemoveAll(eDocItem => documentCollection.Contains(eDocItem));
            }
        }

        /// <summary>
        /// Rebuilds the integrator's items: items not yet Linked are kept before the clear, and
        /// then either they or the stored link records are added back, depending on the state.
        /// </summary>
        public void RefreshEDocLink()
        {
            List<EDocIntegration.Models.DocumentItem> linkedItems = new List<EDocIntegration.Models.DocumentItem>();
            if (this.EDocIntegrator != null)
            {
                linkedItems = this.EDocIntegrator.Items.FindAll(eDocItem => eDocItem.State != EDocIntegration.Models.DocumentItemState.Linked);
            }
            this.ClearEDocLink();
            if (State == JournalClientState.ReadRequest)
            {
                // While reading, only the pending items are put back; the stored links are not
                // loaded.
                this.EDocIntegrator.Items.AddRange(linkedItems);
            }
            // In other states the pending items are dropped, and the stored links are loaded when
            // the data area is enabled.
            if (this.EDocUploadDataArea.Enabled && State != JournalClientState.ReadRequest)
            {
                BusinessEntityResult<List<BEEDocLink>> retFind = CPEDocLinkFactory.Create().Find(base.ClientInfo.CallerId, new BEEDocLinkCondition() { LinkType = EDocLinkType.Journal, LinkId = this.m_BEInputAllocation.HeaderId, LinkDetailId = this.m_BEInputAllocation.RemId });
                // On a lookup error the list stays empty after the clear.
                if (retFind.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, retFind, this.MainForm.ProgramName);
                    return;
                }

                this.EDocIntegrator.Items.AddRange(
                    retFind.Target.Select(link =>
                    {
                        EDocIntegration.Models.DocumentItem item = new EDocIntegration.Models.DocumentItem(link.URL, EDocIntegration.Models.DocumentItemState.Linked, 0);
                        item.LineNumber = 1;
                        return item;
                    })
                );
            }
        }

        /// <summary>
        /// Does nothing when no integrator exists yet.
        /// </summary>
        private void ClearEDocLink()
        {
            if (this.EDocIntegrator == null)
            {
                return;
            }

            this.EDocIntegrator.Items.Clear();
        }

        public void ShowEDocPopUp(Point point)
        {
            // No popup is shown for a slip whose state is None.
            if (this.m_BEInputAllocation.SlipState == SlipState.None)
            {
                return;
            }
            this.EDocIntegrator.ShowPopup(this.MainForm, point, ToolStripDropDownDirection.Default, this.m_BEInputAllocation, ShowPopupOptions.ShowLineColumn, this.CreateLineNumberProvider());
        }

        /// <summary>
        /// Describes a one-line slip to the popup: the only line number is 1, and one upload/link
        /// entry is offered for it.
        /// </summary>
        private ILineNumberProvider CreateLineNumberProvider()
        {
            return new LineNumberProvider(
                getLineNumbersHandler: () => Enumerable.Range(1, 1),
                formatLineNumberHandler: (purpose, lineNumber) =>
                {
                    return $"{1}行目";
                },
                lineNumberColumnHeader: "行",
                numberSelectionChangedHandler: null,
                getUploadLinkLinesHandler: () =>
                {
                    return new UploadLinkLineInfo[] {
                    new UploadLinkLineInfo(1, $"アップロード(&A)...", $"リンクを追加(&L)...")
                    };
                }
            );
        }

        /// <summary>
        /// 伝票画面の内容が入力とは異なるかをチェックする
        /// </summary>
        public override bool CheckInputChanged()
        {
            // 入力画面と表示画面が異なる場合
            if (this.IsEditing || State == JournalClientState.ReadRequest || State == JournalClientState.Update)
            {
                // Copies the form's current values into ModifiedEntity first, so the comparison
                // below sees what is on screen.
                this.MainForm.RetrieveFormItemValues(base.ModifiedEntity);

                if (!base.SelectedEntity.Equals(base.ModifiedEntity))
                {
                    return true;
                }
                else if (State == JournalClientState.ReadRequest)
                {
                    // 履歴複写時には伝票データかつ変更無いかの判定(PCASPEC-1333)
                    foreach (var slip in base.ModifiedEntity.InputAllocationList)
                    {
                        // Even when the entities are equal, any allocation holding DataList
                        // entries counts as a change in the read state.
                        if (slip.DataList.Count != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            // Also returned when the slip is neither being edited, read nor updated, so no
            // comparison is made.
            return false;
        }
    }
}
