/*
 * Money range input made of two money boxes (From and To) under a heading line. Limit and length
 * settings are written to both boxes. BindData copies amounts by reflection between the boxes and
 * the BindingEntity properties MoneyFrom and MoneyTo. An empty From box is stored as
 * -100000000000, one below -99999999999, and an empty To box as 1000000000000, one above
 * 999999999999. Entity values outside -99999999999 to 999999999999 come back as empty text, so an
 * empty box round-trips as empty.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TORMETO.Controls;
    using TORMETO.BaseFramework;
    using TORMETO.Acc.Shared.UIParts;

    using TORMETO.Acc.ClCommon;

    /// <summary>
    /// 会計金額用範囲指定コントロールクラス
    /// </summary>
    [ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccRangeMoney : UserControlBase, IAccDataBinding
    {
        #region プロパティ

        /// <summary>
        /// Bindingオブジェクトの取得。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity { get; set; }

        /// <summary>
        /// データのBindingを行います。
        /// </summary>
        /// <param name="direction">バインド方法</param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        { 
            // Directions other than the two handled here do nothing.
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

        /// <summary>
        /// タイトルキャプションの取得。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        #endregion

        #region 生成・削除処理

        /// <summary>
        /// このクラスの新しいインスタンスを生成します。
        /// </summary>
        public AccRangeMoney()
            : base()
        {
            // InitializeComponent must come first because the properties below read and write
            // MoneyBoxFrom and MoneyBoxTo, which it creates.
            this.InitializeComponent();
            this.ProgramName = String.Empty;
            this.MessageCaption = String.Empty;
        }
        #endregion

        /// <summary>
        /// コントロールのテキストを設定します。
        /// </summary>
        [Category("ACC"), Description("コントロールのテキストを設定します。"), DefaultValue(typeof(string), "")]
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
        /// プログラム名称を取得・設定を行います。
        /// </summary>
        [Browsable(false)]
        public string ProgramName
        {
            get;
            set;
        }

        /// <summary>
        /// エディットコントロールに入力できる最大文字数を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("エディットコントロールに入力できる最大文字数を設定します。"), DefaultValue(typeof(int), "15")]
        public int MaxLength
        {
            get
            {
                // Only the From box is read; the setter writes both boxes, so they agree unless
                // changed elsewhere.
                return this.MoneyBoxFrom.MaxLength;
            }
            set
            {
                this.MoneyBoxFrom.MaxLength = value;
                this.MoneyBoxTo.MaxLength = value;
            }
        }

        /// <summary>
        /// 入力できる金額を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("入力可能な最大の金額を設定します。"), DefaultValue(typeof(decimal), "999999999999")]
        public decimal MaxLimit
        {
            get
            {
                return this.MoneyBoxFrom.MaxLimit;
            }
            set
            {
                // Besides the limit, the To box's amount is reset to the new maximum, which widens
                // the upper end of the range. The From box's amount is left as it is.
                this.MoneyBoxFrom.MaxLimit = value;
                this.MoneyBoxTo.MaxLimit = value;
                this.MoneyBoxTo.Money = value;
            }
        }

        /// <summary>
        /// 入力できる金額を取得・設定を行います。
        /// </summary>
        [Category("ACC"), Description("入力可能な最小の金額を設定します。"), DefaultValue(typeof(decimal), "-99999999999")]
        public decimal MinLimit
        {
            get
            {
                return this.MoneyBoxFrom.MinLimit;
            }
            set
            {
                // The From box's amount is reset to the new minimum, the mirror of MaxLimit; the
                // To box's amount is left as it is.
                this.MoneyBoxFrom.MinLimit = value;
                this.MoneyBoxFrom.Money = value;
                this.MoneyBoxTo.MinLimit = value;
            }
        }

        #region プライベートメソッド

        /// <summary>
        /// コントロールにEntityの値をセットします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo prop;
            // BindingEntity must be set, or GetType throws. If MoneyFrom is missing the method
            // returns at once, so MoneyTo is not read either.
            prop = this.BindingEntity.GetType().GetProperty("MoneyFrom");
            if (prop == null)
            {
                return;
            }
            var value = (decimal)prop.GetValue(this.BindingEntity, null);
            // The bounds here are fixed and do not follow MinLimit or MaxLimit. For example,
            // -100000000000 is shown as empty text, while 500 is shown as "500".
            this.MoneyBoxFrom.Text = (value < -99999999999m || value > 999999999999m) ?  string.Empty : value.ToString();

            prop = this.BindingEntity.GetType().GetProperty("MoneyTo");
            if (prop == null)
            {
                return;
            }
            value = (decimal)prop.GetValue(this.BindingEntity, null);
            this.MoneyBoxTo.Text = (value < -99999999999m || value > 999999999999m) ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Entityにコントロールの値をセットします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;
            prop = this.BindingEntity.GetType().GetProperty("MoneyFrom");
            if (prop == null)
            {
                return;
            }
            // An empty From box is written as -100000000000, which DataBindEntityToControl turns
            // back into empty text.
            var value = string.IsNullOrEmpty(this.MoneyBoxFrom.Text) ? -100000000000m : this.MoneyBoxFrom.Money;
            prop.SetValue(this.BindingEntity, value, null);

            // If MoneyFrom was missing the method has already returned, so MoneyTo is written only
            // when both properties exist.
            prop = this.BindingEntity.GetType().GetProperty("MoneyTo");
            if (prop == null)
            {
                return;
            }
            // An empty To box is written as 1000000000000, just above the 999999999999 display
            // bound.
            value = string.IsNullOrEmpty(this.MoneyBoxTo.Text) ? 1000000000000m : this.MoneyBoxTo.Money;
            prop.SetValue(this.BindingEntity, value, null);
        }
        #endregion

    }
}
