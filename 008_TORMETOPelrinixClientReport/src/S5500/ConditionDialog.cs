/*
 * Collects the conditions for one report: a history count, an output checkbox, two classification
 * keys, a bumon group code and item ranges, all kept in ReportController.CurrentCondition.
 * OnCreateControl fills the lists and InitializeFormItemValues copies the current condition into
 * the controls. RetrieveFormItemValues writes the controls back, except for the bumon group, which
 * is written as soon as a code is looked up. The last group code and name that were looked up are
 * cached in m_BumonGroupCode and m_BumonGroupMei, and a rejected entry is restored from that
 * cache. ClickOkButton checks the group again before it hands off to the base class.
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
	using TORMETO.BaseFramework;
	using TORMETO.Controls;
	using TORMETO.Pelrinix.BusinessEntity;
	using TORMETO.Pelrinix.ClTools;
	using TORMETO.Pelrinix.Common;
	using TORMETO.Pelrinix.Tools;
	using TORMETO.Pelrinix.UIParts.Dialogs;
	using TORMETO.OutputTools;
	using TORMETO.UITools;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using TORMETO.Pelrinix.UIParts.OutputCondition;
	using TORMETO.ClientTemplates.OutputClients;
	using TORMETO.Pelrinix.UIParts.Label;

	/// <summary>
	/// 支払先別精算一覧表の条件ダイアログです
	/// </summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{

		#region プロパティ

		/// <summary>
		/// Casts the base controller to this report's type, so the base must have been given a
		/// ReportController or every access throws InvalidCastException.
		/// </summary>
		private ReportController ReportController
		{
			get { return (ReportController)base.ReportController; }
		}

		/// <summary>
		/// True only while a validation triggered by the dialog closing is running. It decides
		/// whether a bad group code cancels the event, and it is passed to GetBumonGroup. Every
		/// exit of the validating handler resets it to false.
		/// </summary>
		public bool IsValidate { get; set; }
		#endregion

		#region プライベートメンバ

		/// <summary>
		/// 部門GP
		/// </summary>
		string m_BumonGroupCode = "";
		/// <summary>
		/// 部門GP
		/// </summary>
		string m_BumonGroupMei = "";
		#endregion

		#region コンストラクタ

		/// <summary>
		/// 支払先別精算一覧表のConditionDialogのコンストラクタです
		/// </summary>
		/// <param name="controller">支払先別精算一覧表のコントローラー</param>
		public ConditionDialog(ReportController controller) : base(controller)
		{
			//ダイアログの初期処理
			this.InitializeComponent();
		}
		#endregion

		#region イベント

		/// <summary>
		/// 部門グループ参照ボタン押下時の処理
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
		{
			// Opens the bumon group reference window on the code set, with the current code text
			// as its starting value.
			var refDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
			// Cancelling the window or closing it with no selection cancels the refer event, so
			// the previous input stays.
			if (refDialog.DialogStatus != System.Windows.Forms.DialogResult.Cancel && refDialog.Target != null)
			{
				// Picking the group that is already cached skips the lookup and only restores the
				// cached code and name.
				if (m_BumonGroupCode == refDialog.Target.BumonGroupCode)
				{
					CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					CodeSetBumonGroup.NameText = m_BumonGroupMei;
					return;
				}
				// A different group is looked up and stored. If the lookup fails, the event is
				// cancelled.
				if (!ValidateCodeSetBumonGroup(refDialog.Target.BumonGroupCode))
					e.Cancel = true;
			}
			else
				e.Cancel = true;
		}

		/// <summary>
		/// 部門グループ入力時の処理
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
		{
			// Trailing spaces are dropped so that the code compares equal to the stored condition
			// code.
			var newValue = CodeSetBumonGroup.CodeText.TrimEnd();
			if (e.Trigger == ValidatingTrigger.CloseDialog)
			{
				this.IsValidate = true;
			}
			else
			{
				this.IsValidate = false;
			}
			// When either classification key is the group code, the group is required. An empty
			// entry is refused with a message only when the dialog is closing. Otherwise it is
			// silently replaced by the cached code and name.
			if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
			{
				if (string.IsNullOrEmpty(newValue))
				{
					if (this.IsValidate)
					{
						TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
						e.Cancel = true;
					}
					CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					CodeSetBumonGroup.NameText = m_BumonGroupMei;
					this.IsValidate = false;
					return;
				}
			}
			// An unchanged code needs no lookup; only the name is refreshed from the cache.
			if (ReportController.CurrentCondition.BumonGroup == newValue)
			{
				CodeSetBumonGroup.NameText = m_BumonGroupMei;
				this.IsValidate = false;
				return;
			}
			// ValidateCodeSetBumonGroup has already put back the old code on failure, so here the
			// event is cancelled only when the dialog is closing.
			if (!ValidateCodeSetBumonGroup(newValue))
			{
				if (this.IsValidate)
				{
					e.Cancel = true;
				}
			}
			this.IsValidate = false;
		}

		/// <summary>
		/// 画面ロード時に毎回処理を実行します
		/// </summary>
		protected override void OnCreateControl()
		{
			// Replaces the designer's string items "1" to "12" with the controller's
			// OutPutRirekiItem objects. InitializeFormItemValues selects one of these objects, and
			// RetrieveFormItemValues reads one back.
			ComboBoxRireki.Items.Clear();
			this.ComboBoxRireki.Items.AddRange(ReportController.RecordCountItems.ToArray());
			// The code length comes from system settings and overrides the designer's 6.
			this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
			this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

			// Both key lists and the program identity go to PelrinixBunruiItems before the base
			// class finishes creating the control.
			this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
			this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
			this.PelrinixBunruiItems.ProgramID = ReportController.ProgramId;
			this.PelrinixBunruiItems.ProgramName = ReportController.Caption;
			base.OnCreateControl();
		}

		/// <summary>
		/// 画面の初期化処理を行います
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			base.InitializeFormItemValues();
			// When no item has the stored OutPutRireki count, Find yields null and the combo shows
			// no selection.
			this.ComboBoxRireki.SelectedItem = this.ReportController.RecordCountItems.Find(item => item.RirekiKensu == this.ReportController.CurrentCondition.OutPutRireki);
			this.CheckBoxOutput.Checked = this.ReportController.CurrentCondition.IsNothingRMS;
			this.IsValidate = false;

			// The group is resolved by stored id alone. If it is not found, the id, code, controls
			// and cache are all cleared together, so no stale id survives.
			var konbmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
			if (konbmg == null)
			{
				this.CodeSetBumonGroup.CodeText = string.Empty;
				this.CodeSetBumonGroup.NameText = string.Empty;
				this.ReportController.CurrentCondition.BumonGroupId = 0;
				this.ReportController.CurrentCondition.BumonGroup = string.Empty;
				this.m_BumonGroupCode = string.Empty;
				this.m_BumonGroupMei = string.Empty;
			}
			else
			{
				this.CodeSetBumonGroup.CodeText = konbmg.bmg_code;
				this.CodeSetBumonGroup.NameText = konbmg.bmg_name;
				this.ReportController.CurrentCondition.BumonGroupId = konbmg.bmg_id;
				this.ReportController.CurrentCondition.BumonGroup = konbmg.bmg_code;
				this.m_BumonGroupCode = konbmg.bmg_code;
				this.m_BumonGroupMei = konbmg.bmg_name;
			}
			// The key selections are restored last, after the group fields are filled.
			this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
			this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
		}

		/// <summary>
		/// 範囲リンクラベルがクリックされたときに処理を行います
		/// </summary>
		/// <param name="pelrinixRefDialog">参照ウインドウ</param>
		/// <param name="e">参照イベントのパラメータ</param>
		protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
			//支払元マスタREの時
			if (e.KomokuID == KomokuID.PaymentSource_RE)
			{
				// Each of the three payment source kinds opens its own reference window and writes
				// the chosen code into the clicked range control. The window's result is copied to
				// the event even when nothing was chosen.
				var refResult = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonYukoAll);
				e.DialogResult = refResult.DialogStatus;
				if (refResult.Target != null)
				{
					//発注系支払先参照画面で選択された文字を返す
					SetCodeText(e.ClickControl, refResult.Target.emsb_kbn);
				}
			}
			else if (e.KomokuID == KomokuID.PaymentSource_SI)
			{
				var refResult = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonYukoAll);
				e.DialogResult = refResult.DialogStatus;

				if (refResult.Target != null)
				{
					//一般仕入系支払先参照画面で選択された文字を返す
					SetCodeText(e.ClickControl, refResult.Target.emst_kbn);
				}

			}
			else if (e.KomokuID == KomokuID.PaymentSource_RM)
			{
				var refResult = pelrinixRefDialog.ShowRms(BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.Shiharaisaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.BumonYukoAll);
				e.DialogResult = refResult.DialogStatus;
				if (refResult.Target != null)
				{
					//支払先適用工種遷移マスタ参照で選択された文字を返す
					SetCodeText(e.ClickControl, refResult.Target.ShiharaisakiCode);
				}
			}
			else
			{
				// Every other item ID uses the base class's reference handling.
				base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
			}

		}
		#endregion

		#region プロテクテッドメソッド

		/// <summary>
		/// ダイアログのフィールドに条件クラスのフィールドをセットします
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			base.RetrieveFormItemValues();

			// With no combo selection, the as-cast yields null and the stored history count is
			// left as it was.
			var pelrinixRireki = this.ComboBoxRireki.SelectedItem as OutPutRirekiItem;
			if (pelrinixRireki != null)
			{
				this.ReportController.CurrentCondition.OutPutRireki = pelrinixRireki.RirekiKensu;
			}
			this.ReportController.CurrentCondition.IsNothingRMS = this.CheckBoxOutput.Checked;
			this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
			this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
		}

		/// <summary>
		/// 金額出力桁数設定ボタンをクリックします
		/// </summary>
		protected override void OnClickButtonOutputDigit()
		{
			// The digits dialog edits the first condition only. First() throws when
			// ConditionCollection is empty.
			var firstCondition = this.ReportController.ConditionCollection.First();
			var outputDigitsController = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
			using (var dlg = new PelrinixOutputDigitsDialog(outputDigitsController))
			{
				// Any result other than OK discards the edit and leaves every condition untouched.
				if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
					return;
			}
			// Copies both digit settings from the edited condition to every condition, so all of
			// them print with the same widths.
			this.ReportController.ConditionCollection.ForEach(delegate (BES5500Condition  condition)
			{
				condition.TorihikisakiDisplayDigits = outputDigitsController.Condition.TorihikisakiDisplayDigits;
				condition.TorihikisakiWidthDigits   = outputDigitsController.Condition.TorihikisakiWidthDigits  ;
			});
		}

		/// <summary>
		/// OKボタンをクリックしたときの処理を行います
		/// </summary>
		protected override void ClickOkButton()
		{
			// Repeats the required-group check, because a field that was never focused may not
			// have been validated. CheckValue is set to false and base.ClickOkButton is not
			// called.
			if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode)
			{
				if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
				{
					TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
					CodeSetBumonGroup.Focus();
					this.CheckValue = false;
					return;
				}
			}
			if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
			{
				// Resolves the stored id again with the third argument true. A null result keeps
				// focus on the group and stops the OK handling; otherwise the id is refreshed from
				// the result.
				var konbmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
				if (konbmg == null)
				{
					this.CodeSetBumonGroup.Focus();
					this.CheckValue = false;
					return;
				}
				this.ReportController.CurrentCondition.BumonGroupId = konbmg.bmg_id;
			}
			base.ClickOkButton();
		}

		/// <summary>
		/// 部門グループのデータバインドを行います
		/// </summary>
		/// <param name="newValue">部門グループ</param>
		private bool ValidateCodeSetBumonGroup(string newValue)
		{
			// Looks up by code with id 0. On failure, the code text reverts to the condition's
			// code (the name text is left alone) and false is returned. On success, the condition,
			// the control and the cache are all updated together.
			var konbmg = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
			if (konbmg == null)
			{
				if (ReportController.CurrentCondition.BumonGroup != null)
					CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
				return false;
			}
			ReportController.CurrentCondition.BumonGroupId = konbmg.bmg_id;
			ReportController.CurrentCondition.BumonGroup = konbmg.bmg_code;
			CodeSetBumonGroup.CodeText = konbmg.bmg_code;
			m_BumonGroupCode = konbmg.bmg_code;
			m_BumonGroupMei = konbmg.bmg_name;
			CodeSetBumonGroup.NameText = konbmg.bmg_name;

			return true;
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を
		/// 指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit dispose, then the base form.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
			this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
			this.ComboBoxRireki = new TORMETO.Controls.TormetoComboBox();
			this.tormetoLabel2 = new TORMETO.Controls.TormetoLabel();
			this.CheckBoxOutput = new TORMETO.Controls.TormetoCheckBox();
			this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
			this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
			this.tormetoFlowLayoutPanel1.SuspendLayout();
			this.tormetoFlowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseMultiOutputRange
			// 
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
			this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
			this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
			this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
			this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
			this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
			this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
			this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
			this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
			this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
			this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
			this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 238);
			this.BaseMultiOutputRange.Size = new System.Drawing.Size(548, 92);
			this.BaseMultiOutputRange.TabIndex = 3;
			// 
			// RadioOutputType
			// 
			this.RadioOutputType.Size = new System.Drawing.Size(548, 39);
			this.RadioOutputType.YMargin = 6;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(314, 342);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(410, 342);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(488, 342);
			// 
			// tormetoFlowLayoutPanel1
			// 
			this.tormetoFlowLayoutPanel1.AutoSize = true;
			this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
			this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
			this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 56);
			this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
			this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(548, 169);
			this.tormetoFlowLayoutPanel1.TabIndex = 1;
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
			// 
			// tormetoLabeledLine1
			// 
			this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
			this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
			this.tormetoLabeledLine1.Size = new System.Drawing.Size(548, 20);
			this.tormetoLabeledLine1.TabIndex = 1;
			this.tormetoLabeledLine1.Text = "集計条件(&A)";
			this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tormetoFlowLayoutPanel2
			// 
			this.tormetoFlowLayoutPanel2.AutoSize = true;
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel1);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.ComboBoxRireki);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel2);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.CheckBoxOutput);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
			this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
			this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 26);
			this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
			this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(548, 143);
			this.tormetoFlowLayoutPanel2.TabIndex = 2;
			// 
			// tormetoLabel1
			// 
			this.tormetoLabel1.Location = new System.Drawing.Point(6, 2);
			this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
			this.tormetoLabel1.MaxTextLength = 4;
			this.tormetoLabel1.Name = "tormetoLabel1";
			this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
			this.tormetoLabel1.TabIndex = 0;
			this.tormetoLabel1.Text = "前";
			// 
			// ComboBoxRireki
			// 
			this.ComboBoxRireki.DropDownWidth = 60;
			this.ComboBoxRireki.FormattingEnabled = true;
			this.ComboBoxRireki.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
			this.ComboBoxRireki.Location = new System.Drawing.Point(35, 2);
			this.ComboBoxRireki.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
			this.ComboBoxRireki.MaxTextLength = 10;
			this.ComboBoxRireki.Name = "ComboBoxRireki";
			this.ComboBoxRireki.Size = new System.Drawing.Size(60, 20);
			this.ComboBoxRireki.TabIndex = 1;
			// 
			// tormetoLabel2
			// 
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel2, true);
			this.tormetoLabel2.Location = new System.Drawing.Point(100, 2);
			this.tormetoLabel2.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
			this.tormetoLabel2.MaxTextLength = 30;
			this.tormetoLabel2.Name = "tormetoLabel2";
			this.tormetoLabel2.Size = new System.Drawing.Size(180, 20);
			this.tormetoLabel2.TabIndex = 2;
			this.tormetoLabel2.Text = "回までの精算履歴を表示";
			// 
			// CheckBoxOutput
			// 
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CheckBoxOutput, true);
			this.CheckBoxOutput.Location = new System.Drawing.Point(6, 27);
			this.CheckBoxOutput.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
			this.CheckBoxOutput.MaxTextLength = 40;
			this.CheckBoxOutput.Name = "CheckBoxOutput";
			this.CheckBoxOutput.Size = new System.Drawing.Size(240, 20);
			this.CheckBoxOutput.TabIndex = 3;
			this.CheckBoxOutput.Text = "残高なし、取引なしの支払先の出力";
			this.CheckBoxOutput.UseVisualStyleBackColor = true;
			// 
			// CodeSetBumonGroup
			// 
			this.CodeSetBumonGroup.AutoTextSize = false;
			this.CodeSetBumonGroup.AutoTopMargin = false;
			this.CodeSetBumonGroup.ClientProcess = null;
			this.CodeSetBumonGroup.FillZeroFlag = true;
			this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.IntegerDigits;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
			this.CodeSetBumonGroup.GroupBoxVisible = false;
			this.CodeSetBumonGroup.LimitLength = 6;
			this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 52);
			this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
			this.CodeSetBumonGroup.MaxCodeLength = 8;
			this.CodeSetBumonGroup.MaxLabelLength = 14;
			this.CodeSetBumonGroup.MaxNameLength = 32;
			this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
			this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
			this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
			this.CodeSetBumonGroup.TabIndex = 4;
			this.CodeSetBumonGroup.Text = "部門グループ";
			this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
			this.CodeSetBumonGroup.TrimEndMode = true;
			this.CodeSetBumonGroup.TrimStartMode = true;
			this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
			this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
			// 
			// PelrinixBunruiItems
			// 
			this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
			this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
			this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
			this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
			this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
			this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 80);
			this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
			this.PelrinixBunruiItems.ProgramID = null;
			this.PelrinixBunruiItems.ProgramName = null;
			this.PelrinixBunruiItems.Size = new System.Drawing.Size(548, 63);
			this.PelrinixBunruiItems.TabIndex = 5;
			// 
			// ConditionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(572, 398);
			this.Controls.Add(this.tormetoFlowLayoutPanel1);
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LoadOnInitVisible = true;
			this.Name = "ConditionDialog";
			this.OutputDigitButtonVisible = true;
			this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.RadioOutputType, 0);
			this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
			this.tormetoFlowLayoutPanel1.ResumeLayout(false);
			this.tormetoFlowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
		private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TORMETO.Controls.TormetoLabel tormetoLabel1;
		private TORMETO.Controls.TormetoComboBox ComboBoxRireki;
		private TORMETO.Controls.TormetoLabel tormetoLabel2;
		private TORMETO.Controls.TormetoCheckBox CheckBoxOutput;
		/// <summary>
		/// Its two selections, SelectIDGoto and SelectIDBetu, decide whether CodeSetBumonGroup must
		/// be filled in.
		/// </summary>
		private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
		private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;

		#endregion
	}
}
