/*
 * Lets the user pick which optional output items appear on the report and keeps those choices in
 * the report controller's current condition. On first load the check list is built from system
 * settings, and item labels come partly from those settings. Every load then sets the checks from
 * the current condition. Pressing OK copies the checks back into that same condition. The string
 * keys used when building, checking and reading items must match. The two lot items exist only
 * while the lot option is on.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
	{
		/// <summary>
		/// Reads through the controller on every access, so the controller passed to the
		/// constructor must be non-null before the dialog loads.
		/// </summary>
		private BESysInfo SysInfo
		{
			get
			{
				return m_Controller.SysInfo;
			}
		}
        private bool m_ItemCreated;
		private readonly ReportController m_Controller;

		protected virtual System.Collections.Generic.List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
            // Setting the flag here makes UpdateItems add the items only on the first load of this
            // instance, so later loads do not add them twice.
            m_ItemCreated = true;
			var list = new System.Collections.Generic.List<PelrinixListBoxItem>();
            // The label joins the two configured names with a middle dot.
            string irisuhakosumei = this.SysInfo.IrisuMei + "・" + this.SysInfo.HakosuMei;
            list.Add(new PelrinixListBoxItem("SyohinCode", "商品コード"));
            // The same lot-option test also guards UpdateItemCollection and SetOutputItemValue, so
            // the lot keys are only looked up when their items were added.
            if (this.SysInfo.LotOption == OnOffType.On)
            {
                list.Add(new PelrinixListBoxItem("LotNo", "ロットNo"));
                list.Add(new PelrinixListBoxItem("LotYukoKigen", "ロット期限"));
            }
            list.Add(new PelrinixListBoxItem("Irisu_Hakosu", irisuhakosumei));
            list.Add(new PelrinixListBoxItem("Tani", this.SysInfo.TaniMei));
            list.Add(new PelrinixListBoxItem("Kingaku", "単価・金額"));
            list.Add(new PelrinixListBoxItem("Biko", "備考"));
            list.Add(new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei));
            list.Add(new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei));
            list.Add(new PelrinixListBoxItem("Color", this.SysInfo.ColorMei));
            list.Add(new PelrinixListBoxItem("Size", this.SysInfo.SizeMei));
			return list;
		}

        /// <summary>
        /// リストボックスアイテムに出力する条件のチェック状態を更新し、
        /// 出力順設定／出力項目設定の各アイテムに表示できる条件を設定する。
        /// </summary>
        /// <param name="targetCondition">更新する帳票条件</param>
        protected virtual void UpdateItemCollection(BESF200Condition targetCondition)
        {
            // A null condition throws here, while SetOutputItemValue quietly ignores a null
            // condition.
            if (targetCondition == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("帳票の条件指示がnullです");
            }

            this.UpdateItem("SyohinCode", targetCondition.IsScd, true);
            if (this.SysInfo.LotOption == OnOffType.On)
            {
                this.UpdateItem("LotNo", targetCondition.IsLotNo, true);
                this.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen, true);
            }
            this.UpdateItem("Irisu_Hakosu", targetCondition.IsIriHako, true);
            this.UpdateItem("Tani", targetCondition.IsTani, true);
            this.UpdateItem("Kingaku", targetCondition.IsTankaKingaku, true);
            this.UpdateItem("Biko", targetCondition.IsBiko, true);
            this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
            this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
            this.UpdateItem("Color", targetCondition.IsColor, true);
            this.UpdateItem("Size", targetCondition.IsSize, true);
        }
        /// <summary>
        /// 出力項目設定アイテムの操作内容を条件クラスに設定する
        /// </summary>
        /// <param name="itemCondition">条件指示オブジェクト</param>
        protected virtual void SetOutputItemValue(BESF200Condition itemCondition)
        {
            if (itemCondition == null)
            {
                // With no condition, nothing is written back. The base OK handling has already run
                // by then.
                return;
            }
            itemCondition.IsScd = this.GetItemChecked("SyohinCode");
            if (this.SysInfo.LotOption == OnOffType.On)
            {
                // When the lot option is off, IsLotNo and IsLotYukoKigen keep their earlier
                // values. LayoutEditorSF200 still hides the lot columns in that case because it
                // also checks the option.
                itemCondition.IsLotNo = this.GetItemChecked("LotNo");
                itemCondition.IsLotYukoKigen = this.GetItemChecked("LotYukoKigen");
            }
            itemCondition.IsIriHako = this.GetItemChecked("Irisu_Hakosu");
            itemCondition.IsTani = this.GetItemChecked("Tani");
            itemCondition.IsTankaKingaku = this.GetItemChecked("Kingaku");
            itemCondition.IsBiko = this.GetItemChecked("Biko");
            itemCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            itemCondition.IsKikaku = this.GetItemChecked("Kikaku");
            itemCondition.IsColor = this.GetItemChecked("Color");
            itemCondition.IsSize = this.GetItemChecked("Size");
        }

        private void UpdateItems()
        {
            if (!this.m_ItemCreated)
            {
                // Items are added only on the first load. After that, only their check states are
                // refreshed.
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }
            // Runs on every load, so reopening the dialog shows the choices last saved into the
            // current condition.
            UpdateItemCollection(m_Controller.CurrentCondition);
        }

        public ItemSelectDialog(ReportController controller)
		{
			InitializeComponent();
			m_Controller = controller;
		}

		#region 事象処理

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		protected override void ClickOkButton()
		{
			// The base OK handling runs first, and then the checked states are copied into the
			// controller's condition.
			base.ClickOkButton();
			SetOutputItemValue(m_Controller.CurrentCondition);
		}
        /// <summary>
        /// 画面ロード
        /// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
            // The list is filled and checked before the base load handling runs.
            UpdateItems();
			base.OnLoad(e);
		}

		/// <summary>
		/// アンロード
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // Follows the usual form dispose pattern. The container is disposed only when
            // disposing and only if one was assigned.
            if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region 構築コード

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 178);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 202);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 202);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 202);
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 236);
            this.MaxItemCount = 9;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.ResumeLayout(false);

		}
		#endregion

	}
}
