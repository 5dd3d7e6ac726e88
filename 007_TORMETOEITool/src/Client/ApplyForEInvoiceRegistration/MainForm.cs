/*
 * Runs the window where a user applies for digital invoice registration, activates it, registers
 * usage information, requests deletion, reissues security information, and exports or imports that
 * information. OnLoad first checks the visitor option and waits for the controller's two preload
 * tasks, and only then builds the command tables and fills the controls. Each command goes through
 * CommandManager into m_Commands, and the manager's UpdateCommandUI events go through
 * m_UpdateUICommands. Every Execute method asks MainController to do the work, shows the result,
 * and usually calls SetValue. SetValue replaces DisplayEntity, which the enable rules read and
 * which Apply and Activate fill before the controller gets it.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.EITool.Properties;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
	public partial class MainForm : ClientBase, IClientProcess
    {
		/// <summary>
		/// Maps each command item to the action it runs. This stays null until InitializeCommands
		/// runs in OnLoad, so commands that fire earlier are ignored.
		/// </summary>
		private Dictionary<TormetoCommandItem, Action> m_Commands;
		/// <summary>
		/// Maps command items to the methods that set their Enabled state. Command items with no
		/// entry are never changed by this form.
		/// </summary>
		private Dictionary<TormetoCommandItem, Action> m_UpdateUICommands;

		/// <summary>
		/// Set once in each constructor. It holds the ClientInfo that the IClientProcess properties
		/// and the message captions read.
		/// </summary>
		protected MainController Controller { get; set; }

		/// <summary>
		/// Assigned only by SetValue, which replaces the whole object with a fresh one from the
		/// controller. Apply and Activate write user input into it before passing it back.
		/// </summary>
		protected DisplayEntity DisplayEntity { get; set; }

		public MainForm()
		{
			InitializeComponent();
			Controller = new MainController(new ClientProcessInfo(), this);
		}

		public MainForm(ClientProcessInfo clientInfo)
		{
			InitializeComponent();
			Controller = new MainController(clientInfo, this);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Skips all controller work in the designer, where no real client info or preload
			// exists.
			if (this.DesignMode)
			{
				return;
			}
			// Visitor use can't run this process, so the form shows a warning and closes before
			// waiting on any preload.
			if (Controller.ClientInfo.ContainsAppOption("VisitorUse"))
			{
				ShowExclamation("この処理は体験利用では実行できません。");
				ExecuteClose();
				return;
			}
			// Reading Result blocks the UI thread until the preload task finishes. This load must
			// be exactly Ok to go on.
			var preLoadResult = Controller.PreLoadAsyncTask.Result;
			if (preLoadResult.Status != BusinessStatus.Ok)
			{
				TormetoBusinessErrorBox.Show(this, preLoadResult, Controller.ClientInfo.Caption);
				ExecuteClose();
				return;
			}
			// Unlike the first preload, this result only stops loading on Error, so any other
			// non-Ok status still lets the form open.
			var preLoadProductResult = Controller.PreLoadAsyncTaskForProduct.Result;
			if (preLoadProductResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this, preLoadProductResult, Controller.ClientInfo.Caption);
				ExecuteClose();
				return;
			}
			// The base Load runs only after both checks pass. Commands are built before SetValue,
			// which fills the controls and sets the state that the enable rules read.
			base.OnLoad(e);
			InitializeControls();
			InitializeCommands();
			SetValue();
		}

		#region イベント定義

		private void CommandManager_Command(object sender, CommandItemEventArgs e)
		{
			// Ignores events that arrive before InitializeCommands and commands with no action,
			// such as Cut, Copy and the help items.
			if (m_Commands == null || !m_Commands.ContainsKey(e.CommandItem)) return;

			m_Commands[e.CommandItem]();
		}

		private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
		{
			if (m_UpdateUICommands == null || !m_UpdateUICommands.ContainsKey(e.CommandItem)) return;

			m_UpdateUICommands[e.CommandItem]();
		}

		/// <summary>
		/// Checks that the re-entered address matches the first one when focus leaves the re-entry
		/// box.
		/// </summary>
		private void ReEnterMailAddressTextBox_Validating2(object sender, ValidatingEventArgs e)
		{
			// メールアドレス（再入力）から離れる時は、表示上のテキストを使っているので、入力段階では無理です。
			if(ActiveControl == this.ReEnterMailAddressTextBox)
			{
				return;
			}
			// Commits the typed text first so that Text holds the final value.
			this.ReEnterMailAddressTextBox.Complete();
			if (!IsEqualMailAddressValue())
			{
				ShowExclamation("担当者メールアドレスが一致していません");
				// On a mismatch the re-entered text is cleared and validation is cancelled, so
				// focus stays here until the user retypes it.
				ReEnterMailAddressTextBox.ResetText();
				e.Cancel = true;
				return;
			}
			this.ReEnterMailAddressTextBox.BackupText();
		}

		private bool IsEqualMailAddressValue()
		{
			return StringTool.Equals(
				MailAddressTextBox.Text,
				ReEnterMailAddressTextBox.Text,
				DatabaseCollationType.IgnoreCase);
		}

		private void DescriptionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Marks the help link as visited, then runs the same command as the help menu item and
			// the help toolbar button.
			e.Link.Visited = true;
			this.CommandHelpContents.Execute();
		}

		#endregion

		#region メソッド

		private void InitializeCommands()
		{
			m_Commands = this.CreateExecuteCommands();
			m_UpdateUICommands = this.CreateUpdateUICommands();
		}

		/// <summary>
		/// Close and Menu run with no permission check. Every other mapped action except Paste and
		/// ShowIssuerInfoDialog checks HasExecutePermission itself.
		/// </summary>
		private Dictionary<TormetoCommandItem, Action> CreateExecuteCommands()
		{
			return new Dictionary<TormetoCommandItem, Action>
			{
				{ this.CommandApply, this.ExecuteApply },
				{ this.CommandActivate, this.ExecuteActivate },
				{ this.CommandClose, this.ExecuteClose },
				{ this.CommandMenu, () => Controller.ClientInfo.ActivateLauncherMenu() },
				{ this.CommandDelete, this.ExecuteDelete },
				{ this.CommandUsageInformation, this.ExecuteUsageInformation },
				{ this.CommandShowIssuerInfoDialog, this.ExecuteShowIssuerInfoDialog },
				{ this.CommandPaste, this.ExecutePaste },
				{ this.CommandExport, this.ExecuteExport },
				{ this.CommandImport, this.ExecuteImport },
				{ this.CommandReissueKey, this.ExecuteReissueKey },
			};
		}

		private Dictionary<TormetoCommandItem, Action> CreateUpdateUICommands()
		{
			return new Dictionary<TormetoCommandItem, Action>
			{
				{ this.CommandApply, this.UpdateUIApply },
				{ this.CommandActivate, this.UpdateUIActivate },
				{ this.CommandDelete, this.UpdateUIDelete },
				{ this.CommandUsageInformation, this.UpdateUIUsageInformation },
				{ this.CommandPaste, this.UpdateUIPaste },
				{ this.CommandExport, this.UpdateUIExport },
				{ this.CommandReissueKey, this.UpdateUIReissueKey },
			};
		}

		private void InitializeControls()
		{
			var mailAddressTextBoxes = new[]
			{
				this.MailAddressTextBox,
				this.ReEnterMailAddressTextBox,
			};
			foreach (var mailAddressTextBox in mailAddressTextBoxes)
			{
				mailAddressTextBox.InitializeMailAddressTextBox();
			}

			var englishTextBoxes= new[]
			{
				this.EnglishCompanyNameTextBox,
				this.EnglishNameTextBox,
			};
			foreach (var englishTextBox in englishTextBoxes)
			{
				englishTextBox.InitializeEnglishTextBox();
			}

			// 利用申請のヘルプのリンク
			this.DescriptionLinkLabel.Enabled = true;
			// Gives the rule link its target. RuleLinkLabel_LinkClicked reads it back from
			// LinkData.
			this.RuleLinkLabel.Iniitialize("https://einvoice-rules.example/area_product/pdf/digitalinvoice_rule.pdf");

			// 電話番号入力欄の入力可能文字を案内する
			InitializeStatusMessage(this.TelTextBox, "数字とハイフン（-）およびカッコを使って26文字以内で入力します。");
		}

		/// <summary>
		/// Order matters here. The permission check comes first, then pending edits are committed
		/// so validation sees the final text. The first validation failure is shown and focus moves
		/// to its control. After the user confirms, the input is copied into DisplayEntity and
		/// sent. On success SetValue reloads the state and unchecks the rule box.
		/// </summary>
		private void ExecuteApply()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}
			this.CompleteControlsForApply();
			var validateResult = ValidateForApply();
			if (validateResult.Status != BusinessStatus.Ok)
			{
				ShowExclamation(validateResult.ErrorMessage);
				validateResult.ErrorAction?.Invoke();
				return;
			}

			if (!ShowQuestion(GetConfirmApplyMessage()))
			{
				return;
			}

			RetrieveValueForApply();
			var applyResult = Controller.Apply(this.DisplayEntity);
			if (applyResult.Status != BusinessStatus.Ok)
			{
				ShowExclamation(applyResult.ErrorMessage);
				return;
			}
			ShowInformation($"申請を受け付けしました。{Environment.NewLine}PCAより申請内容にあるメールアドレス宛てに申請受付結果が送られますのでご確認をお願いいたします。");
			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		/// <summary>
		/// Sends the activation code with no confirmation and no local validation; any error comes
		/// back from the controller.
		/// </summary>
		private void ExecuteActivate()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}

			RetrieveValueForActivate();
			var activateResult = Controller.Activate(this.DisplayEntity);
			if (activateResult.Status != BusinessStatus.Ok)
			{
				ShowExclamation(activateResult.ErrorMessage);
				return;
			}
			ShowInformation($"アクティベーションに成功しました。{Environment.NewLine}PCAより申請内容にあるメールアドレス宛てにデジタルインボイス利用申請結果が送られますのでご確認をお願いいたします。");
			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		private void ExecuteUsageInformation()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}

			var filePath = GetUserIdFilePath();
			// An empty path means the user cancelled the file dialog, so the method stops without
			// a message.
			if (string.IsNullOrEmpty(filePath)) return;

			var registerResult = Controller.UsageInformation(filePath);
			if (registerResult.Status != BusinessStatus.Ok)
			{
				// Shows one fixed message for any failure instead of the controller's
				// ErrorMessage.
				ShowExclamation($"デジタルインボイス利用情報に失敗しました。" +
					$"適切なファイルを選択してください。{Environment.NewLine}" +
					$"また、利用申請時から事業者登録番号に変更があると登録に失敗をします。");
				return;
			}

			ShowInformation("利用情報を登録に成功しデジタルインボイス利用が可能となりました。");
			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		private void ExecuteDelete()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}
			var message =
				"デジタルインボイス削除申請を行います。" + Environment.NewLine +
				"削除申請をPCA社に送信してもよろしいですか？" + Environment.NewLine +
				Environment.NewLine +
				"【注意！】削除申請がされると全製品でデジタルインボイスが利用できなくなります。" + Environment.NewLine +
				"また、削除処理が完了するまで再申請を受け付けできかねますのでご注意ください。";
			// Nothing is sent unless the user confirms the warning about deletion.
			if (!ShowQuestion(message))
			{
				return;
			}

			var deleteResult = Controller.Delete();
			if (deleteResult.Status != BusinessStatus.Ok)
			{
				ShowExclamation(deleteResult.ErrorMessage);
				return;
			}
			ShowInformation($"削除を受け付けしました。{Environment.NewLine}PCAより前回申請内容のメールアドレス宛てに削除申請確認が送られますのでご確認をお願いいたします。");
			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		private void ExecuteClose()
		{
			this.Close();
		}

		private void ExecuteShowIssuerInfoDialog()
		{
			// Opens the issuer lookup for the registration number loaded by the last SetValue, not
			// for any value typed since then.
			using (var dialog = new InvoiceIssuerInformationDialog()
			{
				SearchKey = this.DisplayEntity.ProductRegistrationNumber,
				ParentControl = this.RegistrationNumberConfirmButton,
			})
			{
				dialog.ShowDialog(this);
			}
		}

		private void ShowExclamation(string message)
		{
			TormetoMessageBox.ShowExclamation(
				this,
				message,
				this.Controller.ClientInfo.Caption);
		}

		private void ShowInformation(string message)
		{
			TormetoMessageBox.ShowInformation(
				this,
				message,
				this.Controller.ClientInfo.Caption);
		}

		private bool ShowQuestion(string message)
		{
			return TormetoMessageBox.ShowQuestion(
				this,
				message,
				this.Controller.ClientInfo.Caption,
				false);
		}

		private void ShowUnauthorizedMessage()
		{
			this.ShowExclamation("権限がないため実行できません。");
		}

		private string GetConfirmApplyMessage()
		{
			// Picks the confirmation text for a new application when nothing has been applied yet,
			// and a change text otherwise.
			if (!this.DisplayEntity.IsUnapplied)
			{
				// 再申請
				return
					$"デジタルインボイス利用申請内容の変更を行います。{Environment.NewLine}" +
					$"申請変更内容をPCA社に送信してもよろしいですか？";
			}
			// 新規申請
			return
				$"デジタルインボイス利用申請を行います。{Environment.NewLine}" +
				$"申請内容をPCA社に送信してもよろしいですか？";
		}

		private void ExecutePaste()
		{
			var activeTextBox = GetActiveTextBox();
			// Does nothing when no enabled text box has focus.
			activeTextBox?.Paste();
		}

		private void ExecuteExport()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}
			var condition = GetCondition(ActionConditionDialog.ActionKind.Export);
			// A null condition means the user cancelled the dialog.
			if (condition == null)
			{
				return;
			}

			var result = Controller.Export(condition.FolderPath, condition.Password);
			if (result.Status != BusinessStatus.Ok)
			{
				ShowExclamation(result.ErrorMessage);
				return;
			}

			ShowInformation("デジタルインボイス情報のエクスポートに成功しました。");
			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		private void ExecuteImport()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}
			var condition = GetCondition(ActionConditionDialog.ActionKind.Import);
			if (condition == null)
			{
				return;
			}

			var result = Controller.Import(condition.FolderPath, condition.Password);
			if (result.Status != BusinessStatus.Ok)
			{
				ShowExclamation(result.ErrorMessage);
				return;
			}
			// 重複申請禁止対応
			ShowInformation($"デジタルインボイス情報のインポートに成功しました。{Environment.NewLine}デジタルインボイスが利用可能になりました。");

			// On success the form closes instead of reloading through SetValue.
			ExecuteClose();
		}

		private void ExecuteReissueKey()
		{
			if (!Controller.HasExecutePermission)
			{
				ShowUnauthorizedMessage();
				return;
			}
			// This text appears both in the confirmation and in the success message, so both tell
			// the user to export here and import wherever else the feature is used.
			var additionalMessage =
				$"他PCA製品や他データ領域でもデジタルインボイスをご利用の場合、" +
				$"{Environment.NewLine}" +
				$"当領域でデジタルインボイス情報のエクスポート機能実行後に" +
				$"{Environment.NewLine}" +
				$"デジタルインボイスをご利用の製品や領域でインポートの機能を実行し" +
				$"デジタルインボイスセキュリティ情報の更新内容を反映させる必要があります。";
			var showQuestionText =
				$"デジタルインボイス利用時のセキュリティ情報の更新を申請します。" +
				$"{Environment.NewLine}" +
				$"【注意！】実行するとデジタルインボイス運営側の情報が更新されるまで" +
				$"{Environment.NewLine}" +
				$"デジタルインボイスの送受信ができなくなります。" +
				$"{Environment.NewLine}" +
				$"{Environment.NewLine}" +
				$"{additionalMessage}" +
				$"{Environment.NewLine}" +
				$"{Environment.NewLine}" +
				$"実行してもよろしいですか？";
			if(!ShowQuestion(showQuestionText))
			{
				return;
			}

			var result = Controller.ReissueKey();
			if (result.Status != BusinessStatus.Ok)
			{
				ShowExclamation(result.ErrorMessage);
				return;
			}

			ShowInformation(
				$"セキュリティ情報の更新を実行しました。{Environment.NewLine}" +
				$"セキュリティ情報の更新の反映がPCA側で完了した際には利用申請の担当者にメール送信をいたします。" +
				$"{Environment.NewLine}" +
				$"{Environment.NewLine}" +
				$"{additionalMessage}");

			// メッセージを表示した際に申請状態及び表示してない所を更新する
			SetValue();
		}

		private void UpdateUIApply()
		{
			// Apply is enabled only while the rule check box is ticked. SetValue unticks it, so
			// consent is needed again for each application.
			this.CommandApply.Enabled = this.RuleCheckBox.Checked;
		}

		private void UpdateUIActivate()
		{
			var value = this.DisplayEntity.CanActivate;
			this.CommandActivate.Enabled = value;
			// The code input is enabled and disabled together with the Activate command.
			this.ActivationCodeControl.Enabled = value;
		}

		private void UpdateUIDelete()
		{
			this.CommandDelete.Enabled = this.DisplayEntity.CanDelete;
		}

		private void UpdateUIUsageInformation()
		{
			this.CommandUsageInformation.Enabled = this.DisplayEntity.Activated;
		}

		private void UpdateUIPaste()
		{
			var activeTextBox = GetActiveTextBox();
			// Paste is always disabled in the inner text box of the re-entry field, so the address
			// has to be typed a second time.
			if (activeTextBox == null || activeTextBox.Parent == ReEnterMailAddressTextBox)
			{
				this.CommandPaste.Enabled = false;
				return;
			}
			this.CommandPaste.Enabled = GetPasteEnabled(activeTextBox);
		}

		private bool GetPasteEnabled(TextBoxBase target)
		{
			// Paste needs text on the clipboard and a target that isn't read-only.
			if (!this.CommandManager.ClipboardViewer.HasText)
			{
				return false;
			}
			if (target.ReadOnly)
			{
				return false;
			}
			return true;
		}

		private void UpdateUIExport()
		{
			this.CommandExport.Enabled = this.DisplayEntity.IsAvailable;
		}

		private void UpdateUIReissueKey()
		{
			this.CommandReissueKey.Enabled = this.DisplayEntity.IsAvailable;
		}

		private void SetValue()
		{
			// Fetches a fresh entity. Input that was never sent is overwritten by the stored
			// values.
			this.DisplayEntity = Controller.CreateDisplayEntity();

			this.StateLabel.Text = this.DisplayEntity.StateText;
			this.CompanyNameTextBox.Text = this.DisplayEntity.CompanyName;
			this.EnglishCompanyNameTextBox.Text = this.DisplayEntity.EnglishCompanyName;
			this.DepartmentTextBox.Text = this.DisplayEntity.Department;
			this.NameTextBox.Text = this.DisplayEntity.Name;
			this.EnglishNameTextBox.Text = this.DisplayEntity.EnglishName;
			this.MailAddressTextBox.Text = this.DisplayEntity.MailAddress;
			// Both mail boxes start with the same stored address, so an unchanged form passes the
			// match check.
			this.ReEnterMailAddressTextBox.Text = this.DisplayEntity.MailAddress;
			this.TelTextBox.Text = this.DisplayEntity.Tel;
			this.LegalNumberLabel.Text = this.DisplayEntity.ProductLegalNumber;
			this.RegistrationNumberLabel.Text = this.DisplayEntity.ProductRegistrationNumber;
			this.ActivationCodeControl.SetValue(this.DisplayEntity.ActivationCode, this.DisplayEntity.Activated);

			this.RuleCheckBox.Checked = false;
			SetControlState();
			UpdateRuleCheckBoxState();
		}

		private void SetControlState()
		{
			this.ApplyButton.Text = this.DisplayEntity.IsUnapplied ? "申請 " : "再申請";
		}

		private void UpdateRuleCheckBoxState()
		{
			// The check box is always enabled for a change to an existing application. For a first
			// application it stays disabled until the rule link has been visited.
			this.RuleCheckBox.Enabled = 
				!this.DisplayEntity.IsUnapplied || this.RuleLinkLabel.LinkVisited;
		}

		private void RetrieveValueForApply()
		{
			// The re-entry box isn't copied, because ValidateForApply has already required it to
			// match the first address.
			this.DisplayEntity.CompanyName = this.CompanyNameTextBox.Text;
			this.DisplayEntity.EnglishCompanyName = this.EnglishCompanyNameTextBox.Text;
			this.DisplayEntity.Department = this.DepartmentTextBox.Text;
			this.DisplayEntity.Name = this.NameTextBox.Text;
			this.DisplayEntity.EnglishName = this.EnglishNameTextBox.Text;
			this.DisplayEntity.MailAddress = this.MailAddressTextBox.Text;
			this.DisplayEntity.Tel = this.TelTextBox.Text;
		}

		private void CompleteControlsForApply()
		{
			this.CompanyNameTextBox.Complete();
			this.EnglishCompanyNameTextBox.Complete();
			this.DepartmentTextBox.Complete();
			this.NameTextBox.Complete();
			this.EnglishNameTextBox.Complete();
			this.TelTextBox.Complete();
			this.MailAddressTextBox.Complete();
			this.ReEnterMailAddressTextBox.Complete();
		}

		private void RetrieveValueForActivate()
		{
			this.DisplayEntity.ActivationCode = this.ActivationCodeControl.Text;
		}

		/// <summary>
		/// Runs the checks in the listed order and returns the first result whose Status isn't Ok.
		/// The controller's number check runs last, so it only runs once every field is filled and
		/// the addresses are valid.
		/// </summary>
		private EInvoiceBusinessActionResult ValidateForApply()
		{

			// 必須項目、顧客登録番号の整合性確認
			// メールアドレスの整合性確認
			var actions = new Func<EInvoiceBusinessActionResult>[]
			{
				() => ValidateRequiredItem(
					new List<Control>() { this.CompanyNameTextBox },
					"社名を入力してください。"),
				() => ValidateRequiredItem(
					new List<Control>() { this.EnglishCompanyNameTextBox },
					"社名(英語)を入力してください。"),
				() => ValidateRequiredItem(
					new List<Control>() { this.DepartmentTextBox },
					"担当部署を入力してください。"),
				() => ValidateRequiredItem(
					new List<Control>() { this.NameTextBox },
					"担当者名を入力してください。"),
				() => ValidateRequiredItem(
					new List<Control>() { this.EnglishNameTextBox },
					"担当者名(英語)を入力してください。"),
				() => ValidateRequiredItem(
					new List<Control>() 
					{
						this.MailAddressTextBox,
						this.ReEnterMailAddressTextBox,
					},
					"担当者メールアドレスを入力してください。"),
				() => ValidateMailAddress(),
				() => ValidateRequiredItem(
					new List<Control>() { this.TelTextBox },
					"担当者電話番号を入力してください。"),
				() => Controller.ValidateNumber(),
			};

			foreach (var action in actions)
			{
				var result = action();
				if (result.Status != BusinessStatus.Ok)
				{
					return result;
				}
			}
			return new EInvoiceBusinessActionResult();
		}

		private EInvoiceBusinessActionResult ValidateRequiredItem(
			List<Control> targetControls,
			string errorMessage)
		{
			// Picks the first empty control in the list. For example, if the address is filled but
			// its re-entry is empty, the error action moves focus to the re-entry box.
			var errorControl = targetControls
				.FirstOrDefault(target => string.IsNullOrEmpty(target.Text));
			if (errorControl != null)
			{
				return new EInvoiceBusinessActionResult()
				{
					ErrorMessage = errorMessage,
					ErrorAction = () => errorControl.Focus(),
				};
			}
			return new EInvoiceBusinessActionResult();
		}

		private EInvoiceBusinessActionResult ValidateMailAddress()
		{
			// The match is checked before the format. Both failures move focus to the re-entry
			// box.
			if (!IsEqualMailAddressValue())
			{
				return new EInvoiceBusinessActionResult()
				{
					ErrorMessage = "担当者メールアドレスが一致していません",
					ErrorAction = () => this.ReEnterMailAddressTextBox.Focus(),
				};
			}
			if (!ValidateMailAddressFormat())
			{
				return new EInvoiceBusinessActionResult()
				{
					ErrorMessage = "担当者メールアドレスが適切ではありません。",
					ErrorAction = () => this.ReEnterMailAddressTextBox.Focus(),
				};
			}
			return new EInvoiceBusinessActionResult();
		}

		private bool ValidateMailAddressFormat()
		{
			string pattern = @"^[a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]+$";
			return Regex.IsMatch(this.MailAddressTextBox.Text, pattern);
		}

		private string GetUserIdFilePath()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.DefaultExt = "txt";
				dialog.Filter = "ﾃｷｽﾄﾌｧｲﾙ|*.txt";
				dialog.RestoreDirectory = true;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					// An empty string tells ExecuteUsageInformation that the user cancelled.
					return string.Empty;
				}
				return dialog.FileName;
			}
		}

		private ActionConditionDialog.Condition GetCondition(ActionConditionDialog.ActionKind kind)
		{
			using (var dialog = new ActionConditionDialog(kind))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					// Null tells Export and Import that the user cancelled.
					return null;
				}
				return dialog.RetirveCondition();
			}
		}

		//----------------------------------
		#region 表示対象
		//----------------------------------
		public Guid ClientGuid
		{
			// Forwards to ClientInfo. It reads Guid.Empty when there is no controller, and the
			// setter then does nothing.
			get => Controller?.ClientInfo.ClientGuid == null ? Guid.Empty : Controller.ClientInfo.ClientGuid;
			set
			{
				if (Controller == null)
				{
					return;
				}
				Controller.ClientInfo.ClientGuid = value;
			}
		}
		public string ProgramId
		{
			// Reads an empty string when there is no controller or the value is null. The setter
			// does nothing without a controller.
			get => Controller?.ClientInfo.ProgramId == null ? String.Empty : Controller.ClientInfo.ProgramId;
			set
			{
				if (Controller == null)
				{
					return;
				}
				Controller.ClientInfo.ProgramId = value;
			}
		}
		public string CallerId
		{
			// Same forwarding as ProgramId: an empty string when the controller or the value is
			// null.
			get => Controller?.ClientInfo.CallerId == null ? String.Empty : Controller.ClientInfo.CallerId;
			set
			{
				if (Controller == null)
				{
					return;
				}
				Controller.ClientInfo.CallerId = value;
			}
		}
		public IClientCallReceiver CallReceiver
		{
			// Reads null when there is no controller.
			get => Controller?.ClientInfo.CallReceiver;
			set
			{
				if (Controller == null)
				{
					return;
				}
				Controller.ClientInfo.CallReceiver = value;
			}
		}
		#endregion

		private void RuleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var link = e.Link.LinkData as string;
			if (link != null)
			{
				// Only http and https targets are opened, and the link is marked visited before
				// the attempt. A Win32Exception from Process.Start, raised when no program can
				// open the link, becomes a warning instead of a crash.
				if (link.StartsWith("http://") || link.StartsWith("https://"))
				{
					e.Link.Visited = true;
					try
					{
						Process.Start(link);
					}
					catch (System.ComponentModel.Win32Exception)
					{
						TormetoMessageBox.ShowExclamation(this, "リンク先を開くプログラムがありません。\n" + link, this.Text);
					}
				}
			}
			// Runs even when nothing was opened. A visited rule link is what enables the check box
			// for a first application.
			UpdateRuleCheckBoxState();
		}

		private TextBoxBase GetActiveTextBox()
		{
			var activiControl = FindActiveControl();
			// Only text box controls count, so paste ignores buttons and check boxes that have
			// focus.
			if (activiControl != null && activiControl is TextBoxBase)
			{
				return activiControl as TextBoxBase;
			}
			return null;
		}

		private Control FindActiveControl()
		{
			//フォーム自身に対してアクティブなコントロールを取得
			IContainerControl container = this;
			var activeControl = container.ActiveControl;
			// A disabled active control at form level is treated as no control at all.
			if (activeControl != null && !activeControl.Enabled)
			{
				activeControl = null;
			}

			//アクティブなコントロールがコンテナでなくなるまで繰り返す
			while ((container = activeControl as IContainerControl) != null)
			{
				//アクティブなコントロールを取得
				activeControl = container.ActiveControl;
			}
			// Each pass moves down one nested container, such as a labeled box, so the result is
			// the innermost focused control, or null.
			return activeControl;
		}
		#endregion
	}
}
