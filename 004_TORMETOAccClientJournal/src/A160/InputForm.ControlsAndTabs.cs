/*
 * Drives the allocation-pattern input form. It builds the command items, menu entries, toolbar
 * buttons and radio-button tags once. It loads a pattern into the header controls and into one tab
 * per key, then writes the edited values back. InitializeFormItemValuesCore loads the local
 * entity, rebuilds the tabs only when their keys change, picks the selected allocation info and
 * fills the panel through SetTabControlValues. RetrieveFormItemValuesCore commits pending grid
 * edits, clears the calculation fields the chosen basis does not use, and copies the result into
 * the caller's pattern. m_BEAllocationPattern, m_AllocationInfoDict,
 * m_SelectedAllocationInfomation and the single PanelTabPage are shared by all of these steps, and
 * the grid helpers steer focus past cells that cannot be used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.Client.Journal.Common.Execution;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Common.InputBase;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A160
{
    public partial class InputForm : EntityInputForm
    {
        /// <summary>
        /// Returns the cell that focus should jump to after focusedCellName, or an empty string
        /// when no jump applies. Only the forward direction (true) is handled, so false always
        /// yields an empty string. For example, leaving KmkCode with a kmk whose HojoCount is 1
        /// gives "RatioKmk". With no kmk, a Manual basis gives "Raito" and any other basis gives an
        /// empty string.
        /// </summary>
        string GetNextFocusCellName(string focusedCellName, bool direction)
        {
            string ret = string.Empty;
            // Every branch reads ids from the destination row that is being typed, so it is
            // fetched once before the branches.
            BEAllocationDestination destination = m_SelectedAllocationInfomation.InputingDestination;

            BEKmk kmk = Controller.Masters.GetKmk(destination.KmkId, true);
            if (direction == true)
            {
                if (focusedCellName == "KmkCode")
                {
                    if (kmk == null)
                    {
                        if (SelectedSource.AllocationBasis == AllocationBasis.Manual)
                        {
                            ret = "Raito";
                        }
                        else
                        {
                            ret = string.Empty;
                        }
                    }
                    else
                    {
                        // HojoCount is tested before CyuCount, so a kmk with both counts equal to
                        // 1 goes straight to "RatioKmk" without the Sho check.
                        if (kmk.HojoCount == 1)
                        {
                            ret = "RatioKmk";
                        }
                        else if (kmk.CyuCount == 1)
                        {
                            BEHojoSimple hojo = Controller.Masters.GetHojo(destination.HojoId);
                            // ShoCode is chosen only when Sho is enabled for the hojo and the hojo
                            // has more than one Sho; otherwise focus goes to the kmk ratio.
                            if (JournalCommonTools.GetShoEnabled(hojo) == true && hojo.ShoCount > 1)
                            {
                                ret = "ShoCode";
                            }
                            else
                            {
                                ret = "RatioKmk";
                            }
                        }
                    }
                }
                else if (focusedCellName == "CyuCode")
                {
                    // If this test fails, ret stays empty and no jump is made from CyuCode.
                    BEHojoSimple hojo = Controller.Masters.GetHojo(destination.HojoId);
                    if (JournalCommonTools.GetShoEnabled(hojo) == true && hojo.ShoCount == 1)
                    {
                        ret = "RatioKmk";
                    }
                }
                else if (focusedCellName == "MgrCode")
                {
                    // This applies only when Bu is managed. A Mgr with exactly one Bu lets focus
                    // skip the Bu cell: RatioBu for a Manual basis, KmkCode otherwise. A null list
                    // or one with several Bu leaves ret empty.
                    if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        List<BEBu> buList = Controller.Masters.GetBuList(destination.MgrId);
                        if (buList != null && buList.Count == 1)
                        {
                            if (SelectedSource.AllocationBasis == AllocationBasis.Manual)
                            {
                                ret = "RatioBu";
                            }
                            else
                            {
                                ret = "KmkCode";
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes to the pending insert row while a row is being inserted; row is ignored in that
        /// case because the insert row is not yet one of the data rows.
        /// </summary>
        void SetCellValue(int row, string cellName, object value)
        {
            if (Table.IsInsertingRow == true)
            {
                Table.SetInsertCellValue(cellName, value);
            }
            else
            {
                Table.SetCellValue(row, cellName, value);
            }
        }

        // SetCellFocus():ビジネス上使用不可能～使用可能なセルにフォーカスを移す
        void SetCellFocus(int row, string cellName)
        {
            // Cell enabled flags are refreshed for this row first, so the Enabled test below
            // reflects the row's current business state.
            ControlCellsEnabled(row);
            TormetoCell cell = Table.BodyColumns.GetCell(cellName);
            // A missing or disabled cell cannot take focus, so focus falls back to
            // PreviousInputCell instead.
            if (cell == null || cell.Enabled == false)
            {
                if (Table.InputRow < 0)
                {
                    // PreviousInputCell()の内部で使用不可能セルの場合も入力行を決めるので
                    // 入力中でない場合は再開されたときに最初に選ばれた行にフォーカスされるように
                    //指定された行にフォーカス
                    string firstCellName = string.Empty;
                    // The search stops at the first enabled cell of the first column that has one.
                    foreach (TormetoColumn column in Table.BodyColumns)
                    {
                        // The break here leaves only the inner loop; the check after it stops the
                        // outer loop once a name is found.
                        foreach (TormetoCell currentCell in column.Cells)
                        {
                            //指定は行なので、普通は１行目で見つかる
                            if (currentCell.Enabled == true)
                            {
                                firstCellName = currentCell.Name;
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(firstCellName) == false)
                        {
                            break;
                        }
                    }
                    // Pre-focusing happens only for a row in 0..DataRowCount-1 and only when some
                    // enabled cell exists; otherwise PreviousInputCell alone decides.
                    if (string.IsNullOrEmpty(firstCellName) == false
                        && 0 <= row && row < Table.DataRowCount)
                    {
                        Table.SetCellFocus(row, firstCellName);
                    }
                }
                // Runs whether or not a pre-focus was set, so it always makes the final focus
                // choice for a disabled cell.
                Table.PreviousInputCell(cellName);
            }
            else
            {
                Table.SetCellFocus(row, cellName);
            }
        }

        /// <summary>
        /// Maps a table row to the kmk id of its destination, which relies on
        /// SelectedDestinationInfoKmkList being indexed like the table rows. An out-of-range row
        /// gives -1; with 3 rows, index 3 or -1 both return -1.
        /// </summary>
        int GetKmkId(int rowIndex)
        {
            if (rowIndex < 0 || Table.DataRowCount <= rowIndex)
            {
                return -1;
            }
            return m_SelectedAllocationInfomation.SelectedDestinationInfoKmkList[rowIndex].AllocationDestination.KmkId;
        }

        #region 入力前処理
        void InitializeControls()
        {
            this.Table.ContextMenuStrip = this.ContextMenuStripInput;

            #region コマンドアイテム
            // The six command items are created and registered with CommandManager before they are
            // bound to context menu, main menu and toolbar items, so each bound item follows its
            // command's state.
            this.m_CommandItemSelectAll = new TormetoCommandItem();
            this.m_CommandItemLineCopy = new TormetoCommandItem();
            this.m_CommandItemLineInsert = new TormetoCommandItem();
            this.m_CommandItemLineDelete = new TormetoCommandItem();
            this.m_CommandItemAllocationBatchSetting = new TormetoCommandItem();
            this.m_CommandItemAllocationPatternCopy = new TormetoCommandItem();

            this.CommandManager.CommandItems.Add(this.m_CommandItemSelectAll);
            this.CommandManager.CommandItems.Add(this.m_CommandItemLineCopy);
            this.CommandManager.CommandItems.Add(this.m_CommandItemLineInsert);
            this.CommandManager.CommandItems.Add(this.m_CommandItemLineDelete);
            this.CommandManager.CommandItems.Add(this.m_CommandItemAllocationBatchSetting);
            this.CommandManager.CommandItems.Add(this.m_CommandItemAllocationPatternCopy);

            this.CommandManager.SetCommandItem(this.ContextMenuItemSelectAll, this.m_CommandItemSelectAll);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineCopy, this.m_CommandItemLineCopy);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineInsert, this.m_CommandItemLineInsert);
            this.CommandManager.SetCommandItem(this.ContextMenuItemLineDel, this.m_CommandItemLineDelete);
            // The undo command is found by its name "InputUndo"; if no such command exists, the
            // context menu undo item is left unbound.
            TormetoCommandItem undoCommandItem = this.CommandManager.CommandItems.Find(
                            delegate(TormetoCommandItem target)
                            {
                                return (target.CommandName == "InputUndo");
                            }
                            );
            if (undoCommandItem != null)
            {
                this.CommandManager.SetCommandItem(this.ContextMenuItemBefore, undoCommandItem);
            }
            #endregion

            #region ステータスバー
            // The label starts with the data row count followed by "件".
            this.m_SelectedRowIndexLabel = new ToolStripStatusLabel(this.Table.DataRowCount.ToString() + "件");
            this.m_SelectedRowIndexLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.m_SelectedRowIndexLabel.BorderStyle = Border3DStyle.SunkenOuter;
            this.StatusBar.Items.Add(this.m_SelectedRowIndexLabel);
            ((ToolStripStatusLabel)StatusBar.Items[0]).Spring = true;
            ((ToolStripStatusLabel)StatusBar.Items[0]).TextAlign = ContentAlignment.MiddleLeft;
            #endregion

            int index = 0;
            ToolStripMenuItem menuItem = null;
            ToolStripSeparator separator = null;
            ToolStripMenuItem parentmenuItem = null;

            // Paired with ResumeLayout and PerformLayout below, so the many inserts cause a single
            // relayout.
            this.MainMenu.SuspendLayout();

            #region メインメニュー
            // Top-level menus are found by their caption text, so a changed caption means the
            // entry is not added. The foreach casts every top-level item to ToolStripMenuItem, so
            // the main menu may hold only that item type.
            foreach (ToolStripMenuItem menu in this.MainMenu.Items)
            {
                if (menu.Text == "ファイル(&F)")
                {
                    parentmenuItem = menu;
                    break;
                }
            }
            if (parentmenuItem != null)
            {
                // If FileItemSave is not in this menu, IndexOf returns -1 and the new entry goes
                // in at position 0.
                index = parentmenuItem.DropDownItems.IndexOf(this.FileItemSave) + 1;
                menuItem = new ToolStripMenuItem("新しい配賦パターンとして登録(&A)...");
                menuItem.Enabled = false;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemAllocationPatternCopy);
            }

            //貼り付けメニューを検索
            foreach (ToolStripMenuItem menu in this.MainMenu.Items)
            {
                // parentmenuItem is not reset before this search, so without an Edit menu the
                // entries below go into the menu found earlier. If no paste item is found, index
                // keeps its earlier value.
                if (menu.Text == "編集(&E)")
                {
                    parentmenuItem = menu;
                    for (int i = 0; i < menu.DropDownItems.Count; i++)
                    {
                        if (menu.DropDownItems[i].Text == "貼り付け(&P)")
                        {
                            index = i + 1;
                            break;
                        }
                    }
                    break;
                }
            }
            if (parentmenuItem != null)
            {
                // All three items are inserted at the same index, so each later insert lands above
                // the earlier one. The result after paste is a separator, then line copy, then
                // select all.
                menuItem = new ToolStripMenuItem("すべて選択(&A)");
                menuItem.ShortcutKeys = Keys.A | Keys.Control;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemSelectAll);

                menuItem = new ToolStripMenuItem("行コピー(&G)");
                menuItem.ShortcutKeys = Keys.G | Keys.Control;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemLineCopy);

                separator = new ToolStripSeparator();
                parentmenuItem.DropDownItems.Insert(index, separator);
                // Moves index to just after the next-move item; if none is found, index stays at
                // the paste position.
                for (int i = 0; i < parentmenuItem.DropDownItems.Count; i++)
                {
                    if (parentmenuItem.DropDownItems[i].Text == "次移動(&F)")
                    {
                        index = i + 1;
                        break;
                    }
                }
                // The same reverse insertion gives this order: separator, batch setting,
                // separator, line insert, line delete.
                menuItem = new ToolStripMenuItem("行削除(&D)");
                menuItem.Enabled = false;
                menuItem.ShortcutKeys = Keys.D | Keys.Control;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemLineDelete);

                menuItem = new ToolStripMenuItem("行挿入(&I)");
                menuItem.Enabled = false;
                menuItem.ShortcutKeys = Keys.I | Keys.Control;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemLineInsert);

                separator = new ToolStripSeparator();
                parentmenuItem.DropDownItems.Insert(index, separator);

                menuItem = new ToolStripMenuItem("配賦内容の一括設定(&L)...");
                menuItem.Enabled = false;
                parentmenuItem.DropDownItems.Insert(index, menuItem);
                this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemAllocationBatchSetting);

                separator = new ToolStripSeparator();
                parentmenuItem.DropDownItems.Insert(index, separator);
            }

            //設定
            foreach (ToolStripMenuItem menu in this.MainMenu.Items)
            {
                // index 0 puts the settings entries at the top of the menu: input settings first,
                // then the separator.
                if (menu.Text == "設定(&S)")
                {
                    parentmenuItem = menu;
                    index = 0;
                    break;
                }
            }
            if (parentmenuItem != null)
            {
                separator = new ToolStripSeparator();
                parentmenuItem.DropDownItems.Insert(index, separator);

                menuItem = new ToolStripMenuItem("入力機能の設定(&N)...");
                menuItem.Click += new EventHandler(this.InputSetting_Click);
                parentmenuItem.DropDownItems.Insert(index, menuItem);
            }
            #endregion

            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();

            this.ToolBar.SuspendLayout();

            #region ツールバー
            // The toolbar inserts also use one index, which gives separator, insert, then delete
            // after ToolItemNext; an absent ToolItemNext gives index 0.
            index = this.ToolBar.Items.IndexOf(this.ToolItemNext) + 1;

            ToolStripButton deleteButton = new ToolStripButton("行削除");
            deleteButton.Enabled = false;
            deleteButton.TextImageRelation = TextImageRelation.ImageAboveText;
            deleteButton.Image = Properties.Resources.Edit_行削除;
            deleteButton.ImageScaling = ToolStripItemImageScaling.None;
            deleteButton.ImageTransparentColor = Color.Magenta;
            this.ToolBar.Items.Insert(index, deleteButton);
            this.CommandManager.SetCommandItem(deleteButton, this.m_CommandItemLineDelete);

            ToolStripButton insertButton = new ToolStripButton("行挿入");
            insertButton.Enabled = false;
            insertButton.TextImageRelation = TextImageRelation.ImageAboveText;
            insertButton.Image = Properties.Resources.Edit_行挿入;
            insertButton.ImageScaling = ToolStripItemImageScaling.None;
            insertButton.ImageTransparentColor = Color.Magenta;
            this.ToolBar.Items.Insert(index, insertButton);
            this.CommandManager.SetCommandItem(insertButton, this.m_CommandItemLineInsert);

            separator = new ToolStripSeparator();
            this.ToolBar.Items.Insert(index, separator);
            #endregion

            this.StatusBar.SizingGrip = true;
            // The tags map radio positions to enum values, so SelectedValue assignments elsewhere
            // in this form select by enum value rather than by position.
            this.MultiRadioButtonAllocationMode.ItemList[0].Tag = UseAllocationBasis.Use;
            this.MultiRadioButtonAllocationMode.ItemList[1].Tag = UseAllocationBasis.NotUse;

            this.MultiRadioButtonAllocationBasis.RadioButtons[0].AutoEllipsis = true;
            this.MultiRadioButtonAllocationBasis.RadioButtons[1].AutoEllipsis = true;

            this.MultiRadioButtonAllocationBasis.ItemList[0].Tag = AllocationBasis.Manual;
            this.MultiRadioButtonAllocationBasis.ItemList[1].Tag = AllocationBasis.Kmk;
            this.MultiRadioButtonPriorKmk.ItemList[0].Tag = PriorKmk.AllocationBasis;
            this.MultiRadioButtonPriorKmk.ItemList[1].Tag = PriorKmk.BaseKmk;

            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
        }

        /// <summary>
        /// isUpdate picks between updating and replacing the local entity. It also sets sorting:
        /// destinations are sorted only on a fresh load (!isUpdate).
        /// </summary>
        public void InitializeFormItemValuesCore(
            BEAllocationPattern pattern, bool isUpdate)
        {
            try
            {
                // The flag stays true for the whole load, and the finally block clears it even if
                // a step throws.
                this.m_IsInitializing = true;
                // Focus is saved before the controls are refilled and restored in finally.
                this.m_FocusInfo = BackupLastFocus();

                if (isUpdate)
                {
                    UpdateLocalEntity(pattern, true);
                }
                else
                {
                    InitializeLocalEntity(pattern);
                }

                InputForm.UseAllocationBasis useAllocationBasis
                    = m_BEAllocationPattern.UseAllocationBasisMode
                    ? InputForm.UseAllocationBasis.Use
                    : InputForm.UseAllocationBasis.NotUse;
                this.MultiRadioButtonAllocationMode.SelectedValue = useAllocationBasis;

                // The code goes to CodeSetMasterList when launched by the client and to the text
                // box otherwise; RetrieveFormItemValuesCore reads back from the same control.
                if (Controller.IsLaunchedByClient)
                {
                    this.CodeSetMasterList.CodeText = this.m_BEAllocationPattern.Code;
                }
                else
                {
                    this.LabeledTextBoxCode.Text = this.m_BEAllocationPattern.Code;
                }
                this.LabeledTextBoxName.Text = this.m_BEAllocationPattern.Name;
                this.LabeledTextBoxKana.Text = this.m_BEAllocationPattern.Kana;

                // The dictionary keys drive both the base kmk selection and the tab list, in the
                // dictionary's enumeration order.
                List<KmkHojoShoUniqueKey> uniqueKeyList
                    = this.m_AllocationInfoDict.Keys.ToList();
                AllocationBaseKmkSetting.SetSelectedData(uniqueKeyList);
                AllocationBaseKmkSetting.SelectedDataList.Clear();
                AllocationBaseKmkSetting.SelectedDataList.AddRange(uniqueKeyList);

                // The name width is whatever is left beside the button: for example, a
                // MaxTextLength of 40 and a ButtonTextLength of 6 give 34.
                AllocationBaseKmkSetting.NameTextLength
                    = MultiRadioButtonAllocationMode.MaxTextLength - AllocationBaseKmkSetting.ButtonTextLength;

                AllocationBaseKmkSetting.Initialize(Controller.ClientInfo,
                                 Controller.Masters.GetFilteredKmkList(),
                                 Controller.HojoList,
                                 Controller.KmkAttributeGroupList,
                                 Controller.Comp,
                                 Controller.Masters,
                                 Controller.TaxClassList);
                this.MultiRadioButtonPriorKmk.SelectedValue = this.m_BEAllocationPattern.PriorKmk;

                // Runs after PriorKmk is assigned, so its enabled state is based on the loaded
                // value.
                ChangeMultiRadioButtonPrioKmkEnabled();

                // Tabs are rebuilt before the selected allocation info is looked up and before
                // SetTabControlValues fills the panel.
                InitializeTabControl(uniqueKeyList);

                m_SelectedAllocationInfomation = GetSelectedAllocationInfo(this.SelectedKmkHojoShoUniqueKey);

                SetTabControlValues(!isUpdate);
                this.m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();
            }
            finally
            {
                // With a window handle, the focus restore is posted through BeginInvoke, so it
                // runs after the current message finishes. Without a handle it runs at once. The
                // async result is kept in m_AsyncResultFocus.
                if (this.IsHandleCreated)
                {
                    this.m_AsyncResultFocus =
                        this.BeginInvoke(new Action<bool>(RestoreLastFocus),
                                    new object[] { false });
                }
                else
                {
                    RestoreLastFocus(false);
                }

                this.m_IsInitializing = false;
            }
        }

        /// <summary>
        /// Values are first written into m_BEAllocationPattern; the caller's pattern receives them
        /// only through the final CopyTo.
        /// </summary>
        public void RetrieveFormItemValuesCore(BEAllocationPattern pattern, bool confirm)
        {
            this.m_BEAllocationPattern.Code
                = Controller.IsLaunchedByClient
                ? this.CodeSetMasterList.CodeText
                : this.LabeledTextBoxCode.Text;
            this.m_BEAllocationPattern.Name = LabeledTextBoxName.Text;
            this.m_BEAllocationPattern.Kana = LabeledTextBoxKana.Text;
            this.m_BEAllocationPattern.UseAllocationBasisMode = IsUseAllocationBasis;
            this.m_BEAllocationPattern.PriorKmk = SelectedPriorKmk;

            // confirm is passed on, so the per-basis field clearing and sorting happen only on
            // confirmation.
            RetrieveTabControlValues(confirm);

            this.m_BEAllocationPattern.CopyTo(pattern);
        }

        /// <summary>
        /// A null or empty key set gives one untitled tab, whose Tag is the key created from null,
        /// and a cleared panel.
        /// </summary>
        void InitializeTabControl(IEnumerable<KmkHojoShoUniqueKey> kmkHojoShoUniqueKeys)
        {
            if (kmkHojoShoUniqueKeys == null
                || kmkHojoShoUniqueKeys.Count() == 0)
            {
                //科目指定なし
                this.TabControl.TabPages.Clear();
                TabPage tabPage
                    = new TabPage()
                    {
                        Tag = Controller.CreateKmkHojoShoUniqueKey(null),
                    };
                this.TabControl.TabPages.Add(tabPage);
                // PanelTabPage is a single panel that is moved into whichever tab is shown, not
                // one panel per tab.
                tabPage.Controls.Add(this.PanelTabPage);

                ClearTabControl();
                return;
            }

            // Tabs are left in place when they already match the keys one for one, which keeps the
            // current tab selection.
            if (!RequireInitializeTabControl(kmkHojoShoUniqueKeys, this.TabControl.TabPages))
            {
                //初期化不要
                return;
            }

            this.TabControl.TabPages.Clear();
            List<TabPage> tabPages = new List<TabPage>();
            foreach (KmkHojoShoUniqueKey key in kmkHojoShoUniqueKeys)
            {
                string labelText = Controller.Masters.CreateConcatenateCodeText
                                    (key.KmkId, key.HojoId, key.ShoId, key.TaxClassId, true);
                // Keys with an empty label get no tab, so the tab count can fall below the key
                // count, which makes the next RequireInitializeTabControl call rebuild.
                if (string.IsNullOrEmpty(labelText) == false)
                {
                    TabPage tabPage
                        = new TabPage()
                        {
                            Text = labelText,
                            Tag = key,
                        };
                    tabPages.Add(tabPage);
                }
            }
            this.TabControl.TabPages.AddRange(tabPages.ToArray());
            this.TabControl.SelectedTab.Controls.Add(this.PanelTabPage);
        }

        /// <summary>
        /// Returns true when the counts differ or when any tab's Tag differs from the key at the
        /// same position; order matters, so keys [A,B] against tabs [B,A] give true. Any stops at
        /// the first mismatch; the captured index moves forward with each key it checks.
        /// </summary>
        private bool RequireInitializeTabControl(
            IEnumerable<KmkHojoShoUniqueKey> kmkHojoShoUniqueKeys,
            TabControl.TabPageCollection tabPageCollection)
        {
            if (kmkHojoShoUniqueKeys.Count() != tabPageCollection.Count)
            {
                return true;
            }
            int index = 0;
            return kmkHojoShoUniqueKeys.Any((key) => { return !tabPageCollection[index++].Tag.Equals(key); });
        }

        /// <summary>
        /// 科目、補助科目、諸口科目、消費税のラベル表示用テキストを作成する
        /// </summary>
        /// <typeparam name="T">科目、補助科目、諸口科目、消費税のエンティティ</typeparam>
        /// <param name="entity">科目、補助科目、諸口科目、消費税のエンティティ</param>
        /// <param name="maxKmkCodeLength">科目コードの最大長</param>
        /// <returns>表示テキスト</returns>
        string CreateLabelText<T>(T entity, int maxKmkCodeLength) where T : IMasterCodeAndName
        {
            if (entity == null)
            {
                return string.Empty;
            }
            // Padding the code to the widest kmk code length lines the names up across the kmk,
            // hojo and sho lines of the label.
            string code = StringTool.PadRightSpace(entity.Code, maxKmkCodeLength);
            string labelText = string.Format("{0} {1}", code, entity.Name);
            return labelText;
        }

        /// <summary>
        /// Without a selected source nothing is written, including the confirm-time clearing.
        /// </summary>
        void RetrieveTabControlValues(bool confirm)
        {
            if (SelectedSource == null)
            {
                return;
            }

            //入力値をモデルに反映(入力セルの編集中ならコミットする)
            if (Table.ContainsFocus)
            {
                // A cell being edited is validated first, so its value reaches the row before the
                // row is committed.
                Table.ValidateInputCellValue();
                if (this.Table.IsInsertingRow)
                {
                    // A new row is committed only when ValidateInputingDestination returns an
                    // empty message; otherwise it is rolled back and its values are dropped.
                    if (string.IsNullOrEmpty(ValidateInputingDestination(false)))
                    {
                        Table.CommitInsertRow();
                    }
                    else
                    {
                        Table.RollbackInsertRow();
                    }
                }
                else
                {
                    this.m_SelectedAllocationInfomation?.CommitInputedDestination(false);
                }
            }

            // On confirm, each allocation info is committed and then the fields its basis does not
            // use are cleared. Manual clears the calc ids and the calculation code, the Kmk
            // variants clear only the calculation code, and the Calculation variants clear only
            // the calc ids. Other basis values are left unchanged.
            if (confirm)
            {
                foreach (AllocationInfomation info in m_AllocationInfoDict.Values)
                {
                    info.CommitSelectedInfo();

                    BEAllocationSource allocationSource = info.SelectedSourceInfomation.AllocationSource;
                    switch (allocationSource.AllocationBasis)
                    {
                        case AllocationBasis.Manual:
                            allocationSource.CalcKmkId = 0;
                            allocationSource.CalcHojoId = 0;
                            allocationSource.CalcShoId = 0;
                            allocationSource.CalculationCode = string.Empty;
                            break;

                        case AllocationBasis.Kmk:
                        case AllocationBasis.KmkOccurred:
                        case AllocationBasis.KmkMoney:
                        case AllocationBasis.KmkOccurredMoney:
                            allocationSource.CalculationCode = string.Empty;
                            break;

                        //科目集計か補助集計
                        case AllocationBasis.CalculationKmk:
                        case AllocationBasis.CalculationKmkOccurred:
                        case AllocationBasis.CalculationKmkMoney:
                        case AllocationBasis.CalculationKmkOccurredMoney:
                            allocationSource.CalcKmkId = 0;
                            allocationSource.CalcHojoId = 0;
                            allocationSource.CalcShoId = 0;
                            break;
                    }
                }

                // The destination lists are sorted after the clearing, and only on confirm.
                Controller.SortRetrievedDestinationList(m_BEAllocationPattern.AllocationSourceList);
            }


            //集計対象元タブからモデルに反映
            SelectedSource.AllocationBasisId = GetTargetId<BEAllocationBasis>(this.SelectedAllocationBasis);
            SelectedSource.Summary = this.CodeSetRem.EditText;
            SelectedSource.MgrId = GetTargetId<BEMgr>(LabeledCodeSettingAllocationSourceBu.SelectedMgr);

            // 集計部門｜マルチ部門モードでなければ表示中で無くても値を反映
            if (IsShowBu)
            {
                SelectedSource.BuId = GetTargetId<BEBu>(this.LabeledCodeSettingAllocationSourceBu.SelectedBu);
            }
            else
            {
                // When Bu is hidden, the Mgr's common Bu is stored instead of the control's value.
                BEBu commonbu = Controller.Masters.GetCommonBu(SelectedSource.MgrId, false);
                SelectedSource.BuId = GetTargetId<BEBu>(commonbu);
            }

            SelectedSource.BaseKmkId = GetTargetId<BEKmk>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedKmk);
            SelectedSource.BaseHojoId = GetTargetId<BEHojoSimple>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedHojoSimple);
            SelectedSource.BaseShoId = GetTargetId<BEHojoSimple>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedShoSimple);
        }

        /// <summary>
        /// Fills the shared panel and the grid from SelectedSource inside SettingTabControlScope.
        /// With a null source only the grid, totals, control states and layout are refreshed.
        /// </summary>
        private void SetTabControlValues(bool isSort)
        {
            SettingTabControlScope(
                delegate()
                {
                    //集計対象元タブ
                    if (this.SelectedSource != null)
                    {
                        // The label has a kmk line, plus hojo and sho lines only when the kmk
                        // exists. With no kmk it is just an empty line.
                        StringBuilder labelTextBuilder = new StringBuilder();
                        //科目コード列の最大幅
                        int maxKmkCodeLength = ColumnWidthDefine.GetMaxAllocationKmkCodeLength(Controller.Comp);

                        //科目は常に出力
                        BEKmk sKmk = Controller.Masters.GetKmk(this.SelectedSource.KmkId, false);
                        string kmkLabelText = CreateLabelText(sKmk, maxKmkCodeLength);
                        labelTextBuilder.AppendLine(kmkLabelText);

                        if (sKmk != null)
                        {
                            // 補助と消費税は科目が有効なら入力可
                            // 補助
                            BEHojoSimple hojo = Controller.Masters.GetHojo(SelectedSource.HojoId);
                            string hojoLabelText = CreateLabelText(hojo, maxKmkCodeLength);
                            labelTextBuilder.AppendLine(hojoLabelText);
                            // 消費税
                            BEHojoSimple sho = Controller.Masters.GetHojo(SelectedSource.ShoId);
                            string shoLabelText = CreateLabelText(sho, maxKmkCodeLength);
                            labelTextBuilder.Append(shoLabelText);
                        }

                        this.LabeledTextBoxAllocationSourceKmk.Text
                                = labelTextBuilder.ToString();

                        this.CodeSetRem.EditText = SelectedSource.Summary;

                        SetLabeledCodeSettingMgrAndBu(
                                SelectedSource.MgrId,
                                SelectedSource.BuId,
                                this.LabeledCodeSettingAllocationSourceBu);

                        BEKmk destinationKmk
                                = Controller.Masters.GetKmk(
                                    SelectedSource.BaseKmkId, false);
                        SetLabeledCodeSettingKmkAndHojoAndCyuAndSho(
                                destinationKmk,
                                SelectedSource.BaseHojoId,
                                SelectedSource.BaseHojoId,
                                SelectedSource.BaseShoId,
                                this.LabeledCodeSettingAllocationDestinationKmk);

                        CodeSetAllocationBasis.SetSelectedData(SelectedSource.AllocationBasisId, false);

                        // The radio shows only two states: Manual, or Kmk for every other basis.
                        // The result setting is enabled only in the non-Manual case.
                        if (SelectedSource.AllocationBasis == AllocationBasis.Manual)
                        {
                            this.MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;
                            this.AllocationResultSetting.Enabled = false;
                        }
                        else
                        {
                            this.MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Kmk;
                            this.AllocationResultSetting.Enabled = true;
                        }

                        // 配賦結果の初期化
                        InitializeResultKmk(SelectedSource);

                        // Sorting here reorders the destination list before the row count and grid
                        // are rebuilt from it.
                        if (isSort)
                        {
                            m_SelectedAllocationInfomation.SortAllocationDestinationList(
                                Controller.Masters , Controller.ClientInfo.Collation );
                        }
                    }

                    // The row count is set before the cells are cleared and InitializeTable runs,
                    // so the grid is rebuilt at the new size.
                    this.Table.DataRowCount = GetTableDataRowCount();
                    this.Table.ClearCellValues(false);
                    InitializeTable();

                    // The shared panel is moved into the currently selected tab.
                    this.TabControl.SelectedTab.Controls.Add(this.PanelTabPage);

                    UpdateTotal();

                    //入力機能制御
                    ChangeControlState(false);

                    UpdateTabPabeLayout();
                });
        }

        /// <summary>
        /// Resets the panel to an empty state inside the same scope; it does nothing when no
        /// pattern is loaded.
        /// </summary>
        void ClearTabControl()
        {
            SettingTabControlScope(
                delegate()
                {
                    //集計対象元タブ
                    if (this.m_BEAllocationPattern == null)
                    {
                        return;
                    }
                    CodeSetAllocationBasis.SetSelectedData(0, false);
                    AllocationResultSetting.NameText = string.Empty;
                    MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;

                    this.CodeSetRem.CodeText = string.Empty;
                    this.CodeSetRem.EditText = string.Empty;                   

                    // The Mgr/Bu and kmk controls are reset only when they have a binding entity.
                    if (LabeledCodeSettingAllocationSourceBu.BindingEntity != null)
                    {
                        SetLabeledCodeSettingMgrAndBu(0, 0, this.LabeledCodeSettingAllocationSourceBu);
                    }
                    if (LabeledCodeSettingAllocationDestinationKmk.BindingEntity != null)
                    {
                        SetLabeledCodeSettingKmkAndHojoAndCyuAndSho(
                                            null, 0, 0, 0,
                                            LabeledCodeSettingAllocationDestinationKmk);
                    }

                    // Clearing the row count empties the grid along with the panel fields.
                    Table.DataRowCount = 0;
                    Table.ClearCellValues(false);
                });
        }

        #endregion
    }
}
