/*
 * Builds, fills and shows the lookup popups for the slip entry form: one shared extended popup for
 * accounts and their lower levels, plus separate popups for tax class, department, description and
 * standard description. InitializRefDialog creates the popups and wires their visibility, close
 * and show-all events. InitRefDialogItem then loads the account and department lists from the
 * controller's master data, so it needs the controller to be set first. Each Show method places
 * its popup at the table's reference button, narrows or rebuilds the items for the row and cell
 * being edited, preselects the current value and opens the popup through BeginInvoke. The tax,
 * department and description popups rebuild their items when the user toggles the show-all check
 * box, and application id "Ssc20" narrows departments to the logged-on user's department group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Sheets.OwnerDraw;
using TORMETO.UITools;
using TORMETO.EBTool;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 入出金伝票入力画面です。
    /// </summary>
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        //EventHandler
        void RefDialog_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // The department toggle only rebuilds the list; UpdateRefDialogItems reads the new
            // check state itself.
            UpdateRefDialogItems();
        }

        void RefDialogTaxClass_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
        {
            // Items are cleared before refilling so entries from the previous check state are
            // dropped.
            m_RefDialogTax.Items.Clear();
            List<BETaxClass> taxClassList = this.Controller.DataSource.TaxClasses.ToList();
            // Checked shows every tax class that survives the company filter. Unchecked narrows
            // the list to the tax class already set on the row.
            if (args.Checked)
            {
                // 全消費税区分を表示する
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(taxClassList, this.Comp));
            }
            else
            {
                // The row is taken from TableDenp.InputRow, the row being edited, so this handler
                // relies on the table's input position still pointing at the row the popup was
                // opened for.
                BEDealReceivedJournal data = ViewDocument.InputSlipDataList[this.TableDenp.InputRow];
                // 摘要に紐付く消費税区分を表示
                BETaxClass taxClass = null;
                // Cell name "TaxClassCodeMain" reads the main side's tax class, and any other cell
                // name reads the match side's.
                if (this.TableDenp.InputName == "TaxClassCodeMain")
                {
                    taxClass = this.Controller.JournalMasters.GetTaxClass(data.MainElements.TaxClassId);
                }
                else
                {
                    taxClass = this.Controller.JournalMasters.GetTaxClass(data.MatchElements.TaxClassId);
                }
                // When the row has no tax class, the unnarrowed company list is used instead of a
                // code-narrowed one.
                if (taxClass != null)
                {
                    // 紐づく消費税区分
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(taxClassList, taxClass.Code, this.Comp));
                }
                else
                {
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(taxClassList, this.Comp));
                }

            }
            // UpdateListEntities redraws the popup from the refilled Items collection.
            this.m_RefDialogTax.UpdateListEntities();
        }

        void RefDialogRem_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // This uses the same clear-then-refill pattern as the tax handler, with
            // FilteredRemList applied to the current input row when unchecked.
            this.m_RefDialogRem.Items.Clear();
            if (e.Checked)
            {
                // 全摘要を表示する
                this.m_RefDialogRem.Items.AddRange(this.Controller.DataSource.Rems);
            }
            else
            {
                List<BERem> rems = Controller.JournalMasters.FilteredRemList(ViewDocument.InputSlipDataList[this.TableDenp.InputRow],
                    Controller.DataSource.Rems.ToList());
                this.m_RefDialogRem.Items.AddRange(rems);
            }
            this.m_RefDialogRem.UpdateListEntities();
        }

        /// <summary>
        /// 参照ポップアップを初期化します。
        /// </summary>
        private void InitializRefDialog()
        {
            // This one popup serves the account, Hojo, Cyu and Sho lookups. Each Show method
            // changes its ExtensionSetting.Type and ListViewFilter rather than creating a new
            // dialog.
            this.m_RefDialogEx = new AccRefDialog<BERefEntityEx>(this.Controller.ClientInfo);
            this.m_RefDialogEx.EnableExtension = true;
            this.m_RefDialogEx.SortColumnType = RefColumnType.Code;
            // With manual start position and AutoStartPosition off, the Show methods can place
            // each popup at the reference button through Location.
            this.m_RefDialogEx.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogEx.AutoStartPosition = false;
            // Code lengths come from the company settings so the extended popup can size its code
            // columns.
            this.m_RefDialogEx.ExtensionSetting.KmkCodeLength = this.Comp.KmkCodeLength;
            this.m_RefDialogEx.ExtensionSetting.HojoCodeLength = this.Comp.HojoCodeLength;
            this.m_RefDialogEx.ExtensionSetting.CyuCodeLength = this.Comp.CyuCodeLength;
            this.m_RefDialogEx.ExtensionSetting.ShoCodeLength = this.Comp.ShoCodeLength;
            // Every popup shares the same VisibleChanged and FormClosed handlers.
            this.m_RefDialogEx.VisibleChanged += RefDialog_VisibleChanged;
            this.m_RefDialogEx.FormClosed += RefDialog_FormClosed;

            // 消費税区分
            this.m_RefDialogTax = new AccRefDialog<BETaxClass>(this.Controller.ClientInfo);
            // The tax popup starts unchecked, so on the first open the list is narrowed to the
            // row's tax class.
            this.m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;
            this.m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;
            this.m_RefDialogTax.ShowAllEntityCheckedChanged += RefDialogTaxClass_ShowAllEntityCheckedChanged;
            this.m_RefDialogTax.SortColumnType = RefColumnType.Code;
            this.m_RefDialogTax.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogTax.AutoStartPosition = false;
            this.m_RefDialogTax.VisibleChanged += RefDialog_VisibleChanged;
            this.m_RefDialogTax.FormClosed += RefDialog_FormClosed;

            // 部門
            this.m_RefDialogBu = new AccRefDialog<BEBuEx>(this.Controller.ClientInfo);
            this.m_RefDialogBu.SortColumnType = RefColumnType.Code;
            this.m_RefDialogBu.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogBu.AutoStartPosition = false;
            // The department show-all box is visible, and starts checked, only when the
            // application id is "Ssc20". Elsewhere it stays hidden and unchecked.
            this.m_RefDialogBu.ShowAllEntityCheckBoxVisible = ApplicationConfig.AppId == "Ssc20";
            this.m_RefDialogBu.ShowAllEntityCheckBoxChecked = ApplicationConfig.AppId == "Ssc20";
            this.m_RefDialogBu.ShowAllEntityCheckBoxText = JournalCommonMessage.ControlText.ShowAllBuCheckBox;

            this.m_RefDialogBu.VisibleChanged += RefDialog_VisibleChanged;
            this.m_RefDialogBu.FormClosed += RefDialog_FormClosed;
            this.m_RefDialogBu.ShowAllEntityCheckedChanged += RefDialog_ShowAllEntityCheckedChanged;

            //摘要
            this.m_RefDialogRem = new AccRefDialog<BERem>(this.Controller.ClientInfo);
            // Visibility of this popup's show-all box is decided per row in ShowRemRefDialog, not
            // here.
            this.m_RefDialogRem.ShowAllEntityCheckedChanged += RefDialogRem_ShowAllEntityCheckedChanged;
            this.m_RefDialogRem.SortColumnType = RefColumnType.Code;
            this.m_RefDialogRem.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogRem.AutoStartPosition = false;
            this.m_RefDialogRem.VisibleChanged += RefDialog_VisibleChanged;
            this.m_RefDialogRem.FormClosed += RefDialog_FormClosed;

            // 定型摘要
            this.m_RefDialogAuto = new AccRefDialog<BEAuto>(this.Controller.ClientInfo);
            this.m_RefDialogAuto.SortColumnType = RefColumnType.Code;
            this.m_RefDialogAuto.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogAuto.AutoStartPosition = false;
            this.m_RefDialogAuto.VisibleChanged += RefDialog_VisibleChanged;
            this.m_RefDialogAuto.FormClosed += RefDialog_FormClosed;


            // 区分マスタ設定の取得
            this.m_RefAndInputSetting = ClCommon.JournalProfile.GetRefAndInputSetting(this.Controller.ClientInfo, this.Comp);
            // Both flags are set to true after loading, overriding whatever values the profile
            // returned.
            this.m_RefAndInputSetting.IsMatchBuCopy = true;// 貸借逆仕訳で相手貸借部門複写するかどうか
            this.m_RefAndInputSetting.IsAutoInTran = true;//着手時に貸借フォーカス間移動を行うかどうか
        }

        /// <summary>
        /// Fills the account-side and department popups. It returns without changes while
        /// Controller is null.
        /// </summary>
        private void InitRefDialogItem()
        {
            if (Controller == null)
            {
                return;
            }

            // 科目、貸借区分のないボタン科目を利用者設定に合わせて絞り込み
            IEnumerable<BEKmk> filteredKmkIEnum = Controller.JournalMasters.GetFilteredKmkList().Where(
                target => target.IsExpansionType(KmkExpansionFlags.貸借区分変更可)
                && target.KmkGroupLevel == KmkGroupLevel.None);

            // Only accounts whose debit/credit side may change and that are not group entries are
            // kept. Their ids go into a set so that each sub-account can be tested against it in
            // constant time.
            HashSet<int> filteredKmkSet = new HashSet<int>(filteredKmkIEnum.Select(beKmk => beKmk.Id));

            // 補助科目を利用者設定に合わせて絞り込み
            List<BEHojoSimple> filteredHojoList = Controller.ConditionData.HojoSimpleList.Where(
                hojo => hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId)).ToList();

            // Accounts and their unlocked sub-accounts go into one list. The extended popup later
            // narrows this list by EntityType and ParentId when it is shown.
            List<BERefEntityEx> list = new List<BERefEntityEx>();

            list.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredKmkIEnum));
            list.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(filteredHojoList));

            this.m_RefDialogEx.Items.Clear();
            this.m_RefDialogEx.Items.AddRange(list);
            // After the items are set, the popup is given lock data for the current manager id,
            // the filtered accounts and the attribute groups.
            this.m_RefDialogEx.UpdateKmkWindLock(Controller.DataSource.MgrId);
            this.m_RefDialogEx.UpdateKmk(filteredKmkIEnum);
            this.m_RefDialogEx.UpdateKmkFilter(Controller.DataSource.KmkAttributeGroups);

            // 部門
            this.m_RefDialogBu.Items.Clear();
            // This initial department list is not narrowed by user group. UpdateRefDialogItems
            // replaces it each time the department popup opens.
            this.m_RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.DataSource.MgrId));
            // InitialBu for the current manager is also computed here and stored on the data
            // source.
            Controller.DataSource.InitialBu = Controller.JournalMasters.GetInitialBu(this.Controller.DataSource.MgrId, false);

            // 定型摘要
            this.m_RefDialogAuto.MgrList = new List<BEMgr>(Controller.DataSource.Mgrs);
        }

        /// <summary>
        /// Only validates its argument: a null referenceMaster raises the argument-null exception
        /// from AccExceptionFactory.
        /// </summary>
        public void RefreshRelationalMaster(IReferenceMaster referenceMaster)
        {
            if (referenceMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("referenceMaster");
            }
        }

        /// <summary>
        /// 部門選択ダイアログの内容を現在の設定により更新します。
        /// </summary>
        private void UpdateRefDialogItems()
        {
            // 部門
            this.m_RefDialogBu.Items.Clear();

            // ssc20 のとき利用者所属部門で絞り込む
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // FirstOrDefault gives null when no group matches the logged-on user's BuGroupId.
                BEBuGroup userBuGroup = this.Controller.DataSource.BuGroups.FirstOrDefault(target => target.Id == this.Controller.DataSource.LogOnUser.BuGroupId);
                m_RefDialogBu.UpdateUserBuGroup(userBuGroup);
                // The list is narrowed to the user's group only when show-all is unchecked and the
                // group exists with a nonzero id. For example, group id 7 with the box unchecked
                // lists only group 7's departments, while id 0 or no group lists all departments
                // for the manager.
                if (!this.m_RefDialogBu.ShowAllEntityCheckBoxChecked && userBuGroup != null && userBuGroup.Id != 0)
                {
                    // SSC20 かつ すべて表示チェックが無効
                    this.m_RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(Controller.DataSource.MgrId, userBuGroup.Id));
                }
                else
                {
                    //nullのとき(部門指定なし）も、担当者名単独のデータ構成のため、部門未指定で検索
                    this.m_RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(Controller.DataSource.MgrId));
                }
                this.m_RefDialogBu.UpdateListEntities();
            }
            else
            {
                // Outside Ssc20, every department for the current manager is listed.
                this.m_RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(Controller.DataSource.MgrId));
            }
            this.m_RefDialogBu.UpdateListEntities();
        }
        /// <summary>
        /// 科目選択ダイアログを表示します。
        /// </summary>
        private void ShowKmkRefDialog(int row, string cellName)
        {
            // A null popup means initialization has not run, so the user sees the no-data message
            // instead.
            if (this.m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // The preselection is the row's current entity for the debit or credit side that
            // GetDrCrMode derives from cellName.
            this.m_RefDialogEx.SelectedItem = this.GetSelectedEntity(row, this.GetDrCrMode(cellName));
            this.m_RefDialogEx.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            this.m_RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            // The filter keeps only entries of type Kmk from the shared item list.
            this.m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.EntityType == EntityType.Kmk;

            // HasDisplayItems is checked after the filter is set, so it reflects the filtered
            // view.
            if (!this.m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // BeginInvoke defers Show until the current message has been handled, with this form
            // as the popup's owner.
            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助科目選択ダイアログを表示します。
        /// </summary>
        private void ShowHojoRefDialog(int row, string cellName)
        {
            if (this.m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            DrCrMode drCrMode = this.GetDrCrMode(cellName);
            // kmkId is captured by the filter lambda, so only Hojo entries whose ParentId equals
            // the row's account at open time appear. For example, if the account id is 12, only
            // children of 12 are listed.
            int kmkId = this.GetDataKmkId(row, drCrMode);

            this.m_RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
            this.m_RefDialogEx.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            this.m_RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            this.m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId &&
                entity.EntityType == EntityType.Hojo;

            if (!this.m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 中科目選択ダイアログを表示します。
        /// </summary>
        private void ShowCyuRefDialog(int row, string cellName)
        {
            if (this.m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            DrCrMode drCrMode = this.GetDrCrMode(cellName);
            // The Cyu level uses the same rule: ParentId must equal the account id on the row's
            // side.
            int kmkId = this.GetDataKmkId(row, drCrMode);

            this.m_RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
            this.m_RefDialogEx.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            this.m_RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            this.m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == kmkId &&
                entity.EntityType == EntityType.Cyu;

            if (!this.m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 小科目選択ダイアログを表示します。
        /// </summary>
        private void ShowShoRefDialog(int row, string cellName)
        {
            if (this.m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            DrCrMode drCrMode = this.GetDrCrMode(cellName);
            // For Sho, the parent id is read with GetDataHojoId on the row's side and compared
            // with each Sho entry's ParentId.
            int cyuId = this.GetDataHojoId(row, drCrMode);

            this.m_RefDialogEx.SelectedItem = this.GetSelectedEntity(row, drCrMode);
            this.m_RefDialogEx.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            this.m_RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
            this.m_RefDialogEx.ExtensionSetting.ListViewFilter = (entity) => entity.ParentId == cyuId &&
                entity.EntityType == EntityType.Sho;

            if (!this.m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 消費税区分の選択ダイアログを表示する。
        /// </summary>
        private void ShowTaxClassRefDialog(int row, string cellName)
        {

            //参照ポップアップがnullでないか
            if (this.m_RefDialogTax == null)
            {
                return;
            }

            // Location is reset on every open because the same popup instance is reused.
            this.m_RefDialogTax.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            List<BETaxClass> filterTaxClassList = null;

            m_RefDialogTax.Items.Clear();

            // Unlike the toggle handler, this method takes the row from its parameter and resolves
            // the tax class from ConditionData.TaxClassList.
            BEDealReceivedJournal data = this.ViewDocument.InputSlipDataList[row];
            // 摘要に紐付く消費税区分を表示
            BETaxClass taxClass = null;
            if (cellName == "TaxClassCodeMain")
            {
                taxClass = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MainElements.TaxClassId);
            }
            else
            {
                taxClass = Controller.ConditionData.TaxClassList.Find(target => target.Id == data.MatchElements.TaxClassId);
            }

            // The check state left from the last toggle decides whether the full list or the
            // narrowed list is built.
            if (this.m_RefDialogTax.ShowAllEntityCheckBoxChecked)
            {
                // 全消費税区分を表示する
                this.m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.DataSource.TaxClasses.ToList(), this.Comp));
            }
            else
            {
                if (taxClass != null)
                {
                    filterTaxClassList = ClTool.GetFilteredTaxClassList(Controller.ConditionData.TaxClassList, taxClass.Code, this.Comp);
                }
                // The unnarrowed list is used both when the row has no tax class and when
                // narrowing by its code returns no entries.
                if ((filterTaxClassList != null) && (filterTaxClassList.Count > 0))
                {
                    this.m_RefDialogTax.Items.AddRange(filterTaxClassList);
                }
                else
                {
                    this.m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.ConditionData.TaxClassList, this.Comp));
                }

            }

            if (!this.m_RefDialogTax.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // The preselection is set after the items are filled. It is null when the row has no
            // matching tax class.
            this.m_RefDialogTax.SelectedItem = taxClass;

            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogTax.Show), this);
        }

        /// <summary>
        /// 部門の選択ダイアログを表示する。
        /// </summary>
        private void ShowBuRefDialog(int row, string cellName)
        {
            //参照ポップアップがnullでなく、表示可能な項目があるかどうか
            if (this.m_RefDialogBu == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // The items are rebuilt from the current Ssc20 setting and check state first, and the
            // emptiness test then runs on the refreshed list.
            this.UpdateRefDialogItems();

            // If the refreshed list is empty, the user gets the no-data message and the popup is
            // not shown.
            if (!this.m_RefDialogBu.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            this.m_RefDialogBu.Location = ClTool.GetPopupLocation(TableDenp.RefButton);
            DrCrMode drCrMode = this.GetDrCrMode(cellName);
            // The preselection is first looked up by the department id on the row's side. If that
            // yields nothing, the cell's text is looked up as a code for the current manager.
            int buId = this.GetDataBuId(row, drCrMode);
            this.m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(buId, true);
            if (this.m_RefDialogBu.SelectedItem == null)
            {
                object value = this.GetOnLineValue(row, cellName, string.Empty);
                if (value != null)
                {
                    this.m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(value.ToString(), true, Controller.DataSource.MgrId);
                }
            }

            // In Ssc20, the show-all box is enabled only when IsShowAllBuCheckedEnabled returns
            // true. When it is disabled, the box is forced checked.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                //使用有無により、チェックをいれられるかを変更
                this.m_RefDialogBu.ShowAllEntityCheckBoxEnabled = IsShowAllBuCheckedEnabled(Controller.DataSource.MgrId);

                if (!this.m_RefDialogBu.ShowAllEntityCheckBoxEnabled)
                {
                    this.m_RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                }
            }

            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogBu.Show), this);
        }

        /// <summary>
        /// 利用者所属部門ありで、すべて表示チェック無効の判定。
        /// </summary>
        public bool IsShowAllBuCheckedEnabled(int mgrId)
        {

            // Outside Ssc20 the result is always false.
            if (ApplicationConfig.AppId != "Ssc20")
            {
                return false;
            }

            // 利用者 所属部門取得
            BEBuGroup userBuGroup = this.Controller.DataSource.BuGroups.FirstOrDefault(target => target.Id == this.Controller.DataSource.LogOnUser.BuGroupId);

            // Returns true only when the user's group exists, belongs to the given manager and has
            // a nonzero id. For example, group id 5 with MgrId 3 gives true for mgrId 3 and false
            // for mgrId 4.
            if ((userBuGroup != null) &&
                (userBuGroup.MgrId == mgrId) &&
                (userBuGroup.Id != 0)
               )
            {
                //利用者所属部門に対応するマネージャーでかつ無所属以外の場合、有効
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 摘要選択ダイアログを表示する。
        /// </summary>
        private void ShowRemRefDialog()
        {
            //参照ポップアップがnullでないか
            if (this.m_RefDialogRem == null)
            {
                return;
            }

            this.m_RefDialogRem.Location = ClTool.GetPopupLocation(TableDenp.RefButton);

            // The list is rebuilt on each open from FilteredRemList applied to the current input
            // row.
            m_RefDialogRem.Items.Clear();
            BEDealReceivedJournal data = this.ViewDocument.InputSlipDataList[this.TableDenp.InputRow];
            List<BERem> rems = Controller.JournalMasters.FilteredRemList(data,
                Controller.DataSource.Rems.ToList());

            // A null result adds nothing, so the emptiness check below shows the no-data message.
            if (rems != null)
            {
                // When narrowing kept as many descriptions as exist in total, checking show-all
                // would change nothing, so the box is hidden and disabled. For example, 40 of 40
                // hides the box, while 12 of 40 shows it with its label.
                if (rems.Count == Controller.DataSource.Rems.Count())
                {
                    this.m_RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    this.m_RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    this.m_RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    this.m_RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    this.m_RefDialogRem.ShowAllEntityCheckBoxText = @"全摘要を表示する(&A)";
                }
                this.m_RefDialogRem.Items.AddRange(rems);
            }


            if (!this.m_RefDialogRem.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // No description is preselected; the selection is cleared on each open.
            this.m_RefDialogRem.SelectedItem = null;
            this.BeginInvoke(new Action<IWin32Window>(this.m_RefDialogRem.Show), this);
        }
    }
}
