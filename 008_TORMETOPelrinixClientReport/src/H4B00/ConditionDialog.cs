/*
 * Gathers the conditions for the customer sales summary report (detail). The settings live in
 * ReportController.CurrentCondition: InitializeFormItemValues copies them into the controls, and
 * RetrieveFormItemValues copies them back. The department group code box is checked by looking the
 * code up through ReportController.GetBumonGroup, in the validating handler, the refer-button
 * handler and ClickOkButton. m_BumonGroupCode and m_BumonGroupMei hold the last accepted code and
 * name, and failed or emptied input is put back to them. CheckErr runs the target check, then the
 * base checks, then CheckKomoku, and stops at the first failure. The output-digits settings are
 * applied to every condition in the controller's collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
	/// <summary>
	/// H4B00 : 得意先別売上集計表(明細)
	/// </summary>
	internal partial class ConditionDialog
		: PelrinixReportConditionDialogBase
	{
		/// <summary>得意先別売上集計表(明細)コントローラ</summary>
		private ReportController ReportController
		{
			// The base class holds the controller as a more general type. This cast gives access
			// to the H4B00 members such as CurrentCondition and GetBumonGroup, and it throws if
			// the stored object is of another type.
			get { return (ReportController)base.ReportController; }
		}

		/// <summary>部門グループコード</summary>
		private string m_BumonGroupCode = "";

		/// <summary>部門グループ名</summary>
		private string m_BumonGroupMei = "";

		/// <param name="controller">得意先別売上集計表(明細)コントローラ</param>
		/// <returns>条件ダイアログ</returns>
		public ConditionDialog(ReportController controller)
			: base(controller)
		{
			this.InitializeComponent();

			// The designer leaves this panel at a fixed 449x226 with AutoSize off. Turning
			// AutoSize on after InitializeComponent lets the panel resize to its children.
			this.tormetoFlowLayoutPanel1.AutoSize = true;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize(IEnumerable<BETAX> taxs)
		{
			// Fills the tax combo boxes of the output-range control from the given tax list, using
			// the controller's SysInfo.
			this.BaseMultiOutputRange.InitializeTaxComboBox(taxs, this.ReportController.SysInfo);
		}

		/// <summary>
		/// Validateイベントが発生しているかどうか
		/// </summary>
		public bool IsValidate { get; set; }

		#region イベント

		//--------------------------------
		// タイトル関連
		//--------------------------------
		/// <summary>タイトル名ボタン押下</summary>
		private void ButtonTitle_Click(object sender, EventArgs e)
		{
			// タイトル名入力ダイアログ表示
			this.ClickTitleButton(this.PelrinixLabeledListBox);
		}

		/// <summary>出力項目ボタン押下</summary>
		private void ButtonOutputItem_Click(object sender, EventArgs e)
		{
			// 出力項目選択ダイアログ表示
			this.ClickOutputItemButton();
		}

		/// <summary>タイトル</summary>
		private void PelrinixLabeledListBox_SelectedIndexChanged(
			object sender, EventArgs e)
		{
			// Passes the title list box to the base so it can react to the newly selected title.
			this.SelectedIndexChangedTitlesLabeledListBox(
				this.PelrinixLabeledListBox);
		}

		//--------------------------------
		// ステータスレーベル関連
		//--------------------------------
		/// <summary>メッセージ表示</summary>
		private void PelrinixMultiOutputRange_FocusEnter(
			object sender, UIParts.GuideEventArgs e)
		{
			// Shows the guide text carried by the event in the status bar.
			base.StatusMessage = e.GetGuideMessage;
		}

		/// <summary>
		/// Raised when focus enters an item of the 売上先/請求先 radio group. Every item gets the same
		/// guidance text.
		/// </summary>
		private void MultiRadioButtonTMS_EnterItem(
			object sender, MultiRadioItemEventArgs e)
		{
			base.StatusMessage = "得意先別集計の場合、集計単位を指定";
		}
		#endregion

		#region 部門グループ

		/// <summary>参照ボタン押下</summary>
		private void CodeSetBumonGroup_ClickReferButton2(object sender,
			CancelEventArgs  e)
		{
			// The reference controller is built from the report controller's system and client
			// info and is used only for this one picker call.
			PelrinixRefController refController
				= new PelrinixRefController(
					this.ReportController.SysInfo, this.ReportController.ClientInfo);
			// Opens the department group picker, placed against the code set and its refer button,
			// and starts it from the code currently typed.
			var result = refController.ShowBumonGroupDialog(
				this.CodeSetBumonGroup,
				this.CodeSetBumonGroup.ReferButton,
				this.CodeSetBumonGroup.CodeText);
			// A result is used only when the picker was not cancelled and returned a group. Every
			// other outcome falls through to cancel the refer event.
			if (result.DialogStatus != System.Windows.Forms.DialogResult.Cancel
				&& result.Target != null)
			{
				// Choosing the group that is already accepted only restores the box, so it is not
				// validated again.
				if (m_BumonGroupCode == result.Target.BumonGroupCode)
				{
					this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
					return;
				}

				// On success, ValidateCodeSetBumonGroup updates CurrentCondition, the box and the
				// cached code and name. A failed lookup cancels the refer event.
				if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
				{
					e.Cancel = true;
				}
				return;
			}

			// Reached when the picker was cancelled or returned no target.
			e.Cancel = true;
		}

		/// <summary>コードテキスト変更</summary>
		private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
		{
			// Runs on every code text change, so the aggregation combo is enabled exactly while
			// the box holds text.
			this.SetBumonGroupCalcEnabled();
		}

		/// <summary>バリデートの検証</summary>
		private void CodeSetBumonGroup_CodeTextValidating2(object sender,
			ValidatingEventArgs e)
		{
			// Trailing blanks are ignored in the comparisons below, so "01  " is treated as "01".
			string strcodetext = this.CodeSetBumonGroup.CodeText.TrimEnd();
			// IsValidate is true only for the None trigger. For other triggers no message is shown
			// and the event is not cancelled. The flag is also passed to GetBumonGroup as its
			// third argument.
			if (e.Trigger == ValidatingTrigger.None)
			{
				this.IsValidate = true;
			}
			else
			{
				this.IsValidate = false;
			}

			// A group code is required only when one of the three classification selectors is set
			// to the department group item.
			if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
				|| this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode
				|| this.PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.BumonGroupCode)
			{
				// For an empty required code, the message and the cancel happen only under
				// IsValidate. Either way the box gets back the last accepted code and name.
				if (string.IsNullOrEmpty(strcodetext))
				{
					if (this.IsValidate == true)
					{
						TormetoMessageBox.ShowExclamation(this, string.Format(
							"{0}を入力してください。",
							"部門グループ"), this.ReportController.Caption);
						e.Cancel = true;
					}
					this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
					this.SetBumonGroupCalcEnabled();
					this.IsValidate = false;
					return;
				}
			}

			// If the code matches the group already stored in the condition, no lookup is made.
			// Only the name is restored.
			if (strcodetext == this.ReportController.CurrentCondition.BumonGroup)
			{
				this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
				this.SetBumonGroupCalcEnabled();
				this.IsValidate = false;
				return;
			}

			// The lookup always runs because it comes first in the condition. A failure cancels
			// validation only under IsValidate.
			if (!this.ValidateCodeSetBumonGroup(strcodetext)
				&& this.IsValidate == true)
			{
				e.Cancel = true;
			}

			this.SetBumonGroupCalcEnabled();
			// Reset so that later lookups, such as the one from the refer button, pass false to
			// GetBumonGroup.
			this.IsValidate = false;
		}
		#endregion

		/// <summary>
		/// コントロールが表示される直前
		/// </summary>
		protected override void OnCreateControl()
		{
			// 部門グループの設定
			this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
			// The code length set just above replaces the designer's value of 6 with the system's
			// department digit count. The IME mode comes from the controller's per-item settings.
			this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

			// 伝区集計の設定
			this.ComboBoxDenku.Items.Clear();
			// Index 0 means IsDenkuGoto is true and index 1 means false. InitializeFormItemValues
			// and RetrieveFormItemValues both rely on this order.
			this.ComboBoxDenku.Items.Add("伝区毎");
			this.ComboBoxDenku.Items.Add("伝区計");

			// 分類項目の設定
			this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList,
				this.ReportController.SysInfo);

			// The three lists fill the three classification selectors. Their selections become
			// Key1, Key2 and Key3 of the condition.
			this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList,
				this.ReportController.SysInfo);

			this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList,
				this.ReportController.SysInfo);

			// The classification control and the target check box get the program id and caption
			// before the base creates the control.
			this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
			this.PelrinixBunruiItems.ProgramName
				= this.ReportController.Caption;

			this.MultiCheckBoxTarget.ProgramName
				= this.ReportController.Caption;

			// Fills the title list box before base.OnCreateControl runs.
			this.TitleNameSet(this.PelrinixLabeledListBox);

			base.OnCreateControl();
		}

		protected override void InitializeFormItemValues()
		{
			// The base values are loaded first, and then this report's own controls.
			base.InitializeFormItemValues();

			// The calendar style follows the system's era setting, and the date range uses integer
			// dates from the condition.
			this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

			this.IsValidate = false;
            // Looks up the stored group by id alone, with an empty code and false as the third
            // argument.
            BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
			// If no group is found, the id is set to 0 and the code and cache are cleared, so no
			// stale id is kept.
			if (bmg == null)
			{
				this.CodeSetBumonGroup.CodeText = string.Empty;
				this.CodeSetBumonGroup.NameText = string.Empty;
				this.ReportController.CurrentCondition.BumonGroupId = 0;
				this.ReportController.CurrentCondition.BumonGroup = string.Empty;
				m_BumonGroupCode = string.Empty;
				m_BumonGroupMei = string.Empty;
			}
			else
			{
				this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
				this.CodeSetBumonGroup.NameText = bmg.bmg_name;
				this.ReportController.CurrentCondition.BumonGroupId
					= bmg.bmg_id;
				this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
				m_BumonGroupCode = bmg.bmg_code;
				m_BumonGroupMei = bmg.bmg_name;
			}

			// The enum value is cast straight to a list index. Its numeric values must therefore
			// match the item order 主担当部門 = 0 and 担当部門 = 1.
			this.LabeledComboBoxBumonGroup.SelectedIndex
				= (int)this.ReportController.CurrentCondition.BumonGroupCalc;
			// Called after the code text is set, so the combo is enabled only when a group code
			// was loaded.
			this.SetBumonGroupCalcEnabled();

			this.ComboBoxDenku.SelectedIndex
				= this.ReportController.CurrentCondition.IsDenkuGoto ? 0 : 1;

			this.PelrinixBunruiItems.SelectIDGoto
				= this.ReportController.CurrentCondition.Key1;
			this.PelrinixBunruiItems.SelectIDBetu
				= this.ReportController.CurrentCondition.Key2;
			this.PelrinixBunruiItems.SelectIDBunrui3
				= this.ReportController.CurrentCondition.Key3;

			// The flag's numeric value is the radio index: 0 is 売上先 and 1 is 請求先.
			this.MultiRadioButtonTms.SelectedIndex
				= ( int )this.ReportController.CurrentCondition.InTokuiFlg;

			// Check box indices follow the designer item order: 0 掛売上, 1 現収, 2 カード, 3 その他, 4
			// ｸﾚｼﾞｯﾄ (IsKessai), 5 仮納品, 6 契約.
			this.MultiCheckBoxTarget.SetSelected(0, this.ReportController.CurrentCondition.IsKakeUriage);
			this.MultiCheckBoxTarget.SetSelected(1, this.ReportController.CurrentCondition.IsGensyu);
			this.MultiCheckBoxTarget.SetSelected(2, this.ReportController.CurrentCondition.IsCard);
			this.MultiCheckBoxTarget.SetSelected(3, this.ReportController.CurrentCondition.IsOther);
			this.MultiCheckBoxTarget.SetSelected(4, this.ReportController.CurrentCondition.IsKessai);
			this.MultiCheckBoxTarget.SetSelected(5, this.ReportController.CurrentCondition.IsKariNohin);
			this.MultiCheckBoxTarget.SetSelected(6, this.ReportController.CurrentCondition.IsKeiyaku);
		}

		protected override void RetrieveFormItemValues()
		{
			// The group code and id are not copied here. ValidateCodeSetBumonGroup and
			// ClickOkButton store them.
			base.RetrieveFormItemValues();

			this.ReportController.CurrentCondition.CalcDateFrom
				= this.RangeDate.FromIntDate;
			this.ReportController.CurrentCondition.CalcDateTo
				= this.RangeDate.ToIntDate;
			// This is the reverse of the index cast in InitializeFormItemValues.
			this.ReportController.CurrentCondition.BumonGroupCalc
				= (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;
			this.ReportController.CurrentCondition.IsDenkuGoto
				= this.ComboBoxDenku.SelectedIndex == 0;

			this.ReportController.CurrentCondition.Key1
				= this.PelrinixBunruiItems.SelectIDGoto;
			this.ReportController.CurrentCondition.Key2
				= this.PelrinixBunruiItems.SelectIDBetu;
			this.ReportController.CurrentCondition.Key3
				= this.PelrinixBunruiItems.SelectIDBunrui3;

			this.ReportController.CurrentCondition.InTokuiFlg
				= ( InTokuiFlg )this.MultiRadioButtonTms.SelectedIndex;

			// Uses the same index-to-flag mapping as InitializeFormItemValues.
			this.ReportController.CurrentCondition.IsKakeUriage = this.MultiCheckBoxTarget.GetSelected(0);
			this.ReportController.CurrentCondition.IsGensyu = this.MultiCheckBoxTarget.GetSelected(1);
			this.ReportController.CurrentCondition.IsCard = this.MultiCheckBoxTarget.GetSelected(2);
			this.ReportController.CurrentCondition.IsOther = this.MultiCheckBoxTarget.GetSelected(3);
			this.ReportController.CurrentCondition.IsKessai = this.MultiCheckBoxTarget.GetSelected(4);
			this.ReportController.CurrentCondition.IsKariNohin = this.MultiCheckBoxTarget.GetSelected(5);
			this.ReportController.CurrentCondition.IsKeiyaku = this.MultiCheckBoxTarget.GetSelected(6);
		}

		/// <summary>
		/// 入力エラーをチェック（エラーあり：false）
		/// </summary>
		/// <returns>エラーあり：false</returns>
		protected override bool CheckErr()
		{
			// Finishes the date part being edited and calls Exchange before any check reads the
			// range.
			this.RangeDate.CompleteCurrent();
			this.RangeDate.Exchange();
			// The output target check runs first. Any failing check returns false at once, so
			// later checks are skipped.
			if (!this.MultiCheckBoxTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
			{
				return false;
			}

			if (!base.CheckErr())
			{
				return false;
			}

			if (!this.CheckKomoku())
			{
				return false;
			}

			return true;
		}

		/// <summary>印字項目ボタン押下処理</summary>
		protected override void ClickOutputItemButton()
		{
			// Prepares the dates as CheckErr does before the check below.
			this.RangeDate.CompleteCurrent();
			this.RangeDate.Exchange();

			// Only the base checks run here. The target check boxes and CheckKomoku are not
			// checked before the item dialog opens.
			if (!base.CheckErr()) { return; }

			// Copies the controls into CurrentCondition so the item selection dialog sees the
			// current choices.
			this.RetrieveFormItemValues();

			//印字項目選択
			this.ReportController.ShowItemSelectDialog(this);
		}

		protected override void SetStatusMessage(object sender, EventArgs e)
		{
			// The base sets the message first. The status text is then set to empty for the title
			// list, the date range and the group code set.
			base.SetStatusMessage(sender, e);

			if (sender.Equals(this.PelrinixLabeledListBox))
			{
				base.StatusMessage = "";
			}
			else if (sender.Equals(this.RangeDate))
			{
				base.StatusMessage = "";
			}
			else if (sender.Equals(this.CodeSetBumonGroup))
			{
				base.StatusMessage = "";
			}
		}

		protected override void ClickOkButton()
		{
			// Like the validating handler, this requires a group code only when one of the three
			// classification keys is the department group. Here the text is not trimmed.
			if ( this.PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode
				|| this.PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode
				|| this.PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.BumonGroupCode )
			{
				if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
				{
					TormetoMessageBox.ShowExclamation(this, string.Format(
						"{0}を入力してください。",
						"部門グループ"), this.ReportController.Caption);
					this.CodeSetBumonGroup.Focus();
					// Setting CheckValue to false and returning skips base.ClickOkButton, so the
					// dialog stays open.
					this.CheckValue = false;
					return;
				}
			}

			if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
			{
				// Fetches the group again by the stored id with true as the third argument. A null
				// result moves focus to the code box and stops.
				var bmg = this.ReportController.GetBumonGroup("",
					this.ReportController.CurrentCondition.BumonGroupId, true);

				if (bmg == null)
				{
					this.CodeSetBumonGroup.Focus();
					this.CheckValue = false;
					return;
				}

				this.ReportController.CurrentCondition.BumonGroupId
					= bmg.bmg_id;
			}

			// Reached only when the group checks passed or no group code was entered.
			base.ClickOkButton();
		}

		protected override void OnRangeCodeSetClickReferButton(
			PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
			// Picks a picker by item id. The picker's result is returned in e.DialogResult, and
			// the code is written back only when a target was chosen.
			switch (e.KomokuID)
			{
				#region 商品
				case KomokuID.SyouhinCode:
					var ret_sms = pelrinixRefDialog.ShowSms(
                        base.BaseMultiOutputRange, e.ReferButton,
						SakuinSystemType.Hanbai,
						SakuinMasterTypeSms.Syouhin,
						OnOffType.Off, "", e.InitializeCode);
					e.DialogResult = ret_sms.DialogStatus;
					if (ret_sms.Target != null)
					{
						base.SetCodeText(e.ClickControl,
							ret_sms.Target.SyohinCode);
					}
					break;
				#endregion

				#region 得意先
				case KomokuID.TokuisakiCode:
					var ret_tms = pelrinixRefDialog.ShowTms(base.BaseMultiOutputRange, e.ReferButton,
						SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off,
						e.InitializeCode, BumonOutputType.KomokuOnPrinter);
					e.DialogResult = ret_tms.DialogStatus;
					if (ret_tms.Target != null)
					{
						base.SetCodeText(e.ClickControl,
							ret_tms.Target.TokuisakiCode);
					}
					break;
				#endregion

				#region 売上先
				// Both items share the same picker and take the emsb_kbn code.
				case KomokuID.SeikyuUrikakeCode:
				case KomokuID.UrikakeCode:
					var ret_emsb = pelrinixRefDialog.ShowEmsb(base.BaseMultiOutputRange, e.ReferButton,
						e.InitializeCode, BumonOutputType.KomokuOnPrinter);
					e.DialogResult = ret_emsb.DialogStatus;
					if (ret_emsb.Target != null)
					{
						base.SetCodeText(e.ClickControl, ret_emsb.Target.emsb_kbn);
					}
					break;
				#endregion
				#region 担当者
				case KomokuID.SeikyuuTanto:
				case KomokuID.TantoCode:
					var ret_emst = pelrinixRefDialog.ShowEmst(base.BaseMultiOutputRange, e.ReferButton,
						e.InitializeCode, BumonOutputType.KomokuOnPrinter);
					e.DialogResult = ret_emst.DialogStatus;
					if (ret_emst.Target != null)
					{
						base.SetCodeText(e.ClickControl, ret_emst.Target.emst_kbn);
					}
					break;
				#endregion
				// Any other item is handled by the base class.
				default:
					base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
					break;
			}
		}

		protected override void OnClickButtonOutputDigit()
		{
			// The dialog edits a controller seeded from the first condition. First() throws if the
			// collection is empty.
			var firstCondition = this.ReportController.ConditionCollection.First();
			var controller = new OutputDigitsDialogController(
				firstCondition, this.ReportController.SysInfo);
			using (var dialog = new UIParts.Dialogs.PelrinixOutputDigitsDialog(controller))
			{
				// Any result other than OK leaves every condition unchanged.
				if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) { return; }
			}
			// Copies only the digit fields listed here into every condition in the collection.
			// Their other fields are not touched.
			this.ReportController.ConditionCollection.ForEach(
				( condition ) =>
				{
					condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
					condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
					condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
					condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
					condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
					condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
					condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
					condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
					condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
					condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
					condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits;
					condition.TorihikisakiKubunWidthDigits = controller.Condition.TorihikisakiKubunWidthDigits;
					condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
					condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
					condition.TekiyoDisplayDigits = controller.Condition.TekiyoDisplayDigits;
					condition.TekiyoWidthDigits = controller.Condition.TekiyoWidthDigits;
					condition.Key3KikakuKatabanDisplayDigits = controller.Condition.Key3KikakuKatabanDisplayDigits;
					condition.Key3KikakuKatabanWidthDigits = controller.Condition.Key3KikakuKatabanWidthDigits;
					condition.ChokusosakiDisplayDigits = controller.Condition.ChokusosakiDisplayDigits;
					condition.ChokusosakiWidthDigits = controller.Condition.ChokusosakiWidthDigits;
					condition.ProjectDisplayDigits = controller.Condition.ProjectDisplayDigits;
					condition.ProjectWidthDigits = controller.Condition.ProjectWidthDigits;
                    condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
				});
		}

		/// <summary>部門グループ計算ボタン</summary>
		private void SetBumonGroupCalcEnabled()
		{
			// The text is not trimmed, so a code of only blanks such as "  " still enables the
			// combo.
			if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
			{
				this.LabeledComboBoxBumonGroup.Enabled = false;
			}
			else
			{
				this.LabeledComboBoxBumonGroup.Enabled = true;
			}
		}

		/// <summary>部門グループコードバリデート処理</summary>
		/// <param name="newValue">新しい値</param>
		/// <returns>入力エラー(エラー:false)</returns>
		private bool ValidateCodeSetBumonGroup(string newValue)
		{
            // Looks the code up with id 0. The current IsValidate value is passed as the third
            // argument.
            var bmg = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

			if (bmg == null)
			{
				// On failure, the box is reset to the condition's stored code when that code is
				// not null. The name, id and cache are left as they were.
				if (this.ReportController.CurrentCondition.BumonGroup != null)
				{
					this.CodeSetBumonGroup.CodeText
						= this.ReportController.CurrentCondition.BumonGroup;
				}
				return false;
			}

			// On success, the condition, the box and the cached code and name are all updated to
			// the group that was found.
			this.ReportController.CurrentCondition.BumonGroupId
				= bmg.bmg_id;
			this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

			this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
			m_BumonGroupCode = bmg.bmg_code;
			m_BumonGroupMei = bmg.bmg_name;
			this.CodeSetBumonGroup.NameText = bmg.bmg_name;
			return true;
		}

		/// <summary>項目チェック</summary>
		/// <returns>入力エラー(エラーがある場合:false)</returns>
		private bool CheckKomoku()
		{
			// Works on the object returned by Clone(), with the keys currently selected in the
			// classification control.
			var clone = new BEH4B00Condition();
			clone = this.ReportController.CurrentCondition.Clone();
			bool isKomoku = false;
			clone.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
			clone.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
			clone.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;
			var isArariekiUser = clone.SysInfo.IsArariekiUser;
			var injiTypeSyohin = clone.InjiTypeSyohin;

			// Returns true at the first selected output item that applies. Some items count only
			// under the product print type, the gross profit user flag or a SysInfo total flag.
			// For example, IsSyukaSu alone is not enough when InjiTypeSyohin is false.
			if (injiTypeSyohin && clone.IsSyukaSu) { return true; }
			if (injiTypeSyohin && clone.IsHenpinSu) { return true; }
			if (injiTypeSyohin && clone.IsJunUriageSu) { return true; }
			if (injiTypeSyohin && clone.IsKariNohinsu) { return true; }
			if (clone.IsUriage) { return true; }
			if (clone.IsHenpin) { return true; }
			if (clone.IsTeiseiNebiki) { return true; }
			if (!injiTypeSyohin && clone.IsZatsuUriage) { return true; }
			if (!injiTypeSyohin && clone.IsJunUriage) { return true; }
			if (!injiTypeSyohin && clone.IsSyozapi) { return true; }
			if (clone.IsTorihikiGokei) { return true; }
			if (clone.IsSyohizei) { return true; }
			if (injiTypeSyohin && clone.IsHeikinBaika) { return true; }
			if (isArariekiUser && clone.IsGenka) { return true; }
			if (isArariekiUser && clone.IsArarieki) { return true; }
			if (isArariekiUser && clone.IsRiekiritsu) { return true; }
			if (clone.SysInfo.SyohinKomoku1Gokei == OnOffType.On
				&& clone.IsSyohinKomoku1) { return true; }
			if (clone.SysInfo.SyohinKomoku2Gokei == OnOffType.On
				&& clone.IsSyohinKomoku2) { return true; }
			if (clone.SysInfo.SyohinKomoku3Gokei == OnOffType.On
				&& clone.IsSyohinKomoku3) { return true; }
			if (clone.SysInfo.UriageKomoku1Gokei == OnOffType.On
				&& clone.IsUriageKomoku1) { return true; }
			if (clone.SysInfo.UriageKomoku2Gokei == OnOffType.On
				&& clone.IsUriageKomoku2) { return true; }
			if (clone.SysInfo.UriageKomoku3Gokei == OnOffType.On
				&& clone.IsUriageKomoku3) { return true; }

			// isKomoku stays false here, so reaching this point shows the message and returns
			// false.
			if (!isKomoku)
			{
				TormetoMessageBox.ShowExclamation(this,
					"出力項目の指定が正しくありません。",
					this.ReportController.Title);
			}
			return isKomoku;
		}
	}
}
