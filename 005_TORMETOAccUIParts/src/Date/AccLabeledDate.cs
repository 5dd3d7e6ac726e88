/*
 * Provides a labeled date control for accounting screens that limits input to a company's
 * accounting term or shows it as fiscal months. AccLabeledDate extends TormetoLabeledDate and
 * keeps its term fields and the base InputMinDate/InputMaxDate in step. Entity-to-control binding
 * reads ConditionData and CalcDateFrom from BindingEntity by reflection. It fills the company,
 * month ranges and calendar style that the date handlers and ChangeDateView depend on.
 * Control-to-entity binding writes the shown date back. It can also hide the date box while the
 * control is disabled.
 */
namespace TORMETO.Acc.UIParts.Date
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Implements IAccDataBinding. Month view uses fiscal ranges from binding, and day view is
    /// limited by the stored accounting term.
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public class AccLabeledDate : TORMETO.Controls.TormetoLabeledDate, TORMETO.Acc.ClCommon.IAccDataBinding
    {
        /// <summary>
        /// Accounting term start; mirrored onto the base InputMinDate by the term setters.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_AccTermFrom;
        /// <summary>
        /// Accounting term end; mirrored onto the base InputMaxDate by the term setters.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_AccTermTo;
        /// <summary>
        /// Company from the bound ConditionData, whose StartDate and EndDate bound day view when
        /// auto adjustment is on.
        /// </summary>
        private TORMETO.Acc.BusinessEntity.BEComp m_Comp;
        /// <summary>
        /// Start of the fiscal range shown in month view, or IntDate.Empty when unresolved.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_MonthDate;

        public AccLabeledDate()
        {
            // The fields are set directly here, so the base input limits are untouched until a
            // term setter runs.
            this.m_AccTermFrom = TormetoDate.SupportMinDate;
            this.m_AccTermTo = TormetoDate.SupportMaxDate;
            this.m_MonthDate = IntDate.Empty;
            // Hooks the DateChanged and FixInputDate handlers.
            this.InitializeComponent();
            base.Date = DateTime.Now;
            this.YearEnabled = false;
            this.AutoChangeDateView = false;
            this.MessageCaption = string.Empty;
            this.ProgramName = string.Empty;
            this.AutoAdjastByCompTerm = true;
        }

        /// <summary>
        /// Backing value for EmptyIfDisabled; read together with Enabled whenever the box
        /// visibility is recomputed.
        /// </summary>
        private bool m_EmptyIfDisabled;

        /// <summary>使えない間は日付を出さないか（日付が決まるまで仮の日付を見せないとき）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool EmptyIfDisabled
        {
            get { return this.m_EmptyIfDisabled; }
            // Applies the new setting to the date box at once, without waiting for an Enabled
            // change.
            set { this.m_EmptyIfDisabled = value; this.UpdateEmptyIfDisabled(); }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Lets the base run first, then recomputes visibility from the new Enabled value.
            base.OnEnabledChanged(e);
            this.UpdateEmptyIfDisabled();
        }

        private void UpdateEmptyIfDisabled()
        {
            // Hides the date box only when the flag is set and the control is disabled; every
            // other combination shows it.
            this.DateBox.Visible = !(this.m_EmptyIfDisabled && !this.Enabled);
        }

        /// <summary>
        /// When false, FixInputDate leaves the entered date alone and day view keeps the wide-open
        /// term.
        /// </summary>
        [Description("日付を会計期間内で自動的に調節するかどうかを設定します。\r\n条件指示との連動を行う場合に会計期間を跨いだ日付入力を行いたい場合にはfalseを設定してください。"), DefaultValue(true), Category("ACC")]
        public bool AutoAdjastByCompTerm { get; set; }

        /// <summary>
        /// Checked only by the DisplayStyle setter, which calls ChangeDateView on a real style
        /// change when this is true.
        /// </summary>
        [DefaultValue(false), Category("ACC"), Description("日付コントロールの表示形式が変更された際に表示されている日付を自動的に年月日or月度切替を行うかどうかを取得または設定します。このプロパティは条件指示ダイアログで使用される場合に true に設定されることを想定しています。")]
        public bool AutoChangeDateView { get; set; }

        /// <summary>
        /// Entity accessed by reflection in BindData; only ConditionData and CalcDateFrom are used,
        /// and a null value disables binding.
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public object BindingEntity { get; set; }

        [Category("ACC"), Description("会計期間の期末日を設定します。"), DefaultValue(typeof(TormetoDate), "SupportMaxDate"), Browsable(true)]
        public DateTime AccTermTo
        {
            get
            {
                // Built from the IntDate parts, so no time of day is carried.
                return new DateTime(this.m_AccTermTo.Year, this.m_AccTermTo.Month, this.m_AccTermTo.Day);
            }
            set
            {
                // Lowers the minimum first when it lies after the new end, keeping the base range
                // ordered; for example, a minimum of day 10 with a new end of day 5 leaves both on
                // day 5.
                if (base.InputMinDate > value)
                {
                    base.InputMinDate = value;
                }
                base.InputMaxDate = value;
                // The field is stored through AccTermIntDateTo, which repeats the limit check;
                // Refresh then redraws with the new limits.
                this.AccTermIntDateTo = new TORMETO.BaseFramework.IntDate(value);
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("ACC"), DefaultValue(typeof(TormetoDate), "SupportMaxDate"), Description("会計期間の期末日を設定します。")]
        public TORMETO.BaseFramework.IntDate AccTermIntDateTo
        {
            get
            {
                return this.m_AccTermTo;
            }
            set
            {
                // The IntDate is turned into a DateTime for the comparison with the base limits.
                DateTime date = new DateTime(value.Year, value.Month, value.Day);
                if (base.InputMinDate > date)
                {
                    base.InputMinDate = date;
                }
                base.InputMaxDate = date;
                this.m_AccTermTo = value;
            }
        }

        [Description("会計期間の期首日を設定します。"), Browsable(true), Category("ACC"), DefaultValue(typeof(TormetoDate), "SupportMinDate")]
        public DateTime AccTermFrom
        {
            get
            {
                return new DateTime(this.m_AccTermFrom.Year, this.m_AccTermFrom.Month, this.m_AccTermFrom.Day);
            }
            set
            {
                // Raises the maximum first when the new start lies after it, so the base range
                // never inverts.
                if (base.InputMaxDate < value)
                {
                    base.InputMaxDate = value;
                }
                base.InputMinDate = value;
                this.AccTermIntDateFrom = new TORMETO.BaseFramework.IntDate(value);
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("ACC"), Description("会計期間の期首日を設定します。"), DefaultValue(typeof(TormetoDate), "SupportMinDate")]
        public TORMETO.BaseFramework.IntDate AccTermIntDateFrom
        {
            get
            {
                return this.m_AccTermFrom;
            }
            set
            {
                // Same conversion and ordering as the end setter, without a redraw.
                DateTime date = new DateTime(value.Year, value.Month, value.Day);
                if (base.InputMaxDate < date)
                {
                    base.InputMaxDate = date;
                }
                base.InputMinDate = date;
                this.m_AccTermFrom = value;
            }
        }

        [Description("日付コントロールの表示形式"), Category("ACC"), DefaultValue(typeof(TORMETO.Controls.DateDisplayStyle), "YearMonthDay")]
        public TORMETO.Controls.DateDisplayStyle DisplayStyle
        {
            get
            {
                return base.DisplayStyle;
            }
            set
            {
                // Remembers the old style so the comparison after coercion can detect a real
                // switch.
                TORMETO.Controls.DateDisplayStyle displayStyle = base.DisplayStyle;
                // Any style other than YearMonthDay becomes YearMonth, so only two views exist.
                if (value != TORMETO.Controls.DateDisplayStyle.YearMonthDay)
                {
                    value = TORMETO.Controls.DateDisplayStyle.YearMonth;
                }
                base.DisplayStyle = value;
                if (base.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
                {
                    // The month caption reads "月度" in month view and "月" in day view.
                    base.MonthLabel = "月度";
                }
                else
                {
                    base.MonthLabel = "月";
                }
                // Because value is already coerced, re-assigning a non-day style in month view
                // does not trigger ChangeDateView.
                if (this.AutoChangeDateView && (value != displayStyle))
                {
                    this.ChangeDateView(value, base.IntDate);
                }
            }
        }

        /// <summary>
        /// Returns IntDate.Empty in day view whatever is stored; only the handlers and
        /// ChangeDateView assign it.
        /// </summary>
        [Browsable(false)]
        public TORMETO.BaseFramework.IntDate MonthDate
        {
            get
            {
                if (this.DisplayStyle != TORMETO.Controls.DateDisplayStyle.YearMonthDay)
                {
                    return this.m_MonthDate;
                }
                return IntDate.Empty;
            }
            private set
            {
                this.m_MonthDate = value;
            }
        }

        [Browsable(false)]
        public string MessageCaption { get; set; }

        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// Fiscal month ranges owned by the control; null until entity-to-control binding has run.
        /// </summary>
        internal List<TORMETO.Acc.BusinessEntity.BEMonthRange> MonthRangeList { get; private set; }

        [Description("年の有効状態を設定します。"), DefaultValue(false), Category("ACC")]
        public bool YearEnabled
        {
            get
            {
                return base.YearEnabled;
            }
            set
            {
                base.YearEnabled = value;
            }
        }

        /// <summary>
        /// In month view, records the start of the fiscal range for the shown month; MonthDate is
        /// left as it was when no range matches.
        /// </summary>
        private void AccLabeledDate_DateChanged(object sender, EventArgs e)
        {
            if (this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
            {
                TORMETO.Acc.BusinessEntity.BEMonthRange monthRangeObject = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetMonthRangeObject(this.MonthRangeList, base.IntDate.Month);
                if (monthRangeObject != null)
                {
                    this.MonthDate = monthRangeObject.FromDate;
                }
            }
        }

        /// <summary>
        /// Fills e.FixedDate with a corrected date when auto adjustment is on.
        /// </summary>
        private void AccLabeledDate_FixInputDate(object sender, FixDateEventArgs e)
        {
            // Reset first so a stale month start never survives a new input.
            this.MonthDate = IntDate.Empty;
            if (this.AutoAdjastByCompTerm)
            {
                TORMETO.BaseFramework.IntDate date;
                int num = IntDate.DaysInMonth(e.Year, e.Month);
                // Days beyond the month's length are cut to the last day; for example, day 30
                // entered for a 28-day February becomes day 28.
                if (num < e.Day)
                {
                    date = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, num));
                }
                else
                {
                    date = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, e.Day));
                }
                if (this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
                {
                    // Month view takes its fixed date from AdjustMonth over the ranges and updates
                    // MonthDate from the range for e.Month.
                    e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustMonth(this.MonthRangeList, date.Month);
                    TORMETO.Acc.BusinessEntity.BEMonthRange monthRangeObject = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetMonthRangeObject(this.MonthRangeList, e.Month);
                    if (monthRangeObject != null)
                    {
                        this.MonthDate = monthRangeObject.FromDate;
                    }
                }
                else
                {
                    // Day view passes the clamped date to AdjustDate with the accounting term as
                    // bounds.
                    e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustDate((TORMETO.BaseFramework.IntDate) this.AccTermFrom, (TORMETO.BaseFramework.IntDate) this.AccTermTo, date);
                }
            }
        }

        /// <summary>
        /// Re-places the date for a new style. It returns at once without MonthRangeList, which
        /// binding sets only after m_Comp.
        /// </summary>
        private void ChangeDateView(TORMETO.Controls.DateDisplayStyle style, TORMETO.BaseFramework.IntDate date)
        {
            if (this.MonthRangeList != null)
            {
                // Moving to day view shows the first day of the period containing the month and,
                // with auto adjustment, restores the company term.
                if (style == TORMETO.Controls.DateDisplayStyle.YearMonthDay)
                {
                    TORMETO.Acc.BusinessEntity.PeriodDate containPeriod = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetContainPeriod(this.MonthRangeList, date.Month);
                    if (containPeriod != null)
                    {
                        base.Date = (DateTime) containPeriod.DateFrom;
                    }
                    if (this.AutoAdjastByCompTerm)
                    {
                        this.AccTermFrom = (DateTime) this.m_Comp.StartDate;
                        this.AccTermTo = (DateTime) this.m_Comp.EndDate;
                    }
                }
                else
                {
                    // Moving to month view first widens the term to the full IntDate range before
                    // setting the month's first day.
                    this.AccTermFrom = (DateTime) IntDate.MinDate;
                    this.AccTermTo = (DateTime) IntDate.MaxDate;
                    this.MonthDate = IntDate.Empty;
                    // The fiscal month holding the date decides the display: day 1 of that month
                    // in the range's Year, with MonthDate set to the range start. With no range,
                    // both stay as they were after the reset.
                    int containMonth = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetContainMonth(this.MonthRangeList, date);
                    TORMETO.Acc.BusinessEntity.BEMonthRange monthRangeObject = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetMonthRangeObject(this.MonthRangeList, containMonth);
                    if (monthRangeObject != null)
                    {
                        this.MonthDate = monthRangeObject.FromDate;
                        base.IntDate = new TORMETO.BaseFramework.IntDate(new DateTime(monthRangeObject.Year, containMonth, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when BindingEntity is set; direction values other than the two cases are
        /// ignored.
        /// </summary>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            if (this.BindingEntity != null)
            {
                switch (direction)
                {
                    case TORMETO.Controls.DataBindingDirection.ControlToEntity:
                        this.DataBindControlToEntity();
                        break;

                    case TORMETO.Controls.DataBindingDirection.EntityToControl:
                        this.DataBindEntityToControl();
                        break;
                }
            }
        }

        /// <summary>
        /// Month view writes the start of the period containing the shown month to CalcDateFrom,
        /// and writes nothing if there is none; day view writes the shown date.
        /// </summary>
        private void DataBindControlToEntity()
        {
            PropertyInfo property = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
            if (property != null)
            {
                TORMETO.BaseFramework.IntDate intDate;
                if (this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
                {
                    TORMETO.Acc.BusinessEntity.PeriodDate date2 = TORMETO.Acc.BusinessEntity.MonthRangeTool.GetContainPeriod(this.MonthRangeList, base.IntDate.Month);
                    if (date2 == null)
                    {
                        return;
                    }
                    intDate = date2.DateFrom;
                }
                else
                {
                    intDate = base.IntDate;
                }
                // CalcDateFrom has to be writable and accept an IntDate.
                property.SetValue(this.BindingEntity, intDate, null);
            }
        }

        /// <summary>
        /// Pulls company, term, ranges and calendar style from ConditionData, then shows
        /// CalcDateFrom; it stops quietly if either property is absent or ConditionData is not a
        /// ConditionData.
        /// </summary>
        private void DataBindEntityToControl()
        {
            PropertyInfo property = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (property != null)
            {
                ConditionData data = property.GetValue(this.BindingEntity, null) as ConditionData;
                if (data != null)
                {
                    property = null;
                    this.m_Comp = data.Comp;
                    // Day view with auto adjustment uses the company term; any other case leaves
                    // input unbounded within IntDate.
                    if ((this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonthDay) && this.AutoAdjastByCompTerm)
                    {
                        this.AccTermFrom = (DateTime) this.m_Comp.StartDate;
                        this.AccTermTo = (DateTime) this.m_Comp.EndDate;
                    }
                    else
                    {
                        this.AccTermFrom = (DateTime) IntDate.MinDate;
                        this.AccTermTo = (DateTime) IntDate.MaxDate;
                    }
                    // A fresh list receives copies of the range references, so the source list can
                    // change later without affecting the control.
                    this.MonthRangeList = new List<TORMETO.Acc.BusinessEntity.BEMonthRange>();
                    this.MonthRangeList.AddRange(data.MonthRangeList);
                    // Only Seireki selects the Seireki calendar; any other KoyomiMode shows
                    // Wareki.
                    if (data.Comp.KoyomiMode == TORMETO.BaseFramework.KoyomiMode.Seireki)
                    {
                        base.CalendarStyle = TORMETO.Controls.CalendarStyle.Seireki;
                    }
                    else
                    {
                        base.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
                    }
                    // The date is read last because ChangeDateView depends on the range list
                    // loaded above.
                    property = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
                    if (property != null)
                    {
                        // Unboxed as IntDate, so the entity must hold that type.
                        TORMETO.BaseFramework.IntDate date = (TORMETO.BaseFramework.IntDate) property.GetValue(this.BindingEntity, null);
                        // In month view the date is snapped to its fiscal month; in day view it is
                        // displayed directly.
                        if (this.DisplayStyle != TORMETO.Controls.DateDisplayStyle.YearMonthDay)
                        {
                            this.ChangeDateView(this.DisplayStyle, date);
                        }
                        else
                        {
                            base.IntDate = date;
                        }
                    }
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Releases designer components only on explicit disposal, before the base cleans up.
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AccLabeledDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccLabeledDate";
            this.Size = new System.Drawing.Size(238, 20);
            this.DateChanged += new System.EventHandler(this.AccLabeledDate_DateChanged);
            this.FixInputDate += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.AccLabeledDate_FixInputDate);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
