namespace TORMETO.Acc.UIParts.Dialogs
{
    partial class AccTransitionIntervalSettingDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccTransitionIntervalSettingDialog));
            this.Label4th = new TORMETO.Controls.TormetoLabel();
            this.Label3th = new TORMETO.Controls.TormetoLabel();
            this.Label2th = new TORMETO.Controls.TormetoLabel();
            this.Label11th = new TORMETO.Controls.TormetoLabel();
            this.Label9th = new TORMETO.Controls.TormetoLabel();
            this.Label7th = new TORMETO.Controls.TormetoLabel();
            this.Label5th = new TORMETO.Controls.TormetoLabel();
            this.Label6th = new TORMETO.Controls.TormetoLabel();
            this.Label8th = new TORMETO.Controls.TormetoLabel();
            this.Label10th = new TORMETO.Controls.TormetoLabel();
            this.Label12th = new TORMETO.Controls.TormetoLabel();
            this.Label1th = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelLabels = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelAll = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelGuidMessage = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanelLabels.SuspendLayout();
            this.FlowLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(502, 199);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(580, 199);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(580, 199);
            // 
            // Label4th
            // 
            this.Label4th.AutoTextSize = false;
            this.Label4th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label4th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label4th.Location = new System.Drawing.Point(0, 0);
            this.Label4th.MaxLine = 2;
            this.Label4th.MaxTextLength = 9;
            this.Label4th.Name = "Label4th";
            this.Label4th.Size = new System.Drawing.Size(54, 32);
            this.Label4th.TabIndex = 0;
            this.Label4th.Tag = "4";
            this.Label4th.Text = "４月";
            this.Label4th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label4th.UseDisabledColor = false;
            this.Label4th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label4th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label4th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label4th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label4th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label3th
            // 
            this.Label3th.AutoTextSize = false;
            this.Label3th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label3th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label3th.Location = new System.Drawing.Point(594, 0);
            this.Label3th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label3th.MaxLine = 2;
            this.Label3th.MaxTextLength = 9;
            this.Label3th.Name = "Label3th";
            this.Label3th.Size = new System.Drawing.Size(54, 32);
            this.Label3th.TabIndex = 11;
            this.Label3th.Tag = "3";
            this.Label3th.Text = "３月";
            this.Label3th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label3th.UseDisabledColor = false;
            this.Label3th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label3th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label3th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label3th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label3th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label2th
            // 
            this.Label2th.AutoTextSize = false;
            this.Label2th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label2th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label2th.Location = new System.Drawing.Point(540, 0);
            this.Label2th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label2th.MaxLine = 2;
            this.Label2th.MaxTextLength = 9;
            this.Label2th.Name = "Label2th";
            this.Label2th.Size = new System.Drawing.Size(54, 32);
            this.Label2th.TabIndex = 10;
            this.Label2th.Tag = "2";
            this.Label2th.Text = "２月";
            this.Label2th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label2th.UseDisabledColor = false;
            this.Label2th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label2th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label2th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label2th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label2th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label11th
            // 
            this.Label11th.AutoTextSize = false;
            this.Label11th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label11th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label11th.Location = new System.Drawing.Point(378, 0);
            this.Label11th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label11th.MaxLine = 2;
            this.Label11th.MaxTextLength = 9;
            this.Label11th.Name = "Label11th";
            this.Label11th.Size = new System.Drawing.Size(54, 32);
            this.Label11th.TabIndex = 7;
            this.Label11th.Tag = "11";
            this.Label11th.Text = "１１月";
            this.Label11th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label11th.UseDisabledColor = false;
            this.Label11th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label11th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label11th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label11th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label11th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label9th
            // 
            this.Label9th.AutoTextSize = false;
            this.Label9th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label9th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label9th.Location = new System.Drawing.Point(270, 0);
            this.Label9th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label9th.MaxLine = 2;
            this.Label9th.MaxTextLength = 9;
            this.Label9th.Name = "Label9th";
            this.Label9th.Size = new System.Drawing.Size(54, 32);
            this.Label9th.TabIndex = 5;
            this.Label9th.Tag = "9";
            this.Label9th.Text = "９月";
            this.Label9th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label9th.UseDisabledColor = false;
            this.Label9th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label9th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label9th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label9th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label9th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label7th
            // 
            this.Label7th.AutoTextSize = false;
            this.Label7th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label7th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label7th.Location = new System.Drawing.Point(162, 0);
            this.Label7th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label7th.MaxLine = 2;
            this.Label7th.MaxTextLength = 9;
            this.Label7th.Name = "Label7th";
            this.Label7th.Size = new System.Drawing.Size(54, 32);
            this.Label7th.TabIndex = 3;
            this.Label7th.Tag = "7";
            this.Label7th.Text = "７月";
            this.Label7th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label7th.UseDisabledColor = false;
            this.Label7th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label7th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label7th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label7th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label7th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label5th
            // 
            this.Label5th.AutoTextSize = false;
            this.Label5th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label5th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label5th.Location = new System.Drawing.Point(54, 0);
            this.Label5th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label5th.MaxLine = 2;
            this.Label5th.MaxTextLength = 9;
            this.Label5th.Name = "Label5th";
            this.Label5th.Size = new System.Drawing.Size(54, 32);
            this.Label5th.TabIndex = 1;
            this.Label5th.Tag = "5";
            this.Label5th.Text = "５月";
            this.Label5th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label5th.UseDisabledColor = false;
            this.Label5th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label5th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label5th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label5th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label5th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label6th
            // 
            this.Label6th.AutoTextSize = false;
            this.Label6th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label6th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label6th.Location = new System.Drawing.Point(108, 0);
            this.Label6th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label6th.MaxLine = 2;
            this.Label6th.MaxTextLength = 9;
            this.Label6th.Name = "Label6th";
            this.Label6th.Size = new System.Drawing.Size(54, 32);
            this.Label6th.TabIndex = 2;
            this.Label6th.Tag = "6";
            this.Label6th.Text = "６月";
            this.Label6th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label6th.UseDisabledColor = false;
            this.Label6th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label6th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label6th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label6th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label6th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label8th
            // 
            this.Label8th.AutoTextSize = false;
            this.Label8th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label8th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label8th.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label8th.Location = new System.Drawing.Point(216, 0);
            this.Label8th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label8th.MaxLine = 2;
            this.Label8th.MaxTextLength = 9;
            this.Label8th.Name = "Label8th";
            this.Label8th.Size = new System.Drawing.Size(54, 32);
            this.Label8th.TabIndex = 4;
            this.Label8th.Tag = "8";
            this.Label8th.Text = "８月";
            this.Label8th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label8th.UseDisabledColor = false;
            this.Label8th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label8th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label8th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label8th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label8th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label10th
            // 
            this.Label10th.AutoTextSize = false;
            this.Label10th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label10th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label10th.Location = new System.Drawing.Point(324, 0);
            this.Label10th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label10th.MaxLine = 2;
            this.Label10th.MaxTextLength = 9;
            this.Label10th.Name = "Label10th";
            this.Label10th.Size = new System.Drawing.Size(54, 32);
            this.Label10th.TabIndex = 6;
            this.Label10th.Tag = "10";
            this.Label10th.Text = "１０月";
            this.Label10th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label10th.UseDisabledColor = false;
            this.Label10th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label10th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label10th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label10th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label10th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label12th
            // 
            this.Label12th.AutoTextSize = false;
            this.Label12th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label12th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label12th.Location = new System.Drawing.Point(432, 0);
            this.Label12th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label12th.MaxLine = 2;
            this.Label12th.MaxTextLength = 9;
            this.Label12th.Name = "Label12th";
            this.Label12th.Size = new System.Drawing.Size(54, 32);
            this.Label12th.TabIndex = 8;
            this.Label12th.Tag = "12";
            this.Label12th.Text = "１２月";
            this.Label12th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label12th.UseDisabledColor = false;
            this.Label12th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label12th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label12th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label12th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label12th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // Label1th
            // 
            this.Label1th.AutoTextSize = false;
            this.Label1th.BackColor = System.Drawing.Color.BurlyWood;
            this.Label1th.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label1th.Location = new System.Drawing.Point(486, 0);
            this.Label1th.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Label1th.MaxLine = 2;
            this.Label1th.MaxTextLength = 9;
            this.Label1th.Name = "Label1th";
            this.Label1th.Size = new System.Drawing.Size(54, 32);
            this.Label1th.TabIndex = 9;
            this.Label1th.Tag = "1";
            this.Label1th.Text = "１月";
            this.Label1th.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label1th.UseDisabledColor = false;
            this.Label1th.DoubleClick += new System.EventHandler(this.Labels_DoubleClick);
            this.Label1th.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            this.Label1th.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.Label1th.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseUp);
            this.Label1th.EnabledChanged += new System.EventHandler(this.Labels_EnabledChanged);
            // 
            // FlowLayoutPanelLabels
            // 
            this.FlowLayoutPanelLabels.AutoSize = true;
            this.FlowLayoutPanelLabels.Controls.Add(this.Label4th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label5th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label6th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label7th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label8th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label9th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label10th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label11th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label12th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label1th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label2th);
            this.FlowLayoutPanelLabels.Controls.Add(this.Label3th);
            this.FlowLayoutPanelAll.SetFlowBreak(this.FlowLayoutPanelLabels, true);
            this.FlowLayoutPanelLabels.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelLabels.Name = "FlowLayoutPanelLabels";
            this.FlowLayoutPanelLabels.Size = new System.Drawing.Size(648, 32);
            this.FlowLayoutPanelLabels.TabIndex = 0;
            this.FlowLayoutPanelLabels.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // FlowLayoutPanelAll
            // 
            this.FlowLayoutPanelAll.AutoSize = true;
            this.FlowLayoutPanelAll.Controls.Add(this.FlowLayoutPanelLabels);
            this.FlowLayoutPanelAll.Controls.Add(this.LabelGuidMessage);
            this.FlowLayoutPanelAll.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanelAll.Name = "FlowLayoutPanelAll";
            this.FlowLayoutPanelAll.Size = new System.Drawing.Size(648, 178);
            this.FlowLayoutPanelAll.TabIndex = 0;
            // 
            // LabelGuidMessage
            // 
            this.LabelGuidMessage.AutoTextSize = false;
            this.LabelGuidMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelGuidMessage.Location = new System.Drawing.Point(0, 50);
            this.LabelGuidMessage.MaxLine = 10;
            this.LabelGuidMessage.Name = "LabelGuidMessage";
            this.LabelGuidMessage.Size = new System.Drawing.Size(648, 128);
            this.LabelGuidMessage.TabIndex = 1;
            this.LabelGuidMessage.Text = resources.GetString("LabelGuidMessage.Text");
            this.LabelGuidMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.FlowLayoutPanelAll.SetTopBlank(this.LabelGuidMessage, 1);
            // 
            // AccTransitionIntervalSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(664, 233);
            this.Controls.Add(this.FlowLayoutPanelAll);
            this.HelpVisible = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AccTransitionIntervalSettingDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.StatusBarVisible = false;
            this.Text = "推移間隔";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelAll, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelLabels.ResumeLayout(false);
            this.FlowLayoutPanelAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabel Label4th;
        private TORMETO.Controls.TormetoLabel Label3th;
        private TORMETO.Controls.TormetoLabel Label2th;
        private TORMETO.Controls.TormetoLabel Label11th;
        private TORMETO.Controls.TormetoLabel Label9th;
        private TORMETO.Controls.TormetoLabel Label7th;
        private TORMETO.Controls.TormetoLabel Label5th;
        private TORMETO.Controls.TormetoLabel Label6th;
        private TORMETO.Controls.TormetoLabel Label8th;
        private TORMETO.Controls.TormetoLabel Label10th;
        private TORMETO.Controls.TormetoLabel Label12th;
        private TORMETO.Controls.TormetoLabel Label1th;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelLabels;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAll;
        private TORMETO.Controls.TormetoLabel LabelGuidMessage;
    }
}
