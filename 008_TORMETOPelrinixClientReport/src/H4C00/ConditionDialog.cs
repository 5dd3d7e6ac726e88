/*
 * Collects the print conditions for a sales summary report and moves them between the form
 * controls and ReportController.CurrentCondition: InitializeFormItemValues fills the controls from
 * the condition, and RetrieveFormItemValues writes them back. The department group code is looked
 * up through ReportController.GetBumonGroup. m_BumonGroupCode and m_BumonGroupMei keep the last
 * accepted code and name, so an empty or rejected entry can be restored. OnCreateControl loads the
 * combo items and classification lists that InitializeFormItemValues later selects from.
 * ClickOkButton blocks output while a required department group is missing or cannot be found.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4C00 //주요
{
	/// <summary>
	/// 売上集計Ｈ 印刷条件ダイアログのクラス。
	/// </summary>
	internal partial class ConditionDialog : PelrinixReportConditionDialogBase //주요
	{
		#region プロパティ

		/// <summary>
		/// レポートコントローラを取得します。
		/// </summary>
		private ReportController ReportController //주요
		{
			// Casts the base class's controller to this report's type; a controller of another
			// type would throw InvalidCastException here.
			get { return (ReportController)base.ReportController; }
		}

		// 部門グループ
		string m_BumonGroupCode = "";
		/// <summary>
		/// Together with m_BumonGroupCode, holds the last code and name that passed lookup; the
		/// validating and reference handlers write these back into the code set instead of querying
		/// again.
		/// </summary>
		string m_BumonGroupMei = "";

		#endregion //編集禁止

		#region コンストラクタ

		/// <summary>
		/// 売上集計Ｈ 印刷条件ダイアログの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="controller">レポートコントローラ</param> //編集禁止
		public ConditionDialog(ReportController controller) : base(controller) //編集禁止
		{
			// The designer-built controls exist only after this call, so the AutoSize change below
			// must come after it.
			InitializeComponent();
			// Lets the condition panel size itself to its children rather than keep the fixed size
			// given in the designer.
			this.tormetoFlowLayoutPanel2.AutoSize = true;
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="taxs"></param> //編集禁止
		public void Initialize(IEnumerable<BETAX> taxs) //編集禁止
		{
			// Fills the tax combo of the base class's output range control from the given tax list
			// and the controller's system info.
			BaseMultiOutputRange.InitializeTaxComboBox(taxs, ReportController.SysInfo);
		}

		/// <summary>
		/// 入力チェック方法取得／設定
		/// </summary>
		public bool IsValidate { get; set; }			//주요

		#endregion //編集禁止

		#region イベントハンドラ
		#region ボタン

		/// <summary>
		/// タイトル名ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param> //編集禁止
		/// <param name="e"></param> //編集禁止
		private void ButtonTitle_Click(object sender, EventArgs e) //編集禁止
		{
			// Passes the title list box to the base class's title button handling.
			ClickTitleButton(PelrinixLabeledListBox);
		}

		/// <summary>
		/// 印刷項目ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param> //編集禁止
		/// <param name="e"></param> //編集禁止
		private void ButtonOutputItem_Click(object sender, EventArgs e) //編集禁止
		{
			// Goes through the overridable ClickOutputItemButton, which first commits the screen
			// values.
			ClickOutputItemButton();
		}

		#endregion //編集禁止
		#region リストボックス

		/// <summary>
		/// 「印刷タイトル行」リストボックスのインデックスチェンジ
		/// </summary>
		/// <param name="sender"></param> //編集禁止
		/// <param name="e"></param> //編集禁止
		private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e) //編集禁止
		{
			// The base class handles the title list selection change for the given list box.
			SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
		}

		#endregion //編集禁止

		#region 部門グループ

		/// <summary>
		/// Runs when the code set's reference button is clicked; setting e.Cancel tells the code
		/// set the lookup did not produce a usable code.
		/// </summary>
		private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e) //주요
		{
			var pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
			var args = pelrinixRefDialog.ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);
			// A cancelled dialog or a dialog with no selection counts as a failed lookup.
			if (args.DialogStatus == DialogResult.Cancel || args.Target == null)
			{
				e.Cancel = true;
				return;
			}

			// Choosing the code already accepted restores the cached code and name without another
			// lookup.
			if (this.m_BumonGroupCode == args.Target.BumonGroupCode)
			{
				this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
				this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
				return;
			}

			// A new code goes through the same validation as typed input; on failure the reference
			// is cancelled.
			if (!this.ValidateCodeSetBumonGroup(args.Target.BumonGroupCode))
			{
				e.Cancel = true;
			}
		}

		private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e) //주요
		{
			// The aggregation combo is enabled only while a department group code is present.
			SetBumonGroupCalcEnabled();
		}

		private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e) //주요
		{
			// Trailing spaces are removed before the empty check and the comparison with the
			// stored code.
			string _sBumonGroup = 
				this.CodeSetBumonGroup.CodeText.TrimEnd();

			//入力チェック方法取得
			if (e.Trigger == ValidatingTrigger.OnSend)
				IsValidate = true;
			else
				IsValidate = false;

			// 「部門グループ」が未入力の場合は処理を終了
			if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.BumonGroupCode)
			{
				// Reached only when one of the first three classification keys is the department
				// group, which makes the code required.
				if (string.IsNullOrEmpty(_sBumonGroup))
				{
					// The message and the cancel happen only on an OnSend check; otherwise the
					// empty text is silently replaced by the cached code.
					if (this.IsValidate)
					{
						TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
						e.Cancel = true;
					}

					// Restores the last accepted code and name in both cases, so the field never
					// stays empty while the group is a classification key.
					this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
					this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
					this.SetBumonGroupCalcEnabled();
					// IsValidate is reset to false on every exit path, so an OnSend setting does
					// not carry over to the next validation.
					IsValidate = false;
					return;
				}
			}

			// An unchanged code skips the lookup and only restores the cached name.
			if (ReportController.CurrentCondition.BumonGroup == _sBumonGroup)
			{
				this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
				this.SetBumonGroupCalcEnabled();
				IsValidate = false;
				return;
			}

			// Validation runs on every trigger and may rewrite the code text, but only an OnSend
			// check cancels the input.
			if (!this.ValidateCodeSetBumonGroup(_sBumonGroup) && IsValidate)
			{
				e.Cancel = true;
			}

			SetBumonGroupCalcEnabled();
			IsValidate = false;
		}

		#endregion //編集禁止
		#endregion //編集禁止

		#region イベント

		/// <summary>
		/// CreateControlメッセージを受信した時の処理が行われます。
		/// </summary>
		protected override void OnCreateControl() //주요
		{
			//伝区集計のコンボボックスの表示を書き換える
			this.ComboBoxDenku.Items.Clear();
			// Index 0 stands for IsDenkuGoto true and index 1 for false; InitializeFormItemValues
			// and RetrieveFormItemValues rely on this order.
			this.ComboBoxDenku.Items.Add("伝区毎");
			this.ComboBoxDenku.Items.Add("伝区計");

			//部門グループコード最大長設定
			CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;

			//IMEの設定
			this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

			// 分類項目を追加
			this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
			// Each classification slot gets its own list of selectable item IDs from the
			// controller.
			this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
			this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
			// ProgramID is set after the four lists have been added.
			this.PelrinixBunruiItems.AddItemBunrui4(this.ReportController.Key4IDList, this.ReportController.SysInfo);
			this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;

			MultiCheckBoxOutputTarget.ProgramName = this.ReportController.Caption;

			// Loads the title names into the title list box.
			this.TitleNameSet(this.PelrinixLabeledListBox);

			// The base processing runs only after the combo items, code limits and classification
			// lists are in place.
			base.OnCreateControl();
		}

		/// <summary>
		/// フォームの値を初期化します。
		/// </summary>
		protected override void InitializeFormItemValues() //주요
		{
			// The base values are set first, then the report-specific controls.
			base.InitializeFormItemValues();

			// カレンダーの和暦アルゴリズムを取得、設定
			this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;

			//初期フォーカスを設定
			this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

			// Dates are held as integers in the condition and passed to the range control
			// unchanged.
			RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
			RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

			// 入力チェック方法設定
			this.IsValidate = false;

			// 部門グループ
			var _BEBumonGroup = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
			// The lookup is by stored id with an empty code; when nothing is found, the control,
			// the condition's id and code, and the cache are all cleared together so they stay in
			// step.
			if (_BEBumonGroup == null)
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
				// A found group sets the same four places from the entity, including the code and
				// name cache.
				this.CodeSetBumonGroup.CodeText = _BEBumonGroup.bmg_code;
				this.CodeSetBumonGroup.NameText = _BEBumonGroup.bmg_name;
				this.ReportController.CurrentCondition.BumonGroupId = _BEBumonGroup.bmg_id;
				this.ReportController.CurrentCondition.BumonGroup = _BEBumonGroup.bmg_code;
				this.m_BumonGroupCode = _BEBumonGroup.bmg_code;
				this.m_BumonGroupMei = _BEBumonGroup.bmg_name;
			}

			// True selects index 0 and false selects index 1.
			this.ComboBoxDenku.SelectedIndex = ReportController.CurrentCondition.IsDenkuGoto ? 0 : 1;
			// The enum value is used directly as the item index, so its numeric values must match
			// the order of the two designer items.
			this.LabeledComboBoxBumonGroup.SelectedIndex = (int)ReportController.CurrentCondition.BumonGroupCalc;
			// Called after the code text is set, since the enabled state depends on it.
			this.SetBumonGroupCalcEnabled();

			//分類項目
			this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
			// Key1 to Key4 map one to one onto the four classification slots.
			this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
			this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;
			this.PelrinixBunruiItems.SelectIDBunrui4 = this.ReportController.CurrentCondition.Key4;

			// 表示順位設定
			this.MultiRadioButtonTms.SelectedIndex =
				(int)ReportController.CurrentCondition.InTokuiFlg;
			// Both enums are used as plain indices into the radio items and the two-item rank type
			// combo.
			this.ComboBoxRankType.SelectedIndex =
				(int)ReportController.CurrentCondition.TargetRankType;
			// The rank box accepts 1 to 9999, per its designer limits.
			this.NumberBoxRank.Text =
				ReportController.CurrentCondition.MaxRank.ToString();
			// Whether zero or negative values go outside the ranking.
			this.CheckBoxExceptZeroOrUnderTarget.Checked =
				ReportController.CurrentCondition.IsExceptZeroOrUnderTarget;

			// 出力対象
			MultiCheckBoxOutputTarget.SetSelected(0, ReportController.CurrentCondition.IsKakeUriage);
			// Indices 0 to 6 follow the order of the seven output target items added in the
			// designer.
			MultiCheckBoxOutputTarget.SetSelected(1, ReportController.CurrentCondition.IsGensyu);
			MultiCheckBoxOutputTarget.SetSelected(2, ReportController.CurrentCondition.IsCard);
			MultiCheckBoxOutputTarget.SetSelected(3, ReportController.CurrentCondition.IsOther);
			MultiCheckBoxOutputTarget.SetSelected(4, ReportController.CurrentCondition.IsKessai);
			MultiCheckBoxOutputTarget.SetSelected(5, ReportController.CurrentCondition.IsKariNohin);
			MultiCheckBoxOutputTarget.SetSelected(6, ReportController.CurrentCondition.IsKeiyaku);
		}

		/// <summary>
		/// 画面からレポート設定（Condition）へデータを格納します。
		/// </summary>
		protected override void RetrieveFormItemValues() //주요
		{
			// The department group code and id are not read here; ValidateCodeSetBumonGroup writes
			// them into the condition when a code is accepted.
			base.RetrieveFormItemValues();

			// The date range is copied back as integers, and the Denku flag is true only for index
			// 0.
			ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
			ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
			ReportController.CurrentCondition.IsDenkuGoto = this.ComboBoxDenku.SelectedIndex == 0;

			//分類項目
			this.ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
			// Writes the four classification selections back in the same slot order used when
			// loading.
			this.ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
			this.ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;
			this.ReportController.CurrentCondition.Key4 = PelrinixBunruiItems.SelectIDBunrui4;

			// 表示順位
			ReportController.CurrentCondition.InTokuiFlg =
				(InTokuiFlg)this.MultiRadioButtonTms.SelectedIndex;
			// Casts the rank type index back to the condition's enum.
			ReportController.CurrentCondition.TargetRankType =
				(BEH4C00Condition.RankType)this.ComboBoxRankType.SelectedIndex;
			// Commits the number box's pending input before its text is parsed; the 1 to 9999
			// range fits in a short.
			this.NumberBoxRank.CompleteValue();
			ReportController.CurrentCondition.MaxRank =
				short.Parse(this.NumberBoxRank.Text);
			// Stores the zero-or-below setting, and then the aggregation combo index as
			// BumonGroupCalcType.
			ReportController.CurrentCondition.IsExceptZeroOrUnderTarget =
				this.CheckBoxExceptZeroOrUnderTarget.Checked;

			// 部門グループの集計
			ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

			//出力対象
			ReportController.CurrentCondition.IsKakeUriage
				= MultiCheckBoxOutputTarget.GetSelected(0);
			// Each flag reads the output target item at the same index used in
			// InitializeFormItemValues.
			ReportController.CurrentCondition.IsGensyu
				= MultiCheckBoxOutputTarget.GetSelected(1);
			ReportController.CurrentCondition.IsCard
				= MultiCheckBoxOutputTarget.GetSelected(2);
			ReportController.CurrentCondition.IsOther
				= MultiCheckBoxOutputTarget.GetSelected(3);
			ReportController.CurrentCondition.IsKessai
				= MultiCheckBoxOutputTarget.GetSelected(4);
			ReportController.CurrentCondition.IsKariNohin
				= MultiCheckBoxOutputTarget.GetSelected(5);
			ReportController.CurrentCondition.IsKeiyaku
				= MultiCheckBoxOutputTarget.GetSelected(6);
		}

		/// <summary>
		/// 「戻る」ボタン押下時に発生
		/// </summary>
		protected override bool CheckErr() //주요
		{
			//必要に応じて前回条件は、設定を行ってください。
			RangeDate.CompleteCurrent();
			// The date range is committed before the output target check and the base check run.
			RangeDate.Exchange();

			//出力対象チェックボックスエラーチェック
			if (!MultiCheckBoxOutputTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
				return false;

			//基準クラスの処理をコール
			return base.CheckErr();
		}

		#endregion //編集禁止


        #region イベント

        /// <summary>
        /// ステータスメッセージ欄にメッセージを表示します
        /// </summary>
        /// <param name="sender"></param> //編集禁止
        /// <param name="e"></param> //編集禁止
        protected override void SetStatusMessage(object sender, EventArgs e) //編集禁止
        {
            // The base handler runs first, and its message is then overwritten below.
            base.SetStatusMessage(sender, e);

			// Only the rank box gets a hint, stating the same 9999 ceiling as its MaxLimit.
			if (sender.Equals(NumberBoxRank))
			{
				StatusMessage = "最大9999位まで指定できます。";
				return;
			}

			// Every other control that is entered clears the status message.
			StatusMessage = string.Empty;
		}

        /// <summary>
        /// ステータスメッセージ欄をクリアします
        /// </summary>
        /// <param name="sender"></param> //編集禁止
        /// <param name="e"></param> //編集禁止
        private void ClearStatusMessage(object sender, EventArgs e) //編集禁止
        {
            // In the designer this handler is attached only to the rank box's Leave event.
            base.CleasrStatusMessage(sender, e);
        }

        #endregion //編集禁止
		#region メソッド

		/// <summary>
		/// 範囲コードセット参照ボタンクリック前の処理
		/// </summary>
		/// <param name="pelrinixRefDialog"></param> //編集禁止
		/// <param name="e"></param> //編集禁止
		protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e) //주요
		{
			// Selects a lookup by item ID. Each case copies the dialog status into e.DialogResult
			// and writes a code into the clicked control only when a target came back.
			switch(e.KomokuID)
			{
				// Product lookup for sales, keyed by customer product number.
				case KomokuID.HinCode: // 品番
					var r20 = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton,
						SakuinSystemType.Uriage, SakuinMasterTypeSms.TokuisakiHinban,
						OnOffType.Off, string.Empty, e.InitializeCode);

					// 初期化に戻るかどうかの判断と常に上書きされるto,fromの制御
					e.DialogResult = r20.DialogStatus;

					if(r20.Target != null)
					{
						SetCodeText(e.ClickControl, r20.Target.SyohinCode);
					}
					break;
				// Customer lookup over the customer master.
				case KomokuID.TmsCode: // 得意先
					PelrinixRefResult<BESakuinTms> r10 = pelrinixRefDialog.ShowTms(BaseMultiOutputRange, e.ReferButton,
						SakuinMasterTypeTms.Tms, 0, OnOffType.Off,
						e.InitializeCode, BumonOutputType.Hankanai);

					// 初期化に戻るかどうかの判断と常に上書きされるto,fromの制御
					e.DialogResult = r10.DialogStatus;

					if(r10.Target != null)
					{
						SetCodeText(e.ClickControl, r10.Target.TokuisakiCode);
					}
					break;
				case KomokuID.EmsbKbn: //EMS分類項目（部門区分）
				// Both department-class item IDs share the same lookup.
				case KomokuID.Emsb2Kbn: //EMS分類項目2（部門２区分）
					PelrinixRefResult<BEEMSB> r50 = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton,
						e.InitializeCode, BumonOutputType.Hankanai);

					//初期化に戻るかどうかの判断と常に上書きされるto,fromの制御
					e.DialogResult = r50.DialogStatus;

					if (r50.Target != null)
					{
						SetCodeText(e.ClickControl, r50.Target.emsb_kbn);
					}
					break;

				case KomokuID.EmstKbn: //EMS分類項目（商品区分）
				// Both product-class item IDs share the same lookup.
				case KomokuID.EmstKbnCode: //EMS分類項目（商品区分コード）
					PelrinixRefResult<BEEMST> r40 = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton,
						e.InitializeCode, BumonOutputType.Hankanai);

					//初期化に戻るかどうかの判断と常に上書きされるto,fromの制御
					e.DialogResult = r40.DialogStatus;

					if (r40.Target != null)
					{
						SetCodeText(e.ClickControl, r40.Target.emst_kbn);
					}
					break;

				// Any other item ID is handled by the base class.
				default:
					base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
					break;
			}
		}

		/// <summary>
		/// 「印刷桁数...」ボタンクリック時の処理メソッド
		/// </summary>
		/// <remarks>サブクラスでオーバーライド可能</remarks>
		protected override void OnClickButtonOutputDigit() //주요
		{
			// First() throws if the condition collection is empty; the dialog is seeded from the
			// first condition only.
			var firstCondition = this.ReportController.ConditionCollection.First();
			var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);

			using (var dialog = new PelrinixOutputDigitsDialog(controller))
			{
				// Any result other than OK returns before the loop, leaving every condition
				// unchanged.
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
			}

			// The edited digit settings are copied into every condition in the collection, so all
			// of them share one set of widths.
			this.ReportController.ConditionCollection.ForEach(condition =>
				{
					condition.TorihikisakiDisplayDigits	= controller.Condition.TorihikisakiDisplayDigits			;
					condition.TorihikisakiWidthDigits	= controller.Condition.TorihikisakiWidthDigits				;	
					condition.SyohinMeiDisplayDigits	= controller.Condition.SyohinMeiDisplayDigits				;
					condition.SyohinInfoWidthDigits		= controller.Condition.SyohinInfoWidthDigits				;
					condition.SyohinMei2DisplayDigits	= controller.Condition.SyohinMei2DisplayDigits				;
					condition.KikakuKatabanDisplayDigits= controller.Condition.KikakuKatabanDisplayDigits			;
					condition.BumonDisplayDigits		= controller.Condition.BumonDisplayDigits					;
					condition.BumonWidthDigits			= controller.Condition.BumonWidthDigits						;
					condition.TantosyaDisplayDigits		= controller.Condition.TantosyaDisplayDigits				;
					condition.TantosyaWidthDigits		= controller.Condition.TantosyaWidthDigits					;
					condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits	;
					condition.TorihikisakiKubunWidthDigits	= controller.Condition.TorihikisakiKubunWidthDigits		;
					condition.SyohinKubunDisplayDigits	= controller.Condition.SyohinKubunDisplayDigits				;
					condition.SyohinKubunWidthDigits	= controller.Condition.SyohinKubunWidthDigits				;
					condition.TekiyoDisplayDigits		= controller.Condition.TekiyoDisplayDigits					;
					condition.TekiyoWidthDigits			= controller.Condition.TekiyoWidthDigits					;
					condition.Key3KikakuKatabanDisplayDigits= controller.Condition.Key3KikakuKatabanDisplayDigits	;
					condition.Key3KikakuKatabanWidthDigits	= controller.Condition.Key3KikakuKatabanWidthDigits		;
					condition.ChokusosakiDisplayDigits	= controller.Condition.ChokusosakiDisplayDigits				;
					condition.ChokusosakiWidthDigits	= controller.Condition.ChokusosakiWidthDigits				;
					condition.ProjectDisplayDigits		= controller.Condition.ProjectDisplayDigits					;
					condition.ProjectWidthDigits		= controller.Condition.ProjectWidthDigits					;
					condition.SonotaWidthDigits			= controller.Condition.SonotaWidthDigits					;
				});
		}

		/// <summary>
		/// 「印刷項目...」ボタンクリック時の処理メソッド
		/// </summary>
		protected override void ClickOutputItemButton() //주요
		{
			// Commits the date range and copies the screen into the condition, so the item dialog
			// sees the current input.
			RangeDate.CompleteCurrent();
			RangeDate.Exchange();

			//画面から条件情報に設定する
			RetrieveFormItemValues();

			//印刷項目設定ダイアログを表示する
			this.ReportController.ShowItemSelectDialog(this);
		}

		/// <summary>
		/// 確認が終了し、プレビューへ出力の際の処理
		/// </summary>
		protected override void ClickOkButton() //주요
		{
			// 「部門グループ」が未入力の場合チェック処理
			if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroupCode || PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.BumonGroupCode)
			{
				// The code is required when the department group is one of the first three
				// classification keys; CheckValue false with an early return stops the base OK
				// processing.
				if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
				{
					TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
					this.CodeSetBumonGroup.Focus();
					this.CheckValue = false;
					return;
				}
			}

			// 「部門グループ」の選択情報の取得
			if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
			{
				// Looks the group up again by its stored id, with the third argument true; a
				// missing group puts focus on the code set and stops output.
				var _BEBumonGroup = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
				if (_BEBumonGroup == null)
				{
					this.CodeSetBumonGroup.Focus();
					this.CheckValue = false;
					return;
				}

				// The id from the fresh lookup is written back before the base OK processing runs.
				ReportController.CurrentCondition.BumonGroupId = _BEBumonGroup.bmg_id;
			}

			// Runs only after both department group checks have passed.
			base.ClickOkButton();
		}

		#endregion //編集禁止

		#region メソッド

		#region 部門グループ

		/// <summary>
		/// 部門グループコードのバリデート
		/// </summary>
		/// <param name="newValue"></param> //編集禁止
		/// <returns></returns> //編集禁止
		private bool ValidateCodeSetBumonGroup(string newValue) //주요
		{
			// Looks up by code with id 0; IsValidate is passed through, so the lookup knows
			// whether this is an OnSend check.
			var _result = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
			if (_result == null)
			{
				// On failure the text reverts to the condition's code, and the cache and the
				// condition are left as they were.
				if (this.ReportController.CurrentCondition.BumonGroup != null)
				{
					this.CodeSetBumonGroup.CodeText =
						this.ReportController.CurrentCondition.BumonGroup;
				}

				return false;
			}

			// On success the condition, the control and the cache all take the found code and
			// name.
			this.ReportController.CurrentCondition.BumonGroupId = _result.bmg_id;
			this.ReportController.CurrentCondition.BumonGroup = _result.bmg_code;
			this.CodeSetBumonGroup.CodeText = _result.bmg_code;
			this.m_BumonGroupCode = _result.bmg_code;
			this.m_BumonGroupMei = _result.bmg_name;
			this.CodeSetBumonGroup.NameText = _result.bmg_name;

			return true;
		}

		// 部門グループの集計
		private void SetBumonGroupCalcEnabled()
		{
			// An empty code disables the aggregation combo, and any other text enables it.
			if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
				this.LabeledComboBoxBumonGroup.Enabled = false;
			else
				this.LabeledComboBoxBumonGroup.Enabled = true;
		}

		#endregion

		#endregion //編集禁止
	}
}
