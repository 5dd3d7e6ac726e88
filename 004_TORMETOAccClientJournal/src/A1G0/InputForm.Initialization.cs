/*
 * Builds this form's context menus and its extra main-menu, toolbar and function-bar entries, and
 * binds each one to a command item registered with CommandManager, so one command item drives
 * every control bound to it. InitializeControls is the entry point. It creates the command items,
 * then the context menus, binds them, and only then calls the menu, toolbar and function-bar
 * builders, which reference those items. InitializeEntities and InitializeResultKmk fill the
 * reference dialogs and the result-setting label from m_BEAllocationBasis.
 * RetrieveFormItemValuesCore and UpdateLocalEntity move that same entity's values out of the form
 * and back into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
	public partial class InputForm : EntityInputForm
	{
		/// <summary>
		/// Enables the switch command when TableKmk has focus. It also enables it when TableBu has
		/// focus with exactly one row selected whose mgr id is nonzero, and, only when
		/// Controller.IsBuManage is true, whose bu id is also nonzero. For example, with TableBu
		/// focused and two rows selected, Height is 2, so the item is disabled whatever the ids
		/// are.
		/// </summary>
		private void UpdateTableFocusChange(TormetoCommandItem item)
		{
			item.Enabled = (TableKmk.ContainsFocus || (TableBu.ContainsFocus && TableBu.SelectedArea.Height == 1 && m_AllocationBasisManager.GetMgrId(TableBu.SelectedArea.Y) != 0 && ((!Controller.IsBuManage) || (m_AllocationBasisManager.GetBuId(TableBu.SelectedArea.Y) != 0))));
		}

		/// <summary>
		/// Only ever sets Enabled to true. When the condition fails, the item keeps whatever state
		/// it already had.
		/// </summary>
		private void UpdateRef(TormetoCommandItem item)
		{
			if (Controller.IsLaunchedByClient && CodeSetMasterList.Focused)
			{
				item.Enabled = true;
			}
		}

		private void InitializeControls()
		{
			// Must run first, because it creates the context menu strips and items that the
			// assignments and SetCommandItem calls below refer to.
			InitializeContextMenu();
			TableBu.ContextMenuStrip = m_ContextMenuStripInputMgrBu;
			TableKmk.ContextMenuStrip = m_ContextMenuStripInputKmk;
			m_CommandItemSelectAll = new TormetoCommandItem();
			m_CommandItemLineCopy = new TormetoCommandItem();
			m_CommandItemLineInsert = new TormetoCommandItem();
			m_CommandItemLineDelete = new TormetoCommandItem();
			m_CommandItemSelectAllKmk = new TormetoCommandItem();
			m_CommandItemLineCopyKmk = new TormetoCommandItem();
			m_CommandItemLineInsertKmk = new TormetoCommandItem();
			m_CommandItemLineDeleteKmk = new TormetoCommandItem();
			m_CommandItemAllocationBatchSetting = new TormetoCommandItem();
			m_CommandItemSettingKmkBatchCopy = new TormetoCommandItem();
			m_CommandItemAllocationBasisCopy = new TormetoCommandItem();
			m_CommandItemTableFocusChange = new TormetoCommandItem();
			// Registers every command item with CommandManager. Menu, toolbar and function-bar
			// entries bound later share these same instances, so enabling one item updates all of
			// its controls together.
			CommandManager.CommandItems.Add(m_CommandItemSelectAll);
			CommandManager.CommandItems.Add(m_CommandItemLineCopy);
			CommandManager.CommandItems.Add(m_CommandItemLineInsert);
			CommandManager.CommandItems.Add(m_CommandItemLineDelete);
			CommandManager.CommandItems.Add(m_CommandItemSelectAllKmk);
			CommandManager.CommandItems.Add(m_CommandItemLineCopyKmk);
			CommandManager.CommandItems.Add(m_CommandItemLineInsertKmk);
			CommandManager.CommandItems.Add(m_CommandItemLineDeleteKmk);
			CommandManager.CommandItems.Add(m_CommandItemAllocationBatchSetting);
			CommandManager.CommandItems.Add(m_CommandItemSettingKmkBatchCopy);
			CommandManager.CommandItems.Add(m_CommandItemAllocationBasisCopy);
			CommandManager.CommandItems.Add(m_CommandItemTableFocusChange);
			// The four TableBu menu items and the four TableKmk menu items get separate command
			// items, so the two tables' commands can be enabled independently.
			CommandManager.SetCommandItem(m_ContextMenuItemSelectAllMgrBu, m_CommandItemSelectAll);
			CommandManager.SetCommandItem(m_ContextMenuItemLineCopyMgrBu, m_CommandItemLineCopy);
			CommandManager.SetCommandItem(m_ContextMenuItemLineInsertMgrBu, m_CommandItemLineInsert);
			CommandManager.SetCommandItem(m_ContextMenuItemLineDelMgrBu, m_CommandItemLineDelete);
			CommandManager.SetCommandItem(m_ContextMenuItemSelectAllKmk, m_CommandItemSelectAllKmk);
			CommandManager.SetCommandItem(m_ContextMenuItemLineCopyKmk, m_CommandItemLineCopyKmk);
			CommandManager.SetCommandItem(m_ContextMenuItemLineInsertKmk, m_CommandItemLineInsertKmk);
			CommandManager.SetCommandItem(m_ContextMenuItemLineDelKmk, m_CommandItemLineDeleteKmk);
			// Looks up a command named "InputUndo" that was registered elsewhere. If none exists,
			// both "入力前に戻る" items stay bound to null, as InitializeContextMenu left them.
			TormetoCommandItem tormetoCommandItem = CommandManager.CommandItems.Find((TormetoCommandItem target) => target.CommandName == "InputUndo");
			if (tormetoCommandItem != null)
			{
				CommandManager.SetCommandItem(m_ContextMenuItemBeforeMgrBu, tormetoCommandItem);
				CommandManager.SetCommandItem(m_ContextMenuItemBeforeKmk, tormetoCommandItem);
			}
			// From here on, command execution and UI-state refreshes for all the items above are
			// routed to this form's handlers.
			CommandManager.Command += CommandManager_Command;
			CommandManager.UpdateCommandUI += CommandManager_UpdateCommandUI;
			// The initial text is the TableBu data row count followed by 件; for example, 12 rows
			// gives "12件".
			m_SelectedRowIndexLabel = new ToolStripStatusLabel(TableBu.DataRowCount + "件");
			m_SelectedRowIndexLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
			m_SelectedRowIndexLabel.BorderStyle = Border3DStyle.SunkenOuter;
			// After the label is appended, the first status item is set to Spring, so it takes up
			// the spare width and pushes the new count label to the right edge.
			StatusBar.Items.Add(m_SelectedRowIndexLabel);
			((ToolStripStatusLabel)StatusBar.Items[0]).Spring = true;
			((ToolStripStatusLabel)StatusBar.Items[0]).TextAlign = ContentAlignment.MiddleLeft;
			// AutoEllipsis shortens radio-button captions that don't fit instead of clipping them.
			MultiRadioButtonAllocationBasis.RadioButtons[0].AutoEllipsis = true;
			MultiRadioButtonAllocationBasis.RadioButtons[1].AutoEllipsis = true;
			// The tag order matters: index 0 maps to AllocationBasis.Manual and index 1 to
			// AllocationBasis.Kmk. Code that reads the selected tag depends on this mapping.
			MultiRadioButtonAllocationBasis.ItemList[0].Tag = AllocationBasis.Manual;
			MultiRadioButtonAllocationBasis.ItemList[1].Tag = AllocationBasis.Kmk;
			// Default caption. InitializeEntities and InitializeResultKmk overwrite it when a
			// result item can be resolved.
			AllocationResultSetting.NameText = "指定なし";
			StatusBar.SizingGrip = true;
			// These three calls bind new controls to the command items created above, so they must
			// come after those items exist.
			InitializeMenuStrip();
			InitializeToolBar();
			InitializeFunctionBar();
		}

		/// <summary>
		/// Builds two context menus with the same nine-entry layout, one attached to TableBu
		/// (MgrBu) and one to TableKmk.
		/// </summary>
		private void InitializeContextMenu()
		{
			// A container is created if none exists, so both strips can be registered with the
			// form's component container.
			if (components == null)
			{
				components = new Container();
			}
			m_ContextMenuStripInputMgrBu = new ContextMenuStrip(components);
			m_ContextMenuItemReloadMgrBu = new ToolStripMenuItem();
			m_ToolStripLineCopySeparatorMgrBu = new ToolStripSeparator();
			m_ContextMenuItemLineCopyMgrBu = new ToolStripMenuItem();
			m_ContextMenuItemSelectAllMgrBu = new ToolStripMenuItem();
			m_ToolStripBeforeSeparatorMgrBu = new ToolStripSeparator();
			m_ContextMenuItemBeforeMgrBu = new ToolStripMenuItem();
			m_ToolStripInsertSeparatorMgrBu = new ToolStripSeparator();
			m_ContextMenuItemLineInsertMgrBu = new ToolStripMenuItem();
			m_ContextMenuItemLineDelMgrBu = new ToolStripMenuItem();
			// The array order is the on-screen order: reload, separator, copy, select all,
			// separator, undo, separator, insert, delete.
			m_ContextMenuStripInputMgrBu.Items.AddRange(new ToolStripItem[9]
{
				m_ContextMenuItemReloadMgrBu,
				m_ToolStripLineCopySeparatorMgrBu,
				m_ContextMenuItemLineCopyMgrBu,
				m_ContextMenuItemSelectAllMgrBu,
				m_ToolStripBeforeSeparatorMgrBu,
				m_ContextMenuItemBeforeMgrBu,
				m_ToolStripInsertSeparatorMgrBu,
				m_ContextMenuItemLineInsertMgrBu,
				m_ContextMenuItemLineDelMgrBu
});
			m_ContextMenuStripInputMgrBu.Name = "ContextMenuStripInputMgrBu";
			m_ContextMenuStripInputMgrBu.Size = new Size(191, 176);
			// Explicitly unbinding the reload item leaves it driven only by its Click handler, not
			// by a command item.
			CommandManager.SetCommandItem(m_ContextMenuItemReloadMgrBu, null);
			SetContextMenuItem(m_ContextMenuItemReloadMgrBu, "ContextMenuItemReloadMgrBu", new Size(190, 22), "最新の情報に更新(&R)");
			m_ContextMenuItemReloadMgrBu.Click += Reload_Click;
			m_ToolStripLineCopySeparatorMgrBu.Name = "ToolStripLineCopySeparatorMgrBu";
			m_ToolStripLineCopySeparatorMgrBu.Size = new Size(187, 6);
			SetContextMenuItem(m_ContextMenuItemLineCopyMgrBu, "ContextMenuItemLineCopyMgrBu", new Size(190, 22), "行コピー(&G)");
			SetContextMenuItem(m_ContextMenuItemSelectAllMgrBu, "ContextMenuItemSelectAllMgrBu", new Size(190, 22), "すべて選択(&A)");
			m_ToolStripBeforeSeparatorMgrBu.Name = "ToolStripBeforeSeparatorMgrBu";
			m_ToolStripBeforeSeparatorMgrBu.Size = new Size(187, 6);
			// The undo item starts unbound. InitializeControls rebinds it to "InputUndo" if that
			// command exists.
			CommandManager.SetCommandItem(m_ContextMenuItemBeforeMgrBu, null);
			SetContextMenuItem(m_ContextMenuItemBeforeMgrBu, "ContextMenuItemBeforeMgrBu", new Size(190, 22), "入力前に戻る(&O)");
			m_ToolStripInsertSeparatorMgrBu.Name = "ToolStripInsertSeparatorMgrBu";
			m_ToolStripInsertSeparatorMgrBu.Size = new Size(187, 6);
			// Insert and delete start disabled, so they stay unusable until a command-UI update
			// enables them.
			m_ContextMenuItemLineInsertMgrBu.Enabled = false;
			SetContextMenuItem(m_ContextMenuItemLineInsertMgrBu, "ContextMenuItemLineInsertMgrBu", new Size(190, 22), "行挿入(&I)");
			m_ContextMenuItemLineDelMgrBu.Enabled = false;
			SetContextMenuItem(m_ContextMenuItemLineDelMgrBu, "ContextMenuItemLineDelMgrBu", new Size(190, 22), "行削除(&D)");
			m_ContextMenuStripInputKmk = new ContextMenuStrip(components);
			m_ContextMenuItemReloadKmk = new ToolStripMenuItem();
			m_ToolStripLineCopySeparatorKmk = new ToolStripSeparator();
			m_ContextMenuItemLineCopyKmk = new ToolStripMenuItem();
			m_ContextMenuItemSelectAllKmk = new ToolStripMenuItem();
			m_ToolStripBeforeSeparatorKmk = new ToolStripSeparator();
			m_ContextMenuItemBeforeKmk = new ToolStripMenuItem();
			m_ToolStripInsertSeparatorKmk = new ToolStripSeparator();
			m_ContextMenuItemLineInsertKmk = new ToolStripMenuItem();
			m_ContextMenuItemLineDelKmk = new ToolStripMenuItem();
			m_ContextMenuStripInputKmk.Items.AddRange(new ToolStripItem[9]
{
				m_ContextMenuItemReloadKmk,
				m_ToolStripLineCopySeparatorKmk,
				m_ContextMenuItemLineCopyKmk,
				m_ContextMenuItemSelectAllKmk,
				m_ToolStripBeforeSeparatorKmk,
				m_ContextMenuItemBeforeKmk,
				m_ToolStripInsertSeparatorKmk,
				m_ContextMenuItemLineInsertKmk,
				m_ContextMenuItemLineDelKmk
});
			m_ContextMenuStripInputKmk.Name = "ContextMenuStripInputKmk";
			m_ContextMenuStripInputKmk.Size = new Size(191, 176);
			// Only the TableKmk strip gets Opened and Closed handlers; the TableBu strip has none.
			m_ContextMenuStripInputKmk.Opened += ContextMenuStripInputKmk_Opened;
			m_ContextMenuStripInputKmk.Closed += ContextMenuStripInputKmk_Closed;
			CommandManager.SetCommandItem(m_ContextMenuItemReloadKmk, null);
			SetContextMenuItem(m_ContextMenuItemReloadKmk, "ContextMenuItemReloadKmk", new Size(190, 22), "最新の情報に更新(&R)");
			m_ContextMenuItemReloadKmk.Click += Reload_Click;
			m_ToolStripLineCopySeparatorKmk.Name = "ToolStripLineCopySeparatorKmk";
			m_ToolStripLineCopySeparatorKmk.Size = new Size(187, 6);
			SetContextMenuItem(m_ContextMenuItemLineCopyKmk, "ContextMenuItemLineCopyKmk", new Size(190, 22), "行コピー(&G)");
			SetContextMenuItem(m_ContextMenuItemSelectAllKmk, "ContextMenuItemSelectAllKmk", new Size(190, 22), "すべて選択(&A)");
			m_ToolStripBeforeSeparatorKmk.Name = "ToolStripBeforeSeparatorKmk";
			m_ToolStripBeforeSeparatorKmk.Size = new Size(187, 6);
			CommandManager.SetCommandItem(m_ContextMenuItemBeforeKmk, null);
			SetContextMenuItem(m_ContextMenuItemBeforeKmk, "ContextMenuItemBeforeKmk", new Size(190, 22), "入力前に戻る(&O)");
			m_ToolStripInsertSeparatorKmk.Name = "ToolStripInsertSeparatorKmk";
			m_ToolStripInsertSeparatorKmk.Size = new Size(187, 6);
			m_ContextMenuItemLineInsertKmk.Enabled = false;
			SetContextMenuItem(m_ContextMenuItemLineInsertKmk, "ContextMenuItemLineInsertKmk", new Size(190, 22), "行挿入(&I)");
			m_ContextMenuItemLineDelKmk.Enabled = false;
			SetContextMenuItem(m_ContextMenuItemLineDelKmk, "ContextMenuItemLineDelKmk", new Size(190, 22), "行削除(&D)");
		}

		/// <summary>
		/// Applies name, size and caption in one place for each context menu item.
		/// </summary>
		private void SetContextMenuItem(ToolStripMenuItem ContextMenuItem, string name, Size size, string text)
		{
			ContextMenuItem.Name = name;
			ContextMenuItem.Size = size;
			ContextMenuItem.Text = text;
		}

		/// <summary>
		/// Finds top-level menus by their exact caption text and inserts entries after known anchor
		/// items. Each group is inserted repeatedly at one fixed index, so items end up in reverse
		/// order of insertion. After EditItemPaste, for example, the result is separator, 行コピー,
		/// すべて選択.
		/// </summary>
		private void InitializeMenuStrip()
		{
			int index = 0;
			ToolStripMenuItem value = null;
			ToolStripSeparator value2 = null;
			ToolStripMenuItem toolStripMenuItem = null;
			// Layout is suspended while many items are inserted, then resumed and performed once
			// at the end.
			MainMenu.SuspendLayout();
			foreach (ToolStripMenuItem item in MainMenu.Items)
			{
				if (item.Text == "ファイル(&F)")
				{
					toolStripMenuItem = item;
					break;
				}
			}
			if (toolStripMenuItem != null)
			{
				// If FileItemSave is not found, IndexOf returns -1, so the index becomes 0 and the
				// new entry goes at the top of the menu.
				index = toolStripMenuItem.DropDownItems.IndexOf(FileItemSave) + 1;
				value = new ToolStripMenuItem("新しい配賦基準として登録(&A)...");
				value.Enabled = false;
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemAllocationBasisCopy);
			}
			foreach (ToolStripMenuItem item2 in MainMenu.Items)
			{
				if (item2.Text == "編集(&E)")
				{
					toolStripMenuItem = item2;
					break;
				}
			}
			if (toolStripMenuItem != null)
			{
				index = toolStripMenuItem.DropDownItems.IndexOf(EditItemPaste) + 1;
				value = new ToolStripMenuItem("すべて選択(&A)");
				value.ShortcutKeys = (Keys.Control | Keys.A);
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemSelectAll);
				value = new ToolStripMenuItem("行コピー(&G)");
				value.ShortcutKeys = (Keys.Control | Keys.G);
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemLineCopy);
				value2 = new ToolStripSeparator();
				toolStripMenuItem.DropDownItems.Insert(index, value2);
				// This group ends up after EditItemNext as: separator, 配賦先設定, 設定科目の一括複写,
				// separator, 行挿入, 行削除.
				index = toolStripMenuItem.DropDownItems.IndexOf(EditItemNext) + 1;
				value = new ToolStripMenuItem("行削除(&D)");
				value.Enabled = false;
				value.ShortcutKeys = (Keys.Control | Keys.D);
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemLineDelete);
				value = new ToolStripMenuItem("行挿入(&I)");
				value.Enabled = false;
				value.ShortcutKeys = (Keys.Control | Keys.I);
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemLineInsert);
				value2 = new ToolStripSeparator();
				toolStripMenuItem.DropDownItems.Insert(index, value2);
				value = new ToolStripMenuItem("設定科目の一括複写(&K)...");
				value.Enabled = false;
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemSettingKmkBatchCopy);
				value = new ToolStripMenuItem("配賦先設定(&L)...");
				value.Enabled = false;
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemAllocationBatchSetting);
				value2 = new ToolStripSeparator();
				toolStripMenuItem.DropDownItems.Insert(index, value2);
				// The result here is a separator followed by 切替, whose Shift+F3 shortcut matches
				// the function-bar command bound to the same item.
				index = toolStripMenuItem.DropDownItems.IndexOf(EditItemChangeCode) + 1;
				value = new ToolStripMenuItem("切替(&S)");
				value.Enabled = false;
				value.ShortcutKeys = (Keys.Shift | Keys.F3);
				toolStripMenuItem.DropDownItems.Insert(index, value);
				CommandManager.SetCommandItem(value, m_CommandItemTableFocusChange);
				value2 = new ToolStripSeparator();
				toolStripMenuItem.DropDownItems.Insert(index, value2);
			}
			foreach (ToolStripMenuItem item3 in MainMenu.Items)
			{
				if (item3.Text == "設定(&S)")
				{
					toolStripMenuItem = item3;
					// Index 0 puts the settings entry at the very top; because of the reverse
					// insertion it appears above its separator.
					index = 0;
					break;
				}
			}
			if (toolStripMenuItem != null)
			{
				value2 = new ToolStripSeparator();
				toolStripMenuItem.DropDownItems.Insert(index, value2);
				value = new ToolStripMenuItem("入力機能の設定(&N)...");
				// This entry has no command item; it is handled directly by InputSetting_Click.
				value.Click += InputSetting_Click;
				toolStripMenuItem.DropDownItems.Insert(index, value);
			}
			MainMenu.ResumeLayout(false);
			MainMenu.PerformLayout();
		}

		/// <summary>
		/// Uses the same fixed-index insertion after ToolItemNext, so the final order is:
		/// separator, 配賦先設定, separator, 行挿入, 行削除. All three buttons start disabled and take their
		/// state from the shared command items.
		/// </summary>
		private void InitializeToolBar()
		{
			ToolBar.SuspendLayout();
			int index = ToolBar.Items.IndexOf(ToolItemNext) + 1;
			ToolStripButton toolStripButton = new ToolStripButton("行削除");
			toolStripButton.Enabled = false;
			toolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
			toolStripButton.Image = Resources.Edit_行削除;
			toolStripButton.ImageScaling = ToolStripItemImageScaling.None;
			// Magenta pixels in the button images are drawn as transparent.
			toolStripButton.ImageTransparentColor = Color.Magenta;
			ToolBar.Items.Insert(index, toolStripButton);
			CommandManager.SetCommandItem(toolStripButton, m_CommandItemLineDelete);
			toolStripButton = new ToolStripButton("行挿入");
			toolStripButton.Enabled = false;
			toolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
			toolStripButton.Image = Resources.Edit_行挿入;
			toolStripButton.ImageScaling = ToolStripItemImageScaling.None;
			toolStripButton.ImageTransparentColor = Color.Magenta;
			ToolBar.Items.Insert(index, toolStripButton);
			CommandManager.SetCommandItem(toolStripButton, m_CommandItemLineInsert);
			ToolBar.Items.Insert(index, new ToolStripSeparator());
			toolStripButton = new ToolStripButton("配賦先設定");
			toolStripButton.Enabled = false;
			toolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
			toolStripButton.Image = Resources.Setting_設定;
			toolStripButton.ImageScaling = ToolStripItemImageScaling.None;
			toolStripButton.ImageTransparentColor = Color.Magenta;
			ToolBar.Items.Insert(index, toolStripButton);
			CommandManager.SetCommandItem(toolStripButton, m_CommandItemAllocationBatchSetting);
			ToolBar.Items.Insert(index, new ToolStripSeparator());
			ToolBar.ResumeLayout(false);
			ToolBar.PerformLayout();
		}

		/// <summary>
		/// Adds a Shift+F3 function-bar command bound to m_CommandItemTableFocusChange, the same
		/// command item as the 切替 menu entry.
		/// </summary>
		private void InitializeFunctionBar()
		{
			FunctionBar.SuspendLayout();
			TormetoFunctionCommand tormetoFunctionCommand = new TormetoFunctionCommand();
			tormetoFunctionCommand.Text = "切替";
			tormetoFunctionCommand.ModifierKeys = FunctionModifierKeys.Shift;
			tormetoFunctionCommand.FunctionKey = FunctionKey.F3;
			CommandManager.SetCommandItem(tormetoFunctionCommand, m_CommandItemTableFocusChange);
			FunctionBar.Commands.Add(tormetoFunctionCommand);
			FunctionBar.ResumeLayout(false);
			FunctionBar.PerformLayout();
		}

		/// <summary>
		/// m_RefDialogResult is only configured here, not created, so it must already exist. The
		/// kmk and MgrBu reference dialogs are recreated on every call, with fresh item lists.
		/// </summary>
		internal void InitializeEntities()
		{
			// Manual start position with AutoStartPosition off leaves placing the dialog to the
			// caller.
			m_RefDialogResult.StartPosition = FormStartPosition.Manual;
			m_RefDialogResult.AutoStartPosition = false;
			m_RefDialogResult.InitializeEntities(Controller.Comp, Controller.KmkList, Controller.HojoList, Controller.PaperTitleList, Controller.TrialBalancePattern);
			m_RefDialogExKmk = new AccRefDialog<BERefEntityEx>(Controller.ClientInfo);
			m_RefDialogExKmk.SortColumnType = RefColumnType.Code;
			m_RefDialogExKmk.StartPosition = FormStartPosition.Manual;
			m_RefDialogExKmk.AutoStartPosition = false;
			m_RefDialogExKmk.EnableExtension = true;
			m_RefDialogExKmk.Items.Clear();
			m_RefDialogExKmk.Items.AddRange(Controller.CreateRefEntityExKmkHojo());
			m_RefDialogExKmk.UpdateKmkWindLock(0);
			// The filtered kmk list and its attribute filter are applied only when an attribute
			// group list is present.
			if (Controller.KmkAttributeGroupList != null)
			{
				m_RefDialogExKmk.UpdateKmk(Controller.Masters.GetFilteredKmkList());
				m_RefDialogExKmk.UpdateKmkFilter(Controller.KmkAttributeGroupList);
			}
			m_RefDialogExMgrBu = new AccRefDialog<BERefEntityEx>(Controller.ClientInfo);
			m_RefDialogExMgrBu.SortColumnType = RefColumnType.Code;
			m_RefDialogExMgrBu.StartPosition = FormStartPosition.Manual;
			m_RefDialogExMgrBu.AutoStartPosition = false;
			// Dialog extension for MgrBu is tied to Controller.IsBuManage, while the kmk dialog
			// always has it enabled.
			m_RefDialogExMgrBu.EnableExtension = Controller.IsBuManage;
			m_RefDialogExMgrBu.Items.Clear();
			m_RefDialogExMgrBu.Items.AddRange(Controller.CreateRefEntityExMgrBu());
			m_RefAndInputSetting = JournalProfile.GetRefAndInputSetting(Controller.ClientInfo, Controller.Comp);
			string nameText = "指定なし";
			// The label falls back to "指定なし" unless a name resolves. For a kmk basis, the name is
			// shown only when the trial balance item is found and m_RefDialogResult already has a
			// selected base. For a calculation basis, the name is shown when the code resolves.
			if (m_BEAllocationBasis != null)
			{
				if (AllocationPatternTool.IsAllocationBasisKmk(m_BEAllocationBasis.AllocationBasis))
				{
					BETrialBalanceItem trialBalanceItem = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalcKmkId, m_BEAllocationBasis.CalcHojoId, m_BEAllocationBasis.CalcShoId);
					if (trialBalanceItem != null && m_RefDialogResult.SelectedTrialBalanceBase != null)
					{
						nameText = Controller.Masters.GetResultKmkItemName(trialBalanceItem);
					}
				}
				else if (AllocationPatternTool.IsAllocationBasisCalculation(m_BEAllocationBasis.AllocationBasis))
				{
					BETrialBalanceItem trialBalanceBase = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalculationCode);
					if (trialBalanceBase != null)
					{
						nameText = Controller.Masters.GetResultCalculationItemName(trialBalanceBase);
					}
				}
			}
			AllocationResultSetting.NameText = nameText;
		}

		/// <summary>
		/// Committing first pushes any pending cell edit in the focused table into the manager
		/// before its entry list is read. Values are gathered into m_BEAllocationBasis, then copied
		/// into the caller's object.
		/// </summary>
		public void RetrieveFormItemValuesCore(BEAllocationBasis beAllocationBasis)
		{
			CommitContainsFocusTable();
			// The code is read from CodeSetMasterList or LabeledTextBoxCode, using the same
			// launch-mode condition as GetCodeEditControl.
			m_BEAllocationBasis.Code = (Controller.IsLaunchedByClient ? CodeSetMasterList.CodeText : LabeledTextBoxCode.Text);
			m_BEAllocationBasis.Name = LabeledTextBoxName.Text;
			m_BEAllocationBasis.Kana = LabeledTextBoxKana.Text;
			m_BEAllocationBasis.AllocationBasisEntryList = m_AllocationBasisManager.GetAllocationBasisEntryList();
			m_BEAllocationBasis.CopyTo(beAllocationBasis);
		}

		/// <summary>
		/// Three cases are possible. With no calculation code and a zero CalcKmkId, the label
		/// resets. A non-empty calculation code takes precedence even when CalcKmkId is nonzero.
		/// Otherwise the kmk, hojo and sho ids are looked up.
		/// </summary>
		private void InitializeResultKmk()
		{
			m_RefDialogResult.SelectedAllocationBasis = m_BEAllocationBasis.AllocationBasis;
			if (string.IsNullOrEmpty(m_BEAllocationBasis.CalculationCode) && m_BEAllocationBasis.CalcKmkId == 0)
			{
				AllocationResultSetting.NameText = "指定なし";
			}
			else if (!string.IsNullOrEmpty(m_BEAllocationBasis.CalculationCode))
			{
				// A failed lookup stores null as the dialog's selection and leaves the label text
				// unchanged.
				m_RefDialogResult.SelectedTrialBalanceBase = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalculationCode);
				if (m_RefDialogResult.SelectedTrialBalanceBase != null)
				{
					AllocationResultSetting.NameText = Controller.Masters.GetResultCalculationItemName(m_RefDialogResult.SelectedTrialBalanceBase);
				}
			}
			else
			{
				m_RefDialogResult.SelectedTrialBalanceBase = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalcKmkId, m_BEAllocationBasis.CalcHojoId, m_BEAllocationBasis.CalcShoId);
				if (m_RefDialogResult.SelectedTrialBalanceBase != null)
				{
					AllocationResultSetting.NameText = Controller.Masters.GetResultKmkItemName(m_RefDialogResult.SelectedTrialBalanceBase);
				}
			}
		}

		public void UpdateLocalEntity(BEAllocationBasis beAllocationBasis)
		{
			// Keeps a clone rather than the passed instance, then repopulates the form fields from
			// it.
			m_BEAllocationBasis = beAllocationBasis.Clone();
			InitializeFormItemValues(m_BEAllocationBasis);
		}

		/// <summary>
		/// Returns the control that holds the code, chosen by the same IsLaunchedByClient test used
		/// when the code is read back.
		/// </summary>
		private Control GetCodeEditControl()
		{
			if (!Controller.IsLaunchedByClient)
			{
				return LabeledTextBoxCode;
			}
			return CodeSetMasterList;
		}
	}
}
