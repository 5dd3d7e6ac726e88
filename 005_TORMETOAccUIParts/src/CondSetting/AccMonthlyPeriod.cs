/*
 * Provides a period picker for accounting conditions: a combo box chooses the kind of period, and
 * a month-based From/To input chooses the months. BindData(EntityToControl) reads ConditionData,
 * CalcDateFrom, CalcDateTo and the period type from BindingEntity by reflection, then copies the
 * month lists, computes the date limits in DefineInputRange, fills the combo in UpdateComboItems
 * and sets the displayed months. Choosing a combo item rebuilds the working month list and the
 * limits, and raises SelectedCalcPeriodMonthlyTypeChanged or SelectedCalcPeriodCopareChanged.
 * BindData(ControlToEntity) turns the chosen months back into real start and end dates and writes
 * them to the entity. The entity-to-control bind has to run first, because the later steps read
 * the lists and the company data it stores.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccMonthlyPeriod : UserControlBase, IAccDataBinding
    {
        #region constant

        /// <summary>
        /// Combo labels for compare mode. The SelectedIndexChanged handler casts a label's position
        /// in this array to CalcPeriodCompareType, so the array order has to follow that enum's
        /// order. UpdateComboItems always adds entries 0 and 1, and adds the others only when the
        /// matching quarter or half exists.
        /// </summary>
        private readonly String[] m_PeriodTextArr = new string[] {
            "月度指定",
            "通期",
            "第１四半期",
            "第２四半期",
            "第３四半期",
            "第４四半期",
            "上半期",
            "下半期"
        };

        /// <summary>
        /// Set from m_Comp.Number in monthly mode. It bounds the loop over past terms and is the
        /// base of the "第{n}期" labels: with Number 10, a Before1Year term is shown as "第9期".
        /// </summary>
        private int m_ClosingAccCnt;

        #endregion

        #region private member

        /// <summary>
        /// Written by the combo handler from the selected label, and written back to the entity's
        /// CalcPeriodCompareType in ControlToEntity.
        /// </summary>
        private CalcPeriodCompareType m_CalcPeriodCompareType;
        /// <summary>
        /// With the manual item in the combo, the integer value of this type is also the combo
        /// index. Without it, the combo index is the value minus one (see UpdateComboItems and
        /// ComboBox_SelectedIndexChanged).
        /// </summary>
        private CalcPeriodMonthlyType m_CalcPeriodMonthlyType = CalcPeriodMonthlyType.Current;
        /// <summary>
        /// Months of the period currently selected. In compare mode it keeps the ConditionData
        /// months. In monthly mode the combo handler clears and refills it on each change, and it
        /// stays empty for Manual.
        /// </summary>
        private List<BEMonthRange> m_MonthRangeList;
        /// <summary>
        /// Upper limit of the current period. Both limits start empty and are set only by
        /// DefineInputRange. They are used to clamp the bound dates and the computed periods.
        /// </summary>
        private IntDate m_MaxLimitDate = IntDate.Empty;
        private IntDate m_MinLimitDate = IntDate.Empty;
        /// <summary>
        /// Company term data read from ConditionData. Its StartDate and EndDate bound the current
        /// term, KoyomiMode picks the calendar style, and Number feeds m_ClosingAccCnt.
        /// </summary>
        private BEComp m_Comp;
        /// <summary>
        /// Copy of the past terms. Entries can be null or have an empty StartDate, and every reader
        /// skips those.
        /// </summary>
        private List<BEPastCompTerm> m_PastCompTermList;
        /// <summary>
        /// Built only in monthly mode. It holds the active months of every usable past term plus
        /// the current term, sorted by year and month, so manual selection and date conversion can
        /// span terms.
        /// </summary>
        private List<BEMonthRange> m_AllMonthRangeList;
        /// <summary>
        /// Defaults to Condition, where the title line is shown above the inputs.
        /// </summary>
        private SituationType m_SituationType = SituationType.Condition;
        
        /// <summary>
        /// Always stored, but it reaches the combo only while SituationType is MainForm.
        /// </summary>
        private int m_MaxLabelLength;

        /// <summary>
        /// Whether the combo starts with the "自由設定" item. This shifts every index-to-type mapping
        /// by one.
        /// </summary>
        private bool m_ManualEnabled = true;

        /// <summary>
        /// True while UpdateComboItems refills the combo. It stops the selection and date handlers
        /// from raising the public events for changes the user did not make.
        /// </summary>
        private bool m_IsInitializingComboItems;

        /// <summary>
        /// A separate copy of the current-term months, so that m_MonthRangeList can be cleared and
        /// refilled with them when Current is chosen again.
        /// </summary>
        private List<BEMonthRange> m_CurrentMonthRangeList;

        /// <summary>
        /// Which side of the date input lost focus last. The Leave handlers set it, and
        /// RangeDate_Leave reads it and resets it.
        /// </summary>
        private RangeDateType m_RangeDateType = RangeDateType.None;
        #endregion

        #region events

        /// <summary>
        /// From日付が変更されたときに発生するイベントです。
        /// </summary>
        [Description("From日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> FromDateChanged;

        /// <summary>
        /// To日付が変更されたときに発生するイベントです。
        /// </summary>
        [Description("To日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> ToDateChanged;

        /// <summary>
        /// MonthlyPeriodConditionItemType が CalcPeriodMonthly(月次系処理)
        /// に設定されているときに集計年度タイプが変更された場合に発生します。
        /// </summary>
        [Description("MonthlyPeriodConditionItemType が CalcPeriodMonthly(月次系処理) に設定されているときに集計年度タイプが変更された場合に発生します。 "), Category("ACC")]
        public event EventHandler<SelectedCalcPeriodMonthlyTypeChangedEventArgs> SelectedCalcPeriodMonthlyTypeChanged;

        /// <summary>
        /// MonthlyPeriodConditionItemType が CalcPeriodCopare(比較財務諸表)
        /// に設定されているときに集計期間タイプが変更された場合に発生します。
        /// </summary>
        [Description("MonthlyPeriodConditionItemType が CalcPeriodCopare(比較財務諸表) に設定されているときに集計期間タイプが変更された場合に発生します。 "), Category("ACC")]
        public event EventHandler<SelectedCalcPeriodCopareChangedEventArgs> SelectedCalcPeriodCopareChanged;

        #endregion

        #region member

        #region Public

        /// <summary>
        /// コントロールで処理する情報を持つエンティティを設定します。<br/>
        /// </summary>
        [DefaultValue(typeof(Object), "null"), Browsable(false)]
        public Object BindingEntity { get; set; }

        /// <summary>
        /// エンティティから、このコントールにデータをバインドします。<br/> 
        /// </summary>
        /// <param name="direction">エンティティの有無のバインドのタイプを指定するパラメータです。</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any other direction value is ignored.
            switch (direction)
            {
                //エンティティからコントロールへ
                case DataBindingDirection.EntityToControl:
                    // Needs BindingEntity to be set. It returns quietly if the expected properties
                    // are missing.
                    this.DataBindEntityToControl();
                    break;

                //コントロールからエンティティへ
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
            }
        }

        /// <summary>
        /// メッセージのキャプション(タイトル)。<br/>
        /// プロパティウィンドウからは見えないので、プログラムでメッセージを
        /// 使用可能にします。
        /// </summary>
        [Browsable(false)]
        public String MessageCaption { get; set; }

        /// <summary>
        /// MonthlyPeriodConditionItemType
        /// </summary>
        [DefaultValue(MonthlyPeriodConditionItemType.CalcPeriodMonthly), Category("ACC"), Description("条件指示、印刷指示、伝票検索における項目を設定します。")]
        public MonthlyPeriodConditionItemType ControlType
        {
            // The setter rebuilds nothing, so the mode must be set before BindData is called.
            get;
            set;
        }


        /// <summary>
        /// プログラム名
        /// </summary>
        [Browsable(false)]
        public String ProgramName { get; set; }

        /// <summary>
        /// コントロールのテキストを設定します。
        /// </summary>
        [Category("ACC"), DefaultValue(typeof(string), "集計期間(&D)"), Description("コントロールのテキストを設定します。")]
        public new string ControlText
        {
            // This text is visible only outside MainForm, because the MainForm layout hides Line.
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// 日付コントロールの表示形式
        /// </summary>
        /// <value>DateDisplay</value>
        [Category("ACC"), Description("日付コントロールの表示形式"), DefaultValue(typeof(DateDisplayStyle), "Month")]
        public DateDisplayStyle DisplayStyle
        {
            get
            {
                return this.RangeDate.DisplayStyle;
            }

            set
            {

                // Only two styles are kept: any value other than DateDisplay is stored as Month.
                if (value != DateDisplayStyle.DateDisplay)
                {
                    value = DateDisplayStyle.Month;
                }

                this.RangeDate.DisplayStyle = value;

                // Month style shows "月度" for fiscal months; DateDisplay shows "月" for calendar
                // months.
                if (RangeDate.DisplayStyle == DateDisplayStyle.Month)
                {
                    this.RangeDate.MonthLabel = "月度";
                }
                else
                {
                    this.RangeDate.MonthLabel = "月";
                }
            }
        }

        /// <summary>
        /// 暦（西暦、和暦）の表示形式
        /// </summary>
        [Category("ACC"), DefaultValue(typeof(CalendarStyle), "Seireki"), Description("暦（西暦、和暦）の表示形式")]
        public CalendarStyle CalendarStyle
        {
            get
            {
                return this.RangeDate.CalendarStyle;
            }

            set
            {
                // DataBindEntityToControl overwrites this from the company's KoyomiMode on each
                // bind.
                this.RangeDate.CalendarStyle = value;
            }
        }

        /// <summary>
        /// Range日付入力コントロールの範囲指定FromとToのそれぞれの直接入力の可能状態の取得／設定を行います。
        /// </summary>
        [Category("ACC"), Description("範囲日付のFromとToのそれぞれの直接入力の可能状態を切り替えます。")]
        public RangeInputTarget RangeDirectInput
        {
            get
            {
                return this.RangeDate.RangeDirectInput;
            }

            set
            {
                this.RangeDate.RangeDirectInput = value;
            }
        }

        /// <summary>
        /// Range日付入力コントロールの範囲指定FromとToのそれぞれの有効／無効の取得／設定を行います。
        /// </summary>
        [Category("ACC"), Description("範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。")]
        public RangeInputTarget RangeEnabled
        {
            get
            {
                return this.RangeDate.RangeEnabled;
            }

            set
            {
                this.RangeDate.RangeEnabled = value;
            }
        }

        /// <summary>
        /// コントロールが配置されるダイアログ、状態を設定します。
        /// </summary>
        [DefaultValue(typeof(SituationType), "Condition"), Category("ACC"), Description("コントロールが配置されるダイアログ、状態を設定します。")]
        public SituationType SituationType
        {
            get { return m_SituationType; }
            set
            {
                m_SituationType = value;
                // MainForm layout hides the title line, moves the inputs to the top-left, gives
                // the combo the configured label width and shrinks the control to the panel size.
                if (m_SituationType == SituationType.MainForm)
                {
                    this.Line.Visible = false;
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                    this.FlowLayoutPanel.Location = new Point(0, 0);
                    base.Size = this.FlowLayoutPanel.Size;
                }
                else
                {
                    this.Line.Visible = true;
                    this.Line.Enabled = true;
                    this.ComboBox.MaxLabelLength = 0;
                    // Other layouts put the panel under the title line, overlapping it by one
                    // pixel: with a Line height of 20, the panel sits at y = 19. The control size
                    // is not changed back here.
                    this.FlowLayoutPanel.Location = new Point(6, this.Line.Height - 1);
                }
            }
        }

        /// <summary>
        /// コンボボックスのラベル幅を取得、設定します。
        /// このプロパティは SituationType が SituationType.MainForm の時のみ有効です。
        /// </summary>
        [DefaultValue(typeof(int), "0"), Category("ACC"), Description("コンボボックスのラベル幅を取得、設定します。このプロパティは SituationType が SituationType.MainForm の時のみ有効です。")]
        public int MaxLabelLength
        {
            get { return this.m_MaxLabelLength; }
            set
            {
                this.m_MaxLabelLength = value;
                // Outside MainForm the value is only stored. It takes effect later, when
                // SituationType is set to MainForm or at OnLoad.
                if (SituationType == SituationType.MainForm)
                {
                    this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
                }
            }
        }

        /// <summary>
        /// 月次系の場合、年の設定方法で「自由設定」を許可するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "true"), Category("ACC"), Description("月次系の場合、年の設定方法で「自由設定」を許可するかどうかを取得または設定します。")]
        public bool AllowManual
        {
            // Set to true in the constructor. It allows manual selection only when at least one
            // past term has both a start and an end date (see DataBindEntityToControl).
            get;
            set;
        }

        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタです。<br/>
        /// </summary>
        public AccMonthlyPeriod()
        {
            // Creates the child controls and wires their events before the property defaults below
            // are assigned.
            InitializeComponent();

            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
            this.AllowManual = true;
        }

        #endregion

        #region event-handler

        /// <summary>
        /// Applies the label width and the month label again at load, so they match the final
        /// property values whatever order they were assigned in.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (this.SituationType == SituationType.MainForm)
            {
                this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
            }

            if (this.RangeDate.DisplayStyle == DateDisplayStyle.Month)
            {
                this.RangeDate.MonthLabel = "月度";
            }
            else
            {
                this.RangeDate.MonthLabel = "月";
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// ユーザーが値の入力を完了したとき、文字列として表示された日付を日付形式の文字列に変換します。
        /// </summary>
        public void CompleteCurrent()
        {
            // Forwards to the date input so that partly typed text is turned into a date before
            // values are read.
            this.RangeDate.CompleteCurrent();
        }

        /// <summary>
        /// 日付入力でFromとToの両方に入力された場合、整合性を持たせるためにFromとToを交換します。
        /// </summary>
        public void Exchange()
        {
            // Forwards to the date input, which swaps From and To when both are entered.
            this.RangeDate.Exchange();
        }

        #endregion

        #region private method

        /// <summary>
        /// エンティティからコントロールへデータをバインドします
        /// </summary>
        private void DataBindEntityToControl()
        {
            // The entity must expose a ConditionData property. If it is missing or null, the
            // method returns without changing anything.
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("ConditionData");

            if (pi == null)
            {
                return;
            }

            ConditionData conditionData = pi.GetValue(this.BindingEntity, null) as ConditionData;

            if (conditionData == null)
            {
                return;
            }

            // The lists are copied into new List instances, so later clearing of m_MonthRangeList
            // empties only the control's list and not the one in ConditionData.
            this.m_Comp = conditionData.Comp;
            this.m_PastCompTermList = new List<BEPastCompTerm>();
            this.m_PastCompTermList.AddRange(conditionData.PastCompTermList);
            this.m_MonthRangeList = new List<BEMonthRange>();
            this.m_MonthRangeList.AddRange(conditionData.MonthRangeList);
            this.m_CurrentMonthRangeList = new List<BEMonthRange>();
            this.m_CurrentMonthRangeList.AddRange(conditionData.MonthRangeList);

            // The combined month list is rebuilt only in monthly mode. Compare mode works from the
            // current-term list alone.
            if (this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly)
            {
                this.m_AllMonthRangeList = new List<BEMonthRange>();
                this.m_PastCompTermList.ForEach((BEPastCompTerm pastComp) =>
                {
                    // Skips past terms that are null or have an empty start, and months whose
                    // State is false.
                    if (pastComp != null && pastComp.StartDate != IntDate.Empty)
                    {
                        pastComp.PastMonthRangeList.ForEach((BEPastMonthRange item) =>
                        {
                            if (!item.State)
                            {
                                return;
                            }

                            // Turns each past month into a BEMonthRange with the same fields, so
                            // past and current months can sit in one list and be sorted together.
                            BEMonthRange monthRange = new BEMonthRange()
                            {
                                FromDate = item.FromDate,
                                ToDate = item.ToDate,
                                Month = item.Month,
                                HalfMode = item.HalfMode,
                                QuarterMode = item.QuarterMode,
                                State = item.State
                            };

                            this.m_AllMonthRangeList.Add(monthRange);
                        });
                    }
                });

                // Adds the active current-term months after the past ones, and the sort below puts
                // them into one timeline.
                this.m_AllMonthRangeList.AddRange(conditionData.MonthRangeList.Where(target => target.State));

                // Sorted ascending by year and then month, which is the index order that
                // AdjustToDate and AdjustFromDate count in.
                this.m_AllMonthRangeList.Sort(new MonthRangeCompare());
            }

            // Any KoyomiMode other than Seireki selects the Wareki calendar style.
            if (this.m_Comp.KoyomiMode == KoyomiMode.Seireki)
            {
                this.CalendarStyle = CalendarStyle.Seireki;
            }
            else
            {
                this.CalendarStyle = CalendarStyle.Wareki;
            }

            pi = null;
            // The stored dates are read by reflection and cast to IntDate. If a property is
            // missing, the method stops after the lists and the calendar style have already been
            // set.
            pi = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
            if (pi == null)
            {
                return;
            }

            IntDate calcDateFrom = (IntDate)pi.GetValue(this.BindingEntity, null);

            pi = this.BindingEntity.GetType().GetProperty("CalcDateTo");
            if (pi == null)
            {
                return;
            }

            IntDate calcDateTo = (IntDate)pi.GetValue(this.BindingEntity, null);

            BEMonthRange bsMonth = null;
            BEMonthRange plMonth = null;
            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    // The saved monthly type has to be read before DefineInputRange, because the
                    // limits depend on it.
                    pi = this.BindingEntity.GetType().GetProperty("CalcPeriodMonthlyType");
                    if (pi == null)
                    {
                        return;
                    }

                    this.m_CalcPeriodMonthlyType = (CalcPeriodMonthlyType)pi.GetValue(this.BindingEntity, null);

                    // Sets m_MinLimitDate and m_MaxLimitDate for the saved type. It may also move
                    // the date input's current months into that range.
                    this.DefineInputRange();

                    // Clamps the saved dates into the limits. For example, a From date before the
                    // term start becomes the term start.
                    if (calcDateFrom < m_MinLimitDate)
                    {
                        calcDateFrom = m_MinLimitDate;
                    }

                    if (calcDateTo > m_MaxLimitDate)
                    {
                        calcDateTo = m_MaxLimitDate;
                    }

                    // Looks up the months that contain the clamped dates in the combined list, so
                    // months from past terms are found as well.
                    bsMonth = MonthRangeTool.GetContainMonthRangeObject(m_AllMonthRangeList, calcDateFrom);
                    plMonth = MonthRangeTool.GetContainMonthRangeObject(m_AllMonthRangeList, calcDateTo);

                    // Manual selection is offered only if some past term has both a start and an
                    // end date, and only if AllowManual is true.
                    this.m_ManualEnabled = m_PastCompTermList.Count > 0 && m_PastCompTermList.Exists(target => target.StartDate != IntDate.Empty && target.EndDate != IntDate.Empty) ? this.AllowManual : false;

                    // A saved Manual type is turned into Current when manual is not offered, so
                    // the combo index computed from it stays inside the item list.
                    if (this.m_CalcPeriodMonthlyType == CalcPeriodMonthlyType.Manual && this.m_ManualEnabled == false)
                    {
                        this.m_CalcPeriodMonthlyType = CalcPeriodMonthlyType.Current;
                    }
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:
                    // Compare mode reads CalcPeriodCompareType and looks up months only in the
                    // current-term list.
                    pi = this.BindingEntity.GetType().GetProperty("CalcPeriodCompareType");
                    if (pi == null)
                    {
                        return;
                    }

                    this.m_CalcPeriodCompareType = (CalcPeriodCompareType)pi.GetValue(this.BindingEntity, null);

                    this.DefineInputRange();

                    if (calcDateFrom < m_MinLimitDate)
                    {
                        calcDateFrom = m_MinLimitDate;
                    }

                    if (calcDateTo > m_MaxLimitDate)
                    {
                        calcDateTo = m_MaxLimitDate;
                    }

                    bsMonth = MonthRangeTool.GetContainMonthRangeObject(this.m_MonthRangeList, calcDateFrom);
                    plMonth = MonthRangeTool.GetContainMonthRangeObject(this.m_MonthRangeList, calcDateTo);
                    break;
            }

            // The displayed values are the first day of each found month. For example, a month
            // range with Year 2023 and Month 4 gives 2023-04-01. Both are then clamped into the
            // limits again.
            IntDate fromDate = new IntDate(new DateTime(bsMonth.Year, bsMonth.Month, 1));
            IntDate toDate = new IntDate(new DateTime(plMonth.Year, plMonth.Month, 1));

            if (fromDate < m_MinLimitDate)
            {
                fromDate = m_MinLimitDate;
            }

            if (toDate > m_MaxLimitDate)
            {
                toDate = m_MaxLimitDate;
            }

            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    // Monthly mode takes the term count from the company data to number the
                    // past-term labels.
                    this.m_ClosingAccCnt = this.m_Comp.Number;
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:

                    // Compare mode disables the year part, so only months inside the current term
                    // can be entered.
                    this.RangeDate.YearEnabled = false;
                    break;
            }
            
            // Month numbers outside 1 to 12 make the method return before the combo is filled and
            // the dates are set.
            if (bsMonth.Month < 1 || bsMonth.Month > 12 || plMonth.Month < 1 || plMonth.Month > 12)
            {
                return;
            }

            // Filling the combo fires SelectedIndexChanged, which runs DefineInputRange again and
            // may move the dates. The assignments that follow put the bound values back in place.
            this.UpdateComboItems();

            this.RangeDate.FromDate = fromDate;
            this.RangeDate.ToDate = toDate;
        }

        /// <summary>
        /// コントロールからエンティティへデータをバインドします
        /// </summary>
        private void DataBindControlToEntity()
        {
            // Turns the chosen months into real dates: From becomes the FromDate of its month
            // range and To becomes the ToDate, so a full month is always covered.
            IntDate fromDate = IntDate.Empty;
            IntDate toDate = IntDate.Empty;
            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    // Monthly mode matches both year and month in the combined list, so a manual
                    // range that spans terms resolves correctly.
                    fromDate = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month).FromDate;
                    toDate = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month).ToDate;
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:
                    // Compare mode matches the month number alone, within the current-term list.
                    fromDate = MonthRangeTool.GetMonthRangeObject(this.m_MonthRangeList, this.RangeDate.FromIntDate.Month).FromDate;
                    toDate = MonthRangeTool.GetMonthRangeObject(this.m_MonthRangeList, this.RangeDate.ToIntDate.Month).ToDate;
                    break;
            }

            // CalcDateFrom is written before CalcDateTo. A missing property stops all writes after
            // it.
            PropertyInfo pi = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
            if (pi == null) { return; }
            pi.SetValue(this.BindingEntity, fromDate, null);
            pi = this.BindingEntity.GetType().GetProperty("CalcDateTo");
            if (pi == null) { return; }
            pi.SetValue(this.BindingEntity, toDate, null);

            // The selected type is written last, through the property that matches the mode.
            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    pi = this.BindingEntity.GetType().GetProperty("CalcPeriodMonthlyType");
                    if (pi == null) { return; }
                    pi.SetValue(this.BindingEntity, this.m_CalcPeriodMonthlyType, null);
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:
                    pi = this.BindingEntity.GetType().GetProperty("CalcPeriodCompareType");
                    if (pi == null) { return; }
                    pi.SetValue(this.BindingEntity, this.m_CalcPeriodCompareType, null);
                    break;

            }
        }

        /// <summary>
        /// Itemsの更新をします。
        /// </summary>
        private void UpdateComboItems()
        {
            // Clearing the items and setting SelectedIndex both fire SelectedIndexChanged. The
            // flag keeps those calls from raising the public events.
            this.m_IsInitializingComboItems = true;

            this.ComboBox.Items.Clear();

            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    if (this.m_ManualEnabled)
                    {
                        // The manual item comes first, so the index of each following item lines
                        // up with the integer value of its type.
                        this.ComboBox.Items.Add("自由設定");
                    }

                    this.ComboBox.Items.Add("当期");

                    // Adds one label per usable past-term slot and skips slots that are missing,
                    // null or have an empty start. The label number is the term count minus the
                    // years back: with Number 12 and Before2Year the label is "第10期". A YearBefore
                    // value outside the four cases adds an empty label.
                    for (int i = 0; i <= m_ClosingAccCnt; i++)
                    {
                        if (m_PastCompTermList.Count <= i || m_PastCompTermList[i] == null || m_PastCompTermList[i].StartDate == IntDate.Empty) { continue; }

                        string str = string.Empty;
                        switch (m_PastCompTermList[i].YearBefore)
                        {
                            case YearBefore.Before1Year: str = string.Format("第{0}期", this.m_ClosingAccCnt - 1); break;
                            case YearBefore.Before2Year: str = string.Format("第{0}期", this.m_ClosingAccCnt - 2); break;
                            case YearBefore.Before3Year: str = string.Format("第{0}期", this.m_ClosingAccCnt - 3); break;
                            case YearBefore.Before4Year: str = string.Format("第{0}期", this.m_ClosingAccCnt - 4); break;
                        }

                        this.ComboBox.Items.Add(str);
                    }

                    // Picks the item from the type's integer value. Without the manual item every
                    // entry sits one place to the left: a value of 2 selects index 2 with the
                    // manual item and index 1 without it.
                    if (this.m_ManualEnabled)
                    {
                        this.ComboBox.SelectedIndex = (int)this.m_CalcPeriodMonthlyType;
                    }
                    else
                    {
                        this.ComboBox.SelectedIndex = (int)this.m_CalcPeriodMonthlyType - 1;
                    }
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:

                    // Records the real index of each added type, because optional quarters and
                    // halves shift positions. For example, with no Qtr1 or Qtr2, Qtr3 lands at
                    // index 2.
                    Dictionary<CalcPeriodCompareType, int> dictionary = new Dictionary<CalcPeriodCompareType, int>();
                    int index = 0;

                    index = this.ComboBox.Items.Add(m_PeriodTextArr[0]);
                    dictionary.Add(CalcPeriodCompareType.Monthly, index);

                    index = this.ComboBox.Items.Add(m_PeriodTextArr[1]);
                    dictionary.Add(CalcPeriodCompareType.FullYear, index);

                    if (MonthRangeTool.IsExistQuarter(m_MonthRangeList, QuarterMode.Qtr1))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[2]);
                        dictionary.Add(CalcPeriodCompareType.Qtr1, index);
                    }

                    if (MonthRangeTool.IsExistQuarter(m_MonthRangeList, QuarterMode.Qtr2))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[3]);
                        dictionary.Add(CalcPeriodCompareType.Qtr2, index);
                    }

                    if (MonthRangeTool.IsExistQuarter(m_MonthRangeList, QuarterMode.Qtr3))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[4]);
                        dictionary.Add(CalcPeriodCompareType.Qtr3, index);
                    }

                    if (MonthRangeTool.IsExistQuarter(m_MonthRangeList, QuarterMode.Qtr4))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[5]);
                        dictionary.Add(CalcPeriodCompareType.Qtr4, index);
                    }

                    if (MonthRangeTool.IsExistHalf(m_MonthRangeList, HalfMode.Half1))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[6]);
                        dictionary.Add(CalcPeriodCompareType.Half1, index);
                    }

                    if (MonthRangeTool.IsExistHalf(m_MonthRangeList, HalfMode.Half2))
                    {
                        index = this.ComboBox.Items.Add(m_PeriodTextArr[7]);
                        dictionary.Add(CalcPeriodCompareType.Half2, index);
                    }

                    // A stored type whose quarter or half is not offered falls back to the first
                    // item, "月度指定".
                    if (dictionary.ContainsKey(this.m_CalcPeriodCompareType))
                    {
                        this.ComboBox.SelectedIndex = dictionary[this.m_CalcPeriodCompareType];
                    }
                    else
                    {
                        this.ComboBox.SelectedIndex = 0;
                    }

                    break;
            }

            // As a last step, if items exist but nothing is selected, the first item is selected.
            if (this.ComboBox.Items.Count > 0 && this.ComboBox.SelectedIndex == -1)
            {
                this.ComboBox.SelectedIndex = 0;
            }

            // Cleared only after the selection is final, so later user changes raise events again.
            this.m_IsInitializingComboItems = false;
        }

        /// <summary>
        /// 入力範囲の日付を定義します。
        /// </summary>
        private void DefineInputRange()
        {
            // Sets the allowed range for the current mode and type, clamps it to the supported
            // dates and moves the date input into the range if needed.
            BEPastCompTerm pastCompTerm = null;
            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    switch (this.m_CalcPeriodMonthlyType)
                    {
                        case CalcPeriodMonthlyType.Manual:
                            // Manual covers the earliest start of the current and the usable past
                            // terms, up to the current term's end.
                            this.m_MinLimitDate = this.m_Comp.StartDate;
                            this.m_PastCompTermList.ForEach(item =>
                            {
                                if (item != null && item.StartDate != IntDate.Empty)
                                {
                                    // Keeps the earlier of the two dates. For example, a minimum
                                    // of 2023-04-01 against a past start of 2022-04-01 gives
                                    // 2022-04-01.
                                    this.m_MinLimitDate = (IntDate.Compare(this.m_MinLimitDate, item.StartDate) < 0 ? this.m_MinLimitDate : item.StartDate);
                                }
                            });
                            this.m_MaxLimitDate = this.m_Comp.EndDate;
                            break;

                        case CalcPeriodMonthlyType.Current:
                            // Current uses the current term's own start and end.
                            this.m_MinLimitDate = this.m_Comp.StartDate;
                            this.m_MaxLimitDate = this.m_Comp.EndDate;
                            break;

                        case CalcPeriodMonthlyType.Pre1:
                            // A past-term type uses the bounds of the past term found by its
                            // YearBefore value.
                            pastCompTerm = this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.YearBefore1);
                            this.m_MinLimitDate = pastCompTerm.StartDate;
                            this.m_MaxLimitDate = pastCompTerm.EndDate;
                            break;

                        case CalcPeriodMonthlyType.Pre2:
                            pastCompTerm = this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.YearBefore2);
                            this.m_MinLimitDate = pastCompTerm.StartDate;
                            this.m_MaxLimitDate = pastCompTerm.EndDate;
                            break;

                        case CalcPeriodMonthlyType.Pre3:
                            pastCompTerm = this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.YearBefore3);
                            this.m_MinLimitDate = pastCompTerm.StartDate;
                            this.m_MaxLimitDate = pastCompTerm.EndDate;
                            break;

                        case CalcPeriodMonthlyType.Pre4:
                            pastCompTerm = this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.YearBefore4);
                            this.m_MinLimitDate = pastCompTerm.StartDate;
                            this.m_MaxLimitDate = pastCompTerm.EndDate;
                            break;
                    }
                    
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:
                    // Compare mode always stays inside the current term.
                    this.m_MinLimitDate = this.m_Comp.StartDate;
                    this.m_MaxLimitDate = this.m_Comp.EndDate;
                    break;
            }

            // Keeps both limits inside TormetoDate's supported range.
            if (this.m_MinLimitDate < TormetoDate.SupportMinDate)
            {
                this.m_MinLimitDate = TormetoDate.SupportMinDate;
            }

            if (this.m_MaxLimitDate > TormetoDate.SupportMaxDate)
            {
                this.m_MaxLimitDate = TormetoDate.SupportMaxDate;
            }

            // The input control's own bounds are opened to the full supported range. The term
            // limits are enforced by this class, through the clamps here and in the combo handler.
            this.RangeDate.InputFromMinDate = TormetoDate.SupportMinDate;
            this.RangeDate.InputFromMaxDate = TormetoDate.SupportMaxDate;
            this.RangeDate.InputToMinDate = TormetoDate.SupportMinDate;
            this.RangeDate.InputToMaxDate = TormetoDate.SupportMaxDate;

            // If From lies outside the limits, it moves to the first day of the month that
            // contains the minimum limit. The lookup uses the combined list in monthly mode and
            // the current-term list otherwise.
            if (this.RangeDate.FromIntDate < this.m_MinLimitDate ||
                this.RangeDate.FromIntDate > this.m_MaxLimitDate)
            {
                List<BEMonthRange> monthRangeList = this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly ? this.m_AllMonthRangeList : this.m_MonthRangeList;
                BEMonthRange entity = MonthRangeTool.GetContainMonthRangeObject(monthRangeList, this.m_MinLimitDate);
                this.RangeDate.FromIntDate = new IntDate(new DateTime(entity.Year, entity.Month, 1));
            }

            if (this.RangeDate.ToIntDate < this.m_MinLimitDate ||
                this.RangeDate.ToIntDate > this.m_MaxLimitDate)
            {
                // If To lies outside the limits, it is set directly to the maximum limit.
                this.RangeDate.ToIntDate = this.m_MaxLimitDate;
            }
        }

        /// <summary>
        /// 選択されたリストボックスのインデックスが変更されたときのイベントハンドラです。
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 values are only placeholders, replaced in compare mode before the range check
            // below.
            int monthFrom = -1;
            int monthTo = -1;
            IntDate dateFrom = default(IntDate);
            IntDate dateTo = default(IntDate);

            switch (this.ControlType)
            {
                case MonthlyPeriodConditionItemType.CalcPeriodMonthly:
                    // The reverse of the UpdateComboItems mapping: the index itself with the
                    // manual item, the index plus one without it.
                    if (this.m_ManualEnabled)
                    {
                        this.m_CalcPeriodMonthlyType = (CalcPeriodMonthlyType)this.ComboBox.SelectedIndex;
                    }
                    else
                    {
                        this.m_CalcPeriodMonthlyType = (CalcPeriodMonthlyType)this.ComboBox.SelectedIndex + 1;
                    }
                    
                    BEPastCompTerm pastCompTerm = null;
                    switch (this.m_CalcPeriodMonthlyType)
                    {
                        case CalcPeriodMonthlyType.Manual:
                            // The year is editable only in Manual, because a manual range can
                            // cross terms. Every other type is tied to a single term.
                            this.RangeDate.YearEnabled = true;
                            break;

                        case CalcPeriodMonthlyType.Current:
                            this.RangeDate.YearEnabled = false;
                            break;

                        case CalcPeriodMonthlyType.Pre1:
                            this.RangeDate.YearEnabled = false;
                            // Finds the past term whose YearBefore matches the choice. This term
                            // supplies the months for the working list below.
                            pastCompTerm = this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.Before1Year);
                            break;

                        case CalcPeriodMonthlyType.Pre2:
                            this.RangeDate.YearEnabled = false;
                            pastCompTerm =this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.Before2Year);
                            break;

                        case CalcPeriodMonthlyType.Pre3:
                            this.RangeDate.YearEnabled = false;
                            pastCompTerm =this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.Before3Year);
                            break;

                        case CalcPeriodMonthlyType.Pre4:
                            this.RangeDate.YearEnabled = false;
                            pastCompTerm =this.m_PastCompTermList.Find(target => target.YearBefore == YearBefore.Before4Year);
                            break;
                    }

                    // Rebuilds the working list from the chosen past term's active months, or from
                    // the saved current-term copy. For Manual it stays empty; the manual paths use
                    // m_AllMonthRangeList instead.
                    this.m_MonthRangeList.Clear();
                    if (pastCompTerm != null)
                    {
                        pastCompTerm.PastMonthRangeList.ForEach(item =>
                        {
                            if (!item.State)
                            {
                                return;
                            }

                            BEMonthRange monthRange = new BEMonthRange()
                            {
                                FromDate = item.FromDate,
                                ToDate = item.ToDate,
                                Month = item.Month,
                                HalfMode = item.HalfMode,
                                QuarterMode = item.QuarterMode,
                                State = item.State
                            };

                            this.m_MonthRangeList.Add(monthRange);
                        });
                    }
                    else if (this.m_CalcPeriodMonthlyType == CalcPeriodMonthlyType.Current)
                    {
                        this.m_MonthRangeList.AddRange(this.m_CurrentMonthRangeList);
                    }

                    this.RangeDate.InputFromMinDate = TormetoDate.SupportMinDate;
                    this.RangeDate.InputFromMaxDate = TormetoDate.SupportMaxDate;
                    this.RangeDate.InputToMinDate = TormetoDate.SupportMinDate;
                    this.RangeDate.InputToMaxDate = TormetoDate.SupportMaxDate;

                    // Recomputes the limits for the new type, which may move the displayed months
                    // into the newly chosen term.
                    this.DefineInputRange();

                    // Raised only for user changes, not while UpdateComboItems is refilling the
                    // combo.
                    if (this.m_IsInitializingComboItems == false && this.SelectedCalcPeriodMonthlyTypeChanged != null)
                    {
                        SelectedCalcPeriodMonthlyTypeChangedEventArgs selectedCalcPeriodMonthlyTypeChangedEventArgs = new SelectedCalcPeriodMonthlyTypeChangedEventArgs();
                        selectedCalcPeriodMonthlyTypeChangedEventArgs.CalcPeriodMonthlyType = this.m_CalcPeriodMonthlyType;

                        SelectedCalcPeriodMonthlyTypeChanged(this, selectedCalcPeriodMonthlyTypeChangedEventArgs);
                    }
                    break;

                case MonthlyPeriodConditionItemType.CalcPeriodCopare:
                    // Finds the selected label in m_PeriodTextArr and uses its position as the
                    // compare type. If no label matches, the previous type is kept.
                    for (int i = 0; i < this.m_PeriodTextArr.Length; ++i)
                    {
                        if (this.m_PeriodTextArr[i] == this.ComboBox.SelectedItem.ToString())
                        {
                            this.m_CalcPeriodCompareType = (CalcPeriodCompareType)i;
                            break;
                        }
                    }

                    PeriodDate periodDate = null;
                    switch (this.m_CalcPeriodCompareType)
                    {
                        case CalcPeriodCompareType.Monthly:
                            // Only month selection shows the date input. Every other type hides it
                            // and sets a fixed period below.
                            this.RangeDate.Visible = true;
                            break;

                        case CalcPeriodCompareType.FullYear:
                            this.RangeDate.Visible = false;
                            // The full year is the whole current term, from the company's start to
                            // its end.
                            periodDate = new PeriodDate()
                            {
                                DateFrom = this.m_Comp.StartDate,
                                DateTo = this.m_Comp.EndDate
                            };
                            break;

                        case CalcPeriodCompareType.Qtr1:
                            this.RangeDate.Visible = false;
                            // Quarter and half periods come from the current-term month ranges
                            // through MonthRangeTool.
                            periodDate = MonthRangeTool.GetQuarterPeriod(this.m_MonthRangeList, QuarterMode.Qtr1);
                            break;

                        case CalcPeriodCompareType.Qtr2:
                            this.RangeDate.Visible = false;
                            periodDate = MonthRangeTool.GetQuarterPeriod(this.m_MonthRangeList, QuarterMode.Qtr2);
                            break;

                        case CalcPeriodCompareType.Qtr3:
                            this.RangeDate.Visible = false;
                            periodDate = MonthRangeTool.GetQuarterPeriod(this.m_MonthRangeList, QuarterMode.Qtr3);
                            break;

                        case CalcPeriodCompareType.Qtr4:
                            this.RangeDate.Visible = false;
                            periodDate = MonthRangeTool.GetQuarterPeriod(this.m_MonthRangeList, QuarterMode.Qtr4);
                            break;

                        case CalcPeriodCompareType.Half1:
                            this.RangeDate.Visible = false;
                            periodDate = MonthRangeTool.GetHalfPeriod(this.m_MonthRangeList, HalfMode.Half1);
                            break;

                        case CalcPeriodCompareType.Half2:
                            this.RangeDate.Visible = false;
                            periodDate = MonthRangeTool.GetHalfPeriod(this.m_MonthRangeList, HalfMode.Half2);
                            break;
                    }

                    // Month selection leaves periodDate null, so the dates are not changed and
                    // only the event below is raised.
                    if (periodDate != null)
                    {
                        // Converts the period's start and end dates into the month numbers that
                        // contain them.
                        monthFrom = MonthRangeTool.GetContainMonth(this.m_MonthRangeList, periodDate.DateFrom);
                        monthTo = MonthRangeTool.GetContainMonth(this.m_MonthRangeList, periodDate.DateTo);

                        // Month numbers outside 1 to 12 make the handler return without setting
                        // dates or raising the event.
                        if (monthFrom < 1 || monthFrom > 12 || monthTo < 1 || monthTo > 12)
                        {
                            return;
                        }

                        // Builds each date from the period date's year and day with the found
                        // month, capping the day at that month's length. For example, day 31 in a
                        // 30-day month becomes the 30th.
                        dateFrom = IntDate.DaysInMonth(periodDate.DateFrom.Year, monthFrom) < periodDate.DateFrom.Day ? new DateTime(periodDate.DateFrom.Year, monthFrom, IntDate.DaysInMonth(periodDate.DateFrom.Year, monthFrom)) : new DateTime(periodDate.DateFrom.Year, monthFrom, periodDate.DateFrom.Day);
                        dateTo = IntDate.DaysInMonth(periodDate.DateTo.Year, monthTo) < periodDate.DateTo.Day ? new DateTime(periodDate.DateTo.Year, monthTo, IntDate.DaysInMonth(periodDate.DateTo.Year, monthTo)) : new DateTime(periodDate.DateTo.Year, monthTo, periodDate.DateTo.Day);

                        // Both dates go through ClTool.AdjustDate with the current limits before
                        // they are shown.
                        this.RangeDate.FromDate = ClTool.AdjustDate(this.m_MinLimitDate, this.m_MaxLimitDate, dateFrom);
                        this.RangeDate.ToDate = ClTool.AdjustDate(this.m_MinLimitDate, this.m_MaxLimitDate, dateTo);
                    }

                    // Raised only for user changes, not during UpdateComboItems.
                    if (this.m_IsInitializingComboItems == false && this.SelectedCalcPeriodCopareChanged != null)
                    {
                        SelectedCalcPeriodCopareChangedEventArgs selectedCalcPeriodCopareChangedEventArgs = new SelectedCalcPeriodCopareChangedEventArgs();
                        selectedCalcPeriodCopareChangedEventArgs.CalcPeriodCompareType = this.m_CalcPeriodCompareType;

                        SelectedCalcPeriodCopareChanged(this, selectedCalcPeriodCopareChangedEventArgs);
                    }
                    break;
            }
        }

        /// <summary>
        /// ユーザーが入力を完了したとき、文字列として表示された日付を補正したあと、日付形式の文字列に変換するイベント
        /// デリゲートを取得、処理を実行します。(Fromの場合)
        /// </summary>
        private void RangeDate_FixInputDateFrom(object sender, FixDateEventArgs e)
        {
            // Builds a valid date from the typed parts. The year is clamped to the IntDate range
            // and the day is capped at the month length, so 2023-02-30 becomes 2023-02-28.
            IntDate date;

            int year = e.Year;
            if(year < IntDate.MinYear)
            {
                year = IntDate.MinYear;
            }
            else if(year > IntDate.MaxYear)
            {
                year = IntDate.MaxYear;
            }
            
            int maxDaysInMonth = IntDate.DaysInMonth(year, e.Month);

            if (maxDaysInMonth < e.Day)
            {
                date = new IntDate(new DateTime(year, e.Month, maxDaysInMonth));
            }
            else
            {
                date = new IntDate(new DateTime(year, e.Month, e.Day));
            }

            // In manual monthly mode the typed year and month are matched against the combined
            // list, so a month in a past term can be chosen.
            if (this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly &&
                this.m_CalcPeriodMonthlyType == CalcPeriodMonthlyType.Manual)
            {
                e.FixedDate = ClTool.AdjustMonth(this.m_AllMonthRangeList, date.Year, date.Month);
                return;
            }

            // In every other case only the month number is matched, against the working list of
            // the selected term.
            e.FixedDate = ClTool.AdjustMonth(this.m_MonthRangeList, date.Month);
        }

        /// <summary>
        /// ユーザーが入力を完了したとき、文字列として表示された日付を補正したあと、日付形式の文字列に変換するイベント
        /// デリゲートを取得、処理を実行します。(Toの場合)
        /// </summary>
        private void RangeDate_FixInputDateTo(object sender, FixDateEventArgs e)
        {
            IntDate date;

            int year = e.Year;
            if (year < IntDate.MinYear)
            {
                year = IntDate.MinYear;
            }
            else if (year > IntDate.MaxYear)
            {
                year = IntDate.MaxYear;
            }

            int maxDaysInMonth = IntDate.DaysInMonth(year, e.Month);

            if (maxDaysInMonth < e.Day)
            {
                date = new IntDate(new DateTime(year, e.Month, maxDaysInMonth));
            }
            else
            {
                date = new IntDate(new DateTime(year, e.Month, e.Day));
            }

            // The typed year matters only on this manual path. The path below uses the month
            // alone.
            if (this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly &&
                this.m_CalcPeriodMonthlyType == CalcPeriodMonthlyType.Manual)
            {
                e.FixedDate = ClTool.AdjustMonth(this.m_AllMonthRangeList, date.Year, date.Month);
                return;
            }

            // Toの場合もFromと同じく補正を行います。
            e.FixedDate = ClTool.AdjustMonth(this.m_MonthRangeList, date.Month);
        }

       /// <summary>
        /// ユーザーが 日付入力コントロール の Fromに
        /// 日付を入力し、日付が有効な日付になると発生します。
        /// </summary>
        private void RangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            // Reports a From change only outside combo refills and only when someone is
            // subscribed.
            if (this.m_IsInitializingComboItems == false && this.FromDateChanged != null)
            {
                IntDate fromDate;

                // In Month style, the reported date is the start of the month range the chosen
                // month belongs to, not the first day of the calendar month.
                if (this.m_MonthRangeList != null && DisplayStyle == DateDisplayStyle.Month)
                {
                    BEMonthRange entity = null;

                    if (this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly)
                    {
                        // Monthly mode searches the combined list and compare mode searches the
                        // working list. Both match on year and month.
                        entity = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month);
                    }
                    else
                    {
                        entity = MonthRangeTool.GetMonthRangeObject(this.m_MonthRangeList, this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month);
                    }

                    if (entity != null)
                    {
                        fromDate = entity.FromDate;
                    }
                    else
                    {
                        // If no month range matches, the date shown in the input is reported as it
                        // is.
                        fromDate = new IntDate(new DateTime(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day));
                    }
                }
                else
                {
                    fromDate = new IntDate(new DateTime(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day));
                }

                DateChangedEventArgs dateFromChangedEventArgs = new DateChangedEventArgs(fromDate);

                FromDateChanged(this, dateFromChangedEventArgs);
            }
        }

        /// <summary>
        /// ユーザーが 日付入力コントロール の To
        /// に日付を入力し、日付が有効な日付になると発生します。
        /// </summary>
        private void RangeDate_DateChangedTo(object sender, EventArgs e)
        {
            // Works like the From handler, but reports the end date (ToDate) of the matching month
            // range.
            if (this.m_IsInitializingComboItems == false && this.ToDateChanged != null)
            {
                IntDate toDate;

                if (this.m_MonthRangeList != null && DisplayStyle == DateDisplayStyle.Month)
                {
                    BEMonthRange entity = null;

                    if (this.ControlType == MonthlyPeriodConditionItemType.CalcPeriodMonthly)
                    {
                        entity = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month);
                    }
                    else
                    {
                        entity = MonthRangeTool.GetMonthRangeObject(this.m_MonthRangeList, this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month);
                    }

                    if (entity != null)
                    {
                        toDate = entity.ToDate;
                    }
                    else
                    {
                        toDate = new IntDate(new DateTime(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day));
                    }
                }
                else
                {
                    toDate = new IntDate(new DateTime(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day));
                }

                DateChangedEventArgs dateToChangedEventArgs = new DateChangedEventArgs(toDate);

                ToDateChanged(this, dateToChangedEventArgs);
            }
        }

        /// <summary>
        /// 日付入力時にFromからフォーカスが離れるときに発生するイベントデリゲートを取得、処理を実行します。
        /// </summary>
        private void RangeDate_LeaveFrom(object sender, EventArgs e)
        {
            // Only records the side. The adjustment waits until focus leaves the whole date input.
            this.m_RangeDateType = RangeDateType.From;
        }

        /// <summary>
        /// 日付入力時にToからフォーカスが離れるときに発生するイベントデリゲートを取得、処理を実行します。
        /// </summary>
        private void RangeDate_LeaveTo(object sender, EventArgs e)
        {
            // Only records the side. RangeDate_Leave uses it to decide which date to adjust.
            this.m_RangeDateType = RangeDateType.To;
        }

        /// <summary>
        /// フォーカスを失ったときに発生する日付入力イベントデリゲートを取得、処理を実行します。
        /// </summary>
        private void RangeDate_Leave(object sender, EventArgs e)
        {
            // After editing From, To is adjusted, and after editing To, From is adjusted, so the
            // side the user just entered is kept.
            if (this.m_RangeDateType == RangeDateType.From)
            {
                this.AdjustToDate();
            }
            else if (this.m_RangeDateType == RangeDateType.To)
            {
                this.AdjustFromDate();
            }

            // Reset, so a later Leave with no recorded side adjusts nothing.
            this.m_RangeDateType = RangeDateType.None;
        }

        /// <summary>
        /// Toから検索した一年以上の日付を調節します。(月度の場合)
        /// </summary>
        private void AdjustToDate()
        {
            // Applies only to manual monthly mode, since every other type is already limited to
            // one term.
            if (this.ControlType != MonthlyPeriodConditionItemType.CalcPeriodMonthly || this.m_CalcPeriodMonthlyType != CalcPeriodMonthlyType.Manual)
            {
                return;
            }

            // Finds the positions of both months in the sorted combined list. Their difference
            // counts months: From at index 3 and To at index 17 gives 14.
            BEMonthRange monthRangeFrom = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month);
            BEMonthRange monthRangeTo = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month);
            int indexFrom = this.m_AllMonthRangeList.FindIndex(beMonthRange => beMonthRange.Year == monthRangeFrom.Year && beMonthRange.Month == monthRangeFrom.Month);
            int indexTo = this.m_AllMonthRangeList.FindIndex(beMonthRange => beMonthRange.Year == monthRangeTo.Year && beMonthRange.Month == monthRangeTo.Month);
            int range = indexTo - indexFrom;

            // When the two are 12 or more months apart, To is moved to From + 11, which makes 12
            // months inclusive; From at index 3 gives To at index 14. If the list has no entry
            // past index From + 12, the last entry is used instead.
            if (Math.Abs(range) >= 12)
            {
                if (this.m_AllMonthRangeList.Count > indexFrom + 12)
                {
                    monthRangeTo = this.m_AllMonthRangeList[indexFrom + 11];
                }
                else
                {
                    monthRangeTo = this.m_AllMonthRangeList[this.m_AllMonthRangeList.Count - 1];
                }

                // The new To is fitted to the combined list through AdjustMonth, and a popup tells
                // the user that the range was shortened to one year.
                this.RangeDate.ToIntDate = ClTool.AdjustMonth(this.m_AllMonthRangeList, monthRangeTo.Year, monthRangeTo.Month);
                this.RangeDate.ShowPopupTo("開始日付と終了日付の範囲を一年以内になるように調節しました。");
            }
        }

        /// <summary>
        /// Fromから検索した一年以上の日付を調節します。(月度の場合)
        /// </summary>
        private void AdjustFromDate()
        {
            // The same conditions as AdjustToDate: only manual monthly ranges are limited here.
            if (this.ControlType != MonthlyPeriodConditionItemType.CalcPeriodMonthly || this.m_CalcPeriodMonthlyType != CalcPeriodMonthlyType.Manual)
            {
                return;
            }

            BEMonthRange monthRangeFrom = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month);
            BEMonthRange monthRangeTo = MonthRangeTool.GetMonthRangeObject(this.m_AllMonthRangeList, this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month);
            int indexFrom = this.m_AllMonthRangeList.FindIndex(beMonthRange => beMonthRange.Year == monthRangeFrom.Year && beMonthRange.Month == monthRangeFrom.Month);
            int indexTo = this.m_AllMonthRangeList.FindIndex(beMonthRange => beMonthRange.Year == monthRangeTo.Year && beMonthRange.Month == monthRangeTo.Month);
            int range = indexTo - indexFrom;

            // When the span is 12 months or more, From is moved to To - 11. If that index would be
            // negative, the first month in the list is used: To at index 5 gives index 0.
            if (Math.Abs(range) >= 12)
            {
                if (indexTo - 11 >= 0)
                {
                    monthRangeFrom = this.m_AllMonthRangeList[indexTo - 11];
                }
                else
                {
                    monthRangeFrom = this.m_AllMonthRangeList[0];
                }

                this.RangeDate.FromIntDate = ClTool.AdjustMonth(this.m_AllMonthRangeList, monthRangeFrom.Year, monthRangeFrom.Month);
                // The notice is shown at the To side's popup here too.
                this.RangeDate.ShowPopupTo("開始日付と終了日付の範囲を一年以内になるように調節しました。");
            }
        }
        #endregion

        /// <summary>
        /// 月の範囲を年、月の順に比較します。
        /// </summary>
        private class MonthRangeCompare : IComparer<BEMonthRange>
        {
            /// <summary>
            /// Orders by year and then month, so (2023, 12) sorts before (2024, 1). Equal year and
            /// month compare as 0.
            /// </summary>
            public int Compare(BEMonthRange x, BEMonthRange y)
            {
                if (x.Year < y.Year || (x.Year == y.Year && x.Month < y.Month))
                {
                    return -1;
                }

                if (x.Year == y.Year && x.Month == y.Month)
                {
                    return 0;
                }

                return 1;
            }
        }

        /// <summary>
        /// None means that no side has been recorded since the last focus change.
        /// </summary>
        private enum RangeDateType
        {
            From,
            To,
            None
        }
    }
}
