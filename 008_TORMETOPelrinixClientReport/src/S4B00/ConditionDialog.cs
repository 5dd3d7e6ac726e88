/*
 * Drives a report condition-entry dialog. InitializeFormItemValues copies the condition selected
 * by ReportController.TitleNo into the controls, and RetrieveFormItemValues copies them back
 * before the output-item dialog opens. The BumonGroup code box takes the most care. The validating
 * handler, the refer-button handler and ClickOkButton all resolve codes through
 * ReportController.GetBumonGroup. On success, the id and code go into CurrentCondition, and the
 * code and name go into m_BumonGroupCode and m_BumonGroupMei, which later restores read back.
 * CheckErr runs the output-target check, the base checks and CheckKomoku in that order and stops
 * at the first failure, while output-digit settings edited against the first condition are copied
 * to every condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// 条件入力ダイアログクラスです。
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Typed view of the base class's controller, used by the members below for SysInfo, the
        /// condition collection and CurrentCondition.
        /// </summary>
        private ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }
        /// <summary>
        /// Last BumonGroup code accepted from a lookup, set in InitializeFormItemValues and
        /// ValidateCodeSetBumonGroup. It is written back into the box when an empty entry or a
        /// re-picked group must be undone.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode. Both are set together in every place that sets them,
        /// so a restore shows a matching code and name.
        /// </summary>
        private string m_BumonGroupMei = "";


        #region "コンストラクタ"
        /// <summary>
        /// 処理条件ダイアログの新しいインスタンスを生成します。
        /// </summary>
        public ConditionDialog(ReportController controller)
            :
            base(controller)
        {
            InitializeComponent();
            // Lets the inner flow panel size itself to its contents at run time, replacing the
            // AutoSize false that the designer sets.
            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }
        #endregion

        #region "メソッド"
        /// <summary>
        /// 初期化処理を行う。
        /// </summary>
        public void Initialize(IEnumerable<BETAX> taxs)
        {
            // Fills the tax and JigyosyaKubun combos of the base output-range control. The taxes
            // come from the caller and SysInfo comes from the controller.
            this.BaseMultiOutputRange.InitializeTaxComboBox(taxs, ReportController.SysInfo);
            this.BaseMultiOutputRange.InitializeJigyosyaKubunComboBox();
        }

        /// <summary>
        /// True only while a BumonGroup check was triggered by focus loss. It decides whether a
        /// failed check shows a message and cancels the event, and it is passed on to
        /// GetBumonGroup. Every exit of the validating handler sets it back to false.
        /// </summary>
        public bool IsValidate { get; set; }
        #endregion

        #region "イベント"
        /// <summary>
        /// ロード時に呼び出されます。
        /// </summary>
        private void ConditionDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// タイトル名ボタンをクリックした時に呼び出されます。
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Hands the title list to the base class's title-button handling.
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目ボタンをクリックした時に呼び出されます。
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Goes through the override below, which finalises the date range and runs the base
            // checks before the output-item dialog opens.
            ClickOutputItemButton();
        }

        /// <summary>
        /// PelrinixLabeledListBoxのSelectedIndexChangedイベント処理
        /// </summary>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lets the base class react to a new selection in the title list.
            SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }
        private void MultiRadioButtonKamoku_SelectedValueChanged(object sender, EventArgs e)
        {
            //科目が仕入以外の場合は内製を選択不可にする
            if (this.MultiRadioButtonKamoku.SelectedIndex == 1)
            {
                // Index 1 is the second designer item of MultiRadioButtonKamoku. Check item 4 is
                // the one read back as IsNaisei in RetrieveFormItemValues, and selecting index 0
                // or 2 re-enables it.
                this.MultiCheckBoxOutputTarget.SetEnabled(4, false);
            }
            else
            {
                this.MultiCheckBoxOutputTarget.SetEnabled(4, true);
            }
        }
        /// <summary>
        /// PelrinixMultiOutputRangeのFocusEnterイベント処理
        /// </summary>
        /// <param name="sender"><see cref="object"/> オブジェクト</param>
        /// <param name="e"><see cref="T:TORMETO.Pelrinix.UIParts.GuideEventArgs"/> イベントデータ</param>
        private void PelrinixMultiOutputRange_FocusEnter(object sender, GuideEventArgs e)
        {
            // Puts the guide text carried by the output-range control's event into the status bar.
            this.StatusMessage = e.GetGuideMessage;
        }
        private void MultiRadioButtonTMS_EnterItem(object sender, TORMETO.Controls.MultiRadioItemEventArgs e)
        {
            // The designer wires this handler to MultiRadioButtonSiire's EnterItem, so this hint
            // appears for that radio group.
            this.StatusMessage = "仕入先別集計の場合、集計単位を指定";
        }
        private void MultiRadioButtonFlId_EnterItem(object sender, TORMETO.Controls.MultiRadioItemEventArgs e)
        {
            // The designer wires this handler to MultiRadioButtonKamoku's EnterItem.
            this.StatusMessage = "出力する科目を指定、両方なら仕入と仕入以外を連続出力";
        }
        private void MultiCheckBoxOutputTarget_EnterItem(object sender, TORMETO.Controls.MultiCheckItemEventArgs e)
        {
            this.StatusMessage = "チェックした伝区伝票を出力";
        }
        /// <summary>
        /// ValidatingCodeSetBumonGroup
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            //参照ダイアログを表示
            PelrinixRefController sController = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);
            // Opens the BumonGroup reference dialog, anchored to the code box and seeded with its
            // current code text.
            PelrinixRefResult<BESakuinBmg> result = sController.ShowBumonGroupDialog(this.CodeSetBumonGroup,
                                                                                this.CodeSetBumonGroup.ReferButton,
                                                                                this.CodeSetBumonGroup.CodeText);

            // A cancelled dialog, or one that returns no target, falls to the else branch and
            // cancels the event.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // Picking the group that is already accepted only restores the box, so no lookup
                // is made.
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                // A different group goes through the same lookup as typed input. On success that
                // method stores the id, code and name. On failure it puts
                // CurrentCondition.BumonGroup back into the box, and the event is cancelled here.
                if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }
        private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
        {
            // Keeps the calc combo's enabled state in step with whether the code box holds any
            // text.
            this.SetBumonGroupCalcEnabled();
        }
        /// <summary>
        /// ValidatingCodeSetBumonGroup
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            // TrimEnd with a null array strips trailing white-space characters, so a code typed
            // with trailing blanks compares equal to the stored code.
            string sNewValue = this.CodeSetBumonGroup.CodeText.TrimEnd((Char[])null);

            // Only a focus-loss trigger counts as a full validation, where errors show messages
            // and cancel the event. Other triggers only correct the box without messages.
            if (e.Trigger == TORMETO.Controls.ValidatingTrigger.LostFocus)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            //部門グループ必須チェック
            if ((int)PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BUMON_GROUP ||
                (int)PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BUMON_GROUP ||
                (int)PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BUMON_GROUP)
            {
                // Applies only when one of the three classification selections equals
                // KomokuID.BUMON_GROUP. In that case an empty code is refused.
                if (string.IsNullOrEmpty(sNewValue))
                {
                    if (IsValidate)
                    {
                        // On focus loss the user is told and the event is cancelled. On other
                        // triggers the box is simply refilled below.
                        TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }

                    // The box goes back to the last accepted code and name, so this field cannot
                    // be left empty. If nothing was accepted yet, both are empty strings set by
                    // InitializeFormItemValues.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.SetBumonGroupCalcEnabled();
                    this.IsValidate = false;
                    return;
                }
            }

            // No lookup is made when the trimmed text already equals CurrentCondition.BumonGroup.
            // For example, if 001 is accepted and the user retypes 001 with a trailing blank, only
            // the remembered name is put back.
            if (this.ReportController.CurrentCondition.BumonGroup == sNewValue)
            {
                //セット済なら名称を戻す
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.SetBumonGroupCalcEnabled();
                this.IsValidate = false;
                return;
            }

            //チェックを通過できればConditionへセット
            if (!this.ValidateCodeSetBumonGroup(sNewValue) && this.IsValidate)
            {
                e.Cancel = true;
            }
            this.SetBumonGroupCalcEnabled();
            this.IsValidate = false;
        }
        #endregion

        #region "メソッド"
        /// <summary>
        /// タイトル入力ダイアログを表示し、OKボタンをクリックされていれば編集したタイトル名の保持と
        /// PelrinixLabeledListBoxの表示を行います。
        /// </summary>
        private void ShowTitleNameDialog()
        {
            //選択中の条件名を取得
            String titleName = this.PelrinixLabeledListBox.ListBoxItems[(int)this.ReportController.TitleNo].ToString();
            //条件入力ダイアログ(PelrinixTitleNameDialog)のインスタンス生成
            PelrinixTitleNameDialog titleInputDialog = new PelrinixTitleNameDialog(titleName);
            //条件入力ダイアログ(PelrinixTitleNameDialog)を表示
            titleInputDialog.ShowDialog(this);
            //ダイアログで取得したタイトルが変更されていた場合の処理
            if (titleName != titleInputDialog.TitleText)
            {
                //新しいボタンのタイトルを取得
                titleName = titleInputDialog.TitleText;
                //ボタンのテキストを新しいタイトルに変更
                this.PelrinixLabeledListBox.ListBoxItems[(int)this.ReportController.TitleNo] = titleName;
                // The new title is written into both the visible list and the condition at TitleNo
                // so the two stay in step. When TitleText equals the original, neither is written.
                this.ReportController.ConditionCollection[(int)this.ReportController.TitleNo].Title = titleName;
            }
            // Disposed explicitly because ShowDialog does not dispose a modal form when it closes.
            titleInputDialog.Dispose();
        }
        /// <summary>
        /// 、FormItem(画面情報)を編集して、ConditionItemに変換します。
        /// </summary>
        private void ShowItemSelecetDialog()
        {
            // Copies screen values into the condition first so the output-item dialog works on
            // them. Unlike ClickOutputItemButton, this F7 path runs no base checks before opening.
            RetrieveFormItemValues();
            this.ReportController.ShowItemSelectDialog(this);
        }
        #endregion

        #region "メソッド(オーバーライド)"
        /// <summary>
        /// キー押下を処理します。
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F6 and F7 are always consumed by returning true, so the base handler never sees
            // them.
            if (keyData == Keys.F6)
            {
                ShowTitleNameDialog();
                return true;
            }
            else if (keyData == Keys.F7)
            {
                ShowItemSelecetDialog();
                return true;
            }
            else if (keyData == Keys.F5)
            {
                // F5 is consumed only when CheckErr fails, which stops it from reaching the base
                // class. A passing F5 and every other key go on to the base handler.
                if (!CheckErr()) return true;
            }

            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// 出力区分が変わった時に呼び出されます。
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            // Adds nothing beyond the base behaviour.
            base.OnOutputCategoryChanged();
        }

        /// <summary>
        /// インスタンス作成時に呼び出されます。
        /// </summary>
        protected override void OnCreateControl()
        {
            //画面の初期化
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            // The length limit set just above follows SysInfo.BumonKeta instead of the designer's
            // 6. The IME mode comes from the controller's per-item settings.
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // Clearing first leaves exactly two entries. Index 0 is read as IsDenkuGoto true and
            // index 1 as false.
            this.ComboBoxDenku.Items.Clear();
            this.ComboBoxDenku.Items.Add("伝区毎");
            this.ComboBoxDenku.Items.Add("伝区計");

            // Each classification slot gets its own list of allowed IDs from the controller. Their
            // selections are what the BumonGroup required checks compare with
            // KomokuID.BUMON_GROUP.
            this.PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);
            

            this.PelrinixBunruiItems.ProgramID = ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = ReportController.Caption;
            MultiCheckBoxOutputTarget.ProgramName = ReportController.Caption;

            //タイトルリストの初期化
            this.TitleNameSet(this.PelrinixLabeledListBox);
            // Base creation is called after the combo items and classification lists above are in
            // place.
            base.OnCreateControl();
        }

        /// <summary>
        /// 表示時に呼び出されます。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Adds nothing beyond the base behaviour.
            base.OnLoad(e);
        }

        /// <summary>
        /// フォームのアイテム初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values come first. The lines below then load the condition at TitleNo and the
            // BumonGroup state from CurrentCondition.
            base.InitializeFormItemValues();

            //RangeDateの初期化
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // Dates are kept as integers on the condition and handed to the range control as they
            // are.
            this.RangeDate.FromIntDate = this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateTo;

            // Starts with no focus-loss validation in progress.
            IsValidate = false;

            // Looks up the saved group by id alone, passing an empty code and false. If the group
            // no longer resolves, the id, the code, the box and both remembered fields are
            // cleared, so later restores give an empty box.
            BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bmg == null)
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
                // A found group refreshes the code, name and id from the lookup result rather than
                // from the stored code string.
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
            }

            // BumonGroupCalc's numeric value is used as the combo index, 0 or 1 for the two
            // designer items. The combo is then enabled only if a code is present.
            this.LabeledComboBoxBumonGroup.SelectedIndex = (int)(this.ReportController.CurrentCondition.BumonGroupCalc);
            SetBumonGroupCalcEnabled();

            // IsDenkuGoto true selects entry 0 and false selects entry 1, matching the read in
            // RetrieveFormItemValues.
            this.ComboBoxDenku.SelectedIndex = ReportController.ConditionCollection[(int)ReportController.TitleNo].IsDenkuGoto ?
                0 : 1;
            // InShireFlg and KmkFlg are cast straight to radio indexes. Their numeric values
            // therefore line up with the designer item order, which has two items for the first
            // and three for the second.
            this.MultiRadioButtonSiire.SelectedIndex = (int)ReportController.ConditionCollection[(int)ReportController.TitleNo].InShireFlg;
            this.MultiRadioButtonKamoku.SelectedIndex = (int)ReportController.ConditionCollection[(int)ReportController.TitleNo].KmkFlg;

            // Key1 to Key3 feed the three classification selectors and are read back from the same
            // selectors on retrieve.
            this.PelrinixBunruiItems.SelectIDGoto = ReportController.ConditionCollection[(int)ReportController.TitleNo].Key1;
            this.PelrinixBunruiItems.SelectIDBetu = ReportController.ConditionCollection[(int)ReportController.TitleNo].Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = ReportController.ConditionCollection[(int)ReportController.TitleNo].Key3;

            // Check positions 0 to 5 follow the designer item order and map to IsKakeGai,
            // IsGenkin, IsCard, IsOther, IsNaisei and IsKeiyaku. RetrieveFormItemValues uses the
            // same mapping, so reordering the designer items means changing both methods.
            this.MultiCheckBoxOutputTarget.SetSelected(0, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsKakeGai);
            this.MultiCheckBoxOutputTarget.SetSelected(1, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsGenkin);
            this.MultiCheckBoxOutputTarget.SetSelected(2, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsCard);
            this.MultiCheckBoxOutputTarget.SetSelected(3, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsOther);
            this.MultiCheckBoxOutputTarget.SetSelected(4, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsNaisei);
            this.MultiCheckBoxOutputTarget.SetSelected(5, ReportController.ConditionCollection[(int)ReportController.TitleNo].IsKeiyaku);
        }
        /// <summary>
        /// FormItem(画面情報)を編集して、ConditionItemに変換します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Mirror of InitializeFormItemValues, writing into the condition at TitleNo except
            // BumonGroupCalc, which goes to CurrentCondition. The BumonGroup code is not read here
            // because the validating and refer handlers store it on acceptance.
            base.RetrieveFormItemValues();

            //日付を変換
            ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateFrom = this.RangeDate.FromIntDate;
            ReportController.ConditionCollection[(int)ReportController.TitleNo].CalcDateTo = this.RangeDate.ToIntDate;

            // The combo index is cast directly, so index 0 and 1 become the enum values 0 and 1.
            ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)this.LabeledComboBoxBumonGroup.SelectedIndex;

            // Entry 0 stores IsDenkuGoto as true, and any other index stores false.
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsDenkuGoto = ComboBoxDenku.SelectedIndex == 0;
            ReportController.ConditionCollection[(int)ReportController.TitleNo].InShireFlg = (InShireFlg)this.MultiRadioButtonSiire.SelectedIndex;
            ReportController.ConditionCollection[(int)ReportController.TitleNo].KmkFlg = (KmkFlg)this.MultiRadioButtonKamoku.SelectedIndex;

            ReportController.ConditionCollection[(int)ReportController.TitleNo].Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.ConditionCollection[(int)ReportController.TitleNo].Key2 = PelrinixBunruiItems.SelectIDBetu;
            ReportController.ConditionCollection[(int)ReportController.TitleNo].Key3 = PelrinixBunruiItems.SelectIDBunrui3;

            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsKakeGai = this.MultiCheckBoxOutputTarget.GetSelected(0);
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsGenkin = this.MultiCheckBoxOutputTarget.GetSelected(1);
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsCard = this.MultiCheckBoxOutputTarget.GetSelected(2);
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsOther = this.MultiCheckBoxOutputTarget.GetSelected(3);
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsNaisei = this.MultiCheckBoxOutputTarget.GetSelected(4);
            ReportController.ConditionCollection[(int)ReportController.TitleNo].IsKeiyaku = this.MultiCheckBoxOutputTarget.GetSelected(5);
        }
        /// <summary>
        /// フォームアイテムのエラーチェックを行います。
        /// エラーがある場合はエラーメッセージを表示して、
        /// エラーのあるフォームアイテムにフォーカスを移動して、</br>
        /// falseを返します。
        /// </summary>
        /// <returns>エラーがない場合はtrueを返します。</returns>
        protected override bool CheckErr()
        {
            // Finishes any date entry in progress and calls Exchange on the range before any check
            // below runs.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            //出力対象は別で行う
            if (!MultiCheckBoxOutputTarget.ErrCheckItem(true, "出力対象の指定が正しくありません。"))
            {
                return false;
            }

            // Order matters here: the output-target check runs before the base checks and
            // CheckKomoku runs last. Each failure returns false at once, so only the first failing
            // check reports.
            if (!base.CheckErr())
            {
                return false;
            }

            // CheckKomoku shows its own message when it fails.
            if (!CheckKomoku())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 出力項目ボタンをクリックした時に呼び出されます。
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // Uses the same date finalisation as CheckErr, but only the base checks follow. The
            // output-target check and CheckKomoku are not run before output items open.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            if (!base.CheckErr())
            {
                return;
            }
            //出力項目ダイアログを表示
            RetrieveFormItemValues();
            // Screen values are copied into the condition just above so the dialog sees what is
            // currently on screen.
            ReportController.ShowItemSelectDialog(this);
        }
        /// <summary>
        /// フォーカスを出力アイテムにセットした時に呼び出されます。
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base sets a message first, and for the title list, the date range and the
            // BumonGroup box it is then replaced with an empty string. The designer wires this
            // handler to Enter of the input controls and to RangeDate's EnterFrom and EnterTo.
            base.SetStatusMessage(sender, e);

            if (sender.Equals(PelrinixLabeledListBox))
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(RangeDate))
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(CodeSetBumonGroup))
            {
                this.StatusMessage = "";
            }
        }

        /// <summary>
        /// OKボタンをクリックします。
        /// </summary>
        protected override void ClickOkButton()
        {

            //部門グループ必須チェック
            if ((int)PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BUMON_GROUP ||
                (int)PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BUMON_GROUP ||
                (int)PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BUMON_GROUP)
            {
                // Same required rule as the validating handler, but it always shows the message
                // here. It then moves focus to the box, sets CheckValue false and returns before
                // base.ClickOkButton.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            // A non-empty code is re-checked using the id stored by the last accepted code, not
            // the text in the box, with true as the third argument. If nothing resolves, focus
            // returns to the box and the method stops before the base call.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                BEBMG bmg = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                else
                {
                    // Only the id is refreshed, and the code and name in the box stay as shown.
                    this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                }
            }

            // Reached only when both BumonGroup checks above pass.
            base.ClickOkButton();
        }
        /// <summary>
        /// 参照ボタンクリック時に呼び出されます
        /// </summary>
        /// <param name="pelrinixRefDialog">核参照コントローラ</param>
        /// <param name="e">参照イベント引数</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Routes the output-range refer button by the item's KomokuID to a matching reference
            // dialog. Each dialog is anchored to BaseMultiOutputRange and seeded with
            // e.InitializeCode, and any other ID goes to the base handler.
            switch (e.KomokuID)
            {
                case KomokuID.SYOHIN:
                    // The SYOHIN lookup uses SakuinSystemType.TMS and the KYOTSU master type.
                    PelrinixRefResult<BESakuinSms> smsResult = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange,
                                                                    e.ReferButton,
                                                                    SakuinSystemType.TMS,
                                                                    SakuinMasterTypeSms.KYOTSU,
                                                                    OnOffType.Off,
                                                                    "",
                                                                    e.InitializeCode);
                    // The dialog result is passed back on e in each case. A code is written into
                    // the clicked control only when a target came back.
                    e.DialogResult = smsResult.DialogStatus;
                    if (smsResult.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, smsResult.Target.SyohinCode);
                    }
                    break;
                case KomokuID.SHIIRESAKI:
                    PelrinixRefResult<BESakuinRms> rmsResult = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange,
                                                                e.ReferButton,
                                                                SakuinMasterTypeRms.KYOTSU, 0,
                                                                OnOffType.Off,
                                                                e.InitializeCode,
                                                                BumonOutputType.All);
                    e.DialogResult = rmsResult.DialogStatus;
                    if (rmsResult.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, rmsResult.Target.ShiresakiCode);
                    }
                    break;
                // Both SYOHIN_KUBUN items share one dialog and take the code from emsb_kbn. The
                // TORIHIKISAKI_KUBUN pair below does the same with emst_kbn.
                case KomokuID.SYOHIN_KUBUN_1:
                case KomokuID.SYOHIN_KUBUN_2:
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,
                                                          e.ReferButton,
                                                          e.InitializeCode,
                                                          BumonOutputType.All);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, emsbResult.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.TORIHIKISAKI_KUBUN_1:
                case KomokuID.TORIHIKISAKI_KUBUN_2:
                    PelrinixRefResult<BEEMST> emstResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,
                                              e.ReferButton,
                                              e.InitializeCode,
                                              BumonOutputType.All);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, emstResult.Target.emst_kbn);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// 科目－出力桁数設定ボタンをクリックします。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog edits a controller built from the first condition only. First
            // throws InvalidOperationException if the collection is empty.
            var firstCondition = ReportController.ConditionCollection.First();

            var sController = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);

            using (var sDialog = new PelrinixOutputDigitsDialog(sController))
            {
                // Anything but OK leaves every condition unchanged, and the using block disposes
                // the dialog on both paths.
                if (sDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // After OK, the edited display and width digits are copied onto every condition in the
            // collection, so all titles share the same digit settings.
            ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.TorihikisakiDisplayDigits = sController.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = sController.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = sController.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = sController.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = sController.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = sController.Condition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = sController.Condition.BumonDisplayDigits;
                condition.BumonWidthDigits = sController.Condition.BumonWidthDigits;
                condition.TantosyaDisplayDigits = sController.Condition.TantosyaDisplayDigits;
                condition.TantosyaWidthDigits = sController.Condition.TantosyaWidthDigits;
                condition.TorihikisakiKubunDisplayDigits = sController.Condition.TorihikisakiKubunDisplayDigits;
                condition.TorihikisakiKubunWidthDigits = sController.Condition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunDisplayDigits = sController.Condition.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = sController.Condition.SyohinKubunWidthDigits;
                condition.TekiyoDisplayDigits = sController.Condition.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = sController.Condition.TekiyoWidthDigits;
                condition.Key3KikakuKatabanDisplayDigits = sController.Condition.Key3KikakuKatabanDisplayDigits;
                condition.Key3KikakuKatabanWidthDigits = sController.Condition.Key3KikakuKatabanWidthDigits;
                condition.ProjectDisplayDigits = sController.Condition.ProjectDisplayDigits;
                condition.ProjectWidthDigits = sController.Condition.ProjectWidthDigits;

                // SonotaWidthDigits is copied as well, and it has no display-digit partner in this
                // list.
                condition.SonotaWidthDigits = sController.Condition.SonotaWidthDigits;
            });
        }

        private void SetBumonGroupCalcEnabled()
        {
            // Null or empty code text disables the calc combo, while any other text enables it,
            // even before that text is validated.
            if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                this.LabeledComboBoxBumonGroup.Enabled = false;
            }
            else
            {
                this.LabeledComboBoxBumonGroup.Enabled = true;
            }
        }
        /// <summary>
        /// ValidatingCodeSetBumonGroup
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up the group by code with id 0. IsValidate is forwarded as the third argument,
            // so the call carries whether this is a focus-loss check.
            BEBMG bmg = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);
            if (bmg == null)
            {
                // On failure, the box is reset to the code held in CurrentCondition when that code
                // is not null. The name box and the remembered fields are left as they were.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            else
            {
                // On success, the condition, the box and the remembered code and name all take the
                // lookup's values. A later empty entry or re-pick then restores this group.
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.m_BumonGroupCode = bmg.bmg_code;
                this.m_BumonGroupMei = bmg.bmg_name;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;
            }
            return true;
        }

        private bool CheckKomoku()
        {
            BES4B00Condition condition = new BES4B00Condition();
            // The checks below read a Clone of CurrentCondition, with Key1 to Key3 taken from the
            // selectors.
            condition = this.ReportController.CurrentCondition.Clone();
            bool ret = false;

            condition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            condition.Key2 = PelrinixBunruiItems.SelectIDBetu;
            condition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;

            // InjiTypeSyohin decides which output items count. When it is true, the Su items and
            // IsHeikinTanka qualify, and when it is false, IsZatsuShire, IsJunShire and IsSyozapi
            // do instead. IsShire, IsHenpin, IsTeiseiNebiki, IsTorihikiGokei and IsSyohizei count
            // either way.
            bool isTekiyo = condition.InjiTypeSyohin; //挿入位置が商品なら摘要

            // Returns true at the first qualifying item. For example, with InjiTypeSyohin false
            // and only IsZatsuShire set, the three Su tests fail and the IsZatsuShire test returns
            // true.
            if (isTekiyo && condition.IsNyukaSu)
            {
                return true;
            }
            if (isTekiyo && condition.IsHenpinSu)
            {
                return true;
            }
            if (isTekiyo && condition.IsJunShireSu)
            {
                return true;
            }
            if (condition.IsShire)
            {
                return true;
            }
            if (condition.IsHenpin)
            {
                return true;
            }
            if (condition.IsTeiseiNebiki)
            {
                return true;
            }
            if (!isTekiyo && condition.IsZatsuShire)
            {
                return true;
            }
            if (!isTekiyo && condition.IsJunShire)
            {
                return true;
            }
            if (!isTekiyo && condition.IsSyozapi)
            {
                return true;
            }
            if (condition.IsTorihikiGokei)
            {
                return true;
            }
            if (condition.IsSyohizei)
            {
                return true;
            }
            if (isTekiyo && condition.IsHeikinTanka)
            {
                return true;
            }
            // The six Komoku items count only when their matching SysInfo total switch is On. An
            // item selected while its switch is Off does not satisfy the check.
            if (condition.SysInfo.SyohinKomoku1Gokei == OnOffType.On && condition.IsSyohinKomoku1)
            {
                return true;
            }
            if (condition.SysInfo.SyohinKomoku2Gokei == OnOffType.On && condition.IsSyohinKomoku2)
            {
                return true;
            }
            if (condition.SysInfo.SyohinKomoku3Gokei == OnOffType.On && condition.IsSyohinKomoku3)
            {
                return true;
            }
            if (condition.SysInfo.ShireKomoku1Gokei == OnOffType.On && condition.IsShireKomoku1)
            {
                return true;
            }
            if (condition.SysInfo.ShireKomoku2Gokei == OnOffType.On && condition.IsShireKomoku2)
            {
                return true;
            }
            if (condition.SysInfo.ShireKomoku3Gokei == OnOffType.On && condition.IsShireKomoku3)
            {
                return true;
            }

            // ret stays false on this path, so reaching here always shows the exclamation and
            // returns false. The message box is titled with ReportController.Title, while the
            // other messages here use Caption.
            if (!ret)
            {
                // 出力項目の指定が正しくありません
                TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", ReportController.Title);
            }

            return ret;
        }
        #endregion
    }
}
