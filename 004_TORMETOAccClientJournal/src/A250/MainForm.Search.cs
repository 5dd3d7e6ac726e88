/*
 * Opens the lookup dialogs for a journal entry form, each anchored at the table's reference button
 * or under the Date cell. Every Show method follows the same steps: return if its dialog field is
 * null, refill or re-filter the dialog's items from Controller data and the current
 * m_DisplayEntity, show an information message and stop when nothing is left to display, then post
 * the dialog's Show call through BeginInvoke. The four account-level dialogs share RefDialogEx and
 * change only its Type and ListViewFilter. They use GetSelectedEntity to preselect the deepest
 * matching master, drawing on the display entity and the slip at the given row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.Controls;
using TORMETO.UIControls;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A250
{
    partial class MainForm
    {
        #region リファレンスダイアログ

        // 科目参照ダイアログ
        private void ShowKmkRefDialog(int row)
        {
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // Preselection is computed before the type and filter change, so the selected item may
            // belong to a different level than the list shown, such as a Hojo entry while the
            // dialog lists Kmk.
            this.RefDialogEx.SelectedItem = GetSelectedEntity(row);

            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            // Kmk is the top level, so the filter checks only the entity type and has no parent
            // restriction.
            this.RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == EntityType.Kmk;
            // Checked only after Type and ListViewFilter are set for this call, because
            // RefDialogEx is shared with the Hojo, Cyu and Sho dialogs.
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // BeginInvoke posts Show to the form's message queue, so the dialog opens after the
            // current handler returns instead of inside it.
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);            
        }

        // 補助参照ダイアログ
        private void ShowHojoRefDialog(int row)
        {
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // Copied into a local so the lambda keeps the parent id from when the dialog was
            // opened, not whatever MatchKmkId holds later.
            var parentId = this.m_DisplayEntity.MatchKmkId;
            
            this.RefDialogEx.SelectedItem = GetSelectedEntity(row);

            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            // Lists only Hojo entries under the current match Kmk. A MatchKmkId of 0 keeps only
            // entries whose ParentId is 0.
            this.RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == parentId && entity.EntityType == EntityType.Hojo;
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        // 中項目参照ダイアログ
        private void ShowCyuRefDialog(int row)
        {
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            var parentId = this.m_DisplayEntity.MatchKmkId;
            
            this.RefDialogEx.SelectedItem = GetSelectedEntity(row);

            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            // Cyu entries are also children of the match Kmk, the same parent used for Hojo above.
            this.RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == parentId && entity.EntityType == EntityType.Cyu;
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        // 小項目参照ダイアログ
        private void ShowShoRefDialog(int row)
        {
            if (this.RefDialogEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // Sho entries hang under the match Hojo id rather than the Kmk.
            var parentId = this.m_DisplayEntity.MatchHojoId;

            this.RefDialogEx.SelectedItem = GetSelectedEntity(row);

            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == parentId && entity.EntityType == EntityType.Sho;
            if (!this.RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        /// <summary>
        /// Picks the most specific master to preselect, in the order Sho, then Hojo or Cyu, then
        /// Kmk, and returns null if none resolves. At each level the display entity's Match id wins
        /// when it is above 0. Otherwise it falls back to the slip at the row, but only if that
        /// slip agrees with every higher-level id the display entity sets. Example: MatchKmkId 10,
        /// MatchHojoId 0, MatchShoId 0, and the row's slip has Kmk 10 and Sho 55, so GetHojo(55) is
        /// returned as a Sho.
        /// </summary>
        private BERefEntityEx GetSelectedEntity(int row)
        {
            var mainKmkId = this.m_DisplayEntity.MatchKmkId;
            var mainHojoId = this.m_DisplayEntity.MatchHojoId;
            var mainShoId = this.m_DisplayEntity.MatchShoId;

            DisplayEntity_A250 currentEntity = null;
            // Row numbers are 1-based here: row 0 uses no slip, and row n reads InputSlipList[n -
            // 1].
            if (row > 0)
            {
                BEInputSlip slip = this.Controller.InputSlipList[row - 1];
                // Slips in SlipState.None are treated as empty and are not used for the fallback.
                if (slip != null && slip.SlipState != SlipState.None)
                {
                    currentEntity = this.ConvertSlipToDisplayEntity(slip);
                }
            }

            if (mainShoId > 0)
            {
                // Sho records are fetched through GetHojo. Their parent is taken from CyuId, not
                // KmkId.
                var hojo = this.Controller.JournalMasters.GetHojo(mainShoId);
                if (hojo != null)
                {
                    var entity = new BERefEntityEx
                    {
                        Id = hojo.Id,
                        EntityType = EntityType.Sho,
                        ParentId = hojo.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = hojo,
                    };
                    // If mainShoId is above 0 but GetHojo returns null, the row fallback in the
                    // else branch is skipped and the search continues at the Hojo level.
                    return entity;
                }
            }
            else if (row > 0 && currentEntity != null)
            {
                // The row's Sho is used only if its Kmk and Hojo agree with the display entity's
                // nonzero Kmk and Hojo ids. A zero id counts as unset and accepts any value.
                if ((mainKmkId == 0 || mainKmkId == currentEntity.MatchKmkId) &&
                    (mainHojoId == 0 || mainHojoId == currentEntity.MatchHojoId))
                {
                    var hojo = this.Controller.JournalMasters.GetHojo(currentEntity.MatchShoId);
                    if (hojo != null)
                    {
                        var entity = new BERefEntityEx
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Sho,
                            ParentId = hojo.CyuId,
                            ParentEntityType = EntityType.Cyu,
                            Target = hojo,
                        };
                        return entity;
                    }
                }
            }

            if (mainHojoId > 0)
            {
                var hojo = this.Controller.JournalMasters.GetHojo(mainHojoId);
                if (hojo != null)
                {
                    // A Hojo-table record is labelled Hojo or Cyu according to its HojoType, and
                    // both take the Kmk as parent. Any other HojoType falls through to the Kmk
                    // level.
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        var entity = new BERefEntityEx
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                        return entity;
                    }
                    else if (hojo.HojoType == HojoType.Cyu)
                    {
                        var entity = new BERefEntityEx
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                        return entity;
                    }
                }
            }
            else if (row > 0 && currentEntity != null)
            {
                // Only the Kmk has to agree here. The row's Hojo id is used as-is.
                if (mainKmkId == 0 || mainKmkId == currentEntity.MatchKmkId)
                {
                    var hojo = this.Controller.JournalMasters.GetHojo(currentEntity.MatchHojoId);
                    if (hojo != null)
                    {
                        if (hojo.HojoType == HojoType.Hojo)
                        {
                            var entity = new BERefEntityEx
                            {
                                Id = hojo.Id,
                                EntityType = EntityType.Hojo,
                                ParentId = hojo.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojo,
                            };
                            return entity;
                        }
                        else if (hojo.HojoType == HojoType.Cyu)
                        {
                            var entity = new BERefEntityEx
                            {
                                Id = hojo.Id,
                                EntityType = EntityType.Cyu,
                                ParentId = hojo.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojo,
                            };
                            return entity;
                        }
                    }
                }
            }

            if (mainKmkId > 0)
            {
                // Kmk entities are top level, so ParentId is 0 and ParentEntityType simply repeats
                // Kmk.
                var kmk = this.Controller.JournalMasters.GetKmk(mainKmkId, true);
                if (kmk != null)
                {
                    var entity = new BERefEntityEx
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk,
                    };
                    return entity;
                }
            }
            else if (row > 0 && currentEntity != null)
            {
                var kmk = this.Controller.JournalMasters.GetKmk(currentEntity.MatchKmkId, true);
                if (kmk != null)
                {
                    var entity = new BERefEntityEx
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk,
                    };
                    return entity;
                }
            }
            
            // Reached when every id is 0 or unresolved, and when row is 0 with no Match ids set.
            return null;
        }
        
        // 補助残高参照ダイアログ
        private void ShowHojoExRefDialog()
        {
            // Unlike the account dialogs, a missing dialog returns without showing a message.
            if (this.RefDialogHojoEx == null)
            {
                return;
            }

            this.RefDialogHojoEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            // Items are rebuilt on every open, so changes in Controller.HojoList since the last
            // open are picked up.
            this.RefDialogHojoEx.Items.Clear();
            this.RefDialogHojoEx.Items.AddRange(
                JournalCommonTools.CreateHojoRemList<BEHojo>(this.Controller.HojoList));
            if (!this.RefDialogHojoEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogHojoEx.Show), this);
        }

        // 課税区分参照ダイアログ
        private void ShowTaxClassRefDialog(string cellName)
        {
            if (this.RefDialogTax == null)
            {
                return;
            }

            this.RefDialogTax.Location = ClTool.GetPopupLocation(this.Table.RefButton);

            List<BETaxClass> taxClassList = null;

            this.RefDialogTax.Items.Clear();
            BETaxClass taxClass = null;
            // Any cell name other than "MainTaxClassCode" is treated as the match side.
            if (cellName == "MainTaxClassCode")
            {
                taxClass = this.Controller.JournalMasters.GetTaxClass(this.m_DisplayEntity.MainTaxClassId);
            }
            else
            {
                taxClass = this.Controller.JournalMasters.GetTaxClass(this.m_DisplayEntity.MatchTaxClassId);
            }
            if (taxClass != null)
            {
                // Narrows the list using the current tax class code and the company. It stays null
                // when no tax class is set, which leads to the fallback below.
                taxClassList = ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, taxClass.Code, this.Controller.XComp.Comp);
            }


            // An empty narrowed list is treated like no tax class and falls back to every tax
            // class for the company.
            if (taxClassList != null && taxClassList.Count > 0)
            {
                this.RefDialogTax.Items.AddRange(taxClassList);
            }
            else
            {
                this.RefDialogTax.Items.AddRange(
                    ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, this.Controller.XComp.Comp));
            }

            if (!this.RefDialogTax.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // Selection is set after the items are loaded. The show-all box is cleared on every
            // open, so a previous check does not carry over.
            this.RefDialogTax.SelectedItem = taxClass;
            this.RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogTax.Show), this);
        }

        // 部門参照ダイアログ
        private void ShowBuRefDialog(int row, string cellName)
        {
            // Group mode applies only to the main department cell when the main department is a
            // group.
            bool isGroup = cellName == "MainBuCode" && this.MainBu.BuId != 0 && this.MainBu.IsGroup;

            if (this.RefDialogBu != null)
            {
                this.RefDialogBu.Items.Clear();
                List<BEBuEx> itemList;
                if (isGroup)
                {
                    itemList = this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId); 
                    // First throws if BuGroupList has no group with this id, so a group BuId must
                    // exist in that list.
                    var group = this.Controller.BuGroupList.First(target => target.Id == this.MainBu.BuId);
                    // A HashSet keeps the RemoveAll membership test constant-time per item, and
                    // the list keeps only the group's expanded member ids.
                    var idSet = new HashSet<int>(group.ExpandIdList);
                    itemList.RemoveAll(item => !idSet.Contains(item.Id));
                }
                else if (this.IsShowAllBuCheckedEnabled(this.Controller.MgrId) && !this.RefDialogBu.ShowAllEntityCheckBoxChecked)
                {
                    itemList = this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId, this.Controller.BuGroupId);
                }
                else
                {
                    itemList = this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId);
                }
                this.RefDialogBu.Items.AddRange(itemList);
            }

            // Unlike the other dialogs, a null RefDialogBu also shows the no-data message.
            if (this.RefDialogBu == null || !this.RefDialogBu.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            this.RefDialogBu.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            if (cellName == "MainBuCode")
            {
                this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(this.m_DisplayEntity.MainBuId, true);
            }
            else
            {
                this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(this.m_DisplayEntity.MatchBuId, true);
            }

            // If the stored department id does not resolve, the cell's entered code is looked up
            // for the manager instead.
            if (this.RefDialogBu.SelectedItem == null)
            {
                var code = GetOnLineValue(row, cellName, string.Empty);
                if (code != null)
                {
                    this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(code.ToString(), true, this.Controller.MgrId);
                }
            }

            // The show-all checkbox is configured only for the "Ssc20" application id.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                if (isGroup)
                {
                    // In group mode the list is already fixed to the group's members, so the
                    // show-all option is hidden and disabled.
                    this.RefDialogBu.ShowAllEntityCheckBoxVisible = false;
                    this.RefDialogBu.ShowAllEntityCheckBoxEnabled = false;
                }
                else
                {
                    this.RefDialogBu.ShowAllEntityCheckBoxVisible = true;
                    this.RefDialogBu.ShowAllEntityCheckBoxEnabled = this.IsShowAllBuCheckedEnabled(this.Controller.MgrId);

                    
                    if (!this.RefDialogBu.ShowAllEntityCheckBoxEnabled)
                    {
                        // When show-all is not allowed the box is forced checked, so the next open
                        // takes the unrestricted branch above.
                        this.RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                    }
                }
            }
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogBu.Show), this);
        }

        // Rem参照ダイアログ
        private void ShowRemRefDialog()
        {
            if (this.RefDialogRem == null)
            {
                return;
            }

            this.RefDialogRem.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogRem.Items.Clear();
            // A temporary slip carries only the account ids used to filter summaries. The main
            // side goes on the debit or credit side by MainDrCrMode, and the match side goes on
            // the other.
            var tempSlip = new BEInputSlipData();
            if (this.m_DisplayEntity.MainDrCrMode == DrCrMode.Dr)
            {
                tempSlip.DrKmkId = this.m_DisplayEntity.MainKmkId;
                tempSlip.DrHojoId = this.m_DisplayEntity.MainHojoId;
                tempSlip.CrKmkId = this.m_DisplayEntity.MatchKmkId;
                tempSlip.CrHojoId = this.m_DisplayEntity.MatchHojoId;
                // The Sho id is set only for the match side, because the main side has none in
                // this mapping.
                tempSlip.CrShoId = this.m_DisplayEntity.MatchShoId;
            }
            else
            {
                tempSlip.CrKmkId = this.m_DisplayEntity.MainKmkId;
                tempSlip.CrHojoId = this.m_DisplayEntity.MainHojoId;
                tempSlip.DrKmkId = this.m_DisplayEntity.MatchKmkId;
                tempSlip.DrHojoId = this.m_DisplayEntity.MatchHojoId;
                tempSlip.DrShoId = this.m_DisplayEntity.MatchShoId;
            }
            var itemList = this.Controller.JournalMasters.GetFilteredRemList(tempSlip);
            // A null list leaves the dialog empty, so the no-data message below is shown.
            if (itemList != null)
            {
                // Equal counts mean filtering kept as many items as the full summary list, so the
                // show-all option is hidden.
                if (itemList.Count == this.Controller.RemList.Count)
                {
                    this.RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    this.RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    this.RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    this.RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    this.RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }

                this.RefDialogRem.Items.AddRange(itemList);
            }

            if (!this.RefDialogRem.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // No summary is preselected. The list always opens without a current selection.
            this.RefDialogRem.SelectedItem = null;
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogRem.Show), this);
        }
        
        private void ShowAutoRefDialog(int row, bool showMessage)
        {
            if (this.RefDialogAuto == null)
            {
                return;
            }

            // Commits a pending edit in the Date cell so the table's value is validated before the
            // dialog opens.
            if (object.Equals(Table.InputName, "Date"))
            {
                Table.ValidateInputCellValue();
            }

            var rect = this.Table.GetCellRectangle(this, row, "Date");
            // The cell rectangle is converted with the form's PointToScreen, placing the dialog
            // just below the row's Date cell.
            this.RefDialogAuto.Location = this.PointToScreen(new Point(rect.X, rect.Bottom));

            var itemList = this.Controller.AutoList.FindAll((auto) =>
            {
                // Excludes auto entries that have any department, account or manager lock set.
                if (auto.BuLockType != MasterLockType.None || 
                    auto.KmkLockType != MasterLockType.None || 
                    auto.MgrLockType != MasterLockType.None)
                {
                    return false;
                }

                // A MgrId of 0 means the entry applies to every manager. Any other value must
                // match the current manager.
                if (auto.MgrId != 0 && auto.MgrId != this.Controller.MgrId)
                {
                    return false;
                }

                // Only single-line auto entries are offered.
                if (auto.DataList.Count != 1)
                {
                    return false;
                }

                return auto.DataList.Exists((entry) =>
                {
                    if (m_DisplayEntity.MainBuId != 0)
                    {
                        // With a main department set, the main account must sit on the debit or
                        // credit side together with a matching department or a department of 0.
                        // Example: MainKmkId 10, MainBuId 3 matches debit Kmk 10 with Bu 0 or 3,
                        // but not with Bu 4.
                        return (entry.DrKmkId == m_DisplayEntity.MainKmkId && (entry.DrBuId == 0 || entry.DrBuId == m_DisplayEntity.MainBuId)) ||
                            (entry.CrKmkId == m_DisplayEntity.MainKmkId && (entry.CrBuId == 0 || entry.CrBuId == m_DisplayEntity.MainBuId));
                    }
                    // Without a main department only the account is compared, on either side.
                    return entry.CrKmkId == m_DisplayEntity.MainKmkId || entry.DrKmkId == m_DisplayEntity.MainKmkId;
                });
            });

            if (itemList == null)
            {
                return;
            }

            this.RefDialogAuto.Items.Clear();
            this.RefDialogAuto.Items.AddRange(itemList);
            if (!this.RefDialogAuto.HasDisplayItems)
            {
                // showMessage lets callers open this dialog silently, showing nothing when no
                // entries match.
                if (showMessage == true)
                {
                    this.ShowInformationMessage("表示できるデータがありません。");
                }
                return;
            }

            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogAuto.Show), this);
        }
        #endregion
    }
}
