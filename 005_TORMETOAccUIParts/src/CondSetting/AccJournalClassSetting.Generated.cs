/*
 * Paints a two-row summary of an accounting condition, with dates on top and journal-class
 * captions below, in three centred columns for the start, the span between and the end. It keeps a
 * settings button beside the end caption. Property setters store values and call Refresh, so
 * OnPaint runs DrawJournalClass, which rebuilds every display string through InitDrawStrings, lays
 * out the text and records where the button belongs; UpdateButtonLayout then moves it there. The
 * button opens a single or a period dialog and copies back only the chosen start and end classes.
 * BindData moves those two classes between the fields and an entity's JournalClassFrom and
 * JournalClassTo properties by reflection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccJournalClassSetting の概要の説明です。
    /// パブリックプロパティーが追加される時は
    /// (コードの外部からのアクセスを隠蔽しなければならない場合に)BrowsableAttributeに "false"
    /// (コードの外部からのアクセスを隠蔽する必要の無い場合に)DesignerSerializationVisibilityAttributeに "Visible"
    /// をセットすること。 ※AccCondSettingのオーバーライバブルプロパティーを参照してください。
    /// </summary>
    partial class AccJournalClassSetting
    {
        #region LAYOUT_INFORMATION
        #endregion LAYOUT_INFORMATION

        #region LOCAL_CONSTANT
        /// <summary>
        /// Caption shown on the second row for each journal class; InitDrawStrings maps both the
        /// start and the end class through this same table.
        /// </summary>
        private struct CaptionText
        {
            public const string Begin = "月初仕訳";
            public const string Monthly = "月次仕訳";
            public const string Close1 = "決算仕訳１";
            public const string Close2 = "決算仕訳２";
            public const string Close3 = "決算仕訳３";
        }
        #endregion LOCAL_CONSTANT

        #region LOCAL_VARIABLE
        /// <summary>
        /// Button position worked out during painting; it stays empty until DrawJournalClass has
        /// run once, and until then UpdateButtonLayout leaves the designer position alone.
        /// </summary>
        private PointF m_ButtonLocation;
        /// <summary>
        /// True when the start and end dates fall on the same day; recomputed on every paint and
        /// read by the click handler to pick the single dialog.
        /// </summary>
        private bool m_IsNotPeriod = false;
        /// <summary>
        /// When true, the middle column shows only the tilde whatever the dates are, and the single
        /// dialog is used.
        /// </summary>
        private bool m_AmongJournalClass = false;
        /// <summary>
        /// These two flags are only passed on to the dialogs and do not affect painting.
        /// </summary>
        private bool m_ReadOnlyFrom = false;
        private bool m_ReadOnlyTo = false;
        private KoyomiMode m_KoyomiMode;
        /// <summary>
        /// Display strings rebuilt by InitDrawStrings on each paint; the three pairs fill the
        /// start, middle and end columns.
        /// </summary>
        private string m_StrDateFrom = string.Empty;
        private string m_StrDateTo = string.Empty;
        private string m_strRangeDate = string.Empty;
        private string m_strJournalClassFrom = string.Empty;
        private string m_strJournalClassTo = string.Empty;
        private string m_strJournalClassAmong = string.Empty;
        /// <summary>
        /// Start and end dates begin at the supported minimum and maximum.
        /// </summary>
        private IntDate m_IntDateFrom = TormetoDate.SupportMinDate;
        private IntDate m_IntDateTo = TormetoDate.SupportMaxDate;
        /// <summary>
        /// Days strictly inside the range, the start plus one and the end minus one, shown in the
        /// middle column; they are only updated when both dates are non-empty.
        /// </summary>
        private IntDate m_RangeIntDateFrom = IntDate.Today;
        private IntDate m_RangeIntDateTo = IntDate.Today;
        /// <summary>
        /// The class range begins as Begin through Close3, the same pair the date setters fall back
        /// to.
        /// </summary>
        private TORMETO.Acc.BusinessEntity.JournalClass m_TypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Begin;
        private TORMETO.Acc.BusinessEntity.JournalClass m_TypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
        #endregion LOCAL_VARIABLE

        #region EVENT_HANDLER
        /// <summary>
        /// The dialog type follows m_IsNotPeriod as computed by the last paint, so it matches the
        /// dates drawn on screen. Both dialogs receive dates, classes, read-only flags and calendar
        /// style, but only the two classes are read back.
        /// </summary>
        private void ButtonSetting_Click(object sender, EventArgs e)
        {
            if (m_IsNotPeriod || m_AmongJournalClass)
            {
                TORMETO.Acc.UIParts.Dialogs.AccJournalClassSettingDialog_Single dialog =
                    new TORMETO.Acc.UIParts.Dialogs.AccJournalClassSettingDialog_Single();
                
                dialog.IntDateFrom = m_IntDateFrom;
                dialog.IntDateTo = m_IntDateTo;
                dialog.JournalClassTypeFrom = m_TypeFrom;
                dialog.JournalClassTypeTo = m_TypeTo;
                dialog.AmongJournalClass = m_AmongJournalClass;
                dialog.ReadOnlyFrom = m_ReadOnlyFrom;
                dialog.ReadOnlyTo = m_ReadOnlyTo;
                dialog.CalendarStyle = m_KoyomiMode;
                
                // Modal, with the parent control as owner; execution resumes here when the dialog
                // closes.
                dialog.ShowDialog(this.Parent);
                
                // Any result other than OK leaves the stored classes unchanged.
                if (dialog.DialogResult == DialogResult.OK)
                {
                    m_TypeFrom = dialog.JournalClassTypeFrom;
                    m_TypeTo = dialog.JournalClassTypeTo;
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                dialog.Dispose();
            }
            else
            {
                TORMETO.Acc.UIParts.Dialogs.AccJournalClassSettingDialog_Period dialog =
                    new TORMETO.Acc.UIParts.Dialogs.AccJournalClassSettingDialog_Period();
                
                dialog.IntDateFrom = m_IntDateFrom;
                dialog.IntDateTo = m_IntDateTo;
                dialog.JournalClassTypeFrom = m_TypeFrom;
                dialog.JournalClassTypeTo = m_TypeTo;
                dialog.ReadOnlyFrom = m_ReadOnlyFrom;
                dialog.ReadOnlyTo = m_ReadOnlyTo;
                dialog.CalendarStyle = m_KoyomiMode;
                
                dialog.ShowDialog(this.Parent);
                
                if (dialog.DialogResult == DialogResult.OK)
                {
                    m_TypeFrom = dialog.JournalClassTypeFrom;
                    m_TypeTo = dialog.JournalClassTypeTo;
                }
                dialog.Dispose();
            }
            // Repaints, which rebuilds the strings from the new classes and repositions the
            // button.
            Refresh();
        }
        #endregion EVENT_HANDLER

        #region OVERRIDE
        /// <summary>
        /// Drawing comes first because it computes m_ButtonLocation from the freshly measured end
        /// caption; the button is then moved there before the base paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawJournalClass(e.Graphics);
            UpdateButtonLayout();
            base.OnPaint(e);
        }
        protected override void OnLoad(EventArgs e)
        {
            // Before the first paint the stored location is empty, so the button keeps its
            // designer position.
            UpdateButtonLayout();
            base.OnLoad(e);
        }
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.D)
            {
                Focus();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        protected override void OnFontChanged(EventArgs e)
        {
            // Reapplies the last stored position; the new font's measurements only take effect
            // when the next paint recomputes it.
            UpdateButtonLayout();
            base.OnFontChanged(e);
        }
        #endregion OVERRIDE

        #region LOCAL_METHOD

        /// <summary>
        /// Derives every display string from the dates, classes and flags, keyed on the whole-day
        /// difference d. A d of 0 marks a same-day condition; 0 or 1 leaves no day in between, so
        /// the middle date is empty; 2 shows the single day between; more shows a span. For the 1st
        /// to the 30th of a month, d is 29 and the middle shows the 2nd through the 29th with the
        /// all-journals marker; for the 1st to the 3rd it shows only the 2nd.
        /// </summary>
        private void InitDrawStrings()
        {
            // Only year, month and day are used, so the difference below counts whole days.
            DateTime monthBegin = new DateTime(m_IntDateFrom.Year, m_IntDateFrom.Month, m_IntDateFrom.Day);
            DateTime monthEnd = new DateTime(m_IntDateTo.Year, m_IntDateTo.Month, m_IntDateTo.Day);

            TimeSpan totalMonth = monthEnd - monthBegin;

            if (totalMonth.Days == 0)
            {
                m_IsNotPeriod = true;
            }
            else
            {
                m_IsNotPeriod = false;
            }
            
            // When either date is empty the range days keep their previous values.
            if(m_IntDateFrom != IntDate.Empty && m_IntDateTo!=IntDate.Empty)
            {
                m_RangeIntDateFrom = m_IntDateFrom.AddDays(1);
                m_RangeIntDateTo = m_IntDateTo.AddDays(-1);
            }

            // Seireki uses the slash month/day format; any other mode uses the format passed to
            // ToWarekiString.
            if (this.KoyomiMode == KoyomiMode.Seireki)
            {
                m_StrDateFrom = m_IntDateFrom.ToSeirekiString("{0,2:%M}/{0,2:%d}");
                m_StrDateTo = m_IntDateTo.ToSeirekiString("{0,2:%M}/{0,2:%d}");
            }
            else
            {
                m_StrDateFrom = m_IntDateFrom.ToWarekiString("{0,2:%M}月{0,2:%d}日");
                m_StrDateTo = m_IntDateTo.ToWarekiString("{0,2:%M}月{0,2:%d}日");
            }


            string strFrom = string.Empty;
            string strTo = string.Empty;

            // A class not listed in either switch leaves its caption empty.
            switch (m_TypeFrom)
            {
                case TORMETO.Acc.BusinessEntity.JournalClass.Begin:
                    strFrom = CaptionText.Begin;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Normal:
                    strFrom = CaptionText.Monthly;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close1:
                    strFrom = CaptionText.Close1;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close2:
                    strFrom = CaptionText.Close2;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close3:
                    strFrom = CaptionText.Close3;
                    break;
            }

            switch (m_TypeTo)
            {
                case TORMETO.Acc.BusinessEntity.JournalClass.Begin:
                    strTo = CaptionText.Begin;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Normal:
                    strTo = CaptionText.Monthly;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close1:
                    strTo = CaptionText.Close1;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close2:
                    strTo = CaptionText.Close2;
                    break;
                case TORMETO.Acc.BusinessEntity.JournalClass.Close3:
                    strTo = CaptionText.Close3;
                    break;
            }
            m_strJournalClassFrom = strFrom;
            m_strJournalClassTo = strTo;

            // Zero or one day apart means no day lies strictly between, so the middle date row
            // stays blank and only the tilde joins the captions.
            if (m_IsNotPeriod || totalMonth.Days == 1)
            {
                m_strRangeDate = string.Empty;
                m_strJournalClassAmong = "～";
            }
            else if (totalMonth.Days == 2)
            {
                // Exactly one day lies in between, so only the start-plus-one date is shown.
                if(m_KoyomiMode == KoyomiMode.Seireki)
                {
                    m_strRangeDate = m_RangeIntDateFrom.ToSeirekiString("{0,2:%M}/{0,2:%d}");
                }
                else
                {
                    m_strRangeDate = m_RangeIntDateFrom.ToWarekiString("{0,2:%M}月{0,2:%d}日");
                }
                
                m_strJournalClassAmong = "～ （全仕訳） ～";
            }
            else
            {
                // Two or more days in between: the middle row runs from the day after the start to
                // the day before the end.
                if (m_KoyomiMode == KoyomiMode.Seireki)
                {
                    m_strRangeDate = m_RangeIntDateFrom.ToSeirekiString("{0,2:%M}/{0,2:%d}") + " ～ " + m_RangeIntDateTo.ToSeirekiString("{0,2:%M}/{0,2:%d}");
                }
                else
                {
                    m_strRangeDate = m_RangeIntDateFrom.ToWarekiString("{0,2:%M}月{0,2:%d}日") + " ～ " + m_RangeIntDateTo.ToWarekiString("{0,2:%M}月{0,2:%d}日");
                }
                
                m_strJournalClassAmong = "～ （全仕訳） ～";
            }

            // Applied last so it overrides whatever the date branches chose for the middle column.
            if (m_AmongJournalClass)
            {
                m_strJournalClassAmong = "～";
                m_strRangeDate = string.Empty;
            }
        }

        /// <summary>
        /// Measures a single W in the current font: its height is the row height, and half of it
        /// plus one is the extra top margin. The date row therefore starts one row plus that margin
        /// down, below the heading line, and the class row sits one row lower.
        /// </summary>
        private void DrawJournalClass(Graphics graphics)
        {
            InitDrawStrings();

            float width = graphics.MeasureString("W", this.Font).Width;
            float topMargine = graphics.MeasureString("W", Font).Height / 2 + 1;
            float topLabel = graphics.MeasureString("W", Font).Height;

            float fromLabelWidth = Math.Max(graphics.MeasureString(m_StrDateFrom, Font).Width, graphics.MeasureString(m_strJournalClassFrom, Font).Width);
            float midLabelWidth = Math.Max(graphics.MeasureString(m_strRangeDate, Font).Width, graphics.MeasureString(m_strJournalClassAmong, Font).Width);
            float toLabelWidth = Math.Max(graphics.MeasureString(m_StrDateTo, Font).Width, graphics.MeasureString(m_strJournalClassTo, Font).Width);


            // The ...Date rectangles form the top row and receive the dates, and the ...JournalClass
            // rectangles form the second row and receive the class captions. Each column is as wide
            // as the wider of its two strings, so both stay centred over each other. Columns are
            // separated by the width of one "W".
            RectangleF fromDate = new RectangleF(new PointF(6, topLabel + topMargine), new SizeF(fromLabelWidth, topLabel));
            RectangleF midDate = new RectangleF(new PointF(fromDate.Right + width, topLabel + topMargine), new SizeF(midLabelWidth, topLabel));
            RectangleF toDate = new RectangleF(new PointF(midDate.Right + width, topLabel + topMargine), new SizeF(toLabelWidth, topLabel));


            RectangleF fromJournalClass = new RectangleF(new PointF(6, topLabel * 2 + topMargine), new SizeF(fromLabelWidth, topLabel));
            RectangleF midJournalClass = new RectangleF(new PointF(fromDate.Right + width, topLabel * 2 + topMargine), new SizeF(midLabelWidth, topLabel));
            RectangleF toJournalClass = new RectangleF(new PointF(midDate.Right + width, topLabel * 2 + topMargine), new SizeF(toLabelWidth, topLabel));

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;


            graphics.DrawString(m_strRangeDate, this.Font, SystemBrushes.ControlText, midDate, format);
            graphics.DrawString(m_StrDateFrom, this.Font, SystemBrushes.ControlText, fromDate, format);
            graphics.DrawString(m_strJournalClassFrom, this.Font, SystemBrushes.ControlText, fromJournalClass, format);
            graphics.DrawString(m_strJournalClassAmong, this.Font, SystemBrushes.ControlText, midJournalClass, format);
            graphics.DrawString(m_strJournalClassTo, this.Font, SystemBrushes.ControlText, toJournalClass, format);
            graphics.DrawString(m_StrDateTo, this.Font, SystemBrushes.ControlText, toDate, format);
            format.Dispose();

            // The button sits 20 units right of the end caption's own text width, not its column
            // edge, and is centred vertically on the class row; for a 12-unit row and the 22-pixel
            // designer button, the offset is (12 - 22) / 2 = -5, lifting it slightly above the
            // row.
            float labelWidth = graphics.MeasureString(m_strJournalClassTo, Font).Width;
            float labelTop = (toJournalClass.Height - ButtonSetting.Height) / 2;

            m_ButtonLocation = new PointF(toJournalClass.Left + labelWidth + 20, toJournalClass.Top + labelTop);
        }
        /// <summary>
        /// PointF.IsEmpty is true only at (0, 0), which the field holds until the first paint; the
        /// stored coordinates are truncated to whole pixels.
        /// </summary>
        private void UpdateButtonLayout()
        {
            if (!m_ButtonLocation.IsEmpty)
            {
                ButtonSetting.Location = new System.Drawing.Point((int)m_ButtonLocation.X, (int)m_ButtonLocation.Y);
            }
        }
        #endregion LOCAL_METHOD

        #region OVERRIDABLE_PROPERTIES
        /// <summary>
        /// コントロールのテキストを設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("コントロールのテキストを設定します。"),
        System.ComponentModel.DefaultValue(typeof(string), "仕訳区分(&J)"),
        ]
        public string ControlText
        {
            // Forwards to the heading line docked at the top, whose default caption the designer
            // sets.
            get
            {
                return Line.Text;
            }
            set
            {
                Line.Text = value;
            }
        }
        /// <summary>
        /// プログラム名を設定します。
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        ]
        public string ProgramName { get; set; }
        /// <summary>
        /// 集計開始日を設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("集計開始日を設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(IntDate), "Today"),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        ]
        public IntDate IntDateFrom
        {
            get
            {
                return m_IntDateFrom;
            }
            set
            {
                // A same-day range whose start class comes after its end class, by enum order, is
                // reset to the full Begin to Close3 span. Each of those setters repaints, and the
                // final Refresh repaints again even when no reset happens.
                m_IntDateFrom = value;
                if (IntDateFrom == IntDateTo && TypeFrom > TypeTo)
                {
                    TypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Begin;
                    TypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                }

                Refresh();
            }
        }

        /// <summary>
        /// 集計終了日を設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("集計終了日を設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(IntDate), "Today"),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        ]
        public IntDate IntDateTo
        {
            get
            {
                return m_IntDateTo;
            }
            set
            {
                // Same check as in IntDateFrom, so setting the two dates in either order ends with
                // the check applied.
                m_IntDateTo = value;
                if (IntDateFrom == IntDateTo && TypeFrom > TypeTo)
                {
                    TypeFrom = TORMETO.Acc.BusinessEntity.JournalClass.Begin;
                    TypeTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                }
                Refresh();
            }
        }

        /// <summary>
        /// 集計開始日を設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("集計開始日を設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(DateTime), "Now"),
        ]
        public DateTime DateTimeFrom
        {
            get
            {
                // Built from the stored year, month and day, so the time part is midnight.
                return new DateTime(m_IntDateFrom.Year, m_IntDateFrom.Month, m_IntDateFrom.Day);
            }
            set
            {
                // Goes through IntDateFrom, so the same-day class check also applies here; this
                // Refresh repeats the one the inner setter makes.
                IntDateFrom = new IntDate(value);
                Refresh();
            }
        }

        /// <summary>
        /// 集計終了日を設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("集計終了日を設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(DateTime), "Now"),
        ]
        public DateTime DateTimeTo
        {
            get
            {
                return new DateTime(m_IntDateTo.Year, m_IntDateTo.Month, m_IntDateTo.Day);
            }
            set
            {
                // Same path as DateTimeFrom, through IntDateTo and its same-day check.
                IntDateTo = new IntDate(value);
                Refresh();
            }
        }

        /// <summary>
        /// 仕訳区分での集計表示にするかどうかを設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("仕訳区分での集計表示にするかどうかを設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(bool), "false"),
        ]
        public bool AmongJournalClass
        {
            get
            {
                return m_AmongJournalClass;
            }
            set
            {
                // Repaints because the flag turns the middle column into a plain tilde.
                m_AmongJournalClass = value;
                Refresh();
            }
        }

        /// <summary>
        /// From仕訳区分を読み取り専用にするかどうかを設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("From仕訳区分を読み取り専用にするかどうかを設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(bool), "false"),
        ]
        public bool ReadOnlyFrom
        {
            get
            {
                return m_ReadOnlyFrom;
            }
            set
            {
                // No repaint, because this flag is only read when a dialog opens.
                m_ReadOnlyFrom = value;
            }
        }

        /// <summary>
        /// To仕訳区分を読み取り専用にするかどうかを設定します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [
        System.ComponentModel.Description("To仕訳区分を読み取り専用にするかどうかを設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(bool), "false"),
        ]
        public bool ReadOnlyTo
        {
            get
            {
                return m_ReadOnlyTo;
            }
            set
            {
                // No repaint, for the same reason as ReadOnlyFrom.
                m_ReadOnlyTo = value;
            }
        }

        /// <summary>
        /// 暦表示モードを設定します。
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        ]
        public KoyomiMode KoyomiMode
        {
            get
            {
                return m_KoyomiMode;
            }
            set
            {
                // Repaints because the date format depends on this mode.
                m_KoyomiMode = value;
                Refresh();
            }
        }

        /// <summary>
        /// 集計開始仕訳区分を設定します。
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        ]
        public TORMETO.Acc.BusinessEntity.JournalClass TypeFrom
        {
            get
            {
                return m_TypeFrom;
            }
            set
            {
                // Unlike the date setters, no ordering check is made between the two classes here.
                m_TypeFrom = value;
                Refresh();
            }
        }

        /// <summary>
        /// 集計終了仕訳区分を設定します。
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        ]
        public TORMETO.Acc.BusinessEntity.JournalClass TypeTo
        {
            get
            {
                return m_TypeTo;
            }
            set
            {
                // Repaints so the end caption and the button position are updated.
                m_TypeTo = value;
                Refresh();
            }
        }
        #endregion OVERRIDABLE_PROPERTIES

        #region IAccDataBinding メンバ
        /// <summary>
        /// Reads the calendar mode from ConditionData.Comp, then the two classes, by reflection. It
        /// stops at the first missing property or a null ConditionData, leaving the later fields as
        /// they were. It assigns the fields directly, so no Refresh or same-day check runs.
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo pi = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (pi == null) return;
            ConditionData conditionData = pi.GetValue(this.BindingEntity, null) as ConditionData;
            if (conditionData == null) return;
            m_KoyomiMode = conditionData.Comp.KoyomiMode;

            pi = null;
            pi = this.BindingEntity.GetType().GetProperty("JournalClassFrom");
            if (pi == null) return;
            m_TypeFrom = (TORMETO.Acc.BusinessEntity.JournalClass)pi.GetValue(this.BindingEntity, null);

            pi = this.BindingEntity.GetType().GetProperty("JournalClassTo");
            if (pi == null) return;
            m_TypeTo = (TORMETO.Acc.BusinessEntity.JournalClass)pi.GetValue(this.BindingEntity, null);
        }

        [
        System.ComponentModel.Browsable(false),
        ]
        public string MessageCaption { get; set; }

        /// <summary>
        /// 指定したデータバインディング コントロールへの単方向または双方向のバインディングを返します。
        /// </summary>
        /// <param name="direction">バインディングの方向</param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // Only the two listed directions do anything; any other value returns at once. Both
            // paths call BindingEntity.GetType(), so BindingEntity must be set first or a
            // NullReferenceException results.
            switch (direction)
            {
                default:
                    {
                        return;
                    }
                case TORMETO.Controls.DataBindingDirection.ControlToEntity:
                    {
                        DataBindControlToEntity();
                        break;
                    }
                case TORMETO.Controls.DataBindingDirection.EntityToControl:
                    {
                        DataBindEntityToControl();
                        break;
                    }
            }
        }
        /// <summary>
        /// Writes the start class, then the end class; if the entity lacks JournalClassFrom, the
        /// end class is not written either.
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo pi = this.BindingEntity.GetType().GetProperty("JournalClassFrom");
            if (pi == null) return;
            pi.SetValue(this.BindingEntity, m_TypeFrom, null);

            pi = this.BindingEntity.GetType().GetProperty("JournalClassTo");
            if (pi == null) return;
            pi.SetValue(this.BindingEntity, m_TypeTo, null);
        }

        /// <summary>
        /// バインドする、エンティティへの参照を表すプロパティです。
        /// </summary>
        [
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DefaultValue(typeof(object), "null"),
        ]
        public object BindingEntity { get; set; }

        #endregion
    }
}
