/*
 * A WinForms panel for entering the key of a received-journal pattern. It offers a
 * deposit/withdrawal radio selector and up to three text keys whose labels, visibility and
 * second-key length depend on the source detail type. SetTargetValues copies a pattern's key into
 * the controls and keeps that pattern. GetTargetValues and the validation both read the kept
 * pattern's source type, so SetTargetValues must run before either. The radio selector is bound to
 * a private wrapper whose Type property is synced in either direction by
 * SelectedAccountActivityType. The enter and leave handlers store a status message and raise
 * PreEnter so a listener can fetch it through GetStandardMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
	/// <summary>
	/// 振込パターン登録画面のキーに関するパネルです。
	/// </summary>
	public class PatternKeyPanel : UserControlBase, IReceivedJournalControl, IGetSetTargetValue<BEReceivedJournalPattern>, ISupportStatusMessage
	{
		/// <summary>
		/// インスタンスを生成し
		/// <see cref="PatternKeyPanel"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PatternKeyPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コントロールが作成された後に発生します。
		/// </summary>
		protected override void OnCreateControl()
		{
			// 入出金区分の初期化
			AccountActivityTypeMultiRadioButton.ItemType = TypeCode.Object;
			// Index 0 and 1 follow the order in which InitializeComponent adds the deposit item
			// and then the withdrawal item, so reordering those adds would swap the enum values
			// the radio control yields.
			AccountActivityTypeMultiRadioButton.ItemList[0].Tag = AccountActivityType.Deposits;
			AccountActivityTypeMultiRadioButton.ItemList[1].Tag = AccountActivityType.Withdrawals;
			// Binding is wired here because InitializeComponent leaves BindingEntity and
			// TargetProperty null; the "Type" string must match the property name on
			// AccountActivityBindingEntity.
			AccountActivityTypeMultiRadioButton.BindingEntity = m_BindingEntity;
			AccountActivityTypeMultiRadioButton.TargetProperty = "Type";
			base.OnCreateControl();
		}

		/// <summary>
		/// 指定された引数で初期化します。
		/// </summary>
		/// <param name="clientInfo">実行情報。</param>
		/// <param name="relationalMaster">キーと明細に関連するマスタの抽出条件。</param>
		/// <param name="sourceDetailType">
		/// 明細の取引情報種類。
		/// <para>当コントロールで取引内容に関する項目名を表示するために使用します。</para>
		/// </param>
		/// <exception cref="TormetoArgumentException">
		/// サポートしていない<paramref name="sourceDetailType"/>が指定されました。
		/// </exception>
		public void Initialize(
			IClientProcess clientInfo,
			IRelationalMaster relationalMaster,
			SourceDetailType sourceDetailType)
		{
			// Initialization here only relabels and clears the keys, so an unsupported type throws
			// from ChangeSourceDetailType.
			ChangeSourceDetailType(sourceDetailType);
		}

		/// <summary>
		/// 明細の取引情報種類を変更します。
		/// </summary>
		/// <param name="sourceDetailType">
		/// 明細の取引情報種類。
		/// <para>当コントロールで取引内容に関する項目名を表示するために使用します。</para>
		/// </param>
		public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
		{
			// The three texts are cleared before the switch, so changing type discards typed keys,
			// and the hidden third key for Emoney cannot keep a stale value that GetTargetValues
			// would pick up.
			TextBoxKey1.Text = string.Empty;
			TextBoxKey2.Text = string.Empty;
			TextBoxKey3.Text = string.Empty;
			switch (sourceDetailType)
			{
				// For deposit/withdrawal details all three keys are shown and the second key
				// accepts up to 400 characters.
				case SourceDetailType.AccountActivityType:
					// 入出金
					TextBoxKey1.LabelText = "取引内容";
					TextBoxKey2.LabelText = "備考";
					TextBoxKey3.LabelText = "取引先支店名";
					TextBoxKey1.Visible = true;
					TextBoxKey2.Visible = true;
					TextBoxKey3.Visible = true;
					TextBoxKey2.MaxLength = 400;
					TextBoxKey2.LimitLength = 400;
					break;
				// For Emoney details only two keys are shown and the second key is cut to 200
				// characters.
				case SourceDetailType.EmoneyType:
					// Emoney
					TextBoxKey1.LabelText = "利用先";
					TextBoxKey2.LabelText = "利用者";
					TextBoxKey3.LabelText = string.Empty;
					TextBoxKey1.Visible = true;
					TextBoxKey2.Visible = true;
					TextBoxKey3.Visible = false;
					TextBoxKey2.MaxLength = 200;
					TextBoxKey2.LimitLength = 200;
					break;
				default:
					// Any other enum value throws, and by this point the three texts have already
					// been cleared.
					throw new TormetoArgumentException(
						"サポートしていないSourceDetailTypeが指定されました。");
			}
		}

		/// <summary>
		/// キーと明細に関連する取引情報種類が変更された場合、
		/// 必要に応じて明細の取引情報マスタの抽出条件を更新します。
		/// </summary>
		/// <param name="relationalMaster">キーと明細に関連する取引情報マスタの抽出条件。</param>
		public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
		{
		}

		/// <summary>
		/// 入出金区分を取得または設定します。
		/// </summary>
		private AccountActivityType SelectedAccountActivityType
		{
			// The getter first copies the current radio selection into the wrapper, so it returns
			// what is on screen rather than the last value assigned.
			get
			{
				// 入出金区分を更新
				AccountActivityTypeMultiRadioButton.BindData(DataBindingDirection.UpdateBindingEntity);
				return m_BindingEntity.Type;
			}
			// The setter must write the wrapper before binding toward the control, because the
			// bind pushes the wrapper's value to the radio buttons.
			set
			{
				m_BindingEntity.Type = value;
				// 入出金区分を更新
				AccountActivityTypeMultiRadioButton.BindData(DataBindingDirection.UpdateTargetControl);
			}
		}

		/// <summary>
		/// 対象情報を設定します。
		/// </summary>
		/// <param name="target">対象情報。</param>
		/// <exception cref="TormetoArgumentNullException">
		/// <paramref name="target"/>が<c>null</c>の場合にスローされます。
		/// </exception>
		public void SetTargetValues(BEReceivedJournalPattern target)
		{
			if (target == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("target");
			}
			// The kept pattern supplies the source type to GetTargetValues and
			// ValidateInputValues, which both dereference it.
			m_Target = target;
			// 入出金区分
			this.SelectedAccountActivityType =
				target.TransactionDetailKey.AccountActivityType;
			// キー欄
			TextBoxKey1.Text = target.TransactionDetailKey.Key1;
			TextBoxKey2.Text = target.TransactionDetailKey.Key2;
			TextBoxKey3.Text = target.TransactionDetailKey.Key3;
		}

		/// <summary>
		/// 入力された情報をもとに対象情報を生成して返します。
		/// </summary>
		/// <param name="target">対象情報。</param>
		/// <returns>
		/// 画面への入力された情報をもとに生成された対象情報。
		/// <paramref name="target"/>を更新して返します。
		/// </returns>
		/// <exception cref="TormetoArgumentNullException">
		/// <paramref name="target"/>が<c>null</c>の場合にスローされます。
		/// </exception>
		public BEReceivedJournalPattern GetTargetValues(
			BEReceivedJournalPattern target)
		{
			if (target == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("target");
			}

			// 入力情報からキー情報を生成
			target.TransactionDetailKey = new TransactionDetailKey(
				new TransactionDetailKeyKind(
					KeyCreatorType.Inquiry,
					SelectedAccountActivityType,
					m_Target.TransactionDetailKey.SourceType),
				TextBoxKey1.Text,
				TextBoxKey2.Text,
				TextBoxKey3.Text);
			// The caller's instance is changed and returned. Its key is rebuilt from
			// KeyCreatorType.Inquiry, the current radio selection, the source type of the pattern
			// given to SetTargetValues (not of target) and the three texts as shown.
			return target;
		}

		/// <summary>
		/// 入力値のエラー文を取得します。
		/// エラーが無い場合は空文字列を返します。
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				// A non-blank cached message is returned without revalidating. After a failed
				// check, this property keeps returning the old message even once the user has
				// typed a key, until HasError runs validation again.
				if (!string.IsNullOrWhiteSpace(m_ErrorMessage))
				{
					return m_ErrorMessage;
				}

				return m_ErrorMessage = ValidateInputValues();
			}
		}

		/// <summary>
		/// コントロールにエラーがあるかどうかを取得します。
		/// </summary>		
		public bool HasError
		{
			// Each read revalidates and overwrites the cached message. Because validation calls
			// FixValues, reading this property can also change the text box contents.
			get { return !string.IsNullOrWhiteSpace(m_ErrorMessage = ValidateInputValues()); }
		}

		/// <summary>
		/// エラーのある箇所にフォーカスを移動します。
		/// </summary>
		public void FocusError()
		{
			// HasError runs the full validation here, including FixValues.
			if (!this.HasError)
			{
				return;
			}

			// 管理するコントロールにエラーがあった場合、該当のコントロールにフォーカスをあてる
			TextBoxKey1.Focus();
			// The only validation rule covers all keys together, so the first key is the focus
			// target whatever the cause.
			TextBoxKey1.Select();
		}

		/// <summary>
		/// 入力値を検証(チェック)します。
		/// </summary>
		/// <returns>
		/// 入力値にエラーがなければ空文字を返却します。
		/// エラーがあればエラーメッセージを返却します。
		/// </returns>
		private string ValidateInputValues()
		{
			// 入力値補正後、入力値チェック
			FixValues();

			// 「キー１」「キー２」「キー３」が未入力の場合エラーとする
			// 入出金情報
			if (string.IsNullOrWhiteSpace(TextBoxKey1.Text) && string.IsNullOrWhiteSpace(TextBoxKey2.Text) &&
				(m_Target.TransactionDetailKey.SourceType == SourceDetailType.EmoneyType || string.IsNullOrWhiteSpace(TextBoxKey3.Text)))
			{
				// The message names the labels for deposit/withdrawal details; any other source
				// type gets the Emoney wording.
				return string.Format(
							"{0}をすべて未入力にすることはできません。",
							m_Target.TransactionDetailKey.SourceType == SourceDetailType.AccountActivityType ?
								"取引内容、備考、取引先支店名" :
								"利用先、利用者");
			}
			// Reaching here means a counted key has non-whitespace text. For deposit/withdrawal
			// details, a value only in 取引先支店名 passes. For Emoney the third key is not counted, so
			// only 利用先 or 利用者 can satisfy the rule.
			return string.Empty;
		}

		#region ステータスバーメッセージ表示用イベントハンドラ

		/// <summary>
		/// 子コントロールが処理ステータスにメッセージ表示を通知するイベントハンドラ。
		/// </summary>
		[Browsable(false)]
		public event EventHandler PreEnter;

		/// <summary>
		/// 処理ステータスのメッセージを取得する。
		/// </summary>
		/// <returns>処理ステータスのメッセージ。</returns>
		public string GetStandardMessage()
		{
			// This holds whatever the last enter or leave handler stored, starting as a single
			// space.
			return m_StatusMessage;
		}
		#endregion

		/// <summary>
		/// TextBoxの入力値を補正します。
		/// </summary>		
		public void FixValues()
		{
			// キー１
			TextBoxKey1.Complete();

			// キー２
			TextBoxKey2.Complete();

			// キー３
			TextBoxKey3.Complete();
		}

		/// <summary>
		/// 入出金区分が変更された時に発生するイベントハンドラを取得または設定します。
		/// </summary>
		public event EventHandler<AccountActivityTypeChangeEventArgs> AccountActivityTypeChanged;

		/// <summary>
		/// 入出金区分が変更された時発生する処理
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベントデータを格納している<see cref="EventArgs"/>。</param>
		private void AccountActivityTypeMultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
		{
			// 入出金区分変更イベントを発生させる
			AccountActivityTypeChanged?.Invoke(this, new AccountActivityTypeChangeEventArgs(SelectedAccountActivityType));
		}

		/// <summary>
		/// Enter時に説明を表示する。
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベントデータを格納している<see cref="EventArgs"/>。</param>
		private void TextBoxKey_PreEnter(object sender, EventArgs e)
		{
			// The cast relies on this handler being attached only to the three labeled key boxes.
			// The box's own message is stored before PreEnter is raised, so a listener that calls
			// GetStandardMessage sees it.
			m_StatusMessage = ((TormetoLabeledTextBox)sender).GetStandardMessage();
			PreEnter?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Leave時にステータスバーのメッセージをクリアする。
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベントデータを格納している<see cref="EventArgs"/>。</param>
		private void TextBoxKey_Leave(object sender, EventArgs e)
		{
			// Leaving resets the message to the same single space it starts with and raises the
			// same PreEnter event, since no separate leave event exists.
			m_StatusMessage = " ";
			PreEnter?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄する場合は<c>true</c>。</param>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit dispose and when it exists; the base
			// class is disposed in every case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 画面のコントロールを初期化します。
		/// </summary>
		private void InitializeComponent()
		{
			AccountActivityTypeMultiRadioButton = new TormetoMultiRadioButton();
			FlowLayoutPanel = new TormetoFlowLayoutPanel();
			TextBoxKey1 = new TormetoLabeledTextBox();
			TextBoxKey2 = new TormetoLabeledTextBox();
			TextBoxKey3 = new TormetoLabeledTextBox();
			FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();

			// 入出金区分
			AccountActivityTypeMultiRadioButton.AutoTopMargin = false;
			AccountActivityTypeMultiRadioButton.BindingEntity = null;
			AccountActivityTypeMultiRadioButton.ClientProcess = null;
			FlowLayoutPanel.SetFlowBreak(AccountActivityTypeMultiRadioButton, true);
			AccountActivityTypeMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("0", "入金", 9, "Deposits"));
			AccountActivityTypeMultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item("1", "出金", 9, "Withdrawals"));
			AccountActivityTypeMultiRadioButton.Location = new Point(0, 0);
			AccountActivityTypeMultiRadioButton.MaxLabelLength = 15;
			AccountActivityTypeMultiRadioButton.MaxTextLength = 21;
			AccountActivityTypeMultiRadioButton.Name = "AccountActivityTypeMultiRadioButton";
			AccountActivityTypeMultiRadioButton.Size = new Size(216, 20);
			AccountActivityTypeMultiRadioButton.TabIndex = 1;
			AccountActivityTypeMultiRadioButton.TargetProperty = null;
			AccountActivityTypeMultiRadioButton.Text = "入出金区分";
			AccountActivityTypeMultiRadioButton.SelectedValueChanged += new EventHandler(AccountActivityTypeMultiRadioButton_SelectedValueChanged);

			// フローレイアウトパネル
			FlowLayoutPanel.Controls.Add(AccountActivityTypeMultiRadioButton);
			FlowLayoutPanel.Controls.Add(TextBoxKey1);
			FlowLayoutPanel.Controls.Add(TextBoxKey2);
			FlowLayoutPanel.Controls.Add(TextBoxKey3);
			FlowLayoutPanel.Location = new Point(0, 0);
			FlowLayoutPanel.Name = "FlowLayoutPanel";
			FlowLayoutPanel.Size = new Size(690, 77);
			FlowLayoutPanel.TabIndex = 5;

			// キー１
			TextBoxKey1.ClientProcess = null;
			FlowLayoutPanel.SetFlowBreak(TextBoxKey1, true);
			TextBoxKey1.ImeMode = ImeMode.Hiragana;
			TextBoxKey1.LabelText = "取引内容";
			TextBoxKey1.LimitLength = 400;
			TextBoxKey1.Location = new Point(0, 19);
			TextBoxKey1.MaxLabelLength = 15;
			TextBoxKey1.MaxLength = 400;
			TextBoxKey1.MaxTextLength = 100;
			TextBoxKey1.Name = "TextBoxKey1";
			TextBoxKey1.Size = new Size(690, 20);
			TextBoxKey1.TabIndex = 2;
			TextBoxKey1.TrimEndMode = true;
			TextBoxKey1.PreEnter += new EventHandler(TextBoxKey_PreEnter);
			TextBoxKey1.Leave += new EventHandler(TextBoxKey_Leave);

			// キー２
			TextBoxKey2.ClientProcess = null;
			FlowLayoutPanel.SetFlowBreak(TextBoxKey2, true);
			TextBoxKey2.ImeMode = ImeMode.Hiragana;
			TextBoxKey2.LabelText = "備考";
			TextBoxKey2.LimitLength = 400;
			TextBoxKey2.Location = new Point(0, 38);
			TextBoxKey2.MaxLabelLength = 15;
			TextBoxKey2.MaxLength = 400;
			TextBoxKey2.MaxTextLength = 100;
			TextBoxKey2.Name = "TextBoxKey2";
			TextBoxKey2.Size = new Size(690, 20);
			TextBoxKey2.TabIndex = 3;
			TextBoxKey2.TrimEndMode = true;
			TextBoxKey2.PreEnter += new EventHandler(TextBoxKey_PreEnter);
			TextBoxKey2.Leave += new EventHandler(TextBoxKey_Leave);

			// キー３
			TextBoxKey3.ClientProcess = null;
			FlowLayoutPanel.SetFlowBreak(TextBoxKey3, true);
			TextBoxKey3.ImeMode = ImeMode.Hiragana;
			TextBoxKey3.LabelText = "取引先支店名";
			TextBoxKey3.LimitLength = 200;
			TextBoxKey3.Location = new Point(0, 57);
			TextBoxKey3.MaxLabelLength = 15;
			TextBoxKey3.MaxLength = 200;
			TextBoxKey3.MaxTextLength = 100;
			TextBoxKey3.Name = "TextBoxKey3";
			TextBoxKey3.Size = new Size(690, 20);
			TextBoxKey3.TabIndex = 4;
			TextBoxKey3.TrimEndMode = true;
			TextBoxKey3.PreEnter += new EventHandler(TextBoxKey_PreEnter);
			TextBoxKey3.Leave += new EventHandler(TextBoxKey_Leave);

			// PatternKeyPanel
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(FlowLayoutPanel);
			this.Name = "PatternKeyPanel";
			this.Size = new Size(690, 77);
			FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 対象情報。勘定科目などの対象となる情報を保持する情報。
		/// </summary>
		private BEReceivedJournalPattern m_Target;

		/// <summary>
		/// 画面入力値をビジネスクラスと関連付けるビジネスクラスwrapper。
		/// 画面上に複数のコントロールにより構成されるコンポーネントを
		/// 具体クラスに依存しないためのビジネスクラスwrapper。
		/// </summary>
		private readonly AccountActivityBindingEntity m_BindingEntity =
			new AccountActivityBindingEntity();

		/// <summary>
		/// 入出金区分情報。
		/// </summary>
		private class AccountActivityBindingEntity
		{
			/// <summary>
			/// 入出金区分を取得または設定します。
			/// </summary>
			public AccountActivityType Type { get; set; }
		}

		/// <summary>
		/// エラー文。
		/// </summary>
		private string m_ErrorMessage;

		/// <summary>
		/// ステータスバーに表示するメッセージ。
		/// </summary>
		private string m_StatusMessage = " ";

		/// <summary>
		/// コンポーネントのコンテナ。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 入出金区分。
		/// </summary>
		private TormetoMultiRadioButton AccountActivityTypeMultiRadioButton;

		/// <summary>
		/// フローレイアウトパネル。
		/// </summary>
		private TormetoFlowLayoutPanel FlowLayoutPanel;

		/// <summary>
		/// キー１。
		/// </summary>
		private TormetoLabeledTextBox TextBoxKey1;

		/// <summary>
		/// キー２。
		/// </summary>
		private TormetoLabeledTextBox TextBoxKey2;

		/// <summary>
		/// キー３。
		/// </summary>
		private TormetoLabeledTextBox TextBoxKey3;
	}

	/// <summary>
	/// 画面入力された入出金区分の変更時のイベント引数。
	/// </summary>
	public class AccountActivityTypeChangeEventArgs : EventArgs
	{
		/// <summary>
		/// 入出金区分を取得します。		
		/// </summary>		
		public AccountActivityType Type { get; }

		/// <summary>
		/// インスタンスを生成し
		/// <see cref="AccountActivityTypeChangeEventArgs"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="type">
		/// 画面入力された入出金区分(<see cref="AccountActivityType"/>)。
		/// </param>
		public AccountActivityTypeChangeEventArgs(AccountActivityType type)
		{
			// The value is fixed at construction. The change handler passes the selection read
			// from the radio control at the moment it changed.
			this.Type = type;
		}
	}
}
