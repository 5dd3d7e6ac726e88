/*
 * Lets the user pick a sort order and copies that choice to and from a bound entity by reflection.
 * OrderConditionItemType selects the mode. UpdateLayout restyles and refills the first radio
 * group. In Sort mode it shows the second group for the direction, and in Display mode it hides
 * that group. BindData routes to DataBindEntityToControl or DataBindControlToEntity, which both
 * switch on the same mode and look up a property by name, SortOrderType or DisplayOrderType, on
 * whatever object BindingEntity holds. The mode must therefore be set before binding, and
 * BindingEntity must be non-null, because both methods call GetType on it.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
	public partial class AccOrdertSetting : UserControlBase, IAccDataBinding
	{
		/// <summary>
		/// Reads and writes the heading line's text directly; no copy is kept in this class.
		/// </summary>
		[Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "並び順の設定(&S)")]
		[Category("ACC")]
        public string ControlText
        {
            get { return Line.Text; }
            set { Line.Text = value; }
        }

        /// <summary>
        /// Holds the enum's default value until OrderConditionItemType is assigned. The constructor
        /// never calls UpdateLayout, so the designer's placeholder items stay in the first group
        /// until then.
        /// </summary>
        OrderConditionItemType m_OrderConditionItemType;
		/// <summary>
		/// 条件指示、印刷指示、伝票検索における項目を設定もしくは取得します。
		/// </summary>
		[DefaultValue(typeof(OrderConditionItemType), "Sort")]
		[Category("ACC")]
		[Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
		public OrderConditionItemType OrderConditionItemType
		{
			get
			{
				return m_OrderConditionItemType;
			}
			set
			{
				// Every assignment, even of the same value, rebuilds the first group's items, so
				// set the mode before loading values with BindData.
				m_OrderConditionItemType = value;
				this.UpdateLayout();
			}
		}
		
		/// <summary>
		/// Starts at 12 to match the designer value. The radio groups only receive it through the
		/// setter below.
		/// </summary>
		private int m_MaxLabelLength = 12;

		/// <summary>
		/// 印刷指示のラベル幅
		/// </summary>
		[Description("ラベル幅を設定します。")]
		[DefaultValue(typeof(int), "12")]
		[Category("ACC")]
		public int MaxLabelLength
		{
			get 
			{
				return this.m_MaxLabelLength;
			}

			set 
			{
				this.m_MaxLabelLength = value;
				// Pushes the width to both groups. UpdateLayout later overwrites the first group's
				// width with 10 or 0, so whichever of MaxLabelLength and OrderConditionItemType is
				// set last decides that group's label width.
				this.MultiRadioButtonOrder1.MaxLabelLength = this.m_MaxLabelLength;
				this.MultiRadioButtonOrder2.MaxLabelLength = this.m_MaxLabelLength;
			}
		}


        /// <summary>
        /// コントロールが表示されているプログラム番号を取得又は設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

		public AccOrdertSetting()
		{
			InitializeComponent();

            // Both strings start empty so they are never null after construction.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
		}

        /// <summary>
        /// プレゼンテーション層のプログラムからデータ通信をおこなう場合はbindingエンティティにデータバインドするオブジェクトを指定する必要があります。
        /// </summary>
        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// メッセージボックスで表示するキャプションを取得又は設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// BindingEntityプロパティで設定したオブジェクトとAccOrdertSettingコントロールの間でデータバインドします。
        /// </summary>
        public void BindData(DataBindingDirection direction)
        {
            // Any other direction value matches no case and does nothing.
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
        /// コントロールの表示を更新します。
        /// </summary>
        private void UpdateLayout()
        {
            // A mode other than Sort or Display leaves the layout as it is.
            switch (this.OrderConditionItemType)
            {
                case TORMETO.Acc.UIParts.CondSetting.OrderConditionItemType.Sort:
                    // Sort mode gives the first group a framed label area 10 wide with JournalDate
                    // at index 0 and InpDate at index 1. Both binding methods depend on that index
                    // order.
                    MultiRadioButtonOrder1.MaxLabelLength = 10;
                    MultiRadioButtonOrder1.BackColor = System.Drawing.SystemColors.Control;
                    MultiRadioButtonOrder1.RightBackColor = System.Drawing.SystemColors.Window;
                    MultiRadioButtonOrder1.BorderStyle = BorderStyle.Fixed3D;
                    MultiRadioButtonOrder1.XMargin = 7;
                    MultiRadioButtonOrder1.XOffset = 2;
                    MultiRadioButtonOrder1.YMargin = 0;
                    MultiRadioButtonOrder1.YOffset = 0;
                    MultiRadioButtonOrder1.ItemList.Clear();
                    MultiRadioButtonOrder1.ItemList.Add(new TormetoMultiRadioButton.Item(SortOrderTypeFlags.JournalDate, "伝票日付"));
                    MultiRadioButtonOrder1.ItemList.Add(new TormetoMultiRadioButton.Item(SortOrderTypeFlags.InpDate, "入力日付"));
                    this.MultiRadioButtonOrder2.Visible = true;
                    this.MultiRadioButtonOrder2.Enabled = true;
                    break;
                case TORMETO.Acc.UIParts.CondSetting.OrderConditionItemType.Display:
                    // Display mode makes the first group label-less, transparent and borderless,
                    // with Zan at index 0 and Code at index 1. The direction group is hidden and
                    // disabled.
                    MultiRadioButtonOrder1.MaxLabelLength = 0;
                    MultiRadioButtonOrder1.BackColor = Color.Transparent;
                    MultiRadioButtonOrder1.RightBackColor = Color.Transparent;
                    MultiRadioButtonOrder1.BorderStyle = BorderStyle.None;
                    MultiRadioButtonOrder1.XMargin = 0;
                    MultiRadioButtonOrder1.XOffset = 0;
                    MultiRadioButtonOrder1.YMargin = 1;
                    MultiRadioButtonOrder1.YOffset = 0;
                    MultiRadioButtonOrder1.ItemList.Clear();
                    MultiRadioButtonOrder1.ItemList.Add(new TormetoMultiRadioButton.Item(DisplayOrderType.Zan, "残高順"));
                    MultiRadioButtonOrder1.ItemList.Add(new TormetoMultiRadioButton.Item(DisplayOrderType.Code, "コード順"));
                    this.MultiRadioButtonOrder2.Visible = false;
                    this.MultiRadioButtonOrder2.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// バインディングエンティティのバインド対象プロパティを取得し、コントロールにバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo pinfo = null;

            switch (this.OrderConditionItemType)
            {
                case OrderConditionItemType.Sort:
                    // Looks up a property named SortOrderType on the entity. If it has none, the
                    // method returns and the control keeps its current selection.
                    pinfo = this.BindingEntity.GetType().GetProperty("SortOrderType");
                    if (pinfo == null)
                    {
                        // 取得出来ない場合は何もしない
                        return;
                    }
                    SortOrderTypeFlags sortOrder = (SortOrderTypeFlags)pinfo.GetValue(this.BindingEntity, null);
                    // The field bits and direction bits are tested separately. JournalDate is
                    // checked first, so a value with both date bits selects index 0, and a value
                    // with neither leaves the selection unchanged. Example: JournalDate | Desc
                    // selects index 0 here and index 1 in the second group.
                    if ((sortOrder & SortOrderTypeFlags.JournalDate) == SortOrderTypeFlags.JournalDate)
                    {
                        MultiRadioButtonOrder1.SelectedIndex = 0;
                    }
                    else if ((sortOrder & SortOrderTypeFlags.InpDate) == SortOrderTypeFlags.InpDate)
                    {
                        MultiRadioButtonOrder1.SelectedIndex = 1;
                    }
                    // The same precedence applies to direction: Asc wins over Desc, and with
                    // neither bit set the second group keeps its selection.
                    if ((sortOrder & SortOrderTypeFlags.Asc) == SortOrderTypeFlags.Asc)
                    {
                        MultiRadioButtonOrder2.SelectedIndex = 0;
                    }
                    else if ((sortOrder & SortOrderTypeFlags.Desc) == SortOrderTypeFlags.Desc)
                    {
                        MultiRadioButtonOrder2.SelectedIndex = 1;
                    }
                    break;
                case OrderConditionItemType.Display:
                    pinfo = this.BindingEntity.GetType().GetProperty("DisplayOrderType");
                    if (pinfo == null)
                    {
                        // 取得出来ない場合は何もしない
                        return;
                    }
                    DisplayOrderType displayOrder = (DisplayOrderType)pinfo.GetValue(this.BindingEntity, null);
                    // The enum's numeric value is used directly as the index. It lines up only
                    // when that value equals the item's position from UpdateLayout, with Zan first
                    // and Code second.
                    MultiRadioButtonOrder1.SelectedIndex = (int)displayOrder;
                    break;
            }
        }

        /// <summary>
        /// コントロールの受け持つ値を、バインディングエンティティのバインド対象プロパティにセットします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo pinfo = null;

            switch (this.OrderConditionItemType)
            {
                case OrderConditionItemType.Sort:
                    // If the entity has no SortOrderType property, nothing is written.
                    pinfo = this.BindingEntity.GetType().GetProperty("SortOrderType");
                    if (pinfo == null)
                    {
                        // 取得出来ない場合は何もしない
                        return;
                    }
                    // The flags are built from scratch. Index 0 gives JournalDate, and any other
                    // index, including no selection, gives InpDate. Example: indexes 1 and 0 give
                    // InpDate | Asc.
                    SortOrderTypeFlags sortOrder = default(SortOrderTypeFlags);
                    if (MultiRadioButtonOrder1.SelectedIndex == 0)
                    {
                        sortOrder = SortOrderTypeFlags.JournalDate;
                    }
                    else
                    {
                        sortOrder = SortOrderTypeFlags.InpDate;
                    }
                    // Likewise index 0 adds Asc and any other index adds Desc, so exactly one
                    // field bit and one direction bit are produced.
                    if (MultiRadioButtonOrder2.SelectedIndex == 0)
                    {
                        sortOrder |= SortOrderTypeFlags.Asc;
                    }
                    else
                    {
                        sortOrder |= SortOrderTypeFlags.Desc;
                    }
                    // The whole property value is replaced, so any other bits the entity held
                    // before are not kept.
                    pinfo.SetValue(this.BindingEntity, sortOrder, null);
                    break;
                case OrderConditionItemType.Display:
                    pinfo = this.BindingEntity.GetType().GetProperty("DisplayOrderType");
                    if (pinfo == null)
                    {
                        // 取得出来ない場合は何もしない
                        return;
                    }
                    // Writes the selected item's Tag rather than its index. The entity-to-control
                    // path reads that value back as an index.
                    pinfo.SetValue(this.BindingEntity, MultiRadioButtonOrder1.SelectedItem.Tag, null);
                    break;
            }
        }
	}
}
