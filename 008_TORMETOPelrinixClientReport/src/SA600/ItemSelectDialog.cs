/*
 * Lets the user choose which product columns the SA600 report outputs, using the check states of a
 * list box and the flags on the controller's current condition. On load, the list is filled once
 * with five fixed items, plus a lot expiry item when the system's lot option is on. On every load,
 * each item's check is then set from the condition, and OK copies the checks back into that same
 * condition. All three places guard the lot expiry key with the same LotOption test, so the item,
 * its check and its flag stay in step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        /// <summary>
        /// Its CurrentCondition supplies SysInfo and is the object read on load and written on OK.
        /// </summary>
        private ReportController m_Controller;

        /// <summary>
        /// Makes list items get added only on the first load; later loads only refresh the checks,
        /// so items are never duplicated.
        /// </summary>
        private bool m_ItemCreated;

        public TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo
        {
            get { return (m_Controller.CurrentCondition.SysInfo); }
        }

        /// <summary>
        /// Passed as the third argument when the lot expiry item is updated, where the other items
        /// always pass true; it must be set before the dialog loads to have effect.
        /// </summary>
        public bool IsLotTaniOutput { get; set; }

        public ItemSelectDialog(ReportController controller)
        {
            InitializeComponent();
            m_Controller = controller;
        }

        // [OKボタンをクリック]
        protected override void ClickOkButton()
        {
            base.ClickOkButton();
            // Runs after the base OK handling and writes the check states into the current
            // condition.
            SetOutputItemValue(m_Controller.CurrentCondition);
        }

        // [ロード]イベント
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad so the items and their checks already exist when the base
            // load runs.
            UpdateItems();

            base.OnLoad(e);
        }

        /// <summary>リストボックスを更新する。</summary>
        private void UpdateItems()
        {
            if (!m_ItemCreated)
            {
                m_ItemCreated = true;
                AddRangeListBoxItems(CreateOutputItemCollection());
                // The same LotOption test appears in UpdateItemCollection and SetOutputItemValue,
                // so the lot expiry key is only looked up when it was added here.
                if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
                {
                    AddListBoxItem(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("LotYukoKigen", "ロット有効期限"));
                }
            }
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        /// <summary>出力項目のリストを作成する。</summary>
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem[] CreateOutputItemCollection()
        {
            // These keys must match the strings used in UpdateItemCollection and
            // SetOutputItemValue; four of the labels come from SysInfo.
            return new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem[]
            {
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinCode", "商品コード"),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinMei2",SysInfo.SyohinMei2Mei),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Kikaku",SysInfo.KikakuMei),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Color",SysInfo.ColorMei),
                new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Size",SysInfo.SizeMei),
            };
        }

        private void UpdateItemCollection(TORMETO.Pelrinix.BusinessEntity.BESA600Condition targetCondition)
        {
            // A null condition throws here, whereas SetOutputItemValue returns silently on null.
            if (targetCondition == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");
            }

            this.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                this.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen, IsLotTaniOutput);
            }
        }

        protected virtual void SetOutputItemValue(TORMETO.Pelrinix.BusinessEntity.BESA600Condition condition)
        {
            if (condition == null)
            {
                return;
            }

            condition.IsScd = this.GetItemChecked("SyohinCode");
            condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            condition.IsKikaku = this.GetItemChecked("Kikaku");
            condition.IsColor = this.GetItemChecked("Color");
            condition.IsSize = this.GetItemChecked("Size");
            // When the lot option is off, IsLotYukoKigen keeps whatever value it already had.
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                condition.IsLotYukoKigen = this.GetItemChecked("LotYukoKigen");
            }
        }

        /// <summary>リソースを破棄する。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        #region コントローラの初期化
        private void InitializeComponent()
        {
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();

            this.tormetoGroupBox.Size = new System.Drawing.Size(254, 130);
            this.tormetoGroupBox.Text = "出力項目(&A)";

            // pelrinixCheckedListBox1
            this.pelrinixCheckedListBox1.MaxItemCount = 6;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(230, 100);

            this.ButtonOK.Location = new System.Drawing.Point(38, 153);
            this.ButtonCancel.Location = new System.Drawing.Point(116, 153);
            this.ButtonHelp.Location = new System.Drawing.Point(194, 153);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 187);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";

            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
