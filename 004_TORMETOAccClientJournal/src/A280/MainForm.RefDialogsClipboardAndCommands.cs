/*
 * Handles the lookup (reference) dialogs, the clipboard copy and the menu commands of the
 * allocation form. Each Show…RefDialog method follows the same pattern: place the dialog at a
 * table's ref button, set its items, selection or filters, give up with a message when
 * HasDisplayItems is false, and otherwise open it through BeginInvoke.
 * RefDialogMgrBuEntityExClosed writes the picked Mgr or Bu into the input row and moves focus. The
 * command handlers hand the real work to Controller and then refresh the tables, recalculate
 * money, balance and total ratio from m_DataList, and return focus. Several handlers call
 * BackupLastFocus or FocusOut before a controller dialog and RestoreLastFocus after it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.FunctionKeyHelp;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// Opens the extended ref dialog for a destination row. The preselected item is the row's
        /// most specific master (see GetSelectedKmk). Items are kept only if
        /// ValidateKmkTaxClassCombination passes. The extension list view shows only Hojo entities
        /// whose ParentId equals the row's Hojo id. If the dialog instance is missing, or it
        /// reports nothing to display, the same information message is shown and no dialog opens.
        /// </summary>
        private void ShowShoRefDialog(int row)
        {
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The ListViewFilter lambda captures this local, so the filter keeps using the row's
            // Hojo id as it was read here.
            int cyuId = this.GetHojoId(row);

            this.RefDialogEx.SelectedItem = GetSelectedKmk(row);

            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
            this.RefDialogEx.PredicateItems = entity =>
            {
                return ValidateKmkTaxClassCombination(entity);
            };

            this.RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = entity =>
            {
                return (entity.ParentId == cyuId)
                    && (entity.EntityType == EntityType.Hojo);
            };

            // This check comes only after the selection, predicate and filter have been assigned.
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // BeginInvoke queues Show(this) on the form's message loop, so the dialog opens after
            // the current handler returns, with this form as its owner.
            this.BeginInvoke(new System.Action<System.Windows.Forms.IWin32Window>(this.RefDialogEx.Show), this);
        }
        
        /// <summary>
        /// Reduces any reference entity to a Kmk id. A Kmk uses its own Id, a Cyu or SubKamoku uses
        /// its ParentId, and a Hojo reads KmkId from its BEHojo Target. The item passes only if the
        /// controller's filtered Kmk set contains that id. Example: a SubKamoku with ParentId 12 is
        /// shown only when 12 is in the set. A Hojo whose Target is not a BEHojo is rejected, and
        /// any other entity type throws.
        /// </summary>
        private bool ValidateKmkTaxClassCombination(BERefEntityEx entity)
        {
            int kmkId = 0;
            switch (entity.EntityType)
            {
                case EntityType.Kmk:
                    kmkId = entity.Id;
                    break;

                case EntityType.Cyu:
                case EntityType.SubKamoku:
                    kmkId = entity.ParentId;
                    break;

                case EntityType.Hojo:
                    // The as cast yields null when Target is missing or of another type, which
                    // leads to the false return below.
                    BEHojo serializedHojo = entity.Target as BEHojo;
                    if (serializedHojo == null)
                    {
                        return false;
                    }
                    kmkId = serializedHojo.KmkId;
                    break;

                default:
                    throw new TormetoArgumentException("想定していないエンティティタイプです。");
            }

            return this.Controller.GetFilteredKmkIdHashSet().Contains(kmkId);
        }

        /// <summary>
        /// Builds the dialog's preselected item by trying the row's Sho id first, then its Hojo id,
        /// then its Kmk id. The first id that is above 0 and resolves to a master wins. It returns
        /// null when none of them resolves.
        /// </summary>
        private BERefEntityEx GetSelectedKmk(int row)
        {
            int shoId = this.GetShoId(row);
            // An id of 0 or below, or a lookup that returns null, falls through to the next, less
            // specific level.
            if (shoId > 0)
            {
                BEHojo sho = this.Controller.JournalMasters.GetHojo(shoId);
                if (sho != null)
                {
                    // A Sho is presented as a Hojo entity whose parent is a SubKamoku with the
                    // Sho's CyuId.
                    BERefEntityEx selectedItem = new BERefEntityEx();
                    selectedItem.Id = sho.Id;
                    selectedItem.EntityType = EntityType.Hojo;
                    selectedItem.ParentId = sho.CyuId;
                    selectedItem.ParentEntityType = EntityType.SubKamoku;
                    selectedItem.Target = sho;

                    return selectedItem;
                }
            }

            int hojoId = this.GetHojoId(row);
            if (hojoId > 0)
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(hojoId);
                if (hojo != null)
                {
                    // Cyu and Sho Hojo types become Cyu and SubKamoku items under their Kmk, and
                    // these two items carry no Target. A Hojo of any other HojoType falls through
                    // to the Kmk lookup.
                    if (hojo.HojoType == HojoType.Cyu)
                    {
                        BERefEntityEx selectedItem = new BERefEntityEx();
                        selectedItem.Id = hojo.Id;
                        selectedItem.EntityType = EntityType.Cyu;
                        selectedItem.ParentId = hojo.KmkId;
                        selectedItem.ParentEntityType = EntityType.Kmk;

                        return selectedItem;
                    }
                    else if (hojo.HojoType == HojoType.Sho)
                    {
                        BERefEntityEx selectedItem = new BERefEntityEx();
                        selectedItem.Id = hojo.Id;
                        selectedItem.EntityType = EntityType.SubKamoku;
                        selectedItem.ParentId = hojo.KmkId;
                        selectedItem.ParentEntityType = EntityType.Kmk;

                        return selectedItem;
                    }
                }
            }

            int kmkId = this.GetKmkId(row);
            if (kmkId > 0)
            {
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, true);
                if (kmk != null)
                {
                    BERefEntityEx selectedItem = new BERefEntityEx();
                    selectedItem.Id = kmk.Id;
                    selectedItem.EntityType = EntityType.Kmk;
                    // A Kmk item has no parent: its ParentId is 0.
                    selectedItem.ParentId = 0;
                    selectedItem.ParentEntityType = EntityType.Kmk;
                    selectedItem.Target = kmk;

                    return selectedItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Opens the Hojo ref dialog. Its items are rebuilt from Controller.HojoList through
        /// CreateHojoRemList on every call. A missing dialog returns silently, and an empty item
        /// list shows the information message.
        /// </summary>
        private void ShowHojoExRefDialog()
        {
            if (this.RefDialogHojoEx == null)
            {
                return;
            }

            // Taken before the dialog is shown, so the field records whether TableAllocation had
            // focus when the command was issued.
            m_TableAllocationFocused = this.TableAllocation.ContainsFocus;

            this.RefDialogHojoEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);

            // Clearing first keeps items from an earlier opening from piling up alongside the new
            // list.
            this.RefDialogHojoEx.Items.Clear();
            this.RefDialogHojoEx.Items.AddRange(JournalCommonTools.CreateHojoRemList<BEHojo>(this.Controller.HojoList));

            if (!this.RefDialogHojoEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            this.BeginInvoke(new System.Action<System.Windows.Forms.IWin32Window>(this.RefDialogHojoEx.Show), this);
        }        

        /// <summary>
        /// Opens the Mgr/Bu ref dialog for a row. It sets the extension settings for the requested
        /// entity type and the row's Mgr id, positions the dialog and preselects the row's Bu or
        /// Mgr. Its messages go through the message box helper with the client caption.
        /// </summary>
        private void ShowMgrBuRefDialog(int row, EntityType entityType)
        {
            if (this.RefDialogMgrBuEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Controller.ClientInfo.Caption);
                return;
            }

            // The extension settings are applied before SelectedItem is assigned and before the
            // HasDisplayItems check.
            this.SetExtensionSettingForMgrBu(entityType, this.GetMgrId(row));

            this.RefDialogMgrBuEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);

            this.RefDialogMgrBuEx.SelectedItem = GetSelectedMgrBu(row);

            if (!this.RefDialogMgrBuEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Controller.ClientInfo.Caption);
                return;
            }

            this.BeginInvoke(new System.Action<System.Windows.Forms.IWin32Window>(this.RefDialogMgrBuEx.Show), this);
        }

        /// <summary>
        /// Applies the Mgr/Bu dialog result to the row that opened it, after the base handler has
        /// run. If the dialog was cancelled, focus returns to the input cell. If OK was pressed
        /// with no selection, the method returns without moving focus. A picked Mgr or Bu is
        /// written to the row, then cell enabling is refreshed and focus moves to the computed next
        /// cell. Any other entity type throws.
        /// </summary>
        protected override void RefDialogMgrBuEntityExClosed(System.Windows.Forms.DialogResult dialogResult)
        {
            base.RefDialogMgrBuEntityExClosed(dialogResult);

            // Every path that moves focus stays in this row, and nextCellName stays on the input
            // cell unless a branch changes it.
            string inputName = this.TableAllocationDestination.InputName;
            int inputRow = this.TableAllocationDestination.InputRow;
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.SetCellFocus(inputRow, inputName);
                return;
            }
            BERefEntityEx selectedItem = this.RefDialogMgrBuEx.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            BEMgr mgr = null;
            BEBu bu = null;
            List<BEBu> buList = null;
            string nextCellName = inputName;
            AllocationMasters masterObj = this.Controller.JournalMasters;
            switch (selectedItem.EntityType)
            {
                case EntityType.Mgr:
                    mgr = masterObj.GetMgr(selectedItem.Id, true);
                    if (mgr == null)
                    {
                        // An unknown Mgr id writes nothing and sends focus to the row's MgrCode
                        // cell.
                        this.SetCellFocus(inputRow, "MgrCode");
                        return;
                    }
                    buList = this.Controller.GetBuListByMgrId(mgr.Id);
                    // Picking the Mgr the row already has changes no Mgr. Example: the row has Mgr
                    // 5, and Mgr 5 has exactly one Bu, 51. If the row's Bu is empty, 51 is filled
                    // in and focus goes past MainBu. If Mgr 5 had two Bu, nothing changes and
                    // focus goes past Mgr.
                    if (mgr.Id == this.GetMgrId(inputRow))
                    {
                        if (buList != null && buList.Count == 1)
                        {
                            if (this.GetBuId(inputRow, true) == 0)
                            {
                                this.SetMasterMainBu(inputRow, buList[0], true);
                            }
                            nextCellName = this.GetNextCellName_MainBu(inputRow);
                        }
                        else
                        {
                            nextCellName = this.GetNextCellName_Mgr(inputRow);
                        }
                    }
                    else
                    {
                        // A different Mgr is written first, before the Bu count decides the next
                        // cell.
                        this.SetMasterMgr(inputRow, mgr);
                        if (buList != null && buList.Count == 1)
                        {
                            nextCellName = this.GetNextCellName_MainBu(inputRow);
                        }
                        else
                        {
                            // With zero or several Bu, the row's Bu is cleared, so a Bu from the
                            // previous Mgr does not stay on the row.
                            this.SetMasterMainBu(inputRow, null, true);
                            nextCellName = this.GetNextCellName_Mgr(inputRow);
                        }
                    }
                    break;

                case EntityType.Bu:
                    // For a Bu item, ParentId holds its Mgr id, as GetSelectedMgrBu also builds
                    // it.
                    mgr = masterObj.GetMgr(selectedItem.ParentId, true);
                    if (mgr == null)
                    {
                        this.SetCellFocus(inputRow, "MgrCode");
                        return;
                    }
                    // The Mgr is rewritten only when it differs, so picking a Bu under the row's
                    // current Mgr leaves the Mgr cell untouched.
                    if (mgr.Id != this.GetMgrId(inputRow))
                    {
                        this.SetMasterMgr(inputRow, mgr);
                    }
                    buList = this.Controller.GetBuListByMgrId(mgr.Id);
                    // When the department has exactly one sub-department and the row already has
                    // a sub-department, the picked id is not looked up, because that single
                    // sub-department was already set with the department.
                    if (buList == null || buList.Count != 1 || this.GetBuId(inputRow, true) == 0)
                    {
                        bu = masterObj.GetBu(selectedItem.Id, true);
                        if (bu == null)
                        {
                            this.SetCellFocus(inputRow, "MainBuCode");
                            return;
                        }
                        // The Bu is written only when it differs from the row's current Bu.
                        if (bu.Id != this.GetBuId(inputRow, true))
                        {
                            this.SetMasterMainBu(inputRow, bu, true);
                        }
                    }
                    nextCellName = this.GetNextCellName_MainBu(inputRow);
                    break;

                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }
            // Cell enabling is recomputed after the row's Mgr and Bu are final, and only then is
            // focus moved.
            this.ControlCellsEnabled(inputRow);
            this.SetCellFocus(inputRow, nextCellName);
        }

        /// <summary>
        /// Preselects the row's Bu, with its Mgr as parent, if it resolves. Otherwise it preselects
        /// the row's Mgr with ParentId 0. It returns null when neither resolves.
        /// </summary>
        private BERefEntityEx GetSelectedMgrBu(int row)
        {
            BEBu bu = this.Controller.JournalMasters.GetBu(this.GetBuId(row, true), false);
            if (bu != null)
            {
                BERefEntityEx selectedItem = new BERefEntityEx();
                selectedItem.Id = bu.Id;
                selectedItem.EntityType = EntityType.Bu;
                selectedItem.ParentId = bu.MgrId;
                selectedItem.ParentEntityType = EntityType.Mgr;
                selectedItem.Target = bu;

                return selectedItem;
            }

            BEMgr mgr = this.Controller.JournalMasters.GetMgr(this.GetMgrId(row), false);
            if (mgr != null)
            {
                BERefEntityEx selectedItem = new BERefEntityEx();
                selectedItem.Id = mgr.Id;
                selectedItem.EntityType = EntityType.Mgr;
                selectedItem.ParentId = 0;
                selectedItem.ParentEntityType = EntityType.Mgr;
                selectedItem.Target = mgr;

                return selectedItem;
            }

            return null;
        }

        /// <summary>
        /// Opens the Rem ref dialog at the ref button of TableAllocation when that table has focus,
        /// otherwise at TableAllocationDestination's.
        /// </summary>
        private void ShowRemRefDialog()
        {
            if (this.RefDialogRem == null)
            {
                return;
            }

            TormetoTable focusedTable =
                this.TableAllocation.ContainsFocus ? this.TableAllocation : this.TableAllocationDestination;

            this.RefDialogRem.Location = ClTool.GetPopupLocation(focusedTable.RefButton);
            if (!this.RefDialogRem.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The previous pick is cleared, so the dialog opens with nothing preselected.
            this.RefDialogRem.SelectedItem = null;
            // m_FocusedTable records which table had focus, or null when neither had it, even
            // though the dialog is then positioned at the destination table.
            if (this.TableAllocation.ContainsFocus)
            {
                m_FocusedTable = this.TableAllocation;
            }
            else if (this.TableAllocationDestination.ContainsFocus)
            {
                m_FocusedTable = this.TableAllocationDestination;
            }
            else
            {
                m_FocusedTable = null;
            }

            this.BeginInvoke(new System.Action<System.Windows.Forms.IWin32Window>(this.RefDialogRem.Show), this);
        }

        /// <summary>
        /// The clipboard header has 21 column names. Their order must match the 21 fields that
        /// SetClipboardInputSlipList appends for each row, so adding or moving a column means
        /// changing both lists.
        /// </summary>
        private List<string> GetClipboardHeaderItemNameList()
        {
            return new List<string>()
            {
                TextFileHeaderName.AllocationTargetMgrCode,
                TextFileHeaderName.AllocationTargetMgrName,
                TextFileHeaderName.AllocationTargetBuCode,
                TextFileHeaderName.AllocationTargetBuName,
                "伝票番号",
                "配賦先主科目コード",
                "配賦先主科目名",
                "配賦先補助・中科目コード",
                "配賦先補助・中科目名",
                "配賦先小科目コード",
                "配賦先小科目名",
                "比率",
                "比率（科目）",
                "配賦金額",
                "配賦消費税額",
                "摘要文",
                TextFileHeaderName.NpcMatchBuCode,
                TextFileHeaderName.NpcMatchBuName,
                "フセン",
                "フセン注意書き",
                "内部取引区分"
            };
        }

        /// <summary>
        /// Copies allocation rows to the clipboard as tab-separated text: a header line, then one
        /// line per item. Each Mgr, Bu, Kmk, Hojo, Sho and match Bu id is resolved to its code and
        /// name through JournalMasters. An id of 0, or a master that is not found, leaves both
        /// fields empty. A null list copies nothing, and an empty list copies only the header.
        /// </summary>
        private void SetClipboardInputSlipList(List<BEInputSlipAllocationData> dataList)
        {
            if (dataList == null)
            {
                return;
            }
            StringBuilder clipboardText = new StringBuilder();
            System.Windows.Forms.DataObject clipData = new System.Windows.Forms.DataObject();
            List<string> itemNameList = this.GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
            {
                // IndexOf finds the first match, so this picks out the last column only while the
                // header names stay distinct. The last column gets a line break and every other
                // column gets a tab.
                if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                {
                    clipboardText.Append(item + "\t");
                }
                else
                {
                    clipboardText.Append(item + System.Environment.NewLine);
                }
            });
            dataList.ForEach(allocationData =>
            {
                string mgrCode = string.Empty;
                string mgrName = string.Empty;
                if (allocationData.MgrId != 0)
                {
                    BEMgr mgr = this.Controller.JournalMasters.GetMgr(allocationData.MgrId, false);
                    if (mgr != null)
                    {
                        mgrCode = mgr.Code;
                        mgrName = mgr.Name;
                    }
                }
                string mainBuCode = string.Empty;
                string mainBuName = string.Empty;
                if (allocationData.BuId != 0)
                {
                    BEBu bu = this.Controller.JournalMasters.GetBu(allocationData.BuId, false);
                    if (bu != null)
                    {
                        mainBuCode = bu.Code;
                        mainBuName = bu.Name;
                    }
                }
                string mainKmkCode = string.Empty;
                string mainKmkName = string.Empty;
                if (allocationData.KmkId != 0)
                {
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(allocationData.KmkId, false);
                    if (kmk != null)
                    {
                        mainKmkCode = kmk.Code;
                        mainKmkName = kmk.Name;
                    }
                }
                string cyuKmkCode = string.Empty;
                string cyuKmkName = string.Empty;
                if (allocationData.HojoId != 0)
                {
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(allocationData.HojoId);
                    if (hojo != null)
                    {
                        cyuKmkCode = hojo.Code;
                        cyuKmkName = hojo.Name;
                    }
                }
                string subKmkCode = string.Empty;
                string subKmkName = string.Empty;
                if (allocationData.ShoId != 0)
                {
                    BEHojo sho = this.Controller.JournalMasters.GetHojo(allocationData.ShoId);
                    if (sho != null)
                    {
                        subKmkCode = sho.Code;
                        subKmkName = sho.Name;
                    }
                }
                string matchBuCode = string.Empty;
                string matchBuName = string.Empty;
                if (allocationData.MatchBuId != 0)
                {
                    BEBu matchBu = this.Controller.JournalMasters.GetBu(allocationData.MatchBuId, false);
                    if (matchBu != null)
                    {
                        matchBuCode = matchBu.Code;
                        matchBuName = matchBu.Name;
                    }
                }

                // The fields follow the header order. Every field except the last ends with a tab.
                clipboardText.Append(mgrCode + "\t");//部門コード
                clipboardText.Append(mgrName + "\t");//部門名称
                clipboardText.Append(mainBuCode + "\t");//主補助部門コード
                clipboardText.Append(mainBuName + "\t");//主補助部門名称
                clipboardText.Append(allocationData.JournalNumber.ToString() + "\t");//伝票番号
                clipboardText.Append(mainKmkCode + "\t");//配賦先科目コード
                clipboardText.Append(mainKmkName + "\t");//配賦先科目名
                clipboardText.Append(cyuKmkCode + "\t");//配賦先中科目コード
                clipboardText.Append(cyuKmkName + "\t");//配賦先中科目名
                clipboardText.Append(subKmkCode + "\t");//配賦先小科目コード
                clipboardText.Append(subKmkName + "\t");//配賦先小科目名
                // F2 gives two decimals, so 33.333 becomes 33.33. The F0 amounts below have no
                // decimals, so 1234.4 becomes 1234. Both use the current culture's number format.
                clipboardText.Append(allocationData.BuRatio.ToString("F2") + "\t");//比率
                clipboardText.Append(allocationData.KmkRatio.ToString("F2") + "\t");//比率（科目）
                clipboardText.Append(allocationData.Money.ToString("F0") + "\t");//配賦金額
                clipboardText.Append(allocationData.TaxMoney.ToString("F0") + "\t");//配賦消費税額
                clipboardText.Append(allocationData.Summary + "\t");//摘要
                clipboardText.Append(matchBuCode + "\t");//相手先主補助部門コード
                clipboardText.Append(matchBuName + "\t");//相手先主補助部門名称
                clipboardText.Append(allocationData.LabelId.ToString() + "\t");//フセンId
                clipboardText.Append(allocationData.LabelString + "\t");//フセン注意書き
                // The enum's numeric value is written, and this last field ends the line instead
                // of adding a tab.
                clipboardText.Append(((int)allocationData.InTranType).ToString() + System.Environment.NewLine);//内部取引区分
            });

            // The full text, header included, goes into one DataObject, which ClipboardHelper
            // places with this form and the client info.
            clipData.SetData(clipboardText.ToString());//配賦先データ
            ClipboardHelper.SetDataObject(clipData, this, this.Controller.ClientInfo);
        }

        /// <summary>
        /// The search condition is reset first. In New or Edit state, LeaveInput must return true
        /// before Search runs, and a false result cancels the search. In any other state, Search
        /// runs directly.
        /// </summary>
        private void OnSearch()
        {
            this.Controller.InitSearchCondition();
            if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.Edit)
            {
                if (!this.Controller.LeaveInput(false, LeaveInputCause.Search))
                {
                    return;
                }
            }
            this.Controller.Search();
        }

        private void OnNew()
        {
            // LeaveInput is asked in every state here, unlike OnSearch.
            if (!this.Controller.LeaveInput(false, LeaveInputCause.New))
            {
                return;
            }
            bool conditionDecided = this.Controller.ShowConditionDialog(true, false, true);
            // Focus and the batch setting dialog follow only if the state is New after the
            // condition dialog. The batch dialog also requires that the condition was decided and
            // that auto-show is on.
            if (this.Controller.State == JournalClientState.New)
            {
                this.FocusFirst();
                if (conditionDecided && this.Controller.IsAutoShowAllocationSetting)
                {
                    this.ShowBatchSettingDialog();
                }
            }
        }

        /// <summary>
        /// Focus is taken out of the destination table before Undo runs, and FocusFirst follows
        /// only when Undo returns true.
        /// </summary>
        private void OnUndo()
        {
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.FocusOut();
            }
            if (this.Controller.Undo(true))
            {
                this.FocusFirst();
            }
        }

        /// <summary>
        /// Passes the ref command to the ref button of the focused table, checking the destination
        /// table first. If neither table has focus, nothing happens.
        /// </summary>
        private void OnRef()
        {
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.TableAllocationDestination.PerformRefClick();
                return;
            }
            if (this.TableAllocation.ContainsFocus)
            {
                this.TableAllocation.PerformRefClick();
            }
        }

        /// <summary>
        /// For ProgramId "N220", the Rem master opens directly in new mode. For "A280", a modal
        /// choice between AllocationBasis and Rem is shown, and the chosen item is launched only on
        /// OK. Any other id does nothing. The using block disposes the dialog.
        /// </summary>
        private void OnMaster()
        {
            if (this.ProgramId == "N220")
            {
                this.Controller.LaunchMaster(new ZoomTargetMasterItem() { IsNew = true, MasterType = MasterType.Rem });
                return;
            }
            if (this.ProgramId == "A280")
            {
                using (AccZoomTargetSelectDialog dialog = new AccZoomTargetSelectDialog(this.Controller.ClientInfo))
                {
                    dialog.SelectType = ZoomTargetType.Master;
                    dialog.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.AllocationBasis, IsNew = true });
                    dialog.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Rem, IsNew = true });
                    dialog.ShowDialog(this);
                    if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        this.Controller.LaunchMaster(dialog.SelectedItem as ZoomTargetMasterItem);
                    }
                }
            }
        }

        private void OnResultSetting()
        {
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.FocusOut();
            }
            // If the change dialog returns false, focus is restored and nothing else is refreshed.
            if (!this.Controller.ShowAllocationBasisChangeDialog())
            {
                this.RestoreLastFocus();
                return;
            }
            if (this.ProgramId == "A280")
            {
                BEAllocationBasis allocationBasis = this.Controller.GetAllocationSourceAllocationBasis();
                // A null allocation basis shows a fixed text instead of the "code name" pair.
                this.LabeledLabelAllocationBasis.NameText = allocationBasis != null
                    ? string.Format("{0} {1}", allocationBasis.Code, allocationBasis.Name)
                    : "指定なし";
            }
            string resultSettingText = this.Controller.GetResultSettingText();
            this.LabeledLabelResultSetting.NameText = resultSettingText;
            // The width is the larger of the basis label's length and the result text's length
            // plus 2. Example: a basis length of 20 and text length of 12 give max(20, 14) = 20.
            this.LabeledLabelResultSetting.NameTextLength = Math.Max(this.LabeledLabelAllocationBasis.NameTextLength, StringTool.GetStringLength(resultSettingText) + 2);
            this.TableAllocation.RefreshCellValues();
            this.Controller.ReflectSlipStateOnForm();
            this.Controller.BeginChanged();
            if (m_DataList != null)
            {
                // The row count is synced to m_DataList before money, balance and total ratio are
                // recalculated. All of this is skipped while m_DataList is null.
                this.TableAllocationDestination.DataRowCount = m_DataList.Count;
                this.CalcMoneyByRatio();
                this.CalcBalanceMoney();
                this.UpdateTotalRatio();
            }
            this.FocusFirst();
            // After FocusFirst, the destination table's selection and input frame are set to
            // negative coordinates, which drops its previous selection.
            this.TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
            this.TableAllocationDestination.InputFrame = new Point(-1, -1);
        }

        /// <summary>
        /// Saves focus, then runs the money change dialog. Only a true result refreshes the table
        /// and the totals, and focus is restored in both cases.
        /// </summary>
        private void OnChangeMoney()
        {
            this.BackupLastFocus();
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.FocusOut();
            }
            if (this.Controller.ShowMoneyChangeDialog())
            {
                this.TableAllocation.RefreshCellValues();
                this.Controller.ReflectSlipStateOnForm();
                this.Controller.BeginChanged();
                if (m_DataList != null)
                {
                    this.CalcMoneyByRatio();
                    this.CalcBalanceMoney();
                    this.UpdateTotalRatio();
                }
            }
            this.RestoreLastFocus();
        }

        private void OnChangeJournalNumber()
        {
            this.BackupLastFocus();
            if (this.TableAllocationDestination.ContainsFocus)
            {
                this.FocusOut();
            }
            if (this.Controller.ShowAllocationChangeJournalNumberDialog())
            {
                // When the dialog confirms, the source journal number is shown again, and the
                // destination cells are refreshed so that they read the new value.
                this.LabeledTextBoxDenpNum.Text = this.Controller.GetAllocationSourceJournalNumber().ToString();
                this.TableAllocationDestination.RefreshCellValues();
            }
            this.RestoreLastFocus();
        }

        private void OnInsert()
        {
            // The new row is inserted at the top row of the current selection, and the change is
            // marked only when a controller exists.
            this.TableAllocationDestination.BeginInsertRow(this.TableAllocationDestination.SelectedArea.Y);
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// The selection's height gives the bottom row. Example: Top 2 and Height 3 give bottomRow
        /// 4.
        /// </summary>
        private void OnLineDelete()
        {
            this.BackupLastFocus();
            int topRow = this.TableAllocationDestination.SelectedArea.Top;
            int bottomRow = topRow + this.TableAllocationDestination.SelectedArea.Height - 1;
            // The input frame is set to (-1, -1) while rows are removed and then placed at column
            // 0 of topRow.
            this.TableAllocationDestination.InputFrame = new Point(-1, -1);
            for (int count = 0; count <= bottomRow - topRow; count++)
            {
                // Each removal shifts the following rows up, so topRow is removed once per
                // selected row. In the example, three RemoveRow(2) calls delete original rows 2, 3
                // and 4.
                this.TableAllocationDestination.RemoveRow(topRow);
            }
            this.TableAllocationDestination.InputFrame = new Point(0, topRow);
            // If the deletion reached the end of the data, a new row is started at the end and
            // FocusInfo is cleared. Otherwise the saved focus is restored.
            if (topRow >= this.TableAllocationDestination.DataRowCount)
            {
                this.TableAllocationDestination.BeginInsertRow(this.TableAllocationDestination.DataRowCount);
                this.FocusInfo = null;
            }
            else
            {
                this.RestoreLastFocus();
            }
            // Line numbers, row display, total ratio and balance are all refreshed after the
            // removal.
            this.SetDataLineNumber();
            this.RefreshRows();
            this.UpdateTotalRatio();
            this.CalcBalanceMoney();
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }

        private void OnJournalCopy()
        {
            if (this.Controller != null)
            {
                this.Controller.JournalCopy();
            }
            // FocusFirst runs even when there is no controller.
            this.FocusFirst();
        }

        private void OnLineCopy()
        {
            List<BEInputSlipAllocationData> copyList = new List<BEInputSlipAllocationData>();
            // The copy starts at the selection's Y and takes at most the rows left from there.
            // Example: 10 items, Y 8 and Height 5 give remainCount 2, so 2 items are copied.
            // GetRange needs m_DataList to be non-null and Y to be between 0 and Count.
            int remainCount = m_DataList.Count - this.TableAllocationDestination.SelectedArea.Y;
            copyList.AddRange(m_DataList.GetRange(this.TableAllocationDestination.SelectedArea.Y, Math.Min(this.TableAllocationDestination.SelectedArea.Height, remainCount)));
            this.SetClipboardInputSlipList(copyList);
        }

        private void OnLineCopySource()
        {
            System.Windows.Forms.DataObject clipData = new System.Windows.Forms.DataObject();
            // The controller's source item text goes to the clipboard exactly as returned, with no
            // header added here.
            clipData.SetData(this.Controller.GetAllocationSourseItemText());
            ClipboardHelper.SetDataObject(clipData, this, this.Controller.ClientInfo);
        }
    }
}
