/*
 * Copies a journal-number range between a bound entity object and the nested range text box, in
 * the direction passed to BindData. Entity members are found at run time by reflection on the
 * names JournalNumFrom and JournalNumTo, and are read or written as int. BindingEntity must be
 * non-null before BindData runs, because both binding methods call GetType on it. ControlText
 * keeps the header line and the range box label showing the same text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 伝票番号の範囲を指定するユーザーコントロールです。
    /// </summary>
    /// <remarks>
    /// バインドされているエンティティクラスは以下のプロパティを持つ必要があります。
    /// 代入可能(setterあり)である必要があります。
    /// 
    /// public int JournalNumFrom 
    /// 
    /// public int JournalNumTo     
    /// </remarks>
    [ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccRangeJournalNumberSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// エンティティ クラスのオブジェクトをバインドするために使用します。
        /// </summary>
        [Browsable(false),DefaultValue(typeof(System.Object),"null")]
        public object BindingEntity {
            get;
            set;
        }

        /// <summary>
        /// データバインドを実行します。
        /// </summary>
        /// <param name="direction">
        /// バインドの方向を指定します。
        /// </param>
        public void BindData( DataBindingDirection direction )
        {
            switch( direction )
            {
                // コントロールからエンティティへのデータ連携
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;

                // エンティティからコントロールへのデータ連携
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;

                // 不正な場合は保存・読み込みしない
                default:
                    return;
            }
        }

        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AccRangeJournalNumberSetting()
        {
            // InitializeComponent creates Line and RangeJournalNumber, which ControlText and both
            // binding methods use.
            InitializeComponent();

            // Both strings start empty rather than null.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// コントロールのテキストを取得または設定します。
        /// </summary>
        [Category("ACC"), Description("コントロールのテキストを設定します。"),
        DefaultValue(typeof(string), "伝票番号(&N)")]
        public string ControlText
        {
            // Only Line.Text is read back, so the getter reflects the label text only when it was
            // set through this property.
            get { return this.Line.Text; }
            set
            {
                // The same text goes to the range box's own label and to the header line.
                this.RangeJournalNumber.LabelText = value;
                this.Line.Text = value;
            }
        }

        #region プロパティ
        [Browsable(false)]
        public string ProgramName { get; set; }
        #endregion

        #region メソッド
        
        /// <summary>
        /// データソースをコントロールへ格納します。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // ***パフォーマンスの問題***
            //   リフレクションによってるので、重いかも。
            PropertyInfo pi;

            #region 伝票番号の範囲(開始)
            // GetProperty matches a public instance property by exact name and returns null when
            // none exists.
            pi = this.BindingEntity.GetType().GetProperty("JournalNumFrom");
            if (pi == null)
            {
                // Returning here also skips JournalNumTo, so a missing start property leaves both
                // control values unchanged.
                return;
            }
            // The cast unboxes the value, so the entity property must really be int; a boxed long,
            // for example, throws InvalidCastException here.
            this.RangeJournalNumber.NumberFrom = (int)pi.GetValue(this.BindingEntity, null);
            #endregion

            #region 伝票番号の範囲(終了)
            pi = this.BindingEntity.GetType().GetProperty("JournalNumTo");
            if (pi == null)
            {
                // When this return is taken, NumberFrom has already been loaded and NumberTo keeps
                // its previous value.
                return;
            }
            this.RangeJournalNumber.NumberTo = (int)pi.GetValue(this.BindingEntity, null);
            #endregion
        }

        /// <summary>
        /// コントロールから格納します。
        /// </summary>
        private void DataBindControlToEntity()
        {
            // ***パフォーマンスの問題***
            //   リフレクションによってるので、重いかも。
            PropertyInfo pi;

            #region 伝票番号の範囲(開始)
            pi = this.BindingEntity.GetType().GetProperty("JournalNumFrom");
            if (pi == null)
            {
                return;
            }
            // SetValue needs a public setter on the entity; the int from the control is boxed and
            // passed as the new value.
            pi.SetValue(this.BindingEntity, this.RangeJournalNumber.NumberFrom, null);
            #endregion

            #region 伝票番号の範囲(終了)
            pi = this.BindingEntity.GetType().GetProperty("JournalNumTo");
            if (pi == null)
            {
                // When this return is taken, the start number has already been written to the
                // entity.
                return;
            }
            pi.SetValue(this.BindingEntity, this.RangeJournalNumber.NumberTo, null);
            #endregion
        }
        
        #endregion
    }
}
