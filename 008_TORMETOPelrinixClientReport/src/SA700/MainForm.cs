/*
 * Collects the output conditions for an inventory report: the constructor builds the controls and
 * then a ReportController, and the overridden hooks move values between that controller's SysInfo
 * and CurrentCondition and this form's own controls. Those are the period labels, the two
 * classification dropdowns and the line-spacing combo. Each hook calls its base version, first
 * when loading or reading back and last when validating, so the inherited range and output-detail
 * controls are handled there. Validation rejects a lot number range unless lot numbers are the
 * chosen order item. Event handlers keep the line-spacing combo usable only for non-Web,
 * non-tabular output, and copy output-digit settings to every condition.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
    /// <summary>
    /// 出力条件画面係。
    /// </summary>
    public class MainForm : PelrinixReportOutputConditionForm
    {
        /// <summary>
        /// 分類項目'ロットNo'の項目ID
        /// </summary>
        private const int KomokuIdLotNo = 146;

        /// <summary>
        /// InitializeComponent never assigns this container, so the constructor creates it; the
        /// same instance goes to ReportController and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region プロパティ

        //==================================================
        // トランザクションオブジェクト
        //==================================================
        private ReportController ReportController
        {
            // The cast throws InvalidCastException if the base class holds a controller of another
            // type; the setter only stores the value in the base.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 選択されている分類項目(出力順)
        /// </summary>
        public KomokuID SelectedBunruiOrderKomoku
        {
            // This is the same selection that RetrieveFormItemValues saves as OrderKomoku and that
            // ValidateFormItemValues compares with KomokuIdLotNo.
            get { return this.BunruiItems.SelectIDBetu; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MainForm()
        {
            // Controls must exist before the controller is built, because the controller receives
            // this form.
            this.InitializeComponent();

            // Always true after the designer code above; the check still guards against a null
            // container reaching the controller.
            if (null == this.components)
            {
                this.components = new Container();
            }

            // 帳票制御器を構築する
            this.ReportController = new ReportController(this, this.components);
        }

        #region 画面制御系

        /// <summary>
        /// コントロールを初期化する。
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();

            // Hides the item-name and total-row options that the base form would otherwise show.
            this.KomokuNameVisible = false;
            this.OutputTotalRowVisible = false;
        }


        /// <summary>
        /// 帳票コントロールに対して、最初にオブジェクトを反映させる。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            // Replaces the designer's placeholder text with the stock period built from SysInfo's
            // from/to dates; Trim drops the surrounding padding.
            this.LabelZaikoKikan.Text = KomokuEdit.EditDateFromTo(this.ReportController.SysInfo.Nengo
                , (Int16)1
                , this.ReportController.SysInfo.ZaiYMDFrom
                , this.ReportController.SysInfo.ZaiYMDTo).Trim();

            // The processing-date label shows the formatted date and the time, separated by one
            // space.
            this.LabelSyoribi.Text = KomokuEdit.EditDateGengo(this.ReportController.SysInfo.Nengo
                , (Int16)1
                , (int)this.ReportController.SysInfo.ZaikoYMDDate) + " " + this.ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");

            // Both dropdowns are filled only when Key1IDList is present; if it is null, neither
            // list gets items, but the ProgramID and selection steps below still run.
            if (this.ReportController.Key1IDList != null)
            {
                // 分類項目(ドロップダウン)のデフォルト値を設定する。
                this.BunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
                this.BunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            }

            // The designer leaves these null, so they are set here from the form's program ID and
            // the controller's caption.
            this.BunruiItems.ProgramID = this.ProgramId;
            this.BunruiItems.ProgramName = this.ReportController.Caption;

            // Restores the saved selections; RetrieveFormItemValues writes them back with the same
            // pairing, Key2 to SelectIDBetu's sibling SelectIDGoto and OrderKomoku to
            // SelectIDBetu.
            this.BunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key2;
            this.BunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.OrderKomoku;

            // 行間隔
            this.LabeledComboBoxGyoKankaku.SelectedIndex = this.ReportController.CurrentCondition.GyoKankaku;
        }


        /// <summary>
        /// ダイアログを表示することの可否
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateFormItemValues()
        {
            // The check applies only when the lot option is on and the order item is not lot
            // number (146). For example, if row 3 selects item 146 with an empty From code and a
            // To code of "A01", the condition is true, the message is shown and false is returned.
            // If the order item is 146, the five rows are not checked.
            if (this.ReportController.SysInfo.LotOption == OnOffType.On && (int)this.BunruiItems.SelectIDBetu != KomokuIdLotNo)
            {
                if ((int)this.BaseMultiOutputRange.SelectID1 == KomokuIdLotNo
                    && (!String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1)
                    || !String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1)) // 分類項目に'ロットNo'が指定されてない状態で値が入力されてたらアラーム
                     || ((int)this.BaseMultiOutputRange.SelectID2 == KomokuIdLotNo
                    && (!String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2)
                    || !String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2)))
                     || ((int)this.BaseMultiOutputRange.SelectID3 == KomokuIdLotNo
                    && (!String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3)
                    || !String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3)))
                     || ((int)this.BaseMultiOutputRange.SelectID4 == KomokuIdLotNo
                    && (!String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4)
                    || !String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4)))
                     || ((int)this.BaseMultiOutputRange.SelectID5 == KomokuIdLotNo
                    && (!String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5)
                    || !String.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5))))
                {

                    // Returning false here skips the base validation entirely.
                    TormetoMessageBox.ShowExclamation(this
                                      , "分類項目に'ロットNo'が指定されていないときにロットNoの出力範囲を指定することはできません。"
                                      , this.ReportController.Caption);

                    return false;
                }
            }
            // Reached when the lot rule passes or does not apply; the base rules decide the final
            // result.
            return base.ValidateFormItemValues();
        }


        /// <summary>
        /// 帳票コントロールから、帳票条件のプロパティにデータを反映させる。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base version runs first so that the inherited conditions are saved before this
            // form's own values.
            base.RetrieveFormItemValues();

            // Mirrors the loading in InitializeFormItemValues, so a load followed by a retrieve
            // round-trips the selections unchanged.
            this.ReportController.CurrentCondition.Key2 = this.BunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.OrderKomoku = this.BunruiItems.SelectIDBetu;

            // 行間隔
            this.ReportController.CurrentCondition.GyoKankaku = this.LabeledComboBoxGyoKankaku.SelectedIndex;
        }
        #endregion

        #region 各イベント処理
        /// <summary>
        /// 出力物変更時
        /// </summary>
        private void OutputHeader_OutputMethodChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 範囲指定の参照コールバック
        /// </summary>
        /// <param name="pelrinixRefDialog"></param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Only product-code ranges open the product search here; every other item ID uses the
            // base behaviour.
            switch (e.KomokuID)
            {
                case KomokuID.SyohinCode:

                    // The search opens with fixed settings and the code already typed in the range
                    // box as its start value.
                    var refResult = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange
                                        , e.ReferButton
                                        , SakuinSystemType.HanbaiPelrinixFree
                                        , SakuinMasterTypeSms.SmsForSms
                                        , OnOffType.Off
                                        , ""
                                        , e.InitializeCode);

                    // The dialog status is always passed back, but the range text changes only
                    // when a product was actually picked.
                    e.DialogResult = refResult.DialogStatus;
                    if (refResult.Target != null)
                    {
                        base.SetCodeText(e.ClickControl, refResult.Target.SyohinCode);
                    }
                    break;

                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }
        /// <summary>
        /// 標準表以外の時は行間隔を使用不可
        /// </summary>
        private void CheckOutputDetails_ItemCheckedChanged(object sender, TORMETO.Controls.MultiCheckItemEventArgs e)
        {
            // Line spacing can be chosen only while tabular output is unchecked and the output is
            // not Web, the same rule that is reapplied whenever the output method changes.
            this.LabeledComboBoxGyoKankaku.Enabled = OutputHeader.SelectedOutputMethodType != OutputMethodType.Web && !TabularChecked;
        }
        /// <summary>
        /// 出力物変更時（Web出力または標準表以外の時は行間隔を使用不可）
        /// </summary>
        private void OutputHeader_OutputMethodChanged_1(object sender, EventArgs e)
        {
            // The same rule as in CheckOutputDetails_ItemCheckedChanged: Web output always
            // disables the combo; otherwise it is enabled only while tabular output is unchecked.
            if (OutputHeader.SelectedOutputMethodType == OutputMethodType.Web)
            {
                this.LabeledComboBoxGyoKankaku.Enabled = false;
            }else
            {
                this.LabeledComboBoxGyoKankaku.Enabled = !TabularChecked;
            }
        }

        /// <summary>
        /// 出力項目設定ボタン
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // The item selection dialog and its results are handled entirely by the controller.
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        /// 出力桁数設定ボタン
        /// </summary>
        private void ButtonOutputDigit_Click(object sender, EventArgs e)
        {
            // First() throws InvalidOperationException if the collection is empty, so at least one
            // condition must exist.
            BESA700Condition firstCondition = this.ReportController.ConditionCollection.First();

            // The dialog edits controller.Condition, starting from the first condition's values.
            OutputDigitsDialogController controller =
                new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On any result other than OK, no condition is changed; the using block disposes
                // the dialog on both paths.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            // Every condition, including the first, receives the four digit settings edited on the
            // first. This keeps them identical whichever condition is output.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
            });
        }

        /// <summary>
        /// Disposes the container created in the constructor, which was also handed to
        /// ReportController, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// Designer layout that positions the inherited controls, hooks the checkbox, output-method
        /// and button events, and hides the OK, print-settings, colour and text-file parts. The
        /// line-spacing combo gets two entries, so its SelectedIndex is -1, 0 or 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxTerm = new TORMETO.Controls.TormetoGroupBox();
            this.LabelSyoribi = new TORMETO.Controls.TormetoLabel();
            this.LabelDate = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKikan = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedTerm = new TORMETO.Controls.TormetoLabel();
            this.BunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.PanelOutputButton = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonOutputDigit = new TORMETO.Controls.TormetoButton();
            this.GroupBoxLineMargin = new TORMETO.Controls.TormetoGroupBox();
            this.LabelLineMargin = new TORMETO.Controls.TormetoLabel();
            this.LabeledComboBoxGyoKankaku = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.GroupBoxTerm.SuspendLayout();
            this.PanelOutputButton.SuspendLayout();
            this.GroupBoxLineMargin.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 525);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.BaseMultiOutputRange.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 351);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // ButtonColorSetting
            // 
            this.ButtonColorSetting.Location = new System.Drawing.Point(108, 537);
            this.ButtonColorSetting.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(12, 452);
            this.CheckOutputDetails.Margin = new System.Windows.Forms.Padding(0, 11, 0, 15);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(545, 58);
            this.CheckOutputDetails.TabIndex = 3;
            this.CheckOutputDetails.ItemCheckedChanged += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.CheckOutputDetails_ItemCheckedChanged);
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 537);
            this.ButtonPrintSettings.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            // 
            // OutputHeader
            // 
            this.OutputHeader.OutputMethodChanged += new System.EventHandler(this.OutputHeader_OutputMethodChanged_1);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(329, 537);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(407, 537);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(485, 537);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxTerm);
            this.FlowLayoutPanel.Controls.Add(this.BunruiItems);
            this.FlowLayoutPanel.Controls.Add(this.PanelOutputButton);
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxLineMargin);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 168);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(548, 182);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // GroupBoxTerm
            // 
            this.GroupBoxTerm.AutoTopMargin = false;
            this.GroupBoxTerm.BottomControl = null;
            this.GroupBoxTerm.Controls.Add(this.LabelSyoribi);
            this.GroupBoxTerm.Controls.Add(this.LabelDate);
            this.GroupBoxTerm.Controls.Add(this.LabelZaikoKikan);
            this.GroupBoxTerm.Controls.Add(this.LabelStockedTerm);
            this.FlowLayoutPanel.SetFlowBreak(this.GroupBoxTerm, true);
            this.GroupBoxTerm.LabeledLineVisible = true;
            this.GroupBoxTerm.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxTerm.Name = "GroupBoxTerm";
            this.GroupBoxTerm.Padding = new System.Windows.Forms.Padding(0, 8, 12, 0);
            this.GroupBoxTerm.Size = new System.Drawing.Size(545, 55);
            this.GroupBoxTerm.TabIndex = 0;
            this.GroupBoxTerm.TabStop = false;
            this.GroupBoxTerm.Text = "集計期間";
            // 
            // LabelSyoribi
            // 
            this.LabelSyoribi.AutoTextSize = false;
            this.LabelSyoribi.Location = new System.Drawing.Point(72, 40);
            this.LabelSyoribi.MaxTextLength = 26;
            this.LabelSyoribi.Name = "LabelSyoribi";
            this.LabelSyoribi.Size = new System.Drawing.Size(129, 20);
            this.LabelSyoribi.TabIndex = 0;
            this.LabelSyoribi.Text = "平成 XX/XX/XX　XX:XX";
            // 
            // LabelDate
            // 
            this.LabelDate.Location = new System.Drawing.Point(6, 40);
            this.LabelDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelDate.MaxTextLength = 10;
            this.LabelDate.Name = "LabelDate";
            this.LabelDate.Size = new System.Drawing.Size(60, 20);
            this.LabelDate.TabIndex = 0;
            this.LabelDate.Text = "処理日";
            // 
            // LabelZaikoKikan
            // 
            this.LabelZaikoKikan.AutoTextSize = false;
            this.LabelZaikoKikan.Location = new System.Drawing.Point(72, 20);
            this.LabelZaikoKikan.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelZaikoKikan.MaxTextLength = 25;
            this.LabelZaikoKikan.Name = "LabelZaikoKikan";
            this.LabelZaikoKikan.Size = new System.Drawing.Size(185, 20);
            this.LabelZaikoKikan.TabIndex = 0;
            this.LabelZaikoKikan.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
            // 
            // LabelStockedTerm
            // 
            this.LabelStockedTerm.Location = new System.Drawing.Point(6, 20);
            this.LabelStockedTerm.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelStockedTerm.MaxTextLength = 10;
            this.LabelStockedTerm.Name = "LabelStockedTerm";
            this.LabelStockedTerm.Size = new System.Drawing.Size(60, 20);
            this.LabelStockedTerm.TabIndex = 0;
            this.LabelStockedTerm.Text = "在庫期間";
            // 
            // BunruiItems
            // 
            this.BunruiItems.ControlProp.TitleText1 = "別";
            this.BunruiItems.ControlProp.TitleText2 = "出力順";
            this.BunruiItems.ControlProp.TitleText3 = "";
            this.BunruiItems.ControlProp.TitleText4 = "";
            this.BunruiItems.ControlText = "分類項目(&R)";
            this.BunruiItems.Location = new System.Drawing.Point(0, 63);
            this.BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.BunruiItems.Name = "BunruiItems";
            this.BunruiItems.ProgramID = null;
            this.BunruiItems.ProgramName = null;
            this.BunruiItems.Size = new System.Drawing.Size(402, 71);
            this.BunruiItems.TabIndex = 1;
            // 
            // PanelOutputButton
            // 
            this.PanelOutputButton.Controls.Add(this.ButtonOutputItem);
            this.PanelOutputButton.Controls.Add(this.ButtonOutputDigit);
            this.PanelOutputButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel.SetFlowBreak(this.PanelOutputButton, true);
            this.PanelOutputButton.Location = new System.Drawing.Point(401, 54);
            this.PanelOutputButton.Margin = new System.Windows.Forms.Padding(0);
            this.PanelOutputButton.Name = "PanelOutputButton";
            this.PanelOutputButton.Padding = new System.Windows.Forms.Padding(0);
            this.PanelOutputButton.Size = new System.Drawing.Size(147, 80);
            this.PanelOutputButton.TabIndex = 6;
            // 
            // ButtonOutputItem
            // 
            this.CommandManager.SetCommandItem(this.ButtonOutputItem, null);
            this.ButtonOutputItem.Location = new System.Drawing.Point(48, 18);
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
            // ButtonOutputDigit
            // 
            this.CommandManager.SetCommandItem(this.ButtonOutputDigit, null);
            this.ButtonOutputDigit.Location = new System.Drawing.Point(48, 46);
            this.ButtonOutputDigit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputDigit.MaxTextLength = 16;
            this.ButtonOutputDigit.Name = "ButtonOutputDigit";
            this.ButtonOutputDigit.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputDigit.TabIndex = 0;
            this.ButtonOutputDigit.TabStop = false;
            this.ButtonOutputDigit.Text = "出力桁数(&T)...";
            this.ButtonOutputDigit.UseVisualStyleBackColor = true;
            this.ButtonOutputDigit.Click += new System.EventHandler(this.ButtonOutputDigit_Click);
            // 
            // GroupBoxLineMargin
            // 
            this.GroupBoxLineMargin.BottomControl = null;
            this.GroupBoxLineMargin.Controls.Add(this.LabelLineMargin);
            this.GroupBoxLineMargin.Controls.Add(this.LabeledComboBoxGyoKankaku);
            this.GroupBoxLineMargin.LabeledLineVisible = true;
            this.GroupBoxLineMargin.Location = new System.Drawing.Point(0, 142);
            this.GroupBoxLineMargin.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxLineMargin.Name = "GroupBoxLineMargin";
            this.GroupBoxLineMargin.Padding = new System.Windows.Forms.Padding(0, 8, 12, 12);
            this.GroupBoxLineMargin.Size = new System.Drawing.Size(129, 40);
            this.GroupBoxLineMargin.TabIndex = 2;
            this.GroupBoxLineMargin.TabStop = false;
            this.GroupBoxLineMargin.Text = "出力条件(&O)";
            // 
            // LabelLineMargin
            // 
            this.LabelLineMargin.Location = new System.Drawing.Point(108, 20);
            this.LabelLineMargin.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelLineMargin.MaxTextLength = 4;
            this.LabelLineMargin.Name = "LabelLineMargin";
            this.LabelLineMargin.Size = new System.Drawing.Size(24, 20);
            this.LabelLineMargin.TabIndex = 1;
            this.LabelLineMargin.Text = "行";
            // 
            // LabeledComboBoxGyoKankaku
            // 
            this.LabeledComboBoxGyoKankaku.ClientProcess = null;
            this.LabeledComboBoxGyoKankaku.DropDownWidth = 42;
            this.LabeledComboBoxGyoKankaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxGyoKankaku.Items.AddRange(new object[] {
            "０",
            "１"});
            this.LabeledComboBoxGyoKankaku.LabelText = "行間隔";
            this.LabeledComboBoxGyoKankaku.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxGyoKankaku.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledComboBoxGyoKankaku.MaxLabelLength = 9;
            this.LabeledComboBoxGyoKankaku.MaxTextLength = 7;
            this.LabeledComboBoxGyoKankaku.Name = "LabeledComboBoxGyoKankaku";
            this.LabeledComboBoxGyoKankaku.SelectedIndex = -1;
            this.LabeledComboBoxGyoKankaku.SelectedItem = null;
            this.LabeledComboBoxGyoKankaku.SelectedText = "";
            this.LabeledComboBoxGyoKankaku.SelectedValue = null;
            this.LabeledComboBoxGyoKankaku.Size = new System.Drawing.Size(96, 20);
            this.LabeledComboBoxGyoKankaku.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(569, 571);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "MainForm";
            this.ReferVisible = true;
            this.Text = "棚卸表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.ButtonColorSetting, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.GroupBoxTerm.ResumeLayout(false);
            this.PanelOutputButton.ResumeLayout(false);
            this.GroupBoxLineMargin.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoGroupBox GroupBoxTerm;
        /// <summary>
        /// LabelSyoribi and LabelZaikoKikan keep their designer placeholder text until
        /// InitializeFormItemValues fills them.
        /// </summary>
        private TORMETO.Controls.TormetoLabel LabelSyoribi;
        private TORMETO.Controls.TormetoLabel LabelDate;
        private TORMETO.Controls.TormetoLabel LabelZaikoKikan;
        private TORMETO.Controls.TormetoLabel LabelStockedTerm;
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems BunruiItems;
        private TORMETO.Controls.TormetoGroupBox GroupBoxLineMargin;
        private TORMETO.Controls.TormetoLabel LabelLineMargin;
        /// <summary>
        /// Its SelectedIndex is stored directly as the condition's GyoKankaku.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxGyoKankaku;
        private TORMETO.Controls.TormetoPanel PanelOutputButton;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonOutputDigit;
        #endregion
        #endregion
    }
}
