/*
 * Provides a user control for a difference-amount condition: a checkbox turns on an amount box, a
 * yen label and a range combo box. Values move between these controls and the object in
 * BindingEntity by reflection on the properties BalanceAmountEffective, BalanceAmountValue and
 * BalanceAmountRangeType, with BindData choosing the direction. The checkbox's Enabled and Checked
 * states are shared by the event handlers, SetControlEnabled and the write-back. They decide
 * whether the amount fields can be edited and whether the entity receives the entered values or
 * defaults. Amounts below MinLimitMoneyBox are raised to it as the text changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
	/// <summary>
	/// <c>AccBalanceAmountSetting</c> は差額を指定するためのユーザーコントロールです。
	/// </summary>
	[ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
	public partial class AccBalanceAmountSetting : UserControl, IAccDataBinding
	{
		/// <summary>
		/// 編集対象のオブジェクトを取得、または設定します。
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public object BindingEntity
		{
			get; set;
		}

		/// <summary>
		/// プログラム名をセットします（既定では String.Empty）。
		/// </summary>
		/// <remarks>
		/// チェック時にプログラム名が必要な場合に指定します。
		/// 既定では String.Empty になっているので、
		/// 表示する必要がある場合だけこのプロパティをセットします。
		/// </remarks>
		[Browsable(false)]
		public string ProgramName
		{
			get; set;
		}

		/// <summary>
		/// キャプションをセットします（既定では String.Empty）。
		/// </summary>
		/// <remarks>
		/// チェック時に表示するキャプションです。
		/// 既定では String.Empty になっているので、
		/// 表示する必要がある場合にだけセットしてください。
		/// </remarks>
		[Browsable(false)]
		public string MessageCaption
		{
			get; set;
		}

		/// <summary>
		/// バインドするコントロールの値やバインドされているエンティティクラスの値を更新します。
		/// </summary>
		/// <param name="direction">バインドの方向</param>
		public void BindData(DataBindingDirection direction)
		{
			// Any direction other than the two handled here is ignored, and nothing is copied.
			switch (direction)
			{
				case DataBindingDirection.ControlToEntity:
					DataBindControlToEntity();
					break;

				case DataBindingDirection.EntityToControl:
					DataBindEntityToControl();
					break;

				default:
					break;
			}
		}

		///----------------------------------------------------------------------
		#region Constructor

		/// <summary>
		/// <c>AccBalanceAmountSetting</c> クラスのコンストラクタです。
		/// </summary>
		public AccBalanceAmountSetting()
		{
			InitializeComponent();

			this.ProgramName = string.Empty;
			this.MessageCaption = string.Empty;
			// This is set after InitializeComponent so the minimum is in place before any text
			// change runs AdjustMoney.
			this.MinLimitMoneyBox = 1M;
		}

		#endregion

		///----------------------------------------------------------------------
		#region PrivateProperties

		[Browsable(false)]
		bool ControlaEnabled
		{
			// Reports only the checkbox's own Enabled flag, not the Enabled state of the whole
			// user control.
			get { return this.CheckBoxIsEffective.Enabled; }
		}

		[Browsable(false)]
		bool IsEffective
		{
			get { return this.CheckBoxIsEffective.Checked; }
		}

		#endregion

		///----------------------------------------------------------------------
		#region ControlProperties

		/// <summary>
		/// 差額ラベルのテキストを取得、または設定します。
		/// </summary>
		[DefaultValue("自動計算税額と消費税額の差額(&U)"), Category("ACC"),
		Description("コントロールのテキストを設定します。")]
		public string ControlText
		{
			get
			{
				return this.Line.Text;
			}
			set
			{
				this.Line.Text = value;
			}
		}

		/// <summary>
		/// 差額を指定するチェックボックスの文字数制限値を取得、または設定します。
		/// </summary>
		[Category("ACC"), DefaultValue(40),
		Description("「差額を指定する」チェックボックスの MaxTextLength を設定します。\r\n最大40、最小32です。")]
		public int LimitCheckBoxTextLength
		{
			get { return this.CheckBoxIsEffective.MaxTextLength; }
			set
			{
				// Clamps the value into 32..40: for example, 50 becomes 40 and 10 becomes 32.
				int limitLength = value;

				if (40 < limitLength)
				{
					limitLength = 40;
				}

				if (limitLength < 32)
				{
					limitLength = 32;
				}

				CheckBoxIsEffective.MaxTextLength = limitLength;
			}
		}

		/// <summary>
		/// 差額を指定するテキストを取得、または設定します。
		/// </summary>
		[DefaultValue("差額を指定する"), Category("ACC"),
		Description("「差額を指定する」チェックボックスのテキストを設定します。")]
		public string CheckBoxText
		{
			get { return this.CheckBoxIsEffective.Text; }
			set { this.CheckBoxIsEffective.Text = value; }
		}

		/// <summary>
		/// 差額を指定するチェックボックスの有効状態を取得、または設定します。
		/// </summary>
		[Category("ACC"),
		Description("「差額を指定する」チェックボックスの有効状態を設定します。"),
		DefaultValue(false)]
		public bool CheckBoxEnabled
		{
			get { return this.CheckBoxIsEffective.Enabled; }
			set { this.CheckBoxIsEffective.Enabled = value; }
		}

		/// <summary>
		/// 差額金額バーの最大入力金額を取得、または設定します。
		/// </summary>
		[Description("差額の入力可能な最大金額を設定します。"),
		Category("ACC"), DefaultValue(typeof(decimal), "9999999999")]
		public decimal MaxLimitMoneyBox
		{
			get { return MoneyBoxValue.MaxLimit; }
			set { MoneyBoxValue.MaxLimit = value; }
		}

		/// <summary>
		/// 差額金額バーの最小入力金額を取得、または設定します。
		/// </summary>
		[Description("差額の入力可能な最小金額を設定します。"),
		DefaultValue(typeof(decimal), "1"), Category("ACC")]
		public decimal MinLimitMoneyBox
		{
			// Kept here rather than on the money box, and read by AdjustMoney, by the write-back
			// default and by SetFocusToErrorItem.
			get;
			set;
		}

		/// <summary>
		/// 差額金額バーの入力最大桁数を取得、または設定します。
		/// </summary>
		[Description("差額の入力可能桁数を設定します。"),
		Category("ACC"), DefaultValue(typeof(int), "13")]
		public int DigitMoneyBox
		{
			get { return MoneyBoxValue.Digit; }
			set { MoneyBoxValue.Digit = value; }
		}
		#endregion

		#region Event Handlers
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Selects 以上 when nothing is selected yet, so a range bound before Load is kept.
			if (this.ComboBoxRange.SelectedIndex < 0)
			{
				this.ComboBoxRange.SelectedIndex = 0;
			}
		}
		#endregion

		///----------------------------------------------------------------------
		#region PrivateMethod

		/// <summary>
		/// 差額金額バーの有効／無効状態を切り替えます。
		/// </summary>
		/// <param name="enabled">有効状態（true なら有効、false なら無効）</param>
		void SetBalanceAmountEnabled(bool enabled)
		{
			MoneyBoxValue.Enabled = enabled;
			LabelYen.Enabled = enabled;
			ComboBoxRange.Enabled = enabled;
		}

		/// <summary>
		/// 差額金額バーが最小値未満の場合に最小値に調整します。
		/// </summary>
		/// <param name="money">調整前の金額</param>
		void AdjustMoney(decimal money)
		{
			// An empty box is left empty, so ValidateItem can still report it as missing.
			if (String.IsNullOrEmpty(MoneyBoxValue.Text))
			{
				return;
			}
			// With the default minimum of 1, typing 0 sets Money to 1. If that assignment raises
			// TextChanged again, the second pass sees the minimum and changes nothing.
			if (money < MinLimitMoneyBox)
			{
				MoneyBoxValue.Money = MinLimitMoneyBox;
			}
		}
		#endregion

		///----------------------------------------------------------------------
		#region DataBind method

		/// <summary>
		/// エンティティからコントロールへデータバインドします。
		/// </summary>
		void DataBindEntityToControl()
		{
			PropertyInfo prop = null;

			// BindingEntity must be set before binding, since GetType on null throws. A missing
			// property ends the copy at that point, leaving the remaining controls untouched.
			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountEffective");
			if (prop == null)
			{
				return;
			}
			// The property must hold a bool, or the cast throws. Setting Checked raises
			// CheckedChanged, which enables or disables the amount fields.
			CheckBoxIsEffective.Checked = (bool)prop.GetValue(BindingEntity, null);

			// 選択されていない場合は、処理を終了します。
			if (CheckBoxIsEffective.Checked == false)
			{
				// When the condition is off, the amount and range keep whatever the controls
				// already held.
				return;
			}

			//- 差額
			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountValue");
			if (prop == null)
			{
				return;
			}
			MoneyBoxValue.Money = (decimal)prop.GetValue(BindingEntity, null);

			//- レンジ
			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountRangeType");
			if (prop == null)
			{
				return;
			}
			RangeType rangeType = (RangeType)prop.GetValue(BindingEntity, null);
			// The enum's numeric value is used directly as the combo index, so the item order 以上,
			// 未満 must match the RangeType values.
			int index = (int)rangeType;
			ComboBoxRange.SelectedIndex = index;
		}

		/// <summary>
		/// コントロールからエンティティへデータバインドします。
		/// </summary>
		void DataBindControlToEntity()
		{
			bool effective = false;
			// These defaults are written whenever the checkbox is disabled or unchecked: false,
			// MinLimitMoneyBox and RangeType.Over.
			decimal amount = MinLimitMoneyBox;
			RangeType range = RangeType.Over;

			// 有効の場合のみ値が入力できる
			if ((ControlaEnabled == true) && (IsEffective == true))
			{
				effective = true;
				// A zero amount counts as not entered, so the minimum is stored instead. For
				// example, a checked box holding 0 writes 1 under the default minimum.
				if (MoneyBoxValue.Money != 0)
				{
					amount = MoneyBoxValue.Money;
				}
				// The reverse of the index cast used when reading from the entity. An index of -1
				// would become a RangeType value of -1.
				range = (RangeType)ComboBoxRange.SelectedIndex;
			}

			PropertyInfo prop = null;

			// Properties are written in order, so a missing later property leaves the earlier ones
			// already updated.
			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountEffective");
			if (prop == null)
			{
				return;
			}
			prop.SetValue(BindingEntity, effective, null);

			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountValue");
			if (prop == null)
			{
				return;
			}
			prop.SetValue(BindingEntity, amount, null);

			prop = BindingEntity.GetType().
					GetProperty("BalanceAmountRangeType");
			if (prop == null)
			{
				return;
			}
			prop.SetValue(BindingEntity, range, null);
		}

		#endregion

		#region EventHandlers

		private void CheckBoxIsEffective_EnabledChanged(object sender, EventArgs e)
		{
			// When the checkbox is disabled, the whole control drops out of the tab order.
			this.TabStop = CheckBoxEnabled;
		}

		private void CheckBoxIsEffective_CheckedChanged(object sender, EventArgs e)
		{
			// The amount fields are editable only while the checkbox is both enabled and checked.
			SetBalanceAmountEnabled(ControlaEnabled && IsEffective);
		}

		private void MoneyBoxValue_TextChanged(object sender, EventArgs e)
		{
			// Runs on every text change, including changes made by binding or by
			// SetFocusToErrorItem.
			AdjustMoney(MoneyBoxValue.Money);
		}

		#endregion

		#region Public Method

		/// <summary>
		/// コントロールの有効無効を変更します。
		/// </summary>
		/// <param name="enabled">有効状態</param>
		public void SetControlEnabled(bool enabled)
		{
			// Changing Enabled raises EnabledChanged, which updates TabStop.
			CheckBoxIsEffective.Enabled = enabled;

			if (enabled == false)
			{
				SetBalanceAmountEnabled(enabled);
			}
			else
			{
				// When re-enabled, the fields follow the checked state, which is kept while the
				// control is disabled.
				SetBalanceAmountEnabled(IsEffective);
			}
		}

		#endregion

		#region IAccDataBinding メンバ

		/// <summary>
		/// コンポーネント内のコントロールの入力ルールをチェックします。
		/// </summary>
		/// <param name="showMessage">入力チェックに失敗したときメッセージを表示するか</param>
		/// <returns>入力チェック結果</returns>
		public bool ValidateItem(bool showMessage)
		{
			//有効の場合
			if (IsEffective == true)
			{
				// Only the Checked state is tested, so a checked but disabled checkbox with an
				// empty box also fails.
				if (String.IsNullOrEmpty(MoneyBoxValue.Text) == true)
				{
					if (showMessage == true)
					{
						TormetoMessageBox.Show(this, "差額を入力してください。", MessageCaption,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// ValidateItem でエラーが発生したとき、エラーを起こしたコントロールにフォーカスをセットします。
		/// </summary>
		/// <returns>フォーカスをあわせることができれば true</returns>
		public bool SetFocusToErrorItem()
		{
			// The box is filled with the minimum before focusing, so the empty field that failed
			// ValidateItem gets a usable value.
			MoneyBoxValue.Money = MinLimitMoneyBox;
			return MoneyBoxValue.Focus();
		}

		#endregion
    }
}
