/*
 * Lets the user choose, per master (accounts, sub-accounts, departments, transfer destinations,
 * foreign currencies and two kinds of calculation items), which codes an export is limited to.
 * CodeSetFlag decides which button-and-label rows UpdateLayout shows, and it also builds the
 * heading text. DataBindEntityToControl must run first. It reads ConditionData and each master's
 * condition from BindingEntity by reflection and creates one multi-select dialog per shown master;
 * until then every button click returns without doing anything. Each accepted dialog replaces that
 * master's condition, refreshes its label and raises a changed event when the selection differs.
 * DataBindControlToEntity copies the conditions back into the entity, and CheckItem validates
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;

using TORMETO.Acc.ClCommon;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.UIParts.CondSetting
{
	/// <summary>
	/// 会計のエクセルエクスポートで使用するコードセットの指定コントロール
	/// </summary>
	[ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
	public class AccOutputCodeSetting : UserControlBase, IAccDataBinding
	{
		#region Enum

		/// <summary>
		/// マスターに対する文字列取得で使用する種類
		/// </summary>
		private enum MasterType
		{
			/// <summary>
			/// 勘定科目
			/// </summary>
			Kmk,
			/// <summary>
			/// 補助科目
			/// </summary>
			Hojo,
			/// <summary>
			/// 部門
			/// </summary>
			Bu,
			/// <summary>
			/// 振込先
			/// </summary>
			Transfer,
			/// <summary>
			/// 外貨
			/// </summary>
			ForeignCurrency,
			/// <summary>
			/// キャッシュ・フロー計算項目
			/// </summary>
			CashFlowItem,
			/// <summary>
			/// 資金繰計算項目
			/// </summary>
			FinancingItem,
		}

		#endregion

		#region 定数

		/// <summary>
		/// プロパティ名
		/// </summary>
		private struct PropName
		{
			/// <summary>
			/// 勘定科目
			/// </summary>
			public const string KmkSetting = "KmkSetting";
			/// <summary>
			/// 補助科目
			/// </summary>
			public const string HojoSetting = "HojoSetting";
			/// <summary>
			/// 部門
			/// </summary>
			public const string BuSetting = "BuSetting";
			/// <summary>
			/// 振込先
			/// </summary>
			public const string TransferSetting = "TransferSetting";
			/// <summary>
			/// 外貨
			/// </summary>
			public const string ForeignCurrencySetting = "ForeignCurrencySetting";
			/// <summary>
			/// キャッシュ・フロー計算項目
			/// </summary>
			public const string CashFlowItemSetting = "CashFlowItemSetting";
			/// <summary>
			/// 資金繰計算項目
			/// </summary>
			public const string FinancingItemSetting = "FinancingItemSetting";
		}

		/// <summary>
		/// 選択値に対する文字列
		/// </summary>
		private static class SelectedMasterText
		{
			/// <summary>
			/// Each format's {0} is filled by CreateSelectedMasterText with "未選択" for no ids, the
			/// item's name for one id, or the count plus "件" for several. AdjustControlsSize also
			/// measures some of these strings to size the labels.
			/// </summary>
			public const string Kmk = "科目選択({0})";
			public const string Hojo = "補助選択({0})";
			public const string Bu = "部門選択({0})";
			public const string BuGroup = "部門グループ選択({0})";
			public const string ReserveKmk = "予約科目({0})";
			public const string Transfer = "振込先選択({0})";
			public const string FreignCurrency = "外貨選択({0})";
			public const string Item = "計算項目選択({0})";
		}

		#endregion

		#region メンバ変数

		/// <summary>
		/// Defaults to accounts only; the CodeSetFlag setter rebuilds the layout whenever this
		/// changes.
		/// </summary>
		private CodeSetFlags m_CodeSetFlag = CodeSetFlags.Kmk;

		/// <summary>
		/// Current selections per master. Each accepted dialog replaces the instance instead of
		/// mutating it, a Clone of the old one is kept for the change comparison, and
		/// DataBindControlToEntity copies these values into the entity. They stay empty until
		/// DataBindEntityToControl loads the entity's values.
		/// </summary>
		private KmkOutputCondition m_KmkCondition = new KmkOutputCondition();
		private HojoOutputCondition m_HojoCondition = new HojoOutputCondition();
		private BuOutputCondition m_BuCondition = new BuOutputCondition();
		private TransferOutputCondition m_TransferCondition = new TransferOutputCondition();
		private ForeignCurrencyOutputCondition m_ForeignCurrencyCondition = new ForeignCurrencyOutputCondition();
		private CashFlowItemOutputCondition m_CashFlowItemOutputCondition = new CashFlowItemOutputCondition();
		private FinancingItemOutputCondition m_FinancingItemOutputCondition = new FinancingItemOutputCondition();

		/// <summary>
		/// Created only by DataBindEntityToControl, and only for masters that are in CodeSetFlag
		/// and whose condition could be read from the entity. While a dialog is null its button
		/// click returns silently. DataBindControlToEntity reads the reserve order number from the
		/// Kmk and Hojo dialogs.
		/// </summary>
		private AccMultiSelectRefDialog m_KmkDialog = null;
		private AccMultiSelectRefDialog m_HojoDialog = null;
		private AccMultiSelectRefDialog m_BuDialog = null;
		private AccMultiSelectRefDialog m_TransferDialog = null;
		private AccMultiSelectRefDialog m_ForeignCurrencyDialog = null;
		private AccMultiSelectRefDialog m_CashFlowItemDialog = null;
		private AccMultiSelectRefDialog m_FinancingItemDialog = null;

		/// <summary>
		/// Positional enable flags for the dialog's choice buttons, copied into the dialog's
		/// SpecifyEnabledList on every click. The order is fixed by the matching Set…Enabled
		/// method, e.g. accounts use all, manual, reserve, none. Transfer has no list; its dialog
		/// gets an empty one.
		/// </summary>
		private List<bool> m_KmkSpecifyEnabled = null;
		private List<bool> m_HojoSpecifyEnabled = null;
		private List<bool> m_HojoOutputSpecifyOnlyHojoEnabled = null;
		private List<bool> m_BuSpecifyEnabled = null;
		private List<bool> m_ForeignCurrencySpecifyEnabled = null;
		private List<bool> m_CashFlowItemSpecifyEnabled = null;
		private List<bool> m_FinancingItemSpecifyEnabled = null;

		/// <summary>
		/// Master lists shared with every dialog and used by CreateSelectedMasterText to look up
		/// names. Only DataBindEntityToControl assigns it. While it is null, every button click
		/// returns before showing anything.
		/// </summary>
		private ConditionData m_ConditionData = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// <see cref="AccOutputCodeSetting"/> クラスのインスタンスを初期化します。
		/// </summary>
		public AccOutputCodeSetting()
		{
			// Must run first: UpdateLayout at the end of the constructor moves and resizes the
			// designer-created buttons and labels.
			InitializeComponent();

			// Clears the caption, program name and alternative check. Turns off group display and
			// the name-only display of sub-accounts.
			ProgramName = string.Empty;
			MessageCaption = string.Empty;
			SelfCheckItemFunc = null;
			IsShowGroup = false;
			IsShowHojoNameWithoutKmkName = false;

			// Four entries in the order all, manual, group, none, all enabled. The dialog reads
			// them by position, so the count must match what SetBuSpecifyEnabled produces.
			m_BuSpecifyEnabled = new List<bool>(4);
			m_BuSpecifyEnabled.Add(true);
			m_BuSpecifyEnabled.Add(true);
			m_BuSpecifyEnabled.Add(true);
			m_BuSpecifyEnabled.Add(true);

			m_KmkSpecifyEnabled = new List<bool>(4);
			m_KmkSpecifyEnabled.Add(true);
			m_KmkSpecifyEnabled.Add(true);
			m_KmkSpecifyEnabled.Add(true);
			m_KmkSpecifyEnabled.Add(true);

			m_HojoSpecifyEnabled = new List<bool>(4);
			m_HojoSpecifyEnabled.Add(true);
			m_HojoSpecifyEnabled.Add(true);
			m_HojoSpecifyEnabled.Add(true);
			m_HojoSpecifyEnabled.Add(true);

			// Only two entries, all and manual, matching SetHojoSpecifyEnabled.
			m_HojoOutputSpecifyOnlyHojoEnabled = new List<bool>(2);
			m_HojoOutputSpecifyOnlyHojoEnabled.Add(true);
			m_HojoOutputSpecifyOnlyHojoEnabled.Add(true);

			m_ForeignCurrencySpecifyEnabled = new List<bool>(3);
			m_ForeignCurrencySpecifyEnabled.Add(true);
			m_ForeignCurrencySpecifyEnabled.Add(true);
			m_ForeignCurrencySpecifyEnabled.Add(true);

			// The list must exist before the setter is called, because
			// SetCashFlowItemSpecifyEnabled begins by clearing it.
			m_CashFlowItemSpecifyEnabled = new List<bool>(3);
			SetCashFlowItemSpecifyEnabled(true, true, true);

			// Same as above: the list is created first and then filled through the setter with
			// all, manual and none enabled.
			m_FinancingItemSpecifyEnabled = new List<bool>(3);
			SetFinancingItemSpecifyEnabled(true, true, true);

			// Runs with the default flag, so a newly built control shows only the account row. The
			// designer-made row panels are replaced by loose buttons and labels at this point.
			UpdateLayout();
		}
		#endregion

		#region イベント

		/// <summary>
		/// 勘定科目の選択が変更されたときのイベントです。
		/// </summary>
		[Description("勘定科目の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<KmkSelectItemChangedEventArgs> KmkSelectedItemChanged;
		/// <summary>
		/// 補助科目の選択が変更されたときのイベントです。
		/// </summary>
		[Description("補助科目の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<HojoSelectItemChangedEventArgs> HojoSelectedItemChanged;
		/// <summary>
		/// 部門の選択が変更されたときのイベントです。
		/// </summary>
		[Description("部門の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<BuSelectItemChangedEventArgs> BuSelectedItemChanged;
		/// <summary>
		/// 振込先の選択が変更されたときのイベントです。
		/// </summary>
		[Description("振込先の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<TransferSelectItemChangedEventArgs> TransferSelectedItemChanged;
		/// <summary>
		/// 外貨の選択が変更されたときのイベントです。
		/// </summary>
		[Description("外貨の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<ForeignCurrencySelectItemChangedEventArgs> ForeignCurrencySelectedItemChanged;
		/// <summary>
		/// キャッシュ・フロー計算項目の選択が変更されたときのイベントです。
		/// </summary>
		[Description("キャッシュ・フロー計算項目の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<CashFlowItemSelectItemChangedEventArgs> CashFlowItemSelectedItemChanged;
		/// <summary>
		/// 資金繰計算項目の選択が変更されたときのイベントです。
		/// </summary>
		[Description("資金繰計算項目の選択が変更されたときのイベントです。")]
		[Category("ACC")]
		public event EventHandler<FinancingItemSelectItemChangedEventArgs> FinancingItemSelectedItemChanged;
		#endregion

		#region プロパティ

		/// <summary>
		/// コードセットのタイプを取得、設定します。
		/// </summary>
		[Description("コードセットのタイプを設定します。")]
		[DefaultValue(typeof(CodeSetFlags), "Kmk")]
		[Category("ACC")]
		public CodeSetFlags CodeSetFlag
		{
			// Changing the flag rebuilds the rows at once. It does not create dialogs for newly
			// added masters; those need another DataBindEntityToControl.
			get { return m_CodeSetFlag; }
			set { m_CodeSetFlag = value; UpdateLayout(); }
		}

		[Browsable(false)]
		public string ProgramName { get; set; }

		/// <summary>
		/// データを取得、設定するコントロールまたはコンポーネントを取得、設定します。
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(object), "null")]
		public object BindingEntity { get; set; }
		/// <summary>
		/// データのバインドを実行します。
		/// </summary>
		/// <param name="direction">データをバインドする方向</param>
		public void BindData(DataBindingDirection direction)
		{
			// ControlToEntity writes the selections into BindingEntity and EntityToControl loads
			// them. Any other direction value does nothing. BindingEntity must be set before
			// either, because both call GetType on it.
			switch (direction)
			{
				case DataBindingDirection.ControlToEntity:
					this.DataBindControlToEntity();
					break;
				case DataBindingDirection.EntityToControl:
					this.DataBindEntityToControl();
					break;
			}
		}

		/// <summary>
		/// メッセージボックスのキャプションを取得、設定します。
		/// </summary>
		[Browsable(false)]
		public string MessageCaption { get; set; }

		/// <summary>
		/// 補助の指定タイプを取得、設定します。
		/// </summary>
		[Description("補助の指定タイプを設定します。")]
		[DefaultValue(typeof(OutputSpecifyDialogTypeEnum), "HojoAtKmkSpecify")]
		[Category("ACC")]
		public HojoSpecifyTypeEnum HojoSpecifyType { get; set; }
		/// <summary>
		/// 補助の共通指定モードにするかどうかを取得、設定します。
		/// 現在は <seealso cref="IsHojoSimpleMode"/> が true の場合のみ有効です。
		/// </summary>
		[Description("共通補助指定モードにするかどうかを設定します。\n現在は IsHojoSimpleMode が true の場合のみ有効です。")]
		[DefaultValue(typeof(bool), "false")]
		[Category("ACC")]
		public bool IsCommonHojoMode { get; set; }

		/// <summary>
		/// 補助データを 簡易補助 と 補助科目 どちらから取得するかを取得、設定します。
		/// </summary>
		[Category("ACC")]
		[Description("補助マスターのエンティティを BEHojoSimple で扱うかどうかを設定します。\n扱うエンティティ型に注意してください。")]
		[DefaultValue(typeof(bool), "false")]
		public bool IsHojoSimpleMode { get; set; }
		/// <summary>
		/// グループ表示をするかどうかを取得、設定します。
		/// 補助科目のみこの値が有効となります。
		/// <br/>
		/// 複数の勘定科目からリンクしている同じ補助科目の除く処理は行っていないので重複表示されてしまうことに注意してください。
		/// <br/>
		/// 表示するエンティティが既に重複を除いた状態で渡してください。
		/// </summary>
		[DefaultValue(typeof(bool), "false")]
		[Category("ACC")]
		[Description("グループ表示をするかどうかを取得、設定します。\n補助科目のみこの値が有効となります。\n複数の勘定科目からリンクしている同じ補助科目の除く処理は行っていないので重複表示されてしまうことに注意してください。\n表示するエンティティが既に重複を除いた状態で渡してください。")]
		public bool IsShowGroup { get; set; }
		/// <summary>
		/// 選択状態の補助マスター名を表示する際に、親科目名を表示するかどうか
		/// </summary>
		[Description("選択状態の補助マスター名を表示する際に、親科目名を表示するかどうか")]
		[DefaultValue(typeof(bool), "false")]
		[Category("ACC")]
		public bool IsShowHojoNameWithoutKmkName { get; set; }

		/// <summary>
		/// 入力チェックを行う代替処理を取得、設定します。
		/// 設定されている場合は <see cref="CheckItem"/> がこの処理の結果を返します。
		/// </summary>
		[Browsable(false)]
		public Func<bool> SelfCheckItemFunc { get; set; }

		/// <summary>
		/// IClientProcess を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public IClientProcess ClientProcess { get; set; }

		/// <summary>
		/// BEKmk に対するフィルター処理を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public Predicate<BEKmk> PredicateKmk { get; set; }

		/// <summary>
		/// BEBu に対するフィルター処理を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public Predicate<BEBu> PredicateBu { get; set; }

		/// <summary>
		/// BECashFlowItem に対するフィルター処理を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public Predicate<BECashFlowItem> PredicateCashFlowItem { get; set; }

		/// <summary>
		/// BEFinancingItem に対するフィルター処理を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public Predicate<BEFinancingItem> PredicateFinancingItem { get; set; }

		/// <summary>
		/// 外貨ボタンの有効性を取得、設定します。
		/// </summary>
		[Browsable(false)]
		public bool ButtonForeignCurrencyEnabled
		{
			// UpdateLayout sets this button's Enabled to true whenever foreign currency is in
			// CodeSetFlag, so a false set here is lost if CodeSetFlag is assigned afterwards.
			get { return ButtonForeignCurrency.Enabled; }
			set { ButtonForeignCurrency.Enabled = value; }
		}

		/// <summary>
		/// 部門選択方法を取得します。
		/// </summary>
		[Browsable(false)]
		public SelectType BuSelectType { get { return m_BuCondition.SelectType; } }

		#endregion

		#region メソッド

		/// <summary>
		/// 部門指定ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		/// <param name="all"></param>
		/// <param name="manual"></param>
		/// <param name="group"></param>
		/// <param name="none"></param>
		public void SetBuSpecifyEnabled(bool all, bool manual, bool group, bool none)
		{
			// Replaces the contents of the existing list rather than the list itself. The order is
			// all, manual, group, none. The change reaches the dialog on the next click, because
			// ButtonBu_Click copies the list each time.
			m_BuSpecifyEnabled.Clear();
			m_BuSpecifyEnabled.Add(all);
			m_BuSpecifyEnabled.Add(manual);
			m_BuSpecifyEnabled.Add(group);
			m_BuSpecifyEnabled.Add(none);
		}

		/// <summary>
		/// 科目指定ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		public void SetKmkSpecifyEnabled(bool all, bool manual, bool reserve, bool none)
		{
			// Order all, manual, reserve, none. The change is copied into the account dialog on
			// the next ButtonKmk_Click.
			m_KmkSpecifyEnabled.Clear();
			m_KmkSpecifyEnabled.Add(all);
			m_KmkSpecifyEnabled.Add(manual);
			m_KmkSpecifyEnabled.Add(reserve);
			m_KmkSpecifyEnabled.Add(none);
		}

		/// <summary>
		/// 科目・補助指定ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		public void SetHojoAtKmkSpecifyEnabled(bool all, bool manualKmk, bool manualHojo, bool reserve)
		{
			// Order all, manual account, manual sub-account, reserve. ButtonHojo_Click copies this
			// list into the sub-account dialog whichever HojoSpecifyType created it.
			m_HojoSpecifyEnabled.Clear();
			m_HojoSpecifyEnabled.Add(all);
			m_HojoSpecifyEnabled.Add(manualKmk);
			m_HojoSpecifyEnabled.Add(manualHojo);
			m_HojoSpecifyEnabled.Add(reserve);
		}

		/// <summary>
		/// 補助科目指定ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		/// <param name="all"></param>
		/// <param name="manual"></param>
		public void SetHojoSpecifyEnabled(bool all, bool manual)
		{
			// Fills the two-entry list in the order all, manual.
			m_HojoOutputSpecifyOnlyHojoEnabled.Clear();
			m_HojoOutputSpecifyOnlyHojoEnabled.Add(all);
			m_HojoOutputSpecifyOnlyHojoEnabled.Add(manual);
		}

		/// <summary>
		/// 外貨選択ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		public void SetForeignCurrencySpecifyEnabled(bool all, bool manual, bool none)
		{
			// Order all, manual, none. The foreign currency dialog gets it on the next click.
			m_ForeignCurrencySpecifyEnabled.Clear();
			m_ForeignCurrencySpecifyEnabled.Add(all);
			m_ForeignCurrencySpecifyEnabled.Add(manual);
			m_ForeignCurrencySpecifyEnabled.Add(none);
		}

		/// <summary>
		/// キャッシュ・フロー計算項目選択ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		public void SetCashFlowItemSpecifyEnabled(bool all, bool manual, bool none)
		{
			// Order all, manual, none. The constructor also calls this to fill the initial list.
			m_CashFlowItemSpecifyEnabled.Clear();
			m_CashFlowItemSpecifyEnabled.Add(all);
			m_CashFlowItemSpecifyEnabled.Add(manual);
			m_CashFlowItemSpecifyEnabled.Add(none);
		}

		/// <summary>
		/// 資金繰計算項目選択ダイアログの各ボタンの有効状態を設定します。
		/// </summary>
		public void SetFinancingItemSpecifyEnabled(bool all, bool manual, bool none)
		{
			// Order all, manual, none. The constructor also calls this to fill the initial list.
			m_FinancingItemSpecifyEnabled.Clear();
			m_FinancingItemSpecifyEnabled.Add(all);
			m_FinancingItemSpecifyEnabled.Add(manual);
			m_FinancingItemSpecifyEnabled.Add(none);
		}

		/// <summary>
		/// レイアウトを更新します。
		/// </summary>
		private void UpdateLayout()
		{
			// Undoes the height added by the previous layout: for each button currently in the
			// panel that is visible and enabled, the control shrinks by button height minus 1, as
			// long as the control stays taller than the button. On the first call the panel holds
			// only the designer row panels, which are not buttons, so nothing shrinks.
			foreach (Control ctl in FlowLayoutPanel.Controls)
			{
				TormetoButton pCtl = ctl as TormetoButton;
				if (pCtl != null && ctl.Visible && ctl.Enabled)
				{
					if (this.Height - ctl.Height > 0)
					{
						base.Height -= (ctl.Height - 1);
					}
				}
			}
			// Detaches every current child, so the loop below can add back exactly the rows for
			// the flags now set.
			FlowLayoutPanel.Controls.Clear();
			// Heading text. The first master shown appends its name with its mnemonic suffix; each
			// later one is inserted just before that four-character suffix.
			StringBuilder line = new StringBuilder();
			// Rows are added in a fixed order: cash-flow items, financing items, accounts,
			// sub-accounts, departments, transfers, foreign currency. Both the heading and the row
			// order follow it. Each row adds button height minus 1, e.g. 19 for a 20-pixel button.
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem)
			{
				line.Append("計算項目(&T)");
				FlowLayoutPanel.Controls.Add(ButtonCashFlowItem);
				FlowLayoutPanel.Controls.Add(LabelCashFlowItem);
				ButtonCashFlowItem.Enabled = true;
				ButtonCashFlowItem.Visible = true;
				LabelCashFlowItem.Enabled = true;
				LabelCashFlowItem.Visible = true;
				this.Height += (ButtonCashFlowItem.Height - 1);
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem)
			{
				if (line.Length > 0)
				{
					// Length - 4 is the position of the "(&T)" suffix. Example: cash-flow then
					// financing items turn "計算項目(&T)" into "計算項目／計算項目(&T)".
					line.Insert(line.Length - 4, "／計算項目");
				}
				else
				{
					line.Append("計算項目(&T)");
				}
				FlowLayoutPanel.Controls.Add(ButtonFinancingItem);
				FlowLayoutPanel.Controls.Add(LabelFinancingItem);
				ButtonFinancingItem.Enabled = true;
				ButtonFinancingItem.Visible = true;
				LabelFinancingItem.Enabled = true;
				LabelFinancingItem.Visible = true;
				this.Height += (ButtonFinancingItem.Height - 1);
			}
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk)
			{
				if (line.Length > 0)
				{
					// Example: with only accounts and departments set, the text becomes
					// "勘定科目(&K)", then "勘定科目／部門(&K)". The mnemonic always comes from the first
					// master shown.
					line.Insert(line.Length - 4, "／勘定科目");
				}
				else
				{
					line.Append("勘定科目(&K)");
				}
				FlowLayoutPanel.Controls.Add(ButtonKmk);
				FlowLayoutPanel.Controls.Add(LabelKmk);
				ButtonKmk.Enabled = true;
				ButtonKmk.Visible = true;
				LabelKmk.Enabled = true;
				LabelKmk.Visible = true;
				this.Height += (ButtonKmk.Height - 1);
			}
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo)
			{
				if (line.Length > 0)
				{
					line.Insert(line.Length - 4, "／補助科目");
				}
				else
				{
					line.Append("補助科目(&A)");
				}
				FlowLayoutPanel.Controls.Add(ButtonHojo);
				FlowLayoutPanel.Controls.Add(LabelHojo);
				ButtonHojo.Enabled = true;
				ButtonHojo.Visible = true;
				LabelHojo.Enabled = true;
				LabelHojo.Visible = true;
				this.Height += (ButtonHojo.Height - 1);
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu)
			{
				if (line.Length > 0)
				{
					line.Insert(line.Length - 4, "／部門");
				}
				else
				{
					line.Append("部門(&B)");
				}
				FlowLayoutPanel.Controls.Add(ButtonBu);
				FlowLayoutPanel.Controls.Add(LabelBu);
				ButtonBu.Enabled = true;
				ButtonBu.Visible = true;
				LabelBu.Enabled = true;
				LabelBu.Visible = true;
				this.Height += (ButtonBu.Height - 1);
			}
			if ((CodeSetFlags.Transfer & CodeSetFlag) == CodeSetFlags.Transfer)
			{
				if (line.Length > 0)
				{
					line.Insert(line.Length - 4, "／振込先");
				}
				else
				{
					line.Append("振込先(&T)");
				}
				FlowLayoutPanel.Controls.Add(ButtonTransfer);
				FlowLayoutPanel.Controls.Add(LabelTransfer);
				ButtonTransfer.Enabled = true;
				ButtonTransfer.Visible = true;
				LabelTransfer.Enabled = true;
				LabelTransfer.Visible = true;
				this.Height += (ButtonTransfer.Height - 1);
			}
			if ((CodeSetFlags.ForeignCurrency & CodeSetFlag) == CodeSetFlags.ForeignCurrency)
			{
				if (line.Length > 0)
				{
					line.Insert(line.Length - 4, "／外貨");
				}
				else
				{
					line.Append("外貨(&G)");
				}
				FlowLayoutPanel.Controls.Add(ButtonForeignCurrency);
				FlowLayoutPanel.Controls.Add(LabelForeignCurrency);
				ButtonForeignCurrency.Enabled = true;
				ButtonForeignCurrency.Visible = true;
				LabelForeignCurrency.Enabled = true;
				LabelForeignCurrency.Visible = true;
				this.Height += (ButtonForeignCurrency.Height - 1);
			}
			// Replaces the designer's heading text. If no flag is set, the heading is empty and
			// the panel has no rows.
			Line.Text = line.ToString();
			// Runs after the rows are chosen, because it sizes only the labels whose flags are
			// set.
			this.AdjustControlsSize();
		}

		/// <summary>
		/// 勘定科目ボタンクリックイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ButtonKmk_Click(object sender, EventArgs e)
		{
			// Without a binding there is no dialog or master data, so the click does nothing.
			if (m_KmkDialog == null || m_ConditionData == null)
			{
				return;
			}

			// Copied on every click, so a ClientProcess assigned after binding still reaches the
			// dialog.
			m_KmkDialog.ClientProcess = this.ClientProcess;

			// Manual placement turns off automatic positioning, so the dialog opens where ClTool
			// computes relative to the clicked button.
			m_KmkDialog.StartPosition = FormStartPosition.Manual;
			m_KmkDialog.AutoStartPosition = false;
			m_KmkDialog.Location = ClTool.GetPopupLocation(ButtonKmk);

			// Refreshed on each click so that SetKmkSpecifyEnabled calls made after binding take
			// effect.
			m_KmkDialog.SpecifyEnabledList.Clear();
			m_KmkDialog.SpecifyEnabledList.AddRange(m_KmkSpecifyEnabled);

			// Counts the accounts PredicateKmk accepts, or all accounts when there is no
			// predicate. Example: ten accounts, none of which pass the predicate, gives 0. The
			// user then gets an information message and the dialog is not shown.
			int finded = 0;
			List<BEKmk> findedlist;
			if (this.PredicateKmk != null)
			{
				findedlist = m_ConditionData.KmkList.FindAll(this.PredicateKmk);
				if (findedlist != null)
				{
					finded = findedlist.Count;
				}
			}
			else
			{
				finded = m_ConditionData.KmkList.Count;
			}
			if (finded == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			// Snapshot taken before the dialog opens. The comparison below sees the selection as
			// it was before this click.
			KmkOutputCondition orgCondition = m_KmkCondition.Clone();

			// Only OK changes anything. On cancel the label, the condition and the events stay as
			// they were.
			m_KmkDialog.ShowDialog(this);
			if (m_KmkDialog.DialogResult == DialogResult.OK)
			{
				LabelKmk.Text = this.CreateSelectedMasterText(m_KmkDialog.SelectedIdList, MasterType.Kmk, m_KmkDialog.SelectedType);

				// A fresh instance is built from the dialog's type and ids, so the snapshot and
				// any earlier reference to the old condition object keep their previous contents.
				m_KmkCondition = new KmkOutputCondition();
				m_KmkCondition.SelectType = m_KmkDialog.SelectedType;
				m_KmkCondition.KmkIdList.AddRange(m_KmkDialog.SelectedIdList);

				// The event fires only when the select type or the condition's Equals reports a
				// difference. Re-confirming the same choice raises nothing.
				if (m_KmkCondition.SelectType != orgCondition.SelectType || !m_KmkCondition.Equals(orgCondition))
				{
					KmkSelectItemChangedEventArgs args = new KmkSelectItemChangedEventArgs(m_KmkCondition, orgCondition);
					if (this.KmkSelectedItemChanged != null)
					{
						this.KmkSelectedItemChanged(this, args);
					}
				}
			}
		}

		/// <summary>
		/// 補助科目ボタンクリックイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ButtonHojo_Click(object sender, EventArgs e)
		{
			// Same precondition as the other buttons: both the dialog and the master data must
			// come from DataBindEntityToControl.
			if (m_HojoDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_HojoDialog.ClientProcess = this.ClientProcess;

			m_HojoDialog.StartPosition = FormStartPosition.Manual;
			m_HojoDialog.AutoStartPosition = false;
			m_HojoDialog.Location = ClTool.GetPopupLocation(ButtonHojo);

			m_HojoDialog.SpecifyEnabledList.Clear();
			// Uses the account-and-sub-account flag list, even when the dialog was created in
			// sub-account-only mode.
			m_HojoDialog.SpecifyEnabledList.AddRange(m_HojoSpecifyEnabled);

			HojoOutputCondition orgCondition = m_HojoCondition.Clone();
			bool empty = false;
			// The emptiness check depends on the mode: simple plus common mode uses
			// CommonHojoSimpleList, simple mode uses HojoSimpleList, and otherwise HojoList is
			// used. No predicate is applied here.
			if (this.IsHojoSimpleMode)
			{
				if (this.IsCommonHojoMode)
				{
					empty = m_ConditionData.CommonHojoSimpleList.Count == 0;
				}
				else
				{
					empty = m_ConditionData.HojoSimpleList.Count == 0;
				}
			}
			else
			{
				empty = m_ConditionData.HojoList.Count == 0;
			}
			if (empty)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			m_HojoDialog.ShowDialog(this);
			if (m_HojoDialog.DialogResult == DialogResult.OK)
			{
				// In ManualKmk the dialog returns account ids, so the label is built from account
				// names; every other type returns sub-account ids.
				MasterType masterType = m_HojoDialog.SelectedType == SelectType.ManualKmk ? MasterType.Kmk : MasterType.Hojo;
				LabelHojo.Text = this.CreateSelectedMasterText(m_HojoDialog.SelectedIdList, masterType, m_HojoDialog.SelectedType);

				m_HojoCondition = new HojoOutputCondition();
				m_HojoCondition.SelectType = m_HojoDialog.SelectedType;

				// Expands each selected account into all its sub-accounts. Example: accounts [5]
				// with subs 11 and 12 under account 5 gives HojoIdList [11, 12]. In simple mode
				// HojoSimpleList is searched even when common mode is on.
				if (m_HojoCondition.SelectType == SelectType.ManualKmk)
				{
					if (this.IsHojoSimpleMode)
					{
						m_HojoDialog.SelectedIdList.ForEach((kmkId) =>
						{
							m_ConditionData.HojoSimpleList.ForEach(hojo =>
							{
								if (hojo.KmkId == kmkId)
								{
									m_HojoCondition.HojoIdList.Add(hojo.Id);
								}
							});
						});
					}
					else
					{
						m_HojoDialog.SelectedIdList.ForEach((kmkId) =>
						{
							m_ConditionData.HojoList.ForEach(hojo =>
							{
								if (hojo.KmkId == kmkId)
								{
									m_HojoCondition.HojoIdList.Add(hojo.Id);
								}
							});
						});
					}
				}
				else
				{
					// Any other select type stores the dialog's ids unchanged.
					m_HojoCondition.HojoIdList.AddRange(m_HojoDialog.SelectedIdList);
				}

				// The comparison is on sub-account ids. Picking different accounts that expand to
				// the same subs raises no event.
				if (m_HojoCondition.SelectType != orgCondition.SelectType || !m_HojoCondition.Equals(orgCondition))
				{
					HojoSelectItemChangedEventArgs args = new HojoSelectItemChangedEventArgs(m_HojoCondition, orgCondition);
					if (this.HojoSelectedItemChanged != null)
					{
						this.HojoSelectedItemChanged(this, args);
					}
				}
			}
		}

		/// <summary>
		/// 部門ボタンクリックイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ButtonBu_Click(object sender, EventArgs e)
		{
			// Returns silently until binding has created the department dialog and loaded master
			// data.
			if (m_BuDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_BuDialog.ClientProcess = this.ClientProcess;

			m_BuDialog.StartPosition = FormStartPosition.Manual;
			m_BuDialog.AutoStartPosition = false;
			m_BuDialog.Location = ClTool.GetPopupLocation(ButtonBu);

			m_BuDialog.SpecifyEnabledList.Clear();
			m_BuDialog.SpecifyEnabledList.AddRange(m_BuSpecifyEnabled);

			// Zero departments passing PredicateBu, or an empty list without one, shows the
			// no-data message instead of the dialog.
			int finded = 0;
			List<BEBu> findedlist;
			if (this.PredicateBu != null)
			{
				findedlist = m_ConditionData.BuList.FindAll(this.PredicateBu);
				if (findedlist != null)
				{
					finded = findedlist.Count;
				}
			}
			else
			{
				finded = m_ConditionData.BuList.Count;
			}
			if (finded == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			BuOutputCondition orgCondition = m_BuCondition.Clone();

			m_BuDialog.ShowDialog(this);
			if (m_BuDialog.DialogResult == DialogResult.OK)
			{
				LabelBu.Text = this.CreateSelectedMasterText(m_BuDialog.SelectedIdList, MasterType.Bu, m_BuDialog.SelectedType);

				m_BuCondition = new BuOutputCondition();
				m_BuCondition.SelectType = m_BuDialog.SelectedType;

				// Each selected id becomes a BuCondition. IsGroup is true for BuGroup and false
				// for ManualBu; any other type leaves BuCondition's default. The dialog keeps only
				// ids, so the group flag is rebuilt here from the select type.
				m_BuDialog.SelectedIdList.ForEach(id =>
				{
					BuCondition condition = new BuCondition();
					condition.BuId = id;
					if (m_BuDialog.SelectedType == SelectType.BuGroup)
					{
						condition.IsGroup = true;
					}
					else if (m_BuDialog.SelectedType == SelectType.ManualBu)
					{
						condition.IsGroup = false;
					}
					m_BuCondition.BuIdList.Add(condition);
				});

				if (m_BuCondition.SelectType != orgCondition.SelectType || !m_BuCondition.Equals(orgCondition))
				{
					BuSelectItemChangedEventArgs args = new BuSelectItemChangedEventArgs(m_BuCondition, orgCondition);
					if (this.BuSelectedItemChanged != null)
					{
						this.BuSelectedItemChanged(this, args);
					}
				}
			}
		}

		/// <summary>
		/// 振込先ボタンクリックイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ButtonTransfer_Click(object sender, EventArgs e)
		{
			if (m_TransferDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_TransferDialog.ClientProcess = this.ClientProcess;

			m_TransferDialog.StartPosition = FormStartPosition.Manual;
			m_TransferDialog.AutoStartPosition = false;
			m_TransferDialog.Location = ClTool.GetPopupLocation(ButtonTransfer);

			// The list is cleared and not refilled, so the transfer dialog receives no enable
			// flags.
			m_TransferDialog.SpecifyEnabledList.Clear();

			// Only the raw count is checked; there is no transfer predicate.
			if (m_ConditionData.TransferList.Count == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			TransferOutputCondition orgCondition = m_TransferCondition.Clone();

			m_TransferDialog.ShowDialog(this);
			if (m_TransferDialog.DialogResult == DialogResult.OK)
			{
				LabelTransfer.Text = this.CreateSelectedMasterText(m_TransferDialog.SelectedIdList, MasterType.Transfer, m_TransferDialog.SelectedType);

				m_TransferCondition = new TransferOutputCondition();
				m_TransferCondition.SelectType = m_TransferDialog.SelectedType;
				m_TransferCondition.TransferIdList.AddRange(m_TransferDialog.SelectedIdList);

				if (m_TransferCondition.SelectType != orgCondition.SelectType || !m_TransferCondition.Equals(orgCondition))
				{
					TransferSelectItemChangedEventArgs args = new TransferSelectItemChangedEventArgs(m_TransferCondition, orgCondition);
					if (this.TransferSelectedItemChanged != null)
					{
						this.TransferSelectedItemChanged(this, args);
					}
				}
			}
		}

		/// <summary>
		/// 外貨ボタンクリックイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ButtonForeignCurrency_Click(object sender, EventArgs e)
		{
			if (m_ForeignCurrencyDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_ForeignCurrencyDialog.ClientProcess = this.ClientProcess;

			m_ForeignCurrencyDialog.StartPosition = FormStartPosition.Manual;
			m_ForeignCurrencyDialog.AutoStartPosition = false;
			m_ForeignCurrencyDialog.Location = ClTool.GetPopupLocation(ButtonForeignCurrency);

			// Refreshed on each click from the list kept by SetForeignCurrencySpecifyEnabled.
			m_ForeignCurrencyDialog.SpecifyEnabledList.Clear();
			m_ForeignCurrencyDialog.SpecifyEnabledList.AddRange(m_ForeignCurrencySpecifyEnabled);

			// No predicate applies to currencies; an empty list alone blocks the dialog.
			if (m_ConditionData.ForeignCurrencyList.Count == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			ForeignCurrencyOutputCondition orgCondition = m_ForeignCurrencyCondition.Clone();

			m_ForeignCurrencyDialog.ShowDialog(this);
			if (m_ForeignCurrencyDialog.DialogResult == DialogResult.OK)
			{
				LabelForeignCurrency.Text = this.CreateSelectedMasterText(
					m_ForeignCurrencyDialog.SelectedIdList, MasterType.ForeignCurrency, m_ForeignCurrencyDialog.SelectedType);

				m_ForeignCurrencyCondition = new ForeignCurrencyOutputCondition();
				m_ForeignCurrencyCondition.SelectType = m_ForeignCurrencyDialog.SelectedType;
				m_ForeignCurrencyCondition.ForeignCurrencyIdList.AddRange(m_ForeignCurrencyDialog.SelectedIdList);

				// The event fires only for a changed type or id set, judged by the condition's
				// Equals.
				if (m_ForeignCurrencyCondition.SelectType != orgCondition.SelectType || !m_ForeignCurrencyCondition.Equals(orgCondition))
				{
					ForeignCurrencySelectItemChangedEventArgs args =
						new ForeignCurrencySelectItemChangedEventArgs(m_ForeignCurrencyCondition, orgCondition);
					if (this.ForeignCurrencySelectedItemChanged != null)
					{
						this.ForeignCurrencySelectedItemChanged(this, args);
					}
				}
			}
		}

		/// <summary>
		/// キャッシュ・フロー計算項目ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonCashFlowItem_Click(object sender, EventArgs e)
		{
			if (m_CashFlowItemDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_CashFlowItemDialog.ClientProcess = this.ClientProcess;

			m_CashFlowItemDialog.StartPosition = FormStartPosition.Manual;
			m_CashFlowItemDialog.AutoStartPosition = false;
			m_CashFlowItemDialog.Location = ClTool.GetPopupLocation(ButtonCashFlowItem);

			m_CashFlowItemDialog.SpecifyEnabledList.Clear();
			m_CashFlowItemDialog.SpecifyEnabledList.AddRange(m_CashFlowItemSpecifyEnabled);

			int finded = 0;
			if (this.PredicateCashFlowItem != null)
			{
				// Counts only the items PredicateCashFlowItem accepts; without a predicate the
				// whole list counts.
				finded = m_ConditionData.CashFlowItemList.FindAll(this.PredicateCashFlowItem).Count;
			}
			else
			{
				finded = m_ConditionData.CashFlowItemList.Count;
			}
			if (finded == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			CashFlowItemOutputCondition orgCondition = m_CashFlowItemOutputCondition.Clone();

			m_CashFlowItemDialog.ShowDialog(this);
			if (m_CashFlowItemDialog.DialogResult == DialogResult.OK)
			{
				LabelCashFlowItem.Text = this.CreateSelectedMasterText(
					m_CashFlowItemDialog.SelectedIdList, MasterType.CashFlowItem, m_CashFlowItemDialog.SelectedType);
			}
			else
			{
				// A cancelled dialog ends the click here, so the condition below is rebuilt only
				// after OK.
				return;
			}

			m_CashFlowItemOutputCondition = new CashFlowItemOutputCondition();
			m_CashFlowItemOutputCondition.SelectType = m_CashFlowItemDialog.SelectedType;
			m_CashFlowItemOutputCondition.CashFlowItemIdList.AddRange(m_CashFlowItemDialog.SelectedIdList);

			if (m_CashFlowItemOutputCondition.SelectType != orgCondition.SelectType || !m_CashFlowItemOutputCondition.Equals(orgCondition))
			{
				CashFlowItemSelectItemChangedEventArgs args =
					new CashFlowItemSelectItemChangedEventArgs(m_CashFlowItemOutputCondition, orgCondition);

				// Copying the handler to a local before the null check means the invoked delegate
				// is the one that was checked.
				EventHandler<CashFlowItemSelectItemChangedEventArgs> selectedItemChanged = this.CashFlowItemSelectedItemChanged;
				if (selectedItemChanged != null)
				{
					selectedItemChanged(this, args);
				}
			}
		}

		/// <summary>
		/// 資金繰計算項目ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonFinancingItem_Click(object sender, EventArgs e)
		{
			if (m_FinancingItemDialog == null || m_ConditionData == null)
			{
				return;
			}

			m_FinancingItemDialog.ClientProcess = this.ClientProcess;

			m_FinancingItemDialog.StartPosition = FormStartPosition.Manual;
			m_FinancingItemDialog.AutoStartPosition = false;
			m_FinancingItemDialog.Location = ClTool.GetPopupLocation(ButtonFinancingItem);

			m_FinancingItemDialog.SpecifyEnabledList.Clear();
			m_FinancingItemDialog.SpecifyEnabledList.AddRange(m_FinancingItemSpecifyEnabled);

			int finded = 0;
			if (this.PredicateFinancingItem != null)
			{
				// Same counting rule as cash-flow items, using PredicateFinancingItem.
				finded = m_ConditionData.FinancingItemList.FindAll(this.PredicateFinancingItem).Count;
			}
			else
			{
				finded = m_ConditionData.FinancingItemList.Count;
			}
			if (finded == 0)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			FinancingItemOutputCondition orgCondition = m_FinancingItemOutputCondition.Clone();

			m_FinancingItemDialog.ShowDialog(this);
			if (m_FinancingItemDialog.DialogResult == DialogResult.OK)
			{
				LabelFinancingItem.Text = this.CreateSelectedMasterText(
					m_FinancingItemDialog.SelectedIdList, MasterType.FinancingItem, m_FinancingItemDialog.SelectedType);
			}
			else
			{
				// Cancel leaves the financing condition, label and events untouched.
				return;
			}

			m_FinancingItemOutputCondition = new FinancingItemOutputCondition();
			m_FinancingItemOutputCondition.SelectType = m_FinancingItemDialog.SelectedType;
			m_FinancingItemOutputCondition.FinancingItemIdList.AddRange(m_FinancingItemDialog.SelectedIdList);

			if (m_FinancingItemOutputCondition.SelectType != orgCondition.SelectType || !m_FinancingItemOutputCondition.Equals(orgCondition))
			{
				FinancingItemSelectItemChangedEventArgs args =
					new FinancingItemSelectItemChangedEventArgs(m_FinancingItemOutputCondition, orgCondition);

				// Reads the handler once into a local, then checks and invokes that copy.
				EventHandler<FinancingItemSelectItemChangedEventArgs> selectedItemChanged = this.FinancingItemSelectedItemChanged;
				if (selectedItemChanged != null)
				{
					selectedItemChanged(this, args);
				}
			}
		}

		/// <summary>
		/// データのバインドを開始します（マスターデータ -> コントロール）
		/// </summary>
		private void DataBindEntityToControl()
		{
			PropertyInfo info = null;
			// Looks the master data up by the property name "ConditionData". If the property is
			// missing, or its value is not a ConditionData, the method returns before creating any
			// dialog, and every button stays inert.
			info = this.BindingEntity.GetType().GetProperty("ConditionData");
			if (info == null)
			{
				return;
			}
			// Replaced on each binding. The dialogs created below share this instance.
			m_ConditionData = info.GetValue(this.BindingEntity, null) as ConditionData;
			if (m_ConditionData == null)
			{
				return;
			}

			info = null;
			// Each master is loaded only if it is in CodeSetFlag and the entity has a non-null
			// condition of the expected type under the expected property name. Otherwise that
			// master's dialog keeps its previous value, which is null before the first binding.
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk)
			{
				info = this.BindingEntity.GetType().GetProperty("KmkOutputCondition");
				if (info != null)
				{
					KmkOutputCondition condition = info.GetValue(this.BindingEntity, null) as KmkOutputCondition;
					if (condition != null)
					{
						// Copies the ids into a new condition. Dialog edits change the entity only
						// when DataBindControlToEntity runs.
						m_KmkCondition = new KmkOutputCondition();
						m_KmkCondition.SelectType = condition.SelectType;
						m_KmkCondition.KmkIdList.AddRange(condition.KmkIdList);

						// A new dialog per binding, preloaded with the current selection, the
						// master data and PredicateKmk. The predicate is captured now; later
						// changes reach the click handler's count check but not this dialog until
						// the next binding.
						m_KmkDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.KmkOutputSpecify);
						m_KmkDialog.ConditionData = m_ConditionData;
						m_KmkDialog.SelectedType = m_KmkCondition.SelectType;
						m_KmkDialog.SelectedIdList.Clear();
						m_KmkDialog.SelectedIdList.AddRange(m_KmkCondition.KmkIdList);
						m_KmkDialog.PredicateKmk = this.PredicateKmk;

						LabelKmk.Text = this.CreateSelectedMasterText(m_KmkDialog.SelectedIdList, MasterType.Kmk, m_KmkDialog.SelectedType);

						// For a reserved-account choice, the entity's order number is loaded into
						// the dialog. Convert.ToInt16 turns a null property value into 0.
						if (m_KmkCondition.SelectType == SelectType.ReserveKmk)
						{
							info = this.BindingEntity.GetType().GetProperty("ReserveKmkNameOrderNumber");
							if (info != null)
							{
								m_KmkDialog.SelectedReserveKmkNameOrderNumber = Convert.ToInt16(info.GetValue(BindingEntity, null));
							}
						}
					}
					info = null;
				}
			}
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo)
			{
				info = this.BindingEntity.GetType().GetProperty("HojoOutputCondition");
				if (info != null)
				{
					HojoOutputCondition condition = info.GetValue(this.BindingEntity, null) as HojoOutputCondition;
					if (condition != null)
					{
						m_HojoCondition = new HojoOutputCondition();
						m_HojoCondition.SelectType = condition.SelectType;
						m_HojoCondition.HojoIdList.AddRange(condition.HojoIdList);

						// HojoAtKmkSpecify opens the account-and-sub-account dialog; any other
						// type opens the sub-account-only dialog.
						if (this.HojoSpecifyType == HojoSpecifyTypeEnum.HojoAtKmkSpecify)
						{
							m_HojoDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.HojoOutputSpecify);
						}
						else
						{
							m_HojoDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo);
						}
						m_HojoDialog.IsHojoSimpleMode = this.IsHojoSimpleMode;
						m_HojoDialog.IsCommonHojoMode = this.IsCommonHojoMode;
						m_HojoDialog.SelectedType = m_HojoCondition.SelectType;
						m_HojoDialog.ConditionData = m_ConditionData;
						m_HojoDialog.SelectedIdList.Clear();
						// The condition stores sub-account ids, but in ManualKmk the dialog works
						// in account ids. Each sub id is mapped to its account and duplicates are
						// skipped. Example: subs [11, 12], both under account 5, give dialog ids
						// [5].
						if (m_HojoCondition.SelectType == SelectType.ManualKmk)
						{
							m_HojoCondition.HojoIdList.ForEach(id =>
							{
								// IdList は 科目ID で取得する（表示を 科目＋補助 で対応するため 補助ID で取得すると何を選択しているかわからなくなるため）
								int kmkId = 0;
								if (this.IsHojoSimpleMode)
								{
									TORMETO.Acc.BusinessEntity.BEHojoSimple hojo = m_ConditionData.HojoSimpleList.Find(target => { return target.Id == id; });
									if (hojo != null)
									{
										kmkId = hojo.KmkId;
									}
								}
								else
								{
									TORMETO.Acc.BusinessEntity.BEHojo hojo = m_ConditionData.HojoList.Find(target => { return target.Id == id; });
									if (hojo != null)
									{
										kmkId = hojo.KmkId;
									}
								}

								// A sub id with no match leaves kmkId at 0. Nothing is added
								// unless KmkList holds an account with Id 0.
								TORMETO.Acc.BusinessEntity.BEKmk kmk = m_ConditionData.KmkList.Find(target => target.Id == kmkId);
								if (kmk != null)
								{
									// 念のため重複して取得しないようにする
									if (!m_HojoDialog.SelectedIdList.Contains(kmk.Id))
									{
										m_HojoDialog.SelectedIdList.Add(kmk.Id);
									}
								}
							});
						}
						else
						{
							m_HojoDialog.SelectedIdList.AddRange(m_HojoCondition.HojoIdList);
						}

						m_HojoDialog.IsShowGroup = this.IsShowGroup;
						// Passes MasterType.Hojo even in ManualKmk. CreateSelectedMasterText then
						// uses the select type to read these ids as accounts.
						LabelHojo.Text = this.CreateSelectedMasterText(m_HojoDialog.SelectedIdList, MasterType.Hojo, m_HojoDialog.SelectedType);

						// Accounts and sub-accounts both read the same ReserveKmkNameOrderNumber
						// property of the entity.
						if (m_HojoCondition.SelectType == SelectType.ReserveKmk)
						{
							info = this.BindingEntity.GetType().GetProperty("ReserveKmkNameOrderNumber");
							if (info != null)
							{
								m_HojoDialog.SelectedReserveKmkNameOrderNumber = Convert.ToInt16(info.GetValue(BindingEntity, null));
							}
						}
					}
				}
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu)
			{
				info = this.BindingEntity.GetType().GetProperty("BuOutputCondition");
				if (info != null)
				{
					BuOutputCondition condition = info.GetValue(this.BindingEntity, null) as BuOutputCondition;
					if (condition != null)
					{
						m_BuCondition = new BuOutputCondition();
						m_BuCondition.SelectType = condition.SelectType;
						m_BuCondition.BuIdList.AddRange(condition.BuIdList);

						// The dialog receives only the department or group ids. Whether each was a
						// group is restored on the next OK from the dialog's select type.
						m_BuDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.BuOutputSpecify);

						m_BuDialog.SelectedType = m_BuCondition.SelectType;
						m_BuDialog.ConditionData = m_ConditionData;
						m_BuDialog.SelectedIdList.Clear();
						m_BuCondition.BuIdList.ForEach(bu =>
						{
							m_BuDialog.SelectedIdList.Add(bu.BuId);
						});
						m_BuDialog.PredicateBu = this.PredicateBu;

						LabelBu.Text = this.CreateSelectedMasterText(m_BuDialog.SelectedIdList, MasterType.Bu, m_BuDialog.SelectedType);
					}
				}
			}
			if ((CodeSetFlags.Transfer & CodeSetFlag) == CodeSetFlags.Transfer)
			{
				info = this.BindingEntity.GetType().GetProperty("TransferOutputCondition");
				if (info != null)
				{
					TransferOutputCondition condition = info.GetValue(this.BindingEntity, null) as TransferOutputCondition;
					if (condition != null)
					{
						m_TransferCondition = new TransferOutputCondition();
						m_TransferCondition.SelectType = condition.SelectType;
						m_TransferCondition.TransferIdList.AddRange(condition.TransferIdList);

						m_TransferDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.TransferSpecify);

						m_TransferDialog.SelectedType = m_TransferCondition.SelectType;
						m_TransferDialog.ConditionData = m_ConditionData;
						m_TransferDialog.SelectedIdList.Clear();
						m_TransferDialog.SelectedIdList.AddRange(m_TransferCondition.TransferIdList);

						LabelTransfer.Text = this.CreateSelectedMasterText(m_TransferDialog.SelectedIdList, MasterType.Transfer, m_TransferDialog.SelectedType);
					}
				}
			}
			if ((CodeSetFlags.ForeignCurrency & CodeSetFlag) == CodeSetFlags.ForeignCurrency)
			{
				// Foreign currency is read from a property named FCOutputCondition, not
				// ForeignCurrencyOutputCondition.
				info = this.BindingEntity.GetType().GetProperty("FCOutputCondition");
				if (info != null)
				{
					ForeignCurrencyOutputCondition condition = info.GetValue(this.BindingEntity, null) as ForeignCurrencyOutputCondition;
					if (condition != null)
					{
						m_ForeignCurrencyCondition = new ForeignCurrencyOutputCondition();
						m_ForeignCurrencyCondition.SelectType = condition.SelectType;
						m_ForeignCurrencyCondition.ForeignCurrencyIdList.AddRange(condition.ForeignCurrencyIdList);

						m_ForeignCurrencyDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify);

						m_ForeignCurrencyDialog.SelectedType = m_ForeignCurrencyCondition.SelectType;
						m_ForeignCurrencyDialog.ConditionData = m_ConditionData;
						m_ForeignCurrencyDialog.SelectedIdList.Clear();
						m_ForeignCurrencyDialog.SelectedIdList.AddRange(m_ForeignCurrencyCondition.ForeignCurrencyIdList);

						LabelForeignCurrency.Text = this.CreateSelectedMasterText(m_ForeignCurrencyDialog.SelectedIdList, MasterType.ForeignCurrency, m_ForeignCurrencyDialog.SelectedType);
					}
				}
			}
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem)
			{
				// Unlike the masters above, cash-flow items are fetched through ConditionBindTool.
				// A null result throws TormetoException instead of being skipped.
				CashFlowItemOutputCondition condition = ConditionBindTool.GetCashFlowItemOutputCondition(this.BindingEntity);
				if (condition == null)
				{
					throw new TormetoException("キャッシュ・フロー項目の設定情報が取得できませんでした。");
				}

				m_CashFlowItemOutputCondition = new CashFlowItemOutputCondition();
				m_CashFlowItemOutputCondition.SelectType = condition.SelectType;
				m_CashFlowItemOutputCondition.CashFlowItemIdList.AddRange(condition.CashFlowItemIdList);

				m_CashFlowItemDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify);

				m_CashFlowItemDialog.SelectedType = m_CashFlowItemOutputCondition.SelectType;
				m_CashFlowItemDialog.ConditionData = m_ConditionData;
				m_CashFlowItemDialog.SelectedIdList.Clear();
				m_CashFlowItemDialog.SelectedIdList.AddRange(m_CashFlowItemOutputCondition.CashFlowItemIdList);
				// The predicate is captured at binding time, as with accounts and departments.
				m_CashFlowItemDialog.PredicateCashFlowItem = this.PredicateCashFlowItem;

				LabelCashFlowItem.Text = this.CreateSelectedMasterText(
					m_CashFlowItemDialog.SelectedIdList, MasterType.CashFlowItem, m_CashFlowItemDialog.SelectedType);
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem)
			{
				// A missing financing condition aborts binding with TormetoException. Masters
				// handled earlier in this call are already loaded by then.
				FinancingItemOutputCondition condition = ConditionBindTool.GetFinancingItemOutputCondition(this.BindingEntity);
				if (condition == null)
				{
					throw new TormetoException("資金繰計算項目の設定情報が取得できませんでした。");
				}

				m_FinancingItemOutputCondition = new FinancingItemOutputCondition();
				m_FinancingItemOutputCondition.SelectType = condition.SelectType;
				m_FinancingItemOutputCondition.FinancingItemIdList.AddRange(condition.FinancingItemIdList);

				m_FinancingItemDialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify);

				m_FinancingItemDialog.SelectedType = m_FinancingItemOutputCondition.SelectType;
				m_FinancingItemDialog.ConditionData = m_ConditionData;
				m_FinancingItemDialog.SelectedIdList.Clear();
				m_FinancingItemDialog.SelectedIdList.AddRange(m_FinancingItemOutputCondition.FinancingItemIdList);
				m_FinancingItemDialog.PredicateFinancingItem = this.PredicateFinancingItem;

				LabelFinancingItem.Text = this.CreateSelectedMasterText(
					m_FinancingItemDialog.SelectedIdList, MasterType.FinancingItem, m_FinancingItemDialog.SelectedType);
			}
		}

		/// <summary>
		/// データのバインドを開始します（コントロール -> マスターデータ）
		/// </summary>
		private void DataBindControlToEntity()
		{
			// Writes into the entity's existing condition objects (clear, set type, copy ids)
			// instead of replacing them, so other holders of those objects see the new values. A
			// master whose property is absent is skipped.
			PropertyInfo info = null;
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk)
			{
				info = this.BindingEntity.GetType().GetProperty("KmkOutputCondition");
				if (info != null)
				{
					KmkOutputCondition condition = info.GetValue(this.BindingEntity, null) as KmkOutputCondition;
					condition.KmkIdList.Clear();
					condition.SelectType = m_KmkCondition.SelectType;
					condition.KmkIdList.AddRange(m_KmkCondition.KmkIdList);

					// A reserved-account choice also writes the account dialog's order number back
					// to ReserveKmkNameOrderNumber.
					if (condition.SelectType == SelectType.ReserveKmk)
					{
						info = this.BindingEntity.GetType().GetProperty("ReserveKmkNameOrderNumber");
						if (info != null)
						{
							info.SetValue(BindingEntity, m_KmkDialog.SelectedReserveKmkNameOrderNumber, null);
						}
					}
					info = null;
				}
			}
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo)
			{
				info = this.BindingEntity.GetType().GetProperty("HojoOutputCondition");
				if (info != null)
				{
					HojoOutputCondition condition = info.GetValue(this.BindingEntity, null) as HojoOutputCondition;
					// Stores the sub-account ids, which in ManualKmk are the ids expanded from the
					// chosen accounts.
					condition.HojoIdList.Clear();
					condition.SelectType = m_HojoCondition.SelectType;
					condition.HojoIdList.AddRange(m_HojoCondition.HojoIdList);

					if (condition.SelectType == SelectType.ReserveKmk)
					{
						info = this.BindingEntity.GetType().GetProperty("ReserveKmkNameOrderNumber");
						if (info != null)
						{
							// Takes the order number from the sub-account dialog. When both
							// masters are shown with reserved selections, this write comes after
							// the account one.
							info.SetValue(BindingEntity, m_HojoDialog.SelectedReserveKmkNameOrderNumber, null);
						}
					}
					info = null;
				}
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu)
			{
				info = this.BindingEntity.GetType().GetProperty("BuOutputCondition");
				if (info != null)
				{
					BuOutputCondition buCondition = info.GetValue(this.BindingEntity, null) as BuOutputCondition;
					buCondition.BuIdList.Clear();
					buCondition.SelectType = m_BuCondition.SelectType;
					// Copies each BuCondition field by field, so the entity and the control never
					// share BuCondition instances.
					BuCondition condition = null;
					m_BuCondition.BuIdList.ForEach(bu =>
					{
						condition = new BuCondition();
						condition.BuId = bu.BuId;
						condition.IsGroup = bu.IsGroup;
						buCondition.BuIdList.Add(condition);
					});
					info = null;
				}
			}
			if ((CodeSetFlags.Transfer & CodeSetFlag) == CodeSetFlags.Transfer)
			{
				info = this.BindingEntity.GetType().GetProperty("TransferOutputCondition");
				if (info != null)
				{
					TransferOutputCondition condition = info.GetValue(this.BindingEntity, null) as TransferOutputCondition;
					condition.TransferIdList.Clear();
					condition.SelectType = m_TransferCondition.SelectType;
					// Copies the control's transfer ids into the entity's existing list after
					// clearing it.
					condition.TransferIdList.AddRange(m_TransferCondition.TransferIdList);
					info = null;
				}
			}
			if ((CodeSetFlags.ForeignCurrency & CodeSetFlag) == CodeSetFlags.ForeignCurrency)
			{
				info = this.BindingEntity.GetType().GetProperty("FCOutputCondition");
				if (info != null)
				{
					ForeignCurrencyOutputCondition condition = info.GetValue(this.BindingEntity, null) as ForeignCurrencyOutputCondition;
					condition.ForeignCurrencyIdList.Clear();
					condition.SelectType = m_ForeignCurrencyCondition.SelectType;
					condition.ForeignCurrencyIdList.AddRange(m_ForeignCurrencyCondition.ForeignCurrencyIdList);
					info = null;
				}
			}
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem)
			{
				// Uses the same helper as the reading side, and throws when the entity has no
				// cash-flow condition.
				CashFlowItemOutputCondition condition = ConditionBindTool.GetCashFlowItemOutputCondition(this.BindingEntity);
				if (condition == null)
				{
					throw new TormetoException("キャッシュ・フロー項目の設定情報が取得できませんでした。");
				}

				condition.CashFlowItemIdList.Clear();
				condition.SelectType = m_CashFlowItemOutputCondition.SelectType;
				condition.CashFlowItemIdList.AddRange(m_CashFlowItemOutputCondition.CashFlowItemIdList);
				info = null;
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem)
			{
				FinancingItemOutputCondition condition = ConditionBindTool.GetFinancingItemOutputCondition(this.BindingEntity);
				if (condition == null)
				{
					throw new TormetoException("資金繰計算項目の設定情報が取得できませんでした。");
				}

				condition.FinancingItemIdList.Clear();
				condition.SelectType = m_FinancingItemOutputCondition.SelectType;
				condition.FinancingItemIdList.AddRange(m_FinancingItemOutputCondition.FinancingItemIdList);
				info = null;
			}
		}

		/// <summary>
		/// 入力チェックを行います。
		/// </summary>
		/// <param name="showMessageBox">メッセージを表示するかどうか</param>
		/// <returns>入力チェックに通れば True、そうでなければ False を返します。</returns>
		public bool CheckItem(bool showMessageBox)
		{
			// 代替のチェック処理が設定されている場合はそちらの結果を返します。
			if (this.SelfCheckItemFunc != null)
			{
				// When SelfCheckItemFunc is set, its result is returned and none of the checks
				// below run.
				return this.SelfCheckItemFunc();
			}

			// A master is checked only if shown and its type is neither NoSetting nor All. It
			// fails on an empty id list or a single id of 0. Example: manual accounts with ids [0]
			// fail. Checks run in the order accounts, sub-accounts, departments, cash-flow items,
			// financing items; the first failure returns false. Transfers and currencies are not
			// checked.
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk
				&& m_KmkCondition.SelectType != SelectType.NoSetting
				&& m_KmkCondition.SelectType != SelectType.All)
			{
				if (m_KmkCondition.KmkIdList.Count == 0
					|| (m_KmkCondition.KmkIdList.Count == 1 && m_KmkCondition.KmkIdList[0] == 0))
				{
					if (showMessageBox)
					{
						TormetoMessageBox.ShowExclamation(this, "勘定科目を指定してください。", this.MessageCaption);
					}

					return false;
				}
			}
			// Only All is exempt here, so a NoSetting sub-account condition with no ids fails.
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo
				&& m_HojoCondition.SelectType != SelectType.All)
			{
				if (m_HojoCondition.HojoIdList.Count == 0
					|| (m_HojoCondition.HojoIdList.Count == 1 && m_HojoCondition.HojoIdList[0] == 0))
				{
					if (showMessageBox)
					{
						TormetoMessageBox.ShowExclamation(this, "補助科目を指定してください。", this.MessageCaption);
					}

					return false;
				}
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu
				&& m_BuCondition.SelectType != SelectType.NoSetting
				&& m_BuCondition.SelectType != SelectType.All)
			{
				// For departments the zero test reads the BuId of the single entry.
				if (m_BuCondition.BuIdList.Count == 0
					|| (m_BuCondition.BuIdList.Count == 1 && m_BuCondition.BuIdList[0].BuId == 0))
				{
					if (showMessageBox)
					{
						TormetoMessageBox.ShowExclamation(this, "部門を指定してください。", this.MessageCaption);
					}

					return false;
				}
			}
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem
				&& m_CashFlowItemOutputCondition.SelectType != SelectType.NoSetting
				&& m_CashFlowItemOutputCondition.SelectType != SelectType.All)
			{
				if (m_CashFlowItemOutputCondition.CashFlowItemIdList.Count == 0
					|| (m_CashFlowItemOutputCondition.CashFlowItemIdList.Count == 1 && m_CashFlowItemOutputCondition.CashFlowItemIdList[0] == 0))
				{
					if (showMessageBox)
					{
						// Cash-flow and financing items share the same message text.
						TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。",
							"計算項目"), this.MessageCaption);
					}

					return false;
				}
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem
				&& m_FinancingItemOutputCondition.SelectType != SelectType.NoSetting
				&& m_FinancingItemOutputCondition.SelectType != SelectType.All)
			{
				if (m_FinancingItemOutputCondition.FinancingItemIdList.Count == 0
					|| (m_FinancingItemOutputCondition.FinancingItemIdList.Count == 1 && m_FinancingItemOutputCondition.FinancingItemIdList[0] == 0))
				{
					if (showMessageBox)
					{
						TormetoMessageBox.ShowExclamation(this, string.Format("{0}を指定してください。",
							"計算項目"), this.MessageCaption);
					}

					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// マスター選択状態のテキストを作成する。
		/// </summary>
		/// <param name="idList">エンティティのIDリスト</param>
		/// <param name="masterType">マスターの種類</param>
		/// <param name="selectType">選択タイプ</param>
		/// <returns>作成した文字列</returns>
		private string CreateSelectedMasterText(List<int> idList, MasterType masterType, SelectType selectType)
		{
			string result = string.Empty;
			// The select type chooses the text. All, NoSetting and None return fixed text at once;
			// the other types pick a format string whose placeholder is filled below. A type not
			// listed leaves an empty string, which stays empty after formatting.
			switch (selectType)
			{
				// With All the ids are ignored and the text depends only on the master, e.g.
				// departments give "全部門".
				case SelectType.All:
					switch (masterType)
					{
						case MasterType.Kmk:
							result = "全科目";
							break;
						case MasterType.Hojo:
							result = "全補助";
							break;
						case MasterType.Bu:
							result = "全部門";
							break;
						case MasterType.Transfer:
							result = "全振込先";
							break;
						case MasterType.ForeignCurrency:
							result = "全外貨";
							break;
						case MasterType.CashFlowItem:
						case MasterType.FinancingItem:
							result = "全計算項目";
							break;
					}

					return result;

				case SelectType.BuGroup:
					result = SelectedMasterText.BuGroup;
					break;
				case SelectType.ManualBu:
					result = SelectedMasterText.Bu;
					break;
				case SelectType.ManualHojo:
					result = SelectedMasterText.Hojo;
					break;
				case SelectType.ManualKmk:
					result = SelectedMasterText.Kmk;
					break;
				case SelectType.ManualTransfer:
					result = SelectedMasterText.Transfer;
					break;
				case SelectType.ForeignCurrency:
					result = SelectedMasterText.FreignCurrency;
					break;
				case SelectType.CashFlowItem:
				case SelectType.FinancingItem:
					result = SelectedMasterText.Item;
					break;
				case SelectType.ReserveKmk:
					result = SelectedMasterText.ReserveKmk;
					break;
				case SelectType.NoSetting:
					result = "指定なし";
					return result;
				case SelectType.None:
					result = string.Empty;
					return result;
			}

			// Fills the placeholder by id count. Example: three department ids with ManualBu give
			// "部門選択(3件)", and none give "部門選択(未選択)".
			if (idList == null || idList.Count == 0)
			{
				result = string.Format(result, "未選択");
			}
			else if (idList.Count == 1)
			{
				// With exactly one id, the name is looked up in m_ConditionData. Where a predicate
				// is set, the item must also pass it.
				BEKmk kmk = null;
				switch (masterType)
				{
					case MasterType.Kmk:
						if (PredicateKmk != null)
						{
							kmk = m_ConditionData.KmkList.Find(target => { return target.Id == idList[0] && PredicateKmk(target); });
						}
						else
						{
							kmk = m_ConditionData.KmkList.Find(target => { return target.Id == idList[0]; });
						}
						result = string.Format(result, kmk.Name);
						break;
					case MasterType.Hojo:
						// In ManualKmk the id is an account id, because binding and the dialog
						// both use accounts in that mode, so the account name is shown.
						if (selectType == SelectType.ManualKmk)
						{
							if (PredicateKmk != null)
							{
								kmk = m_ConditionData.KmkList.Find(target => { return target.Id == idList[0] && PredicateKmk(target); });
							}
							else
							{
								kmk = m_ConditionData.KmkList.Find(target => { return target.Id == idList[0]; });
							}
							result = string.Format(result, kmk.Name);
						}
						else
						{
							if (this.IsHojoSimpleMode)
							{
								// In common mode the id is matched against HojoUnionId; otherwise
								// it is matched against the sub-account's Id.
								TORMETO.Acc.BusinessEntity.BEHojoSimple hojoSimple = m_ConditionData.HojoSimpleList.Find(target => { return target.Id == idList[0]; });
								if (IsCommonHojoMode)
								{
									hojoSimple = m_ConditionData.CommonHojoSimpleList.Find(target => { return target.HojoUnionId == idList[0]; });
								}
								else
								{
									hojoSimple = m_ConditionData.HojoSimpleList.Find(target => { return target.Id == idList[0]; });
								}
								if (IsShowHojoNameWithoutKmkName)
								{
									result = string.Format(result, hojoSimple.Name);
								}
								else
								{
									if (PredicateKmk != null)
									{
										kmk = m_ConditionData.KmkList.Find(target => target.Id == hojoSimple.KmkId && PredicateKmk(target));
									}
									else
									{
										kmk = m_ConditionData.KmkList.Find(target => target.Id == hojoSimple.KmkId);
									}
									result = string.Format(result, kmk.Name + "　" + hojoSimple.Name);
								}
							}
							else
							{
								TORMETO.Acc.BusinessEntity.BEHojo hojo = m_ConditionData.HojoList.Find(target => { return target.Id == idList[0]; });
								if (IsShowHojoNameWithoutKmkName)
								{
									result = string.Format(result, hojo.Name);
								}
								else
								{
									if (PredicateKmk != null)
									{
										kmk = m_ConditionData.KmkList.Find(target => target.Id == hojo.KmkId && PredicateKmk(target));
									}
									else
									{
										kmk = m_ConditionData.KmkList.Find(target => target.Id == hojo.KmkId);
									}
									result = string.Format(result, kmk.Name + "　" + hojo.Name);
								}
							}
						}
						break;
					case MasterType.Bu:
						// Manual department ids are looked up in BuList (with PredicateBu), group
						// ids in BuGroupList.
						switch (selectType)
						{
							case SelectType.ManualBu:
								BEBu bu = null;
								if (PredicateBu != null)
								{
									bu = m_ConditionData.BuList.Find(target => { return target.Id == idList[0] && PredicateBu(target); });
								}
								else
								{
									bu = m_ConditionData.BuList.Find(target => { return target.Id == idList[0]; });
								}
								result = string.Format(result, bu.Name);
								break;
							case SelectType.BuGroup:
								BEBuGroup buGroup = m_ConditionData.BuGroupList.Find(target => target.Id == idList[0]);
								result = string.Format(result, buGroup.Name);
								break;
						}
						break;
					case MasterType.Transfer:
						// Transfers and currencies have no predicate; the single id is matched on
						// Id alone.
						BEBankTransfer transfer = m_ConditionData.TransferList.Find(target => { return target.Id == idList[0]; });
						result = string.Format(result, transfer.Name);
						break;
					case MasterType.ForeignCurrency:
						TORMETO.Acc.BusinessEntity.BEForeignCurrency foreignCurrency
							= m_ConditionData.ForeignCurrencyList.Find(target => { return target.Id == idList[0]; });
						result = string.Format(result, foreignCurrency.Name);
						break;
					case MasterType.CashFlowItem:
						TORMETO.Acc.BusinessEntity.BECashFlowItem cashFlowItem = null;
						if (this.PredicateCashFlowItem != null)
						{
							// The single item must match the id and, when a predicate is set, pass
							// it.
							cashFlowItem = m_ConditionData.CashFlowItemList.Find(target => { return target.Id == idList[0] && PredicateCashFlowItem(target); });
						}
						else
						{
							cashFlowItem = m_ConditionData.CashFlowItemList.Find(target => { return target.Id == idList[0]; });
						}
						result = string.Format(result, cashFlowItem.Name);
						break;
					case MasterType.FinancingItem:
						TORMETO.Acc.BusinessEntity.BEFinancingItem financingItem = null;
						if (this.PredicateFinancingItem != null)
						{
							financingItem = m_ConditionData.FinancingItemList.Find(target => { return target.Id == idList[0] && PredicateFinancingItem(target); });
						}
						else
						{
							financingItem = m_ConditionData.FinancingItemList.Find(target => { return target.Id == idList[0]; });
						}
						result = string.Format(result, financingItem.Name);
						break;
				}
			}
			else
			{
				// Several ids are shown only as a count, never as names.
				result = string.Format(result, idList.Count.ToString() + "件");
			}

			return result;
		}

		/// <summary>
		/// 各種ラベルのサイズを調整する
		/// </summary>
		private void AdjustControlsSize()
		{
			// Computes one MaxTextLength shared by every shown label, so their widths line up. For
			// each shown master it takes the larger of the label's current value and a base (40 or
			// 30) plus the measured width of its widest format string minus 1. Because the current
			// value is included, shown labels never get a smaller limit. Labels of hidden masters
			// are left unchanged.
			int maxLength = 0;
			int length = 0;
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem)
			{
				// Example: if GetStringWidth returned 14, this gives 40 + 14 - 1 = 53, which
				// equals the designer value.
				length = Math.Max(this.LabelCashFlowItem.MaxTextLength,
					40 + StringTool.GetStringWidth(SelectedMasterText.Item) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem)
			{
				length = Math.Max(this.LabelFinancingItem.MaxTextLength,
					40 + StringTool.GetStringWidth(SelectedMasterText.Item) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk)
			{
				length = Math.Max(this.LabelKmk.MaxTextLength,
					30 + StringTool.GetStringWidth(SelectedMasterText.ReserveKmk) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu)
			{
				length = Math.Max(this.LabelBu.MaxTextLength,
					30 + StringTool.GetStringWidth(SelectedMasterText.BuGroup) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo)
			{
				length = Math.Max(this.LabelHojo.MaxTextLength,
					30 + StringTool.GetStringWidth(SelectedMasterText.ReserveKmk) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.Transfer & CodeSetFlag) == CodeSetFlags.Transfer)
			{
				length = Math.Max(this.LabelTransfer.MaxTextLength,
					40 + StringTool.GetStringWidth(SelectedMasterText.Transfer) - 1);
				maxLength = Math.Max(maxLength, length);
			}
			if ((CodeSetFlags.ForeignCurrency & CodeSetFlag) == CodeSetFlags.ForeignCurrency)
			{
				length = Math.Max(this.LabelForeignCurrency.MaxTextLength,
					40 + StringTool.GetStringWidth(SelectedMasterText.FreignCurrency) - 1);
				maxLength = Math.Max(maxLength, length);
			}

			// Second pass: the common maximum found above is assigned to every shown label.
			if ((CodeSetFlags.CashFlowItem & CodeSetFlag) == CodeSetFlags.CashFlowItem)
			{
				this.LabelCashFlowItem.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.FinancingItem & CodeSetFlag) == CodeSetFlags.FinancingItem)
			{
				this.LabelFinancingItem.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.Kmk & CodeSetFlag) == CodeSetFlags.Kmk)
			{
				LabelKmk.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.Bu & CodeSetFlag) == CodeSetFlags.Bu)
			{
				LabelBu.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.Hojo & CodeSetFlag) == CodeSetFlags.Hojo)
			{
				LabelHojo.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.Transfer & CodeSetFlag) == CodeSetFlags.Transfer)
			{
				LabelTransfer.MaxTextLength = maxLength;
			}
			if ((CodeSetFlags.ForeignCurrency & CodeSetFlag) == CodeSetFlags.ForeignCurrency)
			{
				LabelForeignCurrency.MaxTextLength = maxLength;
			}
		}
		#endregion

		#region コンポーネント デザイナーで生成されたコード

		private System.ComponentModel.IContainer components = null;
		private TORMETO.Controls.TormetoButton ButtonKmk;
		private TORMETO.Controls.TormetoLabeledLine Line;
		private TORMETO.Controls.TormetoLabel LabelKmk;
		private TORMETO.Controls.TormetoButton ButtonHojo;
		private TORMETO.Controls.TormetoLabel LabelHojo;
		private TORMETO.Controls.TormetoButton ButtonBu;
		private TORMETO.Controls.TormetoLabel LabelBu;
		/// <summary>
		/// Starts out holding the designer row panels. After the constructor's UpdateLayout it
		/// holds buttons and labels directly, in the order UpdateLayout chooses.
		/// </summary>
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		private TORMETO.Controls.TormetoButton ButtonTransfer;
		private TORMETO.Controls.TormetoLabel LabelTransfer;
		/// <summary>
		/// The designer puts each button and label pair in one of these row panels. UpdateLayout
		/// moves the shown pairs into FlowLayoutPanel, and these panels are not added back.
		/// </summary>
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelKmk;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelHojo;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBu;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelTransfer;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelForeignCurrency;
		private TORMETO.Controls.TormetoButton ButtonForeignCurrency;
		private TORMETO.Controls.TormetoLabel LabelForeignCurrency;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelCashFlowItem;
		private TORMETO.Controls.TormetoButton ButtonCashFlowItem;
		private TORMETO.Controls.TormetoLabel LabelCashFlowItem;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelFinancingItem;
		private TORMETO.Controls.TormetoButton ButtonFinancingItem;
		private TORMETO.Controls.TormetoLabel LabelFinancingItem;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container only when called from Dispose and the container
			// exists.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonKmk = new TORMETO.Controls.TormetoButton();
			this.Line = new TORMETO.Controls.TormetoLabeledLine();
			this.LabelKmk = new TORMETO.Controls.TormetoLabel();
			this.ButtonHojo = new TORMETO.Controls.TormetoButton();
			this.LabelHojo = new TORMETO.Controls.TormetoLabel();
			this.ButtonBu = new TORMETO.Controls.TormetoButton();
			this.LabelBu = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanelCashFlowItem = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.ButtonCashFlowItem = new TORMETO.Controls.TormetoButton();
			this.LabelCashFlowItem = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanelFinancingItem = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.ButtonFinancingItem = new TORMETO.Controls.TormetoButton();
			this.LabelFinancingItem = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanelKmk = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanelBu = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanelHojo = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanelTransfer = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.ButtonTransfer = new TORMETO.Controls.TormetoButton();
			this.LabelTransfer = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanelForeignCurrency = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.ButtonForeignCurrency = new TORMETO.Controls.TormetoButton();
			this.LabelForeignCurrency = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanel.SuspendLayout();
			this.FlowLayoutPanelCashFlowItem.SuspendLayout();
			this.FlowLayoutPanelFinancingItem.SuspendLayout();
			this.FlowLayoutPanelKmk.SuspendLayout();
			this.FlowLayoutPanelBu.SuspendLayout();
			this.FlowLayoutPanelHojo.SuspendLayout();
			this.FlowLayoutPanelTransfer.SuspendLayout();
			this.FlowLayoutPanelForeignCurrency.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonKmk
			// 
			this.ButtonKmk.Location = new System.Drawing.Point(0, 0);
			this.ButtonKmk.Name = "ButtonKmk";
			this.ButtonKmk.ShrinkCommonHeight = true;
			this.ButtonKmk.Size = new System.Drawing.Size(72, 20);
			this.ButtonKmk.TabIndex = 0;
			this.ButtonKmk.Text = "勘定科目...";
			this.ButtonKmk.UseVisualStyleBackColor = true;
			this.ButtonKmk.Click += new System.EventHandler(this.ButtonKmk_Click);
			// 
			// Line
			// 
			this.Line.Dock = System.Windows.Forms.DockStyle.Top;
			this.Line.ForeColor = System.Drawing.Color.Blue;
			this.Line.Location = new System.Drawing.Point(0, 0);
			this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(405, 20);
			this.Line.TabIndex = 0;
			this.Line.Text = "勘定科目／補助科目／部門／振込先／外貨(&K)";
			this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelKmk
			// 
			this.FlowLayoutPanelKmk.SetFlowBreak(this.LabelKmk, true);
			this.LabelKmk.Location = new System.Drawing.Point(72, 0);
			this.LabelKmk.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelKmk.MaxTextLength = 53;
			this.LabelKmk.Name = "LabelKmk";
			this.LabelKmk.Size = new System.Drawing.Size(318, 20);
			this.LabelKmk.TabIndex = 1;
			this.LabelKmk.TextBoxBorder = true;
			this.LabelKmk.UseMnemonic = false;
			// 
			// ButtonHojo
			// 
			this.ButtonHojo.Location = new System.Drawing.Point(0, 0);
			this.ButtonHojo.Name = "ButtonHojo";
			this.ButtonHojo.ShrinkCommonHeight = true;
			this.ButtonHojo.Size = new System.Drawing.Size(72, 20);
			this.ButtonHojo.TabIndex = 0;
			this.ButtonHojo.Text = "補助科目...";
			this.ButtonHojo.UseVisualStyleBackColor = true;
			this.ButtonHojo.Click += new System.EventHandler(this.ButtonHojo_Click);
			// 
			// LabelHojo
			// 
			this.FlowLayoutPanelHojo.SetFlowBreak(this.LabelHojo, true);
			this.LabelHojo.Location = new System.Drawing.Point(72, 0);
			this.LabelHojo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelHojo.MaxTextLength = 53;
			this.LabelHojo.Name = "LabelHojo";
			this.LabelHojo.Size = new System.Drawing.Size(318, 20);
			this.LabelHojo.TabIndex = 1;
			this.LabelHojo.TextBoxBorder = true;
			this.LabelHojo.UseMnemonic = false;
			// 
			// ButtonBu
			// 
			this.ButtonBu.Location = new System.Drawing.Point(0, 0);
			this.ButtonBu.Name = "ButtonBu";
			this.ButtonBu.ShrinkCommonHeight = true;
			this.ButtonBu.Size = new System.Drawing.Size(72, 20);
			this.ButtonBu.TabIndex = 0;
			this.ButtonBu.Text = "部門...";
			this.ButtonBu.UseVisualStyleBackColor = true;
			this.ButtonBu.Click += new System.EventHandler(this.ButtonBu_Click);
			// 
			// LabelBu
			// 
			this.FlowLayoutPanelBu.SetFlowBreak(this.LabelBu, true);
			this.LabelBu.Location = new System.Drawing.Point(72, 0);
			this.LabelBu.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelBu.MaxTextLength = 53;
			this.LabelBu.Name = "LabelBu";
			this.LabelBu.Size = new System.Drawing.Size(318, 20);
			this.LabelBu.TabIndex = 1;
			this.LabelBu.TextBoxBorder = true;
			this.LabelBu.UseMnemonic = false;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelCashFlowItem);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelFinancingItem);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelKmk);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelBu);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelHojo);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelTransfer);
			this.FlowLayoutPanel.Controls.Add(this.FlowLayoutPanelForeignCurrency);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
			this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(390, 134);
			this.FlowLayoutPanel.TabIndex = 1;
			// 
			// FlowLayoutPanelCashFlowItem
			// 
			this.FlowLayoutPanelCashFlowItem.AutoSize = true;
			this.FlowLayoutPanelCashFlowItem.Controls.Add(this.ButtonCashFlowItem);
			this.FlowLayoutPanelCashFlowItem.Controls.Add(this.LabelCashFlowItem);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelCashFlowItem, true);
			this.FlowLayoutPanelCashFlowItem.Location = new System.Drawing.Point(0, 0);
			this.FlowLayoutPanelCashFlowItem.Name = "FlowLayoutPanelCashFlowItem";
			this.FlowLayoutPanelCashFlowItem.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelCashFlowItem.TabIndex = 0;
			// 
			// ButtonCashFlowItem
			// 
			this.ButtonCashFlowItem.Location = new System.Drawing.Point(0, 0);
			this.ButtonCashFlowItem.Name = "ButtonCashFlowItem";
			this.ButtonCashFlowItem.ShrinkCommonHeight = true;
			this.ButtonCashFlowItem.Size = new System.Drawing.Size(72, 20);
			this.ButtonCashFlowItem.TabIndex = 0;
			this.ButtonCashFlowItem.Text = "計算項目...";
			this.ButtonCashFlowItem.UseVisualStyleBackColor = true;
			this.ButtonCashFlowItem.Click += new System.EventHandler(this.ButtonCashFlowItem_Click);
			// 
			// LabelCashFlowItem
			// 
			this.FlowLayoutPanelCashFlowItem.SetFlowBreak(this.LabelCashFlowItem, true);
			this.LabelCashFlowItem.Location = new System.Drawing.Point(72, 0);
			this.LabelCashFlowItem.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelCashFlowItem.MaxTextLength = 53;
			this.LabelCashFlowItem.Name = "LabelCashFlowItem";
			this.LabelCashFlowItem.Size = new System.Drawing.Size(318, 20);
			this.LabelCashFlowItem.TabIndex = 1;
			this.LabelCashFlowItem.TextBoxBorder = true;
			this.LabelCashFlowItem.UseMnemonic = false;
			// 
			// FlowLayoutPanelFinancingItem
			// 
			this.FlowLayoutPanelFinancingItem.AutoSize = true;
			this.FlowLayoutPanelFinancingItem.Controls.Add(this.ButtonFinancingItem);
			this.FlowLayoutPanelFinancingItem.Controls.Add(this.LabelFinancingItem);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelFinancingItem, true);
			this.FlowLayoutPanelFinancingItem.Location = new System.Drawing.Point(0, 19);
			this.FlowLayoutPanelFinancingItem.Name = "FlowLayoutPanelFinancingItem";
			this.FlowLayoutPanelFinancingItem.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelFinancingItem.TabIndex = 1;
			// 
			// ButtonFinancingItem
			// 
			this.ButtonFinancingItem.Location = new System.Drawing.Point(0, 0);
			this.ButtonFinancingItem.Name = "ButtonFinancingItem";
			this.ButtonFinancingItem.ShrinkCommonHeight = true;
			this.ButtonFinancingItem.Size = new System.Drawing.Size(72, 20);
			this.ButtonFinancingItem.TabIndex = 0;
			this.ButtonFinancingItem.Text = "計算項目...";
			this.ButtonFinancingItem.UseVisualStyleBackColor = true;
			this.ButtonFinancingItem.Click += new System.EventHandler(this.ButtonFinancingItem_Click);
			// 
			// LabelFinancingItem
			// 
			this.FlowLayoutPanelFinancingItem.SetFlowBreak(this.LabelFinancingItem, true);
			this.LabelFinancingItem.Location = new System.Drawing.Point(72, 0);
			this.LabelFinancingItem.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelFinancingItem.MaxTextLength = 53;
			this.LabelFinancingItem.Name = "LabelFinancingItem";
			this.LabelFinancingItem.Size = new System.Drawing.Size(318, 20);
			this.LabelFinancingItem.TabIndex = 1;
			this.LabelFinancingItem.TextBoxBorder = true;
			this.LabelFinancingItem.UseMnemonic = false;
			// 
			// FlowLayoutPanelKmk
			// 
			this.FlowLayoutPanelKmk.AutoSize = true;
			this.FlowLayoutPanelKmk.Controls.Add(this.ButtonKmk);
			this.FlowLayoutPanelKmk.Controls.Add(this.LabelKmk);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelKmk, true);
			this.FlowLayoutPanelKmk.Location = new System.Drawing.Point(0, 38);
			this.FlowLayoutPanelKmk.Name = "FlowLayoutPanelKmk";
			this.FlowLayoutPanelKmk.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelKmk.TabIndex = 2;
			// 
			// FlowLayoutPanelBu
			// 
			this.FlowLayoutPanelBu.AutoSize = true;
			this.FlowLayoutPanelBu.Controls.Add(this.ButtonBu);
			this.FlowLayoutPanelBu.Controls.Add(this.LabelBu);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelBu, true);
			this.FlowLayoutPanelBu.Location = new System.Drawing.Point(0, 57);
			this.FlowLayoutPanelBu.Name = "FlowLayoutPanelBu";
			this.FlowLayoutPanelBu.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelBu.TabIndex = 3;
			// 
			// FlowLayoutPanelHojo
			// 
			this.FlowLayoutPanelHojo.AutoSize = true;
			this.FlowLayoutPanelHojo.Controls.Add(this.ButtonHojo);
			this.FlowLayoutPanelHojo.Controls.Add(this.LabelHojo);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelHojo, true);
			this.FlowLayoutPanelHojo.Location = new System.Drawing.Point(0, 76);
			this.FlowLayoutPanelHojo.Name = "FlowLayoutPanelHojo";
			this.FlowLayoutPanelHojo.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelHojo.TabIndex = 4;
			// 
			// FlowLayoutPanelTransfer
			// 
			this.FlowLayoutPanelTransfer.AutoSize = true;
			this.FlowLayoutPanelTransfer.Controls.Add(this.ButtonTransfer);
			this.FlowLayoutPanelTransfer.Controls.Add(this.LabelTransfer);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelTransfer, true);
			this.FlowLayoutPanelTransfer.Location = new System.Drawing.Point(0, 95);
			this.FlowLayoutPanelTransfer.Name = "FlowLayoutPanelTransfer";
			this.FlowLayoutPanelTransfer.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelTransfer.TabIndex = 5;
			// 
			// ButtonTransfer
			// 
			this.ButtonTransfer.Location = new System.Drawing.Point(0, 0);
			this.ButtonTransfer.Name = "ButtonTransfer";
			this.ButtonTransfer.ShrinkCommonHeight = true;
			this.ButtonTransfer.Size = new System.Drawing.Size(72, 20);
			this.ButtonTransfer.TabIndex = 0;
			this.ButtonTransfer.Text = "振込先...";
			this.ButtonTransfer.UseVisualStyleBackColor = true;
			this.ButtonTransfer.Click += new System.EventHandler(this.ButtonTransfer_Click);
			// 
			// LabelTransfer
			// 
			this.FlowLayoutPanelTransfer.SetFlowBreak(this.LabelTransfer, true);
			this.LabelTransfer.Location = new System.Drawing.Point(72, 0);
			this.LabelTransfer.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelTransfer.MaxTextLength = 53;
			this.LabelTransfer.Name = "LabelTransfer";
			this.LabelTransfer.Size = new System.Drawing.Size(318, 20);
			this.LabelTransfer.TabIndex = 1;
			this.LabelTransfer.TextBoxBorder = true;
			this.LabelTransfer.UseMnemonic = false;
			// 
			// FlowLayoutPanelForeignCurrency
			// 
			this.FlowLayoutPanelForeignCurrency.AutoSize = true;
			this.FlowLayoutPanelForeignCurrency.Controls.Add(this.ButtonForeignCurrency);
			this.FlowLayoutPanelForeignCurrency.Controls.Add(this.LabelForeignCurrency);
			this.FlowLayoutPanel.SetFlowBreak(this.FlowLayoutPanelForeignCurrency, true);
			this.FlowLayoutPanelForeignCurrency.Location = new System.Drawing.Point(0, 114);
			this.FlowLayoutPanelForeignCurrency.Name = "FlowLayoutPanelForeignCurrency";
			this.FlowLayoutPanelForeignCurrency.Size = new System.Drawing.Size(390, 20);
			this.FlowLayoutPanelForeignCurrency.TabIndex = 6;
			// 
			// ButtonForeignCurrency
			// 
			this.ButtonForeignCurrency.Location = new System.Drawing.Point(0, 0);
			this.ButtonForeignCurrency.Name = "ButtonForeignCurrency";
			this.ButtonForeignCurrency.ShrinkCommonHeight = true;
			this.ButtonForeignCurrency.Size = new System.Drawing.Size(72, 20);
			this.ButtonForeignCurrency.TabIndex = 0;
			this.ButtonForeignCurrency.Text = "外貨...";
			this.ButtonForeignCurrency.UseVisualStyleBackColor = true;
			this.ButtonForeignCurrency.Click += new System.EventHandler(this.ButtonForeignCurrency_Click);
			// 
			// LabelForeignCurrency
			// 
			this.FlowLayoutPanelForeignCurrency.SetFlowBreak(this.LabelForeignCurrency, true);
			this.LabelForeignCurrency.Location = new System.Drawing.Point(72, 0);
			this.LabelForeignCurrency.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.LabelForeignCurrency.MaxTextLength = 53;
			this.LabelForeignCurrency.Name = "LabelForeignCurrency";
			this.LabelForeignCurrency.Size = new System.Drawing.Size(318, 20);
			this.LabelForeignCurrency.TabIndex = 1;
			this.LabelForeignCurrency.TextBoxBorder = true;
			// 
			// AccOutputCodeSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FlowLayoutPanel);
			this.Controls.Add(this.Line);
			this.Name = "AccOutputCodeSetting";
			this.Size = new System.Drawing.Size(405, 172);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.FlowLayoutPanelCashFlowItem.ResumeLayout(false);
			this.FlowLayoutPanelFinancingItem.ResumeLayout(false);
			this.FlowLayoutPanelKmk.ResumeLayout(false);
			this.FlowLayoutPanelBu.ResumeLayout(false);
			this.FlowLayoutPanelHojo.ResumeLayout(false);
			this.FlowLayoutPanelTransfer.ResumeLayout(false);
			this.FlowLayoutPanelForeignCurrency.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
