/*
 * Combines a check box with an AccRangeDate date-range control and passes most of its own
 * properties and methods straight through to that inner control, including binding, the
 * accounting-term limits and the display style. The check box decides whether the year, month and
 * day parts can be edited: its CheckedChanged handler sets those flags and TabStop from the
 * checked state. While the check box has focus, a dotted focus rectangle is drawn around the panel
 * that holds the date control. The m_IsForcus flag, set on Enter and cleared on Leave, lets
 * OnPaint draw it again after a repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Date
{
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public class AccRangeDateCustom : UserControlBase
    {
        /// <summary>
        /// True between the check box's Enter and Leave events; OnPaint reads it to decide whether
        /// to draw the focus rectangle again.
        /// </summary>
        bool m_IsForcus = false;


        //-----------------------------------
        // プロパティ
        //-----------------------------------

        #region BindingEntityループ回避

        [Browsable(false), DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            get
            {
                // There is no field of its own: the entity is stored on the inner control, so this
                // value and the inner control's are always the same object.
                return AccRangeDate.BindingEntity;
            }
            set
            {
                AccRangeDate.BindingEntity = value;
            }
        }

        #endregion

        #region 明細行バインディング用 代替処理(ループ回避のため rngDate.BindDataを参照しない)

        /// <summary>
        /// コントロールとビジネスエンティティの値の同期
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(DataBindingDirection direction)
        {
            //外部の明細行バインディングからのコールを回避
            AccRangeDate.BindData(direction);
        }

        #endregion

        #region MessageCaption

        [Browsable(false)]
        public string MessageCaption
        {
            get;
            set;
        }

        #endregion

        #region コンストラクタ
        public AccRangeDateCustom()
        {
            InitializeComponent();

            this.MessageCaption = string.Empty;

            // These replace the fixed FromDate and ToDate set in InitializeComponent, so a new
            // instance starts with both ends at the current date and time.
            AccRangeDate.FromDate = DateTime.Now;
            AccRangeDate.ToDate = DateTime.Now;
            // Only the year part is disabled here; month and day keep the inner control's own
            // starting state until the check box changes.
            AccRangeDate.YearEnabled = false;  // 年ダイアログボックスの初期表示状態

            //これ以下のプロパティの処理順序を変えると障害が発生するので変更しないこと
            //日付を会計期間内で自動的に調節するかどうか
            this.AutoAdjastByCompTerm = true;
        }
        #endregion

        [Description("日付を会計期間内で自動的に調節するかどうかを設定します。\r\n条件指示との連動を行う場合に会計期間を跨いだ日付入力を行いたい場合にはfalseを設定してください。")]
        [DefaultValue(true), Category("ACC")]
        public bool AutoAdjastByCompTerm
        {
            get { return AccRangeDate.AutoAdjastByCompTerm; }
            set { AccRangeDate.AutoAdjastByCompTerm = value; }
        }


        //-----------------------------------
        // UserControlBase
        //-----------------------------------

        #region プロパティ

        #region 日付コントロールの有効状態(TormetoDateの代替)

        [DefaultValue(true), Category("ACC")]
        [Description("日付部分の有効状態を設定します。")]
        public bool RangedateEnable
        {
            get
            {
                // Enables or disables the whole inner control, apart from the per-part flags that
                // the check box handler sets.
                return this.AccRangeDate.Enabled;
            }
            set
            {
                this.AccRangeDate.Enabled = value;
            }
        }

        #endregion

        #region 日付範囲を有するか


        /// <summary>
        /// チェックボックスのチェック状態を設定、取得します
        /// </summary>
        [Category("ACC")]
        [Description("チェックボックスのチェック状態を設定、取得します")]
        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                // Stored only on the check box. Assigning a different value goes through it, so
                // its CheckedChanged handler applies the date parts' enabled state again.
                return CheckBoxDummy.Checked;
            }
            set
            {
                CheckBoxDummy.Checked = value;
            }
        }


        #endregion

        #region YearEnabled

        [DefaultValue(false), Category("ACC")]
        [Description("年の有効状態を設定します。")]
        public bool YearEnabled
        {
            get { return AccRangeDate.YearEnabled; }
            set { AccRangeDate.YearEnabled = value; }
        }

        #endregion

        /// <summary>
        /// 会計期間の期首日
        /// </summary>
        [Category("ACC")]
        [Description("会計期間の期首日を設定します。")]
        [DefaultValue(typeof(TormetoDate), "SupportMinDate"), Browsable(true)]
        public DateTime AccTermFrom
        {
            get { return AccRangeDate.AccTermFrom; }
            set { AccRangeDate.AccTermFrom = value; }
        }

        /// <summary>
        /// 会計期間の期末日
        /// </summary>
        [Category("ACC"), Browsable(true), Description("会計期間の期末日を設定します。")]
        [DefaultValue(typeof(TormetoDate), "SupportMaxDate")]
        public DateTime AccTermTo
        {
            get { return AccRangeDate.AccTermTo; }
            set { AccRangeDate.AccTermTo = value; }
        }

        [Category("ACC"), Browsable(true), Description("会計期間の期首日を設定します。"), DefaultValue(typeof(TormetoDate), "SupportMinDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate AccTermIntDateFrom
        {
            // Hidden from designer serialization, so the designer writes only the DateTime forms,
            // AccTermFrom and AccTermTo.
            get { return AccRangeDate.AccTermIntDateFrom; }
            set { AccRangeDate.AccTermIntDateFrom = value; }
        }

        [Category("ACC"), Browsable(true), Description("会計期間の期末日を設定します。"), DefaultValue(typeof(TormetoDate), "SupportMaxDate"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntDate AccTermIntDateTo
        {
            get { return AccRangeDate.AccTermIntDateTo; }
            set { AccRangeDate.AccTermIntDateTo = value; }
        }

        #region DisplayStyle 日付の表示形式

        [DefaultValue(DateDisplayStyle.YearMonthDay)]
        [Description("日付コントロールの表示形式")]
        [Category("ACC")]
        public DateDisplayStyle DisplayStyle
        {
            get { return AccRangeDate.DisplayStyle; }
            set
            {
                // Only JapaneseEra is kept as given. Every other value is stored as YearMonthDay,
                // so the getter can return something other than what was set.
                if (value != DateDisplayStyle.JapaneseEra)
                {
                    AccRangeDate.DisplayStyle = DateDisplayStyle.YearMonthDay;

                }
                else
                {
                    AccRangeDate.DisplayStyle = value;
                }
            }
        }

        #endregion

        #endregion

        #region メソッド(AccRangeDate移譲)

        /// <summary>
        /// 日付を更新する為のフォーカスを持たない、本来のフォーカスを持とうとするコントロールにフォーカスを変更する(TormetoDate互換)
        /// </summary>
        public void CompleteCurrent()
        {
            AccRangeDate.CompleteCurrent();
        }

        public void Exchange()
        {
            AccRangeDate.Exchange();
        }

        #endregion

        //-----------------------------------
        //  イベントハンドラ
        //-----------------------------------
        #region イベントハンドラ

        #region 外枠描画

        /// <summary>
        /// フォーカスを持っている場合、枠を表示する
        /// </summary>
        private void DrowForcus()
        {
            using (Graphics g = this.TormetoFlowLayoutPanelRangeDate.CreateGraphics())
            {
                // CreateGraphics draws straight onto the panel outside its paint cycle, so the
                // rectangle vanishes at the panel's next repaint. At the designer size of 276 by
                // 24, the rectangle is x 1, y 0, width 275, height 24.
                ControlPaint.DrawFocusRectangle(g, new Rectangle(1, 0, (this.TormetoFlowLayoutPanelRangeDate.Width - 1), this.TormetoFlowLayoutPanelRangeDate.Height));
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// チェック状態が変化したら日付コントロールの使用可・不可を組み替える
        /// </summary>
        private void checkBoxDummy_CheckedChanged(object sender, EventArgs e)
        {
            //日付コントロールの使用可・不可を組み替える

            //年
            this.AccRangeDate.YearEnabled = CheckBoxDummy.Checked;
            //月
            this.AccRangeDate.MonthEnabled = CheckBoxDummy.Checked;
            //日
            this.AccRangeDate.DayEnabled = CheckBoxDummy.Checked;

            // TabStop is tied to the same checked state as the three date parts.
            this.AccRangeDate.TabStop = CheckBoxDummy.Checked;

        }

        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the rectangle again after this control repaints while the check box still
            // holds focus.
            if (m_IsForcus)
            {
                DrowForcus();
            }
            base.OnPaint(e);
        }
        #endregion

        #region フォーカス処理

        /// <summary>
        /// フォーカスを持っているとき
        /// </summary>
        private void checkBoxDummy_Enter(object sender, EventArgs e)
        {
            m_IsForcus = true;
            // Draws at once instead of waiting for a paint message.
            this.DrowForcus();
        }

        /// <summary>
        /// フォーカスを失ったとき
        /// </summary>
        private void checkBoxDummy_Leave(object sender, EventArgs e)
        {
            m_IsForcus = false;
            // Refresh repaints the panel at once, which wipes the rectangle now that m_IsForcus is
            // false.
            this.TormetoFlowLayoutPanelRangeDate.Refresh();
        }

        #endregion

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel3 = new TormetoFlowLayoutPanel();
            this.CheckBoxDummy = new TormetoCheckBox();
            this.TormetoFlowLayoutPanelRangeDate = new TormetoFlowLayoutPanel();
            this.AccRangeDate = new AccRangeDate();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.TormetoFlowLayoutPanelRangeDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.TormetoFlowLayoutPanelRangeDate);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 1);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(291, 24);
            this.tormetoFlowLayoutPanel1.TabIndex = 3;
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.AutoSize = true;
            this.tormetoFlowLayoutPanel3.Controls.Add(this.CheckBoxDummy);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(16, 23);
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // checkBoxDummy
            // 
            this.CheckBoxDummy.AutoTextSize = false;
            this.CheckBoxDummy.Location = new System.Drawing.Point(0, 3);
            this.CheckBoxDummy.Name = "checkBoxDummy";
            this.CheckBoxDummy.Size = new System.Drawing.Size(16, 20);
            this.CheckBoxDummy.TabIndex = 1;
            this.CheckBoxDummy.UseVisualStyleBackColor = true;
            this.CheckBoxDummy.Leave += new System.EventHandler(this.checkBoxDummy_Leave);
            this.CheckBoxDummy.Enter += new System.EventHandler(this.checkBoxDummy_Enter);
            this.CheckBoxDummy.CheckedChanged += new System.EventHandler(this.checkBoxDummy_CheckedChanged);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.TormetoFlowLayoutPanelRangeDate.AutoSize = true;
            this.TormetoFlowLayoutPanelRangeDate.BackColor = System.Drawing.SystemColors.Control;
            this.TormetoFlowLayoutPanelRangeDate.Controls.Add(this.AccRangeDate);
            this.TormetoFlowLayoutPanelRangeDate.Location = new System.Drawing.Point(15, 0);
            this.TormetoFlowLayoutPanelRangeDate.Name = "tormetoFlowLayoutPanel2";
            this.TormetoFlowLayoutPanelRangeDate.Padding = new System.Windows.Forms.Padding(4, 1, 2, 2);
            this.TormetoFlowLayoutPanelRangeDate.Size = new System.Drawing.Size(276, 24);
            this.TormetoFlowLayoutPanelRangeDate.TabIndex = 4;
            // 
            // AccRangeDate
            // 
            this.AccRangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.AccRangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.AccRangeDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.AccRangeDate.FromDate = new System.DateTime(2007, 9, 21, 0, 0, 0, 0);
            this.AccRangeDate.Holidays = null;
            this.AccRangeDate.Location = new System.Drawing.Point(4, 2);
            this.AccRangeDate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.AccRangeDate.MaxLabelLength = 0;
            this.AccRangeDate.Name = "AccRangeDate";
            this.AccRangeDate.RangeGroupBoxText = "日付範囲";
            this.AccRangeDate.RangeGroupBoxVisible = false;
            this.AccRangeDate.Size = new System.Drawing.Size(270, 20);
            this.AccRangeDate.TabIndex = 0;
            this.AccRangeDate.TextBackColor = System.Drawing.SystemColors.Window;
            this.AccRangeDate.ToDate = new System.DateTime(2007, 9, 21, 0, 0, 0, 0);
            // 
            // AccRangeDateCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.Name = "AccRangeDateCustom";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Size = new System.Drawing.Size(317, 34);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.TormetoFlowLayoutPanelRangeDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The wrapped control that holds the dates and receives the forwarded properties and
        /// methods.
        /// </summary>
        private AccRangeDate AccRangeDate;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel TormetoFlowLayoutPanelRangeDate;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        /// <summary>
        /// The check box whose state drives the date parts' enabled flags; its Enter, Leave and
        /// CheckedChanged events are wired in InitializeComponent.
        /// </summary>
        private TormetoCheckBox CheckBoxDummy;
    }
}
