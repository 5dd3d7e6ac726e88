/*
 * Shows a checkbox list of six output items for the C4300 report and keeps it in step with the
 * controller's current condition object. On load, the list entries are built once per dialog
 * instance, and each entry's check state is then copied from the condition's flags. When OK is
 * pressed, the base class handles the click first, and then the check states are copied back into
 * the same condition's flags. String keys such as "SyohinCode" tie together the list entries, the
 * reads and the writes, so all three places must use the same strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
	/// <summary>
	/// 出力項目選択ダイアログ。
	/// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
		/// <summary>
		/// Set by CreateOutputItemCollection, so a second UpdateItems call on the same instance
		/// does not append the six entries again.
		/// </summary>
		private bool m_ItemCreated = false;
		/// <summary>
		/// Its CurrentCondition is both read when the dialog loads and written when OK is pressed.
		/// </summary>
		private readonly ReportController m_Controller;
        private IContainer components;

        /// <summary>
        /// Read while the list is built during OnLoad, to supply the captions of four entries; the
        /// other two use fixed text.
        /// </summary>
        private BESysInfo SysInfo { get { return this.m_Controller.SysInfo; } }

		public ItemSelectDialog(ReportController controller)
			: base()
		{
			InitializeComponent();
			this.m_Controller = controller;
		}

		protected override void ClickOkButton()
		{
			base.ClickOkButton();
			// Runs only after the base OK handling has finished, and writes the check states into
			// the controller's current condition.
			this.SetOutputItemValue(m_Controller.CurrentCondition);
		}

        protected override void OnLoad(EventArgs e)
        {
            // Items are added and checked before base.OnLoad runs, so the list is already filled
            // when the base load logic sees it.
            UpdateItems();
            base.OnLoad(e);
        }

		private void UpdateItems()
		{
			if (this.m_ItemCreated == false)
			{
				// Skipped after the first build, but the check states below are still refreshed
				// from the condition on every call.
				this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
			}
			this.UpdateItemCollection(m_Controller.CurrentCondition);
		}

        /// <summary>
        /// 出力項目一覧を作成します。
        /// </summary>
        /// <returns>作成した項目リスト。</returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // The flag is set at the start of the build; it records that the entries were created,
            // and adding them to the list is left to UpdateItems.
            this.m_ItemCreated = true;

            List<PelrinixListBoxItem> itemCollection = new List<PelrinixListBoxItem>() {
                new PelrinixListBoxItem("SyohinCode", "商品コード"),
                new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
                new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
                new PelrinixListBoxItem("Color", SysInfo.ColorMei),
                new PelrinixListBoxItem("Size", SysInfo.SizeMei),
                new PelrinixListBoxItem("TaniKubun", "単位区分")
            };

            // Six entries are returned, matching MaxItemCount = 6 set in InitializeComponent.
            return itemCollection;
        }

		/// <summary>
		/// 出力項目のチェック状態を更新します。
		/// </summary>
		protected virtual void UpdateItemCollection(BEC4300Condition targetCondition)
		{
            if (targetCondition == null)
			{
                // Unlike SetOutputItemValue, which returns quietly on a null condition, this
                // method throws, so the dialog cannot load without a condition.
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
			}

            // Passed as the third argument for the first five items. It is true only when the
            // condition's Key3 equals KomokuID.Syohin; the TaniKubun item always receives true.
            bool isLineFeed = false;
            if(((BEPelrinixConditionBase)targetCondition).Key3 == KomokuID.Syohin)
            {
                isLineFeed = true;
            }

            // 商品コード
            UpdateItem("SyohinCode", targetCondition.IsScd, isLineFeed);

            // 商品名
            UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isLineFeed);

            // 規格
            UpdateItem("Kikaku", targetCondition.IsKikaku, isLineFeed);

            // 色
            UpdateItem("Color", targetCondition.IsColor, isLineFeed);

            // サイズ
            UpdateItem("Size", targetCondition.IsSize, isLineFeed);

            // 単位区分
            UpdateItem("TaniKubun", targetCondition.IsTaniKubun, true);
		}

		/// <summary>
		/// 出力項目リストに選択された出力項目の値を設定します。
		/// </summary>
		protected virtual void SetOutputItemValue(BEC4300Condition itemCondition)
		{
			if (itemCondition == null)
			{
				// With no condition there is nothing to write to, so the OK click changes no
				// flags.
				return;
			}
            // 商品コード
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            // 商品名
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            // 規格          
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            // 色
            itemCondition.IsColor = this.GetItemChecked("Color");
            // サイズ
            itemCondition.IsSize = this.GetItemChecked("Size");
            // 単位区分
            itemCondition.IsTaniKubun = this.GetItemChecked("TaniKubun");
		}


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when it exists; base
            // disposal runs in every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 130);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 154);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 154);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 154);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 188);
            this.MaxItemCount = 6;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

        }
        #endregion
	}
}
