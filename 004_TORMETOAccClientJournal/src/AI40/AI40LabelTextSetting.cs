/*
 * Edits one text field of a deal-data search condition: a blue heading line sits above a labeled
 * text box. The caller chooses which string property of the condition is bound by naming it in
 * PropName. BindData is the only route between entity and control, and both directions use
 * reflection on the DealDataCondition held by BindingEntity, so BindingEntity and PropName must be
 * assigned before it runs. The other properties pass label text, label width and input limit
 * through to the inner text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.AI40
{
    [ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public class AI40LabelTextSetting : UserControlBase, IAccDataBinding
    {
        private string m_LabelText;

        private IContainer components;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledLine Line;
        private TormetoLabeledTextBox LabeledTextBox;

        public AI40LabelTextSetting()
        {
            InitializeComponent();

            ProgramName = String.Empty;
            MessageCaption = String.Empty;
        }

        #region Designer Properity

        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public Object BindingEntity { get; set; }

        /// <summary>
        /// Get pulls the screen value into the entity and Set pushes the entity value onto the
        /// screen; any other direction does nothing.
        /// </summary>
        public void BindData(DataBindingDirection direction)
        {
            switch (direction)
            {
                case DataBindingDirection.Get:
                    DataBindControlToEntity();
                    break;
                case DataBindingDirection.Set:
                    DataBindEntityToControl();
                    break;
            }
        }

        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// Starts at 12 to match the label width the designer gives the inner text box.
        /// </summary>
        private int m_MaxLabelLength = 12;

        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "フセン(&L)")]
        public string ControlText
        {
            get { return Line.Text; }
            set { Line.Text = value; }
        }
        [Category("ACC")]
        [Description("ラベル幅を設定します。")]
        [DefaultValue(typeof(int), "12")]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set
            {
                m_MaxLabelLength = value;
                LabeledTextBox.MaxLabelLength = m_MaxLabelLength;
            }
        }

        [Category("ACC")]
        [Description("ラベルに関連付けられたテキストです。")]
        [DefaultValue(typeof(string), "ラベルテキスト")]
        public string LabelText
        {
            get { return LabeledTextBox.LabelText; }
            set
            {
                m_LabelText = value;
                LabeledTextBox.LabelText = m_LabelText;
            }
        }

        [Browsable(false)]
        public string ProgramName { get; set; }
        [Browsable(false)]
        public string PropName { get; set; }
        /// <summary>
        /// Starts at 0 while InitializeComponent gives the text box a limit of 256, so the getter
        /// reports 0 until this setter has run once.
        /// </summary>
        public int m_LimitLength = 0;
        [Browsable(false)]
        public int LimitLength
        {
            get { return m_LimitLength; }
            set
            {
                m_LimitLength = value;
                LabeledTextBox.LimitLength = m_LimitLength;
            }
        }
        #endregion

        private void DataBindEntityToControl()
        {
            // BindingEntity must be a ConditionEx holding a non-null DealDataCondition, or this
            // line throws.
            TORMETO.Acc.BusinessEntity.BEDealDataCondition conditon = (this.BindingEntity as ConditionEx).DealDataCondition;
            PropertyInfo pinfo = conditon.GetType().GetProperty(PropName);
            // A PropName that names no property of the condition leaves the box unchanged.
            if (pinfo == null) { return; }
            // A null or non-string property value shows as an empty box rather than null.
            this.LabeledTextBox.Text = (pinfo.GetValue(conditon, null) as string) ?? String.Empty;
        }

        private void DataBindControlToEntity()
        {
            TORMETO.Acc.BusinessEntity.BEDealDataCondition conditon = (this.BindingEntity as ConditionEx).DealDataCondition;
            PropertyInfo pinfo = conditon.GetType().GetProperty(PropName);
            if (pinfo == null) { return; }
            // The named property must accept a string, because the box text is written as it is,
            // even when empty.
            pinfo.SetValue(conditon, LabeledTextBox.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Line docks to the top and takes the first 21 pixels, so the text box and the zero-sized
        /// flow panel are both placed at y 21, just below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(452, 21);
            this.Line.TabIndex = 0;
            this.Line.Text = "フセン(&L)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledTextBox
            // 
            this.LabeledTextBox.AutoTextSize = false;
            this.LabeledTextBox.ClientProcess = null;
            this.LabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBox.LabelText = "ラベルテキスト";
            this.LabeledTextBox.LimitLength = 256;
            this.LabeledTextBox.Location = new System.Drawing.Point(6, 21);
            this.LabeledTextBox.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabeledTextBox.MaxLabelLength = 12;
            this.LabeledTextBox.MaxTextLength = 40;
            this.LabeledTextBox.Name = "LabeledTextBox";
            this.LabeledTextBox.Size = new System.Drawing.Size(336, 21);
            this.LabeledTextBox.TabIndex = 2;
            // 
            // AI40LabelTextSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabeledTextBox);
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AI40LabelTextSetting";
            this.Size = new System.Drawing.Size(452, 49);
            this.ResumeLayout(false);
        }
    }
}
