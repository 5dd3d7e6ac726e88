/*
 * A report condition dialog that loads the current report condition into its controls, lets the
 * user edit it, and writes the values back to the controller. Opening runs OnCreateControl, which
 * configures the bumon group field and the classification item lists from SysInfo and the
 * controller, and then InitializeFormItemValues, which copies CurrentCondition into the controls.
 * RetrieveFormItemValues copies the values back the other way. The bumon group code is looked up
 * through ReportController.GetBumonGroup in several places: initial load, the refer button, field
 * validation and the OK check. m_BumonGroupCode and m_BumonGroupMei keep the last accepted code
 * and name so the field can be restored. IsValidate is set by the validating handler and read by
 * ValidateCodeSetBumonGroup.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    /// <summary>
    /// Condition dialog for this report: it adds a date range, a bumon group code, classification
    /// items, three output checkboxes and a tax display choice to what the base dialog provides.
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property and casts the base controller back to this report's
        /// ReportController type, so the members used below (CurrentCondition, GetBumonGroup,
        /// Key1IDList) can be reached without casting at each call.
        /// </summary>
        protected new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        private System.ComponentModel.IContainer components;
        private TormetoMultiRadioButton MultiRadioButtonTax;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBox;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoRangeDate RangeDate;
        private TormetoCodeSet CodeSetBumonGroup;

        /// <summary>
        /// Code and name of the last bumon group that a lookup accepted. The handlers write these
        /// back into CodeSetBumonGroup when the input is emptied or when the refer dialog returns
        /// the same code. Both start empty.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only while a validation caused by editing is running. It is passed as the third
        /// argument of GetBumonGroup in ValidateCodeSetBumonGroup, and every path of the validating
        /// handler resets it to false.
        /// </summary>
        private bool IsValidate { get; set; }


        // タイトル登録ボタンClick
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // Passes null because the override below never reads its list box argument.
            ClickTitleButton(null);
        }

        // 出力項目ボタンClick
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }


        #region 起動時処理

        //----------------------------------------------------
        // 画面初期化
        //----------------------------------------------------

        // コード設定クリエイト前当初値セット
        protected override void OnCreateControl()
        {
            //項目毎に入力桁数を設定する。
            CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;

            // IMEモードを項目毎に設定する
            CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;


            // Key1IDList fills the "goto" choices and Key2IDList fills the "betu" choices.
            // SelectIDGoto is mapped to CurrentCondition.Key1 in both directions.
            PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            //出力項目定義で使用する静的IDと名前を設定
            PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            base.OnCreateControl();
        }


        //----------------------------------------------------
        // フォームの値の初期化
        //----------------------------------------------------
        protected override void InitializeFormItemValues()
        {
            // Base values are set first, and this dialog's own fields are then set over them.
            base.InitializeFormItemValues();

            // RangaDateの属性設定
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // Clears any edit flag left from an earlier session, so the first lookup is not
            // treated as edit-triggered.
            IsValidate = false;

            // 部門グループコードセット
            var bumonGroup = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);

            // The lookup goes by the stored BumonGroupId with an empty code. If no group is found,
            // the control, the condition (id 0, empty code) and the cached code and name are all
            // cleared together. Otherwise all three are filled from the same record, which keeps
            // them consistent.
            if (bumonGroup == null)
            {
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
                CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;
                m_BumonGroupCode = bumonGroup.bmg_code;
                m_BumonGroupMei = bumonGroup.bmg_name;
            }

            // 出力条件
            MultiCheckBox.SetSelected(0, this.ReportController.CurrentCondition.IsNonyusakiJun); // 納入先順に出力
            // Indices 0, 1 and 2 follow the order in which the three items are added to
            // MultiCheckBox.ItemList in InitializeComponent. RetrieveFormItemValues reads back the
            // same indices.
            MultiCheckBox.SetSelected(1, this.ReportController.CurrentCondition.IsNyukinZumi); // 入金済みも出力
            MultiCheckBox.SetSelected(2, this.ReportController.CurrentCondition.IsGokeiKingaku); // 売上伝票の合計金額を出力

            // 消費税の表示
            MultiRadioButtonTax.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSyohizei;

            // 分類項目セット
            PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;

        }


        //----------------------------------------------------
        // フォームの値を条件クラスにセットする
        //----------------------------------------------------
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            // RangaDateの属性設定 値をセット
            RangeDate.CompleteCurrent();
            // Both calls run before From and To are read, so the condition stores the dates the
            // control holds after them.
            RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            // 出力条件
            this.ReportController.CurrentCondition.IsNonyusakiJun = MultiCheckBox.GetSelected(0); // 納入先順に出力
            this.ReportController.CurrentCondition.IsNyukinZumi = MultiCheckBox.GetSelected(1); // 入金済みも出力
            this.ReportController.CurrentCondition.IsGokeiKingaku = MultiCheckBox.GetSelected(2); // 売上伝票の合計金額を出力

            // 消費税の表示
            this.ReportController.CurrentCondition.OutputSyohizei = (ZeiOutputType)MultiRadioButtonTax.SelectedIndex;

            // 分類項目を取得
            this.ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
        }

        #endregion


        #region イベント

        // タイトル名クリック

        protected override void ClickTitleButton(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // The previous title is read from CurrentCondition, but a changed title is written to
            // ConditionCollection at index TitleNo instead.
            string prevTitleText = this.ReportController.CurrentCondition.Title;

            using (PelrinixTitleNameDialog dialog = new PelrinixTitleNameDialog(prevTitleText))
            {
                // On cancel the title stays as it was.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Nothing is written when the text is unchanged.
                if (prevTitleText != dialog.TitleText)
                {
                    string title = dialog.TitleText;
                    this.ReportController.ConditionCollection[(int)this.ReportController.TitleNo].Title = title;
                }
            }
        }


        #region 範囲選択ダイアログ表示

        // コントロール単位で範囲指定ダイアログを起動させる場合、ここを編集する
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Dispatches on the KomokuID of the range row whose refer button was clicked. Each
            // handled case opens a lookup dialog over BaseMultiOutputRange and copies its
            // DialogStatus into e.DialogResult. It writes a code into the clicked control only
            // when a record was chosen. Any other ID is handled by the base.
            switch (e.KomokuID)
            {
                case KomokuID.TokuisakiCode:
                    // 得意先
                    var refResult = pelrinixRefDialog.ShowTms(this.BaseMultiOutputRange, e.ReferButton, SakuinMasterTypeTms.Tokuisaki,
                                                                    0, OnOffType.NA, e.InitializeCode, BumonOutputType.Disabled);
                    e.DialogResult = refResult.DialogStatus;
                    if (refResult.Target != null)
                    {
                        // The chosen customer record's TokuisakiCode becomes the row's code text.
                        base.SetCodeText(e.ClickControl, refResult.Target.TokuisakiCode);
                    }
                    break;

                case KomokuID.EigyouTantoushaCode: // 営業担当者
                    var refResult2 = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Disabled);
                    e.DialogResult = refResult2.DialogStatus;
                    if (refResult2.Target != null)
                    {
                        // For this row, emsb_kbn from the selected record is the code written
                        // back. In the next case it is emst_kbn.
                        base.SetCodeText(e.ClickControl, refResult2.Target.emsb_kbn);
                    }
                    break;

                case KomokuID.TantoushaCode: // 得意先担当者
                    var refResult3 = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Disabled);
                    e.DialogResult = refResult3.DialogStatus;
                    if (refResult3.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, refResult3.Target.emst_kbn);
                    }
                    break;

                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        #endregion

        #region レイアウト定義
        //	範囲指定の入力 Enterイベント 入力コントロールにカーソルが来たときにステータスバーにメッセージを表示
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base handler runs first, then StatusMessage is set to empty, so any text the
            // base put there does not stay.
            base.SetStatusMessage(sender, e);
            //フォームのステータスバーにヘルプテキストを表示
            StatusMessage = String.Empty;
        }
        #endregion

        #region 表示桁
        protected override void OnClickButtonOutputDigit()
        {
            // The first condition seeds the digits dialog. First() throws
            // InvalidOperationException if ConditionCollection is empty.
            var firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On cancel, no condition is changed.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // The four digit settings edited in controller.Condition are copied to every condition
            // in the collection, so all of them share one set of display widths.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;     // 商品名表示桁数
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;         // 商品名桁数
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;   // 商品名２桁数
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits; // 規格品番表示桁数
            });
        }
        #endregion

        #endregion

        // ＯＫボタンクリック処理 チェック項目を追加したら、ここにチェック処理を挿入すること
        protected override void ClickOkButton()
        {
            // When the goto classification is BumonGroupCode, a bumon group code is required.
            // Without one, the dialog shows a message, moves focus, sets CheckValue to false and
            // returns before base.ClickOkButton.
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode 
                && string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                CodeSetBumonGroup.Focus();
                base.CheckValue = false;
                return;
            }
            else if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
            {
                // 部門グループ部門必須
                var bumonGroup = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                // The recheck uses the stored BumonGroupId, not the typed text, with the third
                // argument true. If no group is found, OK is blocked.
                if (bumonGroup == null)
                {
                    CodeSetBumonGroup.Focus();
                    base.CheckValue = false;
                    return;
                }
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            }

            // Reached only when the bumon group checks pass.
            base.ClickOkButton();
        }

        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var refResult = new PelrinixRefController(this.ReportController.SysInfo, ReportController.ClientInfo)
                                            .ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            // A cancelled dialog or no selected record cancels the event.
            if (refResult.DialogStatus != DialogResult.Cancel && refResult.Target != null)
            {
                // Picking the same code as the cached one restores the cached code and name
                // without a new lookup.
                if (m_BumonGroupCode == refResult.Target.BumonGroupCode)
                {
                    this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // A different code goes through the shared lookup. If it is not found, the event
                // is cancelled.
                if (!this.ValidateCodeSetBumonGroup(refResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
            }

        }

        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // Trailing spaces are trimmed before comparing, so "12 " matches a stored "12".
            string newValue = this.CodeSetBumonGroup.CodeText.TrimEnd();


            // 編集かClickボタンか判定
            if (e.Trigger == ValidatingTrigger.Edit)
            {
                // 内容変更ありの場合、必須で存在チェックを行う
                this.IsValidate = true;
            }
            else
            {
                this.IsValidate = false;
            }

            // For example, with goto set to BumonGroupCode and the field cleared by editing, a
            // message is shown and validation is cancelled. On any trigger, the cached code and
            // name are put back.
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroupCode 
                && string.IsNullOrEmpty(newValue))
            {
                // 印刷順が部門グループの時のみ存在チェック実行
                if (IsValidate)
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    e.Cancel = true;
                }
                this.CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // An unchanged code needs no lookup. Only the name is restored, from the cache.
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                this.CodeSetBumonGroup.NameText = m_BumonGroupMei;
                this.IsValidate = false;
                return;
            }

            // A failed lookup cancels validation only when the user's edit triggered it.
            if (!this.ValidateCodeSetBumonGroup(newValue) && IsValidate)
            {
                e.Cancel = true;
            }
            this.IsValidate = false;
        }


        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // Looks up by code with id 0. The IsValidate value set by the caller decides the third
            // argument.
            var bumonGroup = this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            // When not found, the code text reverts to the condition's code if that is not null.
            // The name, the cache and the condition stay unchanged.
            if (bumonGroup == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // A found group updates the condition, the control and the cache together.
            this.ReportController.CurrentCondition.BumonGroupId = bumonGroup.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bumonGroup.bmg_code;

            CodeSetBumonGroup.CodeText = bumonGroup.bmg_code;
            m_BumonGroupCode = bumonGroup.bmg_code;
            m_BumonGroupMei = bumonGroup.bmg_name;

            CodeSetBumonGroup.NameText = bumonGroup.bmg_name;
            return true;
        }

        #region デザイナー
        /// <summary>
        /// Disposes the designer component container, then lets the base release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds and places the controls and wires the bumon group handlers to ClickReferButton2
        /// and CodeTextValidating2. MultiRadioButtonTax items are added in index order (0 then 1),
        /// and that index is cast directly to ZeiOutputType. The enum values must therefore follow
        /// this item order.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiCheckBox = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.MultiRadioButtonTax = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 323);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(560, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            this.BaseMultiOutputRange.Enter += this.SetStatusMessage;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(560, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += this.SetStatusMessage;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(326, 427);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(422, 427);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(500, 427);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(1, 1);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 1;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(1, 28);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(560, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.C4;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += this.SetStatusMessage;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 74);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(560, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += this.SetStatusMessage;
            // 
            // MultiCheckBox
            // 
            this.MultiCheckBox.AutoLayout = false;
            this.MultiCheckBox.AutoTextSize = false;
            this.MultiCheckBox.AutoXMargin = true;
            this.MultiCheckBox.ClientProcess = null;
            this.MultiCheckBox.FixColumnCount = 2;
            this.MultiCheckBox.GroupBoxVisible = false;
            this.MultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "納入先順に出力する", 22, ""));
            this.MultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "入金済みも出力する", 22, ""));
            this.MultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "売上伝票の合計金額を出力する", 32, ""));
            this.MultiCheckBox.LabeledLineVisible = true;
            this.MultiCheckBox.Location = new System.Drawing.Point(0, 145);
            this.MultiCheckBox.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBox.Name = "MultiCheckBox";
            this.MultiCheckBox.SelectedIndices = new int[0];
            this.MultiCheckBox.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBox.Size = new System.Drawing.Size(452, 67);
            this.MultiCheckBox.TabIndex = 4;
            this.MultiCheckBox.Text = "出力条件(&F)";
            this.MultiCheckBox.XMargin = 6;
            this.MultiCheckBox.Enter += this.SetStatusMessage;
            // 
            // MultiRadioButtonTax
            // 
            this.MultiRadioButtonTax.AutoTextSize = false;
            this.MultiRadioButtonTax.AutoTopMargin = false;
            this.MultiRadioButtonTax.BindingEntity = null;
            this.MultiRadioButtonTax.ClientProcess = null;
            this.MultiRadioButtonTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上伝票毎", 16, ""));
            this.MultiRadioButtonTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "期間合計", 16, ""));
            this.MultiRadioButtonTax.LabeledLineVisible = true;
            this.MultiRadioButtonTax.Location = new System.Drawing.Point(0, 211);
            this.MultiRadioButtonTax.Name = "MultiRadioButtonTax";
            this.MultiRadioButtonTax.Size = new System.Drawing.Size(560, 40);
            this.MultiRadioButtonTax.TabIndex = 5;
            this.MultiRadioButtonTax.TargetProperty = null;
            this.MultiRadioButtonTax.Text = "消費税の表示(&G)";
            this.MultiRadioButtonTax.XMargin = 6;
            this.MultiRadioButtonTax.YMargin = 6;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.AutoSize = true;
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(463, 136);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(99, 50);
            this.tormetoPanel1.TabIndex = 4;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiCheckBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonTax);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 59);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(562, 251);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.NumberCode;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 46);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += CodeSetBumonGroup_ClickReferButton2;
            this.CodeSetBumonGroup.CodeTextValidating2 += CodeSetBumonGroup_CodeTextValidating2;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 483);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
