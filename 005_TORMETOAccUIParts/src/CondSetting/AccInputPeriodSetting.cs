/*
 * Wraps an AccRangeDate in a labelled user control that moves an input period between a bound
 * entity and the range's From and To dates. BindData dispatches on direction to two
 * reflection-based routines that read or write the entity's InputDateFrom, InputDateTo,
 * InputPeriodFrom and InputPeriodTo properties. On the entity side, IntDate.MinDate and
 * IntDate.MaxDate mark an open end; on the control side, IntDate.Empty does. The bound entity
 * itself is held by the inner range control, and most display settings pass straight through to
 * it. Date changes in the range are re-raised as FromDateChanged and ToDateChanged, snapped to a
 * month period's bounds in year-month display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Date;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 入力期間選択コントロールです。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccInputPeriodSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// FromDateChanged
        /// </summary>
        [Description("From日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> FromDateChanged;
        /// <summary>
        /// ToDateChanged
        /// </summary>
        [Description("To日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> ToDateChanged;
        /// <summary>
        /// 初期化か通常か
        /// </summary>
        private bool m_IsInitialize = true;

        /// <summary>
        /// 外部から取得・更新するアクセス集計期間クラスです。
        /// </summary>
        /// <remarks>DataBindingFrameworkの基盤に乗せるプロパティです。BindingEntityにて値が取れない場合は更新を行いません。</remarks>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            // The entity is stored on the inner range control rather than on this one, so both
            // controls share one binding target.
            get { return this.RangeDate.BindingEntity; }
            set { this.RangeDate.BindingEntity = value; }
        }

        /// <summary>
        /// 外部から取得・更新するアクセス共通クラスです。
        /// </summary>
        /// <param name="direction">バインド方向</param>
        /// <remarks>DataBindingFrameworkの基盤に乗せるメソッドです。</remarks>
        public void BindData(DataBindingDirection direction)
        {
            // Without an entity there is nothing to read or write, so neither direction runs;
            // direction values other than the two handled below are ignored as well.
            if (BindingEntity == null)
            {
                return;
            }

            switch (direction)
            {
                case DataBindingDirection.EntityToControl:
                    DataBindEntityToControl();
                    break;

                case DataBindingDirection.ControlToEntity:
                    DataBindControlToEntity();
                    break;
            }
        }

        /// <summary>
        /// メッセージボックスのキャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AccInputPeriodSetting()
        {
            InitializeComponent();

            // Both strings start empty instead of null; they are this control's own values and are
            // not passed on to the inner range control.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// コントロールのテキストを設定します。
        /// </summary>
        [Description("コントロールのテキストを設定します。")]
        [Category("ACC")]
        [DefaultValue(typeof(string), "入力期間(&I)")]
        public string ControlText
        {
            // Only the caption of the labelled line above the range is read or changed here.
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// プログラム名を設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// 日付の表示形式を取得または設定します。
        /// </summary>
        [Description("日付コントロールの表示形式")]
        [Category("ACC")]
        [DefaultValue(typeof(DateDisplayStyle), "YearMonthDay")]
        public DateDisplayStyle DisplayStyle
        {
            get { return this.RangeDate.DisplayStyle; }
            set { this.RangeDate.DisplayStyle = value; }
        }

        /// <summary>
        /// 暦の表示形式を取得または設定します。
        /// </summary>
        [Description("暦（西暦、和暦）の表示形式")]
        [Category("ACC")]
        [DefaultValue(typeof(CalendarStyle), "Seireki")]
        public CalendarStyle CalendarStyle
        {
            get { return this.RangeDate.CalendarStyle; }
            set { this.RangeDate.CalendarStyle = value; }
        }

        /// <summary>
        /// 直接入力の可能状態を取得または設定します。
        /// </summary>
        [Description("範囲日付のFromとToのそれぞれの直接入力の可能状態を切り替えます。")]
        [Category("ACC")]
        public RangeInputTarget RangeDirectInput
        {
            get { return this.RangeDate.RangeDirectInput; }
            set { this.RangeDate.RangeDirectInput = value; }
        }

        /// <summary>
        /// 範囲日付の有効状態を取得または設定します。
        /// </summary>
        [Description("範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。")]
        [Category("ACC")]
        public RangeInputTarget RangeEnabled
        {
            get { return this.RangeDate.RangeEnabled; }
            set { this.RangeDate.RangeEnabled = value; }
        }

        /// <summary>
        /// 元号の入力を可能にするかどうか
        /// </summary>
        [Description("元号の選択を行うかどうか")]
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        public bool GengoEnabled
        {
            get { return this.RangeDate.GengoEnabled; }
            set { this.RangeDate.GengoEnabled = value; }
        }

        /// <summary>
        /// 表示時イベント
        /// </summary>
        protected override void OnCreateControl()
        {
            // Runs only while a handle exists and the control is not disposed; each time it does,
            // the accepted range is reset to the full supported span, replacing the fixed bounds
            // assigned in InitializeComponent.
            if (this.IsHandleCreated == true && this.IsDisposed == false)
            {
                // AccRangeDateのAccTermFromとAccTermToがぶっ飛ぶ問題。
                this.RangeDate.AccTermFrom = (DateTime)TormetoDate.SupportMinDate;
                this.RangeDate.AccTermTo = (DateTime)TormetoDate.SupportMaxDate;
            }

            base.OnCreateControl();
        }

        /// <summary>
        /// 現在入力中のデータを、フォーカスが外れたことを通知してテキストボックスにロックをかけさせます。
        /// </summary>
        public void CompleteCurrent()
        {
            this.RangeDate.CompleteCurrent();
        }

        /// <summary>
        /// FromとToを入替えます。
        /// </summary>
        public void Exchange()
        {
            this.RangeDate.Exchange();
        }

        /// <summary>
        /// 無効な部品の値をクリアします。
        /// </summary>
        /// <param name="rangeInputTarget"></param>
        public void PerformUnCheck(RangeInputTarget rangeInputTarget)
        {
            // 画面で使用されていないことを本来表すべきである部品側に
            // 目的外の実装を行わないようここで明示的に実装を行なう。

            if (rangeInputTarget == RangeInputTarget.From || rangeInputTarget == RangeInputTarget.Both)
            {
                // From部
                this.RangeDate.FromIntDate = IntDate.Empty;
            }

            // Both is tested in each branch so that it clears From and To together; any other
            // value leaves both parts as they are.
            if (rangeInputTarget == RangeInputTarget.To || rangeInputTarget == RangeInputTarget.Both)
            {
                // To部
                this.RangeDate.ToIntDate = IntDate.Empty;
            }
        }

        /// <summary>
        /// 取得・更新するアクセス共通クラスです。（独自処理）
        /// </summary>
        private void DataBindEntityToControl()
        {
            // ConditionData
            PropertyInfo pr = this.BindingEntity.GetType().GetProperty("ConditionData");
            // A missing ConditionData property, or a value that is not a ConditionData, ends
            // binding before anything in the control changes.
            if (pr == null)
            {
                return;
            }

            ConditionData conditionData = pr.GetValue(this.BindingEntity, null) as ConditionData;
            if (conditionData == null)
            {
                return;
            }

            pr = null;

            // KoyomiMode
            // コントロールの暦表示形式は暦区分で初期化する
            if (conditionData.Comp.KoyomiMode == KoyomiMode.Seireki)
            {
                // Only Seireki maps to the Western calendar; every other KoyomiMode shows the
                // Japanese era calendar.
                this.RangeDate.CalendarStyle = CalendarStyle.Seireki;
            }
            else
            {
                this.RangeDate.CalendarStyle = CalendarStyle.Wareki;
            }

            // 入力期間チェック処理
            IntDate intDateFrom = IntDate.Empty;
            bool blnInputPeriodFrom = true;

            // 入力期間
            pr = this.BindingEntity.GetType().GetProperty("InputDateFrom");
            // Without InputDateFrom binding stops here, after the calendar style has already been
            // applied, and neither date is touched.
            if (pr == null)
            {
                return;
            }
            // The value is unboxed directly, so the property must hold an IntDate.
            intDateFrom = (IntDate)pr.GetValue(this.BindingEntity, null);

            // 入力期間のチェック
            pr = this.BindingEntity.GetType().GetProperty("InputPeriodFrom");
            // InputPeriodFrom is optional; when the entity lacks it, the From date counts as in
            // use.
            if (pr != null)
            {
                blnInputPeriodFrom = (bool)pr.GetValue(this.BindingEntity, null);
            }

            // Runs once per instance, because the flag is cleared on the first pass. It picks the
            // earlier of one year before today and the company start date; with a start date three
            // years back, the start date is chosen.
            if (this.m_IsInitialize)
            {
                IntDate miniIntDate = IntDate.Today.AddYears(-1);
                this.RangeDate.FromIntDate = miniIntDate < conditionData.Comp.StartDate ? miniIntDate : conditionData.Comp.StartDate;
                this.m_IsInitialize = false;
            }

            // アクセス集計期間と入力期間のチェックを追加
            if (intDateFrom == IntDate.MinDate || blnInputPeriodFrom == false)
            {
                // MinDate is the marker that DataBindControlToEntity writes for an empty From box,
                // so it maps back to Empty here; an unset period flag empties the box as well.
                this.RangeDate.FromIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDate.FromIntDate = intDateFrom;
            }

            // ----------
            pr = this.BindingEntity.GetType().GetProperty("InputDateTo");
            if (pr == null)
            {
                return;
            }
            // The From variables are reused for the To side; if InputPeriodTo is absent, the flag
            // keeps whatever value the From part produced.
            intDateFrom = (IntDate)pr.GetValue(this.BindingEntity, null);

            // 入力期間のチェック
            pr = this.BindingEntity.GetType().GetProperty("InputPeriodTo");
            if (pr != null)
            {
                blnInputPeriodFrom = (bool)pr.GetValue(this.BindingEntity, null);
            }

            // アクセス集計期間と入力期間のチェックを追加
            if (intDateFrom == IntDate.MaxDate || blnInputPeriodFrom == false)
            {
                // MaxDate is the open-end marker for To, mirroring MinDate for From.
                this.RangeDate.ToIntDate = IntDate.Empty;
            }
            else
            {
                this.RangeDate.ToIntDate = intDateFrom;
            }
        }

        /// <summary>
        /// 取得・更新するアクセス共通クラスです。（独自処理）
        /// </summary>
        private void DataBindControlToEntity()
        {
            IntDate returnIntDate = IntDate.Empty;
            bool periodFlg = true;

            // InputDate
            PropertyInfo info = this.BindingEntity.GetType().GetProperty("InputDateFrom");
            // If the entity lacks InputDateFrom, nothing is written, not even the To side.
            if (info == null)
            {
                return;
            }

            // From部
            returnIntDate = this.RangeDate.FromIntDate == IntDate.Empty ? IntDate.MinDate : this.RangeDate.FromIntDate;

            // An empty From is stored as MinDate, so the entity always holds a concrete date. For
            // example, a cleared box writes MinDate with InputPeriodFrom false, which
            // DataBindEntityToControl turns back into an empty box.
            info.SetValue(this.BindingEntity, returnIntDate, null);

            info = this.BindingEntity.GetType().GetProperty("InputPeriodFrom");
            if (info != null)
            {
                periodFlg = this.RangeDate.FromIntDate != IntDate.Empty;
                info.SetValue(this.BindingEntity, periodFlg, null);
            }

            // To部
            info = this.BindingEntity.GetType().GetProperty("InputDateTo");
            // A missing InputDateTo stops here, after the From values have already been written.
            if (info == null)
            {
                return;
            }

            // An empty To is stored as MaxDate, and InputPeriodTo below is true only when a To
            // date was entered.
            returnIntDate = this.RangeDate.ToIntDate == IntDate.Empty ? IntDate.MaxDate : this.RangeDate.ToIntDate;

            info.SetValue(this.BindingEntity, returnIntDate, null);

            info = this.BindingEntity.GetType().GetProperty("InputPeriodTo");
            if (info != null)
            {
                periodFlg = this.RangeDate.ToIntDate != IntDate.Empty;
                info.SetValue(this.BindingEntity, periodFlg, null);
            }
        }

        /// <summary>
        /// FromDateChanged
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント オブジェクト</param>
        private void RangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            // The adjusted date is computed only when at least one handler is subscribed.
            if (FromDateChanged != null)
            {
                IntDate intDate;

                // In year-month display with a month range list, the From date moves to the start
                // of the period that contains its month. When no period contains it, or in any
                // other display style, the date is rebuilt from its year, month and day.
                if (this.RangeDate.MonthRangeList != null && this.DisplayStyle == DateDisplayStyle.YearMonth)
                {
                    //年月表示で月度範囲リストがある場合
                    PeriodDate periodDate = MonthRangeTool.GetContainPeriod(this.RangeDate.MonthRangeList, this.RangeDate.FromIntDate.Month);
                    if (periodDate != null)
                    {
                        intDate = periodDate.DateFrom;
                    }
                    else
                    {
                        intDate = new IntDate(new DateTime(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day));
                    }
                }
                else
                {
                    intDate = new IntDate(new DateTime(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day));
                }

                DateChangedEventArgs dateChangeEventArgs = new DateChangedEventArgs(intDate);
                this.FromDateChanged(this, dateChangeEventArgs);
            }
        }

        /// <summary>
        /// ToDateChanged
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント オブジェクト</param>
        private void RangeDate_DateChangedTo(object sender, EventArgs e)
        {
            if (ToDateChanged != null)
            {
                IntDate intDate;

                if (this.RangeDate.MonthRangeList != null && this.DisplayStyle == DateDisplayStyle.YearMonth)
                {
                    //年月表示で月度範囲リストがある場合
                    PeriodDate periodDate = MonthRangeTool.GetContainPeriod(this.RangeDate.MonthRangeList, this.RangeDate.ToIntDate.Month);
                    if (periodDate != null)
                    {
                        // For To, the matching period's end date is reported instead of its start,
                        // so together the two events span whole periods.
                        intDate = periodDate.DateTo;
                    }
                    else
                    {
                        intDate = new IntDate(new DateTime(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day));
                    }
                }
                else
                {
                    intDate = new IntDate(new DateTime(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day));
                }

                DateChangedEventArgs dateChangeEventArgs = new DateChangedEventArgs(intDate);
                this.ToDateChanged(this, dateChangeEventArgs);
            }
        }
    }
}
