using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// アイテムが作成されているか
		/// </summary>
		private bool m_ItemCreated = false;

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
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

		#region コントロールの初期化

		/// <summary>
		/// 表示条件画面にロードイベントが発生すると処理が呼び出されます。
		/// </summary>
		/// <param name="e">イベントデータを格納している EventArgs</param>
		protected override void OnLoad(System.EventArgs e)
		{
			UpdateItems();
			base.OnLoad(e);
		}

		/// <summary>
		/// 表示条件画面にハンドルが作成されると処理が呼び出されます。
		/// </summary>
		protected override void OnCreateControl()
		{
			// デザインモード中の場合、子コントロール ダブルクリックせずに
			// 開きたいのでスキップ
			if (this.DesignMode == true)
			{
				return;
			}

			// 表示順プルダウンを設定する
			this.LabeledComboBoxOrder.Items.Clear();
			this.LabeledComboBoxOrder.Items.Add("倉庫別・商品順");
			if ( this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON ) {
				this.LabeledComboBoxOrder.Items.Add("商品別・倉庫順");
			}
			base.OnCreateControl();


			// タイトルの設定
			this.Text = "表示条件";
			this.ButtonOK.Text = "設定(F5)";
		}

		/// <summary>
		/// 表示条件画面が閉じるとき呼び出されます。
		/// プロパティ値を保持する必要がある場合はここでします。
		/// </summary>
		/// <param name="e">イベントデータを格納している EventArgs</param>
		protected override void OnClosed(EventArgs e)
		{
			this.LoadOnInit = false;
			base.OnClosed(e);
		}

		#endregion

		#region フォームコントロールのイベント

		/// <summary>
		///表示条件の「OK」ボタンがクリックされたときに呼び出されます。
		/// </summary>
		protected override void ClickOkButton()
		{
			RetrieveFormItemValues();
			this.m_IsOkButtonClicked = true;
		}

		#endregion

		/// <summary>
		/// 表示条件画面で使用するフォームアイテムに定義値を設定します。
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			this.LabeledComboBoxOrder.SelectedIndex = (KomokuID)this.ReportController.CurrentCondition.Order == KomokuID.KEI_HyoujiKatei1 ? 0 : 1;
		}

		/// <summary>
		/// 表示条件画面で入力された値を取得し、プロパティに保持します。
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			this.ReportController.CurrentCondition.Order = (this.LabeledComboBoxOrder.SelectedIndex == 0 ? KomokuID.KEI_HyoujiKatei1 : KomokuID.KEI_HyoujiKatei2);
			this.ReportController.CurrentCondition.IsKariSyukaZansu = GetItemChecked("KariSyukaZansu");
			this.ReportController.CurrentCondition.IsHachuZansu = GetItemChecked("HachuZansu");
			this.ReportController.CurrentCondition.IsJuchuZansu = GetItemChecked("JuchuZansu");
			this.ReportController.CurrentCondition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
			this.ReportController.CurrentCondition.IsKikaku = GetItemChecked("Kikaku"); 
			this.ReportController.CurrentCondition.IsColor = GetItemChecked("Color");
			this.ReportController.CurrentCondition.IsSize = GetItemChecked("Size");
		}

		/// <summary>
		/// 表示条件画面のステータスバーメッセージを設定します
		/// </summary>
		/// <param name="sender">イベント発行オブジェクト</param>
		/// <param name="e">イベントデータを格納している EventArgs</param>
		private void LabeledComboBoxOrder_Enter(object sender, System.EventArgs e)
		{
			this.StatusMessage = "表示方法を選択";
		}

		/// <summary>
		/// 出力項目のステータスバーメッセージを設定します
		/// </summary>
		/// <param name="sender">イベント発行オブジェクト</param>
		/// <param name="e">イベントデータを格納している EventArgs</param>
		private void tormetoGroupBox_Enter(object sender, System.EventArgs e)
		{
			this.StatusMessage = "表示する項目をチェック";
		}

		/// <summary>
		/// コントロールを更新する
		/// </summary>
		private void UpdateItems()
		{
			if (!m_ItemCreated)
			{
				AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
			}

			UpdateItemCollection(this.ReportController.CurrentCondition);
		}

		/// <summary>
		/// アイテムリストボックスに アイテムを追加する
		/// </summary>
		/// <param name="items">追加するアイテム</param>
		private void AddRangeListBoxItems(PelrinixListBoxItem[] items)
		{
			this.pelrinixCheckedListBox1.AddRangeListBoxItems(items);
		}

		/// <summary>
		/// アイテムコレクションを作成する
		/// </summary>
		/// <returns>アイテムコレクション</returns>
		private List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
			m_ItemCreated = true;

			return new List<PelrinixListBoxItem>()
				{
					new PelrinixListBoxItem ("KariSyukaZansu" , "仮出荷残数"),
					new PelrinixListBoxItem ("HachuZansu" , "発注残数"),
					new PelrinixListBoxItem ("JuchuZansu" , "受注残数"),
					new PelrinixListBoxItem ("SyohinMei2" , this.ReportController.SysInfo.SyohinMei2Mei),
					new PelrinixListBoxItem ("Kikaku" , this.ReportController.SysInfo.KikakuMei),
					new PelrinixListBoxItem ("Color" , this.ReportController.SysInfo.ColorMei),
					new PelrinixListBoxItem ("Size" , this.ReportController.SysInfo.SizeMei)
				};
		}

		/// <summary>
		/// 値を画面にセットする。
		/// </summary>
		/// <param name="targetCondition">検索条件</param>
		private void UpdateItemCollection(BESA100Condition targetCondition)
		{
			this.UpdateItem("KariSyukaZansu", targetCondition.IsKariSyukaZansu, true);
			this.UpdateItem("HachuZansu", targetCondition.IsHachuZansu, true);
			this.UpdateItem("JuchuZansu", targetCondition.IsJuchuZansu, true);
			this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, true);
			this.UpdateItem("Kikaku", targetCondition.IsKikaku, true);
			this.UpdateItem("Color", targetCondition.IsColor, true);
			this.UpdateItem("Size", targetCondition.IsSize, true);
		}

		/// <summary>
		/// 更新する
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="isChecked">チェック状態</param>
		private void UpdateItem(string key, bool isChecked, bool isEnabled)
		{
			this.pelrinixCheckedListBox1.UpdateItem(key, isChecked, isEnabled);
		}

		/// <summary>
		/// チェック状態を返す
		/// </summary>
		/// <param name="key">キー</param>
		/// <returns>チェック状態</returns>
		private bool GetItemChecked(string key)
		{
			Object retObj = this.pelrinixCheckedListBox1.GetItemChecked(key);

			if ( retObj is bool ) {
				return (bool)retObj;
			}
			else {
				return false;
			}
		}
		#region InitializeComponent

		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBase;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxOrder;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="controller">レポートコントローラ</param>
		public ConditionDialog(ReportController controller)
			: base(controller)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			//
			// コントロールの初期化
			this.LabeledComboBoxOrder.Enter += new System.EventHandler(this.LabeledComboBoxOrder_Enter);
		}  

		/// <summary>
		/// 設計サポートで必要とされるメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{ 
			this.FlowLayoutPanelBase = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabeledComboBoxOrder = new TORMETO.Controls.TormetoLabeledComboBox();
			this.tormetoGroupBox = new TORMETO.Controls.TormetoGroupBox();
			this.pelrinixCheckedListBox1 = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox();
			this.FlowLayoutPanelBase.SuspendLayout();
			this.tormetoGroupBox.SuspendLayout();
			this.SuspendLayout();

			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
			this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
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
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20; 

			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;

			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;

			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;

			this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
			this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
			this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
			this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;

			this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 379);
			this.BaseMultiOutputRange.Size = new System.Drawing.Size(524, 92);

			this.RadioOutputType.SelectedIndex = 0;
			this.RadioOutputType.Size = new System.Drawing.Size(524, 39);

			// ボタンの座標
			this.ButtonOK.Location = new System.Drawing.Point(10, 203);
			this.ButtonOK.Text = "画面出力(F5)";

			this.ButtonCancel.Location = new System.Drawing.Point(106, 203);
			this.ButtonHelp.Location = new System.Drawing.Point(184, 203);
			// 
			// FlowLayoutPanelBase
			// 
			this.FlowLayoutPanelBase.AutoSize = true;
			this.FlowLayoutPanelBase.Controls.Add(this.LabeledComboBoxOrder);
			this.FlowLayoutPanelBase.Controls.Add(this.tormetoGroupBox);
			this.FlowLayoutPanelBase.Location = new System.Drawing.Point(12, 12);
			this.FlowLayoutPanelBase.Name = "FlowLayoutPanelBase";
			this.FlowLayoutPanelBase.Size = new System.Drawing.Size(244, 177);
			this.FlowLayoutPanelBase.TabIndex = 1;
			// 
			// LabeledComboBoxOrder
			// 
			this.LabeledComboBoxOrder.ClientProcess = null;
			this.LabeledComboBoxOrder.DropDownWidth = 120;
			this.FlowLayoutPanelBase.SetFlowBreak(this.LabeledComboBoxOrder, true);
			this.LabeledComboBoxOrder.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledComboBoxOrder.LabelText = "表示順(&A)";
			this.LabeledComboBoxOrder.Location = new System.Drawing.Point(0, 0);
			this.LabeledComboBoxOrder.Name = "LabeledComboBoxOrder";
			this.LabeledComboBoxOrder.SelectedIndex = -1;
			this.LabeledComboBoxOrder.SelectedItem = null;
			this.LabeledComboBoxOrder.SelectedText = "";
			this.LabeledComboBoxOrder.SelectedValue = null;
			this.LabeledComboBoxOrder.Size = new System.Drawing.Size(240, 20);
			this.LabeledComboBoxOrder.TabIndex = 0;
			// 
			// tormetoGroupBox
			// 
			this.tormetoGroupBox.AutoTopMargin = false;
			this.tormetoGroupBox.BottomControl = null;
			this.tormetoGroupBox.Controls.Add(this.pelrinixCheckedListBox1);
			this.tormetoGroupBox.Location = new System.Drawing.Point(0, 31);
			this.tormetoGroupBox.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.tormetoGroupBox.Name = "tormetoGroupBox";
			this.tormetoGroupBox.Size = new System.Drawing.Size(244, 146);
			this.tormetoGroupBox.TabIndex = 2;
			this.tormetoGroupBox.TabStop = false;
			this.tormetoGroupBox.Text = "出力項目(&B)";
			this.tormetoGroupBox.Enter += new System.EventHandler(this.tormetoGroupBox_Enter);
			// 
			// pelrinixCheckedListBox1
			// 
			this.pelrinixCheckedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
			this.pelrinixCheckedListBox1.CheckOnClick = true;
			this.pelrinixCheckedListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.pelrinixCheckedListBox1.FormattingEnabled = true;
			this.pelrinixCheckedListBox1.HorizontalScrollbar = true;
			this.pelrinixCheckedListBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.pelrinixCheckedListBox1.IntegralHeight = false;
			this.pelrinixCheckedListBox1.ItemHeight = 16;
			this.pelrinixCheckedListBox1.Location = new System.Drawing.Point(12, 18);
			this.pelrinixCheckedListBox1.Margin = new System.Windows.Forms.Padding(12, 3, 12, 0);
			this.pelrinixCheckedListBox1.MaxItemCount = 7;
			this.pelrinixCheckedListBox1.Name = "pelrinixCheckedListBox1";
			this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(220, 116);
			this.pelrinixCheckedListBox1.TabIndex = 0; 
			// 
			// ConditionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(268, 259);
			this.Controls.Add(this.FlowLayoutPanelBase);
			this.Name = "ConditionDialog";
			this.OkText = "画面出力";
			this.OutputCategoryType = TORMETO.BaseFramework.OutputCategoryType.Screen;
			this.OutputRangeVisible = false;
			this.OutputTypeVisible = false;
			this.Text = "表示条件";
			this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
			this.Controls.SetChildIndex(this.RadioOutputType, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.Controls.SetChildIndex(this.FlowLayoutPanelBase, 0);
			this.FlowLayoutPanelBase.ResumeLayout(false);
			this.tormetoGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		TORMETO.Controls.TormetoGroupBox tormetoGroupBox;
		PelrinixCheckedListBox pelrinixCheckedListBox1;
		ReportController ReportController
		{
			get
			{
				return (ReportController)base.ReportController;
			}
		}

		#endregion
	}
}
