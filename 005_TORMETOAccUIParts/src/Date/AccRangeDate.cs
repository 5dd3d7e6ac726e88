/*
 * Combines a WinForms date range input with a company's accounting term and a month-period (月度)
 * view. BindData moves data through reflection. Entity-to-control reads ConditionData (company,
 * month ranges) and CalcDateFrom/CalcDateTo from the entity. Control-to-entity writes
 * CalcDateFrom/CalcDateTo back. In YearMonthDay style the control shows real dates limited to the
 * accounting term. In YearMonthDayEx style each end shows the first day of a month period, and the
 * period's boundary dates are kept in MonthDateFrom/MonthDateTo. The FixInputDate handlers clamp
 * typed dates, and ChangeDateView converts between the two views. Entity-to-control binding must
 * run first, because MonthRangeList and m_Comp are filled only there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using TORMETO.Acc;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Date
{
    /// <summary>
    /// 会計期間対応 日付コントロール
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public class AccRangeDate : TORMETO.Controls.TormetoRangeDate, TORMETO.Acc.ClCommon.IAccDataBinding
    {
        #region プロパティ
        /// <summary>
        /// 範囲の入力欄を枠で囲むか
        /// </summary>
        [DefaultValue(false)]
        public bool RangeBorder
        {
            // Any style other than None reads as true, so a Fixed3D border set elsewhere also
            // reports true. Setting the property only switches between None and FixedSingle.
            get { return this.BorderStyle != System.Windows.Forms.BorderStyle.None; }
            set { this.BorderStyle = value ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        #region IAccDataBinding

        /// <summary>
        /// 対象データクラス
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity { get; set; }

        /// <summary>
        /// データバインド
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(DataBindingDirection direction)
        {
            // With no entity attached, neither direction does anything, so BindData can be called
            // before an entity is assigned.
            if (this.BindingEntity == null) return;
            switch (direction) {
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;

                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;
            }
        }

        /// <summary>
        /// メッセージ用キャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// プログラム名（プログラムによって、処理を変更）
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }
        #endregion
        
        #region
        /// <summary>
        /// These backing fields start at the widest supported range, so before binding the term
        /// limits do not restrict input.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_AccTermFrom = TormetoDate.SupportMinDate;
        private TORMETO.BaseFramework.IntDate m_AccTermTo = TormetoDate.SupportMaxDate;

        /// <summary>
        /// Null until DataBindEntityToControl runs. ChangeDateView and DataBindControlToEntity
        /// return early while it is null. The list is a fresh copy of the entity's month ranges, so
        /// later changes to that entity list are not seen here.
        /// </summary>
        internal List<BEMonthRange> MonthRangeList { get; private set; }

        /// <summary>
        /// 会計期首日の取得または設定を行います。
        /// </summary>
        [Category("ACC")]
        [Browsable(true)]
        [Description("会計期間の期首日を設定します。")]
        [DefaultValue(typeof(TORMETO.Controls.TormetoDate), "SupportMinDate")]
        public DateTime AccTermFrom
        {
            get
            {
                // Builds a DateTime from the stored IntDate's year, month and day. The value
                // therefore has no time part.
                return new DateTime(m_AccTermFrom.Year, m_AccTermFrom.Month, m_AccTermFrom.Day);
            }
            set
            {
                // The AccTermIntDateFrom setter already pushes the new lower limit to both input
                // boxes. The call to Refresh comes between that and the repeated assignment below.
                this.AccTermIntDateFrom = new IntDate(value);
                this.Refresh();

                this.InputFromMinDate = this.AccTermIntDateFrom;
                this.InputToMinDate = this.AccTermIntDateFrom;
            }
        }

        /// <summary>
        /// 会計期末日の取得または設定を行います。
        /// </summary>
        [Category("ACC")]
        [Browsable(true)]
        [Description("会計期間の期末日を設定します。")]
        [DefaultValue(typeof(TORMETO.Controls.TormetoDate), "SupportMaxDate")]
        public DateTime AccTermTo
        {
            get
            {
                return new DateTime(m_AccTermTo.Year, m_AccTermTo.Month, m_AccTermTo.Day);
            }
            set
            {
                // Mirrors AccTermFrom. The new end of the term becomes the upper input limit for
                // both the from and to boxes.
                this.AccTermIntDateTo = new IntDate(value);
                this.Refresh();

                this.InputFromMaxDate = this.AccTermIntDateTo;
                this.InputToMaxDate = this.AccTermIntDateTo;
            }
        }

        /// <summary>
        /// 会計期首日の取得または設定を行います。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("ACC")]
        [Browsable(true)]
        [Description("会計期間の期首日を設定します。")]
        [DefaultValue(typeof(TORMETO.Controls.TormetoDate), "SupportMinDate")]
        public IntDate AccTermIntDateFrom
        {
            get
            {
                return m_AccTermFrom;
            }
            set
            {
                // Only the field and the two lower input limits change; no repaint is requested.
                // Use AccTermFrom when the display must refresh.
                m_AccTermFrom = value;

                this.InputFromMinDate = this.AccTermIntDateFrom;
                this.InputToMinDate = this.AccTermIntDateFrom;
            }
        }

        /// <summary>
        /// 会計期末日の取得または設定を行います。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("ACC")]
        [Browsable(true)]
        [Description("会計期間の期末日を設定します。")]
        [DefaultValue(typeof(TORMETO.Controls.TormetoDate), "SupportMaxDate")]
        public IntDate AccTermIntDateTo
        {
            get
            {
                return m_AccTermTo;
            }
            set
            {
                // Same as AccTermIntDateFrom, but for the upper input limits of both boxes.
                m_AccTermTo = value;

                this.InputFromMaxDate = this.AccTermIntDateTo;
                this.InputToMaxDate = this.AccTermIntDateTo;
            }
        }

        #endregion
        #region
        /// <summary>年の有効状態を設定します。</summary>
        [Category("ACC")]
        [DefaultValue(false)]
        [Description("年の有効状態を設定します。")]
        public new bool YearEnabled
        {
            get
            {
                // Reads and writes the base value unchanged. The constructor sets it to false,
                // which matches the declared DefaultValue.
                return base.YearEnabled;
            }
            set
            {
                base.YearEnabled = value;
            }
        }

        /// <summary>
        /// 画面に表示する日付の表示形式
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(TORMETO.Controls.DateDisplayStyle), "YearMonthDay")]
        [Description("日付コントロールの表示形式")]
        public new DateDisplayStyle DisplayStyle
        {
            get
            {
                return base.DisplayStyle;
            }
            set
            {
                // The old style is captured before remapping so that a real change can be detected
                // afterwards.
                var oldStyle = base.DisplayStyle;

                // YearMonthDay以外が指定されたら、YearMonthDayExに読み替えて登録するようにする。
                // 表示上はYearMonthDayExの時は月度表示、それ以外は従来通りの表示。
                if (value != DateDisplayStyle.YearMonthDay)
                {
                    // Only two styles are ever stored. For example, if the control is already in
                    // YearMonthDayEx, setting another non-YearMonthDay style maps to the same
                    // value, so no view conversion happens below.
                    value = DateDisplayStyle.YearMonthDayEx;
                }                

                base.DisplayStyle = value;

                // The month caption follows the stored style: 月度 for the month-period view and 月
                // for plain dates.
                if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
                {
                    this.MonthLabel = "月度";
                }
                else
                {
                    this.MonthLabel = "月";
                }

                // 表示形式が変更された場合に自動的に日付の表示を切り替えるかどうか
                if (this.AutoChangeDateView && value != oldStyle)
                {
                    // Converts the currently shown dates to the new view. This does nothing until
                    // entity binding has filled MonthRangeList.
                    this.ChangeDateView(value, this.FromIntDate, this.ToIntDate);
                }
            }
        }

        /// <summary>
        /// 表示形式が変更された場合に自動的に日付の表示を年月日形式/月度形式切替を行うかどうかを取得または設定します。
        /// </summary>
        /// <remarks>
        /// このプロパティは条件指示ダイアログで使用される場合に true に設定されることを想定しています。
        /// </remarks>
        [Category("ACC")]
        [DefaultValue(false)]
        [Description("日付コントロールの表示形式が変更された際に表示されている日付を自動的に年月日or月度切替を行うかどうかを取得または設定します。このプロパティは条件指示ダイアログで使用される場合に true に設定されることを想定しています。")]
        public bool AutoChangeDateView { get; set; }

        /// <summary>月度開始日</summary>
        /// <remarks>
        /// コントロール内の日付のうち、先頭のものが月度で表示されている場合に、該当月の月度開始日が登録される。
        /// </remarks>
        [Browsable(false)]
        public IntDate MonthDateFrom
        {
            get
            {
                //月度表示でない場合は、0が入っているように見えるようにする。
                if (this.DisplayStyle != DateDisplayStyle.YearMonthDay)
                {
                    // Any stored style other than YearMonthDay is YearMonthDayEx, so the stored
                    // period start is returned only in month-period view.
                    return m_MonthDateFrom;
                }
                // In plain date view callers always see Empty, even if the field still holds an
                // earlier value.
                return IntDate.Empty;
            }
            private set
            {
                m_MonthDateFrom = value;
            }
        }
        /// <summary>
        /// Written by the fix-input and date-changed handlers and by ChangeDateView. It is read
        /// only through MonthDateFrom.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_MonthDateFrom = IntDate.Empty;

        /// <summary>月度終了日</summary>
        /// <remarks>
        /// コントロール内の日付のうち、末尾のものが月度で表示されている場合に、該当月の月度終了日が登録される。
        /// </remarks>
        [Browsable(false)]
        public IntDate MonthDateTo
        {
            get
            {
                //月度表示でない場合は、0が入っているように見えるようにする。
                if (this.DisplayStyle != DateDisplayStyle.YearMonthDay)
                {
                    return m_MonthDateTo;
                }
                return IntDate.Empty;
            }
            private set
            {
                m_MonthDateTo = value;
            }
        }
        /// <summary>
        /// Counterpart of m_MonthDateFrom for the end of the range, holding the last day of the
        /// shown month period.
        /// </summary>
        private TORMETO.BaseFramework.IntDate m_MonthDateTo = IntDate.Empty;

        /// <summary>
        /// 会計期間内で日付を調整する機能のOn/Off
        /// </summary>
        /// <remarks>
        /// 条件指示ダイアログで使用された場合は、外部連動の機能に影響がでるため、Falseとすること。
        /// </remarks>
        [Category("ACC")]
        [DefaultValue(true)]
        [Description("日付を会計期間内で自動的に調節するかどうかを設定します。\r\n条件指示との連動を行う場合に会計期間を跨いだ日付入力を行いたい場合にはfalseを設定してください。")]
        public bool AutoAdjastByCompTerm { get; set; }
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コントロールを初期化
        /// </summary>
        public AccRangeDate()
        {
            this.InitializeComponent();

            // Writing through base avoids the hiding properties of this class. Both ends start at
            // the current date.
            base.FromDate = DateTime.Now;
            base.ToDate = DateTime.Now;
            base.YearEnabled = false;
            this.AutoChangeDateView = false;

            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
            // Term adjustment is on by default, so the fix-input handlers clamp dates unless a
            // caller turns this off.
            this.AutoAdjastByCompTerm = true;
        }
        #endregion

        #region イベントメソッド

        #region データバインド
        /// <summary>
        /// オブジェクト→コントロール
        /// </summary>
        private void DataBindEntityToControl()
        {
            //Entitiyから会計データのオブジェクトを取得
            var prop = this.BindingEntity.GetType().GetProperty("ConditionData");
            // A missing ConditionData property, or a value that is not a ConditionData, ends
            // binding silently and leaves the control as it was.
            if (prop == null) return;
            var conditionData = prop.GetValue(this.BindingEntity, null) as ConditionData;
            if (conditionData == null) return;

            var comp = conditionData.Comp;
            // Kept so that ChangeDateView can restore the company's term when switching back to
            // YearMonthDay.
            this.m_Comp = comp;

            //表示に使用する会計期間を設定
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDay && this.AutoAdjastByCompTerm)
            {
                // The term limits are applied only in plain date view with adjustment on. In
                // month-period view, ChangeDateView widens the limits to the full IntDate range
                // instead.
                this.AccTermFrom = (DateTime)comp.StartDate;
                this.AccTermTo = (DateTime)comp.EndDate;
            }

            // コントロールの会計期間を取得
            this.MonthRangeList = new List<BEMonthRange>();
            // AddRange copies the element references into the new list, so the control keeps its
            // own list object.
            this.MonthRangeList.AddRange(conditionData.MonthRangeList);

            if (this.AutoAdjastByCompTerm)
            {
                // The calendar style is chosen only when adjustment is on. Seireki mode gives the
                // Seireki calendar, and every other mode gives Wareki.
                if (comp.KoyomiMode == KoyomiMode.Seireki)
                {
                    //会計年度
                    this.CalendarStyle = CalendarStyle.Seireki;
                }
                else
                {
                    //任意会計年度
                    this.CalendarStyle = CalendarStyle.Wareki;
                }
            }

            //取得したEntityにスキーマは揃っているとする。
            //Entityから日付を取得する。
            prop = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
            // By this point m_Comp, the term and MonthRangeList are already updated. A missing
            // date property therefore leaves them changed while the dates stay as before.
            if (prop == null) return;
            // This is a direct cast, so a property of another type throws instead of returning.
            IntDate fromDate = (IntDate)prop.GetValue(this.BindingEntity, null);

            prop = this.BindingEntity.GetType().GetProperty("CalcDateTo");
            if (prop == null) return;
            IntDate toDate = (IntDate)prop.GetValue(this.BindingEntity, null);

            //月度表示
            if (this.DisplayStyle != DateDisplayStyle.YearMonthDay)
            {
                // In month-period view the real entity dates are converted into month-period
                // display, and MonthDateFrom/MonthDateTo are filled.
                this.ChangeDateView(this.DisplayStyle, fromDate, toDate);
            }
            else
            {
                // In plain view the entity dates are shown as they are. The input limits may
                // already have been narrowed to the company term above.
                this.FromIntDate = fromDate;
                this.ToIntDate = toDate;
            }
        }

        /// <summary>
        /// コントロール→オブジェクト
        /// </summary>
        private void DataBindControlToEntity()
        {
            // No entity-to-control binding has happened yet, so there are no month ranges and the
            // entity is left untouched.
            if (this.MonthRangeList == null) return;

            IntDate fromDate;
            IntDate toDate;

            //月度表示
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
            {
                //表示している月度から、月度の開始日と終了日を取得する。
                PeriodDate periodFrom = MonthRangeTool.GetContainPeriod(this.MonthRangeList, this.FromIntDate.Month);
                // The month of each shown date is taken as a period number. The start of the from
                // period and the end of the to period become the real range.
                PeriodDate periodTo = MonthRangeTool.GetContainPeriod(this.MonthRangeList, this.ToIntDate.Month);
                // If either month has no matching period, nothing is written to the entity.
                if (periodFrom == null || periodTo == null) return;

                fromDate = periodFrom.DateFrom;
                toDate = periodTo.DateTo;
            }
            else
            {
                // In plain view the shown dates are written back as they are.
                fromDate = this.FromIntDate;
                toDate = this.ToIntDate;
            }

            //取得したEntityにスキーマは揃っているとする。
            //ControlからEntityへ値を設定する。

            var prop = this.BindingEntity.GetType().GetProperty("CalcDateFrom");
            // CalcDateFrom is written before CalcDateTo is looked up. If only CalcDateTo is
            // missing, the entity ends up with a new from date and an old to date.
            if (prop == null) return;
            prop.SetValue(this.BindingEntity, fromDate, null);

            prop = this.BindingEntity.GetType().GetProperty("CalcDateTo");
            // A missing CalcDateTo property silently skips the second write.
            if (prop == null) return;
            prop.SetValue(this.BindingEntity, toDate, null);
        }
        #endregion

        /// <summary>
        /// 期間の開始日付が変更された際の処理
        /// 変更された値に対して調整を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_FixInputDateFrom(object sender, FixDateEventArgs e)
        {
            // Cleared first, so the period start is Empty even when adjustment is off. It is also
            // Empty when no matching period is found below.
            this.MonthDateFrom = TORMETO.BaseFramework.IntDate.Empty;

            //会計期間内での自動調整を行わない場合は、調整しない。
            if (!this.AutoAdjastByCompTerm) return;

            //（入力した月に存在する日付に対して　且つ　年と月は入力値に限定される）
            TORMETO.BaseFramework.IntDate inputDate;
            //入力した月の最終日を超える日付が入力された場合の対策
            int daysInMonth = TORMETO.BaseFramework.IntDate.DaysInMonth(e.Year, e.Month);
            // Clamps an overlong day to the month's end. For example, 2023, month 2, day 31 gives
            // DaysInMonth 28, so the input becomes 2023-02-28. Clamping never changes the year or
            // month.
            if (daysInMonth < e.Day)
            {
                //入力した月と合致する最終日とする
                inputDate = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, daysInMonth));
            }
            else
            {
                //入力通りに登録する
                inputDate = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, e.Day));
            }

            // In month-period view the fixed date comes from the matching month range. Here the
            // term limits are the full IntDate range set by ChangeDateView, so AdjustDate is not
            // used.
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
            {
                //会計期間内の入力月度と一致する月度データを取得
                e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustMonth(this.MonthRangeList, inputDate.Month);

                //入力された月度から、月度の開始日を取得
                TORMETO.Acc.BusinessEntity.BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, e.Month);
                // e.Month equals inputDate.Month, because clamping only changes the day. The
                // period start is recorded only if that month has a range.
                if (monthRange != null)
                {
                    this.MonthDateFrom = monthRange.FromDate;
                }
            }
            else
            {
                //会計期間内に収まるように日付を調整
                e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustDate((IntDate)this.AccTermFrom, (IntDate)this.AccTermTo, inputDate);
            }
        }

        /// <summary>
        /// 終了日付が変更された場合の機能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_FixInputDateTo(object sender, FixDateEventArgs e)
        {
            // Same flow as the from handler, but for the end of the range: it clears MonthDateTo,
            // clamps the day, then adjusts by month or by term.
            this.MonthDateTo = TORMETO.BaseFramework.IntDate.Empty;

            //会計期間内での自動調整を行わない場合は、調整しない。
            if (!this.AutoAdjastByCompTerm) return;

            //（入力した月に存在する日付に対して　且つ　年と月は入力値に限定される）
            TORMETO.BaseFramework.IntDate inputDate;
            //入力した月の最終日を超える日付が入力された場合の対策
            int daysInMonth = TORMETO.BaseFramework.IntDate.DaysInMonth(e.Year, e.Month);
            // Example: 2024, month 4, day 31 gives DaysInMonth 30, so the input becomes
            // 2024-04-30.
            if (daysInMonth < e.Day)
            {
                //入力した月と合致する最終日とする
                inputDate = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, daysInMonth));
            }
            else
            {
                //入力通りに登録する
                inputDate = new TORMETO.BaseFramework.IntDate(new DateTime(e.Year, e.Month, e.Day));
            }

            // In month-period view the end is fixed to the month range, and the period's last day
            // is kept in MonthDateTo.
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
            {
                //会計期間内の入力月度と一致する月度データを取得
                e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustMonth(this.MonthRangeList, inputDate.Month);

                //入力された月度から、月度の終了日を取得
                TORMETO.Acc.BusinessEntity.BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, e.Month);
                // If no range matches the month, MonthDateTo stays Empty from the start of this
                // handler.
                if (monthRange != null)
                {
                    this.MonthDateTo = monthRange.ToDate;
                }
            }
            else
            {
                //会計期間内に収まるように日付を調整
                e.FixedDate = TORMETO.Acc.ClCommon.ClTool.AdjustDate((IntDate)AccTermFrom, (IntDate)AccTermTo, inputDate); 
            }
        }

        #region 部分的なアクセス
        /// <summary>部分的なレンジ表示スタイルを更新</summary>
        /// <param name="style">レンジ表示スタイル</param>
        /// <param name="fromDate">開始日</param>
        /// <param name="toDate">終了日</param>
        private void ChangeDateView(DateDisplayStyle style, IntDate fromDate, IntDate toDate)
        {
            // Both conversions need the month ranges. Before entity binding, a style change alters
            // only the label, not the shown dates.
            if (this.MonthRangeList == null) return;

            //日付の切り替え
            if (style == DateDisplayStyle.YearMonthDay)
            {
                //開始日の取得
                PeriodDate fromPeriod = MonthRangeTool.GetContainPeriod(this.MonthRangeList, fromDate.Month);
                // Going back to real dates: each shown month is read as a period number and
                // expanded to that period's first and last day.
                PeriodDate toPeriod = MonthRangeTool.GetContainPeriod(this.MonthRangeList, toDate.Month);
                // If either lookup fails, the shown dates stay as they are, but the term limits
                // below are still restored.
                if (fromPeriod != null && toPeriod != null)
                {
                    //日付情報が取得できない場合は、処理をしない
                    this.FromIntDate = fromPeriod.DateFrom;
                    this.ToIntDate = toPeriod.DateTo;
                }

                // m_Comp is assigned before MonthRangeList in DataBindEntityToControl, so once the
                // null check above passes, a company from binding is available here.
                if (this.AutoAdjastByCompTerm)
                {
                    var comp = this.m_Comp;
                        
                    this.AccTermFrom = (DateTime)comp.StartDate;
                    this.AccTermTo = (DateTime)comp.EndDate;
                }
            }
            else
            {
                //非会計年度表示の場合は、今まで入力された日付を表示し、入力日付と会計期間上限／下限値を会計データに依存しないようにする
                //（通常の日付コントロールとして使用できる様にする）

                this.AccTermFrom = (DateTime)IntDate.MinDate;
                // The limits are widened to the whole IntDate range, so month-period input is not
                // bounded by the company term.
                this.AccTermTo = (DateTime)IntDate.MaxDate;

                //月度の入っていた日付に日にちはない。0クリアしておく
                this.MonthDateFrom = TORMETO.BaseFramework.IntDate.Empty;
                // Cleared before conversion, so they stay Empty if the period lookups below fail.
                this.MonthDateTo = TORMETO.BaseFramework.IntDate.Empty;

                //月度表示への切り替え
                int fromContainMonth = MonthRangeTool.GetContainMonth(this.MonthRangeList, fromDate);
                // Each real date is mapped to the month number of the period that contains it.
                // That number, with the range's Year, picks the date shown.
                int toContainMonth = MonthRangeTool.GetContainMonth(this.MonthRangeList, toDate);
                TORMETO.Acc.BusinessEntity.BEMonthRange fromRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, fromContainMonth);
                TORMETO.Acc.BusinessEntity.BEMonthRange toRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, toContainMonth);
                // Example: if the from date falls in a period reported as month 4 whose range Year
                // is 2023, the from box shows 2023-04-01 and MonthDateFrom holds that range's
                // FromDate.
                if (fromRange != null && toRange != null)
                {
                    //表示されている月度開始日を取得
                    this.MonthDateFrom = fromRange.FromDate;

                    //開始月度の該当する年月の1日の日付の年月度表示
                    this.FromDate = (DateTime)new IntDate(new DateTime(fromRange.Year, fromContainMonth, 1));

                    //表示されている月度終了日を取得
                    this.MonthDateTo = toRange.ToDate;

                    //終了月度の該当する年月の1日の日付の変更
                    this.ToDate = (DateTime)new IntDate(new DateTime(toRange.Year, toContainMonth, 1));
                }
            }
        }

        /// <summary>日付変更</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            // 月度表示
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
            {
                //月度の入力された月より、月度の開始を取得
                TORMETO.Acc.BusinessEntity.BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, this.FromIntDate.Month);
                // Keeps MonthDateFrom in step when the from date changes in month-period view. The
                // old value is kept if the month has no range.
                if (monthRange != null)
                {
                    this.MonthDateFrom = monthRange.FromDate;
                }
            }
        }

        /// <summary>日付変更</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_DateChangedTo(object sender, EventArgs e)
        {
            // 月度表示
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDayEx)
            {
                //月度の入力された月より、月度の終了を取得
                TORMETO.Acc.BusinessEntity.BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(MonthRangeList, this.ToIntDate.Month);

                // Same as the from handler: MonthDateTo changes only when a range exists for the
                // shown month.
                if (monthRange != null)
                {
                    this.MonthDateTo = monthRange.ToDate;
                }
            }
        }
        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, and only if one was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AccRangeDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccRangeDate";
            this.RangeGroupBoxVisible = false;
            this.Size = new System.Drawing.Size(386, 20);
            this.FixInputDateFrom += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.AccRangeDate_FixInputDateFrom);
            this.FixInputDateTo += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.AccRangeDate_FixInputDateTo);
            this.DateChangedFrom += new System.EventHandler(this.AccRangeDate_DateChangedFrom);
            this.DateChangedTo += new System.EventHandler(this.AccRangeDate_DateChangedTo);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region フィールド
        /// <summary>
        /// Set only by DataBindEntityToControl and read by ChangeDateView when restoring the
        /// accounting term.
        /// </summary>
        private TORMETO.Acc.BusinessEntity.BEComp m_Comp;
        /// <summary>
        /// The only use shown here is its disposal in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
