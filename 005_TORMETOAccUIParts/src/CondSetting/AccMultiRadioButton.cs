/*
 * Wraps a radio-button group under a captioned header line and turns it into a condition selector
 * for one entity property. Assigning MultiRadioButtonConditionItemType is what fills the group:
 * InitItems either replaces the list with a fixed set of value and caption pairs, or, for two
 * kinds, keeps the items the screen placed and turns their string tags into enum values. BindData
 * then uses the same kind to find an entity property by name through reflection. Entity to control
 * turns the stored value into a SelectedIndex, and control to entity writes the selected item's
 * Tag back. Selection changes in the inner group are raised again as SelectedIndexChanged,
 * carrying the new index.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
	/// <summary>
	/// 単一選択式ボタングループを表すコントロールです。
	/// </summary>
	[System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
	public partial class AccMultiRadioButton : UserControlBase, IAccDataBinding
	{
		/// <summary>
		/// MultiRadioButtonCondition連携先アイテム
		/// </summary>
		private MultiRadioButtonConditionItemType m_MultiRadioButtonConditionItemType;

		/// <summary>
		/// 初期化
		/// </summary>
		public AccMultiRadioButton()
		{
			// InitializeComponent creates Line and MultiRadioButton, and every forwarding property
			// below dereferences them, so it has to run before anything else here. ProgramName and
			// MessageCaption are then set to empty strings so readers get "" rather than null.
			this.InitializeComponent();
			this.ProgramName = String.Empty;
			this.MessageCaption = String.Empty;
		}

		/// <summary>
		/// コントロールのテキストを取得または設定します
		/// </summary>
		[Category("ACC")]
		[Description("コントロールのテキストを設定します。")]
		[DefaultValue(typeof(string), "")]
		public string ControlText {
			// The text lives on the header Line, not on the radio group, so until something
			// assigns ControlText the caption is whatever InitializeComponent gave Line.
			get { return this.Line.Text; }
			set { this.Line.Text = value; }
		}

		#region IAccProperty メンバ
		/// <summary>
		/// 画面設定情報のキーとして使われるプログラム名を取得または設定します
		/// </summary>
		[Browsable(false)]
		public string ProgramName { get; set; }
		#endregion

		#region IAccDataBinding メンバ
		/// <summary>
		/// 双方向リストバインドで使われるエンティティを取得または設定します
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(object), "null")]
		public object BindingEntity { get; set; }

		/// <summary>
		/// コントロールとエンティティ間でのデータ バインドを行います。
		/// </summary>
		/// <param name="direction">バインドの方向を表す ControlBindDirection を指定します。</param>
		public void BindData(DataBindingDirection direction)
		{
			// Any direction other than the two named ones does nothing. For every kind listed in
			// the binding switches, both helpers call BindingEntity.GetType(), so BindingEntity
			// must be set before BindData is called.
			switch (direction) {
			case DataBindingDirection.ControlToEntity:
				this.DataBindControlToEntity();
				break;
			case DataBindingDirection.EntityToControl:
				this.DataBindEntityToControl();
				break;
			}
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// このコントロールに表示されるエラーで使われるメッセージ キャプションを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public string MessageCaption { get; set; }
		#endregion

		#region RadioButton Item Property
		/// <summary>
		/// RadioButton に含まれている項目のコレクションを表すオブジェクトを取得します。
		/// </summary>
		[Category("ACC")]
		[Description("RadioButton に含まれている項目のコレクションを表すオブジェクトを取得します。")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[RefreshProperties(RefreshProperties.All)]
		public TormetoMultiRadioButton.ItemCollection ItemList {
			// This returns the inner group's own collection, so edits through it change the shown
			// items directly. For the two tag-converting kinds, the items must already be in this
			// list when MultiRadioButtonConditionItemType is assigned, because ConvertItemTags
			// only touches the items present at that moment.
			get { return this.MultiRadioButton.ItemList; }
		}

		/// <summary>
		/// RadioButton を配置する列数を取得または設定します。（=0：表示幅で自動計算）
		/// </summary>
		[Category("ACC")]
		[Description("RadioButton を配置する列数を取得または設定します。（=0：表示幅で自動計算）")]
		[DefaultValue(typeof(int), "0")]
		public int FixColumnCount {
			// This and the two layout properties that follow keep no state in this control: each
			// get and set goes straight to the inner group. The DefaultValue attributes only tell
			// the designer which values it need not serialize; they assign nothing.
			get { return this.MultiRadioButton.FixColumnCount; }
			set { this.MultiRadioButton.FixColumnCount = value; }
		}

		/// <summary>
		/// このコントロールのサイズを自動的に調整するかどうかを取得または設定します。
		/// </summary>
		[Category("ACC")]
		[Description("このコントロールのサイズを自動的に調整するかどうかを取得または設定します。")]
		[DefaultValue(typeof(bool), "true")]
		public bool AutoTextSize {
			get { return this.MultiRadioButton.AutoTextSize; }
			set { this.MultiRadioButton.AutoTextSize = value; }
		}

		/// <summary>
		/// RadioButton を配置する行数を取得または設定します。（=0：表示高さで自動計算）
		/// </summary>
		[Category("ACC")]
		[Description("RadioButton を配置する行数を取得または設定します。（=0：表示高さで自動計算）")]
		[DefaultValue(typeof(int), "0")]
		public int FixRowCount {
			get { return this.MultiRadioButton.FixRowCount; }
			set { this.MultiRadioButton.FixRowCount = value; }
		}

		/// <summary>
		/// 現在選択されている RadioButton 項目を指定しているインデックスを取得または設定します。（未選択：-1）
		/// </summary>
		[Category("その他")]
		[Description("現在選択されている RadioButton 項目を指定しているインデックスを取得または設定します。（未選択：-1）")]
		[DefaultValue(typeof(int), "-1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int SelectedIndex {
			// The index is an item's position in ItemList, which is the same numbering that
			// DataBindEntityToControl writes and that SelectedIndexChanged reports.
			get { return this.MultiRadioButton.SelectedIndex; }
			set { this.MultiRadioButton.SelectedIndex = value; }
		}
		[Category("その他")]
		[Description("現在選択されている RadioButton 項目に対応する Item を取得または設定します。")]
		public TormetoMultiRadioButton.Item SelectedItem {
			// Forwards to the inner group. When the binding writes back to the entity, it uses
			// this item's Tag.
			get { return this.MultiRadioButton.SelectedItem; }
			set { this.MultiRadioButton.SelectedItem = value; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedValue {
			// Hidden from the property grid and never serialized by the designer, so it can only
			// be set from code at run time.
			get { return this.MultiRadioButton.SelectedValue; }
			set { this.MultiRadioButton.SelectedValue = value; }
		}
		#endregion

		#region MultiRadioButtonConditionItemType Property
		/// <summary>
		/// 条件指示、印刷指示、伝票検索における項目
		/// </summary>
		[Category("ACC")]
		[Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
		[DefaultValue(typeof(MultiRadioButtonConditionItemType), "ReconcileType")]
		public MultiRadioButtonConditionItemType MultiRadioButtonConditionItemType {
			// The field has no initializer, and this setter is the only caller of InitItems, so
			// the group gets its items only once this property is actually assigned.
			get { return this.m_MultiRadioButtonConditionItemType; }
			set {
				// The field is stored first because InitItems switches on the property getter,
				// which reads this field. Assigning the same kind again still rebuilds a fixed
				// list from scratch.
				this.m_MultiRadioButtonConditionItemType = value;
				this.InitItems();
			}
		}
		#endregion

		#region メソッド

		#region Onload
		/// <summary>
		/// Onload
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// Only the base behaviour runs here; item setup happens in the kind setter and value
			// loading happens in BindData.
			base.OnLoad(e);
		}
		#endregion

		#region InitItems
		/// <summary>
		/// 初期化（Item）
		/// </summary>
		private void InitItems()
		{
			// Each fixed case clears the list and then adds items in a set order, so an item's
			// position is the index that binding selects. For example, ReconcileType gives Account
			// at 0, SubAccount at 1, Department at 2 and DepSubAccount at 3. The first argument of
			// each Item is its value and the second is the caption that is shown.
			switch (this.MultiRadioButtonConditionItemType) {
			case MultiRadioButtonConditionItemType.CalcType:				//集計区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CalcType.Occur, "発生"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CalcType.Total, "累計"));
				break;
			case MultiRadioButtonConditionItemType.CalcUnitType:			//区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CalcUnitType.Daily, "日別"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CalcUnitType.Monthly, "月別"));
				break;
			case MultiRadioButtonConditionItemType.CheckItemType:			//番号チェック区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CheckItemType.Number, "使用番号と欠番"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CheckItemType.Repetition, "重複番号"));
				break;
			case MultiRadioButtonConditionItemType.DispType:				//表示モード
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(DispType.Standard, "標準形式"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(DispType.Tree, "ツリー形式"));
				break;
			case MultiRadioButtonConditionItemType.KoyomiModeSetting:		//暦表示設定
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(KoyomiMode.Seireki, "西暦"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(KoyomiMode.Wareki, "和暦"));
				break;
			case MultiRadioButtonConditionItemType.OutputCFCalcType:		//計算方法（間接法 or 直接法）
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CFCalcType.InDirect, "間接法"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CFCalcType.Direct, "直接法"));
				break;
			// OutputRatioType1 and OutputRaitoType2 both put CompositRatio first and differ only
			// in the second item (GrowthRatio or LastYearRatio). Both bind to the same entity
			// property, OutputRatioType.
			case MultiRadioButtonConditionItemType.OutputRatioType1:		//増減比率
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputRatioType.CompositRatio, "構成比"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputRatioType.GrowthRatio, "増減比"));
				break;
			case MultiRadioButtonConditionItemType.OutputRaitoType2:		//前年比
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputRatioType.CompositRatio, "構成比"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputRatioType.LastYearRatio, "前年比"));
				break;
			case MultiRadioButtonConditionItemType.ReconcileType:			//照合区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReconcileType.Account, "科目"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReconcileType.SubAccount, "補助科目"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReconcileType.Department, "部門"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReconcileType.DepSubAccount, "部門別補助科目"));
				break;
			case MultiRadioButtonConditionItemType.CompositRatioType:		//構成比率
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CompositRatioType.VerticalAxis, "縦軸"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CompositRatioType.HorizontalAxis, "横軸"));
				break;
			// AnalysisRatio1 and AnalysisRatio2 each offer two members of the same
			// ChangePLItemType enum. Entity to control maps these members explicitly to 0 and 1,
			// so their numeric values do not decide the positions.
			case MultiRadioButtonConditionItemType.AnalysisRatio1:			//１段目
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ChangePLItemType.Marginal_Profit_Ratio, "限界利益率"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ChangePLItemType.Variable_Ratio, "変動比率"));
				break;
			case MultiRadioButtonConditionItemType.AnalysisRatio2:			//２段目
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ChangePLItemType.Break_Even_Ratio, "損益分岐点比率"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ChangePLItemType.Safty_Rate, "安全余裕率"));
				break;
			case MultiRadioButtonConditionItemType.ComparisonType:			//比較項目
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ComparisonType.TargetIndex, "目標指数"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ComparisonType.LastYearIndex, "前年指数"));
				break;
			// The values here are flag members. Entity to control checks the stored value bit by
			// bit rather than by its number.
			case MultiRadioButtonConditionItemType.SortOrderType:			//表示順序
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(SortOrderTypeFlags.Asc, "古い伝票日付から表示"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(SortOrderTypeFlags.Desc, "新しい伝票日付から表示"));
				break;
			case MultiRadioButtonConditionItemType.OutputSheet:				//印刷形式
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputSheetTypeFlags.CheckList, "仕訳チェックリスト"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputSheetTypeFlags.ListStyle, "一覧形式"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputSheetTypeFlags.Slip, "伝票発行"));
				break;
			case MultiRadioButtonConditionItemType.JournalClassType:		//仕訳区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseJournalClassType.ReverseSourceData, "作成元と同じ仕訳区分で作成する"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseJournalClassType.Manual, "仕訳区分を指定する"));
				break;
			case MultiRadioButtonConditionItemType.DateType:				//伝票日付
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseDateType.ReverseSourceData, "作成元と同じ伝票日付で作成する"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseDateType.Manual, "伝票日付を指定する"));
				break;
			case MultiRadioButtonConditionItemType.CheckJournal:			//対象仕訳
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CheckJournalType.ChangeTaxOrgMoney, "自動計算税額が変更された伝票"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(CheckJournalType.InputTaxKmk, "消費税科目が入力された伝票"));
				break;
			case MultiRadioButtonConditionItemType.NumberType:				//伝票番号
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseNumberType.Auto, "自動付番される伝票番号で作成する"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(ReverseNumberType.Manual, "先頭の伝票番号を指定する"));
				break;
			case MultiRadioButtonConditionItemType.BuCalcType:				//部門計算区分
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(BuCalcType.Bu, "部門"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(BuCalcType.BuGroup, "部門グループ"));
				break;
			case MultiRadioButtonConditionItemType.OutputMoneyType:			//金額
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputMoneyType.Gaika, "外貨の金額"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(OutputMoneyType.Yenkansan, "円換算額"));
				break;
			// The values come from the OrderByType enum nested in BEInputSlipCondition. Entity to
			// control selects 1 for Date and 0 for any other stored value.
			case MultiRadioButtonConditionItemType.InputSlipOrder:			//並び順
				this.MultiRadioButton.ItemList.Clear();
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(BEInputSlipCondition.OrderByType.Id, "登録順"));
				this.MultiRadioButton.ItemList.Add(new TormetoMultiRadioButton.Item(BEInputSlipCondition.OrderByType.Date, "伝票日付順"));
				break;
			// These two kinds leave the items as the screen placed them and only convert each
			// item's string Tag into a value of the named enum type.
			case MultiRadioButtonConditionItemType.AggregateSlipType:		//仕訳集約区分（項目は画面が置き、値は区分の名前）
				this.ConvertItemTags(typeof(AggregateSlipType));
				break;
			case MultiRadioButtonConditionItemType.CreateSlipDateType:		//伝票日付の設定区分（項目は画面が置き、値は区分の名前）
				this.ConvertItemTags(typeof(CreateSlipDateType));
				break;
			// Any other kind leaves the current items untouched.
			default:
				break;
			}
		}
		#endregion

		/// <summary>画面が置いた項目の値（区分の名前の文字列）を区分の値にします。</summary>
		private void ConvertItemTags(Type enumType)
		{
			// Only non-empty string tags are converted, so a tag that is already an enum value is
			// skipped. Running this again after the kind is re-assigned therefore changes nothing.
			// This Enum.Parse overload is case-sensitive and throws ArgumentException for a name
			// the enum does not define. A numeric string such as "1" parses to that number.
			foreach (TormetoMultiRadioButton.Item item in this.MultiRadioButton.ItemList)
			{
				var name = item.Tag as string;
				if (!string.IsNullOrEmpty(name))
				{
					item.Tag = Enum.Parse(enumType, name);
				}
			}
		}

		#region データバインド
		/// <summary>
		/// エンティティにデータをロードします
		/// </summary>
		private void DataBindEntityToControl()
		{
			PropertyInfo pi = null;

			// Each kind maps to an entity property name that is fixed in code. Some names differ
			// from the kind: OutputCFCalcType reads "CFCalcType", OutputSheet reads
			// "OutputSheetType", CheckJournal reads "CheckJournalType", and both ratio kinds read
			// "OutputRatioType". This table must match the one in DataBindControlToEntity.
			switch (this.MultiRadioButtonConditionItemType) {
			case MultiRadioButtonConditionItemType.CalcType:				//集計区分
				pi = this.BindingEntity.GetType().GetProperty("CalcType");
				break;
			case MultiRadioButtonConditionItemType.CalcUnitType:			//区分
				pi = this.BindingEntity.GetType().GetProperty("CalcUnitType");
				break;
			case MultiRadioButtonConditionItemType.CheckItemType:			//番号チェック区分
				pi = this.BindingEntity.GetType().GetProperty("CheckItemType");
				break;
			case MultiRadioButtonConditionItemType.DispType:				//表示モード
				pi = this.BindingEntity.GetType().GetProperty("DispType");
				break;
			case MultiRadioButtonConditionItemType.KoyomiModeSetting:		//暦表示設定
				pi = this.BindingEntity.GetType().GetProperty("KoyomiModeSetting");
				break;
			case MultiRadioButtonConditionItemType.OutputCFCalcType:		//計算方法（間接法 or 直接法）
				pi = this.BindingEntity.GetType().GetProperty("CFCalcType");
				break;
			case MultiRadioButtonConditionItemType.OutputRatioType1:		//構成比
				pi = this.BindingEntity.GetType().GetProperty("OutputRatioType");
				break;
			case MultiRadioButtonConditionItemType.OutputRaitoType2:		//前年比
				pi = this.BindingEntity.GetType().GetProperty("OutputRatioType");
				break;
			case MultiRadioButtonConditionItemType.ReconcileType:			//照合区分
				pi = this.BindingEntity.GetType().GetProperty("ReconcileType");
				break;
			case MultiRadioButtonConditionItemType.CompositRatioType:		//構成比率
				pi = this.BindingEntity.GetType().GetProperty("CompositRatioType");
				break;
			case MultiRadioButtonConditionItemType.AnalysisRatio1:			//１段目
				pi = this.BindingEntity.GetType().GetProperty("AnalysisRatio1");
				break;
			case MultiRadioButtonConditionItemType.AnalysisRatio2:			//２段目
				pi = this.BindingEntity.GetType().GetProperty("AnalysisRatio2");
				break;
			case MultiRadioButtonConditionItemType.ComparisonType:			//比較項目
				pi = this.BindingEntity.GetType().GetProperty("ComparisonType");
				break;
			case MultiRadioButtonConditionItemType.SortOrderType:			//表示順序
				pi = this.BindingEntity.GetType().GetProperty("SortOrderType");
				break;
			case MultiRadioButtonConditionItemType.OutputSheet:				//印刷形式
				pi = this.BindingEntity.GetType().GetProperty("OutputSheetType");
				break;
			case MultiRadioButtonConditionItemType.JournalClassType:		//仕訳区分
				pi = this.BindingEntity.GetType().GetProperty("JournalClassType");
				break;
			case MultiRadioButtonConditionItemType.DateType:				//伝票日付
				pi = this.BindingEntity.GetType().GetProperty("DateType");
				break;
			case MultiRadioButtonConditionItemType.CheckJournal:			//対象仕訳
				pi = this.BindingEntity.GetType().GetProperty("CheckJournalType");
				break;
			case MultiRadioButtonConditionItemType.NumberType:				//伝票番号
				pi = this.BindingEntity.GetType().GetProperty("NumberType");
				break;
			case MultiRadioButtonConditionItemType.BuCalcType:				//部門計算区分
				pi = this.BindingEntity.GetType().GetProperty("BuCalcType");
				break;
			case MultiRadioButtonConditionItemType.OutputMoneyType:			//金額
				pi = this.BindingEntity.GetType().GetProperty("OutputMoneyType");
				break;
			case MultiRadioButtonConditionItemType.InputSlipOrder:			//並び順
				pi = this.BindingEntity.GetType().GetProperty("InputSlipOrder");
				break;
			case MultiRadioButtonConditionItemType.AggregateSlipType:		//仕訳集約区分
				pi = this.BindingEntity.GetType().GetProperty("AggregateSlipType");
				break;
			case MultiRadioButtonConditionItemType.CreateSlipDateType:		//伝票日付の設定区分
				pi = this.BindingEntity.GetType().GetProperty("CreateSlipDateType");
				break;
			default:
				break;
			}
			// If the kind is not listed, or the entity has no public property with that name, the
			// method returns quietly and the current selection stays as it is.
			if (pi == null) { return; }

			object val = pi.GetValue(this.BindingEntity, null);
			// A null property value also leaves the selection unchanged instead of clearing it.
			if (val == null) { return; }

			// 構成比率 OR 増減比率の場合
			if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.OutputRatioType1
			|| this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.OutputRaitoType2) {

				// 前年比
				if ((int)val == (int)OutputRatioType.LastYearRatio) {
					// A stored LastYearRatio is shown at the index numbered by GrowthRatio's
					// integer value, which is the second slot in both ratio lists. Any other
					// stored ratio uses its own integer value as the index.
					this.MultiRadioButton.SelectedIndex = (int)OutputRatioType.GrowthRatio;

				} else {
					this.MultiRadioButton.SelectedIndex = (int)val;
				}

			} else if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.AnalysisRatio1) {
				//１段目

				ChangePLItemType work = (ChangePLItemType)val;
				// Only the two members offered in the first tier are mapped. Any other
				// ChangePLItemType member leaves the selection unchanged.
				switch (work) {
				case ChangePLItemType.Marginal_Profit_Ratio:
					this.MultiRadioButton.SelectedIndex = 0;
					break;
				case ChangePLItemType.Variable_Ratio:
					this.MultiRadioButton.SelectedIndex = 1;
					break;
				default:
					break;
				}
			} else if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.AnalysisRatio2) {
				//2段目

				ChangePLItemType work = (ChangePLItemType)val;
				// Same pattern for the second tier: Break_Even_Ratio goes to 0 and Safty_Rate goes
				// to 1, and any other member leaves the selection as it was.
				switch (work) {
				case ChangePLItemType.Break_Even_Ratio:
					this.MultiRadioButton.SelectedIndex = 0;
					break;
				case ChangePLItemType.Safty_Rate:
					this.MultiRadioButton.SelectedIndex = 1;
					break;
				default:
					break;
				}
				
			} else if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.SortOrderType) {
				//表示順序

				if (((SortOrderTypeFlags)val & SortOrderTypeFlags.Asc) == SortOrderTypeFlags.Asc) {
					// Asc is tested first, so a value with both the Asc and Desc bits set selects
					// index 0. A value with neither bit set leaves the selection unchanged.
					this.MultiRadioButton.SelectedIndex = 0;
				} else if (((SortOrderTypeFlags)val & SortOrderTypeFlags.Desc) == SortOrderTypeFlags.Desc) {
					this.MultiRadioButton.SelectedIndex = 1;
				}

			} else if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.InputSlipOrder) {
				//並び順（登録順、伝票日付順）
				this.MultiRadioButton.SelectedIndex = ((BEInputSlipCondition.OrderByType)val == BEInputSlipCondition.OrderByType.Date) ? 1 : 0;

			} else if (this.MultiRadioButtonConditionItemType == MultiRadioButtonConditionItemType.OutputSheet) {
				//印刷形式

				if (((OutputSheetTypeFlags)val) == OutputSheetTypeFlags.CheckList) {
					// Unlike SortOrderType, these are exact equality tests, so a value that
					// combines several OutputSheetTypeFlags bits matches none of them and leaves
					// the selection unchanged.
					this.MultiRadioButton.SelectedIndex = 0;
				} else if (((OutputSheetTypeFlags)val) == OutputSheetTypeFlags.ListStyle) {
					this.MultiRadioButton.SelectedIndex = 1;
				} else if (((OutputSheetTypeFlags)val) == OutputSheetTypeFlags.Slip) {
					this.MultiRadioButton.SelectedIndex = 2;
				}
			} else {
				// Every other kind, including the two tag-converting ones, uses the enum's integer
				// value directly as the index. For example, a stored ReconcileType.Department
				// lands on the "部門" item only if its integer value is 2. For this to work, items
				// placed by the screen must be in the order of their enum values.
				this.MultiRadioButton.SelectedIndex = (int)val;
			}
		}

		/// <summary>
		/// データをコントロールからエンティティにロードします
		/// </summary>
		private void DataBindControlToEntity()
		{
			PropertyInfo pi = null;

			// This is the same name table as in DataBindEntityToControl, and the two must be
			// changed together. A kind handled by only one of them would load but not save, or
			// save but not load.
			switch (this.MultiRadioButtonConditionItemType) {
			case MultiRadioButtonConditionItemType.CalcType:				//集計区分
				pi = this.BindingEntity.GetType().GetProperty("CalcType");
				break;
			case MultiRadioButtonConditionItemType.CalcUnitType:			//区分
				pi = this.BindingEntity.GetType().GetProperty("CalcUnitType");
				break;
			case MultiRadioButtonConditionItemType.CheckItemType:			//番号チェック区分
				pi = this.BindingEntity.GetType().GetProperty("CheckItemType");
				break;
			case MultiRadioButtonConditionItemType.DispType:				//表示モード
				pi = this.BindingEntity.GetType().GetProperty("DispType");
				break;
			case MultiRadioButtonConditionItemType.KoyomiModeSetting:		//暦表示設定
				pi = this.BindingEntity.GetType().GetProperty("KoyomiModeSetting");
				break;
			case MultiRadioButtonConditionItemType.OutputCFCalcType:		//計算方法（間接法 or 直接法）
				pi = this.BindingEntity.GetType().GetProperty("CFCalcType");
				break;
			case MultiRadioButtonConditionItemType.OutputRatioType1:		//構成比
				pi = this.BindingEntity.GetType().GetProperty("OutputRatioType");
				break;
			case MultiRadioButtonConditionItemType.OutputRaitoType2:		//前年比
				pi = this.BindingEntity.GetType().GetProperty("OutputRatioType");
				break;
			case MultiRadioButtonConditionItemType.ReconcileType:			//照合区分
				pi = this.BindingEntity.GetType().GetProperty("ReconcileType");
				break;
			case MultiRadioButtonConditionItemType.CompositRatioType:		//構成比率
				pi = this.BindingEntity.GetType().GetProperty("CompositRatioType");
				break;
			case MultiRadioButtonConditionItemType.AnalysisRatio1:			//１段目
				pi = this.BindingEntity.GetType().GetProperty("AnalysisRatio1");
				break;
			case MultiRadioButtonConditionItemType.AnalysisRatio2:			//２段目
				pi = this.BindingEntity.GetType().GetProperty("AnalysisRatio2");
				break;
			case MultiRadioButtonConditionItemType.ComparisonType:			//比較項目
				pi = this.BindingEntity.GetType().GetProperty("ComparisonType");
				break;
			case MultiRadioButtonConditionItemType.SortOrderType:			//表示順序
				pi = this.BindingEntity.GetType().GetProperty("SortOrderType");
				break;
			case MultiRadioButtonConditionItemType.OutputSheet:				//印刷形式
				pi = this.BindingEntity.GetType().GetProperty("OutputSheetType");
				break;
			case MultiRadioButtonConditionItemType.JournalClassType:		//仕訳区分
				pi = this.BindingEntity.GetType().GetProperty("JournalClassType");
				break;
			case MultiRadioButtonConditionItemType.DateType:				//伝票日付
				pi = this.BindingEntity.GetType().GetProperty("DateType");
				break;
			case MultiRadioButtonConditionItemType.CheckJournal:			//対象仕訳
				pi = this.BindingEntity.GetType().GetProperty("CheckJournalType");
				break;
			case MultiRadioButtonConditionItemType.NumberType:				//伝票番号
				pi = this.BindingEntity.GetType().GetProperty("NumberType");
				break;
			case MultiRadioButtonConditionItemType.BuCalcType:				//部門計算区分
				pi = this.BindingEntity.GetType().GetProperty("BuCalcType");
				break;
			case MultiRadioButtonConditionItemType.OutputMoneyType:			//金額
				pi = this.BindingEntity.GetType().GetProperty("OutputMoneyType");
				break;
			case MultiRadioButtonConditionItemType.InputSlipOrder:			//並び順
				pi = this.BindingEntity.GetType().GetProperty("InputSlipOrder");
				break;
			case MultiRadioButtonConditionItemType.AggregateSlipType:		//仕訳集約区分
				pi = this.BindingEntity.GetType().GetProperty("AggregateSlipType");
				break;
			case MultiRadioButtonConditionItemType.CreateSlipDateType:		//伝票日付の設定区分
				pi = this.BindingEntity.GetType().GetProperty("CreateSlipDateType");
				break;
			default:
				break;
			}
			// As when loading, a missing property or an unlisted kind means nothing is written.
			if (pi == null) { return; }

			// This writes the selected item's Tag unchanged, with no reverse mapping like the one
			// in DataBindEntityToControl. With no item selected the entity is left untouched, and
			// the entity property's type must accept the Tag, or SetValue throws.
			if (this.MultiRadioButton.SelectedItem == null) { return; }
			pi.SetValue(this.BindingEntity, this.MultiRadioButton.SelectedItem.Tag, null);
		}
		#endregion

		#region SetEnabled
		/// <summary>
		/// インデックス指定されたコントロールの選択の可否を設定します。
		/// </summary>
		/// <param name="index">選択の可否を切り替えるオブジェクトを表すインデックスを指定します。</param>
		/// <param name="value">選択のする場合はtrue,選択しない場合はfalse。</param>
		public void SetEnabled(int index, bool value)
		{
			// The index is the item's position in ItemList. The inner group decides how a disabled
			// item behaves.
			this.MultiRadioButton.SetEnabled(index, value);
		}
		#endregion

		#endregion

		#region イベント
		/// <summary>
		/// 選択されたアイテムのインデックスが変更されたときに発生します。
		/// </summary>
		[Category("ACC")]
		[Description("選択されたアイテムのインデックスが変更されたときに発生します。 ")]
		public event EventHandler<AccMultiRadioButtonSelectedIndexChangedEventArgs> SelectedIndexChanged;
		/// <summary>
		/// SelectedIndexChangedイベントハンドラ処理
		/// </summary>
		/// <param name="sender">MultiRadioButton</param>
		/// <param name="e">EventArgs</param>
		private void MultiRadioButton_SelectedValueChanged(object sender, EventArgs e)
		{
			// The inner group's SelectedValueChanged is wired to this handler in
			// InitializeComponent. The event is raised only when there are subscribers, and it
			// carries the inner group's SelectedIndex as it is at that moment, not the selected
			// value or Tag.
			if (this.SelectedIndexChanged != null) {
				AccMultiRadioButtonSelectedIndexChangedEventArgs args = new AccMultiRadioButtonSelectedIndexChangedEventArgs();
				args.SelectedIndex = this.MultiRadioButton.SelectedIndex;
				this.SelectedIndexChanged(this, args);
			}
		}
		#endregion
	}
}
