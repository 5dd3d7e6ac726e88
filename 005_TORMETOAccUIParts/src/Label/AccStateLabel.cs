/*
 * A fixed-style label that shows a screen mode as colored text and sizes itself from font-based
 * units. Setting State picks the display text, the color and a width in units. UpdateLayout then
 * turns TextHeight, TextLength and that width into pixel bounds through a ControlSizeUnit. That
 * unit object is created only once the window handle exists, so every layout request before then
 * returns without effect, and the first real sizing happens in OnHandleCreated. Text, BackColor,
 * BorderStyle, TextAlign and AutoSize ignore outside writes and are set only through the base
 * class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using BizEntities = TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Label
{
    /// <summary>
    /// 状態を表示するLabel
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
	public class AccStateLabel : System.Windows.Forms.Label
    {
        #region フィールド
       
        /// <summary>
        /// 状態
        /// </summary>
        private LabelStateType m_StateType;

        /// <summary>
        /// コントロールサイズの基準
        /// </summary>
        private TORMETO.BaseFramework.ControlSizeUnit m_SizeUnit;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// テキストの長さ
        /// </summary>
        private float m_TextLength = 1.0F;

        /// <summary>
        /// 状態を表示するLabelの幅
        /// </summary>
        private int m_StateWidth = 6;

        /// <summary>
        /// テキストの高さ
        /// </summary>
        private float m_TextHeight = 1.2F;

        #endregion ---フィールド

        #region コンストラクタ

        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public AccStateLabel()
            : base()
        {
            // Builds the component container before any property below is assigned.
            InitializeComponent();

            // AutoSizeは使用しない
            base.AutoSize = false;

            // 既定値
            base.TextAlign = ContentAlignment.MiddleCenter;
            // Written through base because the overridden BackColor and BorderStyle setters below
            // discard every value.
            base.BackColor = System.Drawing.SystemColors.Window;
            base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            // State既定値 None
            this.State = LabelStateType.None;

            // テキストの既定値
            this.TextLength = 1.0F;
       
            // フォントを指定
            this.Font = new Font(Font, FontStyle.Bold);

            // サイズ等を合わせる
            this.Margin = new System.Windows.Forms.Padding(0);
           
            // StateWidth's setter only stores the value, and no size unit exists yet, so sizing
            // from these defaults waits for OnHandleCreated.
            this.StateWidth = 6;
            this.TextHeight = 1.2F;
        }

        #endregion ---コンストラクタ
        #region プロパティ

        /// <summary>
        /// コントロールのサイズを決定する際に基準となる、テキストの幅を取得、または設定します。
        /// </summary>
        [Category("PCA動作")]
        [DefaultValue(typeof(float), "1.0")]
        [Description("コントロールのサイズを決定する際に基準となる、テキストの幅を取得、または設定します。")]
        public float TextLength
        {
            get { return m_TextLength; }
            set
            {
                // Negative values throw; zero is accepted and would give a zero width.
                if (value < 0)
                    throw new BaseFramework.TormetoArgumentException("");

                // An unchanged value skips the relayout.
                if (this.m_TextLength != value)
                {
                    m_TextLength = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// 状態を取得、または設定します。
        /// </summary>
        [Description("状態を取得、または設定します。")]
        [Category("Acc")]
        [DefaultValue(typeof(LabelStateType), "None")]
        public LabelStateType State
        {
            get { return m_StateType; }
            set
            {
                // Only a real change reaches UpdateState, so assigning the current state again
                // does not reapply text, color or size.
                if (this.m_StateType != value)
                {
                    m_StateType = value;
                    UpdateState();
                }
            }
        }

        /// <summary>
        /// 状態を表示するLabelの幅を取得、または設定します。
        /// </summary>
        [Category("TORMETO")]
        [DefaultValue(typeof(int), "6")]
        [Description("状態を表示するLabelの幅を取得、または設定します。")]
        public int StateWidth
        {
            get { return m_StateWidth; }
            // Stores only and does not relayout, so a new width takes effect at the next
            // UpdateLayout, which UpdateState runs right after its switch.
            set { m_StateWidth = value; }
        }

        /// <summary>
        /// コントロールのサイズを決定する際に基準となる、テキストの高さを取得、または設定します。
        /// </summary>
        [Category("TORMETO")]
        [DefaultValue(typeof(float), "1.2")]
        [Description("コントロールのサイズを決定する際に基準となる、テキストの高さを取得、または設定します。")]
        public float TextHeight
        {
            get { return m_TextHeight; }
            set
            {
                // Same rule as TextLength: negative throws, an equal value skips the relayout, and
                // zero would collapse the height.
                if (value < 0)
                    throw new BaseFramework.TormetoArgumentException("");

                if (this.m_TextHeight != value)
                {
                    m_TextHeight = value;
                    UpdateLayout();
                }
            }
        }

        #endregion

        #region イベント実行のオーバーライド

        // クラス内でイベントが発火したらUpdateLayout()を行う
        // 他イベントは継承元のコントロール上でイベントに従った処理が実装されています

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The unit is built from this control once its handle exists; until then UpdateLayout
            // returns at its null check, so this is where the first sizing happens.
            m_SizeUnit = new BaseFramework.ControlSizeUnit(this);

            UpdateLayout();
        }

        /// <summary>
        /// Follows the parent's font, so a font change on the containing form also resizes this
        /// label through OnFontChanged.
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);

            // The Font setter turns the parent font into a bold copy before storing it.
            if(this.Font != this.Parent.Font)
                this.Font = this.Parent.Font;
        }

        /// <summary>
        /// フォント変更
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Relayout on every font change, including the bold copy made by the Font override.
            UpdateLayout();
        }

        /// <summary>
        /// 表示しているコントロールのサイズ変更
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Skips resize events before the handle exists or after disposal; when UpdateLayout
            // sets Bounds this event fires again, and the second pass computes the same rectangle.
            if (IsHandleCreated && !IsDisposed)
                UpdateLayout();
        }

        #endregion ---

        /// <summary>
        /// StateをLabelに反映させる
        /// </summary>
        private void UpdateState()
        {
            // 表示するテキスト
            string displayOut = string.Empty;
            // テキストの色
            Color foreColor = SystemColors.ControlText;

            #region StateTypeによってStateサイズ、表示テキスト、Fontの色を変更する
            // Each case sets text, color and a width in units, 6 for most states and 11 or 14 for
            // the longer texts. A state not listed keeps empty text, the ControlText color and the
            // previous StateWidth.
            switch (State)
            {
                // None shows empty text in the default color at width 6.
                case LabelStateType.None:

                    StateWidth = 6;

                    break;

                case LabelStateType.Calc:

                    displayOut = "集計";
                    foreColor = System.Drawing.Color.Red;

                    StateWidth = 6;

                    break;

                case LabelStateType.Edit:

                    displayOut = "編集";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 6;

                    break;

                case LabelStateType.New:

                    displayOut = "新規";
                    foreColor = System.Drawing.Color.Red;

                    StateWidth = 6;

                    break;

                case LabelStateType.Modify:

                    displayOut = "修正";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 6;

                    break;

                case LabelStateType.Refer:

                    displayOut = "参照";
                    foreColor = System.Drawing.Color.DarkGreen;

                    StateWidth = 6;

                    break;

                // The searching variants share the color of their plain state but need width 11
                // for the longer text.
                case LabelStateType.ModifySearch:

                    displayOut = "修正(検索)";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 11;

                    break;

                case LabelStateType.ReferSearch:

                    displayOut = "参照(検索)";
                    foreColor = System.Drawing.Color.DarkGreen;

                    StateWidth = 11;

                    break;

                case LabelStateType.Normal:

                    displayOut = "通常";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 6;

                    break;

                case LabelStateType.ModifyRecord:

                    displayOut = "修正履歴";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 11;

                    break;

                case LabelStateType.Entry:

                    displayOut = "登録";
                    foreColor = System.Drawing.Color.Red;

                    StateWidth = 6;

                    break;

                case LabelStateType.ReferLog:

                    displayOut = "ログ参照";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 11;

                    break;

                case LabelStateType.Reconcile:

                    displayOut = "消込";
                    foreColor = System.Drawing.Color.Red;

                    StateWidth = 11;

                    break;

                case LabelStateType.ReconcileUnlock:

                    displayOut = "消込解除";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 11;

                    break;

                // The two reverse states have the longest texts and get the largest width, 14.
                case LabelStateType.ReverseCreate:

                    displayOut = "逆仕訳登録";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 14;

                    break;

                case LabelStateType.ReverseDisplay:

                    displayOut = "逆仕訳表示";
                    foreColor = System.Drawing.Color.Blue;

                    StateWidth = 14;

                    break;

            }
            #endregion

            // サイズを更新し、それにあわせてテキスト、色を更新する
            UpdateLayout();

            // Assigned through base because the Text override drops writes; ForeColor is not
            // overridden and is set directly.
            base.Text = displayOut;
            this.ForeColor = foreColor;
        }

        /// <summary>
        /// 各コントロールの基準値からサイズを再設定する
        /// </summary>
        private void UpdateLayout()
        {
            // Null until OnHandleCreated, so calls from the constructor and from setters before
            // the handle exists do nothing.
            if (m_SizeUnit == null)
                return;
            // With both base values zero there are no usable metrics, and continuing would shrink
            // the control to nothing.
            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
                return;

            //セルの大きさを現在のフォントの設定値をもとに決める。
            Rectangle con = this.Bounds;

            float temp;

            // Height is BaseHeight × 1.5 × TextHeight; with BaseHeight 12 and the default 1.2 that
            // is 12 × 1.5 × 1.2 = 21.6, which Convert.ToInt32 rounds to 22.
            temp = Convert.ToSingle(m_SizeUnit.BaseHeight) * 1.5F * TextHeight;
            con.Height = Convert.ToInt32(temp);

            // Width is the unit's width for StateWidth scaled by TextLength; if
            // GetControlWidth(11) returned 90 and TextLength were 1.0, the width would be 90.
            temp = Convert.ToSingle(m_SizeUnit.GetControlWidth(this.StateWidth)) * TextLength;
            con.Width = Convert.ToInt32(temp);

            // The rectangle was copied from the current bounds, so the location is kept and only
            // height and width change.
            this.Bounds = con;
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not on finalization; base
            // cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントに対する最低限のサポート
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion コンポーネント デザイナで生成されたコード

        // デザイナがデザインを行うため、サイズ、フォント等のプロパティを上書きして制限

        #region デザイナで使用しない

        //プロパティを個別上書きでデザイナで使用不可にするためのBrowsable属性をつける

        [DefaultValue(typeof(Font), "MS UI Gothic, 9pt, style=Bold")]
        public override Font Font
        {
            get { return base.Font; }
            // Every assigned font becomes a bold copy, so fonts from the designer or the parent
            // never show in regular style.
            set { base.Font = new Font(value, FontStyle.Bold); }
        }

        /// <summary>
        /// Browsable(false) hides these properties in the designer, and their empty setters keep
        /// code from changing them either.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(Boolean), "false")]
        public override Boolean AutoSize
        {
            get { return base.AutoSize; }
            // Writes are dropped so AutoSize stays false and UpdateLayout alone controls the size.
            set { } //サイズ変更を禁止
        }

        [Browsable(false)]
        [DefaultValue(typeof(SystemColors), "Window")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { } //背景色変更を禁止
        }

        [Browsable(false)]
        [DefaultValue(typeof(BorderStyle), "Fixed3D")]
        public override  BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { } //枠指定変更を禁止
        }

        /// <summary>
        /// The text is driven only by State through UpdateState; writes from outside are dropped.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(String), "")]
        public override String Text
        {
            get { return base.Text; }
            set { } //テキスト変更を禁止
        }

        [Browsable(false)]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public override ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { } //配置位置変更を禁止
        }

        /// <summary>
        /// Hidden with new rather than overridden; the zero DefaultValue matches the constructor,
        /// so the designer does not serialize an unchanged margin.
        /// </summary>
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public new Padding Margin
        {
            get {
                return base.Margin;
            }
            set {
                base.Margin = value;
            }
        }

        #endregion
    }
}
