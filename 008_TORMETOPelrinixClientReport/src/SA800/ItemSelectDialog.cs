/*
 * Lets the user choose which of five product-related output items appear on the SA800 report,
 * using the inherited checkable list box. On load, the items are added once, with captions taken
 * from the controller's SysInfo. Their checked states are then set from the controller's
 * CurrentCondition. When OK is pressed, the checked states are written back into that same
 * condition object. The controller passed to the constructor is the only shared state, and it must
 * be set before the dialog loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    /// <summary>
    /// SA800出力項目を選択するダイアログ
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region パラメータ
        /// <summary>
        /// Source of SysInfo for the item captions and of CurrentCondition, which is read on load
        /// and written on OK; it is set once in the constructor.
        /// </summary>
        private ReportController m_Controller = null;
        /// <summary>
        /// Stops the five items from being added a second time if UpdateItems runs again on this
        /// instance.
        /// </summary>
        private bool m_ItemCreated = false;
        private IContainer components = null;
        #endregion
        #region プロパティ
        /// <summary>
        /// システム情報BEクラス
        /// </summary>
        private BESysInfo SysInfo
        {
            get
            {
                // Read through the controller on each access, so captions use whatever SysInfo
                // holds when the items are built.
                return m_Controller.SysInfo;
            }
        }
        #endregion
        #region デザイナー
        /// <summary>
        /// SA800出力項目を選択するダイアログ
        /// </summary>
        /// <param name="controller">レポートコントローラー</param>
        public ItemSelectDialog(ReportController controller)
        {
            this.InitializeComponent();
            // The controller is assigned after InitializeComponent, which does not use it; all
            // reads of SysInfo happen later, from OnLoad.
            this.m_Controller = controller;
        }

        /// <summary>
        /// ダイアログが開かれた際のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The list is filled and its checks set before base.OnLoad, so Load handlers already
            // see the final state.
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// アイテムを更新する
        /// </summary>
        private void UpdateItems()
        {
            if (!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            // Runs on every load, so the checks are always reset from the stored condition, not
            // from an earlier unconfirmed state of the dialog.
            this.UpdateItemCollection(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// 出力項目コレクションを作成
        /// </summary>
        /// <returns>出力項目のコレクション</returns>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            this.m_ItemCreated = true;

            // The first argument is the key that UpdateItem and GetItemChecked look items up by,
            // and the second is the caption; only the first caption is fixed text.
            List<PelrinixListBoxItem> outputItemCollection = new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", this.SysInfo.SizeMei)
            };

            return outputItemCollection;
        }

        /// <summary>
        /// 出力項目表示を更新
        /// </summary>
        /// <param name="targetCondition">SA800出力条件BEクラス</param>
        private void UpdateItemCollection(BESA800Condition targetCondition)
        {
            // Each key must match one created in CreateOutputItemCollection, and each flag pairs
            // with the same key in SetOutputItemValue (IsScd with "SyohinCode").
            this.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
        }

        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // The checked states are copied only after the base OK handling, into the same
            // CurrentCondition object the dialog was loaded from.
            this.SetOutputItemValue(this.m_Controller.CurrentCondition);
        }

        /// <summary>
        /// SA800出力条件BEクラスに値を入れる
        /// </summary>
        /// <param name="itemCondition">SA800出力条件BEクラス</param>
        private void SetOutputItemValue(BESA800Condition itemCondition)
        {
            if (itemCondition == null)
            {
                // When there is no condition, nothing is written and the checked states are
                // discarded.
                return;
            }

            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        /// <summary>
        /// 使用中のリソースを破棄する
        /// </summary>
        /// <param name="disposing">破棄中フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Text = "出力項目(&A)";

            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(278, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
