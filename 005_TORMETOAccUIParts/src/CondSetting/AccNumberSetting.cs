/*
 * Edits two digit-only number fields and copies them to and from an entity's Number1 and Number2
 * properties by reflection. ControlText and MaxLabelLength pass designer settings through to the
 * header line and to both labeled text boxes. BindData chooses the direction. Each direction
 * handles Number1 first and stops at the first property the entity lacks, so a missing Number1
 * leaves Number2 untouched.
 */
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 数字条件設定コンポーネントクラス
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccNumberSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// ラベルの文字幅
        /// </summary>
        private int m_MaxLabelLength = 12;
        /// <summary>
        /// 数字条件設定コンポーネントクラス
        /// </summary>
        public AccNumberSetting()
        {
            this.InitializeComponent();
            // Both caption and program name start as empty strings rather than null.
            ProgramName = string.Empty;
            MessageCaption = string.Empty;

        }

        /// <summary>
        /// コントロールのテキスト
        /// </summary>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue("")]
        public string ControlText
        {
            get
            {
                // There is no backing field, so the header line's own text is the stored value;
                // reads return the designer's initial text until something sets it.
                return this.Line.Text;
            }

            set
            {
                this.Line.Text = value;
            }
        }

        /// <summary>
        /// ラベルの文字幅
        /// </summary>
        [Category("ACC")]
        [Description("ラベル幅を設定します。")]
        [DefaultValue(12)]
        public int MaxLabelLength
        {
            get
            {
                return m_MaxLabelLength;
            }
            set
            {
                // The field keeps the value for the getter, and both text boxes get the same
                // width. For example, setting 16 makes both labels 16 wide instead of the
                // designer's 12.
                m_MaxLabelLength = value;
                this.LabeledTextBoxNum1.MaxLabelLength = this.m_MaxLabelLength;
                this.LabeledTextBoxNum2.MaxLabelLength = this.m_MaxLabelLength;
            }
        }

        #region IAccDataBinding メンバ

        /// <summary>
        /// 対象のクラス
        /// </summary>
        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// コントロールと対象クラスのデータ連携の実行方向の種類
        /// コントロール上の値と対象クラスのプロパティ値について、互いの内容を取り込みます。
        /// </summary>
        /// <param name="direction">データ連携方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any direction value other than these two matches no case and does nothing.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    {
                        this.DataBindControlToEntity();
                        break;
                    }
                case DataBindingDirection.EntityToControl:
                    {
                        this.DataBindEntityToControl();
                        break;
                    }
            }
        }

        /// <summary>
        /// メッセージキャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// プログラムＩＤ(画面ＩＤ)
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        #endregion

        /// <summary>
        /// 対象クラスのプロパティよりコントロールの値を設定
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo prop;

            prop = this.BindingEntity.GetType().GetProperty("Number1");
            if (prop == null) return;
            // The value is shown through ToString, so a numeric property holding 42 appears as
            // "42". The designer sets both boxes to accept only digits as input.
            this.LabeledTextBoxNum1.Text = prop.GetValue(this.BindingEntity, null).ToString();

            prop = this.BindingEntity.GetType().GetProperty("Number2");
            if (prop == null) return;
            // This is reached only when the entity has a Number1 property.
            this.LabeledTextBoxNum2.Text = prop.GetValue(this.BindingEntity, null).ToString();

        }

        /// <summary>
        /// コントロールの値より対象クラスのプロパティへ値を設定
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;

            //数字１
            prop = this.BindingEntity.GetType().GetProperty("Number1");
            if (prop == null) return;
            // SetValue passes the box's text as a string, so Number1 must be assignable from a
            // string; no digit parsing or range check happens here.
            prop.SetValue(this.BindingEntity, this.LabeledTextBoxNum1.Text, null);

            //数字２
            prop = this.BindingEntity.GetType().GetProperty("Number2");
            if (prop == null) return;
            // Number2 gets the same string assignment, reached only when Number1 exists.
            prop.SetValue(this.BindingEntity, this.LabeledTextBoxNum2.Text, null);

        }

    }
}
