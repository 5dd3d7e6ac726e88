/*
 * Edits a close day and a payment day as two checkable numeric fields under a heading line, and
 * copies them to and from an entity by reflection. BindData picks the direction. The entity's int
 * properties CloseDay and PaymentDay map to the two fields: a negative value means the field is
 * unchecked, and an unchecked field is written back as -1. Each field's CheckedChanged and
 * ValueChanged handlers re-raise the change as one of four public events, and a CheckedChanged
 * also turns that field's input on or off. SituationType decides whether the heading line is shown
 * and where the fields sit.
 */
using System;
using System.Reflection;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccCloseAndPaymentDaySetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccCloseAndPaymentDaySetting()
        {
            // InitializeComponent sets Checked on both fields before it wires their handlers, so
            // no CheckedChanged handler runs and no public event is raised during construction.
            this.InitializeComponent();
        }

        #region プロパティ

        [System.ComponentModel.DefaultValue(null), System.ComponentModel.Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// BindingEntity must be set before either direction is used, because both paths call
        /// GetType on it and a null entity throws NullReferenceException. Any other direction value
        /// does nothing.
        /// </summary>
        public void BindData(DataBindingDirection direction)
        {
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity: //コントロール→Entity
                    this.DataBindControlToEntity();

                    break;
                case DataBindingDirection.EntityToControl: //Entity→コントロール
                    this.DataBindEntityToControl();

                    break;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string MessageCaption { get; set; }

        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("コントロールのテキストを設定します。")]
        [System.ComponentModel.DefaultValue("締日／支払日(&C)")]
        public string ControlText
        {
            get
            {
                return Line.Text;
            }
            set
            {
                Line.Text = value;
            }
        }

        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("締日のラベルテキストを設定します。")]
        [System.ComponentModel.DefaultValue("締日")]
        public string CloseDayLabelText 
        { 
            get
            {
                return this.LabeledNumericUpDownCloseDay.LabelText;
            }
            set
            {
                this.LabeledNumericUpDownCloseDay.LabelText = value;
            }
        }

        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("支払日のラベルテキストを設定します。")]
        [System.ComponentModel.DefaultValue("支払日")]
        public string PaymentDayLabelText
        {
            get
            {
                return this.LabeledNumericUpDownPaymentDay.LabelText;
            }
            set
            {
                this.LabeledNumericUpDownPaymentDay.LabelText = value;
            }
        }

        /// <summary>
        /// The getter returns this backing value, not the children's values, so a width set
        /// directly on a child is not reflected here. The starting value of 12 matches the width
        /// the designer gives both fields.
        /// </summary>
        private int m_MaxLabelLength = 12;
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("ラベル幅を設定します。")]
        [System.ComponentModel.DefaultValue(12)]
        public int MaxLabelLength
        {
            get { return this.m_MaxLabelLength; }
            set
            {
                this.m_MaxLabelLength = value;
                this.LabeledNumericUpDownCloseDay.MaxLabelLength = this.m_MaxLabelLength;
                this.LabeledNumericUpDownPaymentDay.MaxLabelLength = this.m_MaxLabelLength;
            }
        }

        private SituationType m_SituationType = SituationType.Condition;
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("コントロールが配置されるダイアログ、状態を設定します。")]
        [System.ComponentModel.DefaultValue(SituationType.Condition)]
        public SituationType SituationType
        {
            get { return this.m_SituationType; }
            set
            {
                this.m_SituationType = value;
                // None hides the heading, moves the fields to the top-left corner and resizes the
                // control to the panel's size, for example the designer's 132 by 39.
                if (this.m_SituationType == SituationType.None)
                {
                    Line.Visible = false;
                    FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
                    this.Size = FlowLayoutPanel.Size;
                }
                else
                {
                    // Any other value shows the heading again and places the fields just under it.
                    // With the designer's 20-pixel line this gives (6, 19), one pixel up into the
                    // line. This branch leaves the control's Size unchanged.
                    Line.Visible = true;
                    Line.Enabled = true;
                    FlowLayoutPanel.Location = new System.Drawing.Point(6, Line.Height - 1);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ProgramName { get; set; }

        #endregion

        #region データバインド

        /// <summary>
        /// Reads CloseDay, then PaymentDay. Both must be int properties, since the unboxing cast
        /// throws for any other type. A negative value unchecks the field and leaves its shown
        /// number as it was. Otherwise the field is checked and gets the value, so 25 shows 25. If
        /// CloseDay is absent, the method returns before PaymentDay is read.
        /// </summary>
        private void DataBindEntityToControl()
        {
            // 締日
            PropertyInfo prop = this.BindingEntity.GetType().GetProperty("CloseDay");
            if (prop == null) return;

            int closeDay = (int)prop.GetValue(this.BindingEntity, null);
            if (closeDay < 0) // 締日なし
            {
                this.LabeledNumericUpDownCloseDay.Checked = false;
            }
            else
            {
                this.LabeledNumericUpDownCloseDay.Checked = true;
                this.LabeledNumericUpDownCloseDay.Value = closeDay;
            }

            // 支払日
            prop = this.BindingEntity.GetType().GetProperty("PaymentDay");
            if (prop == null) return;

            int paymentDay = (int)prop.GetValue(this.BindingEntity, null);
            if (paymentDay < 0) // 支払日なし
            {
                this.LabeledNumericUpDownPaymentDay.Checked = false;
            }
            else
            {
                this.LabeledNumericUpDownPaymentDay.Checked = true;
                this.LabeledNumericUpDownPaymentDay.Value = paymentDay;
            }
        }

        /// <summary>
        /// A checked field stores its decimal value cast to int, which drops any fraction, and an
        /// unchecked field stores -1. So an entity holding -5 reads in as unchecked and comes back
        /// as -1. As in the other direction, an absent CloseDay stops the method before PaymentDay
        /// is written.
        /// </summary>
        private void DataBindControlToEntity()
        {
            // 締日
            PropertyInfo prop = this.BindingEntity.GetType().GetProperty("CloseDay");
            if (prop == null) return;

            if (this.LabeledNumericUpDownCloseDay.Checked)
            {
                prop.SetValue(this.BindingEntity, (int)this.LabeledNumericUpDownCloseDay.Value, null);
            }
            else
            {
                prop.SetValue(this.BindingEntity, -1, null);
            }

            // 支払日
            prop = this.BindingEntity.GetType().GetProperty("PaymentDay");
            if (prop == null) return;

            if (this.LabeledNumericUpDownPaymentDay.Checked)
            {
                prop.SetValue(this.BindingEntity, (int)this.LabeledNumericUpDownPaymentDay.Value, null);
            }
            else
            {
                prop.SetValue(this.BindingEntity, -1, null);
            }
        }
        #endregion

        #region パブリックイベント
        /// <summary>
        /// 締日のチェック状態が変更された場合に発生します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("締日のチェック状態が変更された場合に発生します。 ")]
        public event EventHandler<CloseDayCheckedChangedEventArgs> CloseDayCheckedChanged;

        /// <summary>
        /// 支払日のチェック状態が変更された場合に発生します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("支払日のチェック状態が変更された場合に発生します。 ")]
        public event EventHandler<PaymentDayCheckedChangedEventArgs> PaymentDayCheckedChanged;

        /// <summary>
        /// 締日の値が変更された場合に発生します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("締日の値が変更された場合に発生します。 ")]
        public event EventHandler<CloseDayValueChangedEventArgs> CloseDayValueChanged;

        /// <summary>
        /// 支払日の値が変更された場合に発生します。
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("支払日の値が変更された場合に発生します。 ")]
        public event EventHandler<PaymentDayValueChangedEventArgs> PaymentDayValueChanged;
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 締日のチェック状態が変更された場合イベントハンドラ
        /// </summary>
        private void LabeledNumericUpDownCloseDay_CheckedChanged(object sender, EventArgs e) {
            // Input follows the check box, so unchecking blocks typing a day while the last value
            // stays in the field. DataBindControlToEntity then writes -1 whatever that value is.
            LabeledNumericUpDownCloseDay.InputEnabled = LabeledNumericUpDownCloseDay.Checked;
            //イベント発生
            if (this.CloseDayCheckedChanged != null)
            {
                // The event is raised only when something has subscribed, and the args carry the
                // check state read back from the field.
                CloseDayCheckedChangedEventArgs args = new CloseDayCheckedChangedEventArgs();
                args.Checked = LabeledNumericUpDownCloseDay.Checked;
                this.CloseDayCheckedChanged(this, args);
            }
        }

        /// <summary>
        /// 締日の値が変更された場合イベントハンドラ
        /// </summary>
        private void LabeledNumericUpDownCloseDay_ValueChanged(object sender, EventArgs e) {
            //イベント発生
            if (this.CloseDayValueChanged != null)
            {
                // Value is passed as the field's decimal, not as the int that is later stored in
                // the entity.
                CloseDayValueChangedEventArgs args = new CloseDayValueChangedEventArgs();
                args.Value = LabeledNumericUpDownCloseDay.Value;
                this.CloseDayValueChanged(this, args);
            }
        }

        /// <summary>
        /// 支払日のチェック状態が変更された場合イベントハンドラ
        /// </summary>
        private void LabeledNumericUpDownPaymentDay_CheckedChanged(object sender, EventArgs e) {
            // As for the close day, input is enabled only while the payment day is checked.
            LabeledNumericUpDownPaymentDay.InputEnabled = LabeledNumericUpDownPaymentDay.Checked;
            //イベント発生
            if (this.PaymentDayCheckedChanged != null)
            {
                PaymentDayCheckedChangedEventArgs args = new PaymentDayCheckedChangedEventArgs();
                args.Checked = LabeledNumericUpDownPaymentDay.Checked;
                this.PaymentDayCheckedChanged(this, args);
            }
        }

        /// <summary>
        /// 支払日の値が変更された場合イベントハンドラ
        /// </summary>
        private void LabeledNumericUpDownPaymentDay_ValueChanged(object sender, EventArgs e) {
            //イベント発生
            if (this.PaymentDayValueChanged != null)
            {
                PaymentDayValueChangedEventArgs args = new PaymentDayValueChangedEventArgs();
                args.Value = LabeledNumericUpDownPaymentDay.Value;
                this.PaymentDayValueChanged(this, args);
            }
        }
        #endregion
    }

    
}
