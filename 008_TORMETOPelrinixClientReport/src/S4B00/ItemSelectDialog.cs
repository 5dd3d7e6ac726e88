/*
 * Builds the dialog where the user picks which output columns go on the report and whether amounts
 * are shown with or without tax. On load, the list is filled once, and then each entry's checked
 * state and availability are set from the controller's current condition and system settings. On
 * OK, CheckErr requires at least one amount or quantity column that is valid for the current print
 * type. If that check fails, the user sees a message and the FormClosing handler cancels the close
 * once. If it passes, the tax choice and every checkbox are written back into the controller's
 * current condition.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
	internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
		private IContainer components = null;

		/// <summary>
		/// Two-entry radio group for the tax display. Its SelectedIndex is cast straight to and
		/// from InKomiFlg, so the order of the ItemList entries must match the enum's numeric
		/// values.
		/// </summary>
		private TormetoMultiRadioButton MultiRadioButtonZei;

		public ReportController m_Controller
		{
			get;
			set;
		}

		private BESysInfo SysInfo
		{
			get
			{
				return m_Controller.SysInfo;
			}
		}

		/// <summary>
		/// Starts true. A failed OK check sets it false, and ItemSelectDialog_FormClosing reads it
		/// and resets it, so only the close that follows a failed check is blocked.
		/// </summary>
		private bool m_CheckValue = true;

		/// <summary>
		/// Set inside CreateOutputItemCollection, so the list items are added only the first time
		/// UpdateItems runs on this instance. A second load of the same dialog does not add
		/// duplicates.
		/// </summary>
		private bool m_ItemCreated;

		public ItemSelectDialog(ReportController controller)
		{
			InitializeComponent();
			m_Controller = controller;
		}

		protected override void ClickOkButton()
		{
			// When CheckErr returns false, nothing is written to the condition, and the flag makes
			// the following close get cancelled.
			if (!CheckErr())
			{
				MessageBox.Show(this, "出力項目の指定が正しくありません。", m_Controller.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				m_CheckValue = false;
			}
			else
			{
				base.ClickOkButton();
				// The tax choice is stored before the checkbox states. Index 0 and 1 map to the
				// first and second InKomiFlg values.
				m_Controller.CurrentCondition.InKomiFlg = (InKomiFlg)MultiRadioButtonZei.SelectedIndex;
				SetOutputItemValue(m_Controller.CurrentCondition);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			UpdateItems();
			base.OnLoad(e);
		}

		private void UpdateItems()
		{
			if (!m_ItemCreated)
			{
				// Item keys used here must match the keys used by UpdateItem, GetItemChecked and
				// CheckErr.
				AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
			}
			// Radio selection and checkbox states are refreshed from CurrentCondition on every
			// load, even when the items already exist.
			MultiRadioButtonZei.SelectedIndex = (int)m_Controller.CurrentCondition.InKomiFlg;
			UpdateItemCollection(m_Controller.CurrentCondition);
		}

		protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
			m_ItemCreated = true;
			return new List<PelrinixListBoxItem>
			{
				new PelrinixListBoxItem("SyohinCode", "商品コード"),
				new PelrinixListBoxItem("Nyukasu", "入荷数"),
				new PelrinixListBoxItem("Henpinsu", "返品数"),
				new PelrinixListBoxItem("JunShiresu", "純仕入数"),
				new PelrinixListBoxItem("Shiredaka", "仕入高"),
				new PelrinixListBoxItem("Henpindaka", "返品高"),
				new PelrinixListBoxItem("Nebikidaka", "値引高"),
				new PelrinixListBoxItem("ZatsuShiredaka", "雑仕入高"),
				new PelrinixListBoxItem("JunShiredaka", "純仕入高"),
				new PelrinixListBoxItem("Syozapi", "諸雑費"),
				new PelrinixListBoxItem("TorihikiGokei", "取引合計"),
				new PelrinixListBoxItem("Syohizei", "消費税"),
				new PelrinixListBoxItem("HeikinTanka", "平均単価"),
				new PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei),
				new PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei),
				new PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei),
				new PelrinixListBoxItem("ShireKomoku1", SysInfo.ShireKomoku1Mei),
				new PelrinixListBoxItem("ShireKomoku2", SysInfo.ShireKomoku2Mei),
				new PelrinixListBoxItem("ShireKomoku3", SysInfo.ShireKomoku3Mei),
				new PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei),
				new PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei),
				new PelrinixListBoxItem("Color", SysInfo.ColorMei),
				new PelrinixListBoxItem("Size", SysInfo.SizeMei)
			};
		}

		/// <summary>
		/// Pushes each saved flag into its list entry, along with a second flag computed from the
		/// print type and system settings. For example, if InjiTypeSyohin is true and Key3 is
		/// Komoku20, then SyohinCode and the quantity columns get true, while ZatsuShiredaka,
		/// JunShiredaka and Syozapi get false.
		/// </summary>
		protected virtual void UpdateItemCollection(BES4B00Condition targetCondition)
		{
			bool isInjiTypeSyohin = targetCondition.InjiTypeSyohin;
			bool isCheckScd = false;
			// SyohinCode needs both the print type flag and Komoku20 as the third key. SyohinMei2,
			// Kikaku, Color and Size need only Komoku20.
			if (isInjiTypeSyohin && targetCondition.Key3 == KomokuID.Komoku20)
			{
				isCheckScd = true;
			}
			bool isSyohinKomoku1 = SysInfo.SyohinKomoku1Gokei == OnOffType.ON;
			bool isSyohinKomoku2 = SysInfo.SyohinKomoku2Gokei == OnOffType.ON;
			bool isSyohinKomoku3 = SysInfo.SyohinKomoku3Gokei == OnOffType.ON;
			bool isShireKomoku1 = SysInfo.ShireKomoku1Gokei == OnOffType.ON;
			bool isShireKomoku2 = SysInfo.ShireKomoku2Gokei == OnOffType.ON;
			bool isShireKomoku3 = SysInfo.ShireKomoku3Gokei == OnOffType.ON;
			bool isSyohinKey = false;
			if (targetCondition.Key3 == KomokuID.Komoku20)
			{
				isSyohinKey = true;
			}
			// For the entries that CheckErr examines, the third argument uses the same condition
			// that CheckErr applies to that entry.
			UpdateItem("SyohinCode", targetCondition.IsScd, isCheckScd);
			UpdateItem("Nyukasu", targetCondition.IsNyukaSu, isInjiTypeSyohin);
			UpdateItem("Henpinsu", targetCondition.IsHenpinSu, isInjiTypeSyohin);
			UpdateItem("JunShiresu", targetCondition.IsJunShireSu, isInjiTypeSyohin);
			UpdateItem("Shiredaka", targetCondition.IsShire, true);
			UpdateItem("Henpindaka", targetCondition.IsHenpin, true);
			UpdateItem("Nebikidaka", targetCondition.IsTeiseiNebiki, true);
			UpdateItem("ZatsuShiredaka", targetCondition.IsZatsuShire, !isInjiTypeSyohin);
			UpdateItem("JunShiredaka", targetCondition.IsJunShire, !isInjiTypeSyohin);
			UpdateItem("Syozapi", targetCondition.IsSyozapi, !isInjiTypeSyohin);
			UpdateItem("TorihikiGokei", targetCondition.IsTorihikiGokei, true);
			UpdateItem("Syohizei", targetCondition.IsSyohizei, true);
			UpdateItem("HeikinTanka", targetCondition.IsHeikinTanka, isInjiTypeSyohin);
			UpdateItem("SyohinKomoku1", targetCondition.IsSyohinKomoku1, isSyohinKomoku1);
			UpdateItem("SyohinKomoku2", targetCondition.IsSyohinKomoku2, isSyohinKomoku2);
			UpdateItem("SyohinKomoku3", targetCondition.IsSyohinKomoku3, isSyohinKomoku3);
			UpdateItem("ShireKomoku1", targetCondition.IsShireKomoku1, isShireKomoku1);
			UpdateItem("ShireKomoku2", targetCondition.IsShireKomoku2, isShireKomoku2);
			UpdateItem("ShireKomoku3", targetCondition.IsShireKomoku3, isShireKomoku3);
			UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isSyohinKey);
			UpdateItem("Kikaku", targetCondition.IsKikaku, isSyohinKey);
			UpdateItem("Color", targetCondition.IsColor, isSyohinKey);
			UpdateItem("Size", targetCondition.IsSize, isSyohinKey);
		}

		protected virtual void SetOutputItemValue(BES4B00Condition itemCondition)
		{
			// A null condition is ignored and nothing is written.
			if (itemCondition == null)
			{
				return;
			}
			itemCondition.IsScd = GetItemChecked("SyohinCode");
			itemCondition.IsNyukaSu = GetItemChecked("Nyukasu");
			itemCondition.IsHenpinSu = GetItemChecked("Henpinsu");
			itemCondition.IsJunShireSu = GetItemChecked("JunShiresu");
			itemCondition.IsShire = GetItemChecked("Shiredaka");
			itemCondition.IsHenpin = GetItemChecked("Henpindaka");
			itemCondition.IsTeiseiNebiki = GetItemChecked("Nebikidaka");
			itemCondition.IsZatsuShire = GetItemChecked("ZatsuShiredaka");
			itemCondition.IsJunShire = GetItemChecked("JunShiredaka");
			itemCondition.IsSyozapi = GetItemChecked("Syozapi");
			itemCondition.IsTorihikiGokei = GetItemChecked("TorihikiGokei");
			itemCondition.IsSyohizei = GetItemChecked("Syohizei");
			itemCondition.IsHeikinTanka = GetItemChecked("HeikinTanka");
			itemCondition.IsSyohinKomoku1 = GetItemChecked("SyohinKomoku1");
			itemCondition.IsSyohinKomoku2 = GetItemChecked("SyohinKomoku2");
			itemCondition.IsSyohinKomoku3 = GetItemChecked("SyohinKomoku3");
			itemCondition.IsShireKomoku1 = GetItemChecked("ShireKomoku1");
			itemCondition.IsShireKomoku2 = GetItemChecked("ShireKomoku2");
			itemCondition.IsShireKomoku3 = GetItemChecked("ShireKomoku3");
			itemCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
			itemCondition.IsKikaku = GetItemChecked("Kikaku");
			itemCondition.IsColor = GetItemChecked("Color");
			itemCondition.IsSize = GetItemChecked("Size");
		}

		/// <summary>
		/// Returns true as soon as one checked column is found whose condition allows it, and false
		/// when none qualify. SyohinCode, SyohinMei2, Kikaku, Color and Size are never examined, so
		/// checking only those fails the check.
		/// </summary>
		private bool CheckErr()
		{
			bool isInjiTypeSyohin = m_Controller.CurrentCondition.InjiTypeSyohin;
			if (isInjiTypeSyohin && GetItemChecked("Nyukasu"))
			{
				return true;
			}
			if (isInjiTypeSyohin && GetItemChecked("Henpinsu"))
			{
				return true;
			}
			if (isInjiTypeSyohin && GetItemChecked("JunShiresu"))
			{
				return true;
			}
			if (GetItemChecked("Shiredaka"))
			{
				return true;
			}
			if (GetItemChecked("Henpindaka"))
			{
				return true;
			}
			if (GetItemChecked("Nebikidaka"))
			{
				return true;
			}
			if (!isInjiTypeSyohin && GetItemChecked("ZatsuShiredaka"))
			{
				return true;
			}
			if (!isInjiTypeSyohin && GetItemChecked("JunShiredaka"))
			{
				return true;
			}
			if (!isInjiTypeSyohin && GetItemChecked("Syozapi"))
			{
				return true;
			}
			if (GetItemChecked("TorihikiGokei"))
			{
				return true;
			}
			if (GetItemChecked("Syohizei"))
			{
				return true;
			}
			if (isInjiTypeSyohin && GetItemChecked("HeikinTanka"))
			{
				return true;
			}
			// The six Komoku entries count only when their matching Gokei setting in SysInfo is
			// ON.
			if (SysInfo.SyohinKomoku1Gokei == OnOffType.ON && GetItemChecked("SyohinKomoku1"))
			{
				return true;
			}
			if (SysInfo.SyohinKomoku2Gokei == OnOffType.ON && GetItemChecked("SyohinKomoku2"))
			{
				return true;
			}
			if (SysInfo.SyohinKomoku3Gokei == OnOffType.ON && GetItemChecked("SyohinKomoku3"))
			{
				return true;
			}
			if (SysInfo.ShireKomoku1Gokei == OnOffType.ON && GetItemChecked("ShireKomoku1"))
			{
				return true;
			}
			if (SysInfo.ShireKomoku2Gokei == OnOffType.ON && GetItemChecked("ShireKomoku2"))
			{
				return true;
			}
			if (SysInfo.ShireKomoku3Gokei == OnOffType.ON && GetItemChecked("ShireKomoku3"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Cancels the close only when the preceding OK check failed. The flag is then reset so
		/// that a later close, for example by Cancel, goes through.
		/// </summary>
		private void ItemSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_CheckValue)
			{
				return;
			}
			e.Cancel = true;
			m_CheckValue = true;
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
		/// Besides layout, this wires up ItemSelectDialog_FormClosing and sets up the two tax radio
		/// entries whose order defines the InKomiFlg mapping.
		/// </summary>
		private void InitializeComponent()
		{
			MultiRadioButtonZei = new TORMETO.Controls.TormetoMultiRadioButton();
			SuspendLayout();
			base.tormetoGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
			((System.Windows.Forms.Control)base.tormetoGroupBox).Size = new System.Drawing.Size(162, 335);
			((System.Windows.Forms.Control)base.tormetoGroupBox).Text = "出力項目(&A)";
			((System.Windows.Forms.Control)base.ButtonOK).Location = new System.Drawing.Point(57, 359);
			((System.Windows.Forms.Control)base.ButtonCancel).Location = new System.Drawing.Point(135, 359);
			((System.Windows.Forms.Control)base.ButtonHelp).Location = new System.Drawing.Point(213, 359);
			MultiRadioButtonZei.AutoTopMargin = false;
			MultiRadioButtonZei.BindingEntity = null;
			MultiRadioButtonZei.ClientProcess = null;
			MultiRadioButtonZei.GroupBoxVisible = true;
			MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜", 8, ""));
			MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 8, ""));
			((System.Windows.Forms.Control)MultiRadioButtonZei).Location = new System.Drawing.Point(186, 285);
			((System.Windows.Forms.Control)MultiRadioButtonZei).Name = "MultiRadioButtonZei";
			((System.Windows.Forms.Control)MultiRadioButtonZei).Size = new System.Drawing.Size(102, 62);
			((System.Windows.Forms.Control)MultiRadioButtonZei).TabIndex = 3;
			MultiRadioButtonZei.TargetProperty = null;
			((System.Windows.Forms.Control)MultiRadioButtonZei).Text = "金額表示(&J)";
			MultiRadioButtonZei.Vertical = true;
			MultiRadioButtonZei.XMargin = 6;
			MultiRadioButtonZei.YMargin = 6;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(297, 393);
			base.Controls.Add(MultiRadioButtonZei);
			base.MaxItemCount = 18;
			base.Name = "ItemSelectDialog";
			Text = "出力項目の選択";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ItemSelectDialog_FormClosing);
			base.Controls.SetChildIndex(MultiRadioButtonZei, 0);
			base.Controls.SetChildIndex(base.tormetoGroupBox, 0);
			base.Controls.SetChildIndex(base.ButtonHelp, 0);
			base.Controls.SetChildIndex(base.ButtonOK, 0);
			base.Controls.SetChildIndex(base.ButtonCancel, 0);
			ResumeLayout(false);
		}
	}
}
