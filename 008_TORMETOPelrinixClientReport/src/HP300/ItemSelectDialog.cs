/*
 * Shows five output-item entries for the HP300 report and, when OK is pressed, copies their
 * checked state back into the controller's current condition. The list items are built once, on
 * the first load, using captions from SysInfo. On every load their state is refreshed from
 * ReportController.CurrentCondition. The keys SyohinCode, SyohinMei2, Kikaku, Color and Size must
 * stay the same in item creation, refresh and write-back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>項目名取得ダイアログクラスです。</summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        /// <summary>
        /// Once true, it stays true for the dialog's lifetime; a derived CreateOutputItemCollection
        /// override must set it too, or the items are added again on each load.
        /// </summary>
        private bool m_ItemCreated = false;
        /// <summary>
        /// Supplies the SysInfo captions and the condition that is read on load and written on OK.
        /// It is assigned only after InitializeComponent, so nothing that reads SysInfo can run
        /// during the designer setup.
        /// </summary>
        private readonly ReportController m_Controller;
        private IContainer components = null;

        private BESysInfo SysInfo
        {
            get
            {
                return m_Controller.SysInfo;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();
            this.m_Controller = controller;
        }

        /// <summary>
        /// OKボタンクリック時の動作
        /// </summary>
        protected override void ClickOkButton()
        {
            // Base handling runs first; the checked states are then written into the same
            // CurrentCondition object the dialog was loaded from.
            base.ClickOkButton();
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// ダイアログ表示前 アイテム作成
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Items are built here rather than in the constructor because their captions come from
            // the controller's SysInfo. They are refreshed before base.OnLoad, so their state is
            // set before the Load event is raised.
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// アイテム作成及び有効制御
        /// </summary>
        private void UpdateItems()
        {
            //-------------------------
            // 出力項目アイテム作成
            //-------------------------
            if (!m_ItemCreated)
            {
                // Items are added only once, but the refresh below runs on every load, so a reused
                // dialog again reflects the current condition.
                base.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }
            //-------------------------
            // 出力項目アイテム有効制御
            //-------------------------
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目アイテムのキャプション作成
        /// </summary>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            m_ItemCreated = true;
            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", this.SysInfo.SizeMei),
            };
        }

        /// <summary>
        /// 出力項目アイテム初期設定
        /// </summary>
        /// <param name="targetCondition">出力項目値を初期化したい条件指示</param>
        protected virtual void UpdateItemCollection(BEHP300Condition targetCondition)
        {
            // A null condition is an error here, whereas SetOutputItemValue simply ignores a null.
            if (targetCondition == null)
            {
                throw new TormetoArgumentException(string.Format("帳票の条件指示がnullです。"));
            }
            // Computed once and passed to every UpdateItem call, so all five items get the same
            // flag from the condition's ABC type.
            bool isABC = (targetCondition.ABCType == ABCType.ABCTypeA);

            this.UpdateItem("SyohinCode", targetCondition.IsScd, isABC);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isABC);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, isABC);
            this.UpdateItem("Color", targetCondition.IsColor, isABC);
            this.UpdateItem("Size", targetCondition.IsSize, isABC);
        }

        /// <summary>
        /// 条件オブジェクトへの値を設定
        /// </summary>
        /// <param name="itemCondition">アイテム名を設定したい条件指示</param>
        protected virtual void SetOutputItemValue(BEHP300Condition itemCondition)
        {
            if (itemCondition == null)
            {
                return;
            }
            // Each key is the same string used when the item was created in
            // CreateOutputItemCollection.
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // tormetoGroupBox
            //
            this.tormetoGroupBox.Size = new Size(228, 114);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            //
            // ButtonOK
            //
            this.ButtonOK.Location = new Point(12, 138);
            //
            // ButtonCancel
            //
            this.ButtonCancel.Location = new Point(90, 138);
            //
            // ButtonHelp
            //
            this.ButtonHelp.Location = new Point(168, 138);
            //
            // ItemSelectDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(252, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }
    }
}
