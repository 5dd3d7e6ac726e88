using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Acc.BusinessEntity;
using System.Drawing;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// Ｐ４ＡＣＣで共通して使用する汎用複数選択可能ダイアログクラスです。
    /// </summary>
    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        /// <summary>
        /// Creates and lays out the dialog's controls; the list's 100% table row makes it take up
        /// any height left after resizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.ListView = new TORMETO.Controls.TormetoListView();
            this.ColumnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderKana = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripDropDownButtonSortOrder = new System.Windows.Forms.ToolStripDropDownButton();
            this.FindToolStripTextBox = new TORMETO.Controls.TormetoToolStripTextBox();
            this.CheckBoxContainPartly = new TORMETO.Controls.TormetoCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledComboBoxReserveKmkHojoName = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ToolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(208, 366);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(0, 12, 3, 3);
            this.ButtonOK.TabIndex = 101;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(286, 366);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.ButtonCancel.TabIndex = 102;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(286, 366);
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.GroupBoxVisible = true;
            this.MultiRadioButton.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "", 0, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "", 0, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "", 0, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "", 0, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(102, 46);
            this.MultiRadioButton.TabIndex = 1;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "選択方法(&S)";
            this.MultiRadioButton.XMargin = 12;
            this.MultiRadioButton.YMargin = 6;
            this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
            this.MultiRadioButton.EnterItem += new System.EventHandler<TORMETO.Controls.MultiRadioItemEventArgs>(this.MultiRadioButton_EnterItem);
            // 
            // ListView
            // 
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderCode,
            this.ColumnHeaderKana,
            this.ColumnHeaderName});
            this.ListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.FullRowSelect = true;
            this.ListView.HideSelection = false;
            this.ListView.Location = new System.Drawing.Point(0, 80);
            this.ListView.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ListView.Name = "ListView";
            this.ListView.OwnerDraw = true;
            this.ListView.Size = new System.Drawing.Size(346, 208);
            this.ListView.SortMarkEnabled = true;
            this.ListView.TabIndex = 3;
            this.ListView.UseBaseOwnerDraw = true;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView_ColumnClick);
            this.ListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            this.ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDoubleClick);
            // 
            // ColumnHeaderCode
            // 
            this.ColumnHeaderCode.Text = "コード";
            // 
            // ColumnHeaderKana
            // 
            this.ColumnHeaderKana.Text = "ｶﾅ索引";
            this.ColumnHeaderKana.Width = 111;
            // 
            // ColumnHeaderName
            // 
            this.ColumnHeaderName.Text = "名称";
            this.ColumnHeaderName.Width = 157;
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripDropDownButtonSortOrder,
            this.FindToolStripTextBox});
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(370, 25);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ToolStripDropDownButtonSortOrder
            // 
            this.ToolStripDropDownButtonSortOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripDropDownButtonSortOrder.Name = "ToolStripDropDownButtonSortOrder";
            this.ToolStripDropDownButtonSortOrder.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.ToolStripDropDownButtonSortOrder.Size = new System.Drawing.Size(57, 22);
            this.ToolStripDropDownButtonSortOrder.Text = "コード";
            this.ToolStripDropDownButtonSortOrder.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripDropDownButtonSortOrder_DropDownItemClicked);
            // 
            // FindToolStripTextBox
            // 
            this.FindToolStripTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.FindToolStripTextBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.FindToolStripTextBox.Margin = new System.Windows.Forms.Padding(4, 0, 4, 2);
            this.FindToolStripTextBox.Name = "FindToolStripTextBox";
            this.FindToolStripTextBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.FindToolStripTextBox.Size = new System.Drawing.Size(264, 23);
            this.FindToolStripTextBox.TextChanged += new System.EventHandler(this.FindToolStripTextBox_TextChanged);
            this.FindToolStripTextBox.ImeComposed += new TORMETO.Controls.ImeComposedEventHandler(this.FindToolStripTextBox_ImeComposed);
            // 
            // CheckBoxContainPartly
            // 
            this.CheckBoxContainPartly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckBoxContainPartly.Location = new System.Drawing.Point(12, 334);
            this.CheckBoxContainPartly.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.CheckBoxContainPartly.MaxTextLength = 33;
            this.CheckBoxContainPartly.Name = "CheckBoxContainPartly";
            this.CheckBoxContainPartly.Size = new System.Drawing.Size(198, 20);
            this.CheckBoxContainPartly.TabIndex = 4;
            this.CheckBoxContainPartly.Text = "検索結果に部分一致を含める(&M)";
            this.CheckBoxContainPartly.UseVisualStyleBackColor = true;
            this.CheckBoxContainPartly.CheckedChanged += new System.EventHandler(this.CheckBoxContainPartly_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ListView, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 37);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 12, 3, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(346, 288);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButton);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxReserveKmkHojoName);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(294, 77);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // LabeledComboBoxReserveKmkHojoName
            // 
            this.LabeledComboBoxReserveKmkHojoName.ClientProcess = null;
            this.LabeledComboBoxReserveKmkHojoName.DropDownWidth = 210;
            this.LabeledComboBoxReserveKmkHojoName.LabelText = "予約科目名";
            this.LabeledComboBoxReserveKmkHojoName.Location = new System.Drawing.Point(0, 51);
            this.LabeledComboBoxReserveKmkHojoName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.LabeledComboBoxReserveKmkHojoName.MaxLabelLength = 14;
            this.LabeledComboBoxReserveKmkHojoName.MaxLength = 30;
            this.LabeledComboBoxReserveKmkHojoName.MaxTextLength = 35;
            this.LabeledComboBoxReserveKmkHojoName.Name = "LabeledComboBoxReserveKmkHojoName";
            this.LabeledComboBoxReserveKmkHojoName.SelectedIndex = -1;
            this.LabeledComboBoxReserveKmkHojoName.SelectedItem = null;
            this.LabeledComboBoxReserveKmkHojoName.SelectedText = "";
            this.LabeledComboBoxReserveKmkHojoName.SelectedValue = null;
            this.LabeledComboBoxReserveKmkHojoName.Size = new System.Drawing.Size(294, 20);
            this.LabeledComboBoxReserveKmkHojoName.TabIndex = 2;
            this.LabeledComboBoxReserveKmkHojoName.SelectionChangeCommitted2 += new System.EventHandler(this.LabeledComboBoxReserveKmkHojoName_SelectionChangeCommitted2);
            // 
            // AccMultiSelectRefDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ButtonAutoLayout = false;
            this.ClientSize = new System.Drawing.Size(370, 400);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.CheckBoxContainPartly);
            this.Controls.Add(this.ToolStrip);
            this.FontSizeLimited = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(378, 374);
            this.Name = "AccMultiSelectRefDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.StatusBarVisible = false;
            this.Text = "";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ToolStrip, 0);
            this.Controls.SetChildIndex(this.CheckBoxContainPartly, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
