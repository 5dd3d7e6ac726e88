/*
 * Collects a code, name and kana index for a copied allocation pattern, validates them when OK is
 * pressed, and writes them into the BEAllocationPattern object the caller supplied. On load, the
 * window height is trimmed to fit the input panel.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A160
{
	public partial class AllocationPatternCopyDialog : TormetoDialog
	{
		#region プロパティ

		/// <summary>
		/// The caller must assign this before OK is pressed, because ClickOkButton writes the
		/// accepted values into this object rather than creating a new one.
		/// </summary>
		public BEAllocationPattern BEAllocationPattern
		{
			get;
			set;
		}

		#endregion

		#region メソッド

		public AllocationPatternCopyDialog()
		{
			// この呼び出しはデザイン用です。
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			AdjustSize();
		}

		private void AdjustSize()
		{
			// Example: OK top 82, panel bottom 70, status bar top 110 and OK bottom 105 give 12 −
			// 5 = 7 pixels removed.
			Height -= ButtonOK.Top - FlowLayoutPanel.Bottom - (StatusBar.Top - ButtonOK.Bottom);
		}

		protected override void ClickOkButton()
		{
			var allocationPattern = new BEAllocationPattern()
			{
				Code = LabeledTextBoxCode.Text,
				Name = LabeledTextBoxName.Text,
				Kana = LabeledTextBoxKana.Text
			};
			if (!ValidateAllocationPattern(allocationPattern))
			{
				// Keeps the dialog open so the user can correct the input.
				DialogResult = DialogResult.None;
				return;
			}

			// 入力された値を設定
			BEAllocationPattern.Code = allocationPattern.Code;
			BEAllocationPattern.Name = allocationPattern.Name;
			BEAllocationPattern.Kana = allocationPattern.Kana;

			base.ClickOkButton();
		}

		private bool ValidateAllocationPattern(BEAllocationPattern allocationPattern)
		{
			var valid = true;
			var message = string.Empty;
			Control nextFocus = null;
			// Only the first missing field is reported: code is checked before name, and kana may
			// be empty.
			if (string.IsNullOrEmpty(allocationPattern.Code))
			{
				message = string.Format("{0}を入力してください。", "コード");
				nextFocus = LabeledTextBoxCode;
				valid = false;
			}
			else if (string.IsNullOrEmpty(allocationPattern.Name))
			{
				message = string.Format("{0}を入力してください。", "配賦パターン名");
				nextFocus = LabeledTextBoxName;
				valid = false;
			}

			if (valid)
			{
				// 他のバリデートチェックエラーが優先するので文字列チェックを最後に行う。
				BEAllocationPattern.ValidateCode(allocationPattern.Code, true, allocationPattern.Code);
				BEAllocationPattern.ValidateName(allocationPattern.Name, true, allocationPattern.Name);
				BEAllocationPattern.ValidateKana(allocationPattern.Kana, true, allocationPattern.Kana);
			}

			if (!valid)
			{
				if (!string.IsNullOrEmpty(message))
				{
					TormetoMessageBox.ShowExclamation(this, message, Text);
				}
				if (nextFocus != null)
				{
					nextFocus.Focus();
				}
			}

			return valid;
		}

		#endregion
	}
}
