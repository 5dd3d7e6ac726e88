using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H6300

{
    partial class ConditionDialog
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxDen;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAggregate;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Controls.TormetoRangeDate RangeSeikyuDate;

        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;

        // 出力対象種別
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputTarget;

        // 入金額の表示
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonNyukin;

        // 出力項目
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutput;

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelOutputTarget;
        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputTarget;

        private TORMETO.Controls.TormetoLabeledLine LabeledLineJyoken;
        private TORMETO.Controls.TormetoCodeSet CodeSetBumonGroup;
        private TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox MultiCheckBoxOutputKamoku;
        private TORMETO.Controls.TormetoCheckBox CheckBoxCalculateFurikaeDenpyo;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region TORMETO Windows Forms Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineJyoken = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanelAggregate = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeSeikyuDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDen = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonNyukin = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanelOutputTarget = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxOutputTarget = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.CheckBoxOutputTarget = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxOutputKamoku = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.CheckBoxCalculateFurikaeDenpyo = new TORMETO.Controls.TormetoCheckBox();
            this.MultiCheckBoxOutput = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.FlowLayoutPanelAggregate.SuspendLayout();
            this.FlowLayoutPanelOutputTarget.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 406);
            this.BaseMultiOutputRange.Margin = new System.Windows.Forms.Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(621, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(621, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(387, 510);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(483, 510);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(561, 510);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledLineJyoken);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonNyukin);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.FlowLayoutPanelOutputTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiCheckBoxOutput);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(619, 324);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledLineJyoken, true);
            // 
            // LabeledLineJyoken
            // 
            this.LabeledLineJyoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineJyoken.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineJyoken.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.LabeledLineJyoken.Name = "LabeledLineJyoken";
            this.LabeledLineJyoken.Size = new System.Drawing.Size(618, 20);
            this.LabeledLineJyoken.TabIndex = 0;
            this.LabeledLineJyoken.Text = "集計条件(&A)";
            this.LabeledLineJyoken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanelAggregate
            // 
            this.FlowLayoutPanelAggregate.AutoSize = true;
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeDate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeNumberBoxDen);
            this.FlowLayoutPanelAggregate.Controls.Add(this.RangeSeikyuDate);
            this.FlowLayoutPanelAggregate.Controls.Add(this.CodeSetBumonGroup);
            this.FlowLayoutPanelAggregate.Location = new System.Drawing.Point(0, 20);
            this.FlowLayoutPanelAggregate.Name = "FlowLayoutPanelAggregate";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.FlowLayoutPanelAggregate, true);
            this.FlowLayoutPanelAggregate.Size = new System.Drawing.Size(396, 95);
            this.FlowLayoutPanelAggregate.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "入金日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(390, 20);
            this.RangeDate.TabIndex = 0;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeSeikyuDate
            // 
            this.RangeSeikyuDate.AllowEmpty = true;
            this.RangeSeikyuDate.AutoTopMargin = false;
            this.RangeSeikyuDate.ClientProcess = null;
            this.RangeSeikyuDate.Holidays = null;
            this.RangeSeikyuDate.Location = new System.Drawing.Point(6, 50);
            this.RangeSeikyuDate.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeSeikyuDate.MaxLabelLength = 14;
            this.RangeSeikyuDate.Name = "RangeSeikyuDate";
            this.RangeSeikyuDate.RangeGroupBoxText = "対象請求日";
            this.RangeSeikyuDate.RangeGroupBoxVisible = false;
            this.RangeSeikyuDate.Size = new System.Drawing.Size(390, 20);
            this.RangeSeikyuDate.TabIndex = 2;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeSeikyuDate, true);
            this.RangeSeikyuDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeSeikyuDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // RangeNumberBoxDen
            // 
            this.RangeNumberBoxDen.LabelText = "伝票No";
            this.RangeNumberBoxDen.Location = new System.Drawing.Point(6, 25);
            this.RangeNumberBoxDen.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxDen.MaxLabelLength = 14;
            this.RangeNumberBoxDen.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxDen.Name = "RangeNumberBoxDen";
            this.RangeNumberBoxDen.ShowCalculator = false;
            this.RangeNumberBoxDen.Size = new System.Drawing.Size(330, 20);
            this.RangeNumberBoxDen.StatusMsg = null;
            this.RangeNumberBoxDen.TabIndex = 1;
            this.RangeNumberBoxDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDen.TextFrom = "1";
            this.RangeNumberBoxDen.TextTo = "99999999";
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.RangeNumberBoxDen, true);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.V;
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 75);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(390, 20);
            this.CodeSetBumonGroup.TabIndex = 3;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.FlowLayoutPanelAggregate.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 123);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(492, 63);
            this.PelrinixBunruiItems.TabIndex = 1;
            this.PelrinixBunruiItems.DialogResultOK += new System.EventHandler(this.PelrinixBunruiItems_DialogResultOK);
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonNyukin
            // 
            this.MultiRadioButtonNyukin.AutoTextSize = false;
            this.MultiRadioButtonNyukin.BindingEntity = null;
            this.MultiRadioButtonNyukin.ClientProcess = null;
            this.MultiRadioButtonNyukin.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "種別毎表示", 14, ""));
            this.MultiRadioButtonNyukin.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "同列表示", 12, ""));
            this.MultiRadioButtonNyukin.LabeledLineVisible = true;
            this.MultiRadioButtonNyukin.Location = new System.Drawing.Point(500, 123);
            this.MultiRadioButtonNyukin.Margin = new System.Windows.Forms.Padding(9, 9, 0, 0);
            this.MultiRadioButtonNyukin.MaxTextLength = 25;
            this.MultiRadioButtonNyukin.Name = "MultiRadioButtonNyukin";
            this.MultiRadioButtonNyukin.Size = new System.Drawing.Size(119, 60);
            this.MultiRadioButtonNyukin.TabIndex = 2;
            this.MultiRadioButtonNyukin.TargetProperty = null;
            this.MultiRadioButtonNyukin.Text = "入金額の表示(&J)";
            this.MultiRadioButtonNyukin.Vertical = true;
            this.MultiRadioButtonNyukin.XMargin = 6;
            this.MultiRadioButtonNyukin.YMargin = 6;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonNyukin, true);
            // 
            // FlowLayoutPanelOutputTarget
            // 
            this.FlowLayoutPanelOutputTarget.AutoSize = true;
            this.FlowLayoutPanelOutputTarget.Controls.Add(this.MultiCheckBoxOutputTarget);
            this.FlowLayoutPanelOutputTarget.Controls.Add(this.CheckBoxOutputTarget);
            this.FlowLayoutPanelOutputTarget.Controls.Add(this.MultiCheckBoxOutputKamoku);
            this.FlowLayoutPanelOutputTarget.Controls.Add(this.CheckBoxCalculateFurikaeDenpyo);
            this.FlowLayoutPanelOutputTarget.Location = new System.Drawing.Point(0, 194);
            this.FlowLayoutPanelOutputTarget.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.FlowLayoutPanelOutputTarget.Name = "FlowLayoutPanelOutputTarget";
            this.FlowLayoutPanelOutputTarget.Size = new System.Drawing.Size(492, 130);
            this.FlowLayoutPanelOutputTarget.TabIndex = 3;
            // 
            // MultiCheckBoxOutputTarget
            // 
            this.MultiCheckBoxOutputTarget.ClientProcess = null;
            this.MultiCheckBoxOutputTarget.FixColumnCount = 8;
            this.FlowLayoutPanelOutputTarget.SetFlowBreak(this.MultiCheckBoxOutputTarget, true);
            this.MultiCheckBoxOutputTarget.GroupBoxVisible = false;
            this.MultiCheckBoxOutputTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 10, "現金"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "小切手", 10, "小切手"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "振込", 10, "振込"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "手形", 10, "手形"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "相殺", 10, "相殺"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, "値引"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, "その他"));
            this.MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "電債", 10, "電債"));
            this.MultiCheckBoxOutputTarget.LabeledLineVisible = true;
            this.MultiCheckBoxOutputTarget.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxOutputTarget.Name = "MultiCheckBoxOutputTarget";
            this.MultiCheckBoxOutputTarget.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputTarget.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputTarget.Size = new System.Drawing.Size(492, 40);
            this.MultiCheckBoxOutputTarget.TabIndex = 3;
            this.MultiCheckBoxOutputTarget.Text = "出力対象種別(&F)";
            this.MultiCheckBoxOutputTarget.XMargin = 6;
            this.MultiCheckBoxOutputTarget.SelectedValueChanged += new System.EventHandler(this.MultiCheckBoxOutputTarget_SelectedValueChanged);
            this.MultiCheckBoxOutputTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CheckBoxOutputTarget
            // 
            this.CheckBoxOutputTarget.Location = new System.Drawing.Point(6, 41);
            this.CheckBoxOutputTarget.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.CheckBoxOutputTarget.MaxTextLength = 30;
            this.CheckBoxOutputTarget.Name = "CheckBoxOutputTarget";
            this.CheckBoxOutputTarget.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxOutputTarget.TabIndex = 7;
            this.CheckBoxOutputTarget.Text = "複種別は選択以外も表示する";
            this.CheckBoxOutputTarget.UseVisualStyleBackColor = true;
            this.FlowLayoutPanelOutputTarget.SetFlowBreak(this.CheckBoxOutputTarget, true);
            // 
            // MultiCheckBoxOutputKamoku
            // 
            this.MultiCheckBoxOutputKamoku.AutoLayout = false;
            this.MultiCheckBoxOutputKamoku.AutoTextSize = false;
            this.MultiCheckBoxOutputKamoku.ClientProcess = null;
            this.MultiCheckBoxOutputKamoku.GroupBoxVisible = false;
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "売掛", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "仮受", 0, ""));
            this.MultiCheckBoxOutputKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "前受", 0, ""));
            this.MultiCheckBoxOutputKamoku.LabeledLineVisible = true;
            this.MultiCheckBoxOutputKamoku.Location = new System.Drawing.Point(0, 69);
            this.MultiCheckBoxOutputKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiCheckBoxOutputKamoku.Name = "MultiCheckBoxOutputKamoku";
            this.MultiCheckBoxOutputKamoku.SelectedIndices = new int[0];
            this.MultiCheckBoxOutputKamoku.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutputKamoku.Size = new System.Drawing.Size(492, 40);
            this.MultiCheckBoxOutputKamoku.TabIndex = 8;
            this.MultiCheckBoxOutputKamoku.Text = "出力対象科目(&G)";
            this.MultiCheckBoxOutputKamoku.XMargin = 6;
            this.FlowLayoutPanelOutputTarget.SetFlowBreak(this.MultiCheckBoxOutputKamoku, true);
            // 
            // CheckBoxCalculateFurikaeDenpyo
            // 
            this.CheckBoxCalculateFurikaeDenpyo.Location = new System.Drawing.Point(6, 110);
            this.CheckBoxCalculateFurikaeDenpyo.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.CheckBoxCalculateFurikaeDenpyo.MaxTextLength = 47;
            this.CheckBoxCalculateFurikaeDenpyo.Name = "CheckBoxCalculateFurikaeDenpyo";
            this.CheckBoxCalculateFurikaeDenpyo.Size = new System.Drawing.Size(282, 20);
            this.CheckBoxCalculateFurikaeDenpyo.TabIndex = 9;
            this.CheckBoxCalculateFurikaeDenpyo.Text = "仮受金・前受金から振り替えた伝票を集計する";
            this.CheckBoxCalculateFurikaeDenpyo.UseVisualStyleBackColor = true;
            this.FlowLayoutPanelOutputTarget.SetFlowBreak(this.CheckBoxCalculateFurikaeDenpyo, true);
            // 
            // MultiCheckBoxOutput
            // 
            this.MultiCheckBoxOutput.AutoLayout = false;
            this.MultiCheckBoxOutput.AutoTextSize = false;
            this.MultiCheckBoxOutput.ClientProcess = null;
            this.MultiCheckBoxOutput.GroupBoxVisible = false;
            this.MultiCheckBoxOutput.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "プロジェクト", 14, ""));
            this.MultiCheckBoxOutput.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "対象請求日", 14, ""));
            this.MultiCheckBoxOutput.LabeledLineVisible = true;
            this.MultiCheckBoxOutput.Location = new System.Drawing.Point(500, 194);
            this.MultiCheckBoxOutput.Margin = new System.Windows.Forms.Padding(9, 9, 0, 0);
            this.MultiCheckBoxOutput.MaxTextLength = 22;
            this.MultiCheckBoxOutput.Name = "MultiCheckBoxOutput";
            this.MultiCheckBoxOutput.SelectedIndices = new int[0];
            this.MultiCheckBoxOutput.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxOutput.Size = new System.Drawing.Size(118, 61);
            this.MultiCheckBoxOutput.TabIndex = 4;
            this.MultiCheckBoxOutput.Text = "出力項目(&Y)";
            this.MultiCheckBoxOutput.XMargin = 6;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 566);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.FlowLayoutPanelAggregate.ResumeLayout(false);
            this.FlowLayoutPanelOutputTarget.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
