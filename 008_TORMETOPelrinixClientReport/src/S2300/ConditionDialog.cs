/*
 * Edits the output conditions for a report dialog that derives from a shared report-condition base
 * form and reads and writes its state through a ReportController. When the control is created, it
 * loads the classification selector and the title list from the controller.
 * InitializeFormItemValues copies the controller's CurrentCondition into the date range,
 * slip-number range, output-type radio group and classification selections, and
 * RetrieveFormItemValues copies the same fields back, so a field added to one method needs its
 * partner in the other. Product-code lookups and the display-digits dialog are handled here, and
 * other reference lookups go to the base class.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary>
    /// 得意先別・出荷明細表 出力条件ダイヤログです。
    /// </summary>
    internal class ConditionDialog : TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase
    {
        #region フィールド

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxSlipNo;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// コントローラを取得します。
        /// </summary>
        private ReportController ReportController
        {
            // The constructor passes a ReportController to the base, so this cast holds for
            // dialogs built through that constructor.
            get { return (ReportController)base.ReportController; }
        }

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 出力条件ダイヤログ クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // InitializeComponent sets AutoSize false on tormetoFlowLayoutPanel2, and the next
            // line turns it back on after the controls exist, so at run time the panel sizes
            // itself to its children.
            InitializeComponent();

            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }

        #endregion コンストラクタ

        #region イベント

        #region タイトルボタンクリック時
        /// <summary>
        /// タイトルボタンクリック時の処理を行います。
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // 基底クラスの処理を呼ぶ。
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }
        #endregion

        #region 出力項目クリック
        /// <summary>
        /// 出力項目ボタンクリック時の処理を行います。
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // 基底クラスの処理を呼ぶ。
            this.ClickOutputItemButton();
        }
        #endregion

        #region 選択されたタイトルによる表示切替
        /// <summary>
        /// 選択されたタイトルによる表示切替を行います。
        /// </summary>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 基底クラスの処理を呼ぶ。
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }
        #endregion

        #endregion イベント

        #region protected メソッド

        #region OnCreateControl
        /// <summary>
        /// 分類項目、出力の種類の設定を行います。
        /// </summary>
        protected override void OnCreateControl()
        {
            // 分類項目(毎)の設定
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            // 分類項目(別明細)の設定
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            // ProgramID is left null by the designer and is set only after both classification
            // lists are loaded.
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;

            // 基底クラスの処理を呼ぶ。
            this.TitleNameSet(this.PelrinixLabeledListBox);

            // Runs after the selector lists and titles are filled, so the base creation step sees
            // populated controls.
            base.OnCreateControl();
        }
        #endregion

        #region InitializeFormItemValues
        /// <summary>
        /// フォームのアイテムに値を設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first, then this dialog's own controls are filled from
            // CurrentCondition.
            base.InitializeFormItemValues();

            // 日付の設定
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Chooses which end of the date range takes focus first, taken from the controller's
            // input-date setting.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 伝票No桁数設定
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.PelrinixSettei)
            {
                // With the PelrinixSettei slip-number setting the boxes take 6 digits, up to 999999.
                // Otherwise they take the 8-digit form, which matches the designer defaults.
                this.RangeNumberBoxSlipNo.MaxLength = 6;
                // MaxLimit is a decimal in the designer, so the int literal is widened here and
                // 999999 is the largest accepted slip number.
                this.RangeNumberBoxSlipNo.MaxLimit = 999999;
            }
            else
            {
                this.RangeNumberBoxSlipNo.MaxLength = 8;
                this.RangeNumberBoxSlipNo.MaxLimit = 99999999;
            }

            // 伝票Noから
            this.RangeNumberBoxSlipNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom.ToString();

            // 伝票Noまで
            this.RangeNumberBoxSlipNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo.ToString();

            // 出力の種類
            this.RadioOutputType.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputCategoryType;

            //分類項目(毎)
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            //分類項目(別明細)
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
        }
        #endregion

        #region RetrieveFormItemValues
        /// <summary>
        /// フォームアイテムの値を取得して格納する。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are stored first, then this dialog's own fields are written into
            // CurrentCondition.
            base.RetrieveFormItemValues();

            // フォームの値を設定
            this.RangeDate.CompleteCurrent();
            // CompleteCurrent and Exchange run before the two int dates are read, so the stored
            // range is whatever state these calls leave in the control.
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

            // 伝票Noから
            if (this.RangeNumberBoxSlipNo.TextFrom == "")
            {
                // An empty From box is stored as 0. InitializeFormItemValues later writes
                // 0.ToString(), so the box reopens showing "0" rather than staying empty.
                this.ReportController.CurrentCondition.CalcNoFrom = 0;
            }
            else
            {
                // int.Parse depends on the box holding digits; at most 8 digits, 99999999, still
                // fits in an int.
                this.ReportController.CurrentCondition.CalcNoFrom = int.Parse(this.RangeNumberBoxSlipNo.TextFrom);
            }

            // 伝票Noまで
            if (this.RangeNumberBoxSlipNo.TextTo == "")
            {
                // An empty To box is stored as 0 in the same way as the From box.
                this.ReportController.CurrentCondition.CalcNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.CalcNoTo = int.Parse(this.RangeNumberBoxSlipNo.TextTo);
            }

            // 出力の種類
            this.ReportController.CurrentCondition.OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;
            //分類項目(毎)
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            //分類項目(別明細)
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
        }
        #endregion

        #region CheckErr
        /// <summary>
        /// エラーチェックを行う。
        /// </summary>
        protected override bool CheckErr()
        {
            // Adds no checks of its own, so validity is decided entirely by the base class.
            return base.CheckErr();
        }
        #endregion

        #region OnRangeCodeSetClickReferButton （参照ボタンが押されたとき）
        /// <summary>
        /// 参照ボタンが押されたときの処理を行います。
        /// </summary>
        /// <param name="pelrinixRefDialog">参照ダイヤログ制御クラス</param>
        /// <param name="e">参照データ取得イベント</param>
        protected override void OnRangeCodeSetClickReferButton(
            PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Product codes get their own lookup dialog here, and every other item ID goes to the
            // base handler.
            switch (e.KomokuID)
            {
                // 商品コードの場合
                case KomokuID.Syohin:

                    // 参照ダイアログの表示
                    PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(
                        this.BaseMultiOutputRange,
                        e.ReferButton,
                        SakuinSystemType.Uriage,
                        SakuinMasterTypeSms.SyohinMaster,
                        OnOffType.On,
                        "",
                        e.InitializeCode);

                    // The dialog status is copied back onto the event so the caller can tell how
                    // the lookup ended.
                    e.DialogResult = result.DialogStatus;
                    // When Target is null, the clicked control's code text is left as it was.
                    if (result.Target != null)
                    {
                        // The chosen product code goes into the control that raised the click,
                        // which can be either end of the range.
                        this.SetCodeText(e.ClickControl, result.Target.SyohinCode);
                    }
                    break;
                default:
                    //他の場合は、計上条件取引先クラスに限らず
                    //処理を呼び出す
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;

            }
        }
        #endregion OnRangeCodeSetClickReferButton （参照ボタンが押されたとき）

        #region OnClickButtonOutputDigit（表示桁数ボタンクリック）

        /// <summary>
        /// 表示桁数ボタンがクリックされたときの処理を行います。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // 先頭の抽出条件を渡す
            var buffCondition = this.ReportController.ConditionCollection.First();

            // ◆表示桁数コントローラの生成
            var controller = new OutputDigitsDialogController(buffCondition, this.ReportController.SysInfo);
            // ダイヤログを生成
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // OKが押された場合のみ返却値をセット
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Leaving inside the using block still disposes the dialog, and no condition
                    // in the collection is changed.
                    return;
                }
            }

            // 各条件クラスに値を反映
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // The dialog edited only the first condition, through its controller. Its six
                // digit settings are copied to every condition here, so with three conditions all
                // three end up with the same TorihikisakiDisplayDigits and the other five values.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
            });
        }

        #endregion OnClickButtonOutputDigit（表示桁数ボタンクリック）

        /// <summary>
        /// ステータスバーに文言を表示を行います。
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // 出力の種類
            if (sender.Equals(this.RadioOutputType))
            {
                // InitializeComponent attaches this handler to Enter on the radio group, list box
                // and classification selector. Each branch shows the Messages of the control that
                // was entered.
                this.StatusMessage = this.RadioOutputType.Messages;
            }
            // タイトル
            else if (sender.Equals(this.PelrinixLabeledListBox))
            {
                this.StatusMessage = this.PelrinixLabeledListBox.Messages;
            }
            // 日付
            else if (sender.Equals(this.RangeDate))
            {
                this.StatusMessage = this.RangeDate.Messages;
            }
            // 分類項目
            else if (sender.Equals(this.PelrinixBunruiItems))
            {
                // A sender that matches none of the branches leaves StatusMessage unchanged.
                this.StatusMessage = this.PelrinixBunruiItems.Messages;
            }

        }

        /// <summary>
        /// 使用しているコントロールのオーバーライド。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the local container is released here, and the base class then handles its own
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion protected メソッド

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Controls inherited from the base class, such as BaseMultiOutputRange, RadioOutputType
        /// and the OK, Cancel and Help buttons, are configured but not created here. The
        /// SetChildIndex calls at the end move them to the front of the z-order. The list box is
        /// loaded with six fixed title entries, and the slip-number box starts with the 8-digit
        /// limits that InitializeFormItemValues may reduce.
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxSlipNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 206);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(600, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(597, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(363, 310);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(459, 310);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(537, 310);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 9;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 112;
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "出荷先別・出荷明細表",
            "商品別・出荷明細表",
            "予備１",
            "予備２",
            "予備３",
            "予備４"});
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 132);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E):";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 73);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 2, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(224, 69);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = false;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxSlipNo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(412, 170);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(403, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A):";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.GengoYear;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 6);
            this.RangeDate.MaxLabelLength = 8;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(386, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // RangeNumberBoxSlipNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxSlipNo, true);
            this.RangeNumberBoxSlipNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxSlipNo.LabelText = "伝票No";
            this.RangeNumberBoxSlipNo.Location = new System.Drawing.Point(6, 45);
            this.RangeNumberBoxSlipNo.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeNumberBoxSlipNo.MaxLabelLength = 8;
            this.RangeNumberBoxSlipNo.MaxLength = 8;
            this.RangeNumberBoxSlipNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxSlipNo.MaxTextLength = 10;
            this.RangeNumberBoxSlipNo.Name = "RangeNumberBoxSlipNo";
            this.RangeNumberBoxSlipNo.ShowCalculator = false;
            this.RangeNumberBoxSlipNo.Size = new System.Drawing.Size(198, 20);
            this.RangeNumberBoxSlipNo.StatusMsg = null;
            this.RangeNumberBoxSlipNo.TabIndex = 2;
            this.RangeNumberBoxSlipNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxSlipNo.TextFrom = "";
            this.RangeNumberBoxSlipNo.TextTo = "";
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.AutoSize = true;
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(228, 67);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(3, 12, 3, 30);
            this.tormetoPanel1.Size = new System.Drawing.Size(181, 100);
            this.tormetoPanel1.TabIndex = 5;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(82, 20);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(82, 48);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(603, 170);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 366);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.StatusMessage = "出力の種類を選択。";
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.PerformLayout();
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
