/*
 * Shows a dialog for editing a reserved journal's schedule, and writes the edited values back only
 * when they pass validation. The caller fills the public properties and the two lists before
 * showing it. OnLoad copies those properties into the controls. Each type radio button re-runs
 * UpdateEnabled, which enables only the inputs that type uses. ClickOkButton rebuilds the flag
 * values from the controls, checks them, clears values the chosen type does not use and recomputes
 * the remaining count before the base class closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// 予約伝票の詳細（予約の種類、日付・曜日、回数、お知らせする利用者）を設定するダイアログです。
    /// 毎月は月と日（または週と曜日）、毎週は曜日、一回は予約日を使い、毎月・毎週・毎日は回数（0 は無期限）を持ちます。
    /// </summary>
    public class DetailSettingDialog : TormetoDialog
    {
        /// <summary>
        /// TypeItems and TypeTexts are parallel arrays, so index i of each describes the same radio
        /// button.
        /// </summary>
        private static readonly ReserveJournalType[] TypeItems = { ReserveJournalType.Monthly, ReserveJournalType.Weekly, ReserveJournalType.Daily, ReserveJournalType.Once };
        private static readonly string[] TypeTexts = { "毎月予約", "毎週予約", "毎日予約", "一回予約" };
        /// <summary>
        /// These orders must match the list items added in the constructor, because list index i is
        /// read and written as DayOfWeekItems[i] or WeekIndexItems[i].
        /// </summary>
        private static readonly DayOfWeekFlags[] DayOfWeekItems = { DayOfWeekFlags.Sunday, DayOfWeekFlags.Monday, DayOfWeekFlags.Tuesday, DayOfWeekFlags.Wednesday, DayOfWeekFlags.Thursday, DayOfWeekFlags.Friday, DayOfWeekFlags.Saturday };
        private static readonly WeekIndexFlags[] WeekIndexItems = { WeekIndexFlags.First, WeekIndexFlags.Second, WeekIndexFlags.Third, WeekIndexFlags.Fourth, WeekIndexFlags.Last };

        private readonly RadioButton[] m_TypeButtons = new RadioButton[TypeItems.Length];
        private readonly CheckedListBox m_Months = new CheckedListBox { CheckOnClick = true, MultiColumn = true, ColumnWidth = 48, Size = new Size(300, 52) };
        private readonly ComboBox m_Day = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly CheckedListBox m_WeekIndex = new CheckedListBox { CheckOnClick = true, MultiColumn = true, ColumnWidth = 60, Size = new Size(300, 36) };
        private readonly CheckedListBox m_DayOfWeek = new CheckedListBox { CheckOnClick = true, MultiColumn = true, ColumnWidth = 40, Size = new Size(300, 36) };
        private readonly TormetoDate m_ReserveDate = new TormetoDate { AllowEmpty = true, Width = 120 };
        /// <summary>
        /// The maximum is short.MaxValue so that the value can be cast to short in ClickOkButton
        /// without overflow.
        /// </summary>
        private readonly NumericUpDown m_TotalCount = new NumericUpDown { Minimum = 0, Maximum = short.MaxValue, Width = 80 };
        private readonly CheckedListBox m_Users = new CheckedListBox { CheckOnClick = true, Size = new Size(300, 96) };
        /// <summary>
        /// Holds a copy of RemainCount taken in OnLoad; ClickOkButton combines it with the old
        /// TotalCount to find how many entries have already been made.
        /// </summary>
        private short m_RemainCount;

        /// <summary>予約伝票の詳細設定ダイアログを作ります。</summary>
        /// <param name="style">予約日の暦の表示</param>
        public DetailSettingDialog(CalendarStyle style)
        {
            this.Text = "予約の詳細";
            // Both lists start empty so that OnLoad's sort and Contains work even if the caller
            // adds nothing; their setters are private, so callers fill these same instances.
            this.AreaUserList = new List<BEAreaUser>();
            this.SelectedAreaUserIdList = new List<int>();
            m_ReserveDate.CalendarStyle = style;

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Location = new Point(8, 8), Padding = new Padding(4) };
            var types = new FlowLayoutPanel { AutoSize = true };
            for (int i = 0; i < TypeItems.Length; i++)
            {
                m_TypeButtons[i] = new RadioButton { Text = TypeTexts[i], AutoSize = true, Tag = TypeItems[i] };
                // Changing the selection fires this handler for both the button being cleared and
                // the one being checked; each call reads the current selection.
                m_TypeButtons[i].CheckedChanged += (sender, e) => this.UpdateEnabled();
                types.Controls.Add(m_TypeButtons[i]);
            }
            for (int month = 1; month <= 12; month++)
            {
                m_Months.Items.Add(month + "月");
            }
            // The day list is converted to and from Days by a plain cast of its index. Index 0 is
            // "指定なし", indexes 1 to 31 are those days and index 32 is "最終日", so the 15th is index
            // 15.
            m_Day.Items.Add("指定なし");
            for (int day = 1; day <= 31; day++)
            {
                m_Day.Items.Add(day + "日");
            }
            m_Day.Items.Add("最終日");
            // The captions come from each WeekIndexItems entry in order, which keeps list index i
            // paired with WeekIndexItems[i].
            m_WeekIndex.Items.AddRange(WeekIndexItems.Select(item => (object)TermTool.GetEnumFieldText(item)).ToArray());
            m_DayOfWeek.Items.AddRange(new object[] { "日", "月", "火", "水", "木", "金", "土" });

            // With two columns the table fills left to right, so each caption lands beside its
            // control in this row order.
            AddRow(layout, "予約の種類", types);
            AddRow(layout, "月", m_Months);
            AddRow(layout, "日", m_Day);
            AddRow(layout, "週", m_WeekIndex);
            AddRow(layout, "曜日", m_DayOfWeek);
            AddRow(layout, "予約日", m_ReserveDate);
            AddRow(layout, "回数(0:無期限)", m_TotalCount);
            AddRow(layout, "お知らせする利用者", m_Users);
            this.Controls.Add(layout);
            this.ClientSize = new Size(440, 460);
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            layout.Controls.Add(new Label { Text = caption, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            layout.Controls.Add(control);
        }

        /// <summary>予約の種類</summary>
        public ReserveJournalType Type { get; set; }

        /// <summary>毎月予約の月</summary>
        public MonthFlags Month { get; set; }

        /// <summary>毎月予約の週</summary>
        public WeekIndexFlags WeekIndex { get; set; }

        /// <summary>毎月予約の日</summary>
        public Days Day { get; set; }

        /// <summary>毎月・毎週予約の曜日</summary>
        public DayOfWeekFlags DayOfWeek { get; set; }

        /// <summary>予約日（一回予約は仕訳を起こす日、ほかは予約を始める日）</summary>
        public IntDate ReserveDate { get; set; }

        /// <summary>予約の回数（0 は無期限）</summary>
        public short TotalCount { get; set; }

        /// <summary>残りの回数（回数を変えたときは、回数から起こした数を引いた数）</summary>
        public short RemainCount { get; set; }

        /// <summary>お知らせする利用者のID</summary>
        public List<int> SelectedAreaUserIdList { get; private set; }

        /// <summary>選べる利用者</summary>
        public List<BEAreaUser> AreaUserList { get; private set; }

        /// <summary>新規の予約伝票か（新規のときは残りの回数を回数と同じにします）</summary>
        public bool IsNewState { get; set; }

        /// <summary>利用者の並びに使う照合順序</summary>
        public DatabaseCollationType CollationType { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            // A Type that is not in TypeItems, such as None, falls back to the first button, which
            // is monthly.
            int typeIndex = Array.IndexOf(TypeItems, this.Type);
            m_TypeButtons[typeIndex < 0 ? 0 : typeIndex].Checked = true;
            for (int i = 0; i < 12; i++)
            {
                // Bit i stands for month i+1: January is 1 << 0 = 1 and December is 1 << 11 =
                // 2048.
                m_Months.SetItemChecked(i, (this.Month & (MonthFlags)(1 << i)) != 0);
            }
            // Day must cast to an index from 0 to 32; setting any other index on the combo box
            // throws.
            m_Day.SelectedIndex = (int)this.Day;
            for (int i = 0; i < WeekIndexItems.Length; i++)
            {
                m_WeekIndex.SetItemChecked(i, (this.WeekIndex & WeekIndexItems[i]) != 0);
            }
            for (int i = 0; i < DayOfWeekItems.Length; i++)
            {
                m_DayOfWeek.SetItemChecked(i, (this.DayOfWeek & DayOfWeekItems[i]) != 0);
            }
            m_ReserveDate.IntDate = this.ReserveDate;
            // A negative TotalCount is shown as 0, which means no limit.
            m_TotalCount.Value = Math.Max((short)0, this.TotalCount);
            m_RemainCount = this.RemainCount;

            // Users are sorted by UserId with the current culture. The comparison ignores case
            // unless the collation is Binary.
            List<BEAreaUser> users = this.AreaUserList.OrderBy(user => user.UserId, StringComparer.Create(System.Globalization.CultureInfo.CurrentCulture, this.CollationType != DatabaseCollationType.Binary)).ToList();
            m_Users.Items.Clear();
            foreach (BEAreaUser user in users)
            {
                // A user starts checked when its Id is already in SelectedAreaUserIdList.
                m_Users.Items.Add(new UserItem(user), this.SelectedAreaUserIdList.Contains(user.Id));
            }
            this.UpdateEnabled();
            base.OnLoad(e);
        }

        private ReserveJournalType SelectedType
        {
            get
            {
                RadioButton selected = m_TypeButtons.FirstOrDefault(button => button.Checked);
                // Returns None when no button is checked; UpdateEnabled then disables every
                // control that depends on the type.
                return selected == null ? ReserveJournalType.None : (ReserveJournalType)selected.Tag;
            }
        }

        private void UpdateEnabled()
        {
            ReserveJournalType type = this.SelectedType;
            m_Months.Enabled = type == ReserveJournalType.Monthly;
            m_Day.Enabled = type == ReserveJournalType.Monthly;
            m_WeekIndex.Enabled = type == ReserveJournalType.Monthly;
            m_DayOfWeek.Enabled = type == ReserveJournalType.Monthly || type == ReserveJournalType.Weekly;
            // The reserve date and user list stay enabled for every type; only a one-time
            // reservation has no count.
            m_TotalCount.Enabled = type != ReserveJournalType.Once;
        }

        /// <summary>入力を確かめて値に戻します。足りない入力があればメッセージを出して閉じません。</summary>
        protected override void ClickOkButton()
        {
            ReserveJournalType type = this.SelectedType;
            MonthFlags month = MonthFlags.None;
            // This rebuilds the month flags with the same bit mapping OnLoad used to set the
            // checks.
            for (int i = 0; i < 12; i++)
            {
                if (m_Months.GetItemChecked(i))
                {
                    month |= (MonthFlags)(1 << i);
                }
            }
            WeekIndexFlags weekIndex = WeekIndexFlags.None;
            for (int i = 0; i < WeekIndexItems.Length; i++)
            {
                if (m_WeekIndex.GetItemChecked(i))
                {
                    weekIndex |= WeekIndexItems[i];
                }
            }
            DayOfWeekFlags dayOfWeek = DayOfWeekFlags.None;
            for (int i = 0; i < DayOfWeekItems.Length; i++)
            {
                if (m_DayOfWeek.GetItemChecked(i))
                {
                    dayOfWeek |= DayOfWeekItems[i];
                }
            }
            // An index of -1, meaning nothing is selected, is treated as index 0.
            Days day = (Days)Math.Max(0, m_Day.SelectedIndex);

            string message = null;
            // Checks run in order and only the first failure is shown. A monthly reservation needs
            // at least one month plus either a day or both a week and a weekday. For example,
            // January with no day and only "First" checked fails because no weekday is set.
            if (type == ReserveJournalType.Monthly && (month == MonthFlags.None || (day == Days.None && (weekIndex == WeekIndexFlags.None || dayOfWeek == DayOfWeekFlags.None))))
            {
                message = "月と、日または週・曜日を指定してください。";
            }
            else if (type == ReserveJournalType.Weekly && dayOfWeek == DayOfWeekFlags.None)
            {
                message = "曜日を指定してください。";
            }
            else if (m_ReserveDate.IntDate.IsEmpty())
            {
                message = "予約日を入力してください。";
            }
            else if (m_Users.CheckedItems.Count == 0)
            {
                message = "お知らせする利用者を指定してください。";
            }
            if (message != null)
            {
                TormetoMessageBox.ShowExclamation(this, message, this.Text);
                // Setting DialogResult to None keeps the dialog open so the user can correct the
                // input.
                this.DialogResult = DialogResult.None;
                return;
            }

            // A one-time reservation always stores a count of 1, whatever the disabled count box
            // shows.
            short totalCount = type == ReserveJournalType.Once ? (short)1 : (short)m_TotalCount.Value;
            this.Type = type;
            this.Month = type == ReserveJournalType.Monthly ? month : MonthFlags.None;
            this.Day = type == ReserveJournalType.Monthly ? day : Days.None;
            // When a monthly day is chosen, any checked week and weekday are discarded, so a day
            // takes priority over the week pattern.
            this.WeekIndex = type == ReserveJournalType.Monthly && day == Days.None ? weekIndex : WeekIndexFlags.None;
            this.DayOfWeek = (type == ReserveJournalType.Monthly && day == Days.None) || type == ReserveJournalType.Weekly ? dayOfWeek : DayOfWeekFlags.None;
            this.ReserveDate = m_ReserveDate.IntDate;
            // The remaining count is rebuilt only for a new reservation or a changed count.
            // Example: old total 10 with 4 remaining means 6 are done, so a new total of 12 leaves
            // 6 and a new total of 5 gives max(0, -1) = 0.
            if (this.IsNewState || totalCount != this.TotalCount)
            {
                int done = this.IsNewState ? 0 : Math.Max(0, this.TotalCount - m_RemainCount);
                this.RemainCount = (short)Math.Max(0, totalCount - done);
            }
            this.TotalCount = totalCount;
            this.SelectedAreaUserIdList.Clear();
            // The ids are stored in the sorted display order of the checked users.
            this.SelectedAreaUserIdList.AddRange(m_Users.CheckedItems.Cast<UserItem>().Select(item => item.User.Id));
            // The base call comes last, after validation has passed and every property has been
            // written.
            base.ClickOkButton();
        }

        /// <summary>利用者の一覧の項目</summary>
        private class UserItem
        {
            public UserItem(BEAreaUser user)
            {
                this.User = user;
            }

            public BEAreaUser User { get; private set; }

            public override string ToString()
            {
                // CheckedListBox shows each item through ToString, so this is the text the user
                // sees.
                return this.User.UserId + " " + this.User.NameCache;
            }
        }
    }
}
