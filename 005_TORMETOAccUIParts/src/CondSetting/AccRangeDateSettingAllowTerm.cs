/*
 * A WinForms user control for entering a From/To date range inside either the current or the
 * previous accounting term, with an optional switch between day entry and month entry. An entity
 * bound through BindData(EntityToControl) supplies the term data, the month ranges of both terms
 * and the stored dates; the control then sets up the checkbox and the term combobox, fixes the
 * input limits and shows the range. Toggling the checkbox changes DisplayStyle, whose setter snaps
 * the shown range to month ranges, and changing the term resets the range to the whole new term.
 * BindData(ControlToEntity) writes the range back, turning monthly picks into month-range start
 * and end dates. Two initialization flags keep these reactions and the public term event quiet
 * while an entity is being loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Date;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 会計集計事由当期前期選択可能日付範囲指定コントロールクラス
    /// </summary>
    public partial class AccRangeDateSettingAllowTerm : UserControlBase, IAccDataBinding
    {
        #region 定数

        /// <summary>
        /// 月度が存在しない時
        /// </summary>
        private const string NotSettingMonthRangeMessage = "月度範囲のリストが設定されていません。";

        /// <summary>
        /// 指定日付を含む月度が存在しない時
        /// </summary>
        private const string NotExistMonthRangeMessage = "指定した日付を含む月度範囲が存在しません";

        #endregion 定数

        #region 変数

        /// <summary>
        /// 決算情報
        /// </summary>
        private BEComp m_Comp;

        /// <summary>
        /// 前期情報
        /// </summary>
        private BEXComp m_PreviousArea;

        /// <summary>
        /// 最小日付
        /// </summary>
        private IntDate m_MinDate;

        /// <summary>
        /// 最大日付
        /// </summary>
        private IntDate m_MaxDate;

        /// <summary>
        /// チェックボックスが初期化中かどうか
        /// </summary>
        private bool m_IsInitializingCheckBox;

        /// <summary>
        /// コンボボックスが初期化中かどうか
        /// </summary>
        private bool m_IsInitializingComboBox;

        /// <summary>
        /// コンボボックスの表示幅
        /// </summary>
        private int m_MaxLabelLength;

        /// <summary>
        /// コンボボックスで最後に選んだ計算対象
        /// </summary>
        private CalcTermType m_LastSelectedCalcTermType;
        #endregion 変数

        #region プロパティ

        /// <summary>
        /// 計算対象の期
        /// </summary>
        private enum CalcTermType
        {
            /// <summary>
            /// 当期
            /// </summary>
            [EnumFieldText("当期")]
            Current = 0,

            /// <summary>
            /// 前期
            /// </summary>
            [EnumFieldText("前期")]
            Previous = 1,
        }

        /// <summary>
        /// コンボボックスの項目クラス
        /// </summary>
        private class ComboBoxItem
        {
            /// <summary>
            /// コンボボックスのテキスト
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// コンボボックスの値
            /// </summary>
            public CalcTermType Type { get; set; }

            /// <summary>
            /// 文字列
            /// </summary>
            /// <returns>文字列</returns>
            public override string ToString()
            {
                // Returns the label built from the enum's EnumFieldText, so the item is shown as
                // that text wherever the list renders items by ToString.
                return this.Text;
            }
        }

        /// <summary>
        /// 「月度で指定する」を許可するかどうか
        /// </summary>
        private bool m_AllowSpecifiedMonthly = true;

        /// <summary>
        /// コントロールのシチュエーションを取得または設定します。
        /// </summary>
        private SituationType m_SituationType = SituationType.Condition;

        /// <summary>
        /// 当期月度リスト
        /// </summary>
        private List<BEMonthRange> m_CurrentMonthRangeList = new List<BEMonthRange>();

        /// <summary>
        /// 前期月度リスト
        /// </summary>
        private List<BEMonthRange> m_PreviousMonthRangeList = new List<BEMonthRange>();

        /// <summary>
        /// データバインドを行う為のエンティティを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity
        {
            get
            {
                // The entity is held by the inner range control, and this control reads and writes
                // the same object through ConditionBindTool in both bind directions.
                return this.RangeDate.BindingEntity;
            }

            set
            {
                this.RangeDate.BindingEntity = value;
            }
        }

        /// <summary>
        /// データのバインドを行う
        /// </summary>
        /// <param name="direction">データを双方向いずれの方向へバインドさせるか</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any other direction value matches no case, so nothing is bound.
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
        /// メッセージボックスのキャプションを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// プログラム名称を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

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

        /// <summary>
        /// コンボボックスの選択(当期または前期)が変更されたときに発生するイベント
        /// </summary>
        [Description("コンボボックスの選択(当期または前期)が変更されたときに発生するイベントです。")]
        [Category("ACC")]
        public event EventHandler<SelectedTermTypeChangedEventArgs> SelectedTermTypeChanged;

        /// <summary>
        /// コントロールのテキストを取得または設定します。
        /// </summary>
        [Description("コントロールのテキストを設定します。")]
        [Category("ACC")]
        [DefaultValue(typeof(string), "伝票日付(&D):")]
        public string ControlText
        {
            get
            {
                return this.Line.Text;
            }

            set
            {
                this.Line.Text = value;
            }
        }

        /// <summary>
        /// 日付コントロールの表示形式
        /// </summary>
        [DefaultValue(typeof(DateDisplayStyle), "YearMonthDay")]
        [Description("日付コントロールの表示形式")]
        [Category("ACC")]
        public DateDisplayStyle DisplayStyle
        {
            get
            {
                return this.RangeDate.DisplayStyle;
            }

            set
            {
                // Capturing the old style first lets the check below tell a real change from
                // setting the same style again.
                DateDisplayStyle previousStyle = this.RangeDate.DisplayStyle;
                this.RangeDate.DisplayStyle = value;

                // チェックボックス初期化完了後かつ日付スタイルに変更があったとき
                if (value != previousStyle && !this.m_IsInitializingCheckBox)
                {
                    // Passing true makes ChangeRangeDate snap to month ranges even in day style;
                    // for example, switching from Monthly to YearMonthDay turns a From shown as
                    // day 1 of a month into that month range's own start date. During
                    // InitializeCheckBox this is skipped, because DataBindEntityToControl sets the
                    // range itself once the limits are known. Before any entity is bound the month
                    // lists are empty, so the call changes nothing.
                    this.ChangeRangeDate(this.RangeDate.FromIntDate, this.RangeDate.ToIntDate, true);
                }
            }
        }

        /// <summary>
        /// 暦（西暦、和暦）の表示形式
        /// </summary>
        [Description("暦（西暦、和暦）の表示形式")]
        [DefaultValue(typeof(CalendarStyle), "Seireki")]
        [Category("PCA表示")]
        public CalendarStyle CalendarStyle
        {
            get
            {
                return this.RangeDate.CalendarStyle;
            }

            set
            {
                this.RangeDate.CalendarStyle = value;
            }
        }

        /// <summary>
        /// 範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。
        /// </summary>
        [Category("PCA動作")]
        [Description("範囲日付のFromとToのそれぞれの有効/無効状態を切り替えます。")]
        [DefaultValue(typeof(RangeInputTarget), "Both")]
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
        /// FromIntDate
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate FromIntDate
        {
            get
            {
                // In Monthly style this is the day-1 value the inner control shows, not the month
                // range's real start; DataBindControlToEntity and the DateChanged handlers do that
                // conversion.
                return this.RangeDate.FromIntDate;
            }
        }

        /// <summary>
        /// ToIntDate
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate ToIntDate
        {
            get
            {
                return this.RangeDate.ToIntDate;
            }
        }

        /// <summary>
        /// 当期/前期がチェックされているかどうか。
        /// </summary>
        [Browsable(false)]
        public bool IsCurrentTerm { get; private set; }

        /// <summary>
        /// 「月度で指定する」許可するかどうかを取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        [Description("「月度で指定する」許可するかどうかを設定します。")]
        public bool AllowSpecifiedMonthly
        {
            get
            {
                return this.m_AllowSpecifiedMonthly;
            }

            set
            {
                // Only the field is stored here; the checkbox's visibility follows it the next
                // time SituationType is set to Condition or an entity is bound.
                this.m_AllowSpecifiedMonthly = value;
            }
        }

        /// <summary>
        /// コンボボックスの表示幅を取得または設定します
        /// </summary>
        [DefaultValue(typeof(int), "0")]
        [Description("コンボボックスのラベルの表示幅を取得または設定します。この設定は SituationType が MainForm の時のみ有効です。")]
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
                // The label width reaches the combobox only in MainForm; in any other situation
                // the combobox gets 0, while the requested width is still kept in the field.
                this.ComboBox.MaxLabelLength = this.m_SituationType == SituationType.MainForm ? value : 0;
            }
        }

        /// <summary>
        /// SituationType
        /// </summary>
        [Description("コントロールが配置されるダイアログや状態を設定します。")]
        [DefaultValue(typeof(SituationType), "Condition")]
        [Category("ACC")]
        public SituationType SituationType
        {
            get
            {
                return this.m_SituationType;
            }

            set
            {
                if (value != SituationType.MainForm)
                {
                    // Every value other than MainForm is coerced to Condition, so the switch below
                    // has only two layouts to handle.
                    value = SituationType.Condition;
                }

                this.m_SituationType = value;
                switch (this.m_SituationType)
                {
                    case SituationType.MainForm:
                        this.Line.Visible = false;
                        this.CheckBox.Visible = false;
                        // The stored width is passed back through the property; this works because
                        // m_SituationType is already MainForm at this point, so the setter
                        // forwards the value to the combobox.
                        this.MaxLabelLength = this.m_MaxLabelLength;
                        this.FlowLayoutPanel.Location = new Point(0, 0);

                        break;
                    case SituationType.Condition:
                        this.Line.Visible = true;
                        this.CheckBox.Visible = this.AllowSpecifiedMonthly;
                        // Going through the property also stores 0 as the remembered width, so a
                        // later switch to MainForm applies 0 unless MaxLabelLength is set again.
                        this.MaxLabelLength = 0;
                        // Places the panel one pixel below the header line; with the designer's
                        // 20-pixel line this gives Y = 21, the designer position.
                        this.FlowLayoutPanel.Location = new Point(6, this.Line.Height + 1);
                        break;
                }
            }
        }
        #endregion プロパティ

        #region メソッド

        #region パブリック メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccRangeDateSettingAllowTerm()
        {
            this.InitializeComponent();
            // The system warning icon is what DisplayToolTipText shows when it has text to
            // display.
            this.PictureBox.Image = SystemIcons.Exclamation.ToBitmap();
            this.MessageCaption = string.Empty;
            this.ProgramName = string.Empty;
            // The inner control does not adjust itself to the company term; the input limits are
            // set here by DefineLimitDate instead.
            this.RangeDate.AutoAdjastByCompTerm = false;
            // The designer's fixed term bounds are replaced with the widest supported dates,
            // leaving DefineLimitDate's input limits as the effective restriction.
            this.RangeDate.AccTermFrom = TormetoDate.SupportMinDate;
            this.RangeDate.AccTermTo = TormetoDate.SupportMaxDate;
        }

        /// <summary>
        /// OnLoadイベントを処理
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // メインフォーム用の時のみ、ラベルの表示幅を設定する。
            if (this.SituationType == SituationType.MainForm)
            {
                // The setter forwards the width only if SituationType was already MainForm when
                // MaxLabelLength was assigned, so the stored width is applied again at load time.
                this.ComboBox.MaxLabelLength = this.m_MaxLabelLength;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// 当日の決算が未締めの場合は決算開始日にする
        /// </summary>
        public void CompleteCurrent()
        {
            // This only delegates; this control does not re-apply its own limits or month snapping
            // afterwards.
            this.RangeDate.CompleteCurrent();
        }

        /// <summary>
        /// From/Toの時刻入れ替え
        /// </summary>
        public void Exchange()
        {
            this.RangeDate.Exchange();
        }

        /// <summary>
        /// ツールチップテキストの表示
        /// </summary>
        /// <param name="text">ツールチップテキスト</param>
        public void DisplayToolTipText(string text)
        {
            // Null or empty text hides the warning icon; the tooltip text set earlier stays
            // attached to the hidden icon.
            if (string.IsNullOrEmpty(text))
            {
                this.PictureBox.Visible = false;
            }
            else
            {
                this.PictureBox.Visible = true;
                this.ToolTip.SetToolTip(this.PictureBox, text);
            }
        }

        /// <summary>
        /// コンボボックスを有効にするかどうか
        /// </summary>
        /// <param name="enabled">コンボボックスを有効にするならtrue,無効にするならfalse</param>
        public void SetComboBoxEnabled(bool enabled)
        {
            // Each entity bind sets Enabled again in InitializeComboBox from whether a previous
            // term exists, which overrides an earlier call to this method.
            if (this.ComboBox.Enabled != enabled)
            {
                this.ComboBox.Enabled = enabled;
            }
        }

        #endregion パブリック メソッド

        #region プライベート メソッド

        /// <summary>
        /// コントロールにエンティティのデータをデータバインドさせる
        /// </summary>
        private void DataBindEntityToControl()
        {
            // エンティティのセット
            ConditionData data = ConditionBindTool.GetConditionData(this.BindingEntity);
            // Without condition data nothing is loaded, and every field keeps the values from the
            // previous bind.
            if (data == null)
            {
                return;
            }

            this.m_Comp = data.Comp;
            this.m_PreviousArea = data.PreviousXComp;
            // The calendar style follows the company's KoyomiMode: Wareki gives the Japanese era
            // calendar and any other mode gives the Western calendar.
            this.CalendarStyle = this.m_Comp.KoyomiMode == KoyomiMode.Wareki ? CalendarStyle.Wareki : CalendarStyle.Seireki;

            // 当期月度リストを取得します
            this.m_CurrentMonthRangeList.Clear();
            // Only month ranges whose State is true are kept, so an inactive month can never be
            // matched or snapped to.
            this.m_CurrentMonthRangeList.AddRange(data.MonthRangeList.Where(monthRange => monthRange.State));

            // 前期月度リストを取得します
            this.m_PreviousMonthRangeList.Clear();
            // With no previous term the previous list stays empty, so ChangeRangeDate and the
            // monthly conversions do nothing for that term.
            if (this.m_PreviousArea != null)
            {
                this.m_PreviousMonthRangeList.AddRange(this.m_PreviousArea.MonthRanges.Where(monthRange => monthRange.State));
            }

            // These values are read before InitializeComboBox runs, because that method may
            // override IsCurrentTerm when no previous term exists.
            IntDate fromDate = ConditionBindTool.GetCalcDateFrom(this.BindingEntity);
            IntDate toDate = ConditionBindTool.GetCalcDateTo(this.BindingEntity);
            this.IsCurrentTerm = ConditionBindTool.GetIsCurrentTerm(this.BindingEntity);

            // The order matters. The checkbox fixes DisplayStyle with snapping suppressed. The
            // combobox then settles the term, and if selecting its item raises
            // SelectedIndexChanged, the handler runs with the init flag set. Only after that are
            // the limits set and the entity dates clamped and shown.
            this.InitializeCheckBox();
            this.InitializeComboBox();

            this.DefineLimitDate();
            // false means that in day style the entity dates are only clamped to the term and
            // shown as they are; in Monthly style they are snapped to their month ranges.
            this.ChangeRangeDate(fromDate, toDate, false);
        }

        /// <summary>
        /// エンティティにパラメータとしてコントロールのデータをバインドさせる
        /// </summary>
        private void DataBindControlToEntity()
        {
            // エンティティへのデータバインド
            IntDate fromDate;
            IntDate toDate;
            // In day style the shown dates are written back unchanged.
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDay)
            {
                fromDate = this.RangeDate.FromIntDate;
                toDate = this.RangeDate.ToIntDate;
            }
            else
            {
                // In Monthly style each shown month is looked up by month number in the selected
                // term's month ranges. From takes the start of its range and To takes the end of
                // its range, so picking the same month for both covers that whole month range.
                List<BEMonthRange> monthRangeList = this.GetMonthRangeList();
                if (monthRangeList == null || monthRangeList.Count == 0)
                {
                    // Returning here writes nothing at all, so the entity also keeps its old term
                    // and monthly flag.
                    return;
                }

                BEMonthRange fromMonthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, this.RangeDate.FromIntDate.Month);
                BEMonthRange toMonthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, this.RangeDate.ToIntDate.Month);
                if (fromMonthRange == null || toMonthRange == null)
                {
                    return;
                }

                fromDate = fromMonthRange.FromDate;
                toDate = toMonthRange.ToDate;
            }

            ConditionBindTool.SetCalcDateFrom(this.BindingEntity, fromDate);
            ConditionBindTool.SetCalcDateTo(this.BindingEntity, toDate);
            ConditionBindTool.SetIsCurrentTerm(this.BindingEntity, this.IsCurrentTerm);
            // When monthly entry is not allowed, the entity's monthly flag is left as it was.
            if (this.AllowSpecifiedMonthly)
            {
                ConditionBindTool.SetIsMonthly(this.BindingEntity, this.CheckBox.Checked);
            }
        }

        /// <summary>
        /// 月度リストの取得
        /// </summary>
        /// <returns>当期または前期の月度リスト</returns>
        private List<BEMonthRange> GetMonthRangeList()
        {
            // Both lists are fields that are only cleared and refilled, so the caller gets the
            // live list of the selected term.
            return this.IsCurrentTerm ? this.m_CurrentMonthRangeList : this.m_PreviousMonthRangeList;
        }

        /// <summary>
        /// チェックボックスの初期化
        /// </summary>
        private void InitializeCheckBox()
        {
            // The flag also covers the CheckedChanged event raised by setting Checked, which sets
            // DisplayStyle again while the flag is still up.
            this.m_IsInitializingCheckBox = true;

            if (this.AllowSpecifiedMonthly)
            {
                bool monthly = ConditionBindTool.GetIsMonthly(this.BindingEntity);
                this.CheckBox.Checked = monthly;
                this.DisplayStyle = monthly ? DateDisplayStyle.Monthly : DateDisplayStyle.YearMonthDay;
            }
            else
            {
                // The checkbox is hidden whatever the SituationType is, and the entity's monthly
                // flag is ignored.
                this.CheckBox.Visible = false;
                this.DisplayStyle = DateDisplayStyle.YearMonthDay;
            }

            this.m_IsInitializingCheckBox = false;
        }

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        private void InitializeComboBox()
        {
            // The flag stops ComboBox_SelectedIndexChanged from raising SelectedTermTypeChanged
            // for the selection made below.
            this.m_IsInitializingComboBox = true;

            // コンボボックスの初期化
            this.ComboBox.Items.Clear();
            List<ComboBoxItem> itemList = new List<ComboBoxItem>();
            itemList.Add(new ComboBoxItem
            {
                Text = Tool.GetEnumFieldText(CalcTermType.Current),
                Type = CalcTermType.Current,
            });

            // 前期の有無によってコンボボックスの状態を変える
            bool hasPreviousTerm = this.m_PreviousArea != null;
            // Only a bound previous term adds the 前期 item, so the list holds one or two items.
            if (hasPreviousTerm)
            {
                itemList.Add(new ComboBoxItem
                {
                    Text = Tool.GetEnumFieldText(CalcTermType.Previous),
                    Type = CalcTermType.Previous,
                });
            }
            else
            {
                // 前期がない場合は、エンティティの指定に関わらず当期にする。
                this.IsCurrentTerm = true;
            }

            // With only 当期 in the list there is nothing to choose, so the combobox is disabled.
            this.ComboBox.Enabled = hasPreviousTerm;
            this.ComboBox.Items.AddRange(itemList.ToArray());
            // The item is matched by the enum's numeric value, where Current is 0 and Previous is
            // 1, so the numbers must stay in step with CalcTermType.
            this.ComboBox.SelectedItem = itemList.Find(item =>
            {
                return (int)item.Type == (this.IsCurrentTerm ? 0 : 1);
            });

            this.m_IsInitializingComboBox = false;
        }

        /// <summary>
        /// From/To入力上下限の初期化
        /// 当期、前期どちらが有効ならダイアログの上下限値を切り替える
        /// </summary>
        private void DefineLimitDate()
        {
            // m_MinDate and m_MaxDate are also the bounds that AdjustDate and SetFixedDate use, so
            // they must be set before either of them runs.
            if (this.IsCurrentTerm)
            {
                this.m_MinDate = this.m_Comp.StartDate;
                this.m_MaxDate = this.m_Comp.EndDate;
                this.RangeDate.InputFromMaxDate = this.m_MaxDate;
                this.RangeDate.InputToMaxDate = this.m_MaxDate;
                this.RangeDate.InputFromMinDate = this.m_MinDate;
                this.RangeDate.InputToMinDate = this.m_MinDate;
            }
            else
            {
                // When the previous term is selected but none exists, the limits are left
                // unchanged; InitializeComboBox forces the current term in that case.
                if (this.m_PreviousArea != null)
                {
                    this.m_MinDate = this.m_PreviousArea.Comp.StartDate;
                    this.m_MaxDate = this.m_PreviousArea.Comp.EndDate;
                    this.RangeDate.InputFromMinDate = this.m_MinDate;
                    this.RangeDate.InputToMinDate = this.m_MinDate;
                    this.RangeDate.InputFromMaxDate = this.m_MaxDate;
                    this.RangeDate.InputToMaxDate = this.m_MaxDate;
                }
            }
        }

        /// <summary>
        /// 日付の補正
        /// 入力範囲外の時は最小値と最大値に補正する
        /// </summary>
        /// <param name="date">日付</param>
        /// <param name="isMinimum">最小値か最大値</param>
        /// <returns>補正した日付</returns>
        private IntDate AdjustDate(IntDate date, bool isMinimum)
        {
            // A date outside the term is replaced by the bound that the caller names, not by the
            // nearer one. For example, with the term running from A to B, a From after B becomes
            // A, and a To before A becomes B.
            if (date < this.m_MinDate || date > this.m_MaxDate)
            {
                date = isMinimum ? this.m_MinDate : this.m_MaxDate;
            }

            return date;
        }

        /// <summary>
        /// 範囲日付の更新
        /// </summary>
        /// <param name="fromDate">FROM日付</param>
        /// <param name="toDate">TO日付</param>
        /// <param name="useMonthRange">月度 </param>
        private void ChangeRangeDate(IntDate fromDate, IntDate toDate, bool useMonthRange)
        {
            // FROM,TO 共に月度範囲情報がなければ処理を続行しない
            List<BEMonthRange> monthRangeList = this.GetMonthRangeList();
            // With no month ranges nothing is updated, not even in plain day style, so the shown
            // range keeps its previous values.
            if (monthRangeList == null || monthRangeList.Count == 0)
            {
                return;
            }

            // 期間の補正
            fromDate = this.AdjustDate(fromDate, true);
            // After this both dates lie within the term, although From may still be after To.
            toDate = this.AdjustDate(toDate, false);

            // 日付入力かつパラメータ指定で月度を使用しない場合
            if (!useMonthRange && this.DisplayStyle == DateDisplayStyle.YearMonthDay)
            {
                // Plain day entry shows the clamped dates without any month snapping.
                this.RangeDate.FromIntDate = fromDate;
                this.RangeDate.ToIntDate = toDate;
                return;
            }

            // From日付を含む月度情報の取得
            BEMonthRange containFromDateMonth = MonthRangeTool.GetContainMonthRangeObject(monthRangeList, fromDate);

            // To日付を含む月度情報の取得
            BEMonthRange containToDateMonth = MonthRangeTool.GetContainMonthRangeObject(monthRangeList, toDate);

            // From/To日付を含む月度の範囲がなければ処理を続行しない
            if (containFromDateMonth == null || containToDateMonth == null)
            {
                // A date that falls in no active month range leaves the shown range unchanged.
                return;
            }

            // 日付入力の場合
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDay)
            {
                // Day style with snapping widens the range to whole month ranges, from the start
                // of the From range to the end of the To range.
                this.RangeDate.FromIntDate = containFromDateMonth.FromDate;
                this.RangeDate.ToIntDate = containToDateMonth.ToDate;
            }
            else
            {
                // 月単位で表示する場合
                this.RangeDate.FromIntDate = new IntDate(containFromDateMonth.Year, containFromDateMonth.Month, 1);
                // Monthly style shows day 1 of each month range's Year and Month; the real range
                // dates are restored when the value is read back.
                this.RangeDate.ToIntDate = new IntDate(containToDateMonth.Year, containToDateMonth.Month, 1);
            }
        }

        #endregion プライベート メソッド

        #region イベント ハンドラ

        /// <summary>
        /// 月度指定情報の切り替え
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The DisplayStyle setter re-snaps the shown range when the style actually changes.
            this.DisplayStyle = this.CheckBox.Checked ? DateDisplayStyle.Monthly : DateDisplayStyle.YearMonthDay;
        }

        /// <summary>
        /// コンボボックスの選択イベントを処理
        /// 当期、前期切り替え時
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 当期前期が切り替わったときだけ範囲日付を初期化
            CalcTermType termType = ((ComboBoxItem)this.ComboBox.SelectedItem).Type;
            // m_LastSelectedCalcTermType starts as Current, so the first selection of 当期 returns
            // here and leaves the limits and range to the caller.
            if (this.m_LastSelectedCalcTermType == termType)
            {
                return;
            }

            this.IsCurrentTerm = termType == CalcTermType.Current;

            this.DefineLimitDate();
            // Switching term resets the range to the whole new term, snapped to its first and last
            // month ranges.
            this.ChangeRangeDate(this.m_MinDate, this.m_MaxDate, true);
            this.m_LastSelectedCalcTermType = termType;

            // ユーザが選択したとき(コード上の変更でなく)はイベント発火
            EventHandler<SelectedTermTypeChangedEventArgs> changed = this.SelectedTermTypeChanged;
            // The handler is copied to a local first so that the null check and the call use the
            // same delegate.
            if (!this.m_IsInitializingComboBox && changed != null)
            {
                SelectedTermTypeChangedEventArgs termChangedE = new SelectedTermTypeChangedEventArgs { IsCurrentTerm = this.IsCurrentTerm };
                changed(sender, termChangedE);
            }
        }

        /// <summary>
        /// FromのPCAのイベントを処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void AccRangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            // The result is built only when something has subscribed to the event.
            if (this.FromDateChanged != null)
            {
                IntDate result;
                List<BEMonthRange> monthRangeList = this.GetMonthRangeList();
                if (monthRangeList != null && this.DisplayStyle == DateDisplayStyle.Monthly)
                {
                    BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, this.RangeDate.FromIntDate.Month);
                    // In Monthly style subscribers get the start of the month range for the shown
                    // month; if no range has that month, they get a copy of the shown date.
                    result = monthRange != null ? monthRange.FromDate : new IntDate(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day);
                }
                else
                {
                    // In day style subscribers get a fresh IntDate with the shown year, month and
                    // day.
                    result = new IntDate(this.RangeDate.FromIntDate.Year, this.RangeDate.FromIntDate.Month, this.RangeDate.FromIntDate.Day);
                }

                DateChangedEventArgs dateChangedE = new DateChangedEventArgs(result);
                this.FromDateChanged(sender, dateChangedE);
            }
        }

        /// <summary>
        /// ToのPCAのイベントを処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void AccRangeDate_DateChangedTo(object sender, EventArgs e)
        {
            if (this.ToDateChanged != null)
            {
                IntDate result;
                List<BEMonthRange> monthRangeList = this.GetMonthRangeList();
                if (monthRangeList != null && this.DisplayStyle == DateDisplayStyle.Monthly)
                {
                    BEMonthRange monthRange = MonthRangeTool.GetMonthRangeObject(monthRangeList, this.RangeDate.ToIntDate.Month);
                    // For To the month range's end date is reported, the counterpart of the start
                    // date used for From.
                    result = monthRange != null ? monthRange.ToDate : new IntDate(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day);
                }
                else
                {
                    result = new IntDate(this.RangeDate.ToIntDate.Year, this.RangeDate.ToIntDate.Month, this.RangeDate.ToIntDate.Day);
                }

                DateChangedEventArgs dateChangedE = new DateChangedEventArgs(result);
                this.ToDateChanged(sender, dateChangedE);
            }
        }

        /// <summary>
        /// FromのPCAのイベントを処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void AccRangeDate_FixInputDateFrom(object sender, FixDateEventArgs e)
        {
            // From and To share the same correction, since the term limits and month ranges are
            // common to both.
            this.SetFixedDate(e);
        }

        /// <summary>
        /// ToのPCAのイベントを処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント情報</param>
        private void AccRangeDate_FixInputDateTo(object sender, FixDateEventArgs e)
        {
            this.SetFixedDate(e);
        }

        /// <summary>
        /// 入力日付欄のフォーカスリーブ時に日付を補正する
        /// </summary>
        /// <param name="e">イベント情報</param>
        private void SetFixedDate(FixDateEventArgs e)
        {
            IntDate fixedDate;
            // The year is clamped to IntDate's supported range before it is used, so that
            // DaysInMonth gets a valid year.
            int fixYear = e.Year;
            if (fixYear < IntDate.MinYear)
            {
                fixYear = IntDate.MinYear;
            }

            if (fixYear > IntDate.MaxYear)
            {
                fixYear = IntDate.MaxYear;
            }

            // 日は西暦年と月を元に最終日を確認して入力日値の補正を行う
            int maxDayOfMonth = IntDate.DaysInMonth(fixYear, e.Month);
            // A day beyond the month's end becomes the last day; for example, day 30 of month 2 in
            // a non-leap year becomes day 28.
            fixedDate = e.Day > maxDayOfMonth ? new IntDate(fixYear, e.Month, maxDayOfMonth) : new IntDate(fixYear, e.Month, e.Day);

            // 日付スタイルが年月日ならば、補正後の日付が最大値、最小値をオーバーしないようにする
            if (this.DisplayStyle == DateDisplayStyle.YearMonthDay)
            {
                // The corrected date is then bounded by the current term's limits through
                // ClTool.AdjustDate.
                e.FixedDate = ClTool.AdjustDate(this.m_MinDate, this.m_MaxDate, fixedDate);
            }
            else
            {
                // 日付スタイルが月表示ならば、その月を含む月度の最大日をセットする
                List<BEMonthRange> monthRangeList = this.GetMonthRangeList();
                // With no month ranges FixedDate is not assigned here, so the event args keep
                // whatever value they already held.
                if (monthRangeList == null || monthRangeList.Count == 0)
                {
                    return;
                }

                e.FixedDate = ClTool.AdjustMonth(monthRangeList, fixedDate.Month);
            }
        }
        #endregion イベント ハンドラ

        #endregion メソッド
    }
}
