/*
 * Edits the report's output conditions held by ReportController. OnCreateControl sizes the bumon
 * group field and fills the classification lists, and InitializeFormItemValues copies
 * CurrentCondition into the controls. RetrieveFormItemValues writes the controls back into
 * CurrentCondition. The bumon group field is checked in three places: its validating handler, its
 * reference button and ClickOkButton. m_BumonGroupCode and m_BumonGroupMei hold the last accepted
 * code and name, so the field can be restored when input is empty, unchanged or rejected. The
 * output digits button applies one dialog result to every condition in ConditionCollection.
 */
#pragma warning disable IDE1006
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    //*****************************************************************
    //
    // 出力条件ダイアログクラスです。
    //
    //*****************************************************************
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {

        #region プロパティ

        #region ReportController

        //*************************************************************
        //
        // コントローラクラスへの参照を取得します。
        // 
        //*************************************************************
        protected new ReportController ReportController
        {
            // An explicit cast, so it throws InvalidCastException if the base holds a controller
            // of another type.
            get { return (ReportController)base.ReportController; }
        }
        #endregion
        #endregion

        #region IsValidate
        //*************************************************************
        //
        // IsValidateプロパティ
        //
        //*************************************************************
        public bool IsValidate { get; set; } = false;
        #endregion

        /// <summary>
        ///  変更前の部門グループコード
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// 変更前の部門グループ名称
        /// </summary>
        private string m_BumonGroupMei = "";

        #region コンストラクタ

        //*************************************************************
        //
        // ・処理概要  コンストラクタです
        // ・備考      なし
        //
        //*************************************************************
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Creates every control and wires the Enter, CheckedChanged, ClickReferButton2 and
            // CodeTextValidating2 handlers, so it must run before any field below is touched.
            InitializeComponent();
        }

        #endregion

        #region OnCreateControl時

        protected override void OnCreateControl()
        {
            // Replaces the designer's LimitLength of 6 with SysInfo.BumonKeta at runtime, and
            // takes the IME mode from the controller's item settings.
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // The lists, program ID and caption are all set before base.OnCreateControl runs.
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;
            base.OnCreateControl();
        }
        #endregion

        #region 画面初期化操作 protected override void InitializeFormItemValues()

        /// <summary>
        /// 画面初期化操作
        /// </summary>
        /// <remarks>
        /// CreateControlの処理です。
        /// </remarks>
        protected override void InitializeFormItemValues()
        {
            // The base initializes first, and the assignments below then override the controls
            // this class owns.
            base.InitializeFormItemValues();

            //西暦／和暦
            this.RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;

            //一番最初のフォーカス日付の設定
            this.RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            //最新の精算実績のみ出力
            this.CheckBoxLatestOnly.Checked = ReportController.CurrentCondition.IsLatestResultOnly;

            //支払予定日
            if (ReportController.CurrentCondition.CalcDateFrom != IntDate.Empty)
                RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            // Each bound is copied only when it is not IntDate.Empty, so an unset bound leaves the
            // control's value as it is.
            if (ReportController.CurrentCondition.CalcDateTo != IntDate.Empty)
                RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            // Clears any leftover Enter-key state, so later lookups start with false.
            IsValidate = false;

            // 部門グループ 
            BEBMG bemsb = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
            // The lookup is by the stored BumonGroupId with an empty code. When nothing is found,
            // the field, the condition (id 0, empty code) and the saved values are all cleared
            // together. Otherwise all three are set to the found record, and that baseline is used
            // later by the validating and reference handlers.
            if (bemsb == null)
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
                this.CodeSetBumonGroup.CodeText = bemsb.bmg_code;
                this.CodeSetBumonGroup.NameText = bemsb.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bemsb.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bemsb.bmg_code;
                this.m_BumonGroupCode = bemsb.bmg_code;
                this.m_BumonGroupMei = bemsb.bmg_name;
            }

            // 分類項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            // These must be set before ClickOkButton or the validating handler read SelectIDGoto
            // and SelectIDBetu to decide whether a bumon group is required.
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            // 出力対象
            this.MultiRadioButtonShiharaiTarget.SelectedIndex = (int)this.ReportController.CurrentCondition.ShiharaiTarget;
        }
        #endregion

        #region 画面項目値取得処理 protected override void RetrieveFormItemValues()

        /// <summary>
        /// 画面項目値取得処理
        /// </summary>
        /// <remarks>
        /// コンポーネントの値を元に必要なデータを作成してコントローラクラスへ格納します。
        /// </remarks>
        protected override void RetrieveFormItemValues()
        {
            // The base values are retrieved first, then this dialog's own fields are written into
            // CurrentCondition.
            base.RetrieveFormItemValues();

            //最新の精算実績のみ出力
            this.ReportController.CurrentCondition.IsLatestResultOnly = this.CheckBoxLatestOnly.Checked;

            // 支払予定日
            RangeDate.CompleteCurrent();
            // CompleteCurrent and Exchange run before the two bounds are read, so the stored dates
            // reflect the control after its own processing.
            RangeDate.Exchange();
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            // 分類項目
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            // The next statement casts SelectedIndex straight to ShiharaiTarget. The three radio
            // items added in InitializeComponent must therefore stay in the order of the enum's
            // underlying values 0, 1 and 2.
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

            // 出力対象
            this.ReportController.CurrentCondition.ShiharaiTarget =
                             (ShiharaiTarget)this.MultiRadioButtonShiharaiTarget.SelectedIndex;
        }
        #endregion

        #region 参照ボタンクリック時

        /// <summary>
        /// Each handled KomokuID opens a lookup dialog and copies its DialogStatus into
        /// e.DialogResult. When a record was chosen, it writes that record's code into the clicked
        /// range control. Any other id goes to the base handler.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinRms> response;
            PelrinixRefResult<BEEMSB> respEMSB;
            PelrinixRefResult<BEEMST> respEMST;

            switch (e.KomokuID)
            {
                // 支払先区分コード(開始)と(終了)
                case KomokuID.ShiharaiKubunCode:
                    // 区分マスタ参照ダイアログ
                    respEMSB = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Linked);

                    // DBエラーでなければ
                    e.DialogResult = respEMSB.DialogStatus;
                    // No record chosen: e.DialogResult is already set, but the control text is
                    // left unchanged.
                    if (respEMSB.Target == null)
                        break;
                    SetCodeText(e.ClickControl, respEMSB.Target.emsb_kbn);
                    break;
                // Same pattern as the case above, but it uses ShowEmst and writes emst_kbn.
                case KomokuID.ShiharaiKubunCoa:
                    // 支払先マスタ参照ダイアログ
                    respEMST = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Linked);

                    // DBエラーでなければ
                    e.DialogResult = respEMST.DialogStatus;
                    if (respEMST.Target == null)
                        break;
                    SetCodeText(e.ClickControl, respEMST.Target.emst_kbn);
                    break;

                //支払先コード
                case KomokuID.ShiharaiCode:
                    // Opens the index lookup with IkkatsuShiwakeRms, 0 and OnOffType.Ignore. The
                    // chosen record's ShiharaisakiCode becomes the control text.
                    response = pelrinixRefDialog.ShowRms(
                        BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeRms.IkkatsuShiwakeRms,
                        0, OnOffType.Ignore, e.InitializeCode, BumonOutputType.Linked);

                    // DBエラーでなければ
                    e.DialogResult = response.DialogStatus;
                    if (response.Target == null) break;
                    SetCodeText(e.ClickControl, response.Target.ShiharaisakiCode);
                    break;

                // Range items not listed above keep the base class behavior.
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        #endregion

        #region フォーカスが移ったとき、ステータスバーをクリアする

        #region SetStatusMessage

        /// <summary>
        /// フォーカスが移ったとき、ステータスバーをクリアする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Hooked to Enter on every control. Whatever the base sets is then overwritten with an
            // empty message.
            base.SetStatusMessage(sender, e);
            StatusMessage = string.Empty;
        }
        #endregion

        #endregion

        #region 出力桁数指定ボタン押下時

        protected override void OnClickButtonOutputDigit()
        {
            // First() throws InvalidOperationException if ConditionCollection is empty. The digits
            // dialog is seeded only from the first condition.
            BES6400Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition,ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog outputDigitsDialog = new PelrinixOutputDigitsDialog(controller))
            {
                // A non-OK result returns before any condition changes. The using block disposes
                // the dialog, but controller.Condition stays readable afterwards.
                if (outputDigitsDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }


            // Copies both digit settings to every condition, so all conditions end up with the
            // first condition's edited values.
            this.ReportController.ConditionCollection.ForEach(condition =>{
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                }
            );
        }
        #endregion

        #region OKボタンクリックイベント

        protected override void ClickOkButton()
        {
            #region 部門グループコードチェック
            // When either classification selection equals this constant, the bumon group is
            // required. The validating handler uses a separate copy of the same constant, and the
            // two must stay equal.
            const int positionGroupCode = 148;
            // 分類項目
            if ((int)this.PelrinixBunruiItems.SelectIDGoto == positionGroupCode
                 || (int)this.PelrinixBunruiItems.SelectIDBetu == positionGroupCode)
            {
                // An empty required code shows a message, focuses the field, sets CheckValue to
                // false and returns without calling base.ClickOkButton.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(
                        this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
            }
            #endregion

            // A filled code is rechecked by looking up the stored BumonGroupId, not the field
            // text, with the third argument true. If the lookup returns null, the dialog stops the
            // same way as the empty case.
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // 部門グループの存在チェック
                var beBMGTmp = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (beBMGTmp == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }

                // Refreshes the stored id from the record just found before the base OK processing
                // runs.
                this.ReportController.CurrentCondition.BumonGroupId = beBMGTmp.bmg_id;
            }

            // Reached only when the bumon group checks above pass.
            base.ClickOkButton();
        }
        #endregion

        #region コントロールでイベント

        /// <summary>
        /// Opens the bumon group dialog with the current field text. Cancel, or no chosen record,
        /// sets e.Cancel. Choosing the saved code restores the saved code and name without a
        /// lookup. Any other code goes through ValidateCodeSetBumonGroup with the current
        /// IsValidate, which the shown handlers leave false outside validation.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
        {
            PelrinixRefResult<BESakuinBmg> response = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo)
                                                                                .ShowBumonGroupDialog(this.CodeSetBumonGroup,
                                                                                this.CodeSetBumonGroup.ReferButton,
                                                                                this.CodeSetBumonGroup.CodeText);

            // 参照ダイアログ
            if (response.DialogStatus != DialogResult.Cancel && response.Target != null)
            {
                //前と同じ場合
                if (this.m_BumonGroupCode == response.Target.BumonGroupCode)
                {
                    // Puts back the code and name last accepted, in place of whatever the field
                    // showed.
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                if (!this.ValidateCodeSetBumonGroup(response.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// IsValidate is true only while this handler runs for an Enter-key trigger. It decides
        /// whether a message is shown and validation is cancelled. It is reset to false on every
        /// exit path.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are dropped before comparing. For example, a field holding "10  "
            // compares as "10".
            string temp = this.CodeSetBumonGroup.CodeText.TrimEnd();

            //Enterキーを押した場合と他の場合で場合
            this.IsValidate = e.Trigger == ValidatingTrigger.OnKeyEnter ? true : false;

            // 分類項目
            const int positionGroupCode = 148;
            // When a bumon group is required and the field is empty, the Enter key shows a message
            // and cancels. Every trigger restores the saved code and name.
            if ((int)this.PelrinixBunruiItems.SelectIDGoto == positionGroupCode
                 || (int)this.PelrinixBunruiItems.SelectIDBetu == positionGroupCode)
            {
                if (temp == string.Empty || temp == "")
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(
                            this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }

                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;

                    this.IsValidate = false;
                    return;
                }
            }

            // Text equal to the condition's current code only refreshes the name and skips the
            // lookup.
            if (this.ReportController.CurrentCondition.BumonGroup == temp)
            {
                // 部門グループチェック
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A failed lookup cancels only on Enter. With other triggers focus may leave, and
            // ValidateCodeSetBumonGroup has already reverted the text.
            if (!this.ValidateCodeSetBumonGroup(temp) && this.IsValidate)
            {
                e.Cancel = true;
            }

            // Reset so the reference button handler's later lookup does not see a stale true.
            this.IsValidate = false;
        }
        #endregion

        #region Event

        /// <summary>
        /// 最新の精算実績のみ出力にチェック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxLatestOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Checked enables only the To bound of the date range, and unchecked enables neither
            // bound.
            if (this.CheckBoxLatestOnly.Checked)
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.To;
            }
            else
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.None;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Looks up the group by code with id 0, passing IsValidate as the third argument. Not
        /// found: the code text reverts to the condition's BumonGroup when that is non-null, the
        /// name is left as it is, and the result is false. Found: the condition, the field and the
        /// saved values are all updated together, and the result is true.
        /// </summary>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG taget = this.ReportController.GetBumonGroup(newValue, 0, IsValidate);

            if (taget == null)
            {
                // A null BumonGroup leaves the rejected text in the field.
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }

                return false;
            }
            else
            {
                this.ReportController.CurrentCondition.BumonGroupId = taget.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = taget.bmg_code;

                this.CodeSetBumonGroup.CodeText = taget.bmg_code;
                this.m_BumonGroupCode = taget.bmg_code;
                this.m_BumonGroupMei = taget.bmg_name;
                this.CodeSetBumonGroup.NameText = taget.bmg_name;
            }
            return true;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;

        // 使用中のリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and base.Dispose
            // always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。
        ///  このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.CheckBoxLatestOnly = new TORMETO.Controls.TormetoCheckBox();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonShiharaiTarget = new TORMETO.Controls.TormetoMultiRadioButton();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(11, 223);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(553, 92);
            this.BaseMultiOutputRange.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(11, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(553, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(318, 327);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(414, 327);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(492, 327);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CheckBoxLatestOnly);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonShiharaiTarget);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(11, 56);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(553, 163);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(550, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CheckBoxLatestOnly
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CheckBoxLatestOnly, true);
            this.CheckBoxLatestOnly.Location = new System.Drawing.Point(6, 21);
            this.CheckBoxLatestOnly.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxLatestOnly.MaxTextLength = 30;
            this.CheckBoxLatestOnly.Name = "CheckBoxLatestOnly";
            this.CheckBoxLatestOnly.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxLatestOnly.TabIndex = 1;
            this.CheckBoxLatestOnly.Text = "最新の精算実績のみ出力";
            this.CheckBoxLatestOnly.UseVisualStyleBackColor = true;
            this.CheckBoxLatestOnly.CheckedChanged += new System.EventHandler(this.CheckBoxLatestOnly_CheckedChanged);
            this.CheckBoxLatestOnly.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.EmptyIfDisabled = true;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 41);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払予定日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(350, 20);
            this.RangeDate.TabIndex = 2;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 66);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 91);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(313, 63);
            this.PelrinixBunruiItems.TabIndex = 4;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonShiharaiTarget
            // 
            this.MultiRadioButtonShiharaiTarget.AutoTextSize = false;
            this.MultiRadioButtonShiharaiTarget.BindingEntity = null;
            this.MultiRadioButtonShiharaiTarget.ClientProcess = null;
            this.MultiRadioButtonShiharaiTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "すべて", 10, ""));
            this.MultiRadioButtonShiharaiTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "支払金額がある支払先", 24, ""));
            this.MultiRadioButtonShiharaiTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "未払残高がある支払先", 24, ""));
            this.MultiRadioButtonShiharaiTarget.LabeledLineVisible = true;
            this.MultiRadioButtonShiharaiTarget.Location = new System.Drawing.Point(324, 91);
            this.MultiRadioButtonShiharaiTarget.Margin = new System.Windows.Forms.Padding(12, 6, 0, 0);
            this.MultiRadioButtonShiharaiTarget.MaxTextLength = 30;
            this.MultiRadioButtonShiharaiTarget.Name = "MultiRadioButtonShiharaiTarget";
            this.MultiRadioButtonShiharaiTarget.Size = new System.Drawing.Size(229, 72);
            this.MultiRadioButtonShiharaiTarget.TabIndex = 5;
            this.MultiRadioButtonShiharaiTarget.TargetProperty = null;
            this.MultiRadioButtonShiharaiTarget.Text = "出力対象(&F)";
            this.MultiRadioButtonShiharaiTarget.Vertical = true;
            this.MultiRadioButtonShiharaiTarget.XMargin = 6;
            this.MultiRadioButtonShiharaiTarget.YMargin = 6;
            this.MultiRadioButtonShiharaiTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 383);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Created and laid out in InitializeComponent. The panel and the labeled line are only
        /// layout; the other five are read or written by the handlers above.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoCheckBox CheckBoxLatestOnly;
        private TormetoRangeDate RangeDate;
        private TormetoMultiRadioButton MultiRadioButtonShiharaiTarget;
        private TormetoCodeSet CodeSetBumonGroup;
        #endregion
    }
}
