/*
 * Handles the multi-select reference dialog's start-up focus, keyboard navigation, saved layout
 * and selection-mode radio items. OnShown clears the search box and records the starting
 * SelectType. It then lets AdjastSelectTypeUI and InitSelectedListItems prepare the controls, and
 * scrolls the first selected row to the top. ProcessCmdKey and ProcessDialogKey move focus between
 * the search box, the radio control, the list, the sort-order button and Cancel, and let Up/Down
 * in the search box move the list selection without leaving the box. SetProfileSettings and
 * LoadProfileSettings write and read window size, sort column, column widths and the
 * IsContainPartly setting in a roaming profile section chosen by DialogType. InitMultiRadioButton
 * rebuilds the radio items for the DialogType, hides items per SpecifyEnabledList and selects the
 * item matching SelectedType.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    using TORMETO;
    using TORMETO.Acc;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.OutputTools;
    using TORMETO.UITools;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        /// <summary>
        /// Runs after base.OnShown has raised Shown. It first sets up focus and clears the search
        /// box. It then records the start-up selection type and prepares the controls and list for
        /// it. The cursor is restored only at the end, after all list set-up has finished.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The ToolStrip is focused before the search box it hosts; ProcessCmdKey and
            // ProcessDialogKey use the same order when they send focus back to the box.
            this.ToolStrip.Focus();
            this.FindToolStripTextBox.Text = string.Empty;
            this.FindToolStripTextBox.Focus();
            // Both flags are cleared only after the focus set-up above, and before the select-type
            // UI and list are prepared below.
            this.m_Bootup = false;
            if (this.m_IsFirst)
            {
                this.m_IsFirst = false;
            }

            //起動時の選択タイプを保存
            this.m_BootupSelectType = this.SelectedType;

            //選択タイプに合わせたコントロールの設定を行う
            this.AdjastSelectTypeUI();

            // InitSelectedListItems runs after AdjastSelectTypeUI, so the list selection is built
            // once the controls match the current SelectedType.
            this.InitSelectedListItems();
            // Only the first selected item is brought into view. TopItem moves it to the top row,
            // and EnsureVisible then makes sure it is on screen.
            if ((this.ListView.SelectedItems.Count > 0) && (this.ListView.SelectedItems[0] != null))
            {
                this.ListView.TopItem = this.ListView.SelectedItems[0];
                this.ListView.SelectedItems[0].EnsureVisible();
            }
            base.Cursor = this.m_PreCursor;
        }

        /// <summary>
        /// Sees keys before the focused control does. Returning true swallows a key. Returning
        /// false from the Left/Right branches lets the key go on to the search box, so its caret
        /// moves. Any key not handled here falls through to base.ProcessCmdKey. The value
        /// Keys.LButton | Keys.Back | Keys.Shift tested below equals Shift+Tab, because LButton (1)
        /// plus Back (8) is Tab (9).
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog with Cancel from any control, ahead of every focus-specific
            // branch.
            if (keyData == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                return true;
            }

            // Keys typed while the search box inside the ToolStrip has focus. Left and Right may
            // become focus moves, Tab leaves the box, Up/Down move the list selection, and
            // Shift+Tab goes to the sort-order button.
            if (this.FindToolStripTextBox.TextBox.ContainsFocus)
            {
                if (keyData == Keys.Left)
                {
                    // When IsMoveFocusCursor allows it, Left is rewritten to Shift+Tab and handled
                    // by the backward-focus branch further down. Otherwise false hands it back so
                    // the box moves its caret.
                    if (IsMoveFocusCursor(keyData))
                    {
                        // keyData equals Keys.Left here, so masking Left out leaves 0 and the
                        // result is exactly LButton | Back | Shift, the Shift+Tab value tested
                        // below.
                        keyData = (keyData & ~Keys.Left) |
                                  Keys.LButton |
                                  Keys.Back |
                                  Keys.Shift;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (keyData == Keys.Right)
                {
                    // Right is handled under the same IsMoveFocusCursor test. It is rewritten to
                    // plain Tab so it falls into the Tab branch right after.
                    if (IsMoveFocusCursor(keyData))
                    {
                        // With keyData equal to Keys.Right, both masks leave 0, so adding Tab
                        // gives plain Tab with no modifier.
                        keyData = (keyData & ~Keys.Right) & ~Keys.Modifiers;
                        keyData |= Keys.Tab;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Tab from the search box goes to the radio control when it is enabled and
                // visible. Otherwise it goes to the list, and the list's first selected item gets
                // the focus rectangle.
                if (keyData == Keys.Tab)
                {
                    if (this.MultiRadioButton.Enabled && this.MultiRadioButton.Visible)
                    {
                        this.MultiRadioButton.Focus();
                    }
                    else
                    {
                        this.ListView.Focus();
                        if (this.ListView.SelectedItems.Count > 0)
                        {
                            this.ListView.SelectedItems[0].Focused = true;
                        }
                    }
                    return true;
                }
                // Up/Down only move the list selection; keyboard focus stays in the search box.
                // Every path in this block returns true, so the box never receives these keys.
                if ((keyData == Keys.Down) || (keyData == Keys.Up))
                {
                    // In CtlDataSort and CtlAll modes the arrows are swallowed and nothing moves.
                    if((this.SelectedType == SelectType.CtlDataSort) 
                        || (this.SelectedType == SelectType.CtlAll))
                    {
                        return true;
                    }
                    // With no selected row there is no starting point, so the key is swallowed.
                    if (this.ListView.SelectedItems.Count == 0)
                    {
                        return true;
                    }

                    // Grouped layout, used when IsShowGroup is set and the mode is CtlKmkSelect or
                    // CtlHojoSelect. The step is counted inside the selected item's group and then
                    // across ListView.Groups, so it follows the grouped display rather than the
                    // order of ListView.Items.
                    if (IsShowGroup && ((this.SelectedType == SelectType.CtlKmkSelect) || (this.SelectedType == SelectType.CtlHojoSelect)))
                    {
                        // The step starts from the first selected item. If several rows are
                        // selected, the others are dropped when the selection is reset further
                        // down.
                        ListViewGroup SelectGroup = this.ListView.SelectedItems[0].Group;
                        int Group = this.ListView.Groups.IndexOf(SelectGroup);
                        int Index = SelectGroup.Items.IndexOf(this.ListView.SelectedItems[0]);
                        if (keyData == Keys.Up)
                        {
                            Index--;
                        }
                        else
                        {
                            Index++;
                        }
                        // Stepping above a group's first item moves to the nearest earlier group
                        // that has items, and picks its last item. Example: Up on item 0 of group
                        // 2, with group 1 empty and group 0 holding 3 items, skips group 1 and
                        // ends at Group 0, Index 2.
                        if(Index < 0)
                        {
                            //上選択
                            Group--;
                            // The selection is already in the first group, so there is nothing
                            // above and the key is swallowed.
                            if(Group < 0)
                            {
                                return true;
                            }
                            else
                            {
                                //アイテムが存在しないグループの場合
                                while(Group >= 0)
                                {
                                    ListViewGroup GetGroup = this.ListView.Groups[Group];
                                    if(GetGroup.Items.Count <= 0)
                                    {
                                        //次のグループも存在しないアイテム
                                        Group--;
                                        continue;
                                    }
                                    break;
                                }
                                // Every earlier group was empty, so the selection stays where it
                                // is.
                                if(Group < 0)
                                {
                                    return true;
                                }
                                Index = this.ListView.Groups[Group].Items.Count - 1;
                            }
                        }
                        else if(SelectGroup.Items.Count <= Index)
                        {
                            //下選択
                            Group++;
                            // Stepping past a group's last item moves to the nearest later group
                            // that has items, and picks its first item, Index 0. Past the last
                            // group, the key is swallowed.
                            if(Group >= this.ListView.Groups.Count)
                            {
                                return true;
                            }
                            else
                            {
                                //アイテムが存在しないグループの場合
                                while(Group < this.ListView.Groups.Count)
                                {
                                    ListViewGroup GetGroup = this.ListView.Groups[Group];
                                    if (GetGroup.Items.Count <= 0)
                                    {
                                        //次のグループも存在しないアイテム
                                        Group++;
                                        continue;
                                    }
                                    break;
                                }
                                // Every later group was empty, so the selection stays where it is.
                                if(Group >= this.ListView.Groups.Count)
                                {
                                    return true;
                                }
                                Index = 0;
                            }
                        }
                        // The selection is reset to exactly one item. Focused makes it the list's
                        // focused item and EnsureVisible scrolls to it, while keyboard focus stays
                        // in the search box.
                        this.ListView.SelectedIndices.Clear();
                        this.ListView.Groups[Group].Items[Index].Selected = true;
                        this.ListView.Groups[Group].Items[Index].Focused = true;
                        this.ListView.Groups[Group].Items[Index].EnsureVisible();
                    }
                    else
                    {
                        // Flat layout: the step uses the item's position in ListView.Items.
                        // Example: with 5 items and item 4 selected, Down gives 5. That is out of
                        // range, so the key is swallowed and the selection stays.
                        int Index = this.ListView.SelectedItems[0].Index;
                        if (keyData == Keys.Up)
                        {
                            Index--;
                        }
                        else
                        {
                            Index++;
                        }
                        if ((Index < 0) || (Index >= this.ListView.Items.Count))
                        {
                            return true;
                        }
                        this.ListView.SelectedIndices.Clear();
                        this.ListView.Items[Index].Selected = true;
                        this.ListView.Items[Index].Focused = true;
                        this.ListView.Items[Index].EnsureVisible();
                    }
                    return true;
                }
                // Reached only for Shift+Tab in the search box, whether typed or produced from
                // Left above. Focus moves backward to the sort-order drop-down button.
                if (this.FindToolStripTextBox.TextBox.ContainsFocus && (keyData == (Keys.LButton | Keys.Back | Keys.Shift)))
                {
                    this.ToolStrip.Focus();
                    this.ToolStripDropDownButtonSortOrder.Select();
                    return true;
                }
            }
            // While the sort-order button is selected, Tab goes back to the search box and
            // Shift+Tab moves on to Cancel.
            if (this.ToolStripDropDownButtonSortOrder.Selected)
            {
                if (keyData == Keys.Tab)
                {
                    // Focus passes through the form and the ToolStrip before the hosted TextBox
                    // gets it, in the same order OnShown uses.
                    this.Focus();
                    this.ToolStrip.Focus();
                    this.FindToolStripTextBox.TextBox.Focus();
                    return true;
                }
                if (keyData == (Keys.LButton | Keys.Back | Keys.Shift))
                {
                    this.ButtonCancel.Focus();
                    return true;
                }
            }
            // From Cancel, Tab, Right and Down all go to the sort-order button. With the branches
            // above, this forms a loop: Shift+Tab runs search box, sort-order button, Cancel, and
            // Tab runs Cancel, sort-order button, search box.
            if (this.ButtonCancel.Focused)
            {
                switch (keyData)
                {
                    case Keys.Tab:
                    case Keys.Right:
                    case Keys.Down:
                        this.ToolStrip.Focus();
                        this.ToolStripDropDownButtonSortOrder.Select();
                        return true;
                }
            }

            // F5 anywhere, or Enter unless Cancel has focus, clicks OK after focusing the form.
            // Enter on Cancel is left to the button. The key is not swallowed: after the click it
            // still goes on to base.ProcessCmdKey.
            if ((keyData == Keys.F5) || ((keyData == Keys.Return) && !this.ButtonCancel.Focused))
            {
                this.Focus();
                this.ButtonOK.PerformClick();
            }

            // Keys not returned above get the default handling of TormetoDialog.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Receives keys that reach dialog-key processing after ProcessCmdKey and the focused
        /// control have passed on them. Shift+Tab on the radio control returns to the search box,
        /// and Ctrl+A on the list selects every row.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this.MultiRadioButton.Focused)
            {
                // Shift+Tab is the LButton | Back | Shift value. Focus goes through the ToolStrip
                // to the hosted TextBox, completing the backward step from the radio control.
                if (keyData == (Keys.LButton | Keys.Back | Keys.Shift))
                {
                    this.ToolStrip.Focus();
                    this.FindToolStripTextBox.TextBox.Focus();
                    return true;
                }
            }
            // Ctrl+A selects all items, but the key is not marked handled and still goes on to
            // base.ProcessDialogKey.
            if (this.ListView.Focused || this.ListView.ContainsFocus)
            {
                //リスト上でCtrl+A
                if (keyData == (Keys.Control | Keys.A))
                {
                    foreach (ListViewItem item in this.ListView.Items)
                    {
                        item.Selected = true;
                    }
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Writes the dialog layout into the roaming user profile of ClientProcess, in a section
        /// named after DialogType. Nothing is written when ClientProcess is null. It saves window
        /// size, sort column position, each column width and IsContainPartly, and then Save writes
        /// the file before the using block disposes the profile.
        /// </summary>
        private void SetProfileSettings()
        {
            //　プロファイルの保存           
            if (null != this.ClientProcess)
            {
                using (ProfileSettings ps = ProfileSettings.CreateRoamingUserProfile(this.ClientProcess))
                {
                    // currentSize is the ControlSizeUnit cell size for this form. Its width is the
                    // divisor that turns column pixels into stored units below.
                    Size currentSize = ControlSizeUnit.CalculateSize(this);

                    string objName = string.Empty;

                    Size formSize = base.Size;
                    // These section names must match those in LoadProfileSettings case by case. If
                    // a name changes in only one switch, saved values are read from a different
                    // section and the defaults come back instead.
                    switch (this.DialogType)
                    {
                        case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                            objName = "MultiSelectRegDialog_Kmk";
                            break;
                        case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                            objName = "MultiSelectRegDialog_Hojo";
                            break;

                        case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo:
                            objName = "MultiSelectRegDialog_HojoByKmk";
                            break;

                        case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                            objName = "MultiSelectRegDialog_Bu";
                            break;

                        case OutputSpecifyDialogTypeEnum.TransferSpecify:
                            objName = "MultiSelectRegDialog_Transfer";
                            break;

                        case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                            objName = "MultiSelectRegDialog_BuGroup";
                            break;

                        case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                            objName = "MultiSelectRegDialog_Rem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                            objName = "MultiSelectRegDialog_Auto";
                            break;

                        case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                            objName = "MultiSelectRegDialog_Reserve";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                            objName = "MultiSelectRegDialog_AllocationPattern";
                            break;

                        case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                            objName = "MultiSelectRefDialog_JournalErrorMessage";
                            break;

                        case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                            objName = "MultiSelectRefDialog_ForeignCurrency";
                            break;

                        case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                            objName = "MultiSelectRefDialog_CashFlowItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                            objName = "MultiSelectRefDialog_FinancingItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                            objName = "MultiSelectRegDialog_AllocationCalculatedItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                            objName = "MultiSelectRegDialog_AllocationBasis";
                            break;
                    }

                    // Stores base.Size, the form's full outer size, under WindowSize.
                    ps.Sections[objName].Entries["WindowSize"].SetSize(formSize);

                    // i becomes the position of the drop-down item whose Tag is the current
                    // SortColumn, compared by reference. If none matches, i ends equal to the
                    // number of drop-down items. LoadProfileSettings reads this back as an index
                    // into the same DropDownItems.
                    int i = 0;
                    foreach (ToolStripMenuItem MenuItem in ToolStripDropDownButtonSortOrder.DropDownItems)
                    {
                        if(MenuItem.Tag == this.SortColumn)
                        {
                            break;
                        }
                        i++;
                    }
                    ps.Sections[objName].Entries["SortColumnIndex"].SetInt(i);

                    // Each column needs a non-null Tag; its text names the column's entry, so two
                    // columns with the same Tag text would share one entry. The width is stored in
                    // tenths of a unit width, truncated. Example: 100 px with a unit width of 12
                    // gives 100 / 12 * 10 = 83.3, saved as 83.
                    foreach (ColumnHeader cl in this.ListView.Columns)
                    {
                        string key = cl.Tag.ToString();
                        float width = ((float)cl.Width / (float)currentSize.Width) * 10;
                        ps.Sections[objName].Entries[key].SetInt((int)width);
                    }

                    // Loading reads this flag from the entry named "IsContainPartly" directly.
                    // KeyIsContainPartly must name that same entry for the setting to come back.
                    ps.Sections[objName].Entries[KeyIsContainPartly].SetBool(this.IsContainPartly);

                    //ファイルへの保存
                    ps.Save();
                }
            }
        }

        /// <summary>
        /// Reads back what SetProfileSettings stored, from the same DialogType section. Nothing
        /// changes when ClientProcess is null. Missing entries fall back to GetDefaultWindowSize,
        /// sort index 0, width -2 and unchecked.
        /// </summary>
        private void LoadProfileSettings()
        {
            //　プロファイルの読み込み
            if (null != this.ClientProcess)
            {
                using (ProfileSettings ps = ProfileSettings.CreateRoamingUserProfile(this.ClientProcess))
                {
                    int intValue = 0;

                    string objName = string.Empty;

                    switch (this.DialogType)
                    {
                        case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                            objName = "MultiSelectRegDialog_Kmk";
                            break;
                        case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                            objName = "MultiSelectRegDialog_Hojo";
                            break;

                        case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo:
                            objName = "MultiSelectRegDialog_HojoByKmk";
                            break;

                        case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                            objName = "MultiSelectRegDialog_Bu";
                            break;

                        case OutputSpecifyDialogTypeEnum.TransferSpecify:
                            objName = "MultiSelectRegDialog_Transfer";
                            break;

                        case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                            objName = "MultiSelectRegDialog_BuGroup";
                            break;

                        case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                            objName = "MultiSelectRegDialog_Rem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                            objName = "MultiSelectRegDialog_Auto";
                            break;

                        case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                            objName = "MultiSelectRegDialog_Reserve";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                            objName = "MultiSelectRegDialog_AllocationPattern";
                            break;

                        case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                            objName = "MultiSelectRefDialog_JournalErrorMessage";
                            break;

                        case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                            objName = "MultiSelectRefDialog_ForeignCurrency";
                            break;

                        case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                            objName = "MultiSelectRefDialog_CashFlowItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                            objName = "MultiSelectRefDialog_FinancingItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                            objName = "MultiSelectRegDialog_AllocationCalculatedItem";
                            break;

                        case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                            objName = "MultiSelectRegDialog_AllocationBasis";
                            break;
                    }

                    // GetDefaultWindowSize is evaluated here, even when a saved size exists.
                    // Because this happens before the column loop below, the default width is
                    // built from the columns' widths as they stand, not from restored ones.
                    base.Size = ps.Sections[objName].Entries["WindowSize"].GetSize(this.GetDefaultWindowSize());

                    // A missing entry gives index 0, the first sort-order item. The Tag of the
                    // indexed drop-down item is cast to ColumnHeader and becomes SortColumn.
                    int columnIndex = ps.Sections[objName].Entries["SortColumnIndex"].GetInt(0);
                    this.SortColumn = (ColumnHeader)this.ToolStripDropDownButtonSortOrder.DropDownItems[columnIndex].Tag;

                    foreach (ColumnHeader cl in this.ListView.Columns)
                    {
                        string key = cl.Tag.ToString();
                        // -2 marks a missing width. ConvertColumnSize passes it through unchanged,
                        // and a ColumnHeader.Width of -2 makes WinForms size the column to its
                        // header text.
                        intValue = ps.Sections[objName].Entries[key].GetInt(-2);

                        cl.Width = this.ConvertColumnSize((float)intValue);
                    }

                    // The check box defaults to unchecked when no value was saved.
                    this.CheckBoxContainPartly.Checked = ps.Sections[objName].Entries["IsContainPartly"].GetBool(false);
                }
            }
        }

        /// <summary>
        /// The width is the summed column widths plus the window chrome outside the list's display
        /// area. The height is 33 unit heights.
        /// </summary>
        private Size GetDefaultWindowSize()
        {
            // ListViewの幅を取得
            int width = 0;
            Size winSize = new Size();
            foreach (ColumnHeader cl in this.ListView.Columns)
            {
                width += cl.Width;
            }
            // Adds the window chrome outside the list's display area to the summed column widths.
            // Example: columns of 100 and 150 px, a form 400 px wide and a display area 380 px
            // wide give 250 + 20 = 270.
            winSize.Width = width + (this.Width - this.ListView.DisplayRectangle.Width);
            // Example: a unit height of 12 gives a default height of 396.
            winSize.Height = ControlSizeUnit.CalculateSize(this).Height * 33;

            return winSize;
        }

        /// <summary>
        /// Turns a stored width in tenths of a unit width back into pixels, rounding up so
        /// truncation on save is largely undone. Example: a stored 83 with a unit width of 12 gives
        /// 99.6, returned as 100, and a stored 125 gives exactly 150.
        /// </summary>
        private int ConvertColumnSize(float columnBaseWidth)
        {
            //幅が存在しない設定の場合
            if (columnBaseWidth < 0)
            {
                // Any negative value, including the -2 default, comes back as -2, so the column is
                // auto-sized instead of scaled.
                return -2;
            }

            Size unitSize = ControlSizeUnit.CalculateSize(this);
            float dwWidth = columnBaseWidth * (float)unitSize.Width / 10f;

            return (int)Math.Ceiling(dwWidth);
        }

        /// <summary>
        /// Fills MultiRadioButton with the selection modes for DialogType, each item carrying its
        /// SelectType in Tag. In every case built here, the first item is CtlAll. After the switch,
        /// items are hidden per SpecifyEnabledList, the item matching SelectedType is selected, and
        /// the search box overlay text is set.
        /// </summary>
        private void InitMultiRadioButton()
        {
            TormetoMultiRadioButton.Item MultiRadioButtonItem = null;

            switch (this.DialogType)
            {
                // Tax-class items come from InitMultiRadioButton_TaxClass. The visibility,
                // selection and overlay steps after the switch still run for them.
                case OutputSpecifyDialogTypeEnum.TaxClassRefDialog:
                    this.InitMultiRadioButton_TaxClass();
                    break;
                case OutputSpecifyDialogTypeEnum.BuOutputSpecify:

                    // Each case clears the list first, so calling this again does not duplicate
                    // items. A DialogType without a case keeps whatever items the control already
                    // holds.
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全部門");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "部門選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "部門グループ選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlGroupSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "指定なし");
                    MultiRadioButtonItem.Tag = SelectType.CtlNone;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;
                // Account lists offer CtlAll, CtlKmkSelect, CtlReserveKmk and CtlNone, in that
                // order.
                case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全科目");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "科目選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlKmkSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "予約科目");
                    MultiRadioButtonItem.Tag = SelectType.CtlReserveKmk;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "指定なし");
                    MultiRadioButtonItem.Tag = SelectType.CtlNone;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    //取得出来ない場合は非有効
                    if (ConditionData.ReserveKmkHojoList == null || ConditionData.ReserveKmkHojoList.Count == 0)
                    {
                        // Index 2 is the CtlReserveKmk item, the third added above. It is disabled
                        // when ConditionData.ReserveKmkHojoList is null or empty, so this index
                        // must follow the Add order.
                        this.MultiRadioButton.SetEnabled(2, false);
                    }
                    #endregion

                    break;
                // This list has no CtlNone item, but offers both CtlKmkSelect and CtlHojoSelect.
                case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全補助");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "科目選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlKmkSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "補助選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlHojoSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "予約科目");
                    MultiRadioButtonItem.Tag = SelectType.CtlReserveKmk;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    //取得出来ない場合は非有効
                    if (ConditionData.ReserveKmkHojoList == null || ConditionData.ReserveKmkHojoList.Count == 0)
                    {
                        // Here CtlReserveKmk is the fourth item, index 3, because CtlHojoSelect is
                        // added before it in this list.
                        this.MultiRadioButton.SetEnabled(3, false);
                    }
                    #endregion

                    break;

                // Only CtlAll and CtlHojoSelect are offered for this type.
                case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全補助");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "補助選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlHojoSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.TransferSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全振込先");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "振込先選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectTransfer;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.BuGroupSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全部門グループ");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "部門グループ選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlGroupSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.RemOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全摘要文");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "摘要文選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectRem;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全自動仕訳");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "自動仕訳選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectAuto;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全予約伝票");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "予約伝票選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectReserve;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全配賦パターン");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "配賦パターン選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectAllocationPattern;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:

                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定(指定なし)

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全伝票エラーメッセージ");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "伝票エラーメッセージ選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectJournalErrorMessage;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                // The foreign-currency, cash-flow and financing lists add CtlNone as a third item.
                // The two allocation lists further down offer only CtlAll and their own select
                // type.
                case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全外貨");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "外貨選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlSelectForeignCurrency;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "指定なし");
                    MultiRadioButtonItem.Tag = SelectType.CtlNone;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全計算項目");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "計算項目選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlCashFlowItemSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "指定なし");
                    MultiRadioButtonItem.Tag = SelectType.CtlNone;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全計算項目");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "計算項目選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlFinancingItemSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "指定なし");
                    MultiRadioButtonItem.Tag = SelectType.CtlNone;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全実績計算項目");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "実績計算項目選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlAllocationCalculatedItemSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;

                case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                    this.MultiRadioButton.ItemList.Clear();

                    #region 選択想定
                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "全部門配賦基準");
                    MultiRadioButtonItem.Tag = SelectType.CtlAll;

                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);

                    MultiRadioButtonItem = new TormetoMultiRadioButton.Item(0, "部門配賦基準選択");
                    MultiRadioButtonItem.Tag = SelectType.CtlAllocationBasisSelect;
                    this.MultiRadioButton.ItemList.Add(MultiRadioButtonItem);
                    #endregion

                    break;
            }


            int enabledCnt = 0;
            // SpecifyEnabledList is applied by position only when its length equals the item
            // count; otherwise every item keeps its current visibility. Example: flags true,
            // false, true for three items hide the second.
            if (this.MultiRadioButton.Count == this.SpecifyEnabledList.Count)
            {
                foreach (bool b in this.SpecifyEnabledList)
                {
                    this.MultiRadioButton.SetVisible(enabledCnt, b);

                    enabledCnt++;
                }
            }

            // 初期状態でどの抽出条件なのか見つける
            int cnt = 0;
            // Selects the first item whose Tag equals SelectedType. The search does not check
            // visibility, and if nothing matches, SelectedIndex is left as it was.
            foreach (TormetoMultiRadioButton.Item item in this.MultiRadioButton.ItemList)
            {
                if (this.SelectedType == (SelectType)item.Tag)
                {
                    this.MultiRadioButton.SelectedIndex = cnt;
                    break;
                }
                cnt++;
            }
            // SortColumn must be set by this point, because its Text goes into the overlay text
            // together with SelectedType.
            this.SetFindTextBoxOverlayText(this.SelectedType, this.SortColumn.Text);
        }
    }
}
