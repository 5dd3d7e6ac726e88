/*
 * Provides the dialog for editing one deposit/withdrawal journal setting record. The dialog's
 * controller loads, registers, erases and reloads the record, and the form copies values between a
 * BEEBJournalSetting and its controls through InitializeFormItemValues and RetrieveFormItemValues.
 * Form lifecycle events are forwarded to the controller: Load runs before the base Load, Shown
 * runs after it, and Closing can cancel the close. Menu items, toolbar buttons and function keys
 * share command items, so every command goes through CommandManager_Command.
 * CommandManager_UpdateCommandUI enables or checks those commands from the controller's editing
 * state, record state and confirmation flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// The form holds no record of its own. The controller passes the entity into
    /// InitializeFormItemValues and RetrieveFormItemValues, and these two methods only move values
    /// between that entity and the controls.
    /// </summary>
    internal class EBJournalSettingDialog : ClientBase
    {
        #region Members

        /// <summary>
        /// Assigned in the constructor only after InitializeComponent and
        /// InitializeComboBoxMinusMoney have run. Change events can fire during those two calls, so
        /// the handlers that use this field check it for null.
        /// </summary>
        private EBJournalSettingController m_EBJournalSettingController;
        /// <summary>
        /// The items are in enum order behind a "0:" / "1:" display prefix. Index 0 (NotChange) is
        /// the default for a new record, and both InitializeComboBoxMinusMoney and
        /// InitializeFormItemValues depend on that position.
        /// </summary>
        private List<ComboBoxItem<MinusMoneyHandingType>> m_MinusMoneyHandingTypeItemList = new List<ComboBoxItem<MinusMoneyHandingType>>
        {
            new ComboBoxItem<MinusMoneyHandingType>(MinusMoneyHandingType.NotChange, String.Format("0:{0}", TermTool.GetEnumFieldText(typeof(MinusMoneyHandingType), MinusMoneyHandingType.NotChange))),
            new ComboBoxItem<MinusMoneyHandingType>(MinusMoneyHandingType.Absolute, String.Format("1:{0}", TermTool.GetEnumFieldText(typeof(MinusMoneyHandingType), MinusMoneyHandingType.Absolute)))
        };
        /// <summary>
        /// Holds only the two fixed fee types. SetComboBoxFeeClass appends one FeeType.FeeClass
        /// item per controller fee class and continues the display numbering from this list's
        /// count.
        /// </summary>
        private List<ComboBoxItem<FeeType>> m_FeeTypeItemList = new List<ComboBoxItem<FeeType>>
        {
            new ComboBoxItem<FeeType>(FeeType.None, String.Format("0:{0}", TermTool.GetEnumFieldText(typeof(FeeType), FeeType.None))),
            new ComboBoxItem<FeeType>(FeeType.FixedFee, String.Format("1:{0}", TermTool.GetEnumFieldText(typeof(FeeType), FeeType.FixedFee)))
        };

        #endregion

        #region Constructor

        public EBJournalSettingDialog(EBJournalSettingController controller)
        {
            InitializeComponent();
            InitializeComboBoxMinusMoney();
            // The hint is built from the code set's LimitLength. With the designer value of 13, it
            // asks for up to 13 half-width characters.
            this.InitializeStatusMessage(this.CodeSetPayerMyNumber, string.Format("半角{0}文字以内で入力してください。", this.CodeSetPayerMyNumber.LimitLength));

            this.m_EBJournalSettingController = controller;
        }

        #endregion

        #region Props
        /// <summary>参照ダイアログを表示する推奨位置の取得</summary>
        /// <remarks>参照コードのコードセットのボタン左横に表示するように制御する</remarks>
        public Point RefDialogLocation
        {
            // Places reference popups next to the payer code set's refer button.
            get { return ClTool.GetPopupLocation(this.CodeSetPayerMyNumber.ReferButton); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// 画面が表示された時に呼ばれます。
        /// </summary>
        /// <param name="e">イベントの引数。</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Called after base.OnShown, so the controller runs once the Shown event has been
            // raised and the form is visible.
            this.m_EBJournalSettingController.Shown();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// フォーム部品へ値をセットする
        /// </summary>
        /// <param name="beEBJournalSetting"></param>
        public void InitializeFormItemValues(BEEBJournalSetting beEBJournalSetting)
        {
            // A null entity means a new record, and every text field then starts empty.
            this.CodeSetPayerMyNumber.CodeText = beEBJournalSetting?.PayerMyNumber ?? string.Empty;
            this.LabeledTextBoxSenderName.Text = beEBJournalSetting?.SenderName ?? string.Empty;
            this.LabeledTextBoxEDIInformation.Text = beEBJournalSetting?.EDIInformation ?? string.Empty;
            this.LabeledTextBoxRem.Text = beEBJournalSetting?.Summary ?? string.Empty;

            // Builds the binding entity for AccCodeSettingSelectMaster. The selected IDs come from
            // the record, and the choice lists come from the controller.
            var accCondition = new ConditionEx();
            accCondition.ConditionData = new ConditionData();
            accCondition.ConditionData.Comp = this.m_EBJournalSettingController.Comp;
            // Each ID uses 0 when there is no record, the same meaning RetrieveFormItemValues
            // writes back for "nothing selected".
            accCondition.Kmk = beEBJournalSetting == null ? 0 : beEBJournalSetting.KmkId;
            // Only accounts with the 資金使用可 expansion flag are offered. A stored KmkId for an
            // account without that flag therefore has no entry in this list.
            accCondition.ConditionData.KmkList.AddRange(this.m_EBJournalSettingController.KmkList.Where(beKmk =>
             beKmk.IsExpansionType(KmkExpansionFlags.資金使用可)));
            accCondition.Hojo = beEBJournalSetting == null ? 0 : beEBJournalSetting.HojoId;
            accCondition.Sho = beEBJournalSetting == null ? 0 : beEBJournalSetting.ShoId;
            accCondition.ConditionData.HojoSimpleList.AddRange(this.m_EBJournalSettingController.HojoSimpleList);
            accCondition.BuCondition.BuId = beEBJournalSetting == null ? 0 : beEBJournalSetting.BuId;
            accCondition.ConditionData.BuList.AddRange(this.m_EBJournalSettingController.BuList);
            // A new record (null, or Id of 0) starts with the area user's InitMgrId. A saved
            // record keeps its own MgrId, even when that value is 0.
            accCondition.MgrCondition.MgrId = (beEBJournalSetting == null || beEBJournalSetting.Id == 0)
                ? this.m_EBJournalSettingController.AreaUser.InitMgrId
                : beEBJournalSetting.MgrId;
            accCondition.ConditionData.MgrList.AddRange(this.m_EBJournalSettingController.MgrList);
            accCondition.ConditionData.KmkAttributeGroupList.AddRange(this.m_EBJournalSettingController.KmkAttributeGroupList);
            this.AccCodeSettingSelectMaster.ClientProcess = this.m_EBJournalSettingController.ClientInfo;
            this.AccCodeSettingSelectMaster.BindingEntity = accCondition;
            this.AccCodeSettingSelectMaster.MessageCaption = this.m_EBJournalSettingController.ClientInfo.Caption;
            // Pushes the binding entity into the control. The lists and IDs must all be set before
            // this call.
            this.AccCodeSettingSelectMaster.BindData(DataBindingDirection.EntityToControl);

            if (beEBJournalSetting == null)
            {
                // New records default to the first item, NotChange.
                this.LabeledComboBoxMinusMoney.SelectedItem = this.m_MinusMoneyHandingTypeItemList[0];
            }
            else
            {
                // Matches by enum value, not by display text.
                this.LabeledComboBoxMinusMoney.SelectedItem = this.m_MinusMoneyHandingTypeItemList.Find(target => target.Value == beEBJournalSetting.MinusMoneyHandingType);
            }
            // Rebuilt on every call so that fee classes added or edited through the controller
            // appear in the list.
            this.SetComboBoxFeeClass(beEBJournalSetting);
            this.LabeledMoneyBox.Money = beEBJournalSetting?.FixedFee ?? 0;
            // Runs after all fields are filled, so the duplicate warning reflects the values just
            // loaded.
            this.RefreshUniqueViolation();
        }

        /// <summary>
        /// Moving focus to the toolbar first means the following Focus call is always a real focus
        /// change, even if the target control already had focus.
        /// </summary>
        private void FocusOut()
        {
            this.ToolBar.Select();
            this.ToolBar.Focus();
        }

        public void FocusFirst()
        {
            this.FocusOut();
            this.CodeSetPayerMyNumber.Select();
            this.CodeSetPayerMyNumber.Focus();
        }

        public void FocusCodeSetSelectMaster()
        {
            this.FocusOut();
            this.AccCodeSettingSelectMaster.Select();
            this.AccCodeSettingSelectMaster.Focus();
        }

        /// <summary>
        /// 手数料区分ボックスへ項目をセットする
        /// </summary>
        /// <param name="beEBJournalSetting"></param>
        private void SetComboBoxFeeClass(BEEBJournalSetting beEBJournalSetting)
        {
            // Clearing first keeps repeated calls from stacking duplicate items. Index 0 (None) is
            // the fallback selection.
            this.LabeledComboBoxFeeClass.Items.Clear();
            this.LabeledComboBoxFeeClass.Items.AddRange(this.m_FeeTypeItemList.ToArray());
            this.LabeledComboBoxFeeClass.SelectedIndex = 0;
            if (beEBJournalSetting != null)
            {
                // FeeType.FeeClass is not in the fixed list, so for such a record Find returns
                // null and None stays selected until the loop below picks the matching class.
                this.LabeledComboBoxFeeClass.SelectedItem = this.m_FeeTypeItemList.Find(target => target.Value == beEBJournalSetting.FeeType) ?? this.LabeledComboBoxFeeClass.SelectedItem;
            }

            // Numbering continues after the fixed items. With two fixed items, the first fee class
            // shows as "2:" plus its name and the next as "3:".
            int count = m_FeeTypeItemList.Count;
            foreach (BEFeeClass beFeeClass in m_EBJournalSettingController.FeeClassList)
            {
                // The Tag carries the fee class entity. RetrieveFormItemValues reads its Id when
                // this item is selected.
                var item = new ComboBoxItem<FeeType>(FeeType.FeeClass, String.Format("{0}:{1}", count++, beFeeClass.Name))
                {
                    Tag = beFeeClass
                };
                this.LabeledComboBoxFeeClass.Items.Add(item);
                // Matches by Id. If no loaded fee class has the stored FeeClassId, the selection
                // stays on None.
                if ((beEBJournalSetting != null) && (beEBJournalSetting.FeeType == FeeType.FeeClass && beFeeClass.Id == beEBJournalSetting.FeeClassId))
                {
                    this.LabeledComboBoxFeeClass.SelectedItem = item;
                }
            }
            // The selection has just changed, so the money box's enabled state is updated to match
            // it.
            AdjustMoneyBoxEnabled();
        }

        /// <summary>
        /// フォーム部品を実態に戻す
        /// </summary>
        /// <param name="beEBJournalSetting"></param>
        public void RetrieveFormItemValues(BEEBJournalSetting beEBJournalSetting)
        {
            // Reads the current selections from the account code control. The entity passed in is
            // overwritten field by field.
            var beKmk = this.AccCodeSettingSelectMaster.SelectedKmk;
            var beHojo = this.AccCodeSettingSelectMaster.SelectedHojoSimple;
            var beSho = this.AccCodeSettingSelectMaster.SelectedShoSimple;
            // A missing department selection is replaced by a new BEBuEx, so reading beBu.Target
            // below needs no separate null check.
            var beBu = this.AccCodeSettingSelectMaster.SelectedBu ?? new TORMETO.Acc.UIParts.Dialogs.BEBuEx();
            var mgr = this.AccCodeSettingSelectMaster.SelectedMgr;
            beEBJournalSetting.PayerMyNumber = this.CodeSetPayerMyNumber.CodeText;
            beEBJournalSetting.SenderName = this.LabeledTextBoxSenderName.Text;
            beEBJournalSetting.EDIInformation = this.LabeledTextBoxEDIInformation.Text;
            beEBJournalSetting.Summary = this.LabeledTextBoxRem.Text;
            // A missing selection stores 0, the same "none" value InitializeFormItemValues reads
            // back.
            if (beKmk != null)
            {
                beEBJournalSetting.KmkId = beKmk.Id;
            }
            else
            {
                beEBJournalSetting.KmkId = 0;
            }
            if (beHojo != null)
            {
                beEBJournalSetting.HojoId = beHojo.Id;
            }
            else
            {
                beEBJournalSetting.HojoId = 0;
            }
            if (beSho != null)
            {
                beEBJournalSetting.ShoId = beSho.Id;
            }
            else
            {
                beEBJournalSetting.ShoId = 0;
            }
            // Department and manager are decided by their Target, not by whether the wrapper
            // object exists.
            if (beBu.Target != null)
            {
                beEBJournalSetting.BuId = beBu.Id;
            }
            else
            {
                beEBJournalSetting.BuId = 0;
            }
            if (mgr.Target != null)
            {
                beEBJournalSetting.MgrId = mgr.Id;
            }
            else
            {
                beEBJournalSetting.MgrId = 0;
            }
            // The cast works because InitializeComboBoxMinusMoney replaced the designer's plain
            // strings with typed items.
            beEBJournalSetting.MinusMoneyHandingType = ((ComboBoxItem<MinusMoneyHandingType>)this.LabeledComboBoxMinusMoney.SelectedItem).Value;

            var feeTypeItem = (ComboBoxItem<FeeType>)this.LabeledComboBoxFeeClass.SelectedItem;
            beEBJournalSetting.FeeType = feeTypeItem.Value;
            // FeeClassId is set only for a fee class item and is reset to 0 otherwise, so a stale
            // class is never kept.
            if (feeTypeItem.Value == FeeType.FeeClass)
            {
                beEBJournalSetting.FeeClassId = ((BEFeeClass)feeTypeItem.Tag).Id;
            }
            else
            {
                beEBJournalSetting.FeeClassId = 0;
            }
            // The fixed fee is stored whatever fee type is chosen, including when the box is
            // disabled.
            beEBJournalSetting.FixedFee = this.LabeledMoneyBox.Money;
        }

        /// <summary>
        /// 画面がロードされる時に呼ばれます。
        /// </summary>
        /// <param name="e">イベントの引数。</param>
        protected override void OnLoad(EventArgs e)
        {
            // The controller loads its data before base.OnLoad raises the Load event.
            this.m_EBJournalSettingController.Load();
            base.OnLoad(e);
            base.SetupMoveNextOnReturn(this.ToolBar);
        }

        /// <summary>
        /// 画面が閉じられる時に呼ばれます。
        /// </summary>
        /// <param name="e">イベントの引数。</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // A false result from the controller cancels the close. base.OnClosing still runs, so
            // Closing subscribers see the cancellation.
            if (!this.m_EBJournalSettingController.Closing())
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 画面が閉じられた時に呼ばれます。
        /// </summary>
        /// <param name="e">イベントの引数。</param>
        protected override void OnClosed(EventArgs e)
        {
            // The controller is told about the close before the base Closed event is raised.
            this.m_EBJournalSettingController.Closed();
            base.OnClosed(e);
        }

        /// <summary>
        /// マイナス金額の扱い方ボックスへ項目をセットする
        /// </summary>
        private void InitializeComboBoxMinusMoney()
        {
            // Removes the plain strings the designer added. Setting SelectedIndex raises
            // SelectedIndexChanged while the controller is still null.
            this.LabeledComboBoxMinusMoney.Items.Clear();
            this.LabeledComboBoxMinusMoney.Items.AddRange(this.m_MinusMoneyHandingTypeItemList.ToArray());
            this.LabeledComboBoxMinusMoney.SelectedIndex = 0;
        }

        /// <summary>
        /// 手数料区分の選択状態に応じて定額料金選択可否を変更する
        /// </summary>
        private void AdjustMoneyBoxEnabled()
        {
            // The fixed fee can be entered only while FixedFee is selected. A null selection or
            // any other type disables the box.
            if (this.LabeledComboBoxFeeClass.SelectedItem == null || ((ComboBoxItem<FeeType>)this.LabeledComboBoxFeeClass.SelectedItem).Value != FeeType.FixedFee)
            {
                this.LabeledMoneyBox.Enabled = false;
                return;
            }
            this.LabeledMoneyBox.Enabled = true;
        }

        /// <summary>
        /// 手数料区分の編集ダイアログを呼び出す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            // The controller opens the fee class editor.
            this.m_EBJournalSettingController.ShowEditFeeClassDialog();
        }

        /// <summary>
        /// 参照ボタンChanged
        /// 入出金仕訳の設定ダイアログを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefButtonEBJournalSetting_Click(object sender, EventArgs e)
        {
            // Raised by the refer button of the payer code set.
            this.m_EBJournalSettingController.ShowRefDialogEBJournalSetting();
        }

        /// <summary>
        /// 入出金仕訳の設定情報がExitした時に呼び出される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JournalSettingInfoTextBox_Leave(object sender, EventArgs e)
        {
            // Raised when focus leaves any of the four identifying fields, so the duplicate
            // warning is re-checked after each of them is edited.
            this.RefreshUniqueViolation();
        }

        /// <summary>
        /// 各種入力コントロールTextChanged
        /// 編集の開始を通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputControl_TextChanged(object sender, EventArgs e)
        {
            // Also wired to AccCodeSettingSelectMaster.CodeChanged and the money box's
            // TextChanged. Any input change marks the record as being edited.
            if (this.m_EBJournalSettingController != null)
            {
                this.m_EBJournalSettingController.BeginEdit();
            }
        }

        /// <summary>
        /// 各種ComboBoxControlSelectedIndexChanged
        /// 編集の開始を通知し、手数料区分の場合は定額料金の選択可否を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_EBJournalSettingController != null)
            {
                this.m_EBJournalSettingController.BeginEdit();
            }
            // Only the fee combo affects the money box. The minus-money combo only marks the
            // record as edited.
            if (sender == this.LabeledComboBoxFeeClass)
            {
                this.AdjustMoneyBoxEnabled();
            }
        }

        /// <summary>
        /// CommandItemが実行された時に呼ばれます。
        /// </summary>
        /// <param name="sender">コマンドアイテムを実行したオブジェクト。</param>
        /// <param name="e">イベントの引数。</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Menu, toolbar and function key entries share these command items, so this is the
            // single point where commands are handled.
            if (e.CommandItem == CommandItemRegist)
            {
                this.OnRegist();
            }
            else if (e.CommandItem == CommandItemErase)
            {
                this.OnErase();
            }
            else if (e.CommandItem == CommandItemClose)
            {
                this.Close();
            }
            else if (e.CommandItem == CommandItemReload)
            {
                this.OnReload();
            }
            else if (e.CommandItem == CommandItemConfirmRegist)
            {
                // Toggles the controller's flag. UpdateCommandUI then shows it through the Checked
                // state of the setting menu item.
                this.m_EBJournalSettingController.IsConfirmRegistSetting = !this.m_EBJournalSettingController.IsConfirmRegistSetting;
            }
        }

        /// <summary>
        /// UI の更新が必要な時に呼ばれます。
        /// </summary>
        /// <param name="sender">コマンドアイテムを実行したオブジェクト。</param>
        /// <param name="e">イベントの引数。</param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            if (e.CommandItem == CommandItemRegist)
            {
                // Register is available only while the controller reports that an edit is in
                // progress.
                e.CommandItem.Enabled = this.m_EBJournalSettingController.IsEditing;
            }
            else if (e.CommandItem == CommandItemErase)
            {
                // Erase is disabled for a record that is still New.
                e.CommandItem.Enabled = this.m_EBJournalSettingController.EBJournalSettingStateType != JournalSettingStateType.New;
            }
            else if (e.CommandItem == CommandItemConfirmRegist)
            {
                e.CommandItem.Checked = this.m_EBJournalSettingController.IsConfirmRegistSetting;
            }
        }

        /// <summary>
        /// 登録の処理です。登録出来れば、trueを返します。
        /// </summary>
        /// <returns>true：登録出来た、false：登録出来ない。</returns>
        private bool OnRegist()
        {
            // If focus is on an account code set, that control is validated first so a code still
            // being typed is checked before saving. A failure stops the save.
            var result = this.ActiveControl as AccCodeSet;
            if (result != null)
            {
                if (!result.Validate() || !result.CheckItem(true))
                {
                    return false;
                }
            }
            // The menu item's Checked state is kept in step with the controller flag by
            // CommandManager_UpdateCommandUI.
            if (this.SettingMenuItemConfirmRegist.Checked)
            {
                if (!this.ShowConfirmSaveMessage())
                {
                    return false;
                }
            }
            // Starts as false and is assigned inside the lambda, so the cast below never sees
            // null.
            bool? preRe = false;
            // Regist runs while the wait cursor is shown.
            FormExtension.WaitCursorScope(this, () => preRe = this.m_EBJournalSettingController.Regist());
            var re = (bool)preRe;
            return re;
        }

        /// <summary>
        /// 削除の処理です。
        /// </summary>
        private void OnErase()
        {
            if (!TormetoMessageBox.ShowQuestion(
                this,
                "この内容を削除してもよろしいですか？",
                this.m_EBJournalSettingController.ClientInfo.Caption,
                false))
            {
                return;
            }
            // Same pattern as OnRegist: the Erase result is captured inside the wait cursor scope.
            bool? preRe = false;
            FormExtension.WaitCursorScope(this, () => preRe = this.m_EBJournalSettingController.Erase());
            var re = (bool)preRe;
            // The dialog closes only when the erase succeeded. On failure it stays open.
            if (!re) return;
            this.Close();
        }

        /// <summary>
        /// 最新の処理です。
        /// </summary>
        private void OnReload()
        {
            // Reload runs under the wait cursor.
            FormExtension.WaitCursorScope(this, () => this.m_EBJournalSettingController.Reload());
        }

        /// <summary>類似データの有無に応じてメッセージの表示制御を行う</summary>
        private void RefreshUniqueViolation()
        {
            // The controller decides whether a saved setting matches the current values, and the
            // warning label is shown or hidden to match.
            this.GuideLabelUniqueViolation.Visible = this.m_EBJournalSettingController.ExistsSameEntity();
        }

        /// <summary>
        /// 登録確認メッセージを表示します。
        /// </summary>
        /// <returns>表示結果。</returns>
        private bool ShowConfirmSaveMessage()
        {
            // A checked "don't show again" option turns off the controller's confirmation flag,
            // whether the answer was yes or no.
            var box = new TormetoMessageBox(this);
            box.Text = "編集中の内容を登録してよろしいですか？";
            box.Caption = this.m_EBJournalSettingController.ClientInfo.Caption;
            box.OptionChecked = false;
            box.OptionMessage = "以後、このメッセージを表示しない。(&A)";
            var retVal = box.ShowQuestion(true);
            if (box.OptionChecked)
            {
                this.m_EBJournalSettingController.IsConfirmRegistSetting = false;
            }
            return retVal;
        }

        /// <summary>
        /// 入力値の妥当性を検査する
        /// </summary>
        /// <returns></returns>
        public bool ValidateFormItemValues()
        {
            // At least one of the four identifying fields must be filled. When all four are empty,
            // a message is shown and focus goes to the payer code.
            if (string.IsNullOrEmpty(this.CodeSetPayerMyNumber.CodeText)
                &&string.IsNullOrEmpty(this.LabeledTextBoxSenderName.Text)
                &&string.IsNullOrEmpty(this.LabeledTextBoxEDIInformation.Text)
                &&string.IsNullOrEmpty(this.LabeledTextBoxRem.Text))
            {
                TormetoMessageBox.ShowExclamation(this, "支払人企業法人コード、振込依頼人名、EDI情報、摘要をすべて未入力にすることはできません。", this.m_EBJournalSettingController.ClientInfo.Caption);
                this.CodeSetPayerMyNumber.Focus();
                return false;
            }
            // Account code errors stop validation and put focus on the item in error.
            if (!this.AccCodeSettingSelectMaster.CheckItem(true))
            {
                this.AccCodeSettingSelectMaster.SetFocusToErrorItem();
                return false;
            }
            return true;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as CommandManager. It is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this method connects the input controls' TextChanged, CodeChanged and
        /// Leave events and the CommandManager's Command and UpdateCommandUI events to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemRegist = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemRegistSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemErase = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemEraseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPasteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemReference = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemConfirmRegist = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyWord = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonRegist = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonRegistSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonReloadSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonErase = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButtonEraseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandHelp = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReload = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandErase = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRegist = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandReference = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandItemRegist = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemErase = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReload = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemReference = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemConfirmRegist = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandItemHelpKeyWord = new TORMETO.Controls.TormetoCommandItem();
            this.ButtonEdit = new TORMETO.Controls.TormetoButton();
            this.PanelEBJournalSetting = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanelEBJournalSetting = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetPayerMyNumber = new TORMETO.Controls.TormetoCodeSet();
            this.LabeledTextBoxSenderName = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxEDIInformation = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxRem = new TORMETO.Controls.TormetoLabeledTextBox();
            this.GuideLabelUniqueViolation = new TORMETO.Controls.TormetoGuideLabel();
            this.LabelDummy = new TORMETO.Controls.TormetoLabel();
            this.AccCodeSettingSelectMaster = new TORMETO.Acc.UIParts.CondSetting.AccCodeSetting();
            this.LabeledComboBoxMinusMoney = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxFeeClass = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledMoneyBox = new TORMETO.Controls.TormetoLabeledMoneyBox();
            this.GuideLabelContribute = new TORMETO.Controls.TormetoGuideLabel();
            this.MenuBar.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.PanelEBJournalSetting.SuspendLayout();
            this.FlowLayoutPanelEBJournalSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuBar
            // 
            this.MenuBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.HelpMenu});
            this.MenuBar.Location = new System.Drawing.Point(0, 0);
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.MenuBar.Size = new System.Drawing.Size(632, 27);
            this.MenuBar.TabIndex = 0;
            this.MenuBar.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemRegist,
            this.FileMenuItemRegistSeparator,
            this.FileMenuItemErase,
            this.FileMenuItemEraseSeparator,
            this.FileMenuItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(88, 23);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileMenuItemRegist
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemRegist, this.CommandItemRegist);
            this.FileMenuItemRegist.Name = "FileMenuItemRegist";
            this.FileMenuItemRegist.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemRegist.Size = new System.Drawing.Size(220, 26);
            this.FileMenuItemRegist.Text = "登録(&S)";
            // 
            // FileMenuItemRegistSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemRegistSeparator, null);
            this.FileMenuItemRegistSeparator.Name = "FileMenuItemRegistSeparator";
            this.FileMenuItemRegistSeparator.Size = new System.Drawing.Size(217, 6);
            // 
            // FileMenuItemErase
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemErase, this.CommandItemErase);
            this.FileMenuItemErase.Name = "FileMenuItemErase";
            this.FileMenuItemErase.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6;
            this.FileMenuItemErase.Size = new System.Drawing.Size(220, 26);
            this.FileMenuItemErase.Text = "削除(&D)";
            // 
            // FileMenuItemEraseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemEraseSeparator, null);
            this.FileMenuItemEraseSeparator.Name = "FileMenuItemEraseSeparator";
            this.FileMenuItemEraseSeparator.Size = new System.Drawing.Size(217, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandItemClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.Size = new System.Drawing.Size(220, 26);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemReload,
            this.EditMenuItemReloadSeparator,
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.EditMenuItemPasteSeparator,
            this.EditMenuItemReference});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(76, 23);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemReload
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReload, this.CommandItemReload);
            this.EditMenuItemReload.Name = "EditMenuItemReload";
            this.EditMenuItemReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.EditMenuItemReload.Size = new System.Drawing.Size(257, 26);
            this.EditMenuItemReload.Text = "最新の情報に更新(&R)";
            // 
            // EditMenuItemReloadSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReloadSeparator, null);
            this.EditMenuItemReloadSeparator.Name = "EditMenuItemReloadSeparator";
            this.EditMenuItemReloadSeparator.Size = new System.Drawing.Size(254, 6);
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandItemCut);
            this.EditMenuItemCut.Enabled = false;
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.EditMenuItemCut.Size = new System.Drawing.Size(257, 26);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandItemCopy);
            this.EditMenuItemCopy.Enabled = false;
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.EditMenuItemCopy.Size = new System.Drawing.Size(257, 26);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandItemPaste);
            this.EditMenuItemPaste.Enabled = false;
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.EditMenuItemPaste.Size = new System.Drawing.Size(257, 26);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // EditMenuItemPasteSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPasteSeparator, null);
            this.EditMenuItemPasteSeparator.Name = "EditMenuItemPasteSeparator";
            this.EditMenuItemPasteSeparator.Size = new System.Drawing.Size(254, 6);
            // 
            // EditMenuItemReference
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReference, this.CommandItemReference);
            this.EditMenuItemReference.Enabled = false;
            this.EditMenuItemReference.Name = "EditMenuItemReference";
            this.EditMenuItemReference.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemReference.Size = new System.Drawing.Size(257, 26);
            this.EditMenuItemReference.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemConfirmRegist});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(77, 23);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemConfirmRegist
            // 
            this.SettingMenuItemConfirmRegist.CheckOnClick = true;
            this.CommandManager.SetCommandItem(this.SettingMenuItemConfirmRegist, this.CommandItemConfirmRegist);
            this.SettingMenuItemConfirmRegist.Name = "SettingMenuItemConfirmRegist";
            this.SettingMenuItemConfirmRegist.Size = new System.Drawing.Size(176, 26);
            this.SettingMenuItemConfirmRegist.Text = "登録確認(&S)";
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemContents,
            this.HelpMenuItemSearch,
            this.HelpMenuItemKeyWord});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(83, 23);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpMenuItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemContents, this.CommandItemHelpContents);
            this.HelpMenuItemContents.Name = "HelpMenuItemContents";
            this.HelpMenuItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemContents.Size = new System.Drawing.Size(188, 26);
            this.HelpMenuItemContents.Text = "目次(&C)...";
            // 
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemSearch, this.CommandItemHelpSearch);
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size(188, 26);
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyWord
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyWord, this.CommandItemHelpKeyWord);
            this.HelpMenuItemKeyWord.Name = "HelpMenuItemKeyWord";
            this.HelpMenuItemKeyWord.Size = new System.Drawing.Size(188, 26);
            this.HelpMenuItemKeyWord.Text = "キーワード(&I)...";
            // 
            // ToolBar
            // 
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButtonClose,
            this.ToolStripButtonCloseSeparator,
            this.ToolStripButtonRegist,
            this.ToolStripButtonRegistSeparator,
            this.ToolStripButtonReload,
            this.ToolStripButtonReloadSeparator,
            this.ToolStripButtonErase,
            this.ToolStripButtonEraseSeparator,
            this.ToolStripButtonHelp});
            this.ToolBar.Location = new System.Drawing.Point(0, 27);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(632, 46);
            this.ToolBar.TabIndex = 1;
            this.ToolBar.Text = "toolStrip1";
            // 
            // ToolStripButtonClose
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonClose, this.CommandItemClose);
            this.ToolStripButtonClose.Image = TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonClose.Name = "ToolStripButtonClose";
            this.ToolStripButtonClose.Size = new System.Drawing.Size(50, 43);
            this.ToolStripButtonClose.Text = "閉じる";
            this.ToolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonCloseSeparator, null);
            this.ToolStripButtonCloseSeparator.Name = "ToolStripButtonCloseSeparator";
            this.ToolStripButtonCloseSeparator.Size = new System.Drawing.Size(6, 46);
            // 
            // ToolStripButtonRegist
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonRegist, this.CommandItemRegist);
            this.ToolStripButtonRegist.Image = TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolStripButtonRegist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonRegist.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonRegist.Name = "ToolStripButtonRegist";
            this.ToolStripButtonRegist.Size = new System.Drawing.Size(43, 43);
            this.ToolStripButtonRegist.Text = "登録";
            this.ToolStripButtonRegist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonRegistSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonRegistSeparator, null);
            this.ToolStripButtonRegistSeparator.Name = "ToolStripButtonRegistSeparator";
            this.ToolStripButtonRegistSeparator.Size = new System.Drawing.Size(6, 46);
            // 
            // ToolStripButtonReload
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReload, this.CommandItemReload);
            this.ToolStripButtonReload.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Edit_最新;
            this.ToolStripButtonReload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonReload.Name = "ToolStripButtonReload";
            this.ToolStripButtonReload.Size = new System.Drawing.Size(43, 43);
            this.ToolStripButtonReload.Text = "最新";
            this.ToolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonReloadSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonReloadSeparator, null);
            this.ToolStripButtonReloadSeparator.Name = "ToolStripButtonReloadSeparator";
            this.ToolStripButtonReloadSeparator.Size = new System.Drawing.Size(6, 46);
            // 
            // ToolStripButtonErase
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonErase, this.CommandItemErase);
            this.ToolStripButtonErase.Image = TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
            this.ToolStripButtonErase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonErase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonErase.Name = "ToolStripButtonErase";
            this.ToolStripButtonErase.Size = new System.Drawing.Size(43, 43);
            this.ToolStripButtonErase.Text = "削除";
            this.ToolStripButtonErase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButtonEraseSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonEraseSeparator, null);
            this.ToolStripButtonEraseSeparator.Name = "ToolStripButtonEraseSeparator";
            this.ToolStripButtonEraseSeparator.Size = new System.Drawing.Size(6, 46);
            // 
            // ToolStripButtonHelp
            // 
            this.CommandManager.SetCommandItem(this.ToolStripButtonHelp, this.CommandItemHelpContents);
            this.ToolStripButtonHelp.Image = TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButtonHelp.Name = "ToolStripButtonHelp";
            this.ToolStripButtonHelp.Size = new System.Drawing.Size(48, 43);
            this.ToolStripButtonHelp.Text = "ヘルプ";
            this.ToolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusBar
            // 
            this.StatusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusBar.Location = new System.Drawing.Point(0, 547);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.StatusBar.Size = new System.Drawing.Size(632, 22);
            this.StatusBar.SizingGrip = false;
            this.StatusBar.TabIndex = 2;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.CommandManager.SetCommandItem(this.StatusLabel, null);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 16);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelp,
            this.FunctionCommandReload,
            this.FunctionCommandErase,
            this.FunctionCommandRegist,
            this.FunctionCommandClose,
            this.FunctionCommandReference});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 517);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(632, 30);
            this.FunctionBar.TabIndex = 3;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelp
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelp, this.CommandItemHelpContents);
            this.FunctionCommandHelp.Tag = null;
            this.FunctionCommandHelp.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandReload
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReload, this.CommandItemReload);
            this.FunctionCommandReload.FunctionKey = TORMETO.Controls.FunctionKey.F5;
            this.FunctionCommandReload.Tag = null;
            this.FunctionCommandReload.Text = "最新";
            // 
            // FunctionCommandErase
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandErase, this.CommandItemErase);
            this.FunctionCommandErase.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandErase.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandErase.Tag = null;
            this.FunctionCommandErase.Text = "削除";
            // 
            // FunctionCommandRegist
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRegist, this.CommandItemRegist);
            this.FunctionCommandRegist.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandRegist.Tag = null;
            this.FunctionCommandRegist.Text = "登録";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandItemClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            this.FunctionCommandClose.ZOrder = ((short)(1));
            // 
            // FunctionCommandReference
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandReference, this.CommandItemReference);
            this.FunctionCommandReference.Enabled = false;
            this.FunctionCommandReference.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandReference.Tag = null;
            this.FunctionCommandReference.Text = "参照";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandItemRegist,
            this.CommandItemErase,
            this.CommandItemClose,
            this.CommandItemReload,
            this.CommandItemCut,
            this.CommandItemCopy,
            this.CommandItemPaste,
            this.CommandItemReference,
            this.CommandItemConfirmRegist,
            this.CommandItemHelpContents,
            this.CommandItemHelpSearch,
            this.CommandItemHelpKeyWord});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandItemCut
            // 
            this.CommandItemCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            this.CommandItemCut.Enabled = false;
            // 
            // CommandItemCopy
            // 
            this.CommandItemCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            this.CommandItemCopy.Enabled = false;
            // 
            // CommandItemPaste
            // 
            this.CommandItemPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            this.CommandItemPaste.Enabled = false;
            // 
            // CommandItemReference
            // 
            this.CommandItemReference.CommandItemType = TORMETO.Controls.CommandItemType.Reference;
            this.CommandItemReference.Enabled = false;
            // 
            // CommandItemHelpContents
            // 
            this.CommandItemHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            // 
            // CommandItemHelpSearch
            // 
            this.CommandItemHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandItemHelpKeyWord
            // 
            this.CommandItemHelpKeyWord.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyWord;
            // 
            // ButtonEdit
            // 
            this.CommandManager.SetCommandItem(this.ButtonEdit, null);
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.ButtonEdit, true);
            this.ButtonEdit.Location = new System.Drawing.Point(423, 295);
            this.ButtonEdit.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.ButtonEdit.MaximumSize = new System.Drawing.Size(96, 25);
            this.ButtonEdit.Name = "ButtonEdit";
            this.ButtonEdit.ShrinkCommonHeight = true;
            this.ButtonEdit.Size = new System.Drawing.Size(96, 23);
            this.ButtonEdit.TabIndex = 7;
            this.ButtonEdit.Text = "編集...";
            this.ButtonEdit.UseVisualStyleBackColor = true;
            this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
            // 
            // PanelEBJournalSetting
            // 
            this.PanelEBJournalSetting.Controls.Add(this.FlowLayoutPanelEBJournalSetting);
            this.PanelEBJournalSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEBJournalSetting.Location = new System.Drawing.Point(0, 73);
            this.PanelEBJournalSetting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PanelEBJournalSetting.Name = "PanelEBJournalSetting";
            this.PanelEBJournalSetting.Padding = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.PanelEBJournalSetting.Size = new System.Drawing.Size(632, 444);
            this.PanelEBJournalSetting.TabIndex = 4;
            // 
            // FlowLayoutPanelEBJournalSetting
            // 
            this.FlowLayoutPanelEBJournalSetting.AutoSize = true;
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.CodeSetPayerMyNumber);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledTextBoxSenderName);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledTextBoxEDIInformation);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledTextBoxRem);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.GuideLabelUniqueViolation);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabelDummy);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.AccCodeSettingSelectMaster);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledComboBoxMinusMoney);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledComboBoxFeeClass);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.ButtonEdit);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.LabeledMoneyBox);
            this.FlowLayoutPanelEBJournalSetting.Controls.Add(this.GuideLabelContribute);
            this.FlowLayoutPanelEBJournalSetting.Location = new System.Drawing.Point(16, 15);
            this.FlowLayoutPanelEBJournalSetting.Name = "FlowLayoutPanelEBJournalSetting";
            this.FlowLayoutPanelEBJournalSetting.Size = new System.Drawing.Size(600, 370);
            this.FlowLayoutPanelEBJournalSetting.TabIndex = 0;
            // 
            // CodeSetPayerMyNumber
            // 
            this.CodeSetPayerMyNumber.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.CodeSetPayerMyNumber.AutoTopMargin = false;
            this.CodeSetPayerMyNumber.ClientProcess = null;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.CodeSetPayerMyNumber, true);
            this.CodeSetPayerMyNumber.GroupBoxVisible = false;
            this.CodeSetPayerMyNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CodeSetPayerMyNumber.LimitLength = 13;
            this.CodeSetPayerMyNumber.Location = new System.Drawing.Point(0, 0);
            this.CodeSetPayerMyNumber.MaxCodeLength = 15;
            this.CodeSetPayerMyNumber.MaxLabelLength = 25;
            this.CodeSetPayerMyNumber.MaxNameLength = 0;
            this.CodeSetPayerMyNumber.Name = "CodeSetPayerMyNumber";
            this.CodeSetPayerMyNumber.Size = new System.Drawing.Size(258, 20);
            this.CodeSetPayerMyNumber.TabIndex = 0;
            this.CodeSetPayerMyNumber.Text = "支払人企業法人コード(&O)";
            this.CodeSetPayerMyNumber.ClickReferButton += new System.EventHandler(this.RefButtonEBJournalSetting_Click);
            this.CodeSetPayerMyNumber.CodeTextChanged += new System.EventHandler(this.InputControl_TextChanged);
            this.CodeSetPayerMyNumber.CodeTextLeave += new System.EventHandler(this.JournalSettingInfoTextBox_Leave);
            // 
            // LabeledTextBoxSenderName
            // 
            this.LabeledTextBoxSenderName.ClientProcess = null;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabeledTextBoxSenderName, true);
            this.LabeledTextBoxSenderName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxSenderName.LabelText = "振込依頼人名(&P)";
            this.LabeledTextBoxSenderName.LimitLength = 48;
            this.LabeledTextBoxSenderName.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxSenderName.MaxLabelLength = 25;
            this.LabeledTextBoxSenderName.MaxTextLength = 52;
            this.LabeledTextBoxSenderName.Name = "LabeledTextBoxSenderName";
            this.LabeledTextBoxSenderName.Size = new System.Drawing.Size(462, 20);
            this.LabeledTextBoxSenderName.TabIndex = 1;
            this.LabeledTextBoxSenderName.TrimEndMode = true;
            this.LabeledTextBoxSenderName.TrimStartMode = true;
            this.LabeledTextBoxSenderName.TextChanged += new System.EventHandler(this.InputControl_TextChanged);
            this.LabeledTextBoxSenderName.Leave += new System.EventHandler(this.JournalSettingInfoTextBox_Leave);
            // 
            // LabeledTextBoxEDIInformation
            // 
            this.LabeledTextBoxEDIInformation.ClientProcess = null;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabeledTextBoxEDIInformation, true);
            this.LabeledTextBoxEDIInformation.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxEDIInformation.LabelText = "EDI情報(&I)";
            this.LabeledTextBoxEDIInformation.LimitLength = 20;
            this.LabeledTextBoxEDIInformation.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxEDIInformation.MaxLabelLength = 25;
            this.LabeledTextBoxEDIInformation.MaxLength = 20;
            this.LabeledTextBoxEDIInformation.MaxTextLength = 22;
            this.LabeledTextBoxEDIInformation.Name = "LabeledTextBoxEDIInformation";
            this.LabeledTextBoxEDIInformation.Size = new System.Drawing.Size(282, 20);
            this.LabeledTextBoxEDIInformation.TabIndex = 2;
            this.LabeledTextBoxEDIInformation.TrimEndMode = true;
            this.LabeledTextBoxEDIInformation.TrimStartMode = true;
            this.LabeledTextBoxEDIInformation.TextChanged += new System.EventHandler(this.InputControl_TextChanged);
            this.LabeledTextBoxEDIInformation.Leave += new System.EventHandler(this.JournalSettingInfoTextBox_Leave);
            // 
            // LabeledTextBoxRem
            // 
            this.LabeledTextBoxRem.ClientProcess = null;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabeledTextBoxRem, true);
            this.LabeledTextBoxRem.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxRem.LabelText = "摘要(&R)";
            this.LabeledTextBoxRem.LimitLength = 50;
            this.LabeledTextBoxRem.Location = new System.Drawing.Point(0, 57);
            this.LabeledTextBoxRem.MaxLabelLength = 25;
            this.LabeledTextBoxRem.MaxLength = 50;
            this.LabeledTextBoxRem.MaxTextLength = 52;
            this.LabeledTextBoxRem.Name = "LabeledTextBoxRem";
            this.LabeledTextBoxRem.Size = new System.Drawing.Size(462, 20);
            this.LabeledTextBoxRem.TabIndex = 3;
            this.LabeledTextBoxRem.TrimEndMode = true;
            this.LabeledTextBoxRem.TrimStartMode = true;
            this.LabeledTextBoxRem.TextChanged += new System.EventHandler(this.InputControl_TextChanged);
            this.LabeledTextBoxRem.Leave += new System.EventHandler(this.JournalSettingInfoTextBox_Leave);
            // 
            // GuideLabelUniqueViolation
            // 
            this.GuideLabelUniqueViolation.AutoSize = true;
            this.GuideLabelUniqueViolation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GuideLabelUniqueViolation.BackColor = System.Drawing.SystemColors.Control;
            this.GuideLabelUniqueViolation.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelUniqueViolation.IconType = TORMETO.Controls.TormetoGuideLabel.Icons.Warning;
            this.GuideLabelUniqueViolation.Location = new System.Drawing.Point(0, 77);
            this.GuideLabelUniqueViolation.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.GuideLabelUniqueViolation.MaxTextLength = 85;
            this.GuideLabelUniqueViolation.Name = "GuideLabelUniqueViolation";
            this.GuideLabelUniqueViolation.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.Always;
            this.GuideLabelUniqueViolation.Size = new System.Drawing.Size(556, 21);
            this.GuideLabelUniqueViolation.TabIndex = 3;
            this.GuideLabelUniqueViolation.Text = "登録済みの設定の支払人企業法人コード、振込依頼人名、EDI情報、摘要と重複しています。";
            this.GuideLabelUniqueViolation.Visible = false;
            // 
            // LabelDummy
            // 
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabelDummy, true);
            this.LabelDummy.Location = new System.Drawing.Point(555, 66);
            this.LabelDummy.MaxTextLength = 1;
            this.LabelDummy.Name = "LabelDummy";
            this.LabelDummy.Size = new System.Drawing.Size(8, 23);
            this.LabelDummy.TabIndex = 4;
            this.LabelDummy.Text = " ";
            // 
            // AccCodeSettingSelectMaster
            // 
            this.AccCodeSettingSelectMaster.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AccCodeSettingSelectMaster.CodeSetFlag = TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Kmk | TORMETO.Acc.UIParts.CondSetting.CodeSetFlags.Mgr;
            this.AccCodeSettingSelectMaster.ControlText = "会計区分／事業／勘定科目／補助科目(&M)";
            this.AccCodeSettingSelectMaster.ControlTextVisible = false;
            this.AccCodeSettingSelectMaster.EnableKmkFilter = true;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.AccCodeSettingSelectMaster, true);
            this.AccCodeSettingSelectMaster.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.AccCodeSettingSelectMaster.IsHojoSimpleMode = true;
            this.AccCodeSettingSelectMaster.KmkCodeSetPattern = TORMETO.Acc.UIParts.CondSetting.KmkCodeSetPattern.KmkHojoShoBu;
            this.AccCodeSettingSelectMaster.KmkMaxLabelTextLength = 25;
            this.AccCodeSettingSelectMaster.LabelAcceleratorVisible = true;
            this.AccCodeSettingSelectMaster.Location = new System.Drawing.Point(0, 113);
            this.AccCodeSettingSelectMaster.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.AccCodeSettingSelectMaster.MgrCodeSetPattern = TORMETO.Acc.UIParts.CondSetting.MgrCodeSetPattern.All;
            this.AccCodeSettingSelectMaster.MgrMaxLabelTextLength = 25;
            this.AccCodeSettingSelectMaster.Name = "AccCodeSettingSelectMaster";
            this.AccCodeSettingSelectMaster.SituationType = TORMETO.Acc.ClCommon.SituationType.None;
            this.AccCodeSettingSelectMaster.Size = new System.Drawing.Size(592, 111);
            this.AccCodeSettingSelectMaster.TabIndex = 4;
            this.AccCodeSettingSelectMaster.TaxFilterMode = false;
            this.AccCodeSettingSelectMaster.CodeChanged += new System.EventHandler<System.EventArgs>(this.InputControl_TextChanged);
            // 
            // LabeledComboBoxMinusMoney
            // 
            this.LabeledComboBoxMinusMoney.ClientProcess = null;
            this.LabeledComboBoxMinusMoney.DropDownWidth = 224;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabeledComboBoxMinusMoney, true);
            this.LabeledComboBoxMinusMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxMinusMoney.Items.AddRange(new object[] {
            "0:そのまま使用する",
            "1:絶対値を使用する"});
            this.LabeledComboBoxMinusMoney.LabelText = "マイナス金額の扱い方(&N)";
            this.LabeledComboBoxMinusMoney.Location = new System.Drawing.Point(0, 248);
            this.LabeledComboBoxMinusMoney.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.LabeledComboBoxMinusMoney.MaxLabelLength = 25;
            this.LabeledComboBoxMinusMoney.MaxTextLength = 28;
            this.LabeledComboBoxMinusMoney.Name = "LabeledComboBoxMinusMoney";
            this.LabeledComboBoxMinusMoney.SelectedIndex = 0;
            this.LabeledComboBoxMinusMoney.SelectedItem = "0:そのまま使用する";
            this.LabeledComboBoxMinusMoney.SelectedText = "";
            this.LabeledComboBoxMinusMoney.SelectedValue = null;
            this.LabeledComboBoxMinusMoney.Size = new System.Drawing.Size(424, 23);
            this.LabeledComboBoxMinusMoney.TabIndex = 5;
            this.LabeledComboBoxMinusMoney.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // LabeledComboBoxFeeClass
            // 
            this.LabeledComboBoxFeeClass.ClientProcess = null;
            this.LabeledComboBoxFeeClass.DropDownWidth = 224;
            this.LabeledComboBoxFeeClass.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxFeeClass.LabelText = "手数料区分(&T)";
            this.LabeledComboBoxFeeClass.Location = new System.Drawing.Point(0, 295);
            this.LabeledComboBoxFeeClass.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.LabeledComboBoxFeeClass.MaxLabelLength = 25;
            this.LabeledComboBoxFeeClass.MaxLength = 25;
            this.LabeledComboBoxFeeClass.MaxTextLength = 28;
            this.LabeledComboBoxFeeClass.Name = "LabeledComboBoxFeeClass";
            this.LabeledComboBoxFeeClass.SelectedIndex = -1;
            this.LabeledComboBoxFeeClass.SelectedItem = null;
            this.LabeledComboBoxFeeClass.SelectedText = "";
            this.LabeledComboBoxFeeClass.SelectedValue = null;
            this.LabeledComboBoxFeeClass.Size = new System.Drawing.Size(424, 23);
            this.LabeledComboBoxFeeClass.TabIndex = 6;
            this.LabeledComboBoxFeeClass.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // LabeledMoneyBox
            // 
            this.LabeledMoneyBox.ClientProcess = null;
            this.LabeledMoneyBox.Digit = 5;
            this.LabeledMoneyBox.Enabled = false;
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.LabeledMoneyBox, true);
            this.LabeledMoneyBox.LabelText = "定額料金(&Q)";
            this.LabeledMoneyBox.Location = new System.Drawing.Point(0, 317);
            this.LabeledMoneyBox.MaxLabelLength = 25;
            this.LabeledMoneyBox.MaxLength = 6;
            this.LabeledMoneyBox.MaxLimit = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.LabeledMoneyBox.MaxTextLength = 28;
            this.LabeledMoneyBox.Name = "LabeledMoneyBox";
            this.LabeledMoneyBox.SelectionStart = 1;
            this.LabeledMoneyBox.Size = new System.Drawing.Size(424, 23);
            this.LabeledMoneyBox.TabIndex = 8;
            this.LabeledMoneyBox.TextChanged += new System.EventHandler(this.InputControl_TextChanged);
            // 
            // GuideLabelContribute
            // 
            this.GuideLabelContribute.BackColor = System.Drawing.Color.FromArgb(243, 247, 251);
            this.FlowLayoutPanelEBJournalSetting.SetFlowBreak(this.GuideLabelContribute, true);
            this.GuideLabelContribute.ForeColor = System.Drawing.Color.Black;
            this.GuideLabelContribute.Location = new System.Drawing.Point(0, 343);
            this.GuideLabelContribute.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.GuideLabelContribute.MaxTextLength = 49;
            this.GuideLabelContribute.Name = "GuideLabelContribute";
            this.GuideLabelContribute.Size = new System.Drawing.Size(420, 23);
            this.GuideLabelContribute.TabIndex = 9;
            this.GuideLabelContribute.Text = "出金データでは手数料仕訳は作成されません。";
            // 
            // EBJournalSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomControl = this.GuideLabelContribute;
            this.ClientSize = new System.Drawing.Size(554, 475);
            this.Controls.Add(this.PanelEBJournalSetting);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MenuBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.MenuBar;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "EBJournalSettingDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "入出金仕訳の設定";
            this.MenuBar.ResumeLayout(false);
            this.MenuBar.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.PanelEBJournalSetting.ResumeLayout(false);
            this.FlowLayoutPanelEBJournalSetting.ResumeLayout(false);
            this.FlowLayoutPanelEBJournalSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created by InitializeComponent. Menu, toolbar and function bar entries are
        /// bound to command items there.
        /// </summary>
        private System.Windows.Forms.MenuStrip MenuBar;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemRegist;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemRegistSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemErase;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemEraseSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReload;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemReloadSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemPasteSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemReference;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemConfirmRegist;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyWord;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonCloseSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonRegist;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonRegistSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonReload;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonReloadSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonErase;
        private System.Windows.Forms.ToolStripSeparator ToolStripButtonEraseSeparator;
        private System.Windows.Forms.ToolStripButton ToolStripButtonHelp;
        /// <summary>
        /// Maps each menu item, toolbar button and function command to a command item. Its Command
        /// and UpdateCommandUI events drive command handling.
        /// </summary>
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandItemRegist;
        private TORMETO.Controls.TormetoCommandItem CommandItemErase;
        private TORMETO.Controls.TormetoCommandItem CommandItemClose;
        private TORMETO.Controls.TormetoCommandItem CommandItemReload;
        private TORMETO.Controls.TormetoCommandItem CommandItemCut;
        private TORMETO.Controls.TormetoCommandItem CommandItemCopy;
        private TORMETO.Controls.TormetoCommandItem CommandItemPaste;
        private TORMETO.Controls.TormetoCommandItem CommandItemReference;
        /// <summary>
        /// Bound to the setting menu item that has CheckOnClick. Its Checked state mirrors the
        /// controller's confirmation flag.
        /// </summary>
        private TORMETO.Controls.TormetoCommandItem CommandItemConfirmRegist;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandItemHelpKeyWord;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelp;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReload;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandErase;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRegist;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private TORMETO.Controls.TormetoPanel PanelEBJournalSetting;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelEBJournalSetting;
        /// <summary>
        /// Starts with plain designer strings, which the constructor replaces with typed items.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxMinusMoney;
        /// <summary>
        /// Filled by SetComboBoxFeeClass with the fixed fee types followed by the controller's fee
        /// classes.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxFeeClass;
        private TORMETO.Controls.TormetoButton ButtonEdit;
        /// <summary>
        /// Allows five digits up to 99999. It starts disabled and is enabled only for FixedFee.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledMoneyBox LabeledMoneyBox;
        private TORMETO.Controls.TormetoGuideLabel GuideLabelContribute;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandReference;
        /// <summary>
        /// Hidden by default. RefreshUniqueViolation shows it when a matching setting already
        /// exists.
        /// </summary>
        private TORMETO.Controls.TormetoGuideLabel GuideLabelUniqueViolation;
        private TORMETO.Controls.TormetoLabel LabelDummy;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxEDIInformation;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxRem;
        /// <summary>
        /// Offers account, sub-account and department selections plus a manager selection. Values
        /// are bound through ConditionEx.
        /// </summary>
        private TORMETO.Acc.UIParts.CondSetting.AccCodeSetting AccCodeSettingSelectMaster;
        /// <summary>
        /// Accepts numeric text with a LimitLength of 13. The constructor's status hint is built
        /// from that value.
        /// </summary>
        private TORMETO.Controls.TormetoCodeSet CodeSetPayerMyNumber;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxSenderName;

        #endregion
    }
}
