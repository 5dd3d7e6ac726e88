/*
 * Builds and fills the journal screens' reference dialogs. CreateRefDialogs makes one dialog for
 * each enabled flag through CreateRefDialog, which sends that dialog's result to its own closed
 * handler. FillRefDialogs then loads the subject/sub-account, tax, remark, automatic-entry,
 * management and reservation dialogs from the controller, clearing each one first. The department
 * dialog is loaded by UpdateRefDialogBuItem, narrowed to the selected department group, and its
 * show-all box swaps in the unfiltered list. The show-all hooks are virtual, so derived screens
 * can override them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面の参照ダイアログ（科目・補助、税区分、部門、摘要、入力支援、会計区分、定型仕訳）です。
    /// どのダイアログを使うかは派生クラスが RefDlg～Support で決め、InitRefDialog の前に設定します。
    /// </summary>
    public abstract partial class JournalCommonClientBase
    {
        #region 使うダイアログ（InitRefDialog の前に派生クラスが設定します）

        /// <summary>
        /// A flag that is false when CreateRefDialogs runs leaves the matching dialog property
        /// null. The fill and update methods below test for that null.
        /// </summary>
        protected bool RefDlgKmkSupport { get; set; } = true;
        protected bool RefDlgEntityExSupport { get; set; } = true;
        protected bool RefDlgHojoSupport { get; set; } = true;
        protected bool RefDlgHojoExSupport { get; set; } = true;
        protected bool RefDlgTaxClassSupport { get; set; } = true;
        protected bool RefDlgBuSupport { get; set; } = true;
        protected bool RefDlgRemSupport { get; set; } = true;
        protected bool RefDlgAutoSupport { get; set; } = true;
        /// <summary>
        /// The management dialog is the only one off by default; a screen must set this true to get
        /// RefDialogMgr.
        /// </summary>
        protected bool RefDlgMgrSupport { get; set; }
        protected bool RefDlgMgrBuEntityExSupport { get; set; } = true;
        protected bool RefDlgReserveSupport { get; set; } = true;

        #endregion

        #region ダイアログ

        /// <summary>
        /// CreateRefDialogs assigns these. Each one stays null while its flag was false.
        /// </summary>
        protected AccRefDialog<BERefEntityEx> RefDialogEx { get; private set; }
        protected AccRefDialog<BEHojo> RefDialogHojo { get; private set; }
        protected AccRefDialog<BEHojo> RefDialogHojoEx { get; private set; }
        protected AccRefDialog<BETaxClass> RefDialogTax { get; private set; }
        protected AccRefDialog<BEBuEx> RefDialogBu { get; private set; }
        protected AccRefDialog<BERem> RefDialogRem { get; private set; }
        protected AccRefDialog<BEAuto> RefDialogAuto { get; private set; }
        protected AccRefDialog<BEMgr> RefDialogMgr { get; private set; }
        protected AccRefDialog<BERefEntityEx> RefDialogMgrBuEx { get; private set; }
        protected AccRefDialog<BEReserve> RefDialogReserve { get; private set; }

        #endregion

        /// <summary>
        /// Must run before FillRefDialogs and UpdateRefDialogBuItem, which skip any dialog that
        /// does not exist yet.
        /// </summary>
        partial void CreateRefDialogs()
        {
            if (this.RefDlgEntityExSupport)
            {
                this.RefDialogEx = this.CreateRefDialog<BERefEntityEx>(this.RefDialogEntityExClosed);
                this.RefDialogEx.EnableExtension = true;
                // Controller and Comp must be available here. The extended dialog gets the
                // company's code lengths for subject, sub-account, middle and small codes.
                BEComp comp = this.Controller.Comp;
                this.RefDialogEx.ExtensionSetting.KmkCodeLength = (int)comp.KmkCodeLength;
                this.RefDialogEx.ExtensionSetting.HojoCodeLength = (int)comp.HojoCodeLength;
                this.RefDialogEx.ExtensionSetting.CyuCodeLength = (int)comp.CyuCodeLength;
                this.RefDialogEx.ExtensionSetting.ShoCodeLength = (int)comp.ShoCodeLength;
            }
            if (this.RefDlgHojoSupport)
            {
                this.RefDialogHojo = this.CreateRefDialog<BEHojo>(this.RefDialogHojoClosed);
            }
            if (this.RefDlgHojoExSupport)
            {
                this.RefDialogHojoEx = this.CreateRefDialog<BEHojo>(this.RefDialogHojoExClosed);
            }
            if (this.RefDlgTaxClassSupport)
            {
                this.RefDialogTax = this.CreateRefDialog<BETaxClass>(this.RefDialogTaxClassClosed);
                this.RefDialogTax.ShowAllEntityCheckBoxEnabled = true;
                this.RefDialogTax.ShowAllEntityCheckBoxVisible = true;
                // The tax dialog starts with show-all visible, enabled and unchecked. Toggling it
                // calls a virtual hook that does nothing in this base.
                this.RefDialogTax.ShowAllEntityCheckBoxChecked = false;
                this.RefDialogTax.ShowAllEntityCheckedChanged += (sender, e) => this.OnTaxClassRefDlgShowAllTaxClassCheckedChanged(e.Checked);
            }
            if (this.RefDlgBuSupport)
            {
                this.RefDialogBu = this.CreateRefDialog<BEBuEx>(this.RefDialogBuClosed);
                // Only the handler is attached here. UpdateRefDialogBuItem sets whether the
                // department box is enabled.
                this.RefDialogBu.ShowAllEntityCheckedChanged += (sender, e) => this.OnBuRefDlgShowAllBuCheckedChanged(e.Checked);
            }
            if (this.RefDlgRemSupport)
            {
                this.RefDialogRem = this.CreateRefDialog<BERem>(this.RefDialogRemClosed);
                this.RefDialogRem.ShowAllEntityCheckedChanged += (sender, e) => this.OnRemRefDlgShowAllRemCheckedChanged(e.Checked);
            }
            if (this.RefDlgAutoSupport)
            {
                this.RefDialogAuto = this.CreateRefDialog<BEAuto>(this.RefDialogAutoClosed);
            }
            if (this.RefDlgMgrSupport)
            {
                this.RefDialogMgr = this.CreateRefDialog<BEMgr>(this.RefDialogMgrClosed);
            }
            if (this.RefDlgMgrBuEntityExSupport)
            {
                this.RefDialogMgrBuEx = this.CreateRefDialog<BERefEntityEx>(this.RefDialogMgrBuEntityExClosed);
            }
            if (this.RefDlgReserveSupport)
            {
                this.RefDialogReserve = this.CreateRefDialog<BEReserve>(this.RefDialogReserveClosed);
            }
        }

        private AccRefDialog<TEntity> CreateRefDialog<TEntity>(Action<DialogResult> closed)
            where TEntity : TORMETO.BaseFramework.BusinessEntityBase, new()
        {
            // 予約の参照は会社の暦と期末日で分けて表示します（会社を受け取るアダプタ）。
            var dialog = typeof(TEntity) == typeof(BEReserve) ? new AccRefDialog<TEntity>(this.Controller.Comp, this.ClientInfo) : new AccRefDialog<TEntity>(this.ClientInfo);
            // Rows are sorted by code. Placement is left to the screen: manual start position,
            // with no automatic positioning.
            dialog.SortColumnType = RefColumnType.Code;
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.AutoStartPosition = false;
            // モーダルのダイアログは閉じたとき、モードレスのダイアログは（閉じると隠れるので）隠れたときに結果を受け取ります。
            dialog.FormClosed += (sender, e) => { if (dialog.Modal) closed(dialog.DialogResult); };
            dialog.VisibleChanged += (sender, e) => { if (!dialog.Modal && !dialog.Visible) closed(dialog.DialogResult); };
            return dialog;
        }

        partial void FillRefDialogs()
        {
            JournalControllerCore controller = this.Controller;
            // Returns before the masters are loaded and leaves existing dialog items as they were.
            if (controller == null || controller.JournalMasters == null)
            {
                return;
            }
            // One filtered subject list feeds the extended dialog's items, its lock update, its
            // subject update and its filter update.
            List<BEKmk> kmkList = controller.JournalMasters.GetFilteredKmkList();
            if (this.RefDialogEx != null && this.RefDlgEntityExSupport)
            {
                // Keeps only sub-accounts whose KmkId is in the filtered list. For example, with
                // subjects 10 and 20 listed, a sub-account of subject 30 is dropped.
                var kmkIds = new HashSet<int>(kmkList.Select(kmk => kmk.Id));
                var entities = new List<BERefEntityEx>();
                entities.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
                entities.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(controller.HojoList.FindAll(hojo => kmkIds.Contains(hojo.KmkId))));
                // Clearing before AddRange keeps a refill from doubling the entries.
                this.RefDialogEx.Items.Clear();
                this.RefDialogEx.Items.AddRange(entities);
                // The lock state depends on the current MgrId, so it reflects whichever management
                // class is selected at fill time.
                this.RefDialogEx.UpdateKmkWindLock(controller.MgrId);
                this.RefDialogEx.UpdateKmk(kmkList);
                this.RefDialogEx.UpdateKmkFilter(controller.KmkAttributeGroupList);
            }
            // These dialogs are tested only for null, and their items come straight from the
            // controller's lists.
            if (this.RefDialogTax != null)
            {
                this.RefDialogTax.Items.Clear();
                this.RefDialogTax.Items.AddRange(controller.TaxClassList);
            }
            // Departments are filled separately because they also depend on the selected
            // department group.
            this.UpdateRefDialogBuItem();
            if (this.RefDialogRem != null)
            {
                this.RefDialogRem.Items.Clear();
                this.RefDialogRem.Items.AddRange(controller.RemList);
            }
            if (this.RefDialogAuto != null)
            {
                this.RefDialogAuto.Items.Clear();
                this.RefDialogAuto.Items.AddRange(controller.AutoList);
            }
            if (this.RefDialogMgr != null)
            {
                this.RefDialogMgr.Items.Clear();
                this.RefDialogMgr.Items.AddRange(controller.MgrList);
            }
            if (this.RefDialogReserve != null)
            {
                this.RefDialogReserve.Items.Clear();
                this.RefDialogReserve.Items.AddRange(controller.ReserveList);
            }
        }

        /// <summary>部門の参照ダイアログを、選んでいる会計区分と部門グループの部門で埋め直します。</summary>
        protected void UpdateRefDialogBuItem()
        {
            // With no dialog or no controller there is nothing to fill, and the dialog keeps its
            // earlier items.
            if (this.RefDialogBu == null || this.Controller == null)
            {
                return;
            }
            int mgrId = this.Controller.MgrId;
            this.RefDialogBu.Items.Clear();
            this.RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId, this.Controller.BuGroupId));
            // Enabled only while a department group narrows the list, meaning BuGroupId is not 0.
            this.RefDialogBu.ShowAllEntityCheckBoxEnabled = this.IsShowAllBuCheckedEnabled(mgrId);
        }

        /// <summary>部門の「すべて表示」を使えるか（部門グループで絞っているときだけ）。</summary>
        protected bool IsShowAllBuCheckedEnabled(int mgrId)
        {
            // Example: BuGroupId 3 gives true. A BuGroupId of 0, or no controller, gives false.
            return this.Controller != null && this.Controller.BuGroupId != 0;
        }

        /// <summary>摘要の「すべて表示」を切り替えたときの処理です。</summary>
        protected virtual void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
        }

        /// <summary>税区分の「すべて表示」を切り替えたときの処理です。</summary>
        protected virtual void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
        }

        /// <summary>部門の「すべて表示」を切り替えたとき: 部門グループで絞らずに全部門を出します。</summary>
        protected virtual void OnBuRefDlgShowAllBuCheckedChanged(bool isChecked)
        {
            // This uses the same guard as UpdateRefDialogBuItem, and the check box's enabled state
            // is left as it is.
            if (this.RefDialogBu == null || this.Controller == null)
            {
                return;
            }
            int mgrId = this.Controller.MgrId;
            this.RefDialogBu.Items.Clear();
            // When checked, every department for the management class is listed. When unchecked,
            // the list returns to the group-filtered one that UpdateRefDialogBuItem loads.
            this.RefDialogBu.Items.AddRange(isChecked
                ? this.Controller.JournalMasters.GetFilteredBuExList(mgrId)
                : this.Controller.JournalMasters.GetFilteredBuExList(mgrId, this.Controller.BuGroupId));
        }
    }
}
