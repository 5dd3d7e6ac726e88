/*
 * Wraps a range-date input control (AccRangeDate) beneath a heading line (Line), and forwards most
 * settings, binding and actions to that inner control. ProgramName and MessageCaption are kept
 * only on this wrapper, and ControlText goes to the heading. The four min/max setters adjust the
 * From and To limits together, so that the From limits stay at or below the matching To limits.
 * The inner control's DateChangedFrom and DateChangedTo events, wired in InitializeComponent, are
 * re-raised as FromDateChanged and ToDateChanged. The re-raised events carry the changed date and
 * use this wrapper as the sender.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TORMETO.Controls;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.BusinessEntity;
    using TORMETO.Acc.Shared.UIParts;

    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts.Date;

    /// <summary>
    /// 会計伝票日付・範囲日付用指定コントロール
    /// </summary>
    [ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccRangeDateSetting : UserControlBase, IAccDataBinding
    {
        #region <プロパティ>

        /// <summary>
        /// Bindingオブジェクトの取得。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            get
            {
                // The entity is held only by the inner control, so the getter and setter act
                // directly on AccRangeDate's value.
                return AccRangeDate.BindingEntity;
            }
            set
            {
                AccRangeDate.BindingEntity = value;
            }
        }

        /// <summary>
        /// データのBIndingを行います。
        /// </summary>
        /// <param name="direction">バインド方法</param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // All binding work is done by the inner control, using the entity assigned through
            // BindingEntity above.
            AccRangeDate.BindData(direction);
        }

        /// <summary>
        /// タイトルキャプションの取得。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption
        {
            get;
            set;
        }

        /// <summary>
        /// From日付が変更されたときに発生するイベント
        /// </summary>
        [Description("From日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> FromDateChanged;

        /// <summary>
        /// To日付が変更されたときに発生するイベント
        /// </summary>
        [Description("To日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> ToDateChanged;

        #endregion

        #region <生成・削除処理>

        /// <summary>
        /// このクラスの新しいインスタンスを生成します。
        /// </summary>
        public AccRangeDateSetting()
            : base()
        {
            // InitializeComponent creates AccRangeDate and Line, so it has to run first. The
            // AutoAdjastByCompTerm assignment below writes to AccRangeDate and would throw
            // NullReferenceException while that field is still null.
            this.InitializeComponent();
            // These two values stay on the wrapper and are not passed to the inner control; the
            // designer gives the inner control its own empty ProgramName and MessageCaption.
            this.ProgramName = String.Empty;
            this.MessageCaption = String.Empty;
            // Stored on the inner control; this matches the DefaultValue of true declared on the
            // property.
            this.AutoAdjastByCompTerm = true;
        }

        #endregion

        /// <summary>
        /// 日付を会計情報の会計期間内で自動的に調節するかどうかを設定します。
        /// </summary>
        [Category("ACC"), Description("日付を会計期間内で自動的に調節するかどうかを設定します。\r\n会計期間を跨いだ日付入力を行いたい場合にはfalseを設定してください。"), DefaultValue(typeof(bool), "true")]
        public bool AutoAdjastByCompTerm
        {
            get
            {
                return this.AccRangeDate.AutoAdjastByCompTerm;
            }
            set
            {
                this.AccRangeDate.AutoAdjastByCompTerm = value;
            }
        }

        /// <summary>
        /// コントロールのテキストを取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("コントロールのテキストを設定します。"), DefaultValue(typeof(string), "")]
        public string ControlText
        {
            get
            {
                // This is the heading text drawn by Line, not a date; the designer sets it to the
                // class name at first.
                return this.Line.Text;
            }
            set
            {
                this.Line.Text = value;
            }
        }

        /// <summary>
        /// プログラム名を取得・設定を行います。
        /// </summary>
        [Browsable(false)]
        public string ProgramName
        {
            get;
            set;
        }

        /// <summary>
        /// 取得する日付の表示スタイルを取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("日付コントロールの表示形式"), DefaultValue(typeof(DateDisplayStyle), "YearMonthDay")]
        public DateDisplayStyle DisplayStyle
        {
            get
            {
                return this.AccRangeDate.DisplayStyle;
            }
            set
            {
                this.AccRangeDate.DisplayStyle = value;
            }
        }

        /// <summary>
        /// 日付コントロールのカレンダー表示スタイルを取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("暦（西暦、和暦）の表示形式"), DefaultValue(typeof(CalendarStyle), "Seireki")]
        public CalendarStyle CalendarStyle
        {
            get
            {
                return this.AccRangeDate.CalendarStyle;
            }
            set
            {
                this.AccRangeDate.CalendarStyle = value;
            }
        }

        /// <summary>
        /// 年の有効状態を取得・設定します。
        /// このプロパティにtrueを設定すると年の入力ができます。
        /// </summary>
        [Category("ACC"), Description("年の有効状態を設定します。"), DefaultValue(typeof(bool), "true")]
        public bool YearEnabled
        {
            get
            {
                return this.AccRangeDate.YearEnabled;
            }
            set
            {
                this.AccRangeDate.YearEnabled = value;
            }
        }

        /// <summary>
        /// 範囲日付のFromとToのそれぞれの直接入力の可能状態を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("範囲日付のFromとToのそれぞれの直接入力の可能状態を切り替えます。")]
        public RangeInputTarget RangeDirectInput
        {
            get
            {
                return this.AccRangeDate.RangeDirectInput;
            }
            set
            {
                this.AccRangeDate.RangeDirectInput = value;
            }
        }

        /// <summary>
        /// 範囲日付のFromとToのそれぞれの有効状態を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。")]
        public RangeInputTarget RangeEnabled
        {
            get
            {
                return this.AccRangeDate.RangeEnabled;
            }
            set
            {
                this.AccRangeDate.RangeEnabled = value;
            }
        }

        /// <summary>
        /// 元号の入力状態を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("元号の選択を行うかどうか"), DefaultValue(typeof(bool), "true")]
        public bool GengoEnabled
        {
            get
            {
                return this.AccRangeDate.GengoEnabled;
            }
            set
            {
                this.AccRangeDate.GengoEnabled = value;
            }
        }

        /// <summary>
        /// From日付の入力可能な最小値を設定します。
        /// </summary>
        [Category("ACC"), Description("From日付の入力可能な最小日付"), DefaultValue(typeof(IntDate), "SupportMinDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate FromMinDate
        {
            get
            {
                return this.AccRangeDate.InputFromMinDate;
            }
            set
            {
                // Raising the From minimum above the current To minimum first pulls the To minimum
                // up to the same value. For example, setting the From minimum to 2020-04-01 while
                // the To minimum is 2020-01-01 makes both 2020-04-01. Lowering the From minimum
                // leaves the To minimum unchanged.
                if (this.AccRangeDate.InputToMinDate < value)
                {
                    this.AccRangeDate.InputToMinDate = value;
                }
                this.AccRangeDate.InputFromMinDate = value;
            }
        }

        /// <summary>
        /// From日付の入力可能な最大値を設定します。
        /// </summary>
        [Category("ACC"), Description("From日付の入力可能な最大日付"), DefaultValue(typeof(IntDate), "SupportMaxDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate FromMaxDate
        {
            get
            {
                return this.AccRangeDate.InputFromMaxDate;
            }
            set
            {
                // Raising the From maximum above the current To maximum pushes the To maximum up
                // to match, so the From maximum never ends above the To maximum.
                if (this.AccRangeDate.InputToMaxDate < value)
                {
                    this.AccRangeDate.InputToMaxDate = value;
                }
                this.AccRangeDate.InputFromMaxDate = value;
            }
        }

        /// <summary>
        /// To日付の入力可能な最小値を設定します。
        /// </summary>
        [Category("ACC"), Description("To日付の入力可能な最小日付"), DefaultValue(typeof(IntDate), "SupportMinDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate ToMinDate
        {
            get
            {
                return this.AccRangeDate.InputToMinDate;
            }
            set
            {
                // Lowering the To minimum below the current From minimum first lowers the From
                // minimum to match. This mirrors the FromMinDate setter.
                if (this.AccRangeDate.InputFromMinDate > value)
                {
                    this.AccRangeDate.InputFromMinDate = value;
                }
                this.AccRangeDate.InputToMinDate = value;
            }
        }

        /// <summary>
        /// To日付の入力可能な最大値を設定します。
        /// </summary>
        [Category("ACC"), Description("To日付の入力可能な最大日付"), DefaultValue(typeof(IntDate), "SupportMaxDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate ToMaxDate
        {
            get
            {
                return this.AccRangeDate.InputToMaxDate;
            }
            set
            {
                // Lowering the To maximum below the current From maximum lowers the From maximum
                // too. For example, a From maximum of 2021-03-31 and a new To maximum of
                // 2020-12-31 leave both at 2020-12-31.
                if (this.AccRangeDate.InputFromMaxDate > value)
                {
                    this.AccRangeDate.InputFromMaxDate = value;
                }
                this.AccRangeDate.InputToMaxDate = value;
            }
        }

        #region IAccDataBinding メンバー

        /// <summary>
        /// 現在の日時をセットします。
        /// </summary>
        public void CompleteCurrent()
        {
            // Delegates the action entirely to the inner control.
            AccRangeDate.CompleteCurrent();
        }

        /// <summary>
        /// 日付の前後を入れ替えます。
        /// </summary>
        public void Exchange()
        {
            // Swapping From and To is done by the inner control; any change events it raises reach
            // this wrapper through the handlers below.
            AccRangeDate.Exchange();
        }

        #endregion

        /// <summary>
        /// Runs when the inner control raises DateChangedFrom, and builds an event argument only if
        /// FromDateChanged has subscribers.
        /// </summary>
        private void AccRangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            if (this.FromDateChanged != null)
            {
                DateChangedEventArgs args;
                // In YearMonth style the inner control's MonthDateFrom is passed on as it is. In
                // any other style a fresh IntDate is built from the year, month and day of
                // FromIntDate. That goes through DateTime, which throws
                // ArgumentOutOfRangeException if the three parts are not a valid date.
                if (DisplayStyle == DateDisplayStyle.YearMonth)
                {
                    args = new DateChangedEventArgs(this.AccRangeDate.MonthDateFrom);
                }
                else
                {
                    var intDate = this.AccRangeDate.FromIntDate;
                    args = new DateChangedEventArgs(new IntDate(new DateTime(intDate.Year, this.AccRangeDate.FromIntDate.Month, this.AccRangeDate.FromIntDate.Day)));
                }
                // The sender is this wrapper, not the inner control that raised the original
                // event.
                this.FromDateChanged(this, args);
            }
        }

        /// <summary>
        /// Counterpart of the From handler for DateChangedTo, using MonthDateTo or the parts of
        /// ToIntDate.
        /// </summary>
        private void AccRangeDate_DateChangedTo(object sender, EventArgs e)
        {
            if (this.ToDateChanged != null)
            {
                DateChangedEventArgs args;
                if (DisplayStyle == DateDisplayStyle.YearMonth)
                {
                    args = new DateChangedEventArgs(this.AccRangeDate.MonthDateTo);
                }
                else
                {
                    var intDate = this.AccRangeDate.ToIntDate;
                    args = new DateChangedEventArgs(new IntDate(new DateTime(intDate.Year, this.AccRangeDate.ToIntDate.Month, this.AccRangeDate.ToIntDate.Day)));
                }
                // Raised with this wrapper as sender, in the same way as FromDateChanged.
                this.ToDateChanged(this, args);
            }
        }
    }
}
