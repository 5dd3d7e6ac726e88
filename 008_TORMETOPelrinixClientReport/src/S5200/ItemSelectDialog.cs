/*
 * Shows the current report condition's output options as a checked list, a combo box and a
 * checkbox, and writes the user's choices back into that condition when OK is clicked. On load,
 * UpdateItems builds the list items and combo entries, then copies the condition's flags into
 * them. While the dialog is open, toggling ShiharaiGaku updates the ShiharaiChoseigaku item.
 * ClickOkButton runs the base handling first and then copies every control's value into
 * m_Controller.CurrentCondition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
	internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
		/// <summary>
		/// Set by CreateOutputItemCollection so that UpdateItems adds list and combo entries only
		/// the first time; without it, a second load would duplicate them.
		/// </summary>
		private bool m_ItemCreated;

		private readonly ReportController m_Controller;

		private IContainer components;

		private TormetoLabeledComboBox LabeledComboBox;

		private TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake;

		private BESysInfo SysInfo => m_Controller.SysInfo;

		public ItemSelectDialog(ReportController controller)
		{
			InitializeComponent();
			m_Controller = controller;
		}

		protected override void ClickOkButton()
		{
			base.ClickOkButton();
			// The controller's CurrentCondition object is modified in place, and only after the
			// base OK handling has run.
			SetOutputItemValue(m_Controller.CurrentCondition);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Populates the controls before base.OnLoad raises the Load event, so Load handlers
			// already see the condition's values.
			UpdateItems();
			base.OnLoad(e);
		}

		public override void OnCheckedChanged(PelrinixListBoxItem item)
		{
			// Passes ShiharaiGaku's new checked state to UpdateItem for ShiharaiChoseigaku.
			// UpdateItemCollection applies the same tie when it loads a condition.
			if (item.Key == "ShiharaiGaku")
			{
				UpdateItem("ShiharaiChoseigaku", item.Checked);
			}
		}

		private void UpdateItems()
		{
			if (!m_ItemCreated)
			{
				AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
				// The order of these four entries matters: the combo's SelectedIndex is cast to
				// and from AmountDisplayType, so entry 0 to 3 must line up with those enum values.
				LabeledComboBox.Items.Add("税抜仕入高、消費税等、税込仕入高");
				LabeledComboBox.Items.Add("税抜仕入高、消費税等");
				LabeledComboBox.Items.Add("税込仕入高、内消費税等");
				LabeledComboBox.Items.Add("税込仕入高");
			}
			UpdateItemCollection(m_Controller.CurrentCondition);
		}

		protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
			m_ItemCreated = true;
			return new List<PelrinixListBoxItem>
			{
				new PelrinixListBoxItem("ZengetsuZandaka", "前月残高"),
				new PelrinixListBoxItem("ShiharaiGaku", "支払額"),
				new PelrinixListBoxItem("ShiharaiChoseigaku", "支払調整額を分けて印字"),
				new PelrinixListBoxItem("KurikoshiKingaku", "繰越金額"),
				new PelrinixListBoxItem("InsatuFlg", "明細書無発行印"),
				new PelrinixListBoxItem("ZandakaChosei", "残高調整"),
				new PelrinixListBoxItem("ShiharaiYoteibi", "支払予定日"),
				new PelrinixListBoxItem("ShiharaiHoho", "支払方法"),
				new PelrinixListBoxItem("DenpyoMaisu", "仕入伝票枚数"),
				new PelrinixListBoxItem("SyohizeiChoseigaku", "消費税調整額")
			};
		}

		protected virtual void UpdateItemCollection(BES5200Condition targetCondition)
		{
			// A null condition is rejected with an exception here, whereas SetOutputItemValue
			// quietly skips a null condition.
			if (targetCondition == null)
			{
				throw new TormetoArgumentException("帳票の条件指示がnullです。");
			}
			UpdateItem("ZengetsuZandaka", targetCondition.IsZengetsuZandaka, true);
			UpdateItem("ShiharaiGaku", targetCondition.IsShiharaigaku, true);
			// Unlike the other items, which pass true, this item's third argument is
			// IsShiharaigaku, linking it to the ShiharaiGaku item.
			UpdateItem("ShiharaiChoseigaku", targetCondition.IsShiharaiChoseigaku, targetCondition.IsShiharaigaku);
			UpdateItem("KurikoshiKingaku", targetCondition.IsKurikoshiKingaku, true);
			UpdateItem("InsatuFlg", targetCondition.IsInsatsuFlg, true);
			UpdateItem("ZandakaChosei", targetCondition.IsZandakaChosei, true);
			UpdateItem("ShiharaiYoteibi", targetCondition.IsShiharaiYoteibi, true);
			UpdateItem("ShiharaiHoho", targetCondition.IsShiharaiHoho, true);
			UpdateItem("DenpyoMaisu", targetCondition.IsDenpyoMaisu, true);
			UpdateItem("SyohizeiChoseigaku", targetCondition.IsSyohizeiChoseigaku, true);
			CheckBoxZeiRitsuBetsuUchiwake.Checked = targetCondition.IsZeiRitsuBetsuUchiwake;
			// Example: a ShiredakaType whose value is 2 selects the third entry.
			LabeledComboBox.SelectedIndex = (int)targetCondition.ShiredakaType;
		}

		protected virtual void SetOutputItemValue(BES5200Condition condition)
		{
			if (condition != null)
			{
				condition.IsZengetsuZandaka = GetItemChecked("ZengetsuZandaka");
				condition.IsShiharaigaku = GetItemChecked("ShiharaiGaku");
				condition.IsShiharaiChoseigaku = GetItemChecked("ShiharaiChoseigaku");
				condition.IsKurikoshiKingaku = GetItemChecked("KurikoshiKingaku");
				condition.IsInsatsuFlg = GetItemChecked("InsatuFlg");
				condition.IsZandakaChosei = GetItemChecked("ZandakaChosei");
				condition.IsShiharaiYoteibi = GetItemChecked("ShiharaiYoteibi");
				condition.IsShiharaiHoho = GetItemChecked("ShiharaiHoho");
				condition.IsDenpyoMaisu = GetItemChecked("DenpyoMaisu");
				condition.IsSyohizeiChoseigaku = GetItemChecked("SyohizeiChoseigaku");
				condition.IsZeiRitsuBetsuUchiwake = CheckBoxZeiRitsuBetsuUchiwake.Checked;
				condition.ShiredakaType = (AmountDisplayType)LabeledComboBox.SelectedIndex;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list's MaxItemCount of 10 matches the ten items built in CreateOutputItemCollection.
		/// </summary>
		private void InitializeComponent()
		{
			LabeledComboBox = new TORMETO.Controls.TormetoLabeledComboBox();
			CheckBoxZeiRitsuBetsuUchiwake = new TORMETO.Controls.TormetoCheckBox();
			((System.Windows.Forms.Control)tormetoGroupBox).SuspendLayout();
			(this).SuspendLayout();
			((System.Windows.Forms.Control)tormetoGroupBox).Padding = new System.Windows.Forms.Padding(21, 10, 21, 19);
			((System.Windows.Forms.Control)(object)tormetoGroupBox).Size = new System.Drawing.Size(301, 242);
			((System.Windows.Forms.Control)(object)tormetoGroupBox).Text = "出力項目(&A)";
			pelrinixCheckedListBox1.ItemHeight = 19;
			((System.Windows.Forms.Control)(object)pelrinixCheckedListBox1).Margin = new System.Windows.Forms.Padding(21, 5, 21, 0);
			pelrinixCheckedListBox1.MaxItemCount = 10;
			((System.Windows.Forms.Control)(object)pelrinixCheckedListBox1).Size = new System.Drawing.Size(259, 194);
			ButtonPanel.Location = new System.Drawing.Point(296, 22);
			ButtonPanel.Margin = new System.Windows.Forms.Padding(0, 19, 21, 0);
			((System.Windows.Forms.Control)(object)ButtonOK).Location = new System.Drawing.Point(16, 354);
			ButtonOK.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
			((System.Windows.Forms.Control)(object)ButtonOK).Size = new System.Drawing.Size(96, 25);
			((System.Windows.Forms.Control)(object)ButtonCancel).Location = new System.Drawing.Point(120, 354);
			ButtonCancel.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
			((System.Windows.Forms.Control)(object)ButtonCancel).Size = new System.Drawing.Size(96, 25);
			((System.Windows.Forms.Control)(object)ButtonHelp).Location = new System.Drawing.Point(224, 354);
			ButtonHelp.Margin = new System.Windows.Forms.Padding(4, 15, 4, 15);
			((System.Windows.Forms.Control)(object)ButtonHelp).Size = new System.Drawing.Size(96, 25);
			((System.Windows.Forms.Control)LabeledComboBox).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			LabeledComboBox.ClientProcess = null;
			LabeledComboBox.DropDownWidth = 304;
			((System.Windows.Forms.Control)LabeledComboBox).ImeMode = System.Windows.Forms.ImeMode.Disable;
			LabeledComboBox.LabelText = "仕入高の表示方法(&B)";
			LabeledComboBox.LabelTopAlign = true;
			((System.Windows.Forms.Control)LabeledComboBox).Location = new System.Drawing.Point(16, 269);
			LabeledComboBox.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
			LabeledComboBox.MaxLabelLength = 38;
			LabeledComboBox.MaxTextLength = 38;
			((System.Windows.Forms.Control)LabeledComboBox).Name = "LabeledComboBox";
			LabeledComboBox.SelectedIndex = -1;
			LabeledComboBox.SelectedItem = null;
			LabeledComboBox.SelectedText = "";
			LabeledComboBox.SelectedValue = null;
			LabeledComboBox.Size = new System.Drawing.Size(304, 46);
			((System.Windows.Forms.Control)LabeledComboBox).TabIndex = 1;
			((System.Windows.Forms.Control)CheckBoxZeiRitsuBetsuUchiwake).Location = new System.Drawing.Point(16, 323);
			CheckBoxZeiRitsuBetsuUchiwake.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			CheckBoxZeiRitsuBetsuUchiwake.MaxTextLength = 30;
			((System.Windows.Forms.Control)CheckBoxZeiRitsuBetsuUchiwake).Name = "CheckBoxZeiRitsuBetsuUchiwake";
			CheckBoxZeiRitsuBetsuUchiwake.Size = new System.Drawing.Size(240, 23);
			((System.Windows.Forms.Control)CheckBoxZeiRitsuBetsuUchiwake).TabIndex = 2;
			((System.Windows.Forms.Control)CheckBoxZeiRitsuBetsuUchiwake).Text = "税率別内訳を出力する(&D)";
			((System.Windows.Forms.ButtonBase)CheckBoxZeiRitsuBetsuUchiwake).UseVisualStyleBackColor = true;
			((System.Windows.Forms.Form)this).AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			((System.Windows.Forms.Form)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Form)(object)this).ClientSize = new System.Drawing.Size(333, 394);
			((System.Windows.Forms.Control)this).Controls.Add(CheckBoxZeiRitsuBetsuUchiwake);
			((System.Windows.Forms.Control)this).Controls.Add(LabeledComboBox);
			((System.Windows.Forms.Control)this).Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
			((PelrinixItemSelectDialog)this).MaxItemCount = 10;
			((System.Windows.Forms.Control)this).Name = "ItemSelectDialog";
			((System.Windows.Forms.Form)this).Text = "出力項目の選択";
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)(object)LabeledComboBox, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tormetoGroupBox, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)(object)ButtonHelp, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)(object)ButtonOK, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)(object)ButtonCancel, 0);
			((System.Windows.Forms.Control)this).Controls.SetChildIndex(CheckBoxZeiRitsuBetsuUchiwake, 0);
			((System.Windows.Forms.Control)tormetoGroupBox).ResumeLayout(false);
			(this).ResumeLayout(false);
		}
	}
}
