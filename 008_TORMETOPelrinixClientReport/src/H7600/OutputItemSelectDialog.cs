/*
 * Dialog that lets the user pick which optional items the H7600 report prints. On load it fills a
 * checked list with nine items and sets each from the shared BEH7600Condition; some items are
 * passed a flag tied to the detail type or the system profit setting. When OK is pressed, the
 * ticks and the two extra check boxes are written back into that same condition object. The caller
 * therefore reads the user's choices from the object it passed in. The tax-breakdown box follows
 * the tax-rate item: it starts enabled only if that item is ticked and changes with every toggle
 * of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
	/// <summary>
	/// 出力項目選択ダイアログです。
	/// </summary>
	class OutputItemSelectDialog : PelrinixItemSelectDialog
	{
		#region メンバ変数
		/// <summary>
		/// Not copied: the dialog both reads and overwrites this caller-owned object.
		/// </summary>
		readonly BEH7600Condition m_Condition;
		private readonly BESysInfo m_SysInfo;
		private IContainer components;
		private TormetoCheckBox ZeiUchiwakeCheckBox;
		/// <summary>
		/// Designer default is checked, but InitializeFormValue replaces it with the condition's
		/// IsGokei on load.
		/// </summary>
		private TormetoCheckBox GokeiCheckBox;
		#endregion

		#region 初期化とDispose
		public OutputItemSelectDialog(BEH7600Condition condition, BESysInfo sysInfo)
			:base()
		{
			// Builds the designer controls before the constructor stores the condition and system
			// info; nothing here reads them.
			InitializeComponent();

			m_Condition = condition;
			m_SysInfo = sysInfo;
		}

		protected override void OnLoad(EventArgs e)
		{
			// デザイナでフォームを開いた場合は処理を行わない
			if (this.DesignMode)
			{
				// Returns before base.OnLoad and before the list is filled, so in the designer no
				// condition or system info is needed.
				return;
			}

			base.OnLoad(e);

			// コントロールを初期化します
			InitializeControls();

			// 画面項目に値を設定します
			InitializeFormValue();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Formの制御
		/// <summary>
		/// このダイアログの全てのコントロールを初期化し、ユーザーが操作できる状態にします。
		/// </summary>
		private void InitializeControls()
		{
			///項目名の文言
			string irisuHakosuMei = string.Format("{0}・{1}", this.m_SysInfo.IrisuMei, this.m_SysInfo.HakosuMei);
			// Profit and rate share one list item, matching the single IsArari flag that drives
			// both report columns.
			string riekiMei = string.Format("{0}・{1}", "粗利益", "利益率");

			// Nine items, matching MaxItemCount = 9 set in InitializeComponent; the keys here are
			// the same strings UpdateItem, GetItemChecked and OnCheckedChanged look up.
			PelrinixListBoxItem[] items = new []
			{
				new PelrinixListBoxItem("TokuisakiCode", "得意先コード"),
				new PelrinixListBoxItem("SyohinCode", "商品コード"),
				new PelrinixListBoxItem("Irisu_Hakosu", irisuHakosuMei),
				new PelrinixListBoxItem("ZeiRitsu", "税率"),
				new PelrinixListBoxItem("Riekiritsu", riekiMei),
				new PelrinixListBoxItem("SyohinMei2", this.m_SysInfo.SyohinMei2Mei),
				new PelrinixListBoxItem("Kikaku", this.m_SysInfo.KikakuMei),
				new PelrinixListBoxItem("Color", this.m_SysInfo.ColorMei),
				new PelrinixListBoxItem("Size", this.m_SysInfo.SizeMei),
			};

			// Items must be in the list before InitializeFormValue runs, because it updates and
			// reads them by key.
			this.AddRangeListBoxItems(items);
		}

		/// <summary>
		/// 各フォーム項目に値を設定します。
		/// </summary>
		private void InitializeFormValue()
		{
			// 得意先ｺｰﾄﾞ
			this.UpdateItem("TokuisakiCode", this.m_Condition.IsTokuisakiCode, this.m_Condition.DetailType == DetailType.Tokuisaki);

			// 商品ｺｰﾄﾞ
			this.UpdateItem("SyohinCode", this.m_Condition.IsScd, this.m_Condition.DetailType == DetailType.Syohin);

			// 入数・箱数
			this.UpdateItem("Irisu_Hakosu", this.m_Condition.IsIriHako, this.m_Condition.DetailType == DetailType.Syohin);

			// 商品名2
			this.UpdateItem("SyohinMei2", this.m_Condition.IsSyohinMei2, this.m_Condition.DetailType == DetailType.Syohin);

			// 規格型番
			this.UpdateItem("Kikaku", this.m_Condition.IsKikaku, this.m_Condition.DetailType == DetailType.Syohin);

			// 色
			this.UpdateItem("Color", this.m_Condition.IsColor, this.m_Condition.DetailType == DetailType.Syohin);

			// サイズ
			this.UpdateItem("Size", this.m_Condition.IsSize, this.m_Condition.DetailType == DetailType.Syohin);

			// 税率
			this.UpdateItem("ZeiRitsu", this.m_Condition.IsZeiRitsu, true);

			// 利益率/粗利
			this.UpdateItem("Riekiritsu", this.m_Condition.IsArari, this.m_SysInfo.IsArariekiUser);

			// 出力項目コントロールを制御
			this.ZeiUchiwakeCheckBox.Enabled = this.GetItemChecked("ZeiRitsu");

			// 税率別内訳
			this.ZeiUchiwakeCheckBox.Checked = this.m_Condition.IsZeiRitsuBetsuUchiwake;

			// 総合計
			this.GokeiCheckBox.Checked = this.m_Condition.IsGokei;
		}
		#endregion

		#region OKボタン押下処理
		/// <summary>
		/// OKボタンが押下された時の処理です。
		/// </summary>
		protected override void ClickOkButton()
		{
			// Base OK handling runs first; the condition is then overwritten with every list tick
			// and both check boxes.
			base.ClickOkButton();
			// The tax-breakdown value is stored from its Checked state even when the box is
			// disabled.
			this.RetrieveFormCondition();
		}

		/// <summary>
		/// フォームの検索条件をBEH7600Conditionに詰めます
		/// </summary>
		private void RetrieveFormCondition()
		{
			// 得意先ｺｰﾄﾞ
			this.m_Condition.IsTokuisakiCode = this.GetItemChecked("TokuisakiCode");
			
			// 商品ｺｰﾄﾞ
			this.m_Condition.IsScd = this.GetItemChecked("SyohinCode");

			// 入数・箱数
			this.m_Condition.IsIriHako = this.GetItemChecked("Irisu_Hakosu");

			// 税率
			this.m_Condition.IsZeiRitsu = this.GetItemChecked("ZeiRitsu");

			// 利益率/粗利
			this.m_Condition.IsArari = this.GetItemChecked("Riekiritsu");

			// 商品名2
			this.m_Condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");

			// 規格型番
			this.m_Condition.IsKikaku = this.GetItemChecked("Kikaku");

			// 色
			this.m_Condition.IsColor = this.GetItemChecked("Color");

			// サイズ
			this.m_Condition.IsSize = this.GetItemChecked("Size");

			// 税率別内訳
			this.m_Condition.IsZeiRitsuBetsuUchiwake = this.ZeiUchiwakeCheckBox.Checked;
			
			// 総合計を出力する
			this.m_Condition.IsGokei = this.GokeiCheckBox.Checked;
		}
		#endregion

		#region イベントハンドラ
		public override void OnCheckedChanged(PelrinixListBoxItem item)
		{
			base.OnCheckedChanged(item);

			// 税率チェックボックスに応じて、税率別内訳ｺﾝﾄﾛｰﾙを制御
			if (item.Key == "ZeiRitsu")
			{
				// Keeps the breakdown box usable only while the tax-rate item is ticked; other
				// items leave it unchanged.
				this.ZeiUchiwakeCheckBox.Enabled = item.Checked;
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.ZeiUchiwakeCheckBox = new TormetoCheckBox();
			this.GokeiCheckBox = new TormetoCheckBox();
			this.tormetoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tormetoGroupBox
			// 
			this.tormetoGroupBox.Size = new Size(254, 180);
			this.tormetoGroupBox.Text = "出力項目(&A)";
			// 
			// pelrinixCheckedListBox1
			// 
			this.pelrinixCheckedListBox1.MaxItemCount = 9;
			this.pelrinixCheckedListBox1.Size = new Size(230, 148);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new Point(38, 252);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new Point(116, 252);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new Point(194, 252);
			// 
			// ZeiUchiwakeCheckBox
			// 
			this.ZeiUchiwakeCheckBox.Location = new Point(12, 200);
			this.ZeiUchiwakeCheckBox.MaxTextLength = 26;
			this.ZeiUchiwakeCheckBox.Name = "ZeiUchiwakeCheckBox";
			this.ZeiUchiwakeCheckBox.Size = new Size(156, 20);
			this.ZeiUchiwakeCheckBox.TabIndex = 103;
			this.ZeiUchiwakeCheckBox.Text = "税率別内訳を出力する(&B)";
			this.ZeiUchiwakeCheckBox.UseVisualStyleBackColor = true;
			// 
			// GokeiCheckBox
			// 
			this.GokeiCheckBox.Checked = true;
			this.GokeiCheckBox.CheckState = CheckState.Checked;
			this.GokeiCheckBox.Location = new Point(12, 220);
			this.GokeiCheckBox.MaxTextLength = 22;
			this.GokeiCheckBox.Name = "GokeiCheckBox";
			this.GokeiCheckBox.Size = new Size(132, 20);
			this.GokeiCheckBox.TabIndex = 104;
			this.GokeiCheckBox.Text = "総合計を出力する(&C)";
			this.GokeiCheckBox.UseVisualStyleBackColor = true;
			// 
			// OutputItemSelectDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(278, 286);
			this.Controls.Add(this.GokeiCheckBox);
			this.Controls.Add(this.ZeiUchiwakeCheckBox);
			this.MaxItemCount = 9;
			this.Name = "OutputItemSelectDialog";
			this.Text = "出力項目の選択";
			this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ZeiUchiwakeCheckBox, 0);
			this.Controls.SetChildIndex(this.GokeiCheckBox, 0);
			this.tormetoGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
