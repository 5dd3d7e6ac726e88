/*
 * Lets the user pick one of three list modes (received, new reception, deleted) and edit that
 * mode's filter and sort settings. Initial values are read from the controller passed in, and
 * results are written back to it. On load the dialog binds the combo lists, copies the saved
 * condition for the saved mode into the controls, fixes its own height and shows the matching
 * group box. The received and deleted modes share one set of filter controls, so switching modes
 * first saves the controls into the condition of the mode being left, then loads the condition of
 * the mode being entered. On OK the chosen mode is checked and its condition is stored on the
 * controller; for new reception a receive run happens first. The profile is then saved, and any
 * failure keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.EITool;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
	/// <summary>
	/// 表示条件設定画面クラス
	/// </summary>
	public class ConditionDialog : TORMETO.UITools.TormetoDialog
	{
		#region メンバー変数

		/// <summary>画面コントローラ変数</summary>
		private IConditionController m_Controller;
		/// <summary>初期化中フラグ</summary>
		private bool m_IsInitialize;
		/// <summary>起動時フラグ</summary>
		private bool m_IsStartup;
		/// <summary>処理状態</summary>
		private ProcessState m_ProcessState;
        /// <summary>コンポーネント</summary>
		private IContainer components;
        /// <summary>メインパネル</summary>
        private TormetoFlowLayoutPanel MainPanel;
        /// <summary>操作ラジオボタン</summary>
        private TormetoMultiRadioButton StateRadioButton;
        /// <summary>操作グループボックス</summary>
        private TormetoGroupBox GroupBoxState;
        /// <summary>表示条件グループボックス</summary>
        private TormetoGroupBox GroupBoxReceived;
        /// <summary>表示条件パネル</summary>
        private TormetoFlowLayoutPanel PanelReceived;
        /// <summary>種類チェックボックス</summary>
        private TormetoMultiCheckBox MultiCheckBoxText;
        /// <summary>用途状態チェックボックス</summary>
        private TormetoMultiCheckBox MultiCheckBoxUsage;
        /// <summary>請求日付範囲</summary>
        private TormetoRangeDate RangeDateClaimDate;
        /// <summary>取引先名テキストボックス</summary>
        private TormetoLabeledTextBox TextBoxPartnerName;
        /// <summary>受信日付範囲</summary>
        private TormetoRangeDate RangeDateReceivedDate;
        /// <summary>最終作業者コンボボックス</summary>
        private TormetoLabeledComboBox ComboBoxReceivedUser;
        /// <summary>表示順コンボボックス</summary>
        private TormetoLabeledComboBox ComboBoxOrderByReceived;
        /// <summary>新規受信条件グループボックス</summary>
        private TormetoGroupBox GroupBoxNewReception;
        /// <summary>新規受信条件パネル</summary>
        private TormetoFlowLayoutPanel PanelNewReception;
        /// <summary>表示順（新規受信）コンボボックス</summary>
        private TormetoLabeledComboBox ComboBoxOrderByNewReception;
        /// <summary>請求額ラジオボタン</summary>
        private TormetoMultiRadioButton MultiRadioButtonAmountTaxType;
        /// <summary>コメントテキストボックス</summary>
        private TormetoLabeledTextBox TextBoxMemo;
        /// <summary>請求額ボックス</summary>
        private TORMETO.EITool.UI.EInvoiceRangeMoneyBox RangeMoneyBoxAmount;
        /// <summary>証憑番号テキストボックス</summary>
        private TormetoLabeledTextBox TextBoxInvoiceNumber;
        /// <summary>「指定なし」ユーザ</summary>
        private BECommonAreaUser m_UnspecifiedAreaUser = new BECommonAreaUser() { Id = 0, NameCache = "※指定なし" };

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// <see cref="ConditionDialog"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="controller">画面コントローラ</param>
        /// <param name="isStartup">起動時フラグ</param>
        public ConditionDialog(IConditionController controller, bool isStartup)
        {
            // Designer setup runs first because every later step, from OnLoad on, reads or fills
            // these controls.
            InitializeComponent();

            // The controller is only stored here; none of its values are read until OnLoad.
            m_Controller = controller;
            // Used only in InitializeControls, to choose the cancel button caption.
            m_IsStartup = isStartup;
        }

        #endregion
		
		#region 初期化処理

        /// <summary>
        /// コントロールが読み込まれたときの処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// At design time none of the controller-dependent setup below runs.
			if (DesignMode)
			{
				return;
			}

            // Set before any control value is assigned, so the state radio handler ignores the
            // values set during loading. It is cleared only after the visibility switch at the
            // end.
            m_IsInitialize = true;

			// Combo lists are bound here, before InitializeControlValues selects values in them.
			// Sizing then uses both group boxes, whatever the state.
			InitializeControls();

            //初期値セット
            InitializeControlValues();

			//サイズ調整処理
			InitializeControlSize();            

            // m_ProcessState has just been copied from the saved SettingState by
            // InitializeControlValues; this decides which group box is visible.
            switch (m_ProcessState)
            {
                case ProcessState.Received:
                    ChangeControlStateReceived();
                    break;
                case ProcessState.NewReception:
                    ChangeControlStateNewReception();
                    break;
                case ProcessState.Deleted:
                    ChangeControlStateDeleted();
                    break;
                default:
                    // A saved state outside the three handled values aborts loading with an
                    // exception.
                    throw new EInvoiceException("想定外の処理状態です。");
            }

            // From here on, state radio changes count as user switches and trigger the
            // save-then-load logic.
            m_IsInitialize = false;
        }

        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        private void InitializeControls()
        {
            // Both sort combos are bound before their SelectedValue is assigned, since a value can
            // only be selected once the list that holds it is in place.
            ComboBoxOrderByReceived.DataSource = this.CreateSortTypeComboBoxData();
            ComboBoxOrderByNewReception.DataSource = this.CreateSortTypeNewReceptionComboBoxData();

            // Both date ranges get the same calendar style: KoyomiMode B1B2 gives one style, and
            // every other mode gives the other.
            CalendarStyle style = (m_Controller.KoyomiMode == KoyomiMode.B1B2) ? CalendarStyle.Biyodomari : CalendarStyle.TORMETO;
            this.RangeDateClaimDate.CalendarStyle = style;
            this.RangeDateReceivedDate.CalendarStyle = style;

            // ステータスバー初期化
            this.InitializeStatusMessage(RangeMoneyBoxAmount, String.Empty);

            // キャンセルボタンテキスト変更
            this.CancelText = m_IsStartup ? "閉じる" : "キャンセル";
        }

        /// <summary>
        /// 最終作業者指定値の「指定なし」「ユーザ一覧」を生成します。
        /// </summary>
        /// <returns>最終作業者コンボボックスデータ</returns>
        private object CreateReceivedUserComboBoxData()
        {
            // 「指定なし」を追加
            var targetUserList = new List<BECommonAreaUser>();
            // The unspecified entry (Id 0) always comes first. It is the fallback selection, and
            // choosing it stores ReceivedUser 0 on OK.
            targetUserList.Add(m_UnspecifiedAreaUser);
            // 最終作業者一覧からユーザ一覧に該当するものを追加
            targetUserList.AddRange(m_Controller.AreaUsers.Where(target => m_Controller.ReceivedUsers.Contains(target.Id)));

            // Items are anonymous Value/Text pairs matching the combo's ValueMember "Value" and
            // DisplayMember "Text", so SelectedValue is the user object itself. Order follows
            // AreaUsers, filtered to Ids in ReceivedUsers. For example, AreaUsers with Ids 3, 5, 7
            // and ReceivedUsers {7, 3} gives ※指定なし, 3, 7.
            var items = from user in targetUserList
                        select new { Value = user, Text = user.NameCache };

            // ToArray runs the query once here, so the combo holds a fixed list.
            return items.ToArray();
        }

        /// <summary>
        /// 最終作業者指定値の「指定なし」「ユーザ一覧」を生成します。
        /// </summary>
        /// <returns>最終作業者コンボボックスデータ</returns>
        private object CreateDeletedUserComboBoxData()
        {
            // 「指定なし」を追加
            var targetUserList = new List<BECommonAreaUser>();
            // Same shape as the received list, but filtered by DeletedReceivedUsers instead of
            // ReceivedUsers.
            targetUserList.Add(m_UnspecifiedAreaUser);
            // 最終作業者一覧からユーザ一覧に該当するものを追加
            targetUserList.AddRange(m_Controller.AreaUsers.Where(target => m_Controller.DeletedReceivedUsers.Contains(target.Id)));

            var items = from user in targetUserList
                        select new { Value = user, Text = user.NameCache };

            return items.ToArray();
        }

        /// <summary>
        /// 表示順指定値のリストを生成します。
        /// </summary>
        /// <returns>表示順コンボボックスデータ</returns>
        private object CreateSortTypeComboBoxData()
        {
            // Value holds the enum that SelectedValue returns and the Retrieve methods cast back;
            // Text is only the label. The received and deleted modes both use this five-choice
            // list through ComboBoxOrderByReceived.
            var items =
                new[]
				{
					new { Value = BEReceivedEInvoiceCondition.SortOrderType.Text, Text = "0:種類" },
					new { Value = BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate, Text = "1:受信日時" },
                    new { Value = BEReceivedEInvoiceCondition.SortOrderType.ClaimDate, Text = "2:請求日" },
                    new { Value = BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber, Text = "3:事業者登録番号" },
					new { Value = BEReceivedEInvoiceCondition.SortOrderType.Amount, Text = "4:請求金額" },
				};

            return items;
        }

        /// <summary>
        /// 表示順指定値（新規受信）のリストを生成します。
        /// </summary>
        /// <returns>表示順（新規受信）コンボボックスデータ</returns>
        private object CreateSortTypeNewReceptionComboBoxData()
        {
            // The new reception list has only three sort keys, typed by BENewReceptionCondition
            // rather than the received condition.
            var items =
                new[]
				{
					new { Value = BENewReceptionCondition.SortOrderType.Text, Text = "0:種類" },
					new { Value = BENewReceptionCondition.SortOrderType.SentDate, Text = "1:送信日時" },
                    new { Value = BENewReceptionCondition.SortOrderType.RegistrationNumber, Text = "2:事業者登録番号" },
				};

            return items;
        }

        /// <summary>
        /// 設定条件値からコントロール値を初期化します。
        /// </summary>
        private void InitializeControlValues()
        {
            // The radio index is the numeric ProcessState value. This relies on the enum order
            // matching the items Received, NewReception, Deleted as added in InitializeComponent.
            // Because m_IsInitialize is set, any change event raised by this assignment is
            // ignored.
            StateRadioButton.SelectedIndex = (int)(m_Controller.SettingCondition.SettingState);

            // Stored in the field so OnLoad can pick the visible group box, and so the change
            // handler knows which condition to save when the user switches.
            m_ProcessState = m_Controller.SettingCondition.SettingState;

            // Only the saved mode's condition is loaded now; the other conditions stay on the
            // controller until the user switches to them.
            switch (m_ProcessState)
            {
                case ProcessState.Received:
                    this.SetReceivedControlValues();
                    break;
                case ProcessState.NewReception:
                    this.SetNewReceptionControlValues();
                    break;
                case ProcessState.Deleted:
                    this.SetDeletedControlValues();
                    break;
                default:
                    throw new EInvoiceException("想定外の処理状態です。");
            }
            
        }

        /// <summary>
        /// 受信済条件値からコントロール値を設定します。
        /// </summary>
        private void SetReceivedControlValues()
        {
            // Check box indices are positional. For MultiCheckBoxText, 0 is the invoice kind and 1
            // is the second kind; MultiCheckBoxUsage indices 0 to 3 follow the item order in
            // InitializeComponent. The Retrieve methods read the same indices, so reordering items
            // means changing both sides.
            MultiCheckBoxText.SetSelected(0, m_Controller.ReceivedConditon.IsTargetInvoice);
            MultiCheckBoxText.SetSelected(1, m_Controller.ReceivedConditon.IsTargetSalesSlip);
            MultiCheckBoxUsage.SetSelected(0, m_Controller.ReceivedConditon.IsUnconfirmed);
            MultiCheckBoxUsage.SetSelected(1, m_Controller.ReceivedConditon.IsConfirmed);
            MultiCheckBoxUsage.SetSelected(2, m_Controller.ReceivedConditon.IsUnavailable);
            MultiCheckBoxUsage.SetSelected(3, m_Controller.ReceivedConditon.IsUsed);
            RangeDateClaimDate.FromIntDate = m_Controller.ReceivedConditon.ClaimDateFrom;
            RangeDateClaimDate.ToIntDate = m_Controller.ReceivedConditon.ClaimDateTo;
            TextBoxInvoiceNumber.Text = m_Controller.ReceivedConditon.InvoiceNumber;
            TextBoxPartnerName.Text = m_Controller.ReceivedConditon.PartnerName;
            RangeDateReceivedDate.FromIntDate = m_Controller.ReceivedConditon.ReceivedDateFrom;
            RangeDateReceivedDate.ToIntDate = m_Controller.ReceivedConditon.ReceivedDateTo;
            // The user list is rebound on every call, because the received and deleted modes fill
            // this combo from different user sets.
            ComboBoxReceivedUser.DataSource = this.CreateReceivedUserComboBoxData();            
            // The saved user is shown only if it is both in AreaUsers and in ReceivedUsers;
            // otherwise the unspecified entry is selected. For example, a saved ReceivedUser 5
            // that is missing from ReceivedUsers shows ※指定なし, and pressing OK then stores 0.
            var targetUser = m_Controller.AreaUsers.FirstOrDefault(item => item.Id == m_Controller.ReceivedConditon.ReceivedUser);
            if (targetUser == null || !m_Controller.ReceivedUsers.Contains(targetUser.Id))
            {
                targetUser = m_UnspecifiedAreaUser;
            }
            // The selected object comes from AreaUsers, the same source the list was built from,
            // so the combo can match it to a list item.
            ComboBoxReceivedUser.SelectedValue = targetUser;
            // The tax type enum value is used directly as the radio index: the first item is
            // tax-inclusive and the second tax-exclusive.
            MultiRadioButtonAmountTaxType.SelectedIndex = (int)(m_Controller.ReceivedConditon.AmountTaxType);
            // Amounts are restored from their text forms, while
            // RetrieveReceivedEInvoiceConditionValues reads them back through MoneyFrom and
            // MoneyTo.
            RangeMoneyBoxAmount.TextFrom = m_Controller.ReceivedConditon.AmountFromText;
            RangeMoneyBoxAmount.TextTo = m_Controller.ReceivedConditon.AmountToText;
            TextBoxMemo.Text = m_Controller.ReceivedConditon.Comment;
            // This works because ComboBoxOrderByReceived was bound in InitializeControls before
            // this runs.
            ComboBoxOrderByReceived.SelectedValue = m_Controller.ReceivedConditon.SortType;
        }

        /// <summary>
        /// 新規受信条件値からコントロール値を設定します。
        /// </summary>
        private void SetNewReceptionControlValues()
        {
            // The new reception condition carries only a sort order, and this is its only control.
            ComboBoxOrderByNewReception.SelectedValue = m_Controller.NewReceptionConditon.SortType;
        }

        /// <summary>
        /// 削除済み条件値からコントロール値を設定します。
        /// </summary>
        private void SetDeletedControlValues()
        {
            // Mirrors SetReceivedControlValues on the same shared controls, but reads
            // DeletedConditon. The two modes differ only in which condition and which user set
            // they use.
            MultiCheckBoxText.SetSelected(0, m_Controller.DeletedConditon.IsTargetInvoice);
            MultiCheckBoxText.SetSelected(1, m_Controller.DeletedConditon.IsTargetSalesSlip);
            MultiCheckBoxUsage.SetSelected(0, m_Controller.DeletedConditon.IsUnconfirmed);
            MultiCheckBoxUsage.SetSelected(1, m_Controller.DeletedConditon.IsConfirmed);
            MultiCheckBoxUsage.SetSelected(2, m_Controller.DeletedConditon.IsUnavailable);
            MultiCheckBoxUsage.SetSelected(3, m_Controller.DeletedConditon.IsUsed);
            RangeDateClaimDate.FromIntDate = m_Controller.DeletedConditon.ClaimDateFrom;
            RangeDateClaimDate.ToIntDate = m_Controller.DeletedConditon.ClaimDateTo;
            TextBoxInvoiceNumber.Text = m_Controller.DeletedConditon.InvoiceNumber;
            TextBoxPartnerName.Text = m_Controller.DeletedConditon.PartnerName;
            RangeDateReceivedDate.FromIntDate = m_Controller.DeletedConditon.ReceivedDateFrom;
            RangeDateReceivedDate.ToIntDate = m_Controller.DeletedConditon.ReceivedDateTo;
            // Rebinding here replaces the received user list, so switching between received and
            // deleted modes changes the users offered.
            ComboBoxReceivedUser.DataSource = this.CreateDeletedUserComboBoxData();
            var targetUser = m_Controller.AreaUsers.FirstOrDefault(item => item.Id == m_Controller.DeletedConditon.ReceivedUser);
            // Same fallback as the received mode, but membership is checked against
            // DeletedReceivedUsers.
            if (targetUser == null || !m_Controller.DeletedReceivedUsers.Contains(targetUser.Id))
            {
                targetUser = m_UnspecifiedAreaUser;
            }
            ComboBoxReceivedUser.SelectedValue = targetUser;
            MultiRadioButtonAmountTaxType.SelectedIndex = (int)(m_Controller.DeletedConditon.AmountTaxType);
            RangeMoneyBoxAmount.TextFrom = m_Controller.DeletedConditon.AmountFromText;
            RangeMoneyBoxAmount.TextTo = m_Controller.DeletedConditon.AmountToText;
            TextBoxMemo.Text = m_Controller.DeletedConditon.Comment;
            // The deleted mode reuses the received mode's sort combo and its five-choice list.
            ComboBoxOrderByReceived.SelectedValue = m_Controller.DeletedConditon.SortType;
        }

        /// <summary>
        /// 各コントロールのサイズを調整します。
        /// </summary>
        private void InitializeControlSize()
        {
			// Height is content plus top padding plus twice the bottom padding. With designer
			// values that is 20 + 4 + 2×8 = 40 for the state box, and 373 + 4 + 16 = 393 for the
			// received box.
			GroupBoxState.Size = new Size(GroupBoxState.Width, StateRadioButton.Height + GroupBoxState.Padding.Top + GroupBoxState.Padding.Bottom * 2);	
			GroupBoxReceived.Size = new Size(GroupBoxReceived.Width, PanelReceived.Height + GroupBoxReceived.Padding.Top + GroupBoxReceived.Padding.Bottom * 2);
            // The new reception box adds three times the bottom padding: 20 + 4 + 3×8 = 48 with
            // designer values.
            GroupBoxNewReception.Size = new Size(GroupBoxNewReception.Width, ComboBoxOrderByNewReception.Height + GroupBoxNewReception.Padding.Top + GroupBoxNewReception.Padding.Bottom * 3);

            // Each total is the main panel top margin, the state box, the mode's group box and
            // that box's top margin. With designer values that is 12 + 40 + 393 + 9 = 454 for
            // received and 12 + 40 + 48 + 9 = 109 for new reception.
            int heightReceived = MainPanel.Margin.Top + GroupBoxState.Height +GroupBoxReceived.Height + GroupBoxReceived.Margin.Top;
            int heightNewReception = MainPanel.Margin.Top + GroupBoxState.Height + GroupBoxNewReception.Height + GroupBoxNewReception.Margin.Top;
            // Room below the group boxes for the OK button row and the status bar.
            int height = ButtonOK.Margin.Top + ButtonOK.Height + ButtonOK.Margin.Bottom + StatusBar.Height;
            // Uses the larger of the two totals, so the dialog keeps one height whichever group
            // box is later shown; the width is left unchanged.
            ClientSize = new Size(
                Width,
                ((heightReceived >= heightNewReception) ? heightReceived : heightNewReception) + height);
        }

        #endregion

        #region 画面表示制御
        /// <summary>受信済状態対応バージョン</summary>
        private void ChangeControlStateReceived()
        {
            // Setting the field here lets the change handler know the current mode at the next
            // switch.
            m_ProcessState = ProcessState.Received;

            // Layout is suspended so the flow panel rearranges once after both visibility changes,
            // rather than after each one.
            this.SuspendLayout();
            GroupBoxReceived.Visible = true;
            GroupBoxNewReception.Visible = false;
            this.ResumeLayout();
        }

        /// <summary>新規受信状態対応バージョン</summary>
        private void ChangeControlStateNewReception()
        {
            m_ProcessState = ProcessState.NewReception;

            this.SuspendLayout();
            GroupBoxReceived.Visible = false;
            GroupBoxNewReception.Visible = true;
            this.ResumeLayout();
        }

        /// <summary>削除済み状態対応バージョン</summary>
        private void ChangeControlStateDeleted()
        {
            m_ProcessState = ProcessState.Deleted;

            this.SuspendLayout();
            // The deleted mode shows the same group box as the received mode; only m_ProcessState
            // tells them apart.
            GroupBoxReceived.Visible = true;
            GroupBoxNewReception.Visible = false;
            this.ResumeLayout();
        }
        #endregion

        #region 入力チェック制御・条件値取得

        /// <summary>
        /// 以下の条件に当てはまる場合にオーバーライドして処理を実装します。
        /// * コントロールの値変換が必要な場合
        /// * 入力チェックが必要な場合
        /// * OKボタン押下時に値の設定や保持が必要な場合
        /// </summary>
        /// <remarks>
        /// 入力チェック等の処理を変更する場合は、次の順で実行してください。
        /// <newpara>1.入力チェック</newpara>
        /// <newpara>2.パラメータの設定</newpara>
        /// <newpara>3.ドラッグ＆ドロップ以外の操作の場合は <see cref="ClickOkButton"/> メソッドを実行</newpara>
        /// </remarks>
        protected override void ClickOkButton()
        {
            // 条件値設定
            m_Controller.SettingCondition = this.RetrieveSettingConditionValues();

            // SettingCondition was already stored on the controller above, before any check, so it
            // holds the chosen mode even when validation fails and the dialog stays open.
            if (StateRadioButton.SelectedIndex == (int)ProcessState.Received)
            {
                // 入力チェック
                if (!this.ValidateReceivedValues())
                {
                    // Setting DialogResult to None keeps the modal dialog open after the OK click,
                    // so the user can correct the input.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // ProcessState changes only after validation passes, and the condition is then
                // rebuilt from the controls.
                m_Controller.ProcessState = ProcessState.Received;
                m_Controller.ReceivedConditon = this.RetrieveReceivedEInvoiceConditionValues();
                // The tax type is also copied onto the controller itself, separately from the
                // condition.
                m_Controller.AmountTaxType = m_Controller.ReceivedConditon.AmountTaxType;
            }
            else if (StateRadioButton.SelectedIndex == (int)ProcessState.Deleted)
            {
                // 入力チェック
                if (!this.ValidateDeletedValues())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Same steps as the received mode, but the result goes into DeletedConditon with
                // the deleted flags set.
                m_Controller.ProcessState = ProcessState.Deleted;
                m_Controller.DeletedConditon = this.RetrieveDeletedEInvoiceConditionValues();
                m_Controller.AmountTaxType = m_Controller.DeletedConditon.AmountTaxType;
            }
            else
            {
                // 権限チェック
                if (!m_Controller.HasExecutePermission)
                {
                    // The permission check comes first, so a user without permission sees this
                    // message before any input check or receive run.
                    TormetoMessageBox.ShowExclamation((IWin32Window)this, "権限がないため実行できません。", m_Controller.ClientInfo.Caption);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // 入力チェック
                if (!this.ValidateNewReceptionValues())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // 新規受信条件値取得
                m_Controller.NewReceptionConditon = this.RetrieveNewReceptionConditionValues();

                // 受信処理実施
                EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> result = m_Controller.ShowReceiveDialog(m_Controller.NewReceptionConditon);
                // RequestsStop keeps the dialog open without any message, unlike the error path
                // below.
                if (result.RequestsStop)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // エラー時
                if (result.Status != BusinessStatus.Normal)
                {
                    // Any status other than Normal shows the result's error message and keeps the
                    // dialog open; ProcessState is left unchanged and no results are added.
                    TormetoMessageBox.ShowExclamation((IWin32Window)this, result.ErrorMessage, m_Controller.ClientInfo.Caption);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Only after a successful receive is the mode switched and result.Target passed to
                // AddNewValue, then the count label refreshed.
                m_Controller.ProcessState = ProcessState.NewReception;
                m_Controller.AddNewValue(result.Target);
                m_Controller.UpdateCountLabel();
            }

            // 共通表示条件保存
            m_Controller.SaveProfile();

            // 画面クローズ
            base.ClickOkButton();
        }

        /// <summary>
        /// 受信済条件値を各コントロールからチェックします。
        /// </summary>
        /// <returns>
        /// true:チェック成功
        /// false:チェック失敗
        /// </returns>
        private bool ValidateReceivedValues()
        {
            // 種類がチェックされているかを確認
            if (MultiCheckBoxText.SelectedItems.Count() == 0)
            {
                // The first failing check shows its message and returns, so at most one message
                // appears per OK click.
                TormetoMessageBox.ShowExclamation((IWin32Window)this, "種類を選択してください。", m_Controller.ClientInfo.Caption);
                return false;
            }

            // 用途/状態がチェックされているかを確認
            if (MultiCheckBoxUsage.SelectedItems.Count() == 0)
            {
                // Together with the check above, this requires at least one item checked in each
                // group before the condition is stored.
                TormetoMessageBox.ShowExclamation((IWin32Window)this, "状態を選択してください。", m_Controller.ClientInfo.Caption);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 削除済み条件値を各コントロールからチェックします。
        /// </summary>
        /// <returns>
        /// true:チェック成功
        /// false:チェック失敗
        /// </returns>
        private bool ValidateDeletedValues()
        {
            // 種類がチェックされているかを確認
            if (MultiCheckBoxText.SelectedItems.Count() == 0)
            {
                // Same two checks as the received mode, on the same shared controls.
                TormetoMessageBox.ShowExclamation((IWin32Window)this, "種類を選択してください。", m_Controller.ClientInfo.Caption);
                return false;
            }

            // 用途/状態がチェックされているかを確認
            if (MultiCheckBoxUsage.SelectedItems.Count() == 0)
            {
                TormetoMessageBox.ShowExclamation((IWin32Window)this, "状態を選択してください。", m_Controller.ClientInfo.Caption);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 新規受信条件値を各コントロールからチェックします。
        /// </summary>
        /// <returns>
        /// true:チェック成功
        /// false:チェック失敗
        /// </returns>
        private bool ValidateNewReceptionValues()
        {
            return true;
        }

        /// <summary>
        /// 受信済条件値のセットアップ処理を実行します。
        /// </summary>
        private BEReceivedEInvoiceCondition RetrieveReceivedEInvoiceConditionValues()
        {
            // A new condition object is built on each call, filled only from the current control
            // values.
            BEReceivedEInvoiceCondition conditionReceivedEInvoice = new BEReceivedEInvoiceCondition();

            conditionReceivedEInvoice.IsTargetInvoice = MultiCheckBoxText.GetSelected(0);
            conditionReceivedEInvoice.IsTargetSalesSlip = MultiCheckBoxText.GetSelected(1);
            conditionReceivedEInvoice.IsUnconfirmed = MultiCheckBoxUsage.GetSelected(0);
            conditionReceivedEInvoice.IsConfirmed = MultiCheckBoxUsage.GetSelected(1);
            conditionReceivedEInvoice.IsUnavailable = MultiCheckBoxUsage.GetSelected(2);
            conditionReceivedEInvoice.IsUsed = MultiCheckBoxUsage.GetSelected(3);
            conditionReceivedEInvoice.ClaimDateFrom = RangeDateClaimDate.FromIntDate;
            conditionReceivedEInvoice.ClaimDateTo = RangeDateClaimDate.ToIntDate;
            conditionReceivedEInvoice.InvoiceNumber = TextBoxInvoiceNumber.Text;
            conditionReceivedEInvoice.PartnerName = TextBoxPartnerName.Text;
            conditionReceivedEInvoice.ReceivedDateFrom = RangeDateReceivedDate.FromIntDate;
            conditionReceivedEInvoice.ReceivedDateTo = RangeDateReceivedDate.ToIntDate;
            // Relies on the user combo always holding a selection, which the Set methods ensure by
            // falling back to the unspecified entry; that entry yields Id 0.
            conditionReceivedEInvoice.ReceivedUser = ((BECommonAreaUser)ComboBoxReceivedUser.SelectedValue).Id;
            // Radio index to TaxType is the reverse of the cast in SetReceivedControlValues.
            conditionReceivedEInvoice.AmountTaxType = (BEReceivedEInvoiceCondition.TaxType)MultiRadioButtonAmountTaxType.SelectedIndex;
            conditionReceivedEInvoice.AmountFrom = RangeMoneyBoxAmount.MoneyFrom;
            conditionReceivedEInvoice.AmountTo = RangeMoneyBoxAmount.MoneyTo;
            conditionReceivedEInvoice.Comment = TextBoxMemo.Text;
            // SelectedValue is the enum from the Value member of the sort list bound in
            // InitializeControls.
            conditionReceivedEInvoice.SortType = (BEReceivedEInvoiceCondition.SortOrderType)ComboBoxOrderByReceived.SelectedValue;

            // The received mode asks for non-deleted items; the two flags are always set as
            // opposites.
            conditionReceivedEInvoice.IsDeleted = false;
            conditionReceivedEInvoice.IsNotDeleted = true;

            return conditionReceivedEInvoice;
        }

        /// <summary>
        /// 新規受信条件値のセットアップ処理を実行します。
        /// </summary>
        private BENewReceptionCondition RetrieveNewReceptionConditionValues()
        {
            BENewReceptionCondition conditionNewReception = new BENewReceptionCondition();

            // For new reception only the sort order is read from the controls.
            conditionNewReception.SortType = (BENewReceptionCondition.SortOrderType)ComboBoxOrderByNewReception.SelectedValue;

            return conditionNewReception;
        }

        /// <summary>
        /// 削除済み条件値のセットアップ処理を実行します。
        /// </summary>
        private BEReceivedEInvoiceCondition RetrieveDeletedEInvoiceConditionValues()
        {
            BEReceivedEInvoiceCondition conditionDeletedEInvoice = new BEReceivedEInvoiceCondition();

            conditionDeletedEInvoice.IsTargetInvoice = MultiCheckBoxText.GetSelected(0);
            conditionDeletedEInvoice.IsTargetSalesSlip = MultiCheckBoxText.GetSelected(1);
            conditionDeletedEInvoice.IsUnconfirmed = MultiCheckBoxUsage.GetSelected(0);
            conditionDeletedEInvoice.IsConfirmed = MultiCheckBoxUsage.GetSelected(1);
            conditionDeletedEInvoice.IsUnavailable = MultiCheckBoxUsage.GetSelected(2);
            conditionDeletedEInvoice.IsUsed = MultiCheckBoxUsage.GetSelected(3);
            conditionDeletedEInvoice.ClaimDateFrom = RangeDateClaimDate.FromIntDate;
            conditionDeletedEInvoice.ClaimDateTo = RangeDateClaimDate.ToIntDate;
            conditionDeletedEInvoice.InvoiceNumber = TextBoxInvoiceNumber.Text;
            conditionDeletedEInvoice.PartnerName = TextBoxPartnerName.Text;
            conditionDeletedEInvoice.ReceivedDateFrom = RangeDateReceivedDate.FromIntDate;
            conditionDeletedEInvoice.ReceivedDateTo = RangeDateReceivedDate.ToIntDate;
            conditionDeletedEInvoice.ReceivedUser = ((BECommonAreaUser)ComboBoxReceivedUser.SelectedValue).Id;
            conditionDeletedEInvoice.AmountTaxType = (BEReceivedEInvoiceCondition.TaxType)MultiRadioButtonAmountTaxType.SelectedIndex;
            conditionDeletedEInvoice.AmountFrom = RangeMoneyBoxAmount.MoneyFrom;
            conditionDeletedEInvoice.AmountTo = RangeMoneyBoxAmount.MoneyTo;
            conditionDeletedEInvoice.Comment = TextBoxMemo.Text;
            conditionDeletedEInvoice.SortType = (BEReceivedEInvoiceCondition.SortOrderType)ComboBoxOrderByReceived.SelectedValue;

            // Only these two flags, reversed, differ from what
            // RetrieveReceivedEInvoiceConditionValues builds from the same controls.
            conditionDeletedEInvoice.IsDeleted = true;
            conditionDeletedEInvoice.IsNotDeleted = false;

            return conditionDeletedEInvoice;
        }

        /// <summary>
        /// 設定条件値のセットアップ処理を実行します。
        /// </summary>
        private BESettingCondition RetrieveSettingConditionValues()
        {
            BESettingCondition conditionSetting = new BESettingCondition();

            // The radio index is cast straight back to ProcessState, relying on the same item
            // order as InitializeControlValues.
            conditionSetting.SettingState = (ProcessState)StateRadioButton.SelectedIndex;

            return conditionSetting;
        }

        #endregion

        #region　イベント処理
        /// <summary>
        /// 「操作（ラジオボタン）」の値が変更されたときの処理です。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void StateRadioButton_SelectedValueChanged(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            
            // Ignores changes made while OnLoad sets the initial radio index, when there is no
            // user switch to handle.
            if (m_IsInitialize)
            {
                return;
            }

            // Branches on the mode being left (m_ProcessState), not on the new selection. The
            // leaving mode's controls are saved into its condition before the target condition is
            // loaded, because received and deleted share one set of controls. Picking the current
            // mode again matches no inner branch and does nothing.
            if (m_ProcessState == ProcessState.Received)
            {
                if (StateRadioButton.SelectedIndex == (int)ProcessState.NewReception)
                {
                    // For example, received to new reception: controls go to ReceivedConditon, the
                    // new reception sort is loaded, then the group box and m_ProcessState switch.
                    m_Controller.ReceivedConditon = this.RetrieveReceivedEInvoiceConditionValues();
                    this.SetNewReceptionControlValues();
                    this.ChangeControlStateNewReception();
                }
                else if (StateRadioButton.SelectedIndex == (int)ProcessState.Deleted)
                {
                    // Each branch runs the Set method before the Change method, so values are
                    // loaded while m_ProcessState still names the mode being left.
                    m_Controller.ReceivedConditon = this.RetrieveReceivedEInvoiceConditionValues();
                    this.SetDeletedControlValues();
                    this.ChangeControlStateDeleted();
                }
            }
            else if (m_ProcessState == ProcessState.NewReception)
            {
                if (StateRadioButton.SelectedIndex == (int)ProcessState.Received)
                {
                    // From new reception only the sort order is saved. The received controls are
                    // then refilled from ReceivedConditon, replacing whatever deleted-mode values
                    // they last showed.
                    m_Controller.NewReceptionConditon = this.RetrieveNewReceptionConditionValues();
                    this.SetReceivedControlValues();
                    this.ChangeControlStateReceived();
                }
                else if (StateRadioButton.SelectedIndex == (int)ProcessState.Deleted)
                {
                    m_Controller.NewReceptionConditon = this.RetrieveNewReceptionConditionValues();
                    this.SetDeletedControlValues();
                    this.ChangeControlStateDeleted();
                }
            }
            else if (m_ProcessState == ProcessState.Deleted)
            {
                if (StateRadioButton.SelectedIndex == (int)ProcessState.Received)
                {
                    // Saved into DeletedConditon, so the deleted filters reappear when the user
                    // returns to this mode.
                    m_Controller.DeletedConditon = this.RetrieveDeletedEInvoiceConditionValues();
                    this.SetReceivedControlValues();
                    this.ChangeControlStateReceived();
                }
                else if (StateRadioButton.SelectedIndex == (int)ProcessState.NewReception)
                {
                    m_Controller.DeletedConditon = this.RetrieveDeletedEInvoiceConditionValues();
                    this.SetNewReceptionControlValues();
                    this.ChangeControlStateNewReception();
                }
            }
        }
        #endregion
        #region コンポーネント デザイナで生成されたコード

        /// <summary>
		/// 使用されているすべてのリソースに対してクリーンアップを実行します。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose(true) call; the base
			// class then releases the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナに必要なメソッドです。このメソッドの内容をコード エディタで変更
        /// しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.MainPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxState = new TORMETO.Controls.TormetoGroupBox();
            this.StateRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.GroupBoxReceived = new TORMETO.Controls.TormetoGroupBox();
            this.PanelReceived = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxText = new TORMETO.Controls.TormetoMultiCheckBox();
            this.MultiCheckBoxUsage = new TORMETO.Controls.TormetoMultiCheckBox();
            this.RangeDateClaimDate = new TORMETO.Controls.TormetoRangeDate();
            this.TextBoxInvoiceNumber = new TORMETO.Controls.TormetoLabeledTextBox();
            this.TextBoxPartnerName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.RangeDateReceivedDate = new TORMETO.Controls.TormetoRangeDate();
            this.ComboBoxReceivedUser = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MultiRadioButtonAmountTaxType = new TORMETO.Controls.TormetoMultiRadioButton();
            this.RangeMoneyBoxAmount = new TORMETO.EITool.UI.EInvoiceRangeMoneyBox();
            this.TextBoxMemo = new TORMETO.Controls.TormetoLabeledTextBox();
            this.ComboBoxOrderByReceived = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxNewReception = new TORMETO.Controls.TormetoGroupBox();
            this.PanelNewReception = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ComboBoxOrderByNewReception = new TORMETO.Controls.TormetoLabeledComboBox();
            this.MainPanel.SuspendLayout();
            this.GroupBoxState.SuspendLayout();
            this.GroupBoxReceived.SuspendLayout();
            this.PanelReceived.SuspendLayout();
            this.GroupBoxNewReception.SuspendLayout();
            this.PanelNewReception.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(500, 636);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(578, 636);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(578, 636);
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.AutoSize = true;
            this.MainPanel.Controls.Add(this.GroupBoxState);
            this.MainPanel.Controls.Add(this.GroupBoxReceived);
            this.MainPanel.Controls.Add(this.GroupBoxNewReception);
            this.MainPanel.Location = new System.Drawing.Point(12, 12);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(12);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(642, 547);
            this.MainPanel.TabIndex = 1;
            // 
            // GroupBoxState
            // 
            this.GroupBoxState.AutoTopMargin = false;
            this.GroupBoxState.BottomControl = null;
            this.GroupBoxState.Controls.Add(this.StateRadioButton);
            this.MainPanel.SetFlowBreak(this.GroupBoxState, true);
            this.GroupBoxState.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxState.Name = "GroupBoxState";
            this.GroupBoxState.Padding = new System.Windows.Forms.Padding(7, 4, 7, 8);
            this.GroupBoxState.Size = new System.Drawing.Size(642, 53);
            this.GroupBoxState.TabIndex = 2;
            this.GroupBoxState.TabStop = false;
            this.GroupBoxState.Text = "操作";
            // 
            // StateRadioButton
            // 
            this.StateRadioButton.AutoTopMargin = false;
            this.StateRadioButton.BindingEntity = null;
            this.StateRadioButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StateRadioButton.ClientProcess = null;
            this.StateRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "受信済一覧(&R)", 19, ""));
            this.StateRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "新規受信(&N)", 17, ""));
            this.StateRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "削除済一覧(&D)", 0, ""));
            this.StateRadioButton.Location = new System.Drawing.Point(7, 16);
            this.StateRadioButton.MaxLabelLength = 0;
            this.StateRadioButton.Name = "StateRadioButton";
            this.StateRadioButton.RightBackColor = System.Drawing.SystemColors.Control;
            this.StateRadioButton.Size = new System.Drawing.Size(329, 20);
            this.StateRadioButton.TabIndex = 1;
            this.StateRadioButton.TargetProperty = null;
            this.StateRadioButton.Text = "StateRadioButton";
            this.StateRadioButton.SelectedValueChanged += new System.EventHandler(this.StateRadioButton_SelectedValueChanged);
            // 
            // GroupBoxReceived
            // 
            this.GroupBoxReceived.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxReceived.AutoSize = true;
            this.GroupBoxReceived.AutoTopMargin = false;
            this.GroupBoxReceived.BottomControl = null;
            this.GroupBoxReceived.Controls.Add(this.PanelReceived);
            this.MainPanel.SetFlowBreak(this.GroupBoxReceived, true);
            this.GroupBoxReceived.Location = new System.Drawing.Point(0, 61);
            this.GroupBoxReceived.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxReceived.Name = "GroupBoxReceived";
            this.GroupBoxReceived.Padding = new System.Windows.Forms.Padding(7, 4, 7, 8);
            this.GroupBoxReceived.Size = new System.Drawing.Size(642, 409);
            this.GroupBoxReceived.TabIndex = 3;
            this.GroupBoxReceived.TabStop = false;
            this.GroupBoxReceived.Text = "表示条件(&V)";
            // 
            // PanelReceived
            // 
            this.PanelReceived.AutoSize = true;
            this.PanelReceived.Controls.Add(this.MultiCheckBoxText);
            this.PanelReceived.Controls.Add(this.MultiCheckBoxUsage);
            this.PanelReceived.Controls.Add(this.RangeDateClaimDate);
            this.PanelReceived.Controls.Add(this.TextBoxInvoiceNumber);
            this.PanelReceived.Controls.Add(this.TextBoxPartnerName);
            this.PanelReceived.Controls.Add(this.RangeDateReceivedDate);
            this.PanelReceived.Controls.Add(this.ComboBoxReceivedUser);
            this.PanelReceived.Controls.Add(this.MultiRadioButtonAmountTaxType);
            this.PanelReceived.Controls.Add(this.RangeMoneyBoxAmount);
            this.PanelReceived.Controls.Add(this.TextBoxMemo);
            this.PanelReceived.Controls.Add(this.ComboBoxOrderByReceived);
            this.PanelReceived.Location = new System.Drawing.Point(7, 16);
            this.PanelReceived.Name = "PanelReceived";
            this.PanelReceived.Size = new System.Drawing.Size(628, 373);
            this.PanelReceived.TabIndex = 1;
            // 
            // MultiCheckBoxText
            // 
            this.MultiCheckBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiCheckBoxText.AutoLayout = false;
            this.MultiCheckBoxText.AutoTextSize = false;
            this.MultiCheckBoxText.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.MultiCheckBoxText, true);
            this.MultiCheckBoxText.GroupBoxVisible = false;
            this.MultiCheckBoxText.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxText.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "請求書  ", 0, ""));
            this.MultiCheckBoxText.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仕入明細  ", 0, ""));
            this.MultiCheckBoxText.LabeledLineVisible = true;
            this.MultiCheckBoxText.Location = new System.Drawing.Point(0, 9);
            this.MultiCheckBoxText.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxText.Name = "MultiCheckBoxText";
            this.MultiCheckBoxText.SelectedIndices = new int[0];
            this.MultiCheckBoxText.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxText.Size = new System.Drawing.Size(628, 40);
            this.MultiCheckBoxText.TabIndex = 1;
            this.MultiCheckBoxText.Text = "種類(&T)";
            this.MultiCheckBoxText.XMargin = 6;
            // 
            // MultiCheckBoxUsage
            // 
            this.MultiCheckBoxUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiCheckBoxUsage.AutoLayout = false;
            this.MultiCheckBoxUsage.AutoTextSize = false;
            this.MultiCheckBoxUsage.AutoTopMargin = false;
            this.MultiCheckBoxUsage.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.MultiCheckBoxUsage, true);
            this.MultiCheckBoxUsage.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxUsage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "未確認  ", 0, ""));
            this.MultiCheckBoxUsage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "確認済  ", 0, ""));
            this.MultiCheckBoxUsage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "利活用不可  ", 0, ""));
            this.MultiCheckBoxUsage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "利活用済  ", 0, ""));
            this.MultiCheckBoxUsage.Location = new System.Drawing.Point(0, 60);
            this.MultiCheckBoxUsage.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.MultiCheckBoxUsage.Name = "MultiCheckBoxUsage";
            this.MultiCheckBoxUsage.SelectedIndices = new int[0];
            this.MultiCheckBoxUsage.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxUsage.Size = new System.Drawing.Size(628, 40);
            this.MultiCheckBoxUsage.TabIndex = 2;
            this.MultiCheckBoxUsage.Text = "状態(&U)";
            // 
            // RangeDateClaimDate
            // 
            this.RangeDateClaimDate.AllowEmpty = true;
            this.RangeDateClaimDate.AutoTopMargin = false;
            this.RangeDateClaimDate.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.RangeDateClaimDate, true);
            this.RangeDateClaimDate.Holidays = null;
            this.RangeDateClaimDate.Location = new System.Drawing.Point(0, 111);
            this.RangeDateClaimDate.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.RangeDateClaimDate.Name = "RangeDateClaimDate";
            this.RangeDateClaimDate.RangeGroupBoxText = "請求日(&C)";
            this.RangeDateClaimDate.RangeGroupBoxVisible = false;
            this.RangeDateClaimDate.Size = new System.Drawing.Size(426, 20);
            this.RangeDateClaimDate.TabIndex = 3;
            // 
            // TextBoxInvoiceNumber
            // 
            this.TextBoxInvoiceNumber.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.TextBoxInvoiceNumber, true);
            this.TextBoxInvoiceNumber.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TextBoxInvoiceNumber.LabelText = "証憑番号(&E)";
            this.TextBoxInvoiceNumber.LimitLength = 16;
            this.TextBoxInvoiceNumber.Location = new System.Drawing.Point(0, 142);
            this.TextBoxInvoiceNumber.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.TextBoxInvoiceNumber.MaxLength = 16;
            this.TextBoxInvoiceNumber.MaxTextLength = 18;
            this.TextBoxInvoiceNumber.Name = "TextBoxInvoiceNumber";
            this.TextBoxInvoiceNumber.Size = new System.Drawing.Size(228, 20);
            this.TextBoxInvoiceNumber.TabIndex = 4;
            // 
            // TextBoxPartnerName
            // 
            this.TextBoxPartnerName.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.TextBoxPartnerName, true);
            this.TextBoxPartnerName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxPartnerName.LabelText = "送信元事業者名称(&F)";
            this.TextBoxPartnerName.LimitLength = 16;
            this.TextBoxPartnerName.Location = new System.Drawing.Point(0, 173);
            this.TextBoxPartnerName.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.TextBoxPartnerName.MaxLength = 16;
            this.TextBoxPartnerName.MaxTextLength = 18;
            this.TextBoxPartnerName.Name = "TextBoxPartnerName";
            this.TextBoxPartnerName.Size = new System.Drawing.Size(228, 20);
            this.TextBoxPartnerName.TabIndex = 5;
            // 
            // RangeDateReceivedDate
            // 
            this.RangeDateReceivedDate.AllowEmpty = true;
            this.RangeDateReceivedDate.AutoTopMargin = false;
            this.RangeDateReceivedDate.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.RangeDateReceivedDate, true);
            this.RangeDateReceivedDate.Holidays = null;
            this.RangeDateReceivedDate.Location = new System.Drawing.Point(0, 204);
            this.RangeDateReceivedDate.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.RangeDateReceivedDate.Name = "RangeDateReceivedDate";
            this.RangeDateReceivedDate.RangeGroupBoxText = "受信日(&G)";
            this.RangeDateReceivedDate.RangeGroupBoxVisible = false;
            this.RangeDateReceivedDate.Size = new System.Drawing.Size(426, 20);
            this.RangeDateReceivedDate.TabIndex = 6;
            // 
            // ComboBoxReceivedUser
            // 
            this.ComboBoxReceivedUser.ClientProcess = null;
            this.ComboBoxReceivedUser.DisplayMember = "Text";
            this.ComboBoxReceivedUser.DropDownWidth = 324;
            this.PanelReceived.SetFlowBreak(this.ComboBoxReceivedUser, true);
            this.ComboBoxReceivedUser.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxReceivedUser.LabelText = "受信者(&H)";
            this.ComboBoxReceivedUser.Location = new System.Drawing.Point(0, 235);
            this.ComboBoxReceivedUser.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.ComboBoxReceivedUser.MaxTextLength = 54;
            this.ComboBoxReceivedUser.Name = "ComboBoxReceivedUser";
            this.ComboBoxReceivedUser.SelectedIndex = -1;
            this.ComboBoxReceivedUser.SelectedItem = null;
            this.ComboBoxReceivedUser.SelectedText = "";
            this.ComboBoxReceivedUser.SelectedValue = null;
            this.ComboBoxReceivedUser.Size = new System.Drawing.Size(444, 20);
            this.ComboBoxReceivedUser.TabIndex = 7;
            this.ComboBoxReceivedUser.ValueMember = "Value";
            // 
            // MultiRadioButtonAmountTaxType
            // 
            this.MultiRadioButtonAmountTaxType.AutoTopMargin = false;
            this.MultiRadioButtonAmountTaxType.BindingEntity = null;
            this.MultiRadioButtonAmountTaxType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonAmountTaxType.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.MultiRadioButtonAmountTaxType, true);
            this.MultiRadioButtonAmountTaxType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込請求額(&I)", 19, ""));
            this.MultiRadioButtonAmountTaxType.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜請求額(&J)", 19, ""));
            this.MultiRadioButtonAmountTaxType.Location = new System.Drawing.Point(0, 266);
            this.MultiRadioButtonAmountTaxType.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.MultiRadioButtonAmountTaxType.MaxLabelLength = 0;
            this.MultiRadioButtonAmountTaxType.Name = "MultiRadioButtonAmountTaxType";
            this.MultiRadioButtonAmountTaxType.RightBackColor = System.Drawing.SystemColors.Control;
            this.MultiRadioButtonAmountTaxType.Size = new System.Drawing.Size(242, 20);
            this.MultiRadioButtonAmountTaxType.TabIndex = 8;
            this.MultiRadioButtonAmountTaxType.TargetProperty = null;
            // 
            // RangeMoneyBoxAmount
            // 
            this.RangeMoneyBoxAmount.AllowMinus = true;
            this.RangeMoneyBoxAmount.AutoTopMargin = false;
            this.RangeMoneyBoxAmount.ClientProcess = null;
            this.RangeMoneyBoxAmount.Digit = 10;
            this.PanelReceived.SetFlowBreak(this.RangeMoneyBoxAmount, true);
            this.RangeMoneyBoxAmount.Location = new System.Drawing.Point(0, 297);
            this.RangeMoneyBoxAmount.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.RangeMoneyBoxAmount.MaxLimit = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.RangeMoneyBoxAmount.MinLimit = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.RangeMoneyBoxAmount.MinusDigit = 9;
            this.RangeMoneyBoxAmount.Name = "RangeMoneyBoxAmount";
            this.RangeMoneyBoxAmount.RangeGroupBoxText = "請求金額(&K)";
            this.RangeMoneyBoxAmount.RangeGroupBoxVisible = false;
            this.RangeMoneyBoxAmount.Size = new System.Drawing.Size(390, 20);
            this.RangeMoneyBoxAmount.TabIndex = 9;
            this.RangeMoneyBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxMemo
            // 
            this.TextBoxMemo.ClientProcess = null;
            this.PanelReceived.SetFlowBreak(this.TextBoxMemo, true);
            this.TextBoxMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxMemo.LabelText = "コメント(&L)";
            this.TextBoxMemo.LimitLength = 16;
            this.TextBoxMemo.Location = new System.Drawing.Point(0, 325);
            this.TextBoxMemo.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.TextBoxMemo.MaxLength = 16;
            this.TextBoxMemo.MaxTextLength = 18;
            this.TextBoxMemo.Name = "TextBoxMemo";
            this.TextBoxMemo.Size = new System.Drawing.Size(228, 20);
            this.TextBoxMemo.TabIndex = 10;
            // 
            // ComboBoxOrderByReceived
            // 
            this.ComboBoxOrderByReceived.ClientProcess = null;
            this.ComboBoxOrderByReceived.DisplayMember = "Text";
            this.ComboBoxOrderByReceived.DropDownWidth = 120;
            this.ComboBoxOrderByReceived.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxOrderByReceived.LabelText = "表示順(&M)";
            this.ComboBoxOrderByReceived.Location = new System.Drawing.Point(0, 353);
            this.ComboBoxOrderByReceived.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.ComboBoxOrderByReceived.Name = "ComboBoxOrderByReceived";
            this.ComboBoxOrderByReceived.SelectedIndex = -1;
            this.ComboBoxOrderByReceived.SelectedItem = null;
            this.ComboBoxOrderByReceived.SelectedText = "";
            this.ComboBoxOrderByReceived.SelectedValue = null;
            this.ComboBoxOrderByReceived.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxOrderByReceived.TabIndex = 11;
            this.ComboBoxOrderByReceived.ValueMember = "Value";
            // 
            // GroupBoxNewReception
            // 
            this.GroupBoxNewReception.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxNewReception.AutoTopMargin = false;
            this.GroupBoxNewReception.BottomControl = null;
            this.GroupBoxNewReception.Controls.Add(this.PanelNewReception);
            this.GroupBoxNewReception.Location = new System.Drawing.Point(0, 478);
            this.GroupBoxNewReception.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxNewReception.Name = "GroupBoxNewReception";
            this.GroupBoxNewReception.Padding = new System.Windows.Forms.Padding(7, 4, 7, 8);
            this.GroupBoxNewReception.Size = new System.Drawing.Size(642, 69);
            this.GroupBoxNewReception.TabIndex = 4;
            this.GroupBoxNewReception.TabStop = false;
            this.GroupBoxNewReception.Text = "表示条件(&V)";
            // 
            // PanelNewReception
            // 
            this.PanelNewReception.AutoSize = true;
            this.PanelNewReception.Controls.Add(this.ComboBoxOrderByNewReception);
            this.PanelNewReception.Location = new System.Drawing.Point(7, 16);
            this.PanelNewReception.Name = "PanelNewReception";
            this.PanelNewReception.Size = new System.Drawing.Size(240, 20);
            this.PanelNewReception.TabIndex = 1;
            // 
            // ComboBoxOrderByNewReception
            // 
            this.ComboBoxOrderByNewReception.ClientProcess = null;
            this.ComboBoxOrderByNewReception.DisplayMember = "Text";
            this.ComboBoxOrderByNewReception.DropDownWidth = 120;
            this.ComboBoxOrderByNewReception.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxOrderByNewReception.LabelText = "表示順(&M)";
            this.ComboBoxOrderByNewReception.Location = new System.Drawing.Point(0, 0);
            this.ComboBoxOrderByNewReception.Name = "ComboBoxOrderByNewReception";
            this.ComboBoxOrderByNewReception.SelectedIndex = -1;
            this.ComboBoxOrderByNewReception.SelectedItem = null;
            this.ComboBoxOrderByNewReception.SelectedText = "";
            this.ComboBoxOrderByNewReception.SelectedValue = null;
            this.ComboBoxOrderByNewReception.Size = new System.Drawing.Size(240, 20);
            this.ComboBoxOrderByNewReception.TabIndex = 1;
            this.ComboBoxOrderByNewReception.ValueMember = "Value";
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 692);
            this.Controls.Add(this.MainPanel);
            this.HelpVisible = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ConditionDialog";
            this.OkText = "実行";
            this.Text = "表示条件";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.GroupBoxState.ResumeLayout(false);
            this.GroupBoxReceived.ResumeLayout(false);
            this.PanelReceived.ResumeLayout(false);
            this.GroupBoxNewReception.ResumeLayout(false);
            this.PanelNewReception.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
