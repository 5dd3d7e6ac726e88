/*
 * Edits the deal-data search conditions held in Controller.Condition.DealDataCondition: occurrence
 * and import periods, an amount range, transfer-state and import-source flag sets, and three
 * option checkboxes. The constructor builds the controls and tags the checkbox items with flag
 * values. InitializeControlsCore sets the calendar style and the belonging-base option's
 * visibility. InitializeControlsAfterCore then fills the checkboxes from the stored condition,
 * binds the period and amount controls to wrapper entities, and may fit the dialog height to the
 * screen. On OK the values are validated and copied back into the condition, and OnClosed resets
 * the checkboxes to whatever the condition then holds.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

using Task = System.Threading.Tasks.Task;
using Linq = System.Linq.Enumerable;
using List = System.Collections.Generic.List<object>;
using Dictionary = System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEDealReceivedJournal>>;
using System.Collections.Generic;
using System.Linq;
using static TORMETO.Acc.BusinessEntity.BEDealDataCondition;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 画面出力の設定ダイアログ
	/// </summary>
	internal partial class ConditionDialog : ReportConditionDialogBaseEx
	{
		/// <summary>
		/// Confirmation shown by ClickOkButton when the belonging-base option goes from off to on;
		/// accepting it discards the controller's input slip data.
		/// </summary>
		private readonly string m_UndoInputSlipMessage
			= "拠点ごとに履歴を使用するに変更されました。" + Environment.NewLine
			+ "既に入力されているデータは削除しますがよろしいですか？";

		/// <summary>
		/// 帳票コントローラを取得します。
		/// </summary>
		protected new ReportController Controller => ( ReportController ) base.Controller;

		/// <summary>
		/// 条件設定部のFlowLayoutPanelを取得します。
		/// </summary>
		protected override System.Windows.Forms.FlowLayoutPanel BaseFlowLayoutPanel => FlowLayoutPanel;

		/// <summary>
		/// フォーカスを受け取ったとき、発生日にフォーカスを移します。
		/// </summary>
		protected override void OnGotFocus ( EventArgs e )
		{
			// Focus given to the form is passed straight to the occurrence-date control.
			DateCaption.Focus ();
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="controller">帳票コントローラ</param>
		public ConditionDialog ( ReportOutputControllerBaseEx controller ) : base ( controller )
		{
			InitializeComponent ();
			// Tags can only be set after InitializeComponent has created the items; the index
			// order used here must match the designer item order and the indices used in
			// InitializeControl and OnClosed.
			SetMultiCheckBoxItemTag ();
		}

		/// <summary>
		/// チェックボックスにタグを設定します。
		/// </summary>
		private void SetMultiCheckBoxItemTag ()
		{
			// Item index to flag mapping for the transfer state; ClickOkButton casts the selected
			// values of this control to StateTypeFlags.
			MultiCheckBoxState.ItemList[0].Tag = BEDealDataCondition.StateTypeFlags.NotTransfer;
			MultiCheckBoxState.ItemList[1].Tag = BEDealDataCondition.StateTypeFlags.Finish;
			MultiCheckBoxState.ItemList[2].Tag = BEDealDataCondition.StateTypeFlags.Transfer;

			// Same mapping for the import source; ClickOkButton casts these selected values to
			// SourceTypeFlags.
			MultiCheckBoxSource.ItemList[0].Tag = BEDealDataCondition.SourceTypeFlags.Text;
			MultiCheckBoxSource.ItemList[1].Tag = BEDealDataCondition.SourceTypeFlags.ElectronicInvoice;
			MultiCheckBoxSource.ItemList[2].Tag = BEDealDataCondition.SourceTypeFlags.eDOC;
		}

		/// <summary>
		/// コントロールの初期化処理を行います。
		/// </summary>
		protected override void InitializeControlsCore ()
		{
			base.InitializeControlsCore ();

			// Both period controls take their calendar style from the company's KoyomiMode in the
			// bound condition data.
			InitializeDateTermControl ();

			//その他設定に拠点を追加
			MultiCheckBoxOtherBelongingBase.Visible = ApplicationConfig.AppId == "Ssc20";
			MultiCheckBoxOtherBelongingBase.Enabled = ApplicationConfig.AppId == "Ssc20";
		}

		/// <summary>
		/// 期間検索部のカレンダー表示設定を経理情報マスタ参照に置き換える
		/// </summary>
		private void InitializeDateTermControl ()
		{
			// Any KoyomiMode other than Koki or Seireki throws here, which stops control
			// initialization.
			var style = ConvertToCalendarStyle ( BindingEntity.ConditionData.Comp.KoyomiMode );
			DateCaption.CalendarStyle = style;
			ImportDateTimeCaption.CalendarStyle = style;
		}

		/// <summary>
		/// 暦モードをカレンダースタイルへ変換します。
		/// </summary>
		/// <param name="koyomiMode"></param>
		/// <returns></returns>
		private CalendarStyle ConvertToCalendarStyle ( KoyomiMode koyomiMode )
		{
			// Koki maps to JapaneseYear and Seireki to Normal.
			switch ( koyomiMode )
			{
				case KoyomiMode.Koki:
					return CalendarStyle.JapaneseYear;

				case KoyomiMode.Seireki:
					return CalendarStyle.Normal;

				default:
					throw AccExceptionFactory.CreateInvalidEnumException ( "KoyomiMode" );
			}
		}

		/// <summary>
		/// ダイアログ用パラメータをコントロールにバインドする。
		/// </summary>
		private void SetBinding ()
		{
			//日付期間検索
			{
				// Each period control gets its own ConditionEx carrying four values from the
				// condition; ClickOkButton later reads this same object back after a ControlToData
				// bind.
				ConditionEx conditionEx = new ConditionEx
				{
					ConditionData = Controller.Condition.ConditionData,
					InputDateFrom = Controller.Condition.DealDataCondition.DateFrom,
					InputDateTo = Controller.Condition.DealDataCondition.DateTo,
					InputPeriodFrom = Controller.Condition.DealDataCondition.DatePeriodFrom,
					InputPeriodTo = Controller.Condition.DealDataCondition.DatePeriodTo
				};
				DateCaption.BindingEntity = conditionEx;
				DateCaption.BindData ( DataBindingDirection.DataToControl );
			}

			//受入日付期間検索
			{
				// Same pattern with the import-date fields instead of the occurrence-date fields.
				ConditionEx conditonEx = new ConditionEx
				{
					ConditionData = Controller.Condition.ConditionData,
					InputDateFrom = Controller.Condition.DealDataCondition.ImportDateTimeFrom,
					InputDateTo = Controller.Condition.DealDataCondition.ImportDateTimeTo,
					InputPeriodFrom = Controller.Condition.DealDataCondition.ImportDateTimePeriodFrom,
					InputPeriodTo = Controller.Condition.DealDataCondition.ImportDateTimePeriodTo
				};
				ImportDateTimeCaption.BindingEntity = conditonEx;
				ImportDateTimeCaption.BindData ( DataBindingDirection.DataToControl );
			}

			{
				// The amount control only needs the two money bounds, so a FindConditionEx carries
				// just MoneyFrom and MoneyTo.
				FindConditionEx conditionEx = new FindConditionEx
				{
					MoneyFrom = Controller.Condition.DealDataCondition.MoneyFrom,
					MoneyTo = Controller.Condition.DealDataCondition.MoneyTo,
				};

				RangeMoney.BindingEntity = conditionEx;
				RangeMoney.BindData ( DataBindingDirection.DataToControl );
			}
		}

		/// <summary>
		/// 処理状態を初期化します。
		/// </summary>
		/// <param name="beDealDataCondition"></param>
		private void InitializeControl ( BEDealDataCondition beDealDataCondition )
		{
			// An item is ticked when its flag bit is set; for example StateType = NotTransfer |
			// Transfer ticks items 0 and 2 and leaves item 1 clear.
			MultiCheckBoxState.SetSelected ( 0, ( ( beDealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.NotTransfer ) > 0 ) );
			MultiCheckBoxState.SetSelected ( 1, ( ( beDealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.Finish ) > 0 ) );
			MultiCheckBoxState.SetSelected ( 2, ( ( beDealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.Transfer ) > 0 ) );

			//個別設定
			MultiCheckBoxOtherRepeat.SetSelected ( 0, beDealDataCondition.OtherRepeat );
			MultiCheckBoxOtherRecord.SetSelected ( 0, beDealDataCondition.OtherRecord );
			MultiCheckBoxOtherBelongingBase.SetSelected ( 0, beDealDataCondition.OtherBelongingBase );

			//個別設定
			MultiCheckBoxSource.SetSelected ( 0, ( ( beDealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.Text ) > 0 ) );
			MultiCheckBoxSource.SetSelected ( 1, ( ( beDealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.ElectronicInvoice ) > 0 ) );
			MultiCheckBoxSource.SetSelected ( 2, ( ( beDealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.eDOC ) > 0 ) );
		}

		/// <summary>
		/// InitializeControlsより後」に実行する必要のある初期化処理を別途行います。
		/// </summary>
		protected override void InitializeControlsAfterCore ()
		{
			base.InitializeControlsAfterCore ();

			// Checkboxes are filled and the controls bound before the height check, because
			// AdjustDialogHeight measures the laid-out FlowLayoutPanel.
			InitializeControl ( Controller.Condition.DealDataCondition );

			SetBinding ();

			OkText = ButtonText.Execute;

			if ( RequiresAdjustDialogHeight () )
			{
				AdjustDialogHeight ();
			}
		}

		/// <summary>
		/// コントロールの値チェック処理を行います。
		/// </summary>
		/// <returns>不正な値（未入力を含む）が入力されたコントロールを返します。</returns>
		protected override Control ValidateBindingEntity ()
		{
			//処理状態が全てチェックされていない場合
			if ( MultiCheckBoxState.SelectedValues.Count () == 0 )
			{
				// Transfer state is checked first, so with both groups empty only this message
				// appears; the returned control marks where input is invalid, and base validation
				// runs only when both groups have a selection.
				TormetoMessageBox.ShowExclamation ( this, "転送状態を指定してください。", Controller.ClientInfo.Caption );
				return MultiCheckBoxState;
			}

			else if ( MultiCheckBoxSource.SelectedValues.Count () == 0 )
			{
				TormetoMessageBox.ShowExclamation ( this, "受入元を指定してください。", Controller.ClientInfo.Caption );
				return MultiCheckBoxSource;
			}

			return base.ValidateBindingEntity ();
		}


		/// <summary>
		/// 「ＯＫ」ボタンクリック、または「処理開始」カスタムメッセージを受け取った時の処理を行います。
		/// </summary>
		protected override void ClickOkButton ()
		{
			// Declining keeps the dialog open (DialogResult None) and writes nothing back;
			// accepting replaces the slip data dictionary with an empty one.
			if ( IsSwitchedOffToOnOtherBelongingBase () )
			{
				if ( !TormetoMessageBox.ShowQuestion ( this, m_UndoInputSlipMessage, Controller.ClientInfo.Caption, false ) )
				{
					DialogResult = DialogResult.None;
					return;
				}

				Controller.InputSlipDataListDictionary = new Dictionary ();
			}

			// The operation is marked as Refresh before the base OK handling runs.
			Controller.CurrentOperation = CurrentOperation.Refresh;

			base.ClickOkButton ();

			// The Id range is reset to 0 on every confirmed OK.
			Controller.Condition.DealDataCondition.IdFrom = 0;
			Controller.Condition.DealDataCondition.IdTo = 0;

			//発生日
			DateCaption.BindData ( DataBindingDirection.ControlToData );
			// The ControlToData bind has written the control's input into the ConditionEx set by
			// SetBinding; the variable is reused below for the import dates.
			ConditionEx dateCaption = ( ConditionEx ) DateCaption.BindingEntity;

			Controller.Condition.DealDataCondition.DateFrom = dateCaption.InputDateFrom;
			Controller.Condition.DealDataCondition.DateTo = dateCaption.InputDateTo;
			Controller.Condition.DealDataCondition.DatePeriodFrom = dateCaption.InputPeriodFrom;
			Controller.Condition.DealDataCondition.DatePeriodTo = dateCaption.InputPeriodTo;

			//受入日
			ImportDateTimeCaption.BindData ( DataBindingDirection.ControlToData );
			dateCaption = ( ConditionEx ) ImportDateTimeCaption.BindingEntity;

			Controller.Condition.DealDataCondition.ImportDateTimeFrom = dateCaption.InputDateFrom;
			Controller.Condition.DealDataCondition.ImportDateTimeTo = dateCaption.InputDateTo;
			Controller.Condition.DealDataCondition.ImportDateTimePeriodFrom = dateCaption.InputPeriodFrom;
			Controller.Condition.DealDataCondition.ImportDateTimePeriodTo = dateCaption.InputPeriodTo;

			//金額
			RangeMoney.BindData ( DataBindingDirection.ControlToData );
			FindConditionEx moneyConditionEx = ( FindConditionEx ) RangeMoney.BindingEntity;

			Controller.Condition.DealDataCondition.MoneyFrom = moneyConditionEx.MoneyFrom;
			Controller.Condition.DealDataCondition.MoneyTo = moneyConditionEx.MoneyTo;

			//処理状態
			StateTypeFlags stateType = 0;
			// Selected flags are OR-combined; ticking items 0 and 2 yields NotTransfer | Transfer.
			foreach ( StateTypeFlags item in MultiCheckBoxState.SelectedValues )
			{
				stateType |= item;
			}

			// A zero result leaves the previous StateType in place, whereas ImportSource below is
			// assigned even when it is zero.
			if ( stateType != ( StateTypeFlags ) 0 )
			{
				Controller.Condition.DealDataCondition.StateType = stateType;
			}

			//受入元
			SourceTypeFlags sourceType = 0;
			foreach ( SourceTypeFlags item in MultiCheckBoxSource.SelectedValues )
			{
				sourceType |= item;
			}

			Controller.Condition.DealDataCondition.ImportSource = sourceType;

			//個別設定
			Controller.Condition.DealDataCondition.OtherRepeat = MultiCheckBoxOtherRepeat.SelectedValues.Count () > 0;
			// Each single-item option becomes true when its one item is ticked.
			Controller.Condition.DealDataCondition.OtherRecord = MultiCheckBoxOtherRecord.SelectedValues.Count () > 0;
			Controller.Condition.DealDataCondition.OtherBelongingBase = MultiCheckBoxOtherBelongingBase.SelectedValues.Count () > 0;
		}

		/// <summary>
		/// On, Off がOff → On に変更されたか判定します。
		/// </summary>
		/// <returns></returns>
		private bool IsSwitchedOffToOnOtherBelongingBase ()
		{
			// True only when AppId is "Ssc20", the stored condition has the option off, and the
			// checkbox is now ticked; it must be called before ClickOkButton overwrites
			// OtherBelongingBase.
			return ApplicationConfig.AppId == "Ssc20" && !Controller.Condition.DealDataCondition.OtherBelongingBase && MultiCheckBoxOtherBelongingBase.SelectedValues.Count () > 0;
		}

		/// <summary>
		/// 対象のコントロールか判定を行う
		/// </summary>
		protected override bool IsBindTargetControl ( Control control )
		{
			// 取引先、摘要、番号、並び順のみ対象とする
			if ( control == CustomerSetting || control == RemSetting
				|| control == NumberCaptionSetting || control == SortOrderSetting)
			{
				// Only these four controls go through the base binding; the period, amount and
				// checkbox controls are copied by hand in SetBinding and ClickOkButton.
				return true;
			}

			return false;
		}

		/// <summary>
		/// ダイアログを閉じたとき、チェックボックスの選択状態を条件の内容に戻します
		/// </summary>
		protected override void OnClosed ( EventArgs e )
		{
			// After OK this matches what was just saved; after Cancel it drops unsaved ticks, so
			// the checkboxes again show the stored condition.
			base.OnClosed ( e );

			// 処理状態
			MultiCheckBoxState.SetSelected ( 0, ( ( Controller.Condition.DealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.NotTransfer ) > 0 ) );
			MultiCheckBoxState.SetSelected ( 1, ( ( Controller.Condition.DealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.Finish ) > 0 ) );
			MultiCheckBoxState.SetSelected ( 2, ( ( Controller.Condition.DealDataCondition.StateType & BEDealDataCondition.StateTypeFlags.Transfer ) > 0 ) );

			// 受入元
			MultiCheckBoxSource.SetSelected ( 0, ( ( Controller.Condition.DealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.Text ) > 0 ) );
			MultiCheckBoxSource.SetSelected ( 1, ( ( Controller.Condition.DealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.ElectronicInvoice ) > 0 ) );
			MultiCheckBoxSource.SetSelected ( 2, ( ( Controller.Condition.DealDataCondition.ImportSource & BEDealDataCondition.SourceTypeFlags.eDOC ) > 0 ) );

			// 個別設定
			MultiCheckBoxOtherRepeat.SetSelected ( 0, Controller.Condition.DealDataCondition.OtherRepeat );
			MultiCheckBoxOtherRecord.SetSelected ( 0, Controller.Condition.DealDataCondition.OtherRecord );
			MultiCheckBoxOtherBelongingBase.SetSelected ( 0, Controller.Condition.DealDataCondition.OtherBelongingBase );
		}

		#region DPI対応

		/// <summary>
		/// 本ダイアログの高さを調整する必要があるか
		/// （高さが作業領域の高さより大きい or OKボタンとFlowLayoutPanelの間隔が0未満）
		/// </summary>
		/// <returns></returns>
		private bool RequiresAdjustDialogHeight ()
		{
			// True when DpiAdjustTool reports the height must shrink, or when the panel bottom
			// runs past the OK button area.
			if ( DpiAdjustTool.RequiresShrinkDialog ( this.Height ) || OverlapOtherSettingAndOKButton () )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// OKボタンとFlowLayoutPanelが被っているか
		/// </summary>
		/// <returns></returns>
		private bool OverlapOtherSettingAndOKButton ()
		{
			if ( MarginFlowLayoutPanelBetweenOKButton < 0 )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// FlowLayoutPanelとOKボタンとのマージンを算出
		/// </summary>
		private int MarginFlowLayoutPanelBetweenOKButton
		{
			// Negative means overlap; for example, an OK top of 335 with a panel bottom of 17 +
			// 328 = 345 gives -10.
			get { return OKButtonAreaLocationY - FlowLayoutPanelAreaButtomY; }
		}

		/// <summary>
		/// OKボタンの上端Y座標
		/// </summary>
		private int OKButtonAreaLocationY
		{
			get { return ButtonOK.Location.Y - ButtonOK.Margin.Top; }
		}

		/// <summary>
		/// FlowLayoutPanelの下端Y座標
		/// </summary>
		private int FlowLayoutPanelAreaButtomY
		{
			get { return BaseFlowLayoutPanel.Location.Y + BaseFlowLayoutPanel.Height; }
		}

		/// <summary>
		/// ダイアログの高さを調整
		/// </summary>
		private void AdjustDialogHeight ()
		{
			// The height is first set to the working-area height and then checked again; the panel
			// scrolls only if it still does not fit.
			this.Height = DpiAdjustTool.WorkingAreaHeight;
			if ( RequiresAdjustDialogHeight () )
			{
				SetScrollBar ();
			}

			//OKボタンとFlowLayoutPanelの間隔を詰める
			this.Height -= MarginFlowLayoutPanelBetweenOKButton;
		}

		/// <summary>
		/// FlowLayoutPanelにスクロールバーを表示するように設定
		/// </summary>
		private void SetScrollBar ()
		{
			// Form and panel both widen by the scrollbar width so the vertical bar does not cover
			// content, and AutoSize is turned off so the fixed Height takes effect.
			this.Width += DpiAdjustTool.ScrollBarWidth;
			FlowLayoutPanel.AutoScroll = true;
			FlowLayoutPanel.AutoSize = false;
			FlowLayoutPanel.Height = GetFlowLayoutPanelHeightShowScrollBar ();
			FlowLayoutPanel.Width += DpiAdjustTool.ScrollBarWidth;
		}

		/// <summary>
		/// OKボタンの上端Y座標からFlowLayoutPanel上端座標をひいた値を算出
		/// </summary>
		/// <returns></returns>
		private int GetFlowLayoutPanelHeightShowScrollBar ()
		{
			// Sizing the panel to end exactly at the OK area top makes the gap 0, so the final
			// height subtraction in AdjustDialogHeight leaves the height unchanged.
			return OKButtonAreaLocationY - BaseFlowLayoutPanel.Location.Y;
		}
		#endregion
	}
}
