/*
 * Edits a from-to range of voucher numbers in a deal-data search condition, shown as two text
 * boxes joined by a tilde under a blue heading line. BindData is the only link to the entity: Set
 * copies the condition's NumberFrom and NumberTo properties into the boxes, and Get writes the
 * boxes back. Both directions look these properties up by fixed name through reflection on the
 * DealDataCondition held by BindingEntity, which must be a ConditionEx before either direction
 * runs.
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
    public class AI40NumberCaptionSetting : UserControlBase, IAccDataBinding
    {
        private IContainer components;
        private TormetoLabeledLine Line;
        private TormetoTextBox NumberFrom;
        private TormetoLabel tormetoLabel1;
        private TormetoTextBox NumberTo;

        //--------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------
        public AI40NumberCaptionSetting()
        {
            InitializeComponent();
            // プログラム名
            ProgramName = String.Empty;
            // メッセージ
            MessageCaption = String.Empty;
        }

        #region Designer Properity

        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public Object BindingEntity { get; set; }

        /// <summary>
        /// Get writes the two boxes into the entity and Set fills the boxes from it; other
        /// directions are ignored.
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
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "証憑番号(&N)")]
        public string ControlText
        {
            get { return Line.Text; }
            set { Line.Text = value; }
        }

        [Browsable(false)]
        public string ProgramName { get; set; }
        #endregion

        /// <summary>
        /// バインディングエンティティからデータを取得します。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // 条件
            TORMETO.Acc.BusinessEntity.BEDealDataCondition conditon = (this.BindingEntity as ConditionEx).DealDataCondition;
            PropertyInfo pinfo;
            // 証憑番号(自)
            pinfo = conditon.GetType().GetProperty("NumberFrom");
            // If NumberFrom is missing, neither box changes; if only NumberTo is missing, the From
            // box has already been filled.
            if (pinfo == null) { return; }
            // The direct cast throws for a non-string value, and a null value is passed straight
            // to the box's Text.
            this.NumberFrom.Text = (string)pinfo.GetValue(conditon, null);
            // 証憑番号(至)
            pinfo = conditon.GetType().GetProperty("NumberTo");
            if (pinfo == null) { return; }
            this.NumberTo.Text = (string)pinfo.GetValue(conditon, null);
        }

        /// <summary>
        /// バインディングエンティティにデータを設定します。
        /// </summary>
        private void DataBindControlToEntity()
        {
            //条件
            TORMETO.Acc.BusinessEntity.BEDealDataCondition conditon = (this.BindingEntity as ConditionEx).DealDataCondition;

            // NumberFrom,NumberToのそれぞれのPropertyInfoを取得する。
            PropertyInfo pinfoFrom = conditon.GetType().GetProperty("NumberFrom");
            PropertyInfo pinfoTo = conditon.GetType().GetProperty("NumberTo");
            // Both properties are checked first, so the condition gets the whole range or nothing,
            // unlike the read path, which can stop after the From box.
            if (pinfoFrom != null && pinfoTo != null)
            {
                // Box text is stored as typed, so an empty box becomes an empty string on the
                // condition.
                pinfoFrom.SetValue(conditon, NumberFrom.Text, null);
                pinfoTo.SetValue(conditon, NumberTo.Text, null);
            }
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
        /// Line docks to the top at 21 pixels high; the From box, the tilde label and the To box
        /// then sit side by side at y 21, and each box is limited to 20 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.NumberFrom = new TORMETO.Controls.TormetoTextBox();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.NumberTo = new TORMETO.Controls.TormetoTextBox();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(314, 21);
            this.Line.TabIndex = 0;
            this.Line.Text = "証憑番号(&N)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumberFrom
            // 
            this.NumberFrom.AutoTextSize = false;
            this.NumberFrom.CellValue = "";
            this.NumberFrom.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.NumberFrom.LimitLength = 20;
            this.NumberFrom.Location = new System.Drawing.Point(6, 21);
            this.NumberFrom.Name = "NumberFrom";
            this.NumberFrom.Size = new System.Drawing.Size(132, 18);
            this.NumberFrom.TabIndex = 6;
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(141, 21);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tormetoLabel1.MaxTextLength = 3;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(18, 21);
            this.tormetoLabel1.TabIndex = 7;
            this.tormetoLabel1.Text = "～";
            // 
            // NumberTo
            // 
            this.NumberTo.AutoTextSize = false;
            this.NumberTo.CellValue = "";
            this.NumberTo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.NumberTo.LimitLength = 20;
            this.NumberTo.Location = new System.Drawing.Point(162, 21);
            this.NumberTo.Name = "NumberTo";
            this.NumberTo.Size = new System.Drawing.Size(132, 18);
            this.NumberTo.TabIndex = 8;
            // 
            // AI40NumberCaptionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NumberTo);
            this.Controls.Add(this.tormetoLabel1);
            this.Controls.Add(this.NumberFrom);
            this.Controls.Add(this.Line);
            this.Name = "AI40NumberCaptionSetting";
            this.Size = new System.Drawing.Size(314, 63);
            this.ResumeLayout(false);
        }
    }
}
