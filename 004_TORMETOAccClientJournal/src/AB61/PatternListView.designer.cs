using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class PatternListView
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Panel = new TormetoPanel();

            MainListBox = new TormetoListBox();
            PanelHeader = new TormetoPanel();
            Key3Label = new TormetoLabel();
            Key1Label = new TormetoLabel();
            Key2Label = new TormetoLabel();

            Panel.SuspendLayout();
            PanelHeader.SuspendLayout();

            SuspendLayout();
            // 
            // Panel
            // 
            Panel.Controls.Add(MainListBox);
            Panel.Controls.Add(PanelHeader);
            Panel.Dock = DockStyle.Fill;
            Panel.Location = new System.Drawing.Point(0, 0);
            Panel.Name = "Panel";
            Panel.Padding = new Padding(0);
            Panel.Size = new System.Drawing.Size(206, 423);
            Panel.TabIndex = 0;
            // 
            // MainListBox
            // 
            MainListBox.Dock = DockStyle.Fill;
            MainListBox.DrawMode = DrawMode.OwnerDrawFixed;
            MainListBox.FormattingEnabled = true;
            MainListBox.HorizontalScrollbar = true;
            MainListBox.ImeMode = ImeMode.Disable;
            MainListBox.ItemHeight = 36;
            MainListBox.Location = new System.Drawing.Point(0, 54);
            MainListBox.Margin = new Padding(0);
            MainListBox.Name = "MainListBox";
            MainListBox.Size = new System.Drawing.Size(206, 369);
            MainListBox.TabIndex = 4;
            MainListBox.DrawItem += MainListBox_DrawItem;
            MainListBox.SelectedIndexChanged += MainListBox_SelectedIndexChanged;

            // 
            // PanelHeader
            // 
            PanelHeader.AutoSize = true;
            PanelHeader.BorderStyle = BorderStyle.FixedSingle;
            PanelHeader.Controls.Add(Key3Label);
            PanelHeader.Controls.Add(Key1Label);
            PanelHeader.Controls.Add(Key2Label);
            PanelHeader.Dock = DockStyle.Top;
            PanelHeader.Location = new System.Drawing.Point(0, 0);
            PanelHeader.Name = "PanelHeader";
            PanelHeader.Padding = new Padding(0);
            PanelHeader.Size = new System.Drawing.Size(206, 54);
            PanelHeader.TabIndex = 5;

            // 
            // Key3Label
            // 
            Key3Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Key3Label.AutoTextSize = false;
            Key3Label.Location = new System.Drawing.Point(0, 34);
            Key3Label.Name = "Key3Label";
            Key3Label.Size = new System.Drawing.Size(204, 18);
            Key3Label.TabIndex = 3;
            Key3Label.Text = "取引先支店名";
            Key3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // Key1Label
            // 
            Key1Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Key1Label.AutoTextSize = false;
            Key1Label.Location = new System.Drawing.Point(0, 0);
            Key1Label.Name = "Key1Label";
            Key1Label.Size = new System.Drawing.Size(204, 18);
            Key1Label.TabIndex = 1;
            Key1Label.Text = "取引内容";
            Key1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // Key2Label
            // 
            Key2Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Key2Label.AutoTextSize = false;
            Key2Label.Location = new System.Drawing.Point(0, 17);
            Key2Label.Name = "Key2Label";
            Key2Label.Size = new System.Drawing.Size(204, 18);
            Key2Label.TabIndex = 2;
            Key2Label.Text = "備考";
            Key2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(Panel);
            Name = "PatternListView";
            Size = new System.Drawing.Size(206, 423);
            
            Panel.ResumeLayout(false);
            Panel.PerformLayout();
            PanelHeader.ResumeLayout(false);

            ResumeLayout(false);
        }
        #endregion

        private TormetoPanel Panel;
        private TormetoLabel Key3Label;
        private TormetoLabel Key2Label;
        private TormetoLabel Key1Label;
        private TormetoListBox MainListBox;
        private TormetoPanel PanelHeader;
    }
}
