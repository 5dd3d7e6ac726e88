/*
 * Builds the journal input form's extra menu and toolbar entries, sets up its reference dialogs,
 * and checks an automatic-journal entity before it is accepted. InitializeMenuItems and
 * InitializeToolStrip find existing items either by caption text or by field reference, then
 * insert new entries around them. Each entry is bound to a command item through CommandManager, so
 * a menu entry and a toolbar button for the same action share one command item. InitializeEntities
 * creates four reference dialogs and then calls InitRefDialogItem, which fills the
 * account-plus-sub-account dialog and the business-unit dialog from the controller's master lists.
 * ValidateHeader checks the header fields and ValidateData checks the detail rows; on the first
 * problem each one shows a message, moves focus, and returns false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A190
{
    public partial class InputForm : TORMETO.UITools.EntityInputForm
    {
        /// <summary>
        /// Adds entries to the edit, settings and view menus. Each top-level menu is found by
        /// comparing its Text with the exact caption, mnemonic included, so if the edit caption
        /// changes, the whole edit block is skipped. The foreach casts every top-level item to
        /// ToolStripMenuItem, so MainMenu.Items must hold only that type.
        /// </summary>
        private void InitializeMenuItems()
        {
            // "編集(&E)"へ"行操作"関連の項目追加
            int insertItemsIndex = 0;
            ToolStripMenuItem insertItem = null;
            ToolStripSeparator separator = null;
            // subMenu is reused in turn for the edit, settings and view menus.
            ToolStripMenuItem subMenu = null;
            // Layout is suspended during the inserts and resumed at the end of the method, so the
            // menu is laid out once rather than after every insertion.
            MainMenu.SuspendLayout();
            foreach (ToolStripMenuItem item in MainMenu.Items)
            {
                if (item.Text == "編集(&E)")
                {
                    subMenu = item;
                    for (int i = 0; i < item.DropDownItems.Count; i++)
                    {
                        if (item.DropDownItems[i].Text == "貼り付け(&P)")
                        {
                            // Sets the position just below the paste item; for example, paste at
                            // index 4 gives 5.
                            insertItemsIndex = i + 1;
                            break;
                        }
                    }
                    break;
                }
            }
            // Every item in this block is inserted at the same index, so each new one pushes the
            // earlier ones down. The final order below paste is separator, 行コピー, 行貼り付け, すべて選択.
            if (subMenu != null)
            {

                #region 「すべて選択」追加

                insertItem = new ToolStripMenuItem("すべて選択(&A)");
                insertItem.ShortcutKeys = Keys.A | Keys.Control;
                CommandManager.SetCommandItem(insertItem, m_CommandItemSelectAll);
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);
                #endregion

                #region 「行貼り付け」


                insertItem = new ToolStripMenuItem("行貼り付け(&E)");
                insertItem.ShortcutKeys = Keys.H | Keys.Control;
                insertItem.Enabled = false;
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                CommandManager.SetCommandItem(insertItem, m_CommandItemLinePaste);
                #endregion

                #region 「行コピー」



                insertItem = new ToolStripMenuItem("行コピー(&G)");
                insertItem.ShortcutKeys = Keys.G | Keys.Control;
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                CommandManager.SetCommandItem(insertItem, m_CommandItemLineCopy);
                #endregion

                #region 「セパレータ」
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);
                #endregion

                #region 「行削除」,「行挿入」追加
                // A second anchor: the row delete and row insert entries go just below "次移動(&F)".
                // This search runs after the four items above were added, so its indices already
                // count them. If that caption is missing, insertItemsIndex keeps the paste-based
                // position, which puts the entries above the block just inserted.
                for (int i = 0; i < subMenu.DropDownItems.Count; i++)
                {
                    if (subMenu.DropDownItems[i].Text == "次移動(&F)")
                    {
                        insertItemsIndex = i + 1;
                        break;
                    }
                }
                // Inserted as delete, then insert, then separator at one index, which leaves
                // separator, 行挿入, 行削除 below 次移動. Both entries start disabled.
                ToolStripMenuItem insertMenuItem_lineDelete = new ToolStripMenuItem("行削除(&D)");
                insertMenuItem_lineDelete.Enabled = false;
                insertMenuItem_lineDelete.ShortcutKeys = Keys.D | Keys.Control;
                subMenu.DropDownItems.Insert(insertItemsIndex, insertMenuItem_lineDelete);

                CommandManager.SetCommandItem(insertMenuItem_lineDelete, m_CommandItemLineDelete);

                ToolStripMenuItem insertMenuItem_lineInsert = new ToolStripMenuItem("行挿入(&I)");
                insertMenuItem_lineInsert.Enabled = false;
                insertMenuItem_lineInsert.ShortcutKeys = Keys.I | Keys.Control;
                subMenu.DropDownItems.Insert(insertItemsIndex, insertMenuItem_lineInsert);

                CommandManager.SetCommandItem(insertMenuItem_lineInsert, m_CommandItemLineInsert);

                // セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);
                #endregion
            }

            // "設定(&S)"へ"行削除確認"のメニュー追加
            foreach (ToolStripMenuItem item in MainMenu.Items)
            {
                // Index 0 puts the settings entries at the top of that dropdown.
                if (item.Text == "設定(&S)")
                {
                    subMenu = item;
                    insertItemsIndex = 0;
                    break;
                }
            }

            // Each insert goes to index 0, so the entries end up in reverse order: 入力機能の設定,
            // 入力…の初期値設定, separator, フセン, separator, 内部取引区分の設定, separator, 税計算, separator, then the
            // menu's original items.
            if (subMenu != null)
            {
                // セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);

                // 税計算
                insertItem = new ToolStripMenuItem("税計算(&T)");
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                // The tax submenu children are appended with Add, so they keep the written order:
                // four debit (借方) choices, then four credit (貸方) choices. Each has its own command
                // item, and the toolbar's tax dropdown binds the same eight.
                ToolStripMenuItem taxMenyItem = new ToolStripMenuItem("借方 - 指定なし(&N)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxDrNoneSpecified);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("借方 - 税計算しない(&D)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxDrNo);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("借方 - 内税自動計算(&J)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxDrIn);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("借方 - 外税自動計算(&L)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxDrOut);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("貸方 - 指定なし(&M)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxCrNoneSpecified);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("貸方 - 税計算しない(&E)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxCrNo);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("貸方 - 内税自動計算(&I)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxCrIn);
                insertItem.DropDownItems.Add(taxMenyItem);

                taxMenyItem = new ToolStripMenuItem("貸方 - 外税自動計算(&O)");
                CommandManager.SetCommandItem(taxMenyItem, m_CommandItemTaxCrOut);
                insertItem.DropDownItems.Add(taxMenyItem);

                //セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);

                // 内部取引区分の設定
                insertItem = new ToolStripMenuItem("内部取引区分の設定(&I)...");

                CommandManager.SetCommandItem(insertItem, m_CommandItemInTran);
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                //セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);

                // フセン
                insertItem = new ToolStripMenuItem("フセン(&L)...");
                CommandManager.SetCommandItem(insertItem, m_CommandItemLabel);
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                //セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Insert(insertItemsIndex, separator);

                // 入力事業区分初期値設定
                insertItem = new ToolStripMenuItem(string.Format("入力{0}の初期値設定(&I)...", TORMETO.Acc.BusinessEntity.TermTool.事業));
                // The caption is built from TermTool.事業, so the term shown comes from that value.
                CommandManager.SetCommandItem(insertItem, m_CommandItemInitBuSetting);
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                // 入力機能の設定
                insertItem = new ToolStripMenuItem("入力機能の設定(&N)...");
                CommandManager.SetCommandItem(insertItem, m_CommandItemInputSetting);
                subMenu.DropDownItems.Insert(insertItemsIndex, insertItem);

                // 行削除確認
                insertItem = new ToolStripMenuItem("行削除確認(&D)");
                CommandManager.SetCommandItem(insertItem, m_CommandItemLineDeleteByConfirming);
                // Placed by position rather than at index 0: the index of SettingsItemConfirmSave
                // in SettingsMenu plus one. If that item is absent, IndexOf returns -1 and the
                // entry goes to index 0.
                subMenu.DropDownItems.Insert(SettingsMenu.DropDownItems.IndexOf(SettingsItemConfirmSave) + 1, insertItem);

            }

            // "表示(&V)"へ"明細形式"のメニュー追加

            foreach (ToolStripMenuItem item in MainMenu.Items)
            {
                if (item.Text == "表示(&V)")
                {
                    subMenu = item;
                    insertItemsIndex = 0;
                    break;
                }
            }

            // View entries are appended at the bottom with Add; the index reset above plays no
            // part here.
            if (subMenu != null)
            {
                // セパレータ
                separator = new ToolStripSeparator();
                subMenu.DropDownItems.Add(separator);

                // 明細形式
                insertItem = new ToolStripMenuItem("明細形式(&D)");

                // The two style items are existing form fields rather than objects created here.
                // They are bound to their command items and nested under 明細形式.
                CommandManager.SetCommandItem(m_DisplayMenuItemStyle_Normal, m_CommandItemDisplayStyleNormal);
                insertItem.DropDownItems.Add(m_DisplayMenuItemStyle_Normal);

                CommandManager.SetCommandItem(m_DisplayMenuItemStyle_V12, m_CommandItemDisplayStyleV12);
                insertItem.DropDownItems.Add(m_DisplayMenuItemStyle_V12);

                subMenu.DropDownItems.Add(insertItem);
            }

            // ResumeLayout(false) skips the immediate layout, and PerformLayout then runs a single
            // pass over all the inserted items.
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();

        }

        /// <summary>
        /// Adds toolbar buttons, each placed after an anchor found with IndexOf. Some anchors are
        /// items added earlier in this same method, so the blocks must run in this order. A missing
        /// anchor makes IndexOf return -1, and insertIndex becomes 0.
        /// </summary>
        private void InitializeToolStrip()
        {
            int insertIndex = 0;

            ToolBar.SuspendLayout();

            #region 行ボタン,削除挿入
            // Delete, insert and separator all go in at the slot after ToolItemNext, so the
            // toolbar reads separator, 行挿入, 行削除 there. These buttons share command items with the
            // edit menu's row entries.
            insertIndex = ToolBar.Items.IndexOf(ToolItemNext) + 1;
            ToolStripSeparator separator;
            ToolStripButton insertButton = new ToolStripButton("行削除");
            insertButton.Enabled = false;
            insertButton.TextImageRelation = TextImageRelation.ImageAboveText;
            insertButton.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行削除;
            insertButton.ImageScaling = ToolStripItemImageScaling.None;
            // Magenta pixels in the image are drawn transparent; ImageScaling None keeps the image
            // at its native size.
            insertButton.ImageTransparentColor = Color.Magenta;
            ToolBar.Items.Insert(insertIndex, insertButton);
            CommandManager.SetCommandItem(insertButton, m_CommandItemLineDelete);

            insertButton = new ToolStripButton("行挿入");
            insertButton.Enabled = false;
            insertButton.TextImageRelation = TextImageRelation.ImageAboveText;
            insertButton.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Edit_行挿入;
            insertButton.ImageScaling = ToolStripItemImageScaling.None;
            insertButton.ImageTransparentColor = Color.Magenta;
            ToolBar.Items.Insert(insertIndex, insertButton);
            CommandManager.SetCommandItem(insertButton, m_CommandItemLineInsert);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(insertIndex, separator);
            #endregion

            #region 税計算

            // The separator is added last at the same index, so it lands in front of the tax
            // dropdown, after ToolItemDelete.
            insertIndex = ToolBar.Items.IndexOf(ToolItemDelete) + 1;
            ToolStripDropDownButton taxMenyItem = new ToolStripDropDownButton("税計算");
            taxMenyItem.TextImageRelation = TextImageRelation.ImageAboveText;
            taxMenyItem.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Acc_税計算;
            taxMenyItem.ImageScaling = ToolStripItemImageScaling.None;
            taxMenyItem.ImageTransparentColor = Color.Magenta;

            ToolBar.Items.Insert(insertIndex, taxMenyItem);

            ToolStripMenuItem drknone = new ToolStripMenuItem("借方 - 指定なし");
            CommandManager.SetCommandItem(drknone, m_CommandItemTaxDrNoneSpecified);
            taxMenyItem.DropDownItems.Add(drknone);

            ToolStripMenuItem drk = new ToolStripMenuItem("借方 - 税計算しない");
            CommandManager.SetCommandItem(drk, m_CommandItemTaxDrNo);
            taxMenyItem.DropDownItems.Add(drk);

            ToolStripMenuItem drkj = new ToolStripMenuItem("借方 - 内税自動計算");
            CommandManager.SetCommandItem(drkj, m_CommandItemTaxDrIn);
            taxMenyItem.DropDownItems.Add(drkj);

            ToolStripMenuItem drkl = new ToolStripMenuItem("借方 - 外税自動計算");
            CommandManager.SetCommandItem(drkl, m_CommandItemTaxDrOut);
            taxMenyItem.DropDownItems.Add(drkl);

            ToolStripMenuItem crknone = new ToolStripMenuItem("貸方 - 指定なし");
            CommandManager.SetCommandItem(crknone, m_CommandItemTaxCrNoneSpecified);
            taxMenyItem.DropDownItems.Add(crknone);

            ToolStripMenuItem crk = new ToolStripMenuItem("貸方 - 税計算しない");
            CommandManager.SetCommandItem(crk, m_CommandItemTaxCrNo);
            taxMenyItem.DropDownItems.Add(crk);

            ToolStripMenuItem crkj = new ToolStripMenuItem("貸方 - 内税自動計算");
            CommandManager.SetCommandItem(crkj, m_CommandItemTaxCrIn);
            taxMenyItem.DropDownItems.Add(crkj);

            ToolStripMenuItem crkl = new ToolStripMenuItem("貸方 - 外税自動計算");
            CommandManager.SetCommandItem(crkl, m_CommandItemTaxCrOut);
            taxMenyItem.DropDownItems.Add(crkl);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(insertIndex, separator);
            #endregion

            #region フセン

            // Anchored on the tax dropdown just inserted. The separator again ends up before the
            // button, giving tax, separator, フセン.
            insertIndex = ToolBar.Items.IndexOf(taxMenyItem) + 1;
            ToolStripButton toolStripButtonLabel = new ToolStripButton();
            CommandManager.SetCommandItem(toolStripButtonLabel, m_CommandItemLabel);
            toolStripButtonLabel.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Attr_フセン;
            toolStripButtonLabel.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonLabel.ImageTransparentColor = Color.Magenta;
            toolStripButtonLabel.Name = "ToolStripButtonLabel";
            toolStripButtonLabel.Size = new Size(48, 42);
            toolStripButtonLabel.Text = "フセン";
            toolStripButtonLabel.TextImageRelation = TextImageRelation.ImageAboveText;
            ToolBar.Items.Insert(insertIndex, toolStripButtonLabel);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(insertIndex, separator);
            #endregion

            #region 内部取引

            // The same pattern, anchored on the label button. After ToolItemDelete the sequence
            // reads separator, 税計算, separator, フセン, separator, 内部取引.
            insertIndex = ToolBar.Items.IndexOf(toolStripButtonLabel) + 1;
            ToolStripButton toolStripButtonInTran = new ToolStripButton();
            CommandManager.SetCommandItem(toolStripButtonInTran, m_CommandItemInTran);
            toolStripButtonInTran.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Acc_内部取引区分;
            toolStripButtonInTran.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonInTran.ImageTransparentColor = Color.Magenta;
            toolStripButtonInTran.Name = "ToolStripButtonInTran";
            toolStripButtonInTran.Size = new Size(60, 42);
            toolStripButtonInTran.Text = "内部取引";
            toolStripButtonInTran.TextImageRelation = TextImageRelation.ImageAboveText;
            ToolBar.Items.Insert(insertIndex, toolStripButtonInTran);

            separator = new ToolStripSeparator();
            ToolBar.Items.Insert(insertIndex, separator);

            #endregion

            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
        }

        /// <summary>
        /// Creates the form's four reference dialogs, loads the reference and input settings, then
        /// fills dialog contents through InitRefDialogItem. Every dialog sorts by code, uses manual
        /// positioning with AutoStartPosition off, and shares the RefDialog_VisibleChanged and
        /// RefDialog_FormClosed handlers. Only the account and business-unit dialogs receive items
        /// in this path.
        /// </summary>
        internal void InitializeEntities()
        {
            #region 勘定科目＋補助参照ダイアログの初期化

            m_RefDialogEx = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>(Controller.ClientInfo);
            m_RefDialogEx.EnableExtension = true;
            m_RefDialogEx.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
            m_RefDialogEx.StartPosition = FormStartPosition.Manual;
            m_RefDialogEx.AutoStartPosition = false;

            // 変換連動コードの桁数を設定する
            m_RefDialogEx.ExtensionSetting.KmkCodeLength = (int)Controller.Comp.KmkCodeLength;
            // Each code length is cast to int from the company settings in Controller.Comp and
            // handed to the dialog's extension settings.
            m_RefDialogEx.ExtensionSetting.HojoCodeLength = (int)Controller.Comp.HojoCodeLength;
            m_RefDialogEx.ExtensionSetting.CyuCodeLength = (int)Controller.Comp.CyuCodeLength;
            m_RefDialogEx.ExtensionSetting.ShoCodeLength = (int)Controller.Comp.ShoCodeLength;

            m_RefDialogEx.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            m_RefDialogEx.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);
            #endregion

            #region 税区分参照ダイアログの初期化

            m_RefDialogTax = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.BusinessEntity.BETaxClass>(Controller.ClientInfo);
            // The tax class dialog shows the show-all checkbox, enabled and initially unchecked.
            // Toggling it raises ShowAllEntityCheckedChanged, which goes to
            // m_RefDialogTaxClass_ShowAllEntityCheckedChanged.
            m_RefDialogTax.ShowAllEntityCheckedChanged += new EventHandler<TORMETO.Acc.UIParts.Dialogs.ShowAllEntityCheckedChangedEventArgs>(m_RefDialogTaxClass_ShowAllEntityCheckedChanged);
            m_RefDialogTax.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
            m_RefDialogTax.StartPosition = FormStartPosition.Manual;
            m_RefDialogTax.AutoStartPosition = false;
            m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
            m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            m_RefDialogTax.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            m_RefDialogTax.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            #endregion

            #region 事業区分参照ダイアログの初期化


            m_RefDialogBu = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BEBuEx>(Controller.ClientInfo);
            m_RefDialogBu.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
            m_RefDialogBu.StartPosition = FormStartPosition.Manual;
            m_RefDialogBu.AutoStartPosition = false;
            m_RefDialogBu.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            m_RefDialogBu.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            #endregion

            #region 摘要参照ダイアログの初期化

            m_RefDialogRem = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.BusinessEntity.BERem>(Controller.ClientInfo);
            // The summary dialog also subscribes to ShowAllEntityCheckedChanged, but its checkbox
            // properties are not set here.
            m_RefDialogRem.ShowAllEntityCheckedChanged += new EventHandler<TORMETO.Acc.UIParts.Dialogs.ShowAllEntityCheckedChangedEventArgs>(m_RefDialogRem_ShowAllEntityCheckedChanged);
            m_RefDialogRem.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
            m_RefDialogRem.StartPosition = FormStartPosition.Manual;
            m_RefDialogRem.AutoStartPosition = false;
            m_RefDialogRem.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            m_RefDialogRem.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);

            #endregion

            #region 入力・参照の設定


            // Loaded before InitRefDialogItem runs and kept on the form in m_RefAndInputSetting.
            m_RefAndInputSetting = TORMETO.Acc.ClCommon.JournalProfile.GetRefAndInputSetting(Controller.ClientInfo, Controller.Comp);
            #endregion

            InitRefDialogItem();
        }

        /// <summary>
        /// Refreshes dialog contents from the controller's master data. Each dialog is cleared
        /// before its items are added, so repeat calls replace items instead of duplicating them.
        /// Does nothing when Controller is null. It also resets Controller.InitialBu on every call.
        /// </summary>
        private void InitRefDialogItem()
        {
            if (Controller == null)
            {
                return;
            }
            #region 勘定科目＋補助参照ダイアログの初期化

            List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList = Controller.JournalMasters.GetFilteredKmkList();
            // A set of permitted account ids, so the sub-account filter below can look each one up
            // directly instead of scanning kmkList.
            HashSet<int> filteredKmkSet = new HashSet<int>(kmkList.Select(beKmk => beKmk.Id));
            List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList = Controller.HojoList.FindAll((TORMETO.Acc.BusinessEntity.BEHojoSimple hojo) =>
            {
                // A sub-account is kept only if its account lock is MasterLockType.None and its
                // KmkId is in the filtered account set. For example, an unlocked sub-account whose
                // account is missing from kmkList is dropped.
                return (hojo.KmkLockType == TORMETO.Acc.BusinessEntity.MasterLockType.None) && filteredKmkSet.Contains(hojo.KmkId);
            }
            );

            List<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx> lst = new List<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>();
            // Accounts come first in the combined list, followed by sub-accounts, both converted
            // to BERefEntityEx.
            lst.AddRange(TORMETO.Acc.UIParts.Dialogs.RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
            lst.AddRange(TORMETO.Acc.UIParts.Dialogs.RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));

            // 拡張参照ダイアログ
            m_RefDialogEx.Items.Clear();
            m_RefDialogEx.Items.AddRange(lst);
            // After the items are loaded, the dialog also receives the lock state for
            // Controller.MgrId, the account list and the attribute groups.
            m_RefDialogEx.UpdateKmkWindLock(Controller.MgrId);
            m_RefDialogEx.UpdateKmk(kmkList);
            m_RefDialogEx.UpdateKmkFilter(Controller.KmkAttributeGroupList);

            #endregion

            #region 事業区分参照ダイアログの初期化

            m_RefDialogBu.Items.Clear();
            // The business-unit list is filtered by the same MgrId later used to choose the
            // initial business unit.
            m_RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.MgrId));

            #endregion

            // 入力設定の事業初期値を取得
            Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
        }

        #region <<データチェック>>

        /// <summary>
        /// Checks the code first, then the name, so only the first missing field is reported and
        /// focused. When both are present it runs BEAuto's static validators on code, name and kana
        /// and returns true.
        /// </summary>
        private bool ValidateHeader(TORMETO.Acc.BusinessEntity.BEAuto beAuto)
        {
            bool ret = true;
            string errMsg = string.Empty;
            Control errCtrl = null;

            // A null or empty code gives a message naming コード and focuses the code edit control;
            // the name check is then skipped.
            if (string.IsNullOrEmpty(beAuto.Code))
            {
                errMsg = string.Format("{0}を入力してください。", "コード");
                errCtrl = GetCodeEditControl();
                ret = false;
            }
            else if (string.IsNullOrEmpty(beAuto.Name))
            {
                errMsg = string.Format("{0}を入力してください。", "自動仕訳名");
                errCtrl = LabeledTextBoxTitle;
                ret = false;
            }

            if (ret)
            {
                // Runs only when both required fields are present. Each validator receives the
                // field value twice, along with true.
                TORMETO.Acc.BusinessEntity.BEAuto.ValidateCode(beAuto.Code, true, beAuto.Code);
                TORMETO.Acc.BusinessEntity.BEAuto.ValidateName(beAuto.Name, true, beAuto.Name);
                TORMETO.Acc.BusinessEntity.BEAuto.ValidateKana(beAuto.Kana, true, beAuto.Kana);
            }

            // 検証結果を通知
            if (ret == false)
            {
                // The message is shown first, and focus then moves to the control that caused the
                // error.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, errMsg, Controller.ProgramName);
                }

                if (errCtrl != null)
                {
                    errCtrl.Focus();
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks detail rows. Find walks DataList in order and stops at the first row that breaks
        /// a rule. Rows before that point with an account on either side are collected into
        /// addEntries, which then get a gap check and per-field validation. Returns false on a row
        /// error, when the user declines the gap question, or when no row has an account.
        /// </summary>
        private bool ValidateData(TORMETO.Acc.BusinessEntity.BEAuto beAuto)
        {

            List<TORMETO.Acc.BusinessEntity.BEAutoEntry> addEntries = new List<TORMETO.Acc.BusinessEntity.BEAutoEntry>();
            string errorCellName = string.Empty;
            string errorMessage = string.Empty;
            TORMETO.Acc.BusinessEntity.BEAutoEntry errorEntry = beAuto.DataList.Find(
                delegate(TORMETO.Acc.BusinessEntity.BEAutoEntry beAutoEntry)
                {
                    // A debit side with no account but any other debit value set (DrHojoId,
                    // DrShoId, DrBuId, DrMoney or DrTaxClassId) is an error.
                    if ((beAutoEntry.DrKmkId == 0) && (beAutoEntry.DrHojoId != 0 || beAutoEntry.DrShoId != 0 || beAutoEntry.DrBuId != 0 || beAutoEntry.DrMoney != Decimal.Zero || beAutoEntry.DrTaxClassId != 0))
                    {
                        errorMessage = "{0}行目の仕訳を入力してください。";
                        errorCellName = "DrMoney";
                        return true;
                    }
                    else if ((beAutoEntry.CrKmkId == 0) && (beAutoEntry.CrHojoId != 0 || beAutoEntry.CrShoId != 0 || beAutoEntry.CrBuId != 0 || beAutoEntry.CrMoney != Decimal.Zero || beAutoEntry.CrTaxClassId != 0))
                    {
                        errorMessage = "{0}行目の仕訳を入力してください。";
                        errorCellName = "DrMoney";
                        return true;
                    }
                    else if ((beAutoEntry.DrKmkId == 0) && (beAutoEntry.CrKmkId == 0) && !string.IsNullOrEmpty(beAutoEntry.Summary))
                    {
                        errorMessage = "{0}行目の仕訳を入力してください。";
                        errorCellName = "DrMoney";
                        return true;
                    }
                    else if (beAutoEntry.DrKmkId != 0 || beAutoEntry.CrKmkId != 0)
                    {
                        addEntries.Add(beAutoEntry);
                    }

                    return false;
                }
             );

            if (errorEntry != null)
            {
                // The line number fills {0}, and focus goes to the row at LineNumber - 1, since
                // rows are indexed from 0. For example, LineNumber 3 gives the message "3行目…" and
                // focus on row 2.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, string.Format(errorMessage, errorEntry.LineNumber), Controller.ProgramName);

                if (!string.IsNullOrEmpty(errorCellName))
                {
                    int rowIndex = errorEntry.LineNumber - 1;
                    SetCellFocus(rowIndex, errorCellName);
                }
                return false;
            }

            if (addEntries.Count > 0)
            {
                // 自動仕訳のデータチェック
                for (int i = 0; addEntries.Count > i + 1; i++)
                {
                    if (addEntries[i + 1].LineNumber - addEntries[i].LineNumber > 1)
                    {

                        if (TORMETO.UITools.TormetoMessageBox.ShowQuestion(this, TORMETO.Acc.ClTools.JournalCommonMessage.Question.NotInputLineDelete, Controller.ProgramName, true))
                        {
                            break;
                        }
                        return false;

                    }
                }

                // Every collected row runs through the BEAutoEntry static validators for both
                // sides' business unit, account, sub-account, DrShoId/CrShoId, tax class and
                // money, then the summary.
                addEntries.ForEach(delegate(TORMETO.Acc.BusinessEntity.BEAutoEntry entry)
                {
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrHojoId(entry.DrHojoId, true, entry.DrHojoId);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrShoId(entry.CrShoId, true, entry.CrShoId);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrTaxClassId(entry.DrTaxClassId, true, entry.DrTaxClassId);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrTaxClassId(entry.CrTaxClassId, true, entry.CrTaxClassId);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);

                    TORMETO.Acc.BusinessEntity.BEAutoEntry.ValidateSummary(entry.Summary, true, entry.Summary);
                }
                );
            }else{
                // No row has an account, so the entry is treated as empty: a message is shown and
                // false is returned.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "仕訳を入力してください。", Controller.ProgramName);
                    return false;
            }


            return true;
        }
        #endregion
    }
}
