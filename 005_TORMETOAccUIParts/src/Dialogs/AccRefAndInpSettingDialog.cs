/*
 * A settings dialog that loads a caller-supplied RefAndInputSetting into a stack of radio-button
 * rows and a code-set row, and writes the user's choices back into that same object when closed
 * with OK. The constructor stores the setting, a copied BuList and Comp. When the control is
 * created, InitializeLayout runs first: it hides rows according to m_ProgramId and
 * Comp.BuManageMode and shrinks the form to fit. InitializeData then selects the radio items and
 * binds the default ID. Shift+F9 can change m_SuppressionOtherModulesMessage for some program IDs,
 * and OnClosing copies it and every row back.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TORMETO.Acc.ClCommon;
	using TORMETO.Acc.BusinessEntity;
	using TORMETO.Acc.UIParts.CodeSet;
	using TORMETO.BaseFramework;
	using TORMETO.Controls;
	using TORMETO.UITools;
	using System.Drawing;

	/// <summary>
	/// 参照ウィンドウと入力機能の設定ダイアログ
	/// </summary>
	public class AccRefAndInpSettingDialog : TormetoDialog
	{
        /// <summary>プログラムID</summary>
        private string m_ProgramId = string.Empty;
		/// <summary>他のモジュールからの起動のメッセージを出さない状態</summary>
		private bool m_SuppressionOtherModulesMessage = false;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Every row below is added to this panel with a flow break, so the rows stack one per
		/// line. InitializeLayout depends on the panel's height shrinking when rows are hidden, and
		/// it uses that change to resize the dialog.
		/// </summary>
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		/// <summary>
		/// For each two-item row, item 0 maps to true and item 1 maps to false, both in
		/// InitializeData and in OnClosing. MultiRadioButtonSkipTax is the one row with a third
		/// item.
		/// </summary>
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonHojo;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonBu;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonRemWin;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonKmk;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonAuto;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonTax;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonRemInp;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonJamp;
		/// <summary>
		/// The selected entry supplies RefAndInputSetting.DefaultBuId when the dialog is closed.
		/// InitializeData binds it through a ConditionEx whose BuCondition.BuId is the stored ID.
		/// </summary>
		private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetDefBu;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonSkipTax;
		private TORMETO.Controls.TormetoLabel LabelRefSetting;
		private TORMETO.Controls.TormetoLabel LabelInputSetting;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonSkipNum;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonDefaultDate;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonCanEditTaxMoney;
		private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonRemCopy;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The managed container is released only on an explicit Dispose call (disposing true),
			// and only when it was assigned. The base dialog's cleanup runs in both cases.
			if (disposing && components != null)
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
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabelRefSetting = new TORMETO.Controls.TormetoLabel();
			this.MultiRadioButtonKmk = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonHojo = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonBu = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonRemWin = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonAuto = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonTax = new TORMETO.Controls.TormetoMultiRadioButton();
			this.LabelInputSetting = new TORMETO.Controls.TormetoLabel();
			this.MultiRadioButtonSkipTax = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonSkipNum = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonCanEditTaxMoney = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonRemInp = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonRemCopy = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonJamp = new TORMETO.Controls.TormetoMultiRadioButton();
			this.MultiRadioButtonDefaultDate = new TORMETO.Controls.TormetoMultiRadioButton();
			this.CodeSetDefBu = new TORMETO.Acc.UIParts.CodeSet.AccCodeSet();
			this.FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(265, 367);
			this.ButtonOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.ButtonOK.TabIndex = 1;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(343, 367);
			this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.ButtonCancel.TabIndex = 2;
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(342, 367);
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.LabelRefSetting);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonKmk);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonHojo);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonBu);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonRemWin);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonAuto);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonTax);
			this.FlowLayoutPanel.Controls.Add(this.LabelInputSetting);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonSkipTax);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonSkipNum);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonCanEditTaxMoney);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonRemInp);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonRemCopy);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonJamp);
			this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonDefaultDate);
			this.FlowLayoutPanel.Controls.Add(this.CodeSetDefBu);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 9);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(408, 342);
			this.FlowLayoutPanel.TabIndex = 0;
			// 
			// LabelRefSetting
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabelRefSetting, true);
			this.LabelRefSetting.Location = new System.Drawing.Point(0, 0);
			this.LabelRefSetting.MaxTextLength = 26;
			this.LabelRefSetting.Name = "LabelRefSetting";
			this.LabelRefSetting.Size = new System.Drawing.Size(156, 20);
			this.LabelRefSetting.TabIndex = 0;
			this.LabelRefSetting.Text = "参照ウィンドウ設定(&R):";
			// 
			// MultiRadioButtonKmk
			// 
			this.MultiRadioButtonKmk.AutoTopMargin = false;
			this.MultiRadioButtonKmk.BindingEntity = null;
			this.MultiRadioButtonKmk.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonKmk, true);
			this.MultiRadioButtonKmk.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonKmk.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonKmk.Location = new System.Drawing.Point(0, 20);
			this.MultiRadioButtonKmk.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.MultiRadioButtonKmk.MaxLabelLength = 26;
			this.MultiRadioButtonKmk.MaxTextLength = 42;
			this.MultiRadioButtonKmk.Name = "MultiRadioButtonKmk";
			this.MultiRadioButtonKmk.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonKmk.TabIndex = 1;
			this.MultiRadioButtonKmk.TargetProperty = null;
			this.MultiRadioButtonKmk.Text = "科目ウィンドウ";
			// 
			// MultiRadioButtonHojo
			// 
			this.MultiRadioButtonHojo.AutoTopMargin = false;
			this.MultiRadioButtonHojo.BindingEntity = null;
			this.MultiRadioButtonHojo.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonHojo, true);
			this.MultiRadioButtonHojo.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonHojo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonHojo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonHojo.Location = new System.Drawing.Point(0, 39);
			this.MultiRadioButtonHojo.MaxLabelLength = 26;
			this.MultiRadioButtonHojo.MaxTextLength = 42;
			this.MultiRadioButtonHojo.Name = "MultiRadioButtonHojo";
			this.MultiRadioButtonHojo.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonHojo.TabIndex = 2;
			this.MultiRadioButtonHojo.TargetProperty = null;
			this.MultiRadioButtonHojo.Text = "補助ウィンドウ";
			// 
			// MultiRadioButtonBu
			// 
			this.MultiRadioButtonBu.AutoTopMargin = false;
			this.MultiRadioButtonBu.BindingEntity = null;
			this.MultiRadioButtonBu.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonBu, true);
			this.MultiRadioButtonBu.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonBu.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonBu.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonBu.Location = new System.Drawing.Point(0, 58);
			this.MultiRadioButtonBu.MaxLabelLength = 26;
			this.MultiRadioButtonBu.MaxTextLength = 42;
			this.MultiRadioButtonBu.Name = "MultiRadioButtonBu";
			this.MultiRadioButtonBu.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonBu.TabIndex = 3;
			this.MultiRadioButtonBu.TargetProperty = null;
			this.MultiRadioButtonBu.Text = "部門ウィンドウ";
			// 
			// MultiRadioButtonRemWin
			// 
			this.MultiRadioButtonRemWin.AutoTopMargin = false;
			this.MultiRadioButtonRemWin.BindingEntity = null;
			this.MultiRadioButtonRemWin.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonRemWin, true);
			this.MultiRadioButtonRemWin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonRemWin.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonRemWin.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonRemWin.Location = new System.Drawing.Point(0, 77);
			this.MultiRadioButtonRemWin.MaxLabelLength = 26;
			this.MultiRadioButtonRemWin.MaxTextLength = 42;
			this.MultiRadioButtonRemWin.Name = "MultiRadioButtonRemWin";
			this.MultiRadioButtonRemWin.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonRemWin.TabIndex = 4;
			this.MultiRadioButtonRemWin.TargetProperty = null;
			this.MultiRadioButtonRemWin.Text = "摘要ウィンドウ";
			// 
			// MultiRadioButtonAuto
			// 
			this.MultiRadioButtonAuto.AutoTopMargin = false;
			this.MultiRadioButtonAuto.BindingEntity = null;
			this.MultiRadioButtonAuto.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonAuto, true);
			this.MultiRadioButtonAuto.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonAuto.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonAuto.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonAuto.Location = new System.Drawing.Point(0, 96);
			this.MultiRadioButtonAuto.MaxLabelLength = 26;
			this.MultiRadioButtonAuto.MaxTextLength = 42;
			this.MultiRadioButtonAuto.Name = "MultiRadioButtonAuto";
			this.MultiRadioButtonAuto.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonAuto.TabIndex = 5;
			this.MultiRadioButtonAuto.TargetProperty = null;
			this.MultiRadioButtonAuto.Text = "自動仕訳ウィンドウ";
			// 
			// MultiRadioButtonTax
			// 
			this.MultiRadioButtonTax.AutoTopMargin = false;
			this.MultiRadioButtonTax.BindingEntity = null;
			this.MultiRadioButtonTax.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonTax, true);
			this.MultiRadioButtonTax.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "自動表示", 20, ""));
			this.MultiRadioButtonTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "手動表示", 0, ""));
			this.MultiRadioButtonTax.Location = new System.Drawing.Point(0, 115);
			this.MultiRadioButtonTax.MaxLabelLength = 26;
			this.MultiRadioButtonTax.MaxTextLength = 42;
			this.MultiRadioButtonTax.Name = "MultiRadioButtonTax";
			this.MultiRadioButtonTax.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonTax.TabIndex = 6;
			this.MultiRadioButtonTax.TargetProperty = null;
			this.MultiRadioButtonTax.Text = "税ウィンドウ";
			// 
			// LabelInputSetting
			// 
			this.FlowLayoutPanel.SetFlowBreak(this.LabelInputSetting, true);
			this.LabelInputSetting.Location = new System.Drawing.Point(0, 153);
			this.LabelInputSetting.MaxTextLength = 26;
			this.LabelInputSetting.Name = "LabelInputSetting";
			this.LabelInputSetting.Size = new System.Drawing.Size(156, 20);
			this.LabelInputSetting.TabIndex = 7;
			this.LabelInputSetting.Text = "入力設定(&I):";
			this.FlowLayoutPanel.SetTopBlank(this.LabelInputSetting, 1);
			// 
			// MultiRadioButtonSkipTax
			// 
			this.MultiRadioButtonSkipTax.AutoTopMargin = false;
			this.MultiRadioButtonSkipTax.BindingEntity = null;
			this.MultiRadioButtonSkipTax.ClientProcess = null;
			this.MultiRadioButtonSkipTax.FixColumnCount = 2;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonSkipTax, true);
			this.MultiRadioButtonSkipTax.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonSkipTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する", 20, ""));
			this.MultiRadioButtonSkipTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "しない", 0, ""));
			this.MultiRadioButtonSkipTax.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する(順方向のみ)", 0, ""));
			this.MultiRadioButtonSkipTax.Location = new System.Drawing.Point(0, 173);
			this.MultiRadioButtonSkipTax.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.MultiRadioButtonSkipTax.MaxLabelLength = 26;
			this.MultiRadioButtonSkipTax.MaxTextLength = 42;
			this.MultiRadioButtonSkipTax.Name = "MultiRadioButtonSkipTax";
			this.MultiRadioButtonSkipTax.Size = new System.Drawing.Size(408, 36);
			this.MultiRadioButtonSkipTax.TabIndex = 8;
			this.MultiRadioButtonSkipTax.TargetProperty = null;
			this.MultiRadioButtonSkipTax.Text = "税区分を入力スキップ";
			// 
			// MultiRadioButtonSkipNum
			// 
			this.MultiRadioButtonSkipNum.AutoTopMargin = false;
			this.MultiRadioButtonSkipNum.BindingEntity = null;
			this.MultiRadioButtonSkipNum.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonSkipNum, true);
			this.MultiRadioButtonSkipNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonSkipNum.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する", 20, ""));
			this.MultiRadioButtonSkipNum.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "しない", 0, ""));
			this.MultiRadioButtonSkipNum.Location = new System.Drawing.Point(0, 208);
			this.MultiRadioButtonSkipNum.MaxLabelLength = 26;
			this.MultiRadioButtonSkipNum.MaxTextLength = 42;
			this.MultiRadioButtonSkipNum.Name = "MultiRadioButtonSkipNum";
			this.MultiRadioButtonSkipNum.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonSkipNum.TabIndex = 9;
			this.MultiRadioButtonSkipNum.TargetProperty = null;
			this.MultiRadioButtonSkipNum.Text = "数字１・２を入力スキップ";
			// 
			// MultiRadioButtonCanEditTaxMoney
			// 
			this.MultiRadioButtonCanEditTaxMoney.AutoTopMargin = false;
			this.MultiRadioButtonCanEditTaxMoney.BindingEntity = null;
			this.MultiRadioButtonCanEditTaxMoney.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonCanEditTaxMoney, true);
			this.MultiRadioButtonCanEditTaxMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonCanEditTaxMoney.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する", 20, ""));
			this.MultiRadioButtonCanEditTaxMoney.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "しない", 0, ""));
			this.MultiRadioButtonCanEditTaxMoney.Location = new System.Drawing.Point(0, 227);
			this.MultiRadioButtonCanEditTaxMoney.MaxLabelLength = 26;
			this.MultiRadioButtonCanEditTaxMoney.MaxTextLength = 42;
			this.MultiRadioButtonCanEditTaxMoney.Name = "MultiRadioButtonCanEditTaxMoney";
			this.MultiRadioButtonCanEditTaxMoney.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonCanEditTaxMoney.TabIndex = 10;
			this.MultiRadioButtonCanEditTaxMoney.TargetProperty = null;
			this.MultiRadioButtonCanEditTaxMoney.Text = "税額を変更";
			// 
			// MultiRadioButtonRemInp
			// 
			this.MultiRadioButtonRemInp.AutoTopMargin = false;
			this.MultiRadioButtonRemInp.BindingEntity = null;
			this.MultiRadioButtonRemInp.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonRemInp, true);
			this.MultiRadioButtonRemInp.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonRemInp.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "コード入力　", 20, ""));
			this.MultiRadioButtonRemInp.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "文字入力", 0, ""));
			this.MultiRadioButtonRemInp.Location = new System.Drawing.Point(0, 246);
			this.MultiRadioButtonRemInp.MaxLabelLength = 26;
			this.MultiRadioButtonRemInp.MaxTextLength = 42;
			this.MultiRadioButtonRemInp.Name = "MultiRadioButtonRemInp";
			this.MultiRadioButtonRemInp.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonRemInp.TabIndex = 11;
			this.MultiRadioButtonRemInp.TargetProperty = null;
			this.MultiRadioButtonRemInp.Text = "摘要入力";
			// 
			// MultiRadioButtonRemCopy
			// 
			this.MultiRadioButtonRemCopy.AutoTopMargin = false;
			this.MultiRadioButtonRemCopy.BindingEntity = null;
			this.MultiRadioButtonRemCopy.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonRemCopy, true);
			this.MultiRadioButtonRemCopy.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonRemCopy.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "する", 20, ""));
			this.MultiRadioButtonRemCopy.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "しない", 0, ""));
			this.MultiRadioButtonRemCopy.Location = new System.Drawing.Point(0, 265);
			this.MultiRadioButtonRemCopy.MaxLabelLength = 26;
			this.MultiRadioButtonRemCopy.MaxTextLength = 42;
			this.MultiRadioButtonRemCopy.Name = "MultiRadioButtonRemCopy";
			this.MultiRadioButtonRemCopy.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonRemCopy.TabIndex = 12;
			this.MultiRadioButtonRemCopy.TargetProperty = null;
			this.MultiRadioButtonRemCopy.Text = "摘要の上段コピー";
			// 
			// MultiRadioButtonJamp
			// 
			this.MultiRadioButtonJamp.AutoTopMargin = false;
			this.MultiRadioButtonJamp.BindingEntity = null;
			this.MultiRadioButtonJamp.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonJamp, true);
			this.MultiRadioButtonJamp.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonJamp.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用する", 20, ""));
			this.MultiRadioButtonJamp.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "使用しない", 0, ""));
			this.MultiRadioButtonJamp.Location = new System.Drawing.Point(0, 284);
			this.MultiRadioButtonJamp.MaxLabelLength = 26;
			this.MultiRadioButtonJamp.MaxTextLength = 42;
			this.MultiRadioButtonJamp.Name = "MultiRadioButtonJamp";
			this.MultiRadioButtonJamp.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonJamp.TabIndex = 13;
			this.MultiRadioButtonJamp.TargetProperty = null;
			this.MultiRadioButtonJamp.Text = "バランスジャンプ機能";
			// 
			// MultiRadioButtonDefaultDate
			// 
			this.MultiRadioButtonDefaultDate.AutoTopMargin = false;
			this.MultiRadioButtonDefaultDate.BindingEntity = null;
			this.MultiRadioButtonDefaultDate.ClientProcess = null;
			this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonDefaultDate, true);
			this.MultiRadioButtonDefaultDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MultiRadioButtonDefaultDate.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "本日日付", 20, ""));
			this.MultiRadioButtonDefaultDate.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "最終伝票日付", 0, ""));
			this.MultiRadioButtonDefaultDate.Location = new System.Drawing.Point(0, 303);
			this.MultiRadioButtonDefaultDate.MaxLabelLength = 26;
			this.MultiRadioButtonDefaultDate.MaxTextLength = 42;
			this.MultiRadioButtonDefaultDate.Name = "MultiRadioButtonDefaultDate";
			this.MultiRadioButtonDefaultDate.Size = new System.Drawing.Size(408, 20);
			this.MultiRadioButtonDefaultDate.TabIndex = 14;
			this.MultiRadioButtonDefaultDate.TargetProperty = null;
			this.MultiRadioButtonDefaultDate.Text = "起動直後の伝票日付";
			// 
			// CodeSetDefBu
			// 
			this.CodeSetDefBu.AllowCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.Num | (TORMETO.Controls.AllowTextFlags.Hiragana | TORMETO.Controls.AllowTextFlags.Katakana | TORMETO.Controls.AllowTextFlags.Punctuation))));
			this.CodeSetDefBu.AutoTopMargin = false;
			this.CodeSetDefBu.ClientProcess = null;
			this.CodeSetDefBu.CodeSetType = TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Bu;
			this.CodeSetDefBu.FillZeroFlag = true;
			this.CodeSetDefBu.FillZeroLength = 3;
			this.CodeSetDefBu.FilterCodeTextFlags = ((TORMETO.Controls.AllowTextFlags)((TORMETO.Controls.AllowTextFlags.Tab | TORMETO.Controls.AllowTextFlags.Right)));
			this.CodeSetDefBu.FilterKmk = null;
			this.FlowLayoutPanel.SetFlowBreak(this.CodeSetDefBu, true);
			this.CodeSetDefBu.GroupBoxVisible = false;
			this.CodeSetDefBu.HelpContentsId = "Acc_000001";
			this.CodeSetDefBu.HelpEnabled = true;
			this.CodeSetDefBu.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CodeSetDefBu.LimitLength = 4;
			this.CodeSetDefBu.Location = new System.Drawing.Point(0, 322);
			this.CodeSetDefBu.MaxCodeLength = 6;
			this.CodeSetDefBu.MaxLabelLength = 26;
			this.CodeSetDefBu.MaxNameLength = 33;
			this.CodeSetDefBu.MessageCaption = "";
			this.CodeSetDefBu.Name = "CodeSetDefBu";
			this.CodeSetDefBu.NotUseFilterKmk = false;
			this.CodeSetDefBu.PredicateBu = null;
			this.CodeSetDefBu.PredicateKmk = null;
			this.CodeSetDefBu.ProgramName = "";
			this.CodeSetDefBu.SelfCheckItemFunc = null;
			this.CodeSetDefBu.Shrink1Pixel = true;
			this.CodeSetDefBu.Size = new System.Drawing.Size(408, 20);
			this.CodeSetDefBu.TabIndex = 15;
			this.CodeSetDefBu.Text = "デフォルト入力部門";
			this.CodeSetDefBu.TrimEndMode = true;
			this.CodeSetDefBu.TrimStartMode = true;
			// 
			// AccRefAndInpSettingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoStartPosition = false;
			this.ClientSize = new System.Drawing.Size(426, 401);
			this.Controls.Add(this.FlowLayoutPanel);
			this.HelpVisible = false;
			this.Name = "AccRefAndInpSettingDialog";
			this.StatusBarVisible = false;
			this.Text = "参照ウィンドウと入力機能の設定";
			this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// AccRefAndInpSettingDialog の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="programId">プログラムID</param>
		/// <param name="refAndInputSetting">参照ウィンドウ及び入力設定</param>
		/// <param name="buList">部門データリスト</param>
		/// <param name="comp">会社データ</param>
		/// <param name="clientProcess">IClientProcess</param>
		public AccRefAndInpSettingDialog(string programId, RefAndInputSetting refAndInputSetting, List<BEBu> buList, BEComp comp, IClientProcess clientProcess)
		{
			// The designer controls must exist before the next lines run, because CodeSetDefBu is
			// dereferenced when clientProcess is assigned to it.
			InitializeComponent();
            this.m_ProgramId = programId;
			this.RefAndInputSetting = refAndInputSetting;
			// The entries are copied into a new list, so adding or removing items in the caller's
			// list later does not change BuList. AddRange throws ArgumentNullException if buList
			// is null.
			this.BuList = new List<BEBu>();
			this.BuList.AddRange(buList);
			this.Comp = comp;
			// This replaces the null ClientProcess that the designer set on the code-set control.
			this.CodeSetDefBu.ClientProcess = clientProcess;
		}

		/// <summary>
		/// コンストラクタ（部門は部門のクライアント プロキシから読みます）
		/// </summary>
		/// <param name="programId">プログラムID</param>
		/// <param name="refAndInputSetting">参照ウィンドウ及び入力設定</param>
		/// <param name="comp">会社データ</param>
		/// <param name="clientProcess">IClientProcess</param>
		public AccRefAndInpSettingDialog(string programId, RefAndInputSetting refAndInputSetting, BEComp comp, IClientProcess clientProcess)
			: this(programId, refAndInputSetting, FindBuList(clientProcess), comp, clientProcess)
		{
		}

		/// <summary>部門の一覧を読みます。</summary>
		private static List<BEBu> FindBuList(IClientProcess clientProcess)
		{
			// Called from the chained constructor's initializer, so it runs before
			// InitializeComponent. Because it dereferences clientProcess.CallerId, a null
			// clientProcess fails at this point. The lookup requests cached data (ByCache = true).
			BusinessEntityResult<List<BEBu>> result = TORMETO.Acc.ClientProxy.CPBuFactory.Create().Find(clientProcess.CallerId, new BEBuCondition { ByCache = true });
			if (result.Status == BusinessStatus.Error)
			{
				// An error status aborts construction, so no dialog is created when the list
				// cannot be read.
				throw new TormetoException(result.ErrorMessage);
			}
			// On success the Target list is passed on, and the main constructor copies it into
			// BuList.
			return result.Target;
		}
		#endregion

		#region コントロールのCreate

		/// <summary>
		/// OSにコントロールを表示するための一番最初の命令
		/// </summary>
		protected override void OnCreateControl()
		{
			// The guard keeps layout and data setup from running on a disposed form or one without
			// a window handle. The base handler is called in every case.
			if (this.IsHandleCreated == true && this.IsDisposed == false)
			{
				// Layout must come before data. InitializeLayout only hides rows and sets lengths,
				// while InitializeData selects items in every row, including hidden ones. Hidden
				// rows therefore still hold the loaded values, and OnClosing writes those same
				// values back.
				this.InitializeLayout();

				// プロパティの初期化
				this.InitializeData();
			}
			// 基底クラスのOnCreateControlを呼び出す
			base.OnCreateControl();
		}
		#endregion

		#region クローズ時
		/// <summary>
		/// ウインドウが閉じて破棄されるときに、そのクリーンアップ用にフォームが発生させます。
		/// (FormのOnClosingを上書きし、DialogResultがOKの場合は、
		/// 画面の値をRefAndInputSettingに戻す)
		/// </summary>
		/// <param name="e">CancelEventArgs</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Only an OK result writes anything. With any other result the caller's
			// RefAndInputSetting is left exactly as it was passed in. RefAndInputSetting is a
			// reference-type property, so the writes below change the caller's object in place.
			if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// 科目ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonKmk.SelectedIndex == 0)
				{
					// Only index 0 (自動表示) yields true. Any other SelectedIndex yields false.
					this.RefAndInputSetting.IsKmkRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsKmkRefDialogShowAuto = false;
				}
				// 補助ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonHojo.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsHojoRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsHojoRefDialogShowAuto = false;
				}
				// 部門ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonBu.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsBuRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsBuRefDialogShowAuto = false;
				}
				// 摘要ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonRemWin.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsRemRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsRemRefDialogShowAuto = false;
				}
				// 自動仕訳ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonAuto.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsAutoRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsAutoRefDialogShowAuto = false;
				}
				// 税ウィンドウを自動的に起動するかどうか
				if (this.MultiRadioButtonTax.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsTaxClassRefDialogShowAuto = true;
				}
				else
				{
					this.RefAndInputSetting.IsTaxClassRefDialogShowAuto = false;
				}
				// 税区分を入力スキップするかどうか
				if (this.MultiRadioButtonSkipTax.SelectedIndex == 0)
				{
					// The three items map to two flags. Index 0 gives (IsSkipTaxClass true,
					// OnlyForwardSkipTaxClass false). Index 1 gives (false, false). Any other
					// index, including 2 (する(順方向のみ)), gives (true, true). This is the reverse of
					// the mapping in InitializeData.
					this.RefAndInputSetting.IsSkipTaxClass = true;
					this.RefAndInputSetting.OnlyForwardSkipTaxClass = false;
				}
				else if (this.MultiRadioButtonSkipTax.SelectedIndex == 1)
				{
					this.RefAndInputSetting.IsSkipTaxClass = false;
					this.RefAndInputSetting.OnlyForwardSkipTaxClass = false;
				}
				else
				{
					this.RefAndInputSetting.IsSkipTaxClass = true;
					this.RefAndInputSetting.OnlyForwardSkipTaxClass = true;
				}
				// 数字1・２を入力スキップするかどうか
				if (this.MultiRadioButtonSkipNum.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsSkipNumbers = true;
				}
				else
				{
					this.RefAndInputSetting.IsSkipNumbers = false;
				}
				// 税額を変更するかどうか
				if (this.MultiRadioButtonCanEditTaxMoney.SelectedIndex == 0)
				{
					this.RefAndInputSetting.CanEditTaxMoney = true;
				}
				else
				{
					this.RefAndInputSetting.CanEditTaxMoney = false;
				}
				// 摘要をコードで入力するかどうか
				if (this.MultiRadioButtonRemInp.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsInputRemByCode = true;
				}
				else
				{
					this.RefAndInputSetting.IsInputRemByCode = false;
				}
				// 摘要の上段コピーを行うかどうか
				if (this.MultiRadioButtonRemCopy.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsRemCopy = true;
				}
				else
				{
					this.RefAndInputSetting.IsRemCopy = false;
				}
				// バランスジャンプ機能を使用するかどうか
				if (this.MultiRadioButtonJamp.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsUseBalanceJump = true;
				}
				else
				{
					this.RefAndInputSetting.IsUseBalanceJump = false;
				}
				// 起動直後の伝票日付
				if (this.MultiRadioButtonDefaultDate.SelectedIndex == 0)
				{
					this.RefAndInputSetting.IsDefaultDateToday = true;
				}
				else
				{
					this.RefAndInputSetting.IsDefaultDateToday = false;
				}
				// 部門コードをセット
				BEBuEx selectedBu = this.CodeSetDefBu.SelectedData as BEBuEx;
				// SelectedData is cast with as, so a missing selection, or data of another type,
				// writes 0. InitializeData later binds that 0 back as BuId.
				if (selectedBu != null)
				{
					this.RefAndInputSetting.DefaultBuId = selectedBu.BuEntity.Id;
				}
				else
				{
					this.RefAndInputSetting.DefaultBuId = 0;
				}
				// 他のモジュールからの起動のメッセージを出さない
				this.RefAndInputSetting.SuppressionOtherModulesMessage = this.m_SuppressionOtherModulesMessage;
			}
			// The base handler runs after the values are copied, so Closing subscribers see the
			// updated setting. If a handler cancels the close, the values have already been
			// written. The Shift+F9 flag is copied only on OK, so a change made through that
			// dialog is discarded on Cancel.
			base.OnClosing(e);
		}
		#endregion

		#region パブリック プロパティ
		/// <summary>
		/// RefAndInputSettingを取得または設定する
		/// </summary>
		public TORMETO.Acc.ClCommon.RefAndInputSetting RefAndInputSetting { get; set; }
		/// <summary>
		/// 会社データを取得または設定する
		/// </summary>
		public BEComp Comp { get; set; }
		/// <summary>
		/// 部門リストを取得または設定する
		/// </summary>
		public List<BEBu> BuList { get; private set; }
		#endregion

		#region プライベート メソッド
        /// <summary>
        /// 画面のレイアウトを初期化するメソッド
        /// </summary>
        private void InitializeLayout()
        {
            // With no program ID the designer layout is kept as it is. No row is hidden,
            // MaxTextLength is not recalculated, and the form is not resized.
            if (string.IsNullOrEmpty(this.m_ProgramId) == true)
            {
                return;
            }

            int height;

            // The panel height is captured before any row is hidden. At the end, the dialog height
            // drops by (height − new panel height), and its width becomes the panel width plus
            // five SizeUnit.BaseWidth. For example, if the panel goes from 342 to 247, the form
            // loses 95.
            height = FlowLayoutPanel.Size.Height;

            // Each branch hides rows by setting both Visible and Enabled to false, so the row
            // takes no space and cannot take focus. An ID that matches no branch keeps every row,
            // but the company check below still applies to it.
            if (this.m_ProgramId == "A160")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // 摘要入力は、見せないようにする
                this.MultiRadioButtonRemInp.Visible = false;
                this.MultiRadioButtonRemInp.Enabled = false;

                // 摘要の上段コピーは、見せないようにする
                this.MultiRadioButtonRemCopy.Visible = false;
                this.MultiRadioButtonRemCopy.Enabled = false;

                // 摘要ウィンドウは、見せないようにする
                this.MultiRadioButtonRemWin.Visible = false;
                this.MultiRadioButtonRemWin.Enabled = false;

                // 自動仕訳ウィンドウは、見せないようにする
                this.MultiRadioButtonAuto.Visible = false;
                this.MultiRadioButtonAuto.Enabled = false;

                // 税ウィンドウは、見せないようにする
                this.MultiRadioButtonTax.Visible = false;
                this.MultiRadioButtonTax.Enabled = false;

                // 税区分を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipTax.Visible = false;
                this.MultiRadioButtonSkipTax.Enabled = false;

                // 数字１・２を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipNum.Visible = false;
                this.MultiRadioButtonSkipNum.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // デフォルト入力部門は、見せないようにする
                this.CodeSetDefBu.Visible = false;
                this.CodeSetDefBu.Enabled = false;

                // 入力設定は、見せないようにする
                this.LabelInputSetting.Visible = false;
                // In this branch every row of the input section is hidden, so its heading is
                // hidden too. Only the Kmk, Hojo and Bu rows and the top heading remain.
                this.LabelInputSetting.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }
            else if (this.m_ProgramId == "A190")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // 自動仕訳ウィンドウは、見せないようにする
                this.MultiRadioButtonAuto.Visible = false;
                this.MultiRadioButtonAuto.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }
            else if (this.m_ProgramId == "A1D0")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }
            else if (this.m_ProgramId == "A210" || this.m_ProgramId == "A220")
            {
                // 見せないようにする項目はない
            }
            else if (this.m_ProgramId == "A230" || this.m_ProgramId == "A240" || this.m_ProgramId == "A250")
            {
                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }
            else if (this.m_ProgramId == "A260")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;
            }
            else if (this.m_ProgramId == "A270")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // 科目ウィンドウは、見せないようにする
                this.MultiRadioButtonKmk.Visible = false;
                this.MultiRadioButtonKmk.Enabled = false;

                // 補助ウィンドウは、見せないようにする
                this.MultiRadioButtonHojo.Visible = false;
                this.MultiRadioButtonHojo.Enabled = false;

                // 入力設定は、見せないようにする
                this.LabelInputSetting.Visible = false;
                this.LabelInputSetting.Enabled = false;

                // 参照ウィンドウ設定は、見せないようにする
                this.LabelRefSetting.Visible = false;
                // Both section headings are hidden here, and only the Tax and SkipTax rows stay
                // visible.
                this.LabelRefSetting.Enabled = false;

                // 部門ウィンドウは、見せないようにする
                this.MultiRadioButtonBu.Visible = false;
                this.MultiRadioButtonBu.Enabled = false;

                // 摘要ウィンドウは、見せないようにする
                this.MultiRadioButtonRemWin.Visible = false;
                this.MultiRadioButtonRemWin.Enabled = false;

                // 自動仕訳ウィンドウは、見せないようにする
                this.MultiRadioButtonAuto.Visible = false;
                this.MultiRadioButtonAuto.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // 数字１・２を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipNum.Visible = false;
                this.MultiRadioButtonSkipNum.Enabled = false;

                // 摘要入力は、見せないようにする
                this.MultiRadioButtonRemInp.Visible = false;
                this.MultiRadioButtonRemInp.Enabled = false;

                // 摘要の上段コピーは、見せないようにする
                this.MultiRadioButtonRemCopy.Visible = false;
                this.MultiRadioButtonRemCopy.Enabled = false;

                // デフォルト入力部門は、見せないようにする
                this.CodeSetDefBu.Visible = false;
                this.CodeSetDefBu.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;

                // 税は、上に余分な余白を開けない
                this.FlowLayoutPanel.SetTopBlank(this.MultiRadioButtonTax, 0);
                // 税ウィンドウ
                this.MultiRadioButtonTax.Text = "税ウィンドウ(&T)";
                // 税区分を入力スキップ(&S)
                this.MultiRadioButtonSkipTax.Text = "税区分を入力スキップ(&S)";
                // The designer gave SkipTax a top margin of 1. Setting it to 0 places it directly
                // under the Tax row, since the heading between them is hidden.
                this.MultiRadioButtonSkipTax.Margin = new Padding(0, 0, 0, 0);
            }
            else if (this.m_ProgramId == "A280")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // 自動仕訳ウィンドウは、見せないようにする
                this.MultiRadioButtonAuto.Visible = false;
                this.MultiRadioButtonAuto.Enabled = false;

                // 税ウィンドウは、見せないようにする
                this.MultiRadioButtonTax.Visible = false;
                this.MultiRadioButtonTax.Enabled = false;

                // 税区分を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipTax.Visible = false;
                this.MultiRadioButtonSkipTax.Enabled = false;

                // 数字１・２を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipNum.Visible = false;
                this.MultiRadioButtonSkipNum.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // デフォルト入力部門は、見せないようにする
                this.CodeSetDefBu.Visible = false;
                this.CodeSetDefBu.Enabled = false;

                // 摘要入力は、上に余分な余白を開ける
                this.MultiRadioButtonRemInp.Margin = new Padding(0, 1, 0, 0);
            }
            else if (this.m_ProgramId == "A710" || this.m_ProgramId == "A720")
            {
                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }
            else if (this.m_ProgramId == "AF70")
            {
                // 税額を変更は、見せないようにする
                this.MultiRadioButtonCanEditTaxMoney.Visible = false;
                this.MultiRadioButtonCanEditTaxMoney.Enabled = false;

                // 部門ウィンドウは、見せないようにする
                this.MultiRadioButtonBu.Visible = false;
                this.MultiRadioButtonBu.Enabled = false;

                // 摘要ウィンドウは、見せないようにする
                this.MultiRadioButtonRemWin.Visible = false;
                this.MultiRadioButtonRemWin.Enabled = false;

                // 自動仕訳ウィンドウは、見せないようにする
                this.MultiRadioButtonAuto.Visible = false;
                this.MultiRadioButtonAuto.Enabled = false;

                // バランスジャンプ機能は、見せないようにする
                this.MultiRadioButtonJamp.Visible = false;
                this.MultiRadioButtonJamp.Enabled = false;

                // 数字１・２を入力スキップは、見せないようにする
                this.MultiRadioButtonSkipNum.Visible = false;
                this.MultiRadioButtonSkipNum.Enabled = false;

                // 摘要入力は、見せないようにする
                this.MultiRadioButtonRemInp.Visible = false;
                this.MultiRadioButtonRemInp.Enabled = false;

                // 摘要の上段コピーは、見せないようにする
                this.MultiRadioButtonRemCopy.Visible = false;
                this.MultiRadioButtonRemCopy.Enabled = false;

                // デフォルト入力部門は、見せないようにする
                this.CodeSetDefBu.Visible = false;
                this.CodeSetDefBu.Enabled = false;

                // 起動直後の伝票日付は、見せないようにする
                this.MultiRadioButtonDefaultDate.Visible = false;
                this.MultiRadioButtonDefaultDate.Enabled = false;
            }

            // 部門管理しない場合
            if (this.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // デフォルト入力部門は、見せないようにする
                this.CodeSetDefBu.Visible = false;
                this.CodeSetDefBu.Enabled = false;

                // 部門ウィンドウは、見せないようにする
                this.MultiRadioButtonBu.Visible = false;
                this.MultiRadioButtonBu.Enabled = false;
            }

            // MaxCodeLength is set before it is read below. For example, with BuCodeLength 4 the
            // code length is 6 and the name length is 32, so each radio row gets 6 + 32 + 3 = 41.
            // The designer values were 6, 33 and 42.
            this.CodeSetDefBu.MaxCodeLength = this.Comp.BuCodeLength + 2;
            this.CodeSetDefBu.MaxNameLength = 32;

            // Every radio row receives the same derived MaxTextLength, whether or not it is
            // visible.
            this.MultiRadioButtonHojo.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonBu.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonRemWin.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonKmk.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonAuto.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonTax.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonRemInp.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonRemCopy.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonJamp.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonSkipTax.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonSkipNum.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonCanEditTaxMoney.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;
            this.MultiRadioButtonDefaultDate.MaxTextLength = this.CodeSetDefBu.MaxCodeLength + this.CodeSetDefBu.MaxNameLength + 3;

            // ダイアログの表示サイズを調整する。
            this.Size = new Size(this.FlowLayoutPanel.Width + this.SizeUnit.BaseWidth * 5, this.Height - (height - this.FlowLayoutPanel.Size.Height));
        }

        /// <summary>
        /// プロパティの初期化をするメソッド
        /// </summary>
        private void InitializeData()
        {
            // プログラムIDがない場合、リターンする。
            if (string.IsNullOrEmpty(this.m_ProgramId) == true)
            {
                // On either early return, the radio rows keep their designer state, CodeSetDefBu
                // is never bound, and m_SuppressionOtherModulesMessage stays false.
                return;
            }

            // 設定がない場合、リターンする。
            if (this.RefAndInputSetting == null)
            {
                return;
            }

            // 科目ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsKmkRefDialogShowAuto == true)
            {
                // true selects item 0, and false selects item 1. OnClosing reverses this mapping.
                this.MultiRadioButtonKmk.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonKmk.SelectedIndex = 1;
            }
            // 補助ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsHojoRefDialogShowAuto == true)
            {
                this.MultiRadioButtonHojo.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonHojo.SelectedIndex = 1;
            }
            // 部門ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsBuRefDialogShowAuto == true)
            {
                this.MultiRadioButtonBu.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonBu.SelectedIndex = 1;
            }
            // 摘要ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsRemRefDialogShowAuto == true)
            {
                this.MultiRadioButtonRemWin.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonRemWin.SelectedIndex = 1;
            }
            // 自動仕訳ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsAutoRefDialogShowAuto == true)
            {
                this.MultiRadioButtonAuto.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonAuto.SelectedIndex = 1;
            }
            // 税ウィンドウを自動的に起動するかどうか
            if (this.RefAndInputSetting.IsTaxClassRefDialogShowAuto == true)
            {
                this.MultiRadioButtonTax.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonTax.SelectedIndex = 1;
            }
            // 税区分を入力スキップするかどうか
            if (this.RefAndInputSetting.IsSkipTaxClass == true)
            {
                // する(順方向のみ)
                if (this.RefAndInputSetting.OnlyForwardSkipTaxClass == true)
                {
                    // OnlyForwardSkipTaxClass is considered only when IsSkipTaxClass is true. A
                    // stored pair of (false, true) shows index 1, and closing with OK writes it
                    // back as (false, false).
                    this.MultiRadioButtonSkipTax.SelectedIndex = 2;
                }
                // する
                else
                {
                    this.MultiRadioButtonSkipTax.SelectedIndex = 0;
                }
            }
            else
            {
                this.MultiRadioButtonSkipTax.SelectedIndex = 1;
            }
            // 数字1・２を入力スキップするかどうか
            if (this.RefAndInputSetting.IsSkipNumbers == true)
            {
                this.MultiRadioButtonSkipNum.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonSkipNum.SelectedIndex = 1;
            }
            // 税額を変更するかどうか
            if (this.RefAndInputSetting.CanEditTaxMoney == true)
            {
                this.MultiRadioButtonCanEditTaxMoney.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonCanEditTaxMoney.SelectedIndex = 1;
            }
            // 摘要をコードで入力するかどうか
            if (this.RefAndInputSetting.IsInputRemByCode == true)
            {
                MultiRadioButtonRemInp.SelectedIndex = 0;
            }
            else
            {
                MultiRadioButtonRemInp.SelectedIndex = 1;
            }
            // 摘要の上段コピーを行うかどうか
            if (this.RefAndInputSetting.IsRemCopy == true)
            {
                MultiRadioButtonRemCopy.SelectedIndex = 0;
            }
            else
            {
                MultiRadioButtonRemCopy.SelectedIndex = 1;
            }
            // バランスジャンプ機能を使用するかどうか
            if (this.RefAndInputSetting.IsUseBalanceJump == true)
            {
                this.MultiRadioButtonJamp.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonJamp.SelectedIndex = 1;
            }
            // 起動直後の伝票日付
            if (this.RefAndInputSetting.IsDefaultDateToday == true)
            {
                this.MultiRadioButtonDefaultDate.SelectedIndex = 0;
            }
            else
            {
                this.MultiRadioButtonDefaultDate.SelectedIndex = 1;
            }

            // The code-set control reads its choices and company data from this condition object.
            // It is given its own copy of the dialog's BuList.
            ConditionData data = new ConditionData();
            data.BuList.AddRange(this.BuList);
            data.Comp = this.Comp;
            ConditionEx condition = new ConditionEx();
            condition.ConditionData = data;

            // 初期値をセット
            condition.BuCondition.IsGroup = false;
            // IsGroup is false and BuId is the stored default, so the entity-to-control binding on
            // the next lines selects that entry in the code-set row.
            condition.BuCondition.BuId = this.RefAndInputSetting.DefaultBuId;
            this.CodeSetDefBu.BindingEntity = condition;
            this.CodeSetDefBu.BindData(DataBindingDirection.EntityToControl);
            // Loaded last, this field is the working copy that Shift+F9 edits and that OnClosing
            // returns.
            this.m_SuppressionOtherModulesMessage = this.RefAndInputSetting.SuppressionOtherModulesMessage;
        }

        /// <summary>
        /// SHIFT+F9キーを押したときの処理
        /// </summary>
        /// <param name="keyData">Keys</param>
        /// <returns>処理したキーならtrue、処理しないキーならfalse</returns>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            // Masking splits keyData into the key code and the modifier bits. Only the Shift bit
            // is tested, so Ctrl+Shift+F9 also matches, because (Shift|Control) & Shift equals
            // Shift.
            Keys key = keyData & Keys.KeyCode;
            Keys modifiers = keyData & Keys.Modifiers;

            if (key == Keys.F9 && (modifiers & Keys.Shift) == Keys.Shift)
            {
                // Only these four IDs open the sub-dialog. For any other ID, Shift+F9 falls
                // through to the base handling.
                if (this.m_ProgramId == "A210"
                    || this.m_ProgramId == "A220"
                    || this.m_ProgramId == "A710"
                    || this.m_ProgramId == "A720")
                {
                    // The sub-dialog starts from the current flag, is shown modally with this form
                    // as owner, and is disposed by the using block. Its value is taken only on OK.
                    using (AccSuppressOtherModulesMessageDialog dlg = new AccSuppressOtherModulesMessageDialog())
                    {
                        dlg.SuppressionOtherModulesMessage = this.m_SuppressionOtherModulesMessage;
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            this.m_SuppressionOtherModulesMessage = dlg.SuppressionOtherModulesMessage;
                        }
                    }
                    // The key counts as handled even when the sub-dialog is cancelled, so the base
                    // dialog never sees this Shift+F9.
                    return true;
                }
            }

            // Every other key, and Shift+F9 for other IDs, gets the base dialog's key handling.
            return base.ProcessDialogKey(keyData);
        }
        #endregion
	}
}
