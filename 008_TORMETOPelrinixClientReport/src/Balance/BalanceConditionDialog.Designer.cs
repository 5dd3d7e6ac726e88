using System;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	partial class BalanceConditionDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 出力桁数ボタンコントロールです。
		/// </summary>
		private TormetoButton ButtonOutputDigit;
		/// <summary>
		/// 主要フロー レイアウト パネル コントロールです。
		/// </summary>
		private TormetoFlowLayoutPanel MainFlowLayoutPanel;
		/// <summary>
		/// 集計条件ラベル付き線コントロールです。
		/// </summary>
		private TormetoLabeledLine CalculateTermLabeledLine;
		/// <summary>
		/// 出力条件グループボックスコントロールです。
		/// </summary>
		private TormetoGroupBox OutputConditionGroupBox;
		/// <summary>
		/// 出力項目ボタンコントロールです。
		/// </summary>
		private TormetoButton OutputItemButton;
		/// <summary>
		/// 出力条件複数出力範囲 コントロールです。
		/// </summary>
		public Pelrinix.UIParts.OutputCondition.PelrinixMultiOutputRange OutputRange;
		/// <summary>
		/// 分類項目コントロールです。
		/// </summary>
		public Pelrinix.UIParts.Label.PelrinixBunruiItems BunruiItems;
		/// <summary>
		/// 残高ゼロ出力チェックボックスコントロールです。
		/// </summary>
		public TormetoCheckBox OutputTotalZeroCheckBox;
		/// <summary>
		/// 集計期間 範囲期間入力コントロールです。
		/// </summary>
		public TormetoRangeDate CalculateTermRangeDate;
		/// <summary>
		/// 集計部門グループ コードセットコントロールです。
		/// </summary>
		public TormetoCodeSet CodeSetBumonGroup;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
		    this.ButtonOutputDigit = new TormetoButton();
		    this.MainFlowLayoutPanel = new TormetoFlowLayoutPanel();
		    this.CalculateTermLabeledLine = new TormetoLabeledLine();
		    this.CalculateTermRangeDate = new TormetoRangeDate();
		    this.CodeSetBumonGroup = new TormetoCodeSet();
		    this.BunruiItems = new Pelrinix.UIParts.Label.PelrinixBunruiItems();
		    this.OutputConditionGroupBox = new TormetoGroupBox();
		    this.OutputTotalZeroCheckBox = new TormetoCheckBox();
		    this.OutputItemButton = new TormetoButton();
		    this.OutputRange = new Pelrinix.UIParts.OutputCondition.PelrinixMultiOutputRange();
		    this.MainFlowLayoutPanel.SuspendLayout();
		    this.OutputConditionGroupBox.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // RadioOutputType
		    // 
		    this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
		    this.RadioOutputType.Size = new System.Drawing.Size(546, 39);
		    // 
		    // ButtonOK
		    // 
		    this.ButtonOK.Location = new System.Drawing.Point(222, 357);
		    // 
		    // ButtonCancel
		    // 
		    this.ButtonCancel.Location = new System.Drawing.Point(408, 357);
		    this.ButtonCancel.TabIndex = 102;
		    // 
		    // ButtonHelp
		    // 
		    this.ButtonHelp.Location = new System.Drawing.Point(486, 357);
		    this.ButtonHelp.TabIndex = 103;
		    // 
		    // ButtonOutputDigit
		    // 
		    this.ButtonOutputDigit.Location = new System.Drawing.Point(318, 357);
		    this.ButtonOutputDigit.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
		    this.ButtonOutputDigit.MaxTextLength = 14;
		    this.ButtonOutputDigit.Name = "ButtonOutputDigit";
		    this.ButtonOutputDigit.Size = new System.Drawing.Size(84, 22);
		    this.ButtonOutputDigit.TabIndex = 101;
		    this.ButtonOutputDigit.Text = "出力桁数(&T)...";
		    this.ButtonOutputDigit.UseVisualStyleBackColor = true;
		    this.ButtonOutputDigit.Click += new System.EventHandler(this.ButtonOutputDigit_Click);
		    // 
		    // MainFlowLayoutPanel
		    // 
		    this.MainFlowLayoutPanel.AutoSize = true;
		    this.MainFlowLayoutPanel.Controls.Add(this.CalculateTermLabeledLine);
		    this.MainFlowLayoutPanel.Controls.Add(this.CalculateTermRangeDate);
		    this.MainFlowLayoutPanel.Controls.Add(this.CodeSetBumonGroup);
		    this.MainFlowLayoutPanel.Controls.Add(this.BunruiItems);
		    this.MainFlowLayoutPanel.Controls.Add(this.OutputConditionGroupBox);
		    this.MainFlowLayoutPanel.Controls.Add(this.OutputItemButton);
		    this.MainFlowLayoutPanel.Location = new System.Drawing.Point(12, 57);
		    this.MainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
		    this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
		    this.MainFlowLayoutPanel.Size = new System.Drawing.Size(550, 193);
		    this.MainFlowLayoutPanel.TabIndex = 1;
		    // 
		    // CalculateTermLabeledLine
		    // 
		    this.MainFlowLayoutPanel.SetFlowBreak(this.CalculateTermLabeledLine, true);
		    this.CalculateTermLabeledLine.ForeColor = System.Drawing.Color.Blue;
		    this.CalculateTermLabeledLine.Location = new System.Drawing.Point(3, 9);
		    this.CalculateTermLabeledLine.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
		    this.CalculateTermLabeledLine.Name = "CalculateTermLabeledLine";
		    this.CalculateTermLabeledLine.Size = new System.Drawing.Size(544, 20);
		    this.CalculateTermLabeledLine.TabIndex = 0;
		    this.CalculateTermLabeledLine.Text = "集計条件(&C)";
		    this.CalculateTermLabeledLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // CalculateTermRangeDate
		    // 
		    this.CalculateTermRangeDate.AutoTopMargin = false;
		    this.CalculateTermRangeDate.ClientProcess = null;
		    this.MainFlowLayoutPanel.SetFlowBreak(this.CalculateTermRangeDate, true);
		    this.CalculateTermRangeDate.Holidays = null;
		    this.CalculateTermRangeDate.Location = new System.Drawing.Point(6, 29);
		    this.CalculateTermRangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
		    this.CalculateTermRangeDate.MaxLabelLength = 14;
		    this.CalculateTermRangeDate.Name = "CalculateTermRangeDate";
		    this.CalculateTermRangeDate.RangeGroupBoxText = "集計期間";
		    this.CalculateTermRangeDate.RangeGroupBoxVisible = false;
		    this.CalculateTermRangeDate.Size = new System.Drawing.Size(350, 20);
		    this.CalculateTermRangeDate.TabIndex = 1;
		    // 
		    // CodeSetBumonGroup
		    // 
		    this.CodeSetBumonGroup.AutoTopMargin = false;
		    this.CodeSetBumonGroup.ClientProcess = null;
		    this.CodeSetBumonGroup.FillZeroFlag = true;
		    this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.LetterDigit;
		    this.MainFlowLayoutPanel.SetFlowBreak(this.CodeSetBumonGroup, true);
		    this.CodeSetBumonGroup.GroupBoxVisible = false;
		    this.CodeSetBumonGroup.LimitLength = 6;
		    this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 54);
		    this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
		    this.CodeSetBumonGroup.MaxCodeLength = 8;
		    this.CodeSetBumonGroup.MaxLabelLength = 14;
		    this.CodeSetBumonGroup.MaxNameLength = 32;
		    this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
		    this.CodeSetBumonGroup.NameTextBackColor = System.Drawing.Color.Transparent;
		    this.CodeSetBumonGroup.Size = new System.Drawing.Size(342, 20);
		    this.CodeSetBumonGroup.TabIndex = 2;
		    this.CodeSetBumonGroup.Text = "部門グループ";
		    this.CodeSetBumonGroup.TextBackColor = System.Drawing.Color.Transparent;
		    this.CodeSetBumonGroup.TrimEndMode = true;
		    this.CodeSetBumonGroup.TrimStartMode = true;
		    this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
		    this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
		    // 
		    // BunruiItems
		    // 
		    this.BunruiItems.ControlProp.TitleText1 = "毎";
		    this.BunruiItems.ControlProp.TitleText2 = "別";
		    this.BunruiItems.ControlProp.TitleText3 = "順";
		    this.BunruiItems.ControlProp.TitleText4 = "";
		    this.BunruiItems.ControlText = "分類項目(&E)";
		    this.MainFlowLayoutPanel.SetFlowBreak(this.BunruiItems, true);
		    this.BunruiItems.KomokuItem = 3;
		    this.BunruiItems.Location = new System.Drawing.Point(0, 82);
		    this.BunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
		    this.BunruiItems.Name = "BunruiItems";
		    this.BunruiItems.ProgramID = null;
		    this.BunruiItems.ProgramName = null;
		    this.BunruiItems.Size = new System.Drawing.Size(544, 64);
		    this.BunruiItems.TabIndex = 3;
		    // 
		    // OutputConditionGroupBox
		    // 
		    this.OutputConditionGroupBox.BottomControl = null;
		    this.OutputConditionGroupBox.Controls.Add(this.OutputTotalZeroCheckBox);
		    this.OutputConditionGroupBox.LabeledLineVisible = true;
		    this.OutputConditionGroupBox.Location = new System.Drawing.Point(0, 154);
		    this.OutputConditionGroupBox.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
		    this.OutputConditionGroupBox.Name = "OutputConditionGroupBox";
		    this.OutputConditionGroupBox.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
		    this.OutputConditionGroupBox.Size = new System.Drawing.Size(446, 36);
		    this.OutputConditionGroupBox.TabIndex = 4;
		    this.OutputConditionGroupBox.TabStop = false;
		    this.OutputConditionGroupBox.Text = "出力条件(&F)";
		    // 
		    // OutputTotalZeroCheckBox
		    // 
		    this.OutputTotalZeroCheckBox.Location = new System.Drawing.Point(5, 20);
		    this.OutputTotalZeroCheckBox.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
		    this.OutputTotalZeroCheckBox.MaxTextLength = 30;
		    this.OutputTotalZeroCheckBox.Name = "OutputTotalZeroCheckBox";
		    this.OutputTotalZeroCheckBox.Size = new System.Drawing.Size(180, 20);
		    this.OutputTotalZeroCheckBox.TabIndex = 0;
		    this.OutputTotalZeroCheckBox.Text = "差引残高が無い取引先の出力";
		    this.OutputTotalZeroCheckBox.UseVisualStyleBackColor = true;
		    // 
		    // OutputItemButton
		    // 
		    this.MainFlowLayoutPanel.SetFlowBreak(this.OutputItemButton, true);
		    this.OutputItemButton.Location = new System.Drawing.Point(451, 171);
		    this.OutputItemButton.Margin = new System.Windows.Forms.Padding(6, 7, 0, 0);
		    this.OutputItemButton.MaxTextLength = 16;
		    this.OutputItemButton.Name = "OutputItemButton";
		    this.OutputItemButton.Size = new System.Drawing.Size(96, 22);
		    this.OutputItemButton.TabIndex = 5;
		    this.OutputItemButton.TabStop = false;
		    this.OutputItemButton.Text = "出力項目(&Y)...";
		    this.MainFlowLayoutPanel.SetTopBlank(this.OutputItemButton, 1);
		    this.OutputItemButton.UseVisualStyleBackColor = true;
		    this.OutputItemButton.Click += new System.EventHandler(this.OutputItemButton_Click);
		    // 
		    // OutputRange
		    // 
		    this.OutputRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		    this.OutputRange.ControlProp.ComboBoxLabelLength1 = 8;
		    this.OutputRange.ControlProp.ComboBoxLabelLength2 = 8;
		    this.OutputRange.ControlProp.ComboBoxLabelLength3 = 8;
		    this.OutputRange.ControlProp.ComboBoxLabelLength4 = 8;
		    this.OutputRange.ControlProp.ComboBoxLabelLength5 = 8;
		    this.OutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
		    this.OutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
		    this.OutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
		    this.OutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
		    this.OutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
		    this.OutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
		    this.OutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
		    this.OutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
		    this.OutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
		    this.OutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
		    this.OutputRange.ControlProp.ComboBoxTextLength1 = 20;
		    this.OutputRange.ControlProp.ComboBoxTextLength2 = 20;
		    this.OutputRange.ControlProp.ComboBoxTextLength3 = 20;
		    this.OutputRange.ControlProp.ComboBoxTextLength4 = 20;
		    this.OutputRange.ControlProp.ComboBoxTextLength5 = 20;
		    this.OutputRange.ControlProp.RangeCodeFromCodeText1 = "";
		    this.OutputRange.ControlProp.RangeCodeFromCodeText2 = "";
		    this.OutputRange.ControlProp.RangeCodeFromCodeText3 = "";
		    this.OutputRange.ControlProp.RangeCodeFromCodeText4 = "";
		    this.OutputRange.ControlProp.RangeCodeFromCodeText5 = "";
		    this.OutputRange.ControlProp.RangeCodeLabelLength1 = 8;
		    this.OutputRange.ControlProp.RangeCodeLabelLength2 = 8;
		    this.OutputRange.ControlProp.RangeCodeLabelLength3 = 8;
		    this.OutputRange.ControlProp.RangeCodeLabelLength4 = 8;
		    this.OutputRange.ControlProp.RangeCodeLabelLength5 = 8;
		    this.OutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
		    this.OutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
		    this.OutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
		    this.OutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
		    this.OutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
		    this.OutputRange.ControlProp.RangeCodeLimitLength1 = 0;
		    this.OutputRange.ControlProp.RangeCodeLimitLength2 = 0;
		    this.OutputRange.ControlProp.RangeCodeLimitLength3 = 0;
		    this.OutputRange.ControlProp.RangeCodeLimitLength4 = 0;
		    this.OutputRange.ControlProp.RangeCodeLimitLength5 = 0;
		    this.OutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
		    this.OutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
		    this.OutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
		    this.OutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
		    this.OutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
		    this.OutputRange.ControlProp.RangeCodeToCodeText1 = "";
		    this.OutputRange.ControlProp.RangeCodeToCodeText2 = "";
		    this.OutputRange.ControlProp.RangeCodeToCodeText3 = "";
		    this.OutputRange.ControlProp.RangeCodeToCodeText4 = "";
		    this.OutputRange.ControlProp.RangeCodeToCodeText5 = "";
		    this.OutputRange.ControlText = "出力範囲(&H)";
		    this.OutputRange.ErrMsgCmb1 = "項目２や項目３と同一項目の選択はできません。";
		    this.OutputRange.ErrMsgCmb2 = "項目１や項目３と同一項目の選択はできません。";
		    this.OutputRange.ErrMsgCmb3 = "項目１や項目２と同一項目の選択はできません。";
		    this.OutputRange.ErrMsgCmb4 = null;
		    this.OutputRange.ErrMsgCmb5 = null;
		    this.OutputRange.Location = new System.Drawing.Point(12, 254);
		    this.OutputRange.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
		    this.OutputRange.Name = "OutputRange";
		    this.OutputRange.SelectID1 = ((TORMETO.Pelrinix.BusinessEntity.KomokuID)(0));
		    this.OutputRange.SelectID2 = ((TORMETO.Pelrinix.BusinessEntity.KomokuID)(0));
		    this.OutputRange.SelectID3 = ((TORMETO.Pelrinix.BusinessEntity.KomokuID)(0));
		    this.OutputRange.SelectID4 = ((TORMETO.Pelrinix.BusinessEntity.KomokuID)(0));
		    this.OutputRange.SelectID5 = ((TORMETO.Pelrinix.BusinessEntity.KomokuID)(0));
		    this.OutputRange.Size = new System.Drawing.Size(546, 92);
		    this.OutputRange.TabIndex = 2;
		    this.OutputRange.RangeCodeSetClickReferButton += new System.EventHandler<TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs>(this.OutputRange_RangeCodeSetClickReferButton);
		    // 
		    // BalanceConditionDialog
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(570, 414);
		    this.Controls.Add(this.MainFlowLayoutPanel);
		    this.Controls.Add(this.ButtonOutputDigit);
		    this.Controls.Add(this.OutputRange);
		    this.LoadOnInitVisible = true;
		    this.Name = "BalanceConditionDialog";
		    this.Controls.SetChildIndex(this.ButtonHelp, 0);
		    this.Controls.SetChildIndex(this.ButtonOK, 0);
		    this.Controls.SetChildIndex(this.ButtonCancel, 0);
		    this.Controls.SetChildIndex(this.RadioOutputType, 0);
		    this.Controls.SetChildIndex(this.OutputRange, 0);
		    this.Controls.SetChildIndex(this.ButtonOutputDigit, 0);
		    this.Controls.SetChildIndex(this.MainFlowLayoutPanel, 0);
		    this.MainFlowLayoutPanel.ResumeLayout(false);
		    this.OutputConditionGroupBox.ResumeLayout(false);
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}

		#endregion
	}
}
