using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.BusinessEntity;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 受取仕訳の条件設定ダイアログを表します
	/// </summary>
	internal partial class ConditionDialog : ReportConditionDialogBaseEx
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		#region [ private ]

		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		private AI40SortOrderSetting SortOrderSetting;
		private AccRangeMoney RangeMoney;
		private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxState;
		private AccInputPeriodSetting ImportDateTimeCaption;
		private AI40LabelTextSetting CustomerSetting;
		private AI40LabelTextSetting RemSetting;
		private AI40NumberCaptionSetting NumberCaptionSetting;
		private AccInputPeriodSetting DateCaption; //発生日
		private TormetoLabeledLine Line;
		private TableLayoutPanel tableLayoutPanel1;
		private TormetoGuideLabel tormetoGuideLabel1;
		private TormetoMultiCheckBox MultiCheckBoxOtherRecord;
		private TormetoMultiCheckBox MultiCheckBoxOtherRepeat;
		private TormetoMultiCheckBox MultiCheckBoxOtherBelongingBase;
		private TormetoMultiCheckBox MultiCheckBoxSource;
		#endregion

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void InitializeComponent ()
		{
			this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
			this.DateCaption = new TORMETO.Acc.UIParts.CondSetting.AccInputPeriodSetting();
			this.ImportDateTimeCaption = new TORMETO.Acc.UIParts.CondSetting.AccInputPeriodSetting();
			this.MultiCheckBoxState = new TORMETO.Controls.TormetoMultiCheckBox();
			this.MultiCheckBoxSource = new TORMETO.Controls.TormetoMultiCheckBox();
			this.CustomerSetting = new AI40LabelTextSetting();
			this.NumberCaptionSetting = new AI40NumberCaptionSetting();
			this.RemSetting = new AI40LabelTextSetting();
			this.RangeMoney = new TORMETO.Acc.UIParts.CondSetting.AccRangeMoney();
			this.SortOrderSetting = new AI40SortOrderSetting();
			this.Line = new TormetoLabeledLine();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tormetoGuideLabel1 = new TormetoGuideLabel();
			this.MultiCheckBoxOtherBelongingBase = new TORMETO.Controls.TormetoMultiCheckBox();
			this.MultiCheckBoxOtherRecord = new TORMETO.Controls.TormetoMultiCheckBox();
			this.MultiCheckBoxOtherRepeat = new TORMETO.Controls.TormetoMultiCheckBox();
			this.FlowLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// RadioOutputType
			// 
			this.RadioOutputType.Size = new System.Drawing.Size(276, 39);
			this.RadioOutputType.TabIndex = 110;
			this.RadioOutputType.Visible = false;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(532, 338);
			this.ButtonOK.Size = new System.Drawing.Size(90, 23);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(628, 338);
			this.ButtonCancel.Size = new System.Drawing.Size(72, 23);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(706, 338);
			this.ButtonHelp.Size = new System.Drawing.Size(72, 23);
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.DateCaption);
			this.FlowLayoutPanel.Controls.Add(this.ImportDateTimeCaption);
			this.FlowLayoutPanel.Controls.Add(this.MultiCheckBoxState);
			this.FlowLayoutPanel.Controls.Add(this.MultiCheckBoxSource);
			this.FlowLayoutPanel.Controls.Add(this.CustomerSetting);
			this.FlowLayoutPanel.Controls.Add(this.NumberCaptionSetting);
			this.FlowLayoutPanel.Controls.Add(this.RemSetting);
			this.FlowLayoutPanel.Controls.Add(this.RangeMoney);
			this.FlowLayoutPanel.Controls.Add(this.SortOrderSetting);
			this.FlowLayoutPanel.Controls.Add(this.Line);
			this.FlowLayoutPanel.Controls.Add(this.tableLayoutPanel1);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 17);
			this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(769, 328);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// DateCaption
			// 
			this.DateCaption.ControlText = "発生日(&D)";
			this.DateCaption.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.DateCaption.Location = new System.Drawing.Point(0, 0);
			this.DateCaption.MessageCaption = "";
			this.DateCaption.Name = "DateCaption";
			this.DateCaption.ProgramName = "";
			this.DateCaption.RangeDirectInput = TORMETO.Controls.RangeInputTarget.None;
			this.DateCaption.RangeEnabled = TORMETO.Controls.RangeInputTarget.None;
			this.DateCaption.Size = new System.Drawing.Size(378, 49);
			this.DateCaption.TabIndex = 2;
			// 
			// ImportDateTimeCaption
			// 
			this.ImportDateTimeCaption.ControlText = "受入日(&I)";
			this.FlowLayoutPanel.SetFlowBreak(this.ImportDateTimeCaption, true);
			this.ImportDateTimeCaption.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ImportDateTimeCaption.Location = new System.Drawing.Point(389, 0);
			this.ImportDateTimeCaption.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.ImportDateTimeCaption.MessageCaption = "";
			this.ImportDateTimeCaption.Name = "ImportDateTimeCaption";
			this.ImportDateTimeCaption.ProgramName = "";
			this.ImportDateTimeCaption.RangeDirectInput = TORMETO.Controls.RangeInputTarget.None;
			this.ImportDateTimeCaption.RangeEnabled = TORMETO.Controls.RangeInputTarget.None;
			this.ImportDateTimeCaption.Size = new System.Drawing.Size(378, 49);
			this.ImportDateTimeCaption.TabIndex = 3;
			// 
			// MultiCheckBoxState
			// 
			this.MultiCheckBoxState.AutoLayout = false;
			this.MultiCheckBoxState.AutoTextSize = false;
			this.MultiCheckBoxState.BackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxState.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiCheckBoxState.ClientProcess = null;
			this.MultiCheckBoxState.GroupBoxVisible = false;
			this.MultiCheckBoxState.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiCheckBoxState.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "転送する", 14, ""));
			this.MultiCheckBoxState.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "転送しない", 16, ""));
			this.MultiCheckBoxState.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "転送済み", 16, ""));
			this.MultiCheckBoxState.LabeledLineVisible = true;
			this.MultiCheckBoxState.Location = new System.Drawing.Point(0, 48);
			this.MultiCheckBoxState.MaxLabelLength = 0;
			this.MultiCheckBoxState.Name = "MultiCheckBoxState";
			this.MultiCheckBoxState.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxState.SelectedIndices = new int[0];
			this.MultiCheckBoxState.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxState.Size = new System.Drawing.Size(378, 49);
			this.MultiCheckBoxState.TabIndex = 4;
			this.MultiCheckBoxState.Text = "転送状態(&T)";
			this.MultiCheckBoxState.XMargin = 6;
			this.MultiCheckBoxState.YOffset = 0;
			// 
			// MultiCheckBoxSource
			// 
			this.MultiCheckBoxSource.AutoLayout = false;
			this.MultiCheckBoxSource.AutoTextSize = false;
			this.MultiCheckBoxSource.BackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiCheckBoxSource.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiCheckBoxSource, true);
			this.MultiCheckBoxSource.GroupBoxVisible = false;
			this.MultiCheckBoxSource.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiCheckBoxSource.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "汎用データ", 16, ""));
			this.MultiCheckBoxSource.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "デジタルインボイス", 24, ""));
			this.MultiCheckBoxSource.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "TORMETO Hub eDOC", 18, ""));
			this.MultiCheckBoxSource.LabeledLineVisible = true;
			this.MultiCheckBoxSource.Location = new System.Drawing.Point(389, 48);
			this.MultiCheckBoxSource.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.MultiCheckBoxSource.MaxLabelLength = 0;
			this.MultiCheckBoxSource.Name = "MultiCheckBoxSource";
			this.MultiCheckBoxSource.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxSource.SelectedIndices = new int[0];
			this.MultiCheckBoxSource.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxSource.Size = new System.Drawing.Size(378, 49);
			this.MultiCheckBoxSource.TabIndex = 5;
			this.MultiCheckBoxSource.Text = "受入元(&B)";
			this.MultiCheckBoxSource.XMargin = 6;
			this.MultiCheckBoxSource.YOffset = 0;
			// 
			// CustomerSetting
			// 
			this.CustomerSetting.ControlText = "取引先(&C)";
			this.CustomerSetting.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.CustomerSetting.LabelText = "取引先";
			this.CustomerSetting.LimitLength = 40;
			this.CustomerSetting.Location = new System.Drawing.Point(0, 96);
			this.CustomerSetting.MessageCaption = "";
			this.CustomerSetting.Name = "CustomerSetting";
			this.CustomerSetting.ProgramName = "";
			this.CustomerSetting.PropName = "Customer";
			this.CustomerSetting.Size = new System.Drawing.Size(378, 49);
			this.CustomerSetting.TabIndex = 6;
			// 
			// NumberCaptionSetting
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.NumberCaptionSetting, true);
			this.NumberCaptionSetting.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.NumberCaptionSetting.Location = new System.Drawing.Point(389, 96);
			this.NumberCaptionSetting.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.NumberCaptionSetting.MessageCaption = "";
			this.NumberCaptionSetting.Name = "NumberCaptionSetting";
			this.NumberCaptionSetting.ProgramName = "";
			this.NumberCaptionSetting.Size = new System.Drawing.Size(378, 49);
			this.NumberCaptionSetting.TabIndex = 7;
			// 
			// RemSetting
			// 
			this.RemSetting.ControlText = "摘要(&R)";
			this.RemSetting.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.RemSetting.LabelText = "摘要";
			this.RemSetting.LimitLength = 256;
			this.RemSetting.Location = new System.Drawing.Point(0, 144);
			this.RemSetting.MessageCaption = "";
			this.RemSetting.Name = "RemSetting";
			this.RemSetting.ProgramName = "";
			this.RemSetting.PropName = "Rem";
			this.RemSetting.Size = new System.Drawing.Size(378, 49);
			this.RemSetting.TabIndex = 8;
			// 
			// RangeMoney
			// 
			this.RangeMoney.ControlText = "金額(&A)";
			this.FlowLayoutPanel.SetFlowBreak(this.RangeMoney, true);
			this.RangeMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeMoney.Location = new System.Drawing.Point(389, 144);
			this.RangeMoney.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.RangeMoney.MaxLength = 14;
			this.RangeMoney.MaxLimit = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
			this.RangeMoney.MessageCaption = "";
			this.RangeMoney.MinLimit = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
			this.RangeMoney.Name = "RangeMoney";
			this.RangeMoney.ProgramName = "";
			this.RangeMoney.Size = new System.Drawing.Size(378, 49);
			this.RangeMoney.TabIndex = 9;
			// 
			// SortOrderSetting
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.SortOrderSetting, true);
			this.SortOrderSetting.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.SortOrderSetting.Location = new System.Drawing.Point(0, 192);
			this.SortOrderSetting.Margin = new System.Windows.Forms.Padding(0);
			this.SortOrderSetting.MessageCaption = "";
			this.SortOrderSetting.Name = "SortOrderSetting";
			this.SortOrderSetting.ProgramName = "";
			this.SortOrderSetting.Size = new System.Drawing.Size(378, 62);
			this.SortOrderSetting.TabIndex = 10;
			// 
			// Line
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.Line, true);
			this.Line.ForeColor = System.Drawing.Color.Blue;
			this.Line.Location = new System.Drawing.Point(0, 256);
			this.Line.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(766, 21);
			this.Line.TabIndex = 11;
			this.Line.Text = "その他の設定(&O)";
			this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel1.Controls.Add(this.tormetoGuideLabel1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.MultiCheckBoxOtherBelongingBase, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.MultiCheckBoxOtherRecord, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.MultiCheckBoxOtherRepeat, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 276);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(766, 49);
			this.tableLayoutPanel1.TabIndex = 111;
			// 
			// tormetoGuideLabel1
			// 
			this.tormetoGuideLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
			this.tormetoGuideLabel1.ForeColor = System.Drawing.Color.Black;
			this.tormetoGuideLabel1.Location = new System.Drawing.Point(310, 24);
			this.tormetoGuideLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.tormetoGuideLabel1.MaxTextLength = 69;
			this.tormetoGuideLabel1.Name = "tormetoGuideLabel1";
			this.tormetoGuideLabel1.Size = new System.Drawing.Size(440, 21);
			this.tormetoGuideLabel1.TabIndex = 15;
			this.tormetoGuideLabel1.Text = "仕訳を登録履歴から作成する場合、登録履歴の摘要を使用して作成します。";
			// 
			// MultiCheckBoxOtherBelongingBase
			// 
			this.MultiCheckBoxOtherBelongingBase.AutoLayout = false;
			this.MultiCheckBoxOtherBelongingBase.AutoTextSize = false;
			this.MultiCheckBoxOtherBelongingBase.AutoTopMargin = false;
			this.MultiCheckBoxOtherBelongingBase.BackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherBelongingBase.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiCheckBoxOtherBelongingBase.ClientProcess = null;
			this.MultiCheckBoxOtherBelongingBase.GroupBoxVisible = false;
			this.MultiCheckBoxOtherBelongingBase.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiCheckBoxOtherBelongingBase.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "拠点ごとに履歴を使用する", 0, ""));
			this.MultiCheckBoxOtherBelongingBase.Location = new System.Drawing.Point(6, 0);
			this.MultiCheckBoxOtherBelongingBase.MaxLabelLength = 0;
			this.MultiCheckBoxOtherBelongingBase.Name = "MultiCheckBoxOtherBelongingBase";
			this.MultiCheckBoxOtherBelongingBase.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherBelongingBase.SelectedIndices = new int[0];
			this.MultiCheckBoxOtherBelongingBase.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxOtherBelongingBase.Size = new System.Drawing.Size(280, 24);
			this.MultiCheckBoxOtherBelongingBase.TabIndex = 14;
			this.MultiCheckBoxOtherBelongingBase.XMargin = 0;
			this.MultiCheckBoxOtherBelongingBase.YMargin = 0;
			this.MultiCheckBoxOtherBelongingBase.YOffset = 0;
			// 
			// MultiCheckBoxOtherRecord
			// 
			this.MultiCheckBoxOtherRecord.AutoLayout = false;
			this.MultiCheckBoxOtherRecord.AutoTextSize = false;
			this.MultiCheckBoxOtherRecord.AutoTopMargin = false;
			this.MultiCheckBoxOtherRecord.BackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherRecord.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiCheckBoxOtherRecord.ClientProcess = null;
			this.MultiCheckBoxOtherRecord.GroupBoxVisible = false;
			this.MultiCheckBoxOtherRecord.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiCheckBoxOtherRecord.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "登録履歴の摘要を使用する", 60, ""));
			this.MultiCheckBoxOtherRecord.Location = new System.Drawing.Point(310, 0);
			this.MultiCheckBoxOtherRecord.MaxLabelLength = 0;
			this.MultiCheckBoxOtherRecord.Name = "MultiCheckBoxOtherRecord";
			this.MultiCheckBoxOtherRecord.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherRecord.SelectedIndices = new int[0];
			this.MultiCheckBoxOtherRecord.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxOtherRecord.Size = new System.Drawing.Size(456, 24);
			this.MultiCheckBoxOtherRecord.TabIndex = 13;
			this.MultiCheckBoxOtherRecord.XMargin = 0;
			this.MultiCheckBoxOtherRecord.YMargin = 0;
			this.MultiCheckBoxOtherRecord.YOffset = 0;
			// 
			// MultiCheckBoxOtherRepeat
			// 
			this.MultiCheckBoxOtherRepeat.AutoLayout = false;
			this.MultiCheckBoxOtherRepeat.AutoTextSize = false;
			this.MultiCheckBoxOtherRepeat.AutoTopMargin = false;
			this.MultiCheckBoxOtherRepeat.BackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherRepeat.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MultiCheckBoxOtherRepeat.ClientProcess = null;
			this.MultiCheckBoxOtherRepeat.GroupBoxVisible = false;
			this.MultiCheckBoxOtherRepeat.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiCheckBoxOtherRepeat.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "取引データの重複チェックを行う", 0, ""));
			this.MultiCheckBoxOtherRepeat.Location = new System.Drawing.Point(6, 0);
			this.MultiCheckBoxOtherRepeat.MaxLabelLength = 0;
			this.MultiCheckBoxOtherRepeat.Name = "MultiCheckBoxOtherRepeat";
			this.MultiCheckBoxOtherRepeat.RightBackColor = System.Drawing.Color.Transparent;
			this.MultiCheckBoxOtherRepeat.SelectedIndices = new int[0];
			this.MultiCheckBoxOtherRepeat.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
			this.MultiCheckBoxOtherRepeat.Size = new System.Drawing.Size(280, 24);
			this.MultiCheckBoxOtherRepeat.TabIndex = 12;
			this.MultiCheckBoxOtherRepeat.Text = "その他の設定(&O)";
			this.MultiCheckBoxOtherRepeat.XMargin = 0;
			this.MultiCheckBoxOtherRepeat.YMargin = 0;
			this.MultiCheckBoxOtherRepeat.YOffset = 0;
			// 
			// ConditionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 399);
			this.Controls.Add(this.FlowLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
			this.Name = "ConditionDialog";
			this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.RadioOutputType, 0);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region 定数

		/// <summary>
		/// ボタンパネルに表示するテキストを設定します。
		/// </summary>
		private static class ButtonText
		{
			/// <summary>
			/// ＯＫボタンのテキスト
			/// </summary>
			public const string Execute = "画面出力";

			/// <summary>
			/// キャンセルボタンのテキスト
			/// </summary>
			public const string Cancel = "キャンセル";
		}

		#endregion
	}
}
