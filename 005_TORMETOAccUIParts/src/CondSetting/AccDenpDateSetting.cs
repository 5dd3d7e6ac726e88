/*
 * Combines an AccRangeDate From/To pair with a checkbox that switches the range between day-level
 * and month-level entry, all under a labeled line. The checkbox and the range's DisplayStyle are
 * kept in step in both directions: the DisplayStyle setter sets the checkbox, and
 * CheckBox_CheckedChanged sets the range's style. Change events from the range are raised again as
 * FromDateChanged and ToDateChanged, carrying the month-based dates in YearMonth style and the day
 * dates otherwise. BindData adds an optional IsMonthly bool on the entity, found by reflection, to
 * the range's own binding. The checkbox is loaded before the dates and saved after them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// DateChangedEventArgsクラス
    /// </summary>
    public class DateChangedEventArgs : EventArgs
    {
        /// <summary>変更された日付</summary>
        private IntDate m_NewDate;

        /// <summary>
        /// The constructor is internal, so only this assembly can create these arguments, and
        /// NewDate cannot change after that.
        /// </summary>
        internal DateChangedEventArgs(IntDate newDate)
        {
            m_NewDate = newDate;
        }

        /// <summary>
        /// 変更された日付
        /// </summary>
        public IntDate NewDate
        {
            get { return this.m_NewDate; }
        }
    }

    /// <summary>
    /// 月度で伝票日付を指定されるチェックボックを追加して
    /// 拡張された範囲コントロール
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccDenpDateSetting : UserControlBase, TORMETO.Acc.ClCommon.IAccDataBinding
    {
        #region メンバ定義


        #endregion

        #region IAccBindingEntity メンバ

        /// <summary>
        /// バインディングする基となるEntityの参照
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            // The entity is held by AccRangeDate, and BindData below checks it through this
            // property before doing any work.
            get { return this.AccRangeDate.BindingEntity; }
            set { this.AccRangeDate.BindingEntity = value; }
        }

        /// <summary>
        /// データバインド
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // Without an entity, both directions are skipped, including the IsMonthly reflection
            // lookup that would otherwise dereference it.
            if (BindingEntity == null) return;

            // Only the two named directions are handled, and any other value falls through the
            // switch and does nothing.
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

        #endregion

        /// <summary>
        /// MessageCaption()
        /// Message の表示でコントロールが表示されるメイン画面のタイトル表示ある
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// 日付が変更された場合に発生するイベントです。
        /// </summary>
        [Description("From日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> FromDateChanged;

        /// <summary>
        /// 日付が変更された場合に発生するイベントです。
        /// </summary>
        [Description("To日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> ToDateChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccDenpDateSetting()
        {
            InitializeComponent();

            // Unlike AccDateSetting, MessageCaption and ProgramName here are auto-properties
            // stored on this control, and nothing in this file passes them on to AccRangeDate.
            this.MessageCaption = string.Empty;
            this.ProgramName = string.Empty;
        }

        /// <summary>
        /// コントロールのテキスト
        /// </summary>
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "")]
        [Category("ACC")]
        public string ControlText
        {
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// プログラム名
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// 日付の表示形式を設定・取得する
        /// </summary>
        [Category("ACC")]
        [Description("日付コントロールの表示形式")]
        [DefaultValue(typeof(TORMETO.Controls.DateDisplayStyle), "YearMonthDay")]
        public TORMETO.Controls.DateDisplayStyle DisplayStyle
        {
            get { return AccRangeDate.DisplayStyle; }
            set
            {
                // The style is applied to the range first and then read back to decide the
                // checkbox state.
                this.AccRangeDate.DisplayStyle = value;
                // Only YearMonthDay means an unchecked box, and every other style checks it.
                // Changing Checked runs CheckBox_CheckedChanged, which assigns YearMonthDay or
                // YearMonth to AccRangeDate according to the box.
                if (this.AccRangeDate.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonthDay)
                {
                    // Checked is written only when it differs, so setting a style that already
                    // matches the box leaves Checked alone.
                    if (this.CheckBox.Checked != false) this.CheckBox.Checked = false;
                }
                else
                {
                    if (this.CheckBox.Checked != true) this.CheckBox.Checked = true;
                }
            }
        }

        /// <summary>
        /// 表示する暦（西暦、和暦）を設定・取得する
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(TORMETO.Controls.CalendarStyle), "Seireki")]
        [Description("暦（西暦、和暦）の表示形式")]
        public TORMETO.Controls.CalendarStyle CalendarStyle
        {
            get { return this.AccRangeDate.CalendarStyle; }
            set { this.AccRangeDate.CalendarStyle = value; }
        }

        /// <summary>
        /// 範囲指定コントロールのFrom、Toの両方が入力可能か、Fromのみが入力可能か、Toのみが入力可能かを設定・取得する
        /// </summary>     
        [Category("ACC")]
        [Description("範囲日付のFromとToのそれぞれの直接入力の可能状態を切り替えます。")]
        public TORMETO.Controls.RangeInputTarget RangeDirectInput
        {
            // Which of From and To accept direct typing is held by AccRangeDate, and this control
            // only forwards it.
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
        /// 範囲指定コントロールのFrom、Toの両方が有効か、Fromのみが有効か、Toのみが有効かを設定・取得する
        /// </summary>     
        [Category("ACC")]
        [Description("範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。")]
        public TORMETO.Controls.RangeInputTarget RangeEnabled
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
        /// 元号選択の有効・無効を設定・取得する
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        [Description("元号の選択を行うかどうか")]
        public bool GengoEnabled
        {
            // Era selection is forwarded to AccRangeDate without a local copy.
            get { return this.AccRangeDate.GengoEnabled; }
            set { this.AccRangeDate.GengoEnabled = value; }
        }

        /// <summary>
        /// カレント入力されている日付コントロールに対し、完了処理を行います。
        /// </summary>
        public void CompleteCurrent()
        {
            // This acts on whichever of From or To is current inside AccRangeDate.
            this.AccRangeDate.CompleteCurrent();
        }

        /// <summary>
        /// FromとToの入力項目の値を入れ替えます。
        /// </summary>
        public void Exchange()
        {
            this.AccRangeDate.Exchange();
        }

        //日付表示状態を切り替えるチェックボックスのCheckedChangedイベントに対するイベントハンドラ
        void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking returns the range to day entry and raises no events. Only checking goes
            // on to compare the month and day dates.
            if (!this.CheckBox.Checked)
            {
                //日付で表示されているとき
                this.AccRangeDate.DisplayStyle = TORMETO.Controls.DateDisplayStyle.YearMonthDay;
                return;
            }
            else
            {
                //月度で表示されているとき
                this.AccRangeDate.DisplayStyle = TORMETO.Controls.DateDisplayStyle.YearMonth;
            }

            // 変更イベントを発生させる
            if (this.AccRangeDate.MonthDateFrom != IntDate.Empty &&
                this.AccRangeDate.FromIntDate != this.AccRangeDate.MonthDateFrom)
            {
                if (this.FromDateChanged != null) 
                {
                    // This point is reached only when MonthDateFrom is not empty and differs from
                    // FromIntDate. The event then carries the month-based From date.
                    DateChangedEventArgs ne = new DateChangedEventArgs(this.AccRangeDate.MonthDateFrom);

                    this.FromDateChanged(this, ne);
                }
            }

            // 変更イベントを発生させる
            if (this.AccRangeDate.MonthDateTo != IntDate.Empty &&
                this.AccRangeDate.ToIntDate != this.AccRangeDate.MonthDateTo)
            {
                // The same rule applies to the To side and is checked on its own, so one check can
                // raise zero, one or both events.
                if (this.ToDateChanged != null)
                {
                    DateChangedEventArgs ne = new DateChangedEventArgs(this.AccRangeDate.MonthDateTo);

                    this.ToDateChanged(this, ne);
                }
            }


        }

        /// <summary>
        /// EntityからControlへのデータバインディングを行います
        /// </summary>
        private void DataBindEntityToControl()
        {
            // The entity's runtime type is used, so IsMonthly is found on the concrete class even
            // though BindingEntity is typed as object.
            Type entityType = this.BindingEntity.GetType();

            // 月度プロパティの取得
            System.Reflection.PropertyInfo pinfoIsMonthly = entityType.GetProperty("IsMonthly");
            // An entity with no IsMonthly property leaves the checkbox unbound but still loads the
            // range dates. The value must be a non-null bool, or the unboxing cast below throws.
            if (pinfoIsMonthly == null)
            {
                this.AccRangeDate.BindData(TORMETO.Controls.DataBindingDirection.EntityToControl);
                return;
            }

            // EntityからIsMonthlyへ
            bool bReceipt = (bool)pinfoIsMonthly.GetValue(this.BindingEntity, null);
            // If this changes the box, CheckBox_CheckedChanged runs and switches AccRangeDate to
            // the matching display style before its dates are loaded below.
            this.CheckBox.Checked = bReceipt;

            this.AccRangeDate.BindData(TORMETO.Controls.DataBindingDirection.EntityToControl);
        }

        /// <summary>
        /// ControlからEntityへのデータバインディングを行います
        /// </summary>
        private void DataBindControlToEntity()
        {
            Type entityType = this.BindingEntity.GetType();



            // The range values are written to the entity first, so they are saved even when the
            // entity has no IsMonthly property and the method returns early.
            this.AccRangeDate.BindData(TORMETO.Controls.DataBindingDirection.ControlToEntity);

            System.Reflection.PropertyInfo pinfoIsMonthly = entityType.GetProperty("IsMonthly");
            if (pinfoIsMonthly == null) return;
            // The checkbox state is written as a boxed bool, so the property needs a setter that
            // accepts bool, otherwise SetValue throws.
            pinfoIsMonthly.SetValue(this.BindingEntity, this.CheckBox.Checked, null);
        }

        /// <summary>
        /// From日付が変更された時に伝票日付が変更された事を伝える為の処理
        /// 変更後の日付でFromDateChangedを呼び出している
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_DateChangedFrom(object sender, System.EventArgs e)
        {
            // When there are no subscribers, the inner change is not raised again.
            if (this.FromDateChanged != null) 
            {
                DateChangedEventArgs ne;
                // This reads the range's style through this control's DisplayStyle getter. In
                // YearMonth style, the month-based From date is reported instead of the typed one.
                if (this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
                {
                    ne = new DateChangedEventArgs(this.AccRangeDate.MonthDateFrom);
                }
                else
                {
                    IntDate current = this.AccRangeDate.FromIntDate;
                    // An empty From date stays IntDate.Empty. Any other From date with year Y,
                    // month M and day D is reported as a new IntDate built from DateTime(Y, M, D).
                    ne = new DateChangedEventArgs(current == IntDate.Empty ? IntDate.Empty : new IntDate(new DateTime(current.Year, this.AccRangeDate.FromIntDate.Month, this.AccRangeDate.FromIntDate.Day)));
                }

                this.FromDateChanged(this, ne);
            }
        }

        /// <summary>
        /// To日付が変更された時に伝票日付が変更された事を伝える為の処理
        /// 変更後の日付でToDateChangedを呼び出している
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccRangeDate_DateChangedTo(object sender, System.EventArgs e)
        {
            if (this.ToDateChanged != null)
            {
                DateChangedEventArgs ne;
                // This mirrors the From handler: MonthDateTo is used in YearMonth style, and the
                // day-level To date otherwise.
                if (this.DisplayStyle == TORMETO.Controls.DateDisplayStyle.YearMonth)
                {
                    ne = new DateChangedEventArgs(this.AccRangeDate.MonthDateTo);
                }
                else
                {
                    IntDate current = this.AccRangeDate.ToIntDate;
                    // IntDate.Empty passes through unchanged, and any other To date is rebuilt
                    // from its own year, month and day.
                    ne = new DateChangedEventArgs(current == IntDate.Empty ? IntDate.Empty : new IntDate(new DateTime(current.Year, this.AccRangeDate.ToIntDate.Month, this.AccRangeDate.ToIntDate.Day)));
                }

                // The sender is this control, not the inner AccRangeDate.
                this.ToDateChanged(this, ne);
            }
        }

    }
}
