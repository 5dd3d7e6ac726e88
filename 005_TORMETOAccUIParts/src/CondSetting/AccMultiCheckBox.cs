/*
 * Combines a labeled line and a multi-checkbox into one condition-setting control, and moves
 * flag-enum values between its checkboxes and a bound entity. The MultiCheckBoxConditionItemType
 * setter calls InitItems, which empties the child's item list and refills it with items whose Tag
 * is a flags value and whose text is the caption. BindData goes one of two ways.
 * DataBindEntityToControl reads the entity's property, by reflection or through ConditionBindTool,
 * and checks the items whose bits are set. DataBindControlToEntity ORs the Tags of the checked
 * items back into that property. FindItemIndex links Tags to positions for both paths, and
 * CheckItem rejects an empty selection. m_BuEnabled, refreshed during entity-to-control binding,
 * controls the Department item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Reflection;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
	/// <summary>
	/// 会計専用単一ラベル付きチェックボックスコンポーネント
	/// </summary>
	[global::System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
	public partial class AccMultiCheckBox : UserControlBase, IAccDataBinding
	{

		/// <summary>
		/// MultiCheckBoxConditionItemTypeインスタンスを保持する
		/// </summary>
		private MultiCheckBoxConditionItemType m_MultiCheckBoxConditionItemType;

		/// <summary>
		/// 使用するプロジェクション操作オブジェクトを指定する
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(object), "null")]
		public object BindingEntity { get; set; }

		/// <summary>
		/// BindingEntityの示す値を、コントロールの各項目に設定する。または
		/// 逆にコントロールの各項目の値を、BindingEntityに示す値にセットする。
		/// </summary>
		/// <param name="direction">設定方向</param>
		public void BindData(DataBindingDirection direction)
		{
			// Only ControlToEntity and EntityToControl do any work; any other DataBindingDirection
			// value leaves both the control and the entity unchanged.
			switch (direction)
			{
				case DataBindingDirection.ControlToEntity:
					DataBindControlToEntity();
					break;

				case DataBindingDirection.EntityToControl:
					DataBindEntityToControl();
					break;
			}
		}

        /// <summary>
        /// メッセージボックス・キャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        #region 変数

        /// <summary>管理レベル=OFF なら false</summary>
        private bool m_BuEnabled = true;

        #endregion


        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        public AccMultiCheckBox()
        {
            // InitializeComponent must run first, because InitItems and every wrapper property
            // reach into the MultiCheckBox child that it creates.
            InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
            // A null function makes CheckItem use its built-in empty-selection check instead of a
            // caller-supplied one.
            this.SelfCheckItemFunc = null;

            //チラつき対策
            DoubleBuffered = true;

            // At this point the item-type field still holds its default, the first enum member
            // ManageClass, so this call only empties the list; ManageClass items are added later
            // by entity-to-control binding.
            InitItems();
        }

        /// <summary>
        ///コントロールのテキストを設定する
        /// </summary>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string),"")]
        public string ControlText
        {
            get
            {
                // The caption is stored only in the Line child's Text, so ControlText and the
                // line's text are a single value.
                return this.Line.Text;
            }
            set
            {
                this.Line.Text = value;
            }
        }
        /// <summary>
        /// 起動プログラム名を指定する
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

		/// <summary>
		/// アイテムコレクションを取得する
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("ACC")]
		[Description("CheckBox に含まれている項目のコレクションを表すオブジェクトを取得します。")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		public TormetoMultiCheckBox.ItemCollection ItemList
		{
			// Returns the child's own collection, so items added through this property are the
			// same ones InitItems clears and FindItemIndex searches.
			get { return this.MultiCheckBox.ItemList; }
		}
		/// <summary>
		/// CheckBox を配置する列数
		/// </summary>
		[Category("ACC")]
		[DefaultValue(typeof(int), "0")]
		[Description("CheckBox を配置する列数を取得または設定します。（=0：表示幅で自動計算）")]
		public int FixColumnCount
		{
			get{return this.MultiCheckBox.FixColumnCount;}
			// Passed straight to the child; 0 leaves the column count to the child's own layout.
			set{this.MultiCheckBox.FixColumnCount = value;}
		}

		/// <summary>
		/// CheckBox を配置する行数
		/// </summary>
		[DefaultValue(typeof(int), "0")]
		[Description("CheckBox を配置する行数を取得または設定します。（=0：表示高さで自動計算）")]
		[Category("ACC")]
		public int FixRowCount
		{
			get{return this.MultiCheckBox.FixRowCount;}
			// Passed straight to the child; 0 leaves the row count to the child's own layout.
			set{this.MultiCheckBox.FixRowCount = value;}
		}

		/// <summary>
		/// コントロール設定
		/// </summary>
		[Category("ACC")]
		[Description("このコントロールのサイズを自動的に調整するかどうかを取得または設定します。")]
		[DefaultValue(typeof(bool), "true")]
		public bool AutoTextSize
		{
			get{return this.MultiCheckBox.AutoTextSize;}
			set{this.MultiCheckBox.AutoTextSize = value;}
		}
		
		/// <summary>現在選択されている CheckBox 項目の Item の値を取得または設定します。</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object[] SelectedValues
		{
			// All selection properties delegate to the child, so they always show the same checked
			// state that DataBindControlToEntity reads through SelectedItems.
			get{return this.MultiCheckBox.SelectedValues;}
			set{this.MultiCheckBox.SelectedValues = value;}
		}

		/// <summary>現在選択されている CheckBox 項目を指定しているインデックスの配列を取得または設定します。</summary>
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[Category("その他")]
		[Description("現在選択されている CheckBox 項目を指定しているインデックスの配列を取得または設定します。")]
		public int[] SelectedIndices
		{
			// CheckItem reads this array's Length to decide whether anything is checked.
			get{return this.MultiCheckBox.SelectedIndices;}
			set{this.MultiCheckBox.SelectedIndices = value;}
		}
		
		/// <summary>現在選択されている CheckBox 項目に対応する Item の配列を取得または設定します。</summary>
		[Category("その他")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[Description("現在選択されている CheckBox 項目に対応する Item の配列を取得または設定します。")]
		public TormetoMultiCheckBox.Item[] SelectedItems
		{
			get{return this.MultiCheckBox.SelectedItems;}
			// DataBindControlToEntity loops over this array and casts each item's Tag to the flags
			// type of the current item type.
			set{this.MultiCheckBox.SelectedItems = value;}
		}


		#region 条件設定対応用

		/// <summary>
		///  条件指示、印刷指示、伝票検索における各項目を設定する
		/// </summary>
		[Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
		[Category("ACC")]
		[DefaultValue(typeof(MultiCheckBoxConditionItemType), "ManageClass")]
		public MultiCheckBoxConditionItemType MultiCheckBoxConditionItemType
		{
			get { return this.m_MultiCheckBoxConditionItemType; }
			set
			{
				// The field is stored before InitItems runs, because InitItems switches on the
				// property getter, which reads this field.
				this.m_MultiCheckBoxConditionItemType = value;
				// Changing the type throws away all current items and their checks; the list is
				// rebuilt rather than merged.
				this.InitItems();
			}
		}



		#endregion



		#region［プロパティ］

		/// <summary>
		/// 自分のコントロールのチェックが必要かを設定する
		/// </summary>
		[Browsable(false)]
		public Func<bool> SelfCheckItemFunc
		{
			// Read only by CheckItem. When it is set, its result replaces the built-in check, but
			// only while the item list is non-empty.
			get;
			set;
		}

		#endregion


		#region［メソッド］

		#region 指定出来る TORMETO 共通メソッド

		/// <summary>
		/// 指定された項目の活性状態を設定する
		/// </summary>
		/// <param name="index">設定有効状態を変更する項目の値</param>
		/// <param name="value">true の場合は設定項目が有効 false の場合は設定項目が無効</param>
		public void SetEnabled(int index, bool value)
		{
			// index is a position in ItemList, not a flag value; FindItemIndex converts a flag
			// into that position.
			this.MultiCheckBox.SetEnabled(index, value);
		}

		/// <summary>
		/// 指定された項目の表示状態を設定します。
		/// </summary>
		/// <param name="index">設定可視状態を変更する項目の値</param>
		/// <param name="value">true の場合は設定項目が可視項目 false の場合は設定項目が不可視項目</param>
		public void SetVisible(int index, bool value)
		{
			// DataBindEntityToControl calls the child's SetVisible directly to hide the Department
			// item. The item stays in the list, so later positions do not shift.
			this.MultiCheckBox.SetVisible(index, value);
		}

		#endregion

        #endregion
        /// <summary>
		/// 初期化項目
		/// </summary>
		private void InitItems()
		{
			// Each case clears the list before adding, so repeated calls never duplicate items.
			// Each item's Tag is the flag that is later matched by FindItemIndex and ORed into the
			// entity.
			switch (this.MultiCheckBoxConditionItemType)
			{
				#region 個別指定条件設定　
				case MultiCheckBoxConditionItemType.ManageClass:
					// ManageClass items depend on the bound entity's name lists, so here the list
					// is only emptied; DataBindEntityToControl fills it.
					this.MultiCheckBox.ItemList.Clear();
					break;
				#endregion


				#region 事業区分条件設定
				case MultiCheckBoxConditionItemType.BusinessType:
					this.MultiCheckBox.ItemList.Clear();
					// The order of the Add calls fixes both the display order and the indices
					// FindItemIndex returns: NoBusinessType is index 0 and SixthBusiness is index
					// 6.
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.NoBusinessType, "事業指定なし"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.FirstBusiness, "第一種事業"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.SecondBusiness, "第二種事業"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.ThirdBusiness, "第三種事業"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.FourthBusiness, "第四種事業"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.FifthBusiness, "第五種事業"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(BusinessTypeFlags.SixthBusiness, "第六種事業"));
					break;
				#endregion


				#region 貸借対照表, 損益計算書, 製造原価報告書
				case MultiCheckBoxConditionItemType.OutputSheetType1:
					this.MultiCheckBox.ItemList.Clear();
					// OutputSheetType1 through 7 all tag their items with OutputSheetTypeFlags,
					// which lets them share one write-back branch in DataBindControlToEntity.
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.BS, "貸借対照表"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.PL, "損益計算書"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.CR, "当期製造原価"));
					break;
				#endregion


				#region 損益計算書、製造原価報告書
				case MultiCheckBoxConditionItemType.OutputSheetType2:
					// This is a subset of the OutputSheetType1 items; the same flags give the same
					// Tags, so binding to OutputSheetType works the same way.
					this.MultiCheckBox.ItemList.Clear();
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.PL, "損益計算書"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.CR, "当期製造原価"));
					break;
				#endregion


				#region 損益一覧表、原価一覧表、経費一覧表
				case MultiCheckBoxConditionItemType.OutputSheetType3:
                    // These three flags are tested against the OutputSheetType property in the
                    // matching read branch.
                    this.MultiCheckBox.ItemList.Clear();
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ProfitLossList, "損益一覧表"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ManufacturingCostList, "原価一覧表"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ExpensesList, "経費一覧表"));

					break;
				#endregion


				#region 受取手形、支払手形、割引手形、裏書手形
				case MultiCheckBoxConditionItemType.OutputSheetType4:
                    // The four bill items are read back in the OutputSheetType4 branch of
                    // DataBindEntityToControl.
                    this.MultiCheckBox.ItemList.Clear();
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableBillStatementBook, "受取手形"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.DebtBillStatementBook, "支払手形"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableDiscountBillStatementBook, "割引手形"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableEndorsementBillStatementBook, "裏書手形"));
					break;
				#endregion


				#region 全て（出力条件画面の財務諸表出力）
				case MultiCheckBoxConditionItemType.OutputSheetType5:
                    this.MultiCheckBox.ItemList.Clear();
                    // The CR flag carries a different caption here than in OutputSheetType1 and 2;
                    // only the Tag takes part in binding, so the text can differ freely.
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.Cover, "表紙"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.BS, "貸借対照表"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.PL, "損益計算書"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.CR, "製造原価報告書"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.SG, "販売費及び一般管理費"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.StatementOfChangesInNetAssets, "株主資本等変動計算書"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.NonConsolidatedNotesToTheFinancialStatements, "個別注記表"));
					break;
				#endregion


				#region 変動損益計算書、損益分岐点図表
				case MultiCheckBoxConditionItemType.OutputSheetType6:
                    // The two flags here are read back in the OutputSheetType6 branch.
                    this.MultiCheckBox.ItemList.Clear();
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.FractionalProfitLoss, "変動損益計算書"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.BreakEvenPointGraph, "損益分岐点図表"));

					break;
				#endregion

				#region 転送条件設定（仕訳転送）
				case MultiCheckBoxConditionItemType.JournalSetting:
                    this.MultiCheckBox.ItemList.Clear();
                    // Both items are always added for this type, so the JournalSetting read branch
                    // can look up either flag by Tag.
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputJournalSettingTypeFlags.CalcJournal, "集計仕訳を転送済みに変更する"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputJournalSettingTypeFlags.PaymentSlip, "支払伝票を作成する"));
					break;
				#endregion


				#region 出力データ設定（データ出力条件設定）
				case MultiCheckBoxConditionItemType.OutputData:
					this.MultiCheckBox.ItemList.Clear();

					// m_BuEnabled holds the result of the last entity-to-control binding and is
					// true before any binding. The Department item is therefore included at first,
					// and binding hides it if department management is off.
					if (m_BuEnabled)
					{
						// Example: with Department present, AccountTitle is index 1; without it,
						// AccountTitle is index 0. This is why lookups go through FindItemIndex
						// rather than fixed positions.
						this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.Department, "部門"));
					}
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.AccountTitle, "勘定科目"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.SubAccount, "補助科目"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.Journal, "仕訳"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.OpeningBalance, "期首残高"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.BudgetSet, "予算区分"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.Budget, "予算"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.CompanyBankAccount, "会社口座"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputDataTypeFlags.TransferDestination, "振込先"));
					break;
				#endregion
                #region 電子記録債権、電子記録債務、割引電子記録債権、裏書電子記録債権
                case MultiCheckBoxConditionItemType.OutputSheetType7:
                    // OutputSheetType7 reuses the OutputSheetTypeFlags enum, so its four items
                    // take part in the shared OutputSheetType write-back.
                    this.MultiCheckBox.ItemList.Clear();
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableElectronicRecordedDebtStatementBook, "電子記録債権"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.DebtElectronicRecordedDebtStatementBook, "電子記録債務"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableDiscountElectronicRecordedDebtStatementBook, "割引電子記録債権"));
                    this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(OutputSheetTypeFlags.ReceivableEndorsementElectronicRecordedDebtStatementBook, "裏書電子記録債権"));
                    break;
                #endregion

				#region 内部取引区分（伝票検索）
				case MultiCheckBoxConditionItemType.InTran:
					this.MultiCheckBox.ItemList.Clear();
					// The fourth item's flag is named None, but it is an ordinary checkable item
					// that is matched and ORed like the other three.
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(InTranTypeFlags.Mgr, "会計間取引"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(InTranTypeFlags.BuGroup, "事業間取引"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(InTranTypeFlags.Bu, "事業間 (グループ内) 取引"));
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(InTranTypeFlags.None, "設定なし"));
					break;
				#endregion

			}
		}

		/// <summary>
		/// 設定クラスの内容をコントロールにセットする
		/// </summary>
		private void DataBindEntityToControl()
		{
			//条件クラス取得
            ConditionData condData = ConditionBindTool.GetConditionData(this.BindingEntity);
            // With no condition data the method returns before m_BuEnabled or any item is touched,
            // so the control keeps its earlier state.
            if (condData == null)
            {
                return;
            }

			// Recomputed on every successful binding: true unless the company's BuManageMode is
			// NotManage. Only this line changes the field.
			m_BuEnabled = !(condData.Comp.BuManageMode == BuManageMode.NotManage);

			PropertyInfo CondPropInfo = null;

			switch (this.MultiCheckBoxConditionItemType)
			{
				#region 個別指定条件設定
				case MultiCheckBoxConditionItemType.ManageClass:
					// Unlike the other types, ManageClass rebuilds its items on every
					// entity-to-control binding, and that rebuild also clears all previous checks.
					this.MultiCheckBox.ItemList.Clear();

					//管理区分取得
					Acc.BusinessEntity.ManageClassTypeFlags manageclass = ConditionBindTool.GetManageClassType(this.BindingEntity);

					CachedList<BEManageClassName> manageClassNameList = null;
					// The current-term flag picks which name list supplies the items, so the same
					// control shows either current-term or previous-term names.
					if (ConditionBindTool.GetIsCurrentTerm(this.BindingEntity))
					{
						//当期
                        manageClassNameList = condData.ManageClassNameList;
                    }
					else
					{
						//前期
                        manageClassNameList = condData.PreviousManageClassNameList;
                    }

					// Adds one item per list entry, in list order, with the entry's Name as the
					// caption.
					manageClassNameList.ForEach
		  		(manage =>
				{
					// An entry whose ManageClass matches none of the eleven cases keeps
					// NoCondition as its Tag.
					Acc.BusinessEntity.ManageClassTypeFlags itemType = Acc.BusinessEntity.ManageClassTypeFlags.NoCondition;
					switch (manage.ManageClass)
					{
						case Acc.BusinessEntity.ManageClass.ManageClass1:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass1;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass2:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass2;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass3:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass3;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass4:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass4;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass5:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass5;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass6:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass6;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass7:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass7;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass8:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass8;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass9:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass9;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass10:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass10;
							break;

						case Acc.BusinessEntity.ManageClass.ManageClass11:
							itemType = Acc.BusinessEntity.ManageClassTypeFlags.ManageClass11;
							break;
					}
					// itemType becomes the Tag that the FindItemIndex calls below match, and that
					// DataBindControlToEntity ORs back into the entity.
					this.MultiCheckBox.ItemList.Add(new TormetoMultiCheckBox.Item(itemType, manage.Name));
				}
		  		);

                    //登録されている管理区分を初期チェックする
                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass1))
                    {
                        // x == (x | F) is true when every bit of F is already in x. Example with
                        // separate bits: manageclass = ManageClass1 | ManageClass3 checks items 1
                        // and 3, while ORing ManageClass2 adds a bit, so item 2 stays unchecked.
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass1), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass2))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass2), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass3))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass3), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass4))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass4), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass5))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass5), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass6))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass6), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass7))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass7), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass8))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass8), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass9))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass9), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass10))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass10), true);
                    }

                    if (manageclass == (manageclass | Acc.BusinessEntity.ManageClassTypeFlags.ManageClass11))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(Acc.BusinessEntity.ManageClassTypeFlags.ManageClass11), true);
                    }

					break;
				#endregion


				#region 事業区分条件設定
				case MultiCheckBoxConditionItemType.BusinessType:
					// Reflection lets any entity type with a BusinessType property be bound. If
					// the property is missing, binding stops quietly and the items stay as they
					// are.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("BusinessType");
					if (CondPropInfo == null)
					{
						return;						
					}
					// GetValue returns a boxed value and the cast unboxes it, so the property's
					// type must be BusinessTypeFlags itself; any other type throws
					// InvalidCastException.
					BusinessTypeFlags buinesstype = (BusinessTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					// These tests only ever set checks to true. An item whose flag is absent keeps
					// whatever check it already had, because this type's items are not rebuilt
					// here.
					if (buinesstype == (buinesstype | BusinessTypeFlags.NoBusinessType))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.NoBusinessType), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.FirstBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.FirstBusiness), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.SecondBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.SecondBusiness), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.ThirdBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.ThirdBusiness), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.FourthBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.FourthBusiness), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.FifthBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.FifthBusiness), true);
					}

					if (buinesstype == (buinesstype | BusinessTypeFlags.SixthBusiness))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(BusinessTypeFlags.SixthBusiness), true);
					}

					break;
				#endregion


				#region 貸借対照表, 損益計算書, 製造原価報告書
				case MultiCheckBoxConditionItemType.OutputSheetType1:
					// OutputSheetType1 through 7 all read the same OutputSheetType property and
					// differ only in which flags they test against the items InitItems built.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt1 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					// Example: Opt1 = BS | CR checks the balance-sheet and cost items, and the PL
					// item keeps its earlier state.
					if (Opt1 == (Opt1 | OutputSheetTypeFlags.BS))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.BS), true);
					}

					if (Opt1 == (Opt1 | OutputSheetTypeFlags.PL))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.PL), true);
					}

					if (Opt1 == (Opt1 | OutputSheetTypeFlags.CR))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.CR), true);
					}
					break;
				#endregion


				#region 損益計算書、製造原価報告書
				case MultiCheckBoxConditionItemType.OutputSheetType2:
					// OutputSheetType2 tests only PL and CR, matching its two items.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt2 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (Opt2 == (Opt2 | OutputSheetTypeFlags.PL))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.PL), true);
					}

					if (Opt2 == (Opt2 | OutputSheetTypeFlags.CR))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.CR), true);
					}
					break;
				#endregion


				#region 損益一覧表、原価一覧表、経費一覧表
				case MultiCheckBoxConditionItemType.OutputSheetType3:
					// OutputSheetType3 tests the three list flags that InitItems added for this
					// type.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt3 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (Opt3 == (Opt3 | OutputSheetTypeFlags.ProfitLossList))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ProfitLossList), true);
					}

                    if (Opt3 == (Opt3 | OutputSheetTypeFlags.ManufacturingCostList))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ManufacturingCostList), true);
                    }

                    if (Opt3 == (Opt3 | OutputSheetTypeFlags.ExpensesList))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ExpensesList), true);
                    }
					break;
				#endregion


				#region 受取手形、支払手形、割引手形、裏書手形
                case MultiCheckBoxConditionItemType.OutputSheetType7:
					// OutputSheetType7 tests the four electronically recorded flags that InitItems
					// added for this type.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;
					}
					OutputSheetTypeFlags OptE7 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (OptE7 == (OptE7 | OutputSheetTypeFlags.ReceivableElectronicRecordedDebtStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableElectronicRecordedDebtStatementBook), true);
					}

					if (OptE7 == (OptE7 | OutputSheetTypeFlags.DebtElectronicRecordedDebtStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.DebtElectronicRecordedDebtStatementBook), true);
					}

					if (OptE7 == (OptE7 | OutputSheetTypeFlags.ReceivableDiscountElectronicRecordedDebtStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableDiscountElectronicRecordedDebtStatementBook), true);
					}

					if (OptE7 == (OptE7 | OutputSheetTypeFlags.ReceivableEndorsementElectronicRecordedDebtStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableEndorsementElectronicRecordedDebtStatementBook), true);
					}

					break;

				case MultiCheckBoxConditionItemType.OutputSheetType4:
					// OutputSheetType4 tests the four bill flags in the same order as its items.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt4 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (Opt4 == (Opt4 | OutputSheetTypeFlags.ReceivableBillStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableBillStatementBook), true);
					}

					if (Opt4 == (Opt4 | OutputSheetTypeFlags.DebtBillStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.DebtBillStatementBook), true);
					}

					if (Opt4 == (Opt4 | OutputSheetTypeFlags.ReceivableDiscountBillStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableDiscountBillStatementBook), true);
					}

					if (Opt4 == (Opt4 | OutputSheetTypeFlags.ReceivableEndorsementBillStatementBook))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.ReceivableEndorsementBillStatementBook), true);
					}

					break;
				#endregion


				#region 全て（出力条件画面の財務諸表出力）
				case MultiCheckBoxConditionItemType.OutputSheetType5:
					// OutputSheetType5 tests all seven statement flags that its items carry.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt5 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (Opt5 == (Opt5 | OutputSheetTypeFlags.Cover))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.Cover), true);
					}

					if (Opt5 == (Opt5 | OutputSheetTypeFlags.BS))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.BS), true);
					}

					if (Opt5 == (Opt5 | OutputSheetTypeFlags.PL))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.PL), true);
					}

					if (Opt5 == (Opt5 | OutputSheetTypeFlags.CR))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.CR), true);
					}

					if (Opt5 == (Opt5 | OutputSheetTypeFlags.SG))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.SG), true);
					}

                    if (Opt5 == (Opt5 | OutputSheetTypeFlags.StatementOfChangesInNetAssets))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.StatementOfChangesInNetAssets), true);
                    }

                    if (Opt5 == (Opt5 | OutputSheetTypeFlags.NonConsolidatedNotesToTheFinancialStatements))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.NonConsolidatedNotesToTheFinancialStatements), true);
                    }

					break;
				#endregion


				#region 変動損益計算書、損益分岐点図表
				case MultiCheckBoxConditionItemType.OutputSheetType6:
					// OutputSheetType6 tests the two flags that its items carry.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputSheetTypeFlags Opt6 = (OutputSheetTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					if (Opt6 == (Opt6 | OutputSheetTypeFlags.FractionalProfitLoss))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.FractionalProfitLoss), true);
					}

					if (Opt6 == (Opt6 | OutputSheetTypeFlags.BreakEvenPointGraph))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputSheetTypeFlags.BreakEvenPointGraph), true);
					}
					break;
				#endregion


				#region 転送条件設定（仕訳転送）
				case MultiCheckBoxConditionItemType.JournalSetting:
					CondPropInfo = this.BindingEntity.GetType().GetProperty("JournalSetting");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputJournalSettingTypeFlags Opt7 = (OutputJournalSettingTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					
					// Unlike the OR tests elsewhere, this passes the test result itself as the
					// checked state, so a missing bit also unchecks its item. Example: Opt7 =
					// CalcJournal checks the first item and unchecks PaymentSlip.
					this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputJournalSettingTypeFlags.CalcJournal), ((Opt7 & OutputJournalSettingTypeFlags.CalcJournal) == OutputJournalSettingTypeFlags.CalcJournal));
					this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputJournalSettingTypeFlags.PaymentSlip), ((Opt7 & OutputJournalSettingTypeFlags.PaymentSlip) == OutputJournalSettingTypeFlags.PaymentSlip));

					break;
				#endregion


				#region 出力データ設定（データ出力条件設定）
				case MultiCheckBoxConditionItemType.OutputData:
					//管理レベル=OFFなら「部門」を非表示に
					if (m_BuEnabled == false)
					{
						// Hiding keeps the Department item in ItemList. index is -1 only when
						// InitItems built the list without it.
						int index = this.FindItemIndex(OutputDataTypeFlags.Department);
						if (index >= 0)
						{
							this.MultiCheckBox.SetVisible(index, false);
						}
					}
					
					// The Department item is hidden before the property lookup, so it stays hidden
					// even when the entity has no OutputDataType property.
					CondPropInfo = this.BindingEntity.GetType().GetProperty("OutputDataType");
					if (CondPropInfo == null)
					{
						return;						
					}
					OutputDataTypeFlags Opt8 = (OutputDataTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);

					// Department is checked only while department management is on, so a hidden
					// item never gets checked from the entity.
					if ((m_BuEnabled == true) && (Opt8 == (Opt8 | OutputDataTypeFlags.Department)))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.Department), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.AccountTitle))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.AccountTitle), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.SubAccount))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.SubAccount), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.Journal))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.Journal), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.OpeningBalance))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.OpeningBalance), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.BudgetSet))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.BudgetSet), true);
					}

					if (Opt8 == (Opt8 | OutputDataTypeFlags.Budget))
					{
						this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.Budget), true);
					}

                    if (Opt8 == (Opt8 | OutputDataTypeFlags.CompanyBankAccount))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.CompanyBankAccount), true);
                    }

                    if (Opt8 == (Opt8 | OutputDataTypeFlags.TransferDestination))
                    {
                        this.MultiCheckBox.SetSelected(this.FindItemIndex(OutputDataTypeFlags.TransferDestination), true);
                    }

					break;
				#endregion


				#region 内部取引区分（伝票検索）
				case MultiCheckBoxConditionItemType.InTran:
					// 当期は InTranType、前年度は PreviousInTranType を表示します。
					CondPropInfo = this.BindingEntity.GetType().GetProperty(ConditionBindTool.GetIsCurrentTerm(this.BindingEntity) ? "InTranType" : "PreviousInTranType");
					if (CondPropInfo == null)
					{
						return;
					}
					// Like the write side, the term flag decides between InTranType and
					// PreviousInTranType, so both directions use the same property.
					InTranTypeFlags inTran = (InTranTypeFlags)CondPropInfo.GetValue(this.BindingEntity, null);
					foreach (InTranTypeFlags flag in new[] { InTranTypeFlags.Mgr, InTranTypeFlags.BuGroup, InTranTypeFlags.Bu, InTranTypeFlags.None })
					{
						// Every flag's item is set explicitly to true or false, so checks left
						// from an earlier binding are replaced. (inTran & flag) == flag is the
						// same all-bits test written with AND.
						this.MultiCheckBox.SetSelected(this.FindItemIndex(flag), (inTran & flag) == flag);
					}
					break;
				#endregion
			}
		}

        /// <summary>
        /// コントロールの内容を設定クラスにセットする
        /// </summary>
        private void DataBindControlToEntity()
        {
            PropertyInfo propInfo = null;

            switch (this.MultiCheckBoxConditionItemType)
            {
                #region 個別指定条件設定
                case MultiCheckBoxConditionItemType.ManageClass:
                    // Starts at NoCondition and ORs in each checked item's Tag; with nothing
                    // checked, NoCondition is written.
                    Acc.BusinessEntity.ManageClassTypeFlags manageTypeFlags = ManageClassTypeFlags.NoCondition;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        // The cast unboxes Tag, so every item's Tag must be a ManageClassTypeFlags
                        // value, as DataBindEntityToControl creates.
                        manageTypeFlags |= (ManageClassTypeFlags)item.Tag;
                    }
                    // Written through ConditionBindTool rather than reflection, as the counterpart
                    // of GetManageClassType on the read side.
                    ConditionBindTool.SetManageClassType(this.BindingEntity, manageTypeFlags);
                    break;
                #endregion


                #region 事業区分
                case MultiCheckBoxConditionItemType.BusinessType:
                    propInfo = this.BindingEntity.GetType().GetProperty("BusinessType");
                    if (propInfo == null)
                    {
                        return;						
                    }
                    // Starting at 0 means an empty selection writes the zero value of
                    // BusinessTypeFlags.
                    BusinessTypeFlags businessTypeFlags = 0;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        businessTypeFlags |= (BusinessTypeFlags)item.Tag;
                    }
                    // SetValue boxes the flags value, and the property must accept
                    // BusinessTypeFlags or the call throws.
                    propInfo.SetValue(this.BindingEntity, businessTypeFlags, null);
                    break;
                #endregion


                #region 貸借対照表, 損益計算書, 製造原価報告書　

                case MultiCheckBoxConditionItemType.OutputSheetType1:
                case MultiCheckBoxConditionItemType.OutputSheetType2:
                case MultiCheckBoxConditionItemType.OutputSheetType3:
                case MultiCheckBoxConditionItemType.OutputSheetType4:
                case MultiCheckBoxConditionItemType.OutputSheetType5:
                case MultiCheckBoxConditionItemType.OutputSheetType6:
                case MultiCheckBoxConditionItemType.OutputSheetType7:

                    // All seven sheet types share this branch because each tags its items with
                    // OutputSheetTypeFlags and stores them in OutputSheetType. Example: BS and PL
                    // checked under OutputSheetType1 gives BS | PL.
                    propInfo = this.BindingEntity.GetType().GetProperty("OutputSheetType");
                    if (propInfo == null)
                    {
                        return;						
                    }
                    OutputSheetTypeFlags outputSheetTypeFlags = OutputSheetTypeFlags.None;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        outputSheetTypeFlags |= (OutputSheetTypeFlags)item.Tag;
                    }
                    // Overwrites the whole property, so any bits without a matching item on this
                    // control are cleared.
                    propInfo.SetValue(this.BindingEntity, outputSheetTypeFlags, null);
                    break;
                #endregion

                #region 転送条件設定（仕訳転送）
                case MultiCheckBoxConditionItemType.JournalSetting:
                    propInfo = this.BindingEntity.GetType().GetProperty("JournalSetting");
                    if (propInfo == null)
                    {
                        return;						
                    }
                    // An empty selection writes NonJournalSetting; CheckItem lets that through for
                    // this type.
                    OutputJournalSettingTypeFlags outputJournalSettingTypeFlags = OutputJournalSettingTypeFlags.NonJournalSetting;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        outputJournalSettingTypeFlags |= (OutputJournalSettingTypeFlags)item.Tag;
                    }
                    propInfo.SetValue(this.BindingEntity, outputJournalSettingTypeFlags, null);

                    break;
                #endregion


                #region 出力データ設定（データ出力条件設定）
                case MultiCheckBoxConditionItemType.OutputData:
                    propInfo = this.BindingEntity.GetType().GetProperty("OutputDataType");
                    if (propInfo == null)
                    {
                        return;						
                    }
                    // Starts from NoData, so an empty selection writes NoData.
                    OutputDataTypeFlags outputDataTypeFlags = OutputDataTypeFlags.NoData;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        outputDataTypeFlags |= (OutputDataTypeFlags)item.Tag;

                        // True when the Tag contains Budget's bits. The loop then also adds
                        // BudgetDetail, so checking the Budget item writes Budget | BudgetDetail,
                        // while the read side tests only Budget.
                        if ((OutputDataTypeFlags)item.Tag == (((OutputDataTypeFlags)item.Tag) | OutputDataTypeFlags.Budget))
                        {
                            outputDataTypeFlags |= OutputDataTypeFlags.BudgetDetail;
                        }
                    }
                    propInfo.SetValue(this.BindingEntity, outputDataTypeFlags, null);
                    break;
                #endregion


                #region 内部取引区分（伝票検索）
                case MultiCheckBoxConditionItemType.InTran:
                    // Uses the same current/previous term choice as the read side, so a round trip
                    // reads and writes the same property.
                    propInfo = this.BindingEntity.GetType().GetProperty(ConditionBindTool.GetIsCurrentTerm(this.BindingEntity) ? "InTranType" : "PreviousInTranType");
                    if (propInfo == null)
                    {
                        return;
                    }
                    InTranTypeFlags inTranTypeFlags = 0;
                    foreach (TormetoMultiCheckBox.Item item in this.MultiCheckBox.SelectedItems)
                    {
                        inTranTypeFlags |= (InTranTypeFlags)item.Tag;
                    }
                    // Replaces the whole value; with nothing checked it writes 0.
                    propInfo.SetValue(this.BindingEntity, inTranTypeFlags, null);
                    break;
                #endregion
            }
        }

		/// <summary>
		/// コントロールのチェックを行う
		/// </summary>
		public bool CheckItem(bool showMessageBox)
		{
			// A null or empty item list passes without any check, for example ManageClass before
			// binding has filled in its names.
			if ((this.MultiCheckBox.ItemList != null) && (this.MultiCheckBox.ItemList.Count > 0))
			{
			
			    // PJ側でのチェック処理があれば、そちらを優先
			    if (this.SelfCheckItemFunc != null)
				{
					// The caller's function decides the whole result, so the JournalSetting
					// exemption and the empty-selection message below are skipped.
					return this.SelfCheckItemFunc();
				}
				// 転送条件設定のチェック処理時にはここで処理を抜けてしまうとJournalSettings=NonJournalSettingになってしまう為通さない
				if (this.MultiCheckBoxConditionItemType == MultiCheckBoxConditionItemType.JournalSetting)
				{
					return true;
				}

				// Only an empty selection fails; hidden items get no special handling here.
				if (this.MultiCheckBox.SelectedIndices.Length == 0)
				{
					// caption holds the message body, and MessageCaption supplies the title of the
					// message box.
					string caption = string.Empty;
					switch (this.MultiCheckBoxConditionItemType)
					{
						case MultiCheckBoxConditionItemType.ManageClass:
							caption = "管理仕訳区分を指定してください。";
							break;

						case MultiCheckBoxConditionItemType.BusinessType:
							caption = "事業区分を指定してください。";
							break;

						case MultiCheckBoxConditionItemType.OutputSheetType1:
						case MultiCheckBoxConditionItemType.OutputSheetType2:
						case MultiCheckBoxConditionItemType.OutputSheetType3:
						case MultiCheckBoxConditionItemType.OutputSheetType4:
						case MultiCheckBoxConditionItemType.OutputSheetType5:
						case MultiCheckBoxConditionItemType.OutputSheetType6:
                        case MultiCheckBoxConditionItemType.OutputSheetType7:
							caption = "出力する帳票を指定してください。";
							break;

						case MultiCheckBoxConditionItemType.OutputData:
							caption = "出力するデータを指定してください。";
							break;

						case MultiCheckBoxConditionItemType.InTran:
							caption = "内部取引区分を指定してください。";
							break;
					}
					if (showMessageBox == true)
					{
						// The warning is modal with this control as owner, and the method returns
						// false only after it is closed.
						TormetoMessageBox.Show(this, caption, MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					// With showMessageBox false the method still returns false, so callers can
					// validate silently.
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 指定したItemの位置index値を取得する
		/// </summary>
		/// <param name="itemValue"></param>
		/// <returns>-1なら無視</returns>
		public int FindItemIndex(object itemValue)
		{
			// Walks ItemList in order, counting positions, and stops at the first Tag equal to
			// itemValue; -1 means no match.
			int iniCnt = 0;
			int rtnInt = -1;
			
			foreach(TormetoMultiCheckBox.Item item in this.MultiCheckBox.ItemList)
			{
				// Equals on a boxed enum needs the same enum type as well as the same value, so an
				// int or a different flags enum with the same number gives -1. Each Tag must be
				// non-null.
				if (item.Tag.Equals(itemValue))
				{
					rtnInt = iniCnt;
					break;
				}
				iniCnt++;
			}
			// Callers pass the result straight to SetSelected, except the Department lookup, which
			// checks for -1 first.
			return rtnInt;
		}

	}
}
