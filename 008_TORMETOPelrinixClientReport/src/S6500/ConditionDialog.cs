/*
 * Shows and edits the print conditions for a payables report. It copies values between its
 * controls and the report controller's CurrentCondition, and checks a department-group code the
 * user types or picks. At creation it fills the choice lists from the controller.
 * InitializeFormItemValues then loads the stored condition into the controls, and
 * RetrieveFormItemValues writes the controls back into it. m_BumonGroupCode and m_BumonGroupMei
 * hold the last accepted group code and name, and CurrentCondition.BumonGroup holds the same code;
 * the three are kept in step so the field can be restored after empty or rejected input.
 * IsValidate records whether a validation came from the Enter key, and every exit of the
 * validating handler resets it.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace TORMETO.Pelrinix.Client.Report.S6500
{
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property with this report's controller type through a cast, so the
        /// report-specific members used below (CurrentCondition, ConditionCollection, GetBumonGroup
        /// and the key lists) can be reached.
        /// </summary>
        protected ReportController ReportController { get { return (ReportController)base.ReportController;} }

        /// <summary>
        /// コントローラが検証を行うかどうかのフラグセット
        /// </summary>
        public bool IsValidate { get; set; }

        /// <summary>
        /// Last accepted group code; written by initialisation and successful lookups, and read
        /// back when the field is emptied or the same code is re-picked.
        /// </summary>
        private string m_BumonGroupCode = "";
        /// <summary>
        /// Name paired with m_BumonGroupCode; restored into NameText together with the code.
        /// </summary>
        private string m_BumonGroupMei = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            // Only builds the layout here; values that depend on the controller's SysInfo and key
            // lists are applied later in OnCreateControl.
            this.InitializeComponent();
        }

        /// <summary>
        /// ボタンクリック事項
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonTitle_Click(object sender,EventArgs e)
        {
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 帳票を選択した時
        /// </summary>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender,EventArgs e)
        {
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// コントロール作成時
        /// </summary>
        protected override void OnCreateControl()
        {
            // 最大文字数 + 入力モード制御
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // 分類項目(毎・別・別明細)の候補を作成する
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
            // ProgramID and ProgramName are set for PelrinixBunruiItems. The designer leaves both null.
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            // Replaces the three designer placeholder items with labels taken from SysInfo. The
            // order matters: index 0 Tegata, 1 Denshisaimu and 2 the combined 両方 item, because
            // SelectedIndex is cast straight to and from OutputSaikenSaimuType at load and
            // retrieve.
            this.MultiRadioButtonSyubetsu.ItemList.Clear();
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(
                PaymentType.Tegata,ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.ShiharaiSyubetsuTegataMei),10));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(
                PaymentType.Denshisaimu,ClTool.EscapeUseMnemonic(this.ReportController.SysInfo.ShiharaiSyubetsuDensaiMei),10));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item(0,"両方",10));
            // The title list is filled before base.OnCreateControl runs, together with the radio
            // items and classification candidates above.
            this.TitleNameSet(this.PelrinixLabeledListBox);

            base.OnCreateControl();
        }

        /// <summary>
        /// 画面項目に初期値を設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //LOADの時点で設定値を表示するための処理
            base.InitializeFormItemValues();

            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            this.RangeDateKijitsu.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateKijitsu.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateKijitsu.FromIntDate = this.ReportController.CurrentCondition.KijitsuFrom;
            this.RangeDateKijitsu.ToIntDate = this.ReportController.CurrentCondition.KijitsuTo;

            // Starts with the flag off. The lookup below searches by the stored id alone, with an
            // empty code and a false third argument.
            this.IsValidate = false;
            BEBMG target = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            // With no group found, the field, the condition's id and code, and the saved fields
            // are all cleared together, so later comparisons start from empty strings.
            if (target == null)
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
                this.CodeSetBumonGroup.CodeText = target.bmg_code;
                this.CodeSetBumonGroup.NameText = target.bmg_name;
                // The condition's id and code are overwritten from the found record, so the
                // equality check in the validating handler compares against the stored code.
                this.ReportController.CurrentCondition.BumonGroupId = target.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = target.bmg_code;
                this.m_BumonGroupCode = target.bmg_code;
                this.m_BumonGroupMei = target.bmg_name;
            }

            // These selections rely on the candidate lists that OnCreateControl added before this
            // method runs.
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

            // Cast to an index, so an enum value of 2 selects the third radio item (両方).
            this.MultiRadioButtonSyubetsu.SelectedIndex = (int)this.ReportController.CurrentCondition.Syubetsu;
            // Indices 0, 1 and 2 are the designer's check items 買掛, 未払 and 前払, and each maps to
            // one condition flag.
            this.MultiCheckBoxOutputKamoku.SetSelected(0,this.ReportController.CurrentCondition.IsOutputKaikake);
            this.MultiCheckBoxOutputKamoku.SetSelected(1,this.ReportController.CurrentCondition.IsOutputMibarai);
            this.MultiCheckBoxOutputKamoku.SetSelected(2,this.ReportController.CurrentCondition.IsOutputMaebarai);
            this.CheckBoxOutputFurikaeDenpyo.Checked = this.ReportController.CurrentCondition.IsCalculateFurikaeDenpyo;
        }

        /// <summary>
        /// 画面情報読込
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // Pending text in both date ranges is completed, and both ranges are exchanged, before
            // any From/To value is read, so partly typed input is not lost.
            this.RangeDate.CompleteCurrent();
            this.RangeDateKijitsu.CompleteCurrent();
            this.RangeDate.Exchange();
            this.RangeDateKijitsu.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            this.ReportController.CurrentCondition.KijitsuFrom = this.RangeDateKijitsu.FromIntDate;
            this.ReportController.CurrentCondition.KijitsuTo = this.RangeDateKijitsu.ToIntDate;

            //条件クラスに各項目の値を設定
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;
            // The inverse of the load step: the radio index becomes the enum value, so item order
            // and enum values must stay aligned.
            this.ReportController.CurrentCondition.Syubetsu = (OutputSaikenSaimuType)this.MultiRadioButtonSyubetsu.SelectedIndex;
            this.ReportController.CurrentCondition.IsOutputKaikake = this.MultiCheckBoxOutputKamoku.GetSelected(0);
            this.ReportController.CurrentCondition.IsOutputMibarai = this.MultiCheckBoxOutputKamoku.GetSelected(1);
            this.ReportController.CurrentCondition.IsOutputMaebarai = this.MultiCheckBoxOutputKamoku.GetSelected(2);
            // This checkbox is the only one of these settings stored as a single bool of its own.
            this.ReportController.CurrentCondition.IsCalculateFurikaeDenpyo = this.CheckBoxOutputFurikaeDenpyo.Checked;
        }

        /// <summary>
        /// 範囲コードの参照ボタンクリック時
        /// </summary>
        /// <param name="pelrinixRefDialog">参照ダイアログ</param>
        /// <param name="e">参照イベント情報</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog,RefDataEventArgs e)
        {
            // Three item kinds open their own lookup dialogs, and the rest fall through to the
            // base. Each branch passes the dialog status back through e.DialogResult. It writes
            // the chosen code into the clicked control only when a target came back, so a
            // cancelled lookup leaves the text as it was.
            switch (e.KomokuID)
            {
                case KomokuID.Emsb:
                    PelrinixRefResult<BEEMSB> emsbResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,e.ReferButton,e.InitializeCode,BumonOutputType.All);
                    e.DialogResult = emsbResult.DialogStatus;
                    if (emsbResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl,emsbResult.Target.emsb_kbn);
                    }
                    break;
                case KomokuID.Emst:
                    PelrinixRefResult<BEEMST> emstResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,e.ReferButton,e.InitializeCode,BumonOutputType.All);
                    e.DialogResult = emstResult.DialogStatus;
                    if (emstResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl,emstResult.Target.emst_kbn);
                    }
                    break;
                case KomokuID.Shiharaisaki:
                    // Opens the index lookup for the Shiharaisaki master type and copies back
                    // ShiharaisakiCode rather than an id.
                    PelrinixRefResult<BESakuinRms> rmsResult = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange,e.ReferButton,SakuinMasterTypeRms.Shiharaisaki,0,OnOffType.Off,e.InitializeCode,BumonOutputType.All);
                    e.DialogResult = rmsResult.DialogStatus;
                    if (rmsResult.Target != null)
                    {
                        this.SetCodeText(e.ClickControl,rmsResult.Target.ShiharaisakiCode);
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog,e);
                    break;
            }
        }

        /// <summary>
        /// 共通結合子[Enter]イベント時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender,EventArgs e)
        {
            base.SetStatusMessage(sender,e);
            // The base handler runs first and the message is then cleared, so every control wired
            // to this handler shows an empty status line.
            this.StatusMessage = string.Empty;
        }

        /// <summary>
        /// [出力桁数]クリック時、出力桁数ダイアログ表示し、画面の表示桁数を埋め込む
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // The first condition seeds the digits dialog. LINQ First throws
            // InvalidOperationException if ConditionCollection is empty.
            BES6500Condition condition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(condition,this.ReportController.SysInfo);

            // ダイアログ表示
            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Returning from inside the using block still disposes the dialog, and no
                // condition is changed when the result is not OK.
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; };
            }

            // The controller was created outside the using block and is still readable after
            // disposal. Its two digit settings are copied to every condition, so all of them share
            // one display width.
            this.ReportController.ConditionCollection.ForEach(
                delegate(BES6500Condition work)
                {
                    //ダイアログの値を取得し設定
                    work.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                    work.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                });

        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>チェック結果(true:チェックOK、false:チェックNG)</returns>
        protected override bool CheckErr()
        {
            // The subject checks are validated first, and a failure returns false without running
            // the base checks.
            if (!this.MultiCheckBoxOutputKamoku.ErrCheckItem(true,"出力対象科目の指定が正しくありません。")) { return false; }
            return base.CheckErr();
        }

        /// <summary>
        /// [OK]クリック時
        /// </summary>
        protected override void ClickOkButton()
        {
            // When the department group is chosen as either the 毎 or the 別 key, a code is
            // required. The 別明細 key is not tested. A missing code shows a message, focuses the
            // field, clears CheckValue and skips base.ClickOkButton.
            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.Bumon_group || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.Bumon_group)
            {
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this,string.Format("{0}を入力してください。","部門グループ"),this.ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
            }
            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // The group is looked up again by the stored id with a true third argument. If
                // nothing is found, OK is aborted the same way; otherwise the found id is written
                // back.
                BEBMG bumonGroup = this.ReportController.GetBumonGroup("",this.ReportController.CurrentCondition.BumonGroupId,true);
                if (bumonGroup == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    this.CheckValue = false;
                    return;
                }
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            }
            base.ClickOkButton();
        }

        /// <summary>
        /// 部門グループ参照ボタンクリック時
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender,CancelEventArgs e)
        {
            // A new reference controller is built on each click. A cancelled dialog or an empty
            // target sets e.Cancel.
            PelrinixRefResult<BESakuinBmg> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup,this.CodeSetBumonGroup.ReferButton,this.CodeSetBumonGroup.CodeText);
            if (result.DialogStatus != System.Windows.Forms.DialogResult.Cancel && result.Target != null)
            {
                //同じコードが検索結果・戻り値で返ってきたときは保持値に戻すのみ
                if (this.m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    return;
                }

                // The lookup here receives the current IsValidate. That flag is false after
                // initialisation and after any completed run of the validating handler, because
                // every exit of that handler resets it.
                if (!this.ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
                { e.Cancel = true; }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 部門グループコードが入力チェック後、処理を実行
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender,ValidatingEventArgs e)
        {
            // Only trailing spaces are removed before comparing, so the text is matched against
            // stored codes exactly as typed otherwise.
            string newCodeText = this.CodeSetBumonGroup.CodeText.TrimEnd();
            // Only Enter counts as a strict validation. For example, with the group chosen as 毎,
            // clearing the field and pressing Enter shows 部門グループを入力してください and cancels the event.
            // Clearing it and tabbing away just restores the saved code and name without a
            // message.
            if (e.Trigger == ValidatingTrigger.OnKeyEnter)
            {
                this.IsValidate = true;
            }
            else
            {
                //ユーザがフォーカスを移動したときは、コード検証フラグ=off
                this.IsValidate = false;
            }

            if (this.PelrinixBunruiItems.SelectIDGoto == KomokuID.Bumon_group || this.PelrinixBunruiItems.SelectIDBetu == KomokuID.Bumon_group)
            {
                if (string.IsNullOrEmpty(newCodeText))
                {
                    if (this.IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this,string.Format("{0}を入力してください。","部門グループ"),this.ReportController.Caption);
                        e.Cancel = true;
                    }
                    //一度クリアした後、元の文字列に戻す
                    this.CodeSetBumonGroup.CodeText = this.m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                    this.IsValidate = false;
                    return;
                }
            }

            // An unchanged code skips the lookup and only refreshes the name from the saved value.
            if (this.ReportController.CurrentCondition.BumonGroup == newCodeText)
            {
                this.CodeSetBumonGroup.NameText = this.m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A failed lookup blocks focus movement only when it came from Enter. Leaving focus
            // keeps whatever ValidateCodeSetBumonGroup restored.
            if (!this.ValidateCodeSetBumonGroup(newCodeText))
            { if (this.IsValidate) { e.Cancel = true; } }

            //フラグを元に戻しておく
            this.IsValidate = false;
        }

        /// <summary>
        /// 入力チェック、表示制御を行う
        /// </summary>
        ///<param name="newValue">新しく入力されたコード</param>
        ///<returns>処理終了のステータス</returns>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            //部門グループ名の取得
            BEBMG bumonGroup = this.ReportController.GetBumonGroup(newValue,0,this.IsValidate);
            // The lookup is by code, with id 0 and the validation flag as the third argument. On
            // failure the text reverts to the condition's code when that is not null, the name
            // text is left alone, and nothing else changes.
            if (bumonGroup == null)
            {
                //一度部門グループコードをクリアした後、元の文字列に戻す
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition's id and code, the field text and name, and both saved
            // fields are updated together, keeping all three copies of the code in agreement.
            this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
            this.CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            this.m_BumonGroupCode = bumonGroup.bmg_code;
            this.m_BumonGroupMei = bumonGroup.bmg_name;
            this.CodeSetBumonGroup.NameText = bumonGroup.bmg_name;

            return true;
        }

        /// <summary>
        /// コンポーネント破棄
        /// </summary>
        /// <param name="disposing">DisposeメソッドからTrue</param>
        protected override void Dispose(bool disposing)
        {
            // Follows the standard WinForms pattern: managed components are released only when
            // called from Dispose, and then the base releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面レイアウトの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.RangeDateKijitsu = new TormetoRangeDate();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonSyubetsu = new TormetoMultiRadioButton();
            this.tormetoPanel1 = new TormetoPanel();
            this.ButtonTitle = new TormetoButton();
            this.MultiCheckBoxOutputKamoku = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.CheckBoxOutputFurikaeDenpyo = new TormetoCheckBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new Point(12, 347);
            this.BaseMultiOutputRange.Size = new Size(635, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new Point(12, 9);
            this.RadioOutputType.Size = new Size(635, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(401, 451);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(497, 451);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(575, 451);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxOutputFurikaeDenpyo);
            this.tormetoFlowLayoutPanel1.Location = new Point(12, 56);
            this.tormetoFlowLayoutPanel1.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new Size(635, 287);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 11;
            this.PelrinixLabeledListBox.LabelBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 136;
            this.PelrinixLabeledListBox.Location = new Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new Padding(0, 0, 12, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new Size(180, 156);
            this.PelrinixLabeledListBox.TabIndex = 5;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateKijitsu);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new Point(191, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(444, 160);
            this.tormetoFlowLayoutPanel2.TabIndex = 6;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = Color.Blue;
            this.tormetoLabeledLine1.Location = new Point(0, 1);
            this.tormetoLabeledLine1.Margin = new Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new Size(444, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new Point(6, 21);
            this.RangeDate.Margin = new Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // RangeDateKijitsu
            // 
            this.RangeDateKijitsu.AllowEmpty = true;
            this.RangeDateKijitsu.AutoTopMargin = false;
            this.RangeDateKijitsu.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateKijitsu, true);
            this.RangeDateKijitsu.Holidays = null;
            this.RangeDateKijitsu.Location = new Point(6, 46);
            this.RangeDateKijitsu.Margin = new Padding(6, 6, 0, 0);
            this.RangeDateKijitsu.MaxLabelLength = 14;
            this.RangeDateKijitsu.Name = "RangeDateKijitsu";
            this.RangeDateKijitsu.RangeGroupBoxText = "期日";
            this.RangeDateKijitsu.RangeGroupBoxVisible = false;
            this.RangeDateKijitsu.Size = new Size(390, 20);
            this.RangeDateKijitsu.TabIndex = 2;
            this.RangeDateKijitsu.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.AlphaNumeric;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new Point(6, 71);
            this.CodeSetBumonGroup.Margin = new Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.Size = new Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new EventHandler<CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            this.CodeSetBumonGroup.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new Point(0, 99);
            this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new Size(444, 63);
            this.PelrinixBunruiItems.TabIndex = 4;
            this.PelrinixBunruiItems.Enter += new EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.MultiRadioButtonSyubetsu);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new Point(0, 168);
            this.tormetoFlowLayoutPanel3.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new Size(635, 40);
            this.tormetoFlowLayoutPanel3.TabIndex = 7;
            // 
            // MultiRadioButtonSyubetsu
            // 
            this.MultiRadioButtonSyubetsu.AutoTextSize = false;
            this.MultiRadioButtonSyubetsu.BindingEntity = null;
            this.MultiRadioButtonSyubetsu.ClientProcess = null;
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "手形", 8, ""));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "電債", 8, ""));
            this.MultiRadioButtonSyubetsu.ItemList.Add(new TormetoMultiRadioButton.Item("0", "両方", 8, ""));
            this.MultiRadioButtonSyubetsu.LabeledLineVisible = true;
            this.MultiRadioButtonSyubetsu.Location = new Point(0, 0);
            this.MultiRadioButtonSyubetsu.MaxTextLength = 45;
            this.MultiRadioButtonSyubetsu.Name = "MultiRadioButtonSyubetsu";
            this.MultiRadioButtonSyubetsu.Size = new Size(517, 40);
            this.MultiRadioButtonSyubetsu.TabIndex = 6;
            this.MultiRadioButtonSyubetsu.TargetProperty = null;
            this.MultiRadioButtonSyubetsu.Text = "出力対象種別(&F)";
            this.MultiRadioButtonSyubetsu.XMargin = 6;
            this.MultiRadioButtonSyubetsu.XOffset = 5;
            this.MultiRadioButtonSyubetsu.YMargin = 6;
            this.MultiRadioButtonSyubetsu.YOffset = 5;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new Point(519, 0);
            this.tormetoPanel1.Margin = new Padding(3, 0, 3, 3);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new Padding(0);
            this.tormetoPanel1.Size = new Size(116, 36);
            this.tormetoPanel1.TabIndex = 103;
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new Point(20, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new EventHandler(this.ButtonTitle_Click);
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.BorderStyle = BorderStyle.FixedSingle;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "買掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "未払", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TormetoMultiCheckBox.Item("0", "前払", 0, ""));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new Point(0, 216);
            this.MultiCheckBoxOutputKamoku.Margin = new Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new Size(635, 40);
            this.MultiCheckBoxOutputKamoku.TabIndex = 8;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            // 
            // CheckBoxOutputFurikaeDenpyo
            // 
            this.CheckBoxOutputFurikaeDenpyo.Location = new Point(6, 264);
            this.CheckBoxOutputFurikaeDenpyo.Margin = new Padding(6, 9, 0, 0);
            this.CheckBoxOutputFurikaeDenpyo.MaxTextLength = 42;
            this.CheckBoxOutputFurikaeDenpyo.Name = "CheckBoxOutputFurikaeDenpyo";
            this.CheckBoxOutputFurikaeDenpyo.Size = new Size(252, 20);
            this.CheckBoxOutputFurikaeDenpyo.TabIndex = 9;
            this.CheckBoxOutputFurikaeDenpyo.Text = "前払金から振り替えた伝票を集計する";
            this.CheckBoxOutputFurikaeDenpyo.UseVisualStyleBackColor = true;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(659, 507);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDateKijitsu;
        private TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        /// <summary>
        /// Its item order is tied to OutputSaikenSaimuType through the index casts in load and
        /// retrieve.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonSyubetsu;
        private TormetoPanel tormetoPanel1;
        private TormetoButton ButtonTitle;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;
        private TormetoCheckBox CheckBoxOutputFurikaeDenpyo;
        /// <summary>
        /// Its code and name text are kept consistent with m_BumonGroupCode, m_BumonGroupMei and
        /// CurrentCondition.BumonGroup.
        /// </summary>
        private TormetoCodeSet CodeSetBumonGroup;
    }
}
