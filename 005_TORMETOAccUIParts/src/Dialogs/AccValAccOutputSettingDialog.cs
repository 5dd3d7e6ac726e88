/*
 * Edits the five display-type settings of a BEValuationOut through combo boxes. Each combo's
 * selected index is cast to and from ValuationDisplayType, so the item order must match the enum
 * numbering. OnLoad copies the object into the combos. OK validates the tangible and intangible
 * pairs and writes the combos back before the base handler runs. The intangible group can be
 * hidden, and the dialog then shrinks by the height the group freed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public class AccValAccOutputSettingDialog : TormetoDialog
    {
        #region フィールド
        /// <summary>減価償却累計額が控除した残額のみ記載する場合、減損損失累計額に合算出来ないメッセージ</summary>
        private const string Message_NotTypeSetting = "減価償却累計額の出力方法を [控除した残額のみ記載] とする場合は、\r\n減損損失累計額の出力方法を [減価償却累計額に合算して記載] とすることはできません。";
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxLoanLossReserve;
        private TORMETO.Controls.TormetoGroupBox GroupBoxTangible;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTangible;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTRedemption;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTLoss;
        private TORMETO.Controls.TormetoGroupBox GroupBoxIntangible;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelIntangible;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxIRedemption;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxILoss;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        /// <summary>
        /// Decides whether the intangible group is shown and validated. OnCreateControl reads it,
        /// so it must be set before the dialog is first shown.
        /// </summary>
        private bool m_UseIntangibleSetting = true;
        #endregion

        public AccValAccOutputSettingDialog(BEValuationOut beValuationOut)
        {
            InitializeComponent();
            // The object is edited in place on OK; a null value leaves the combos at their
            // defaults and skips the write-back.
            this.ValuationOut = beValuationOut;
        }

        [DefaultValue(true)]
        public bool UseIntagibleSetting
        {
            get { return m_UseIntangibleSetting; }
            set { m_UseIntangibleSetting = value; }
        }

        public BEValuationOut ValuationOut { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.ValuationOut == null) return;
            // If any setting edited through a three-item combo holds TotalWithOther, loading stops
            // and all five combos keep their designer default of index 0. The two loss settings
            // are not tested here.
            if (this.ValuationOut.Kasidaore == ValuationDisplayType.TotalWithOther) return;
            if (this.ValuationOut.Genka == ValuationDisplayType.TotalWithOther) return;
            if (this.ValuationOut.MGenka == ValuationDisplayType.TotalWithOther) return;

            this.LabeledComboBoxLoanLossReserve.SelectedIndex = (int)this.ValuationOut.Kasidaore;
            this.LabeledComboBoxTRedemption.SelectedIndex = (int)this.ValuationOut.Genka;
            this.LabeledComboBoxTLoss.SelectedIndex = (int)this.ValuationOut.Genson;
            this.LabeledComboBoxIRedemption.SelectedIndex = (int)this.ValuationOut.MGenka;
            this.LabeledComboBoxILoss.SelectedIndex = (int)this.ValuationOut.MGenson;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                if (this.GroupBoxIntangible.Visible != UseIntagibleSetting)
                {
                    // The outer flow panel is autosized, so hiding or showing the group changes
                    // its height, and the dialog height is adjusted by that difference.
                    int old_height = tormetoFlowLayoutPanel1.Height;

                    this.GroupBoxIntangible.Enabled = UseIntagibleSetting;
                    this.GroupBoxIntangible.Visible = UseIntagibleSetting;

                    this.Height -= old_height - tormetoFlowLayoutPanel1.Height;
                }
            }
        }

        /// <summary>
        /// OK のクリックハンドラをオーバーライド
        /// </summary>
        protected override void ClickOkButton()
        {
            // 入力内容の検証
            if (!ValidateFormItem())
            {
                // 検証エラーの場合
                this.DialogResult = DialogResult.None;
                // Returning here, with DialogResult set to None, keeps the dialog open and leaves
                // ValuationOut unchanged.
                return;
            }

            if (this.ValuationOut != null)
            {
                this.ValuationOut.Kasidaore = (ValuationDisplayType)this.LabeledComboBoxLoanLossReserve.SelectedIndex;
                this.ValuationOut.Genka = (ValuationDisplayType)this.LabeledComboBoxTRedemption.SelectedIndex;
                this.ValuationOut.Genson = (ValuationDisplayType)this.LabeledComboBoxTLoss.SelectedIndex;
                this.ValuationOut.MGenka = (ValuationDisplayType)this.LabeledComboBoxIRedemption.SelectedIndex;
                this.ValuationOut.MGenson = (ValuationDisplayType)this.LabeledComboBoxILoss.SelectedIndex;
            }

            // The base handler runs only after the object has been updated.
            base.ClickOkButton();
        }

        private bool ValidateFormItem()
        {
            // The combo indexes are read as enum values; the intangible pair is read even when its
            // group is hidden, but it is only checked when the group is shown.
            ValuationDisplayType tangible_redemption = (ValuationDisplayType)this.LabeledComboBoxTRedemption.SelectedIndex;
            ValuationDisplayType tangible_loss = (ValuationDisplayType)this.LabeledComboBoxTLoss.SelectedIndex;
            ValuationDisplayType intangible_redemption = (ValuationDisplayType)this.LabeledComboBoxIRedemption.SelectedIndex;
            ValuationDisplayType intangible_loss = (ValuationDisplayType)this.LabeledComboBoxILoss.SelectedIndex;

            // 減価償却累計額が控除した残額のみ記載する場合、減損損失累計額に合算出来ない
            if (tangible_redemption == ValuationDisplayType.NetAmountOnly &&
                tangible_loss == ValuationDisplayType.TotalWithOther)
            {
                // After the message, focus moves to the offending loss combo. The tangible check
                // runs first, so at most one error is reported per click.
                TormetoMessageBox.ShowExclamation(this, Message_NotTypeSetting, this.Text);
                this.LabeledComboBoxTLoss.Select();
                this.LabeledComboBoxTLoss.Focus();
                return false;
            }

            // 減価償却累計額が控除した残額のみ記載する場合、減損損失累計額に合算出来ない
            if (this.UseIntagibleSetting &&
                intangible_redemption == ValuationDisplayType.NetAmountOnly &&
                intangible_loss == ValuationDisplayType.TotalWithOther)
            {
                TormetoMessageBox.ShowExclamation(this, Message_NotTypeSetting, this.Text);
                this.LabeledComboBoxILoss.Select();
                this.LabeledComboBoxILoss.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Designerで使用しているリソースの解放
        /// </summary>
        /// <param name="disposing">
        /// Managedリソースを破棄(true/False)
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The loan-loss and depreciation combos list three items, and both loss combos list four;
        /// every combo defaults to index 0. The Help button sits at the OK position, and
        /// HelpVisible is false.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledComboBoxLoanLossReserve = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxTangible = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelTangible = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledComboBoxTRedemption = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxTLoss = new TORMETO.Controls.TormetoLabeledComboBox();
            this.GroupBoxIntangible = new TORMETO.Controls.TormetoGroupBox();
            this.FlowLayoutPanelIntangible = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledComboBoxIRedemption = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxILoss = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.GroupBoxTangible.SuspendLayout();
            this.FlowLayoutPanelTangible.SuspendLayout();
            this.GroupBoxIntangible.SuspendLayout();
            this.FlowLayoutPanelIntangible.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(195, 201);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.ButtonOK.TabIndex = 101;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(273, 201);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.ButtonCancel.TabIndex = 102;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(195, 201);
            // 
            // LabeledComboBoxLoanLossReserve
            // 
            this.LabeledComboBoxLoanLossReserve.ClientProcess = null;
            this.LabeledComboBoxLoanLossReserve.DropDownWidth = 210;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxLoanLossReserve, true);
            this.LabeledComboBoxLoanLossReserve.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxLoanLossReserve.Items.AddRange(new object[] {
            "控除した残額のみ記載",
            "一括して記載",
            "科目ごと控除して記載"});
            this.LabeledComboBoxLoanLossReserve.LabelText = "貸倒引当金(&L)";
            this.LabeledComboBoxLoanLossReserve.Location = new System.Drawing.Point(12, 0);
            this.LabeledComboBoxLoanLossReserve.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabeledComboBoxLoanLossReserve.MaxLabelLength = 17;
            this.LabeledComboBoxLoanLossReserve.MaxTextLength = 35;
            this.LabeledComboBoxLoanLossReserve.Name = "LabeledComboBoxLoanLossReserve";
            this.LabeledComboBoxLoanLossReserve.SelectedIndex = 0;
            this.LabeledComboBoxLoanLossReserve.SelectedItem = "控除した残額のみ記載";
            this.LabeledComboBoxLoanLossReserve.SelectedText = "";
            this.LabeledComboBoxLoanLossReserve.SelectedValue = null;
            this.LabeledComboBoxLoanLossReserve.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxLoanLossReserve.TabIndex = 0;
            // 
            // GroupBoxTangible
            // 
            this.GroupBoxTangible.AutoTopMargin = false;
            this.GroupBoxTangible.Controls.Add(this.FlowLayoutPanelTangible);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.GroupBoxTangible, true);
            this.GroupBoxTangible.Location = new System.Drawing.Point(0, 38);
            this.GroupBoxTangible.Name = "GroupBoxTangible";
            this.GroupBoxTangible.Size = new System.Drawing.Size(336, 69);
            this.GroupBoxTangible.TabIndex = 1;
            this.GroupBoxTangible.TabStop = false;
            this.GroupBoxTangible.Text = "有形固定資産(&T)";
            this.tormetoFlowLayoutPanel1.SetTopBlank(this.GroupBoxTangible, 1);
            // 
            // FlowLayoutPanelTangible
            // 
            this.FlowLayoutPanelTangible.AutoSize = true;
            this.FlowLayoutPanelTangible.Controls.Add(this.LabeledComboBoxTRedemption);
            this.FlowLayoutPanelTangible.Controls.Add(this.LabeledComboBoxTLoss);
            this.FlowLayoutPanelTangible.Location = new System.Drawing.Point(12, 18);
            this.FlowLayoutPanelTangible.Name = "FlowLayoutPanelTangible";
            this.FlowLayoutPanelTangible.Size = new System.Drawing.Size(312, 39);
            this.FlowLayoutPanelTangible.TabIndex = 105;
            // 
            // LabeledComboBoxTRedemption
            // 
            this.LabeledComboBoxTRedemption.ClientProcess = null;
            this.LabeledComboBoxTRedemption.DropDownWidth = 210;
            this.FlowLayoutPanelTangible.SetFlowBreak(this.LabeledComboBoxTRedemption, true);
            this.LabeledComboBoxTRedemption.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTRedemption.Items.AddRange(new object[] {
            "控除した残額のみ記載",
            "一括して記載",
            "科目ごと控除して記載"});
            this.LabeledComboBoxTRedemption.LabelText = "減価償却累計額";
            this.LabeledComboBoxTRedemption.Location = new System.Drawing.Point(0, 0);
            this.LabeledComboBoxTRedemption.MaxLabelLength = 17;
            this.LabeledComboBoxTRedemption.MaxTextLength = 35;
            this.LabeledComboBoxTRedemption.Name = "LabeledComboBoxTRedemption";
            this.LabeledComboBoxTRedemption.SelectedIndex = 0;
            this.LabeledComboBoxTRedemption.SelectedItem = "控除した残額のみ記載";
            this.LabeledComboBoxTRedemption.SelectedText = "";
            this.LabeledComboBoxTRedemption.SelectedValue = null;
            this.LabeledComboBoxTRedemption.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxTRedemption.TabIndex = 0;
            // 
            // LabeledComboBoxTLoss
            // 
            this.LabeledComboBoxTLoss.ClientProcess = null;
            this.LabeledComboBoxTLoss.DropDownWidth = 210;
            this.LabeledComboBoxTLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTLoss.Items.AddRange(new object[] {
            "控除した残額のみ記載",
            "一括して記載",
            "科目ごと控除して記載",
            "減価償却累計額に合算して記載"});
            this.LabeledComboBoxTLoss.LabelText = "減損損失累計額";
            this.LabeledComboBoxTLoss.Location = new System.Drawing.Point(0, 19);
            this.LabeledComboBoxTLoss.MaxLabelLength = 17;
            this.LabeledComboBoxTLoss.MaxTextLength = 35;
            this.LabeledComboBoxTLoss.Name = "LabeledComboBoxTLoss";
            this.LabeledComboBoxTLoss.SelectedIndex = 0;
            this.LabeledComboBoxTLoss.SelectedItem = "控除した残額のみ記載";
            this.LabeledComboBoxTLoss.SelectedText = "";
            this.LabeledComboBoxTLoss.SelectedValue = null;
            this.LabeledComboBoxTLoss.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxTLoss.TabIndex = 1;
            // 
            // GroupBoxIntangible
            // 
            this.GroupBoxIntangible.AutoTopMargin = false;
            this.GroupBoxIntangible.Controls.Add(this.FlowLayoutPanelIntangible);
            this.GroupBoxIntangible.Location = new System.Drawing.Point(0, 111);
            this.GroupBoxIntangible.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.GroupBoxIntangible.Name = "GroupBoxIntangible";
            this.GroupBoxIntangible.Size = new System.Drawing.Size(336, 69);
            this.GroupBoxIntangible.TabIndex = 2;
            this.GroupBoxIntangible.TabStop = false;
            this.GroupBoxIntangible.Text = "無形固定資産(&I)";
            // 
            // FlowLayoutPanelIntangible
            // 
            this.FlowLayoutPanelIntangible.AutoSize = true;
            this.FlowLayoutPanelIntangible.Controls.Add(this.LabeledComboBoxIRedemption);
            this.FlowLayoutPanelIntangible.Controls.Add(this.LabeledComboBoxILoss);
            this.FlowLayoutPanelIntangible.Location = new System.Drawing.Point(12, 18);
            this.FlowLayoutPanelIntangible.Name = "FlowLayoutPanelIntangible";
            this.FlowLayoutPanelIntangible.Size = new System.Drawing.Size(312, 39);
            this.FlowLayoutPanelIntangible.TabIndex = 105;
            // 
            // LabeledComboBoxIRedemption
            // 
            this.LabeledComboBoxIRedemption.ClientProcess = null;
            this.LabeledComboBoxIRedemption.DropDownWidth = 210;
            this.FlowLayoutPanelIntangible.SetFlowBreak(this.LabeledComboBoxIRedemption, true);
            this.LabeledComboBoxIRedemption.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxIRedemption.Items.AddRange(new object[] {
            "控除した残額のみ記載",
            "一括して記載",
            "科目ごと控除して記載"});
            this.LabeledComboBoxIRedemption.LabelText = "減価償却累計額";
            this.LabeledComboBoxIRedemption.Location = new System.Drawing.Point(0, 0);
            this.LabeledComboBoxIRedemption.MaxLabelLength = 17;
            this.LabeledComboBoxIRedemption.MaxTextLength = 35;
            this.LabeledComboBoxIRedemption.Name = "LabeledComboBoxIRedemption";
            this.LabeledComboBoxIRedemption.SelectedIndex = 0;
            this.LabeledComboBoxIRedemption.SelectedItem = "控除した残額のみ記載";
            this.LabeledComboBoxIRedemption.SelectedText = "";
            this.LabeledComboBoxIRedemption.SelectedValue = null;
            this.LabeledComboBoxIRedemption.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxIRedemption.TabIndex = 0;
            // 
            // LabeledComboBoxILoss
            // 
            this.LabeledComboBoxILoss.ClientProcess = null;
            this.LabeledComboBoxILoss.DropDownWidth = 210;
            this.LabeledComboBoxILoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxILoss.Items.AddRange(new object[] {
            "控除した残額のみ記載",
            "一括して記載",
            "科目ごと控除して記載",
            "減価償却累計額に合算して記載"});
            this.LabeledComboBoxILoss.LabelText = "減損損失累計額";
            this.LabeledComboBoxILoss.Location = new System.Drawing.Point(0, 19);
            this.LabeledComboBoxILoss.MaxLabelLength = 17;
            this.LabeledComboBoxILoss.MaxTextLength = 35;
            this.LabeledComboBoxILoss.Name = "LabeledComboBoxILoss";
            this.LabeledComboBoxILoss.SelectedIndex = 0;
            this.LabeledComboBoxILoss.SelectedItem = "控除した残額のみ記載";
            this.LabeledComboBoxILoss.SelectedText = "";
            this.LabeledComboBoxILoss.SelectedValue = null;
            this.LabeledComboBoxILoss.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxILoss.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxLoanLossReserve);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.GroupBoxTangible);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.GroupBoxIntangible);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(336, 180);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // AccValAccOutputSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(357, 235);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.HelpVisible = false;
            this.Name = "AccValAccOutputSettingDialog";
            this.StatusBarVisible = false;
            this.Text = "評価勘定の出力方法の設定";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.GroupBoxTangible.ResumeLayout(false);
            this.FlowLayoutPanelTangible.ResumeLayout(false);
            this.GroupBoxIntangible.ResumeLayout(false);
            this.FlowLayoutPanelIntangible.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
