/*
 * Adds the journal input form's own entries to the menus and toolbar, creates its lookup dialogs,
 * and checks a reserve journal's header before use. Each new menu item and toolbar button is bound
 * through CommandManager to a command item, and the menu and toolbar share the same command items,
 * so a line or tax command behaves the same from either place. The menu and toolbar methods find
 * existing entries by caption or by reference and insert new ones at a fixed index, so items
 * inserted one after another end up in reverse order. InitializeEntities creates the dialogs and
 * then calls InitRefDialogItem, which fills the account and business dialogs from the controller's
 * master lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Properties;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    public partial class InputForm : TORMETO.UITools.EntityInputForm
    {
        /// <summary>
        /// Adds the line-editing commands to the edit menu, the settings commands to the settings
        /// menu and the detail-style choice to the view menu. Each menu is found by its exact
        /// caption, accelerator included, so a changed caption makes its block do nothing or work
        /// on another menu.
        /// </summary>
        private void InitializeMenuItems()
        {
            // Stays 0 when the paste item is not found, so the new edit items then go to the top
            // of the menu.
            int indexOfInsert = 0;
            ToolStripMenuItem mainMenuItem = null;
            ToolStripSeparator subMenuSeparator = null;
            ToolStripMenuItem editMenu = null;

            MainMenu.SuspendLayout();

            // The loop variable is typed ToolStripMenuItem, so any other kind of top-level item in
            // MainMenu would throw an InvalidCastException here.
            foreach (ToolStripMenuItem mainMenuItemTemp in MainMenu.Items)
            {
                if (mainMenuItemTemp.Text == "編集(&E)")
                {
                    editMenu = mainMenuItemTemp;
                    //目印となる「貼り付け」メニュー項目を探す
                    for (int i = 0; i < mainMenuItemTemp.DropDownItems.Count; i++)
                    {
                        if (mainMenuItemTemp.DropDownItems[i].Text == "貼り付け(&P)")
                        {
                            // Points just below paste, so the new group sits directly under it.
                            indexOfInsert = i + 1;
                            break;
                        }
                    }
                    // Only the first top-level menu with this caption is used.
                    break;
                }
            }

            if (editMenu != null)
            {
                //すべて選択メニュー項目
                mainMenuItem = new ToolStripMenuItem("すべて選択(&A)");
                mainMenuItem.ShortcutKeys = Keys.Control | Keys.A;
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemSelectAll);
                // Every item in this block is inserted at the same index, so each pushes the
                // earlier ones down. Below paste the final order is: separator, 行コピー, 行貼り付け,
                // すべて選択.
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                //行貼り付けメニュー項目
                mainMenuItem = new ToolStripMenuItem("行貼り付け(&E)");
                mainMenuItem.ShortcutKeys = Keys.Control | Keys.H;
                // Starts disabled; the item's state afterwards is handled through its command
                // item.
                mainMenuItem.Enabled = false;
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemLinePaste);

                //行コピーメニュー項目
                mainMenuItem = new ToolStripMenuItem("行コピー(&G)");
                mainMenuItem.ShortcutKeys = Keys.Control | Keys.G;
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemLineCopy);

                //行削除下のセパレータ
                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);
                // Finds a second anchor for the row insert and delete items. If 次移動(&F) is absent,
                // indexOfInsert keeps its paste-based value and these items land above the block
                // just added.
                for (int i = 0; i < editMenu.DropDownItems.Count; i++)
                {
                    if (editMenu.DropDownItems[i].Text == "次移動(&F)")
                    {
                        indexOfInsert = i + 1;
                        break;
                    }
                }

                //行削除メニュー項目
                mainMenuItem = new ToolStripMenuItem("行削除(&D)");
                mainMenuItem.Enabled = false;
                mainMenuItem.ShortcutKeys = Keys.Control | Keys.D;
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemLineDelete);

                //行挿入メニュー項目
                mainMenuItem = new ToolStripMenuItem("行挿入(&I)");
                mainMenuItem.Enabled = false;
                mainMenuItem.ShortcutKeys = Keys.Control | Keys.I;
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemLineInsert);

                //行挿入下のセパレータ
                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                // Inserted last at the shared index, so below 次移動 the order reads: separator, 行挿入,
                // 行削除.
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);
            }

            foreach (ToolStripMenuItem mainMenuItemTemp in MainMenu.Items)
            {
                if (mainMenuItemTemp.Text == "設定(&S)")
                {
                    editMenu = mainMenuItemTemp;
                    // Reset to 0 so that each following item goes to the top of the settings menu.
                    indexOfInsert = 0;
                    break;
                }
            }

            if (editMenu != null)
            {
                //セパレータ
                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                // With all inserts at index 0, the top of the menu ends up as: 入力機能の設定, 初期値設定,
                // separator, 自動仕訳, separator, フセン, separator, 内部取引区分, separator, 税計算, separator,
                // 事前通知設定, separator, followed by the items that were already there.
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //入力事前通知の設定メニュー項目
                mainMenuItem = new System.Windows.Forms.ToolStripMenuItem("事前通知設定(&D)...");
                this.CommandManager.SetCommandItem(mainMenuItem, this.CommandItemAnnounceSetting);
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //税計算メニュー項目
                mainMenuItem = new ToolStripMenuItem("税計算(&T)");
                // The parent is placed first. Its eight children are added with Add, so they keep
                // the order written below: the four debit choices, then the four credit choices.
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                //税計算:借方-指定なしメニュー項目
                ToolStripMenuItem subMenuItem = new ToolStripMenuItem("借方 - 指定なし(&N)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxDrNoneSpecified);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:借方-税計算しないメニュー項目
                subMenuItem = new ToolStripMenuItem("借方 - 税計算しない(&D)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxDrNo);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:借方-内税自動計算メニュー項目
                subMenuItem = new ToolStripMenuItem("借方 - 内税自動計算(&J)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxDrIn);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:借方-外税自動計算メニュー項目
                subMenuItem = new ToolStripMenuItem("借方 - 外税自動計算(&L)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxDrOut);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:貸方-指定なしメニュー項目
                subMenuItem = new ToolStripMenuItem("貸方 - 指定なし(&M)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxCrNoneSpecified);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:貸方-税計算しないメニュー項目
                subMenuItem = new ToolStripMenuItem("貸方 - 税計算しない(&E)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxCrNo);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:貸方-内税自動計算メニュー項目
                subMenuItem = new ToolStripMenuItem("貸方 - 内税自動計算(&I)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxCrIn);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                //税計算:貸方-外税自動計算メニュー項目
                subMenuItem = new ToolStripMenuItem("貸方 - 外税自動計算(&O)");
                this.CommandManager.SetCommandItem(subMenuItem, this.CommandItemTaxCrOut);
                mainMenuItem.DropDownItems.Add(subMenuItem);

                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //内部取引メニュー項目
                mainMenuItem = new ToolStripMenuItem("内部取引区分の設定(&I)...");
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemInTran);
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //フセンメニュー項目
                mainMenuItem = new ToolStripMenuItem("フセン(&L)...");
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemLabel);
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //自動仕訳メニュー項目
                this.m_ToolStripMenuItem_Auto = new ToolStripMenuItem("自動仕訳(&B)...");
                // The only settings entry with a shortcut key, Shift+F8. It is kept in a field
                // rather than in the shared local variable.
                this.m_ToolStripMenuItem_Auto.ShortcutKeys = Keys.F8 | Keys.Shift;
                this.CommandManager.SetCommandItem(this.m_ToolStripMenuItem_Auto, this.m_CommandItemAuto);
                editMenu.DropDownItems.Insert(indexOfInsert, this.m_ToolStripMenuItem_Auto);

                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                editMenu.DropDownItems.Insert(indexOfInsert, subMenuSeparator);

                //初期値設定メニュー項目
                mainMenuItem = new ToolStripMenuItem(string.Format("入力{0}の初期値設定(&I)...", TermTool.事業));
                this.CommandManager.SetCommandItem(mainMenuItem, this.m_CommandItemInitBuSetting);
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                //入力機能の設定メニュー項目
                mainMenuItem = new ToolStripMenuItem("入力機能の設定(&N)...");
                this.CommandManager.SetCommandItem(mainMenuItem, this.CommandItemInputSetting);
                editMenu.DropDownItems.Insert(indexOfInsert, mainMenuItem);

                //行削除確認メニュー項目
                mainMenuItem = new ToolStripMenuItem("行削除確認(&G)");
                this.CommandManager.SetCommandItem(mainMenuItem, this.CommandItemLineDeleteByConfirming);
                // The position is looked up in SettingsMenu, not taken from indexOfInsert, to put
                // the item just after SettingsItemConfirmSave. If that item is missing, IndexOf
                // returns -1 and the insert goes to position 0.
                editMenu.DropDownItems.Insert(this.SettingsMenu.DropDownItems.IndexOf(this.SettingsItemConfirmSave) + 1, mainMenuItem);
            }

            foreach (ToolStripMenuItem mainMenuItemTemp in MainMenu.Items)
            {
                if (mainMenuItemTemp.Text == "表示(&V)")
                {
                    editMenu = mainMenuItemTemp;
                    indexOfInsert = 0;
                    break;
                }
            }

            if (editMenu != null)
            {
                //セパレータ
                subMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                // In the view menu Add is used, so the separator and the detail-style submenu are
                // appended at the bottom.
                editMenu.DropDownItems.Add(subMenuSeparator);

                //明細形式
                ToolStripMenuItem subMenuItemParent = new ToolStripMenuItem("明細形式(&D)");
                // The two style items are existing fields, not new objects. Each is bound to its
                // command before it is placed under the new parent item.
                this.CommandManager.SetCommandItem(this.m_DisplayMenuItemStyle_Normal, this.CommandItemDisplayStyleNormal);
                subMenuItemParent.DropDownItems.Add(this.m_DisplayMenuItemStyle_Normal);
                this.CommandManager.SetCommandItem(this.m_DisplayMenuItemStyle_V12, this.CommandItemDisplayStyleV12);
                subMenuItemParent.DropDownItems.Add(this.m_DisplayMenuItemStyle_V12);
                editMenu.DropDownItems.Add(subMenuItemParent);
            }

            // Layout was suspended at the start so the many inserts cause no repeated relayout.
            // One layout pass now applies them all.
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
        }

        /// <summary>
        /// Adds the row insert and delete buttons, the tax drop-down and the automatic-journal,
        /// label and internal-transaction buttons to the toolbar. Each insert position is found
        /// from an anchor item. If the anchor is missing, IndexOf returns -1 and the position
        /// becomes 0.
        /// </summary>
        private void InitializeToolStrip()
        {
            ToolBar.SuspendLayout();

            int index = 0;
            ToolStripSeparator separator = null;

            //伝票上下移動ボタンの後にセパレーター
            index = this.ToolBar.Items.IndexOf(this.ToolItemNext)+1;
            ToolStripButton button = new ToolStripButton("行削除");
            button.Enabled = false;
            button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            button.Image = Resources.Edit_行削除;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.ImageTransparentColor = System.Drawing.Color.Magenta;

            // 行挿入 and then a separator go in at this same index. After ToolItemNext the final
            // order is: separator, 行挿入, 行削除.
            ToolBar.Items.Insert(index, button);
            // Uses the same command item as the 行削除 menu entry, so the button and the menu item
            // share one command.
            CommandManager.SetCommandItem(button, this.m_CommandItemLineDelete);

            button = new ToolStripButton("行挿入");
            button.Enabled = false;
            button.Image = Resources.Edit_行挿入;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            button.ImageTransparentColor = System.Drawing.Color.Magenta;

            ToolBar.Items.Insert(index, button);
            CommandManager.SetCommandItem(button, this.m_CommandItemLineInsert);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(index, separator);

            //行操作ボタンの後に税計算ボタンとセパレーター
            index = ToolBar.Items.IndexOf(ToolItemDelete) + 1;
            ToolStripDropDownButton dropdownButton = new ToolStripDropDownButton("税計算");
            dropdownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            dropdownButton.Image = Resources.Acc_税計算;
            dropdownButton.ImageScaling = ToolStripItemImageScaling.None;
            dropdownButton.ImageTransparentColor = System.Drawing.Color.Magenta;

            // Later inserts at this same index come before the drop-down. The resulting order
            // after ToolItemDelete is: separator, 自動仕訳, separator, 税計算.
            ToolBar.Items.Insert(index, dropdownButton);

            //税計算:借方-指定なしボタン
            ToolStripMenuItem dropdownItem = new ToolStripMenuItem("借方 - 指定なし");
            // The eight drop-down entries reuse the tax command items bound in the settings menu.
            // Their captions omit the accelerator.
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxDrNoneSpecified);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:借方-税計算しないボタン
            dropdownItem = new ToolStripMenuItem("借方 - 税計算しない");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxDrNo);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:借方-内税自動計算ボタン
            dropdownItem = new ToolStripMenuItem("借方 - 内税自動計算");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxDrIn);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:借方-外税自動計算ボタン
            dropdownItem = new ToolStripMenuItem("借方 - 外税自動計算");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxDrOut);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:貸方-指定なしボタン
            dropdownItem = new ToolStripMenuItem("貸方 - 指定なし");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxCrNoneSpecified);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:貸方-税計算しないボタン
            dropdownItem = new ToolStripMenuItem("貸方 - 税計算しない");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxCrNo);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:貸方-内税自動計算ボタン
            dropdownItem = new ToolStripMenuItem("貸方 - 内税自動計算");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxCrIn);
            dropdownButton.DropDownItems.Add(dropdownItem);

            //税計算:貸方-外税自動計算ボタン
            dropdownItem = new ToolStripMenuItem("貸方 - 外税自動計算");
            this.CommandManager.SetCommandItem(dropdownItem, this.CommandItemTaxCrOut);
            dropdownButton.DropDownItems.Add(dropdownItem);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(index, separator);

            //自動仕訳ボタンボタンの後にセパレーター
            m_ToolStripButton_Auto = new ToolStripButton("自動仕訳");
            m_ToolStripButton_Auto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            m_ToolStripButton_Auto.Image = Resources.Acc_自動仕訳;
            m_ToolStripButton_Auto.ImageScaling = ToolStripItemImageScaling.None;
            m_ToolStripButton_Auto.ImageTransparentColor = System.Drawing.Color.Magenta;
            // Bound to m_CommandItemAuto, the same command as the Shift+F8 menu item.
            CommandManager.SetCommandItem(m_ToolStripButton_Auto, m_CommandItemAuto);

            ToolBar.Items.Insert(index, m_ToolStripButton_Auto);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(index, separator);

            //税計算ボタンの後に
            index = this.ToolBar.Items.IndexOf(dropdownButton) + 1;
            ToolStripButton buttonLabel = new ToolStripButton();
            this.CommandManager.SetCommandItem(buttonLabel, this.m_CommandItemLabel);
            buttonLabel.Image = Resources.Attr_フセン;
            buttonLabel.ImageScaling = ToolStripItemImageScaling.None;
            buttonLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonLabel.Name = "ToolStripButtonLabel";
            // Unlike the earlier buttons, this one gets an explicit name and size (48 by 42). The
            // internal-transaction button below gets 60 by 42.
            buttonLabel.Size = new System.Drawing.Size(48, 42);
            buttonLabel.Text = "フセン";
            buttonLabel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;

            ToolBar.Items.Insert(index, buttonLabel);

            separator = new ToolStripSeparator();
            // The separator is inserted at the same index, so it ends up between the tax drop-down
            // and the label button.
            ToolBar.Items.Insert(index, separator);

            //フセンボタンボタンの後に
            index = this.ToolBar.Items.IndexOf(buttonLabel) + 1;
            ToolStripButton buttonInTran = new ToolStripButton();
            this.CommandManager.SetCommandItem(buttonInTran, this.m_CommandItemInTran);
            buttonInTran.Image = Resources.Acc_内部取引区分;
            buttonInTran.ImageScaling = ToolStripItemImageScaling.None;
            buttonInTran.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonInTran.Name = "ToolStripButtonInTran";
            buttonInTran.Size = new System.Drawing.Size(60, 42);
            buttonInTran.Text = "内部取引";
            buttonInTran.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;

            ToolBar.Items.Insert(index, buttonInTran);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(index, separator);

            // Applies the suspended layout once, as in the menu method.
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
        }

        #region 初期化処理

        /// <summary>
        /// Creates the five lookup dialogs, loads the input settings, and then fills the account
        /// and business dialogs. The dialogs must exist before InitRefDialogItem runs, because it
        /// clears and refills their Items.
        /// </summary>
        internal void InitializeEntities()
        {
            this.m_RefDialogEx = new AccRefDialog<BERefEntityEx>(this.Controller.ClientInfo);
            this.m_RefDialogEx.EnableExtension = true;
            this.m_RefDialogEx.SortColumnType = RefColumnType.Code;
            // Manual placement with AutoStartPosition off is set the same way on every dialog
            // here.
            this.m_RefDialogEx.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogEx.AutoStartPosition = false;
            // Code lengths come from the company settings and are cast to int for the extension
            // settings.
            this.m_RefDialogEx.ExtensionSetting.KmkCodeLength = (int)Controller.Comp.KmkCodeLength;
            this.m_RefDialogEx.ExtensionSetting.HojoCodeLength = (int)Controller.Comp.HojoCodeLength;
            this.m_RefDialogEx.ExtensionSetting.CyuCodeLength = (int)Controller.Comp.CyuCodeLength;
            this.m_RefDialogEx.ExtensionSetting.ShoCodeLength = (int)Controller.Comp.ShoCodeLength;
            // All five dialogs share these two handlers, so those handlers deal with any of them.
            this.m_RefDialogEx.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogEx.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);


            this.m_RefDialogTax = new AccRefDialog<BETaxClass>(this.Controller.ClientInfo);
            // Only the tax and remark dialogs get a ShowAllEntityCheckedChanged handler. The
            // checkbox is made visible and enabled, unchecked, only for the tax dialog here.
            this.m_RefDialogTax.ShowAllEntityCheckedChanged += new EventHandler<ShowAllEntityCheckedChangedEventArgs>(m_RefDialogTaxClass_ShowAllEntityCheckedChanged);
            this.m_RefDialogTax.SortColumnType = RefColumnType.Code;
            this.m_RefDialogTax.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogTax.AutoStartPosition = false;
            this.m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            this.m_RefDialogTax.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogTax.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            this.m_RefDialogBu = new AccRefDialog<BEBuEx>(this.Controller.ClientInfo);
            this.m_RefDialogBu.SortColumnType = RefColumnType.Code;
            this.m_RefDialogBu.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogBu.AutoStartPosition = false;
            this.m_RefDialogBu.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogBu.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            this.m_RefDialogRem = new AccRefDialog<BERem>(this.Controller.ClientInfo);
            this.m_RefDialogRem.ShowAllEntityCheckedChanged += new EventHandler<ShowAllEntityCheckedChangedEventArgs>(m_RefDialogRem_ShowAllEntityCheckedChanged);
            this.m_RefDialogRem.SortColumnType = RefColumnType.Code;
            this.m_RefDialogRem.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogRem.AutoStartPosition = false;
            this.m_RefDialogRem.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogRem.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            this.m_RefDialogAuto = new AccRefDialog<BEAuto>(this.Controller.ClientInfo);
            this.m_RefDialogAuto.SortColumnType = RefColumnType.Code;
            this.m_RefDialogAuto.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogAuto.AutoStartPosition = false;
            this.m_RefDialogAuto.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogAuto.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);
            // The automatic-journal dialog alone receives the controller's manager list.
            this.m_RefDialogAuto.MgrList = this.Controller.MgrList;

            // The settings are read using the same ClientInfo and Comp as the dialogs.
            this.m_RefAndInputSetting = JournalProfile.GetRefAndInputSetting(this.Controller.ClientInfo, this.Controller.Comp);

            this.InitRefDialogItem();
        }

        /// <summary>
        /// Refills the account-plus-sub-account dialog and the business dialog from the
        /// controller's masters, and sets the controller's initial business. It can run again
        /// because each list is cleared before it is filled.
        /// </summary>
        private void InitRefDialogItem()
        {
            // With no controller, it returns and leaves the dialogs' current items unchanged.
            if (this.Controller == null)
            {
                return;
            }

            // 科目
            List<BEKmk> beKmks = this.Controller.JournalMasters.GetFilteredKmkList();
            // The filtered account IDs go into a set so that each sub-account's parent check is a
            // quick lookup.
            HashSet<int> filteredKmkSet = new HashSet<int>(beKmks.Select(beKmk => beKmk.Id));

            // 補助科目
            List<BEHojoSimple> beHojos = this.Controller.HojoList
                .FindAll(hojo => hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId));

            // 科目+補助科目
            List<UIParts.Dialogs.BERefEntityEx> entities = new List<UIParts.Dialogs.BERefEntityEx>();
            // A sub-account is kept only if it is unlocked and its parent account passed the
            // filter. For example, with accounts 10 and 20 kept, an unlocked sub-account under 30
            // is dropped, and a locked one under 10 is also dropped. Accounts are added first,
            // then sub-accounts.
            entities.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(beKmks));
            entities.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx<BEHojoSimple>(beHojos));
            // Cleared first so that repeated calls replace the list rather than append duplicates.
            this.m_RefDialogEx.Items.Clear();
            this.m_RefDialogEx.Items.AddRange(entities);
            // After the items are loaded, the dialog gets the manager's lock state, the filtered
            // accounts and the attribute groups.
            this.m_RefDialogEx.UpdateKmkWindLock(this.Controller.MgrId);
            this.m_RefDialogEx.UpdateKmk(beKmks);
            this.m_RefDialogEx.UpdateKmkFilter(this.Controller.KmkAttributeGroupList);

            // 事業
            this.m_RefDialogBu.Items.Clear();
            // The business list is filtered by the current manager ID.
            this.m_RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId));

            // Reads from the same masters and manager ID. The false argument is passed as shown.
            this.Controller.InitialBu = this.Controller.JournalMasters.GetInitialBu(this.Controller.MgrId, false);
        }

        #endregion

        #region Validate

        /// <summary>
        /// Checks the reserve header in order: code, then name, then type. It stops at the first
        /// failure and returns false, or returns true when all three pass.
        /// </summary>
        private bool ValidateHeader(BEReserve beReserve)
        {
            bool validationResult = true;
            string message = string.Empty;
            Control focusControl = null;

            // An empty or null code fails first, and focus then goes to the code edit control.
            if (string.IsNullOrEmpty(beReserve.Code))
            {
                message = string.Format("{0}を入力してください。", "コード");
                focusControl = this.GetCodeEditControl();
                validationResult = false;
            }
            else if (string.IsNullOrEmpty(beReserve.Name))
            {
                message = string.Format("{0}を入力してください。", "予約伝票名");
                focusControl = this.LabeledTextBoxTitle;
                validationResult = false;
            }
            else if (beReserve.Type == ReserveJournalType.None)
            {
                // An unset type is handled on its own: the message is shown, the detail-settings
                // button is clicked to open its input, and the method returns at once without
                // setting focus.
                message = string.Format("{0}を指定してください。", "予約の詳細内容");
                TormetoMessageBox.ShowExclamation(this, message, this.Controller.ProgramName);
                this.ButtonDetailSetting.PerformClick();
                return false;
            }

            if (validationResult)
            {
                BEAuto.ValidateCode(beReserve.Code, true, beReserve.Code);
                BEAuto.ValidateName(beReserve.Name, true, beReserve.Name);
                BEAuto.ValidateKana(beReserve.Kana, true, beReserve.Kana);
            }

            // Failures that reach this point come only from the code or name checks. Both of those
            // set a message and a focus control, so the user gets a warning and then the cursor on
            // the field to fix.
            if (!validationResult)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    TormetoMessageBox.ShowExclamation(this, message, this.Controller.ProgramName);
                }

                if (focusControl != null)
                {
                    focusControl.Focus();
                }
            }

            // True only when code, name and type are all set.
            return validationResult;
        }

        #endregion

    }
}
