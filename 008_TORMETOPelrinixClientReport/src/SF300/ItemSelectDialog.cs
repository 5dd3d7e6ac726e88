/*
 * Shows a checkable list of five product output columns and keeps their check marks in step with
 * the controller's current SF300 condition. When the dialog loads, the list items are created once
 * and then checked from the condition's flags. When OK is clicked, the base handling runs first
 * and then each item's check state is written back into that same condition object. The string
 * keys ("SyohinCode", "Size" and so on) link creation, checking and read-back, so all three places
 * must use the same keys.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
	/// 商品情報（商品データ）表設定画面
	/// </summary>
	internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
		#region [Constructor]

		/// <summary>
		/// InitializeComponent runs before the controller is stored. Nothing reads m_Controller
		/// until load, but it must be non-null by then because the SysInfo captions and
		/// CurrentCondition both come from it.
		/// </summary>
		public ItemSelectDialog(ReportController controller)
		{
			InitializeComponent();
            m_Controller = controller;
		}
		#endregion

		#region [Method]
        /// <summary>
        /// 画面Load時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The items are filled and checked before base.OnLoad(e) runs, so the list already
            // reflects the condition when the base load processing happens.
            UpdateItems();

			base.OnLoad(e);
		}

        /// <summary>
        /// 画面表示用のデータを設定する
        /// </summary>
        private void UpdateItems()
        {
            // The flag stops the five items from being added a second time if the dialog is loaded
            // again, while the check marks are still refreshed from the condition on every load.
            if (!m_ItemCreated)
            {
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }
            UpdateItemCollection(m_Controller.CurrentCondition);
        }
		#endregion

		#region [指定OK]
        /// <summary>
        /// 指定OK
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // The condition is updated only after base.ClickOkButton returns.
            SetOutputItemValue(m_Controller.CurrentCondition);
        }
		#endregion

		#region [画面表示]

        /// <summary>
        /// 表示する出力項目を取得する
        /// </summary>
        /// <returns>OutputItem</returns>
        private List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set before the list is returned, so UpdateItems never adds the items
            // twice.
            m_ItemCreated = true;
            return new List<PelrinixListBoxItem>()
            {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei)
            };
        }

        /// <summary>
        /// 出力条件を元に項目をチェックする
        /// </summary>
        /// <param name="targetCondition"></param>
        private void UpdateItemCollection(BESF300Condition targetCondition)
        {
            // 各項目をチェック
            base.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            // Each key must match the one used in CreateOutputItemCollection and
            // SetOutputItemValue. The same third argument, true, is passed for every item.
            base.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            base.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            base.UpdateItem("Color", targetCondition.IsColor, true);
            base.UpdateItem("Size", targetCondition.IsSize, true);
        }
        /// <summary>
        /// 現在の商品情報（商品データ）表出力条件に項目を設定
        /// </summary>
        /// <param name="itemCondition">商品情報（商品データ）表出力条件</param>
        private void SetOutputItemValue(BESF300Condition itemCondition)
        {
            // With no condition there is nothing to store the choices in, so the check states are
            // discarded.
            if (itemCondition == null)
            {
                return;
            }
            // The "SyohinCode" item is stored in IsScd, the one flag whose name differs from its
            // key.
            itemCondition.IsScd = GetItemChecked("SyohinCode");
            itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = GetItemChecked("Kikaku");
            itemCondition.IsColor = GetItemChecked("Color");
            itemCondition.IsSize = GetItemChecked("Size");
        }
		#endregion

        /// <summary>
        /// リソースのクリーンアップ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            //-------------------------------------------------------------
            // 共通処理(BaseForm処理)
            //-------------------------------------------------------------
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //			
            // tormetoGroupBox
            //			
            this.tormetoGroupBox.Text = "出力項目(&A)";
            //			
            // ItemSelectDialog			
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 172);
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }

        #region [変数]
        /// <summary>
        /// 出力条件コントローラ
        /// </summary>
        private ReportController m_Controller;
        /// <summary>
        /// 項目作成状態を示すフラグ
        /// </summary>
        private bool m_ItemCreated = false;

        /// <summary>
        /// This stays null unless it is assigned elsewhere, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// This supplies the display captions for four of the five items. The product code caption
        /// is a fixed string.
        /// </summary>
        private BESysInfo SysInfo { get { return m_Controller.SysInfo; } }
    }
}
