using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    public class MainForm : Pelrinix.Common.PelrinixReportOutputConditionForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxOutputOrder;
        private TORMETO.Controls.TormetoLabel LabelLineMargin;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxGyoKankaku;
        private TORMETO.Controls.TormetoGroupBox GroupBoxSyutsuryokuJoken;
        private TORMETO.Controls.TormetoGroupBox GroupBoxTerm;
        private TORMETO.Controls.TormetoLabel LabelStockedTerm;
        private TORMETO.Controls.TormetoLabel LabelDate;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabel LabelZaikoKikan;
        private TORMETO.Controls.TormetoLabel LabelSyoribi;
        private TORMETO.Controls.TormetoLabel LabelStockedDate2;
        private TORMETO.Controls.TormetoLabel LabelDate2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCyobosu;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonOutputDigit;
        private TORMETO.Controls.TormetoCheckBox CheckBoxIsLotTaniOutput;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateLotYukoKigen;
        private TORMETO.Controls.TormetoLabel LabelLotYukoKigen;
        private TORMETO.Controls.TormetoCheckBox CheckBoxNotOutputProhibitionLot;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;

        /// <summary>
        /// ロット単位で出力するか
        /// </summary>
        public bool IsLotTaniOutput
        {
            get
            {
                // ロットオプションが無効、または当画面をオープンしていない場合にロット単位で出力を行わない。
                if (this.ReportController == null ||
                    this.ReportController.SysInfo == null ||
                    this.ReportController.SysInfo.LotOption == BusinessEntity.OnOffType.OFF)
                {
                    return false;
                }

                return this.CheckBoxIsLotTaniOutput?.Checked ?? false;
            }
        }

        /// <summary>
        /// コントローラを取得します。
        /// </summary>
        private ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }

            set
            {
                base.ReportController = value;
            }
        }

        /// <summary>
        /// 棚卸調査表出力画面のメインフォームです。
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            this.ReportController = new ReportController(this, this.components);
        }

        protected override void InitializeControls()
        {
            base.InitializeControls();

            this.LabelZaikoKikan.Text = TORMETO.Pelrinix.ClTools.KomokuEdit.EditDateFromTo(
                this.ReportController.SysInfo.Nengo,
                (short)1,
                this.ReportController.SysInfo.ZaiYMDFrom,
                this.ReportController.SysInfo.ZaiYMDTo).Trim();

            this.LabelSyoribi.Text =
                TORMETO.Pelrinix.ClTools.KomokuEdit.EditDateGengo(
                    this.ReportController.SysInfo.Nengo,
                    (short)1,
                    (int)this.ReportController.SysInfo.ZaikoYMDDate)
                + " " + this.ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");

            this.KomokuNameVisible = false;
            this.OutputTotalRowVisible = false;

            // ロットオプションがOFFの場合はロット単位関連の入力項目を非表示にする
            if (this.ReportController.SysInfo.LotOption == BusinessEntity.OnOffType.OFF)
            {
                this.CheckBoxIsLotTaniOutput.Visible = false;
                this.LabeledDateLotYukoKigen.Visible = false;
                this.LabelLotYukoKigen.Visible = false;
                this.CheckBoxNotOutputProhibitionLot.Visible = false;

                this.Height = this.Height - (this.CheckBoxIsLotTaniOutput.Height + this.CheckBoxIsLotTaniOutput.Margin.Top + this.LabeledDateLotYukoKigen.Height + this.LabeledDateLotYukoKigen.Margin.Top);
            }
            else
            {
                this.LabeledDateLotYukoKigen.CalendarStyle = this.ReportController.SysInfo.CalendarStyle;
            }
        }

        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

            this.LabeledComboBoxOutputOrder.SelectedIndex = this.ReportController.CurrentCondition.OrderKomoku == BusinessEntity.KomokuID.LocationNo ? 0 : 1;
            this.LabeledComboBoxGyoKankaku.SelectedIndex = this.ReportController.CurrentCondition.GyoKankaku;

            this.CheckBoxCyobosu.Checked = this.ReportController.CurrentCondition.IsOutputAllSyohin;
            this.CheckBoxIsLotTaniOutput.Checked = this.ReportController.CurrentCondition.IsLotTaniOutput;

            this.LabeledDateLotYukoKigen.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
            this.LabeledDateLotYukoKigen.IntDate = this.ReportController.CurrentCondition.LotYukoKigenFrom;
            this.LabelLotYukoKigen.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
            this.CheckBoxNotOutputProhibitionLot.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
            this.CheckBoxNotOutputProhibitionLot.Checked = this.ReportController.CurrentCondition.IsNotOutputProhibitionLot;
        }

        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();

            this.ReportController.CurrentCondition.OrderKomoku = this.LabeledComboBoxOutputOrder.SelectedIndex == 0 ? BusinessEntity.KomokuID.LocationNo : BusinessEntity.KomokuID.SyohinNo;
            this.ReportController.CurrentCondition.GyoKankaku = this.LabeledComboBoxGyoKankaku.SelectedIndex;

            this.ReportController.CurrentCondition.IsOutputAllSyohin = this.CheckBoxCyobosu.Checked;

            this.ReportController.CurrentCondition.IsLotTaniOutput = this.CheckBoxIsLotTaniOutput.Checked;

            this.LabeledDateLotYukoKigen.Complete();
            this.ReportController.CurrentCondition.LotYukoKigenFrom = this.LabeledDateLotYukoKigen.IntDate;
            this.ReportController.CurrentCondition.IsNotOutputProhibitionLot = this.CheckBoxNotOutputProhibitionLot.Checked;
        }

        /// <summary>
        /// 出力条件入力値の内容を検証します。
        /// </summary>
        /// <returns>有効な値ならtrue、それ以外はfalse</returns>
        protected override bool ValidateFormItemValues()
        {
            if (this.ReportController.SysInfo.LotOption == BusinessEntity.OnOffType.ON && this.CheckBoxIsLotTaniOutput.Checked == false)
            {
                //「ロット単位で出力しない」を選択したとき、出力範囲にロットを指定出来ないようにする。
                //bug.net SA600d 00005次.bug129
                if ((BaseMultiOutputRange.SelectID1 == BusinessEntity.KomokuID.LotNo)
                        && !(string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1) && string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1))
                    ||
                    (BaseMultiOutputRange.SelectID2 == BusinessEntity.KomokuID.LotNo)
                        && !(string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2) && string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2))
                    ||
                    (BaseMultiOutputRange.SelectID3 == BusinessEntity.KomokuID.LotNo)
                        && !(string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3) && string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3))
                    ||
                    (BaseMultiOutputRange.SelectID4 == BusinessEntity.KomokuID.LotNo)
                        && !(string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4) && string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4))
                    ||
                    (BaseMultiOutputRange.SelectID5 == BusinessEntity.KomokuID.LotNo)
                        && !(string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5) && string.IsNullOrEmpty(this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5)))
                {
                    TormetoMessageBox.ShowExclamation(this, "ロット単位で出力しないときにロットNoの出力範囲を指定することはできません。", this.ReportController.Caption);
                    return false;
                }
            }

            return base.ValidateFormItemValues();
        }

        private void OutputHeader_OutputMethodChanged(object sender, EventArgs e)
        {
            if (this.OutputHeader.SelectedOutputMethodType == TORMETO.BaseFramework.OutputMethodType.TabularOutput)
            {
                // 表形式出力は行間隔を入力無効
                this.LabeledComboBoxGyoKankaku.Enabled = false;
            }
            else
            {
                // 行間隔表示の判定
                this.LabeledComboBoxGyoKankaku.Enabled = !this.TabularChecked;
            }
        }
        
        private void CheckOutputDetails_ItemCheckedChanged(object sender, TORMETO.Controls.MultiCheckItemEventArgs e)
        {
            this.LabeledComboBoxGyoKankaku.Enabled = !this.TabularChecked; // 行間隔表示の判定
        }

        protected override void OnRangeCodeSetClickReferButton(Pelrinix.Common.PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
        {
            if (e.KomokuID == BusinessEntity.KomokuID.SyohinNo)
            {
                var ret = pelrinixRefDialog.ShowSms(
                    this.BaseMultiOutputRange,
                    e.ReferButton,
                    BusinessEntity.SakuinSystemType.Tormeto600,
                    BusinessEntity.SakuinMasterTypeSms.Syohin,
                    BusinessEntity.OnOffType.OFF,
                    string.Empty,
                    e.InitializeCode);

                e.DialogResult = ret.DialogStatus;

                if (ret.Target != null)
                {
                    base.SetCodeText(e.ClickControl, ret.Target.SyohinCode);
                }
            }
            else
            {
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ReportController.ShowItemSelectDialog(this);
        }

        private void ButtonOutputDigit_Click(object sender, EventArgs e)
        {
            var firstCondition = this.ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(firstCondition, ReportController.SysInfo);
            using (var dialog = new UIParts.Dialogs.PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            this.ReportController.ConditionCollection.ForEach((condition) =>
            {
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
            });
        }

        private void CheckBoxIsLotTaniOutput_CheckedChanged(object sender, EventArgs e)
        {
            this.LabeledDateLotYukoKigen.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
            this.LabelLotYukoKigen.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
            this.CheckBoxNotOutputProhibitionLot.Enabled = this.CheckBoxIsLotTaniOutput.Checked;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxTerm = new TORMETO.Controls.TormetoGroupBox();
            this.LabelSyoribi = new TORMETO.Controls.TormetoLabel();
            this.LabelDate = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKikan = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedTerm = new TORMETO.Controls.TormetoLabel();
            this.GroupBoxSyutsuryokuJoken = new TORMETO.Controls.TormetoGroupBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledComboBoxOutputOrder = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxGyoKankaku = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelLineMargin = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonOutputDigit = new TORMETO.Controls.TormetoButton();
            this.CheckBoxCyobosu = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxIsLotTaniOutput = new TORMETO.Controls.TormetoCheckBox();
            this.LabeledDateLotYukoKigen = new TORMETO.Controls.TormetoLabeledDate();
            this.LabelLotYukoKigen = new TORMETO.Controls.TormetoLabel();
            this.CheckBoxNotOutputProhibitionLot = new TORMETO.Controls.TormetoCheckBox();
            this.LabelStockedDate2 = new TORMETO.Controls.TormetoLabel();
            this.LabelDate2 = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel.SuspendLayout();
            this.GroupBoxTerm.SuspendLayout();
            this.GroupBoxSyutsuryokuJoken.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 547);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FunctionBar.Size = new System.Drawing.Size(572, 24);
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 374);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(550, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // ButtonColorSetting
            // 
            this.ButtonColorSetting.Location = new System.Drawing.Point(108, 649);
            this.ButtonColorSetting.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            this.ButtonColorSetting.Size = new System.Drawing.Size(84, 22);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckOutputDetails.Location = new System.Drawing.Point(12, 475);
            this.CheckOutputDetails.Margin = new System.Windows.Forms.Padding(0, 11, 0, 15);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(550, 57);
            this.CheckOutputDetails.TabIndex = 3;
            this.CheckOutputDetails.ItemCheckedChanged += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.CheckOutputDetails_ItemCheckedChanged);
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 537);
            this.ButtonPrintSettings.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.ButtonPrintSettings.Size = new System.Drawing.Size(90, 22);
            // 
            // OutputHeader
            // 
            this.OutputHeader.Margin = new System.Windows.Forms.Padding(9, 10, 9, 0);
            this.OutputHeader.Size = new System.Drawing.Size(554, 88);
            this.OutputHeader.OutputMethodChanged += new System.EventHandler(this.OutputHeader_OutputMethodChanged);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(488, 537);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            this.ButtonOK.Size = new System.Drawing.Size(72, 22);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(488, 537);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            this.ButtonCancel.Size = new System.Drawing.Size(72, 22);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(488, 537);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(9, 30, 9, 30);
            this.ButtonHelp.Size = new System.Drawing.Size(72, 22);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxTerm);
            this.FlowLayoutPanel.Controls.Add(this.GroupBoxSyutsuryokuJoken);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 168);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(550, 205);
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
            this.GroupBoxTerm.Size = new System.Drawing.Size(550, 55);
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
            this.LabelZaikoKikan.Location = new System.Drawing.Point(72, 20);
            this.LabelZaikoKikan.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelZaikoKikan.MaxTextLength = 31;
            this.LabelZaikoKikan.Name = "LabelZaikoKikan";
            this.LabelZaikoKikan.Size = new System.Drawing.Size(186, 20);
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
            // GroupBoxSyutsuryokuJoken
            // 
            this.GroupBoxSyutsuryokuJoken.AutoSize = true;
            this.GroupBoxSyutsuryokuJoken.BottomControl = null;
            this.GroupBoxSyutsuryokuJoken.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.GroupBoxSyutsuryokuJoken.LabeledLineVisible = true;
            this.GroupBoxSyutsuryokuJoken.Location = new System.Drawing.Point(0, 63);
            this.GroupBoxSyutsuryokuJoken.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.GroupBoxSyutsuryokuJoken.Name = "GroupBoxSyutsuryokuJoken";
            this.GroupBoxSyutsuryokuJoken.Padding = new System.Windows.Forms.Padding(0);
            this.GroupBoxSyutsuryokuJoken.Size = new System.Drawing.Size(548, 142);
            this.GroupBoxSyutsuryokuJoken.TabIndex = 1;
            this.GroupBoxSyutsuryokuJoken.TabStop = false;
            this.GroupBoxSyutsuryokuJoken.Text = "出力条件(&O)";
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxCyobosu);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxIsLotTaniOutput);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledDateLotYukoKigen);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabelLotYukoKigen);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBoxNotOutputProhibitionLot);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 20);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(548, 110);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxOutputOrder);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxGyoKankaku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabelLineMargin);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(138, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // LabeledComboBoxOutputOrder
            // 
            this.LabeledComboBoxOutputOrder.ClientProcess = null;
            this.LabeledComboBoxOutputOrder.DropDownWidth = 78;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxOutputOrder, true);
            this.LabeledComboBoxOutputOrder.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxOutputOrder.Items.AddRange(new object[] {
            "ﾛｹｰｼｮﾝNo",
            "商  品"});
            this.LabeledComboBoxOutputOrder.LabelText = "出力順";
            this.LabeledComboBoxOutputOrder.Location = new System.Drawing.Point(6, 0);
            this.LabeledComboBoxOutputOrder.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledComboBoxOutputOrder.MaxLabelLength = 9;
            this.LabeledComboBoxOutputOrder.MaxTextLength = 13;
            this.LabeledComboBoxOutputOrder.Name = "LabeledComboBoxOutputOrder";
            this.LabeledComboBoxOutputOrder.SelectedIndex = -1;
            this.LabeledComboBoxOutputOrder.SelectedItem = null;
            this.LabeledComboBoxOutputOrder.SelectedText = "";
            this.LabeledComboBoxOutputOrder.SelectedValue = null;
            this.LabeledComboBoxOutputOrder.Size = new System.Drawing.Size(132, 20);
            this.LabeledComboBoxOutputOrder.TabIndex = 0;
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
            this.LabeledComboBoxGyoKankaku.Location = new System.Drawing.Point(6, 25);
            this.LabeledComboBoxGyoKankaku.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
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
            // LabelLineMargin
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabelLineMargin, true);
            this.LabelLineMargin.Location = new System.Drawing.Point(107, 25);
            this.LabelLineMargin.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.LabelLineMargin.MaxTextLength = 4;
            this.LabelLineMargin.Name = "LabelLineMargin";
            this.LabelLineMargin.Size = new System.Drawing.Size(24, 20);
            this.LabelLineMargin.TabIndex = 1;
            this.LabelLineMargin.Text = "行";
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ButtonOutputItem);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ButtonOutputDigit);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel3, true);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(452, 0);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(315, 0, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(96, 50);
            this.tormetoFlowLayoutPanel3.TabIndex = 8;
            // 
            // ButtonOutputItem
            // 
            this.CommandManager.SetCommandItem(this.ButtonOutputItem, null);
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.ButtonOutputItem, true);
            this.ButtonOutputItem.Location = new System.Drawing.Point(0, 0);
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
            this.ButtonOutputDigit.Location = new System.Drawing.Point(0, 27);
            this.ButtonOutputDigit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ButtonOutputDigit.MaxTextLength = 16;
            this.ButtonOutputDigit.Name = "ButtonOutputDigit";
            this.ButtonOutputDigit.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputDigit.TabIndex = 0;
            this.ButtonOutputDigit.TabStop = false;
            this.ButtonOutputDigit.Text = "出力桁数(&T)...";
            this.ButtonOutputDigit.UseVisualStyleBackColor = true;
            this.ButtonOutputDigit.Click += new System.EventHandler(this.ButtonOutputDigit_Click);
            // 
            // CheckBoxCyobosu
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxCyobosu, true);
            this.CheckBoxCyobosu.Location = new System.Drawing.Point(6, 51);
            this.CheckBoxCyobosu.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.CheckBoxCyobosu.MaxTextLength = 31;
            this.CheckBoxCyobosu.Name = "CheckBoxCyobosu";
            this.CheckBoxCyobosu.Size = new System.Drawing.Size(186, 20);
            this.CheckBoxCyobosu.TabIndex = 2;
            this.CheckBoxCyobosu.Text = "帳簿数０の商品も出力する";
            this.CheckBoxCyobosu.UseVisualStyleBackColor = true;
            // 
            // CheckBoxIsLotTaniOutput
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.CheckBoxIsLotTaniOutput, true);
            this.CheckBoxIsLotTaniOutput.Location = new System.Drawing.Point(6, 70);
            this.CheckBoxIsLotTaniOutput.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxIsLotTaniOutput.MaxTextLength = 30;
            this.CheckBoxIsLotTaniOutput.Name = "CheckBoxIsLotTaniOutput";
            this.CheckBoxIsLotTaniOutput.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxIsLotTaniOutput.TabIndex = 3;
            this.CheckBoxIsLotTaniOutput.Text = "ロット単位で出力する";
            this.CheckBoxIsLotTaniOutput.UseVisualStyleBackColor = true;
            this.CheckBoxIsLotTaniOutput.CheckedChanged += new System.EventHandler(this.CheckBoxIsLotTaniOutput_CheckedChanged);
            // 
            // LabeledDateLotYukoKigen
            // 
            this.LabeledDateLotYukoKigen.AllowEmpty = true;
            this.LabeledDateLotYukoKigen.ClientProcess = null;
            this.LabeledDateLotYukoKigen.Holidays = null;
            this.LabeledDateLotYukoKigen.LabelText = "ロット有効期限";
            this.LabeledDateLotYukoKigen.Location = new System.Drawing.Point(22, 90);
            this.LabeledDateLotYukoKigen.Margin = new System.Windows.Forms.Padding(22, 1, 0, 0);
            this.LabeledDateLotYukoKigen.MaxLabelLength = 16;
            this.LabeledDateLotYukoKigen.Name = "LabeledDateLotYukoKigen";
            this.LabeledDateLotYukoKigen.Size = new System.Drawing.Size(234, 20);
            this.LabeledDateLotYukoKigen.TabIndex = 4;
            // 
            // LabelLotYukoKigen
            // 
            this.LabelLotYukoKigen.Location = new System.Drawing.Point(261, 90);
            this.LabelLotYukoKigen.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.LabelLotYukoKigen.MaxTextLength = 6;
            this.LabelLotYukoKigen.Name = "LabelLotYukoKigen";
            this.LabelLotYukoKigen.Size = new System.Drawing.Size(36, 20);
            this.LabelLotYukoKigen.TabIndex = 5;
            this.LabelLotYukoKigen.Text = "以降";
            // 
            // CheckBoxNotOutputProhibitionLot
            // 
            this.CheckBoxNotOutputProhibitionLot.Location = new System.Drawing.Point(307, 90);
            this.CheckBoxNotOutputProhibitionLot.Margin = new System.Windows.Forms.Padding(11, 1, 0, 0);
            this.CheckBoxNotOutputProhibitionLot.MaxTextLength = 30;
            this.CheckBoxNotOutputProhibitionLot.Name = "CheckBoxNotOutputProhibitionLot";
            this.CheckBoxNotOutputProhibitionLot.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxNotOutputProhibitionLot.TabIndex = 6;
            this.CheckBoxNotOutputProhibitionLot.Text = "使用禁止ロットは除外する";
            this.CheckBoxNotOutputProhibitionLot.UseVisualStyleBackColor = true;
            // 
            // LabelStockedDate2
            // 
            this.LabelStockedDate2.Location = new System.Drawing.Point(72, 20);
            this.LabelStockedDate2.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelStockedDate2.MaxTextLength = 31;
            this.LabelStockedDate2.Name = "LabelStockedDate2";
            this.LabelStockedDate2.Size = new System.Drawing.Size(186, 20);
            this.LabelStockedDate2.TabIndex = 0;
            this.LabelStockedDate2.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
            // 
            // LabelDate2
            // 
            this.LabelDate2.AutoTextSize = false;
            this.LabelDate2.Location = new System.Drawing.Point(72, 40);
            this.LabelDate2.MaxTextLength = 26;
            this.LabelDate2.Name = "LabelDate2";
            this.LabelDate2.Size = new System.Drawing.Size(129, 20);
            this.LabelDate2.TabIndex = 0;
            this.LabelDate2.Text = "平成 XX/XX/XX　XX:XX";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(572, 593);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "MainForm";
            this.ReferVisible = true;
            this.Text = "棚卸調査表";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonColorSetting, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.GroupBoxTerm.ResumeLayout(false);
            this.GroupBoxSyutsuryokuJoken.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
