/*
 * Pairs a title label and a text label inside one UserControl and lays them out either side by
 * side or with the title stacked above the text. Most properties forward straight to one of the
 * two labels, while the layout-affecting ones store state and then call UpdateLayout. UpdateLayout
 * does nothing until OnHandleCreated has built m_SizeUnit, so property values set before the
 * handle exists only take effect on a later layout pass. AutoTextSize decides which way sizing
 * flows: when true, the labels keep their own sizes and the control is resized around them; when
 * false, the control's size and m_SizeUnit size the labels. Setting Text also attaches or clears a
 * tooltip holding the full text, depending on whether the text exceeds the line or length limits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// EIのラベルコントロールです。
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    public partial class EILabeledLabel : UserControl
    {

        #region メンバ変数

        /// <summary>
        /// コントロールのサイズ単位
        /// </summary>
        private ControlSizeUnit m_SizeUnit;
        #endregion

        #region プロパティ
        /// <summary>
        /// 境界線を表示するのに使用される色です
        /// </summary>
        [Category("EI")]
        [Description("境界線を表示するのに使用される色です。")]
        [DefaultValue(typeof(System.Drawing.SystemColors), "ActiveBorder")]
        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            set
            {
                // Stores the color and repaints only the text label. No layout pass runs, because
                // this setter touches no position or size.
                m_BorderColor = value;
                LabelText.Refresh();
            }
        }
        private Color m_BorderColor = SystemColors.ControlText;
        /// <summary>
        /// ツールチップを表示するか
        /// </summary>
        [Category("EI")]
        [Description("ツールチップを表示するかどうか")]
        [DefaultValue(typeof(Boolean), "true")]
        public Boolean ToolTipVisible { get; set; } = true;
        /// <summary>
        /// Labelコントロールのコンストラクタです。
        /// </summary>
        public EILabeledLabel()
        {
            // InitializeComponent must run first, because the following lines dereference
            // LabelTitle, which is created there.
            InitializeComponent();
            //テーマをユーザコントロールの場合は指定する必要があるみたい。
            this.LabelTitle.ForeColor = TORMETO.Controls.DefaultLabelStyle.ForeColor;
            this.LabelTitle.BackColor = TORMETO.Controls.DefaultLabelStyle.BackColor;
            this.LabelTitle.BorderStyle = TORMETO.Controls.DefaultLabelStyle.BorderStyle;
            this.LabelTitle.GradientMode = TORMETO.Controls.DefaultLabelStyle.GradientMode;
            // A null TopAlign matches the None default of m_TextBorderStyle, the same value the
            // TextBorderStyle setter assigns for None.
            this.LabelTitle.TopAlign = null;
            this.TabStop = false;
            // Zero matches the "0,0,0,0" DefaultValue declared on the hiding Margin property, so
            // the designer does not serialize it.
            Margin = new Padding(0);

        }

        /// <summary>
        /// ラベルコントロールの幅を超えるテキストの自動処理の有効無効を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("ラベルコントロールの幅を超えるテキストの自動処理の有効無効を表します。")]
        [DefaultValue(typeof(Boolean), "false")]
        public Boolean AutoEllipsis
        {
            get
            {
                return this.LabelText.AutoEllipsis;
            }
            set
            {
                // Only the text label is affected; the title label keeps its own AutoEllipsis
                // setting.
                this.LabelText.AutoEllipsis = value;
            }
        }

        /// <summary>
        /// コントロールのサイズを自動的に調整するかどうかを取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("コントロールのサイズを自動的に調整するかどうか")]
        [DefaultValue(typeof(Boolean), "true")]
        public Boolean AutoTextSize
        {
            get
            {
                return m_AutoTextSize;
            }
            set
            {
                // The guard skips redundant layout passes. A change is pushed to both labels
                // before UpdateLayout picks its sizing branch.
                if (m_AutoTextSize != value)
                {
                    m_AutoTextSize = value;
                    LabelTitle.AutoTextSize = value;
                    LabelText.AutoTextSize = value;
                    UpdateLayout();
                }
            }
        }
        private Boolean m_AutoTextSize = true;
        /// <summary>
        /// テキスト部の前景色を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("テキスト部の前景色を取得または設定します。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color TextForeColor
        {
            get
            {
                return this.LabelText.ForeColor;
            }
            set
            {
                this.LabelText.ForeColor = value;
            }
        }

        /// <summary>
        /// タイトル部に表示されるテキストを取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("タイトル部に設定するテキストを取得または設定します。")]
        [DefaultValue(typeof(String), "")]
        public String TitleText
        {
            get
            {
                return LabelTitle.Text;
            }
            set
            {
                // Only null is rejected; an empty string is accepted as a title.
                if (value == null)
                {
                    throw new TormetoArgumentException("タイトルの設定は必須です。");
                }
                LabelTitle.Text = value;
            }
        }
        /// <summary>
        /// タイトル部のテキストの配置を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("タイトル部のテキストの配置を取得または設定します。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        public ContentAlignment TitleAlign
        {
            get
            {
                return LabelTitle.TextAlign;
            }
            set
            {
                LabelTitle.TextAlign = value;
            }
        }

        /// <summary>
        /// タイトル部をテキスト部の上に表示するかどうかを取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("タイトル部の配置をテキスト部の上に表示するかしないか。")]
        [DefaultValue(typeof(Boolean), "false")]
        public Boolean TitleTopAlign
        {
            get
            {
                return m_TitleTopAlign;
            }
            set
            {
                if (m_TitleTopAlign != value)
                {
                    m_TitleTopAlign = value;
                    // The title gets a real TopAlign value only while a text border is shown,
                    // following the same rule as the TextBorderStyle setter.
                    if (TextBorderStyle != BorderStyle.None)
                    {
                        LabelTitle.TopAlign = value;
                    }
                    else
                    {
                        LabelTitle.TopAlign = null;
                    }
                    
                    // When stacked, the title is limited to one line and copies the text label's
                    // MaxTextLength, so both rows share one width basis. Switching back only
                    // restores MaxLine; the title keeps the copied length until MaxLabelLength is
                    // set again.
                    if (m_TitleTopAlign == true)
                    {
                        //タイトル部を上に表示する場合は一行で表示する。
                        LabelTitle.MaxLine = 1;
                        LabelTitle.MaxTextLength = LabelText.MaxTextLength;
                    }
                    else
                    {
                        LabelTitle.MaxLine = LabelText.MaxLine;
                    }
                    UpdateLayout();
                }
            }
        }
        private bool m_TitleTopAlign = false;

        /// <summary>
        /// ラベルに表示可能なテキスト文字数（半角ベース）
        /// </summary>
        [Category("EI")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）\nラベルの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(int), "20")]
        public int MaxLabelLength
        {
            get
            {
                return this.LabelTitle.MaxTextLength;
            }
            set
            {
                // In stacked mode the value is neither validated nor stored, because the title
                // length mirrors MaxTextLength there. The getter then reports the text length, but
                // layout still runs.
                if (TitleTopAlign == false)
                {
                    // The accepted range is 0 to 128 inclusive, so 128 is stored and 129 throws.
                    if (value < 0 || 128 < value)
                    {
                        throw new TormetoArgumentException("0以上128文字以下で設定してください。");
                    }
                    if (this.LabelTitle.MaxTextLength != value)
                    {
                        this.LabelTitle.MaxTextLength = value;
                    }
                }
                UpdateLayout();
            }
        }

        /// <summary>
        /// テキストラベルに表示可能な文字数(半角ベース)
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルに表示可能な文字数(半角ベース)\nテキストの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(int), "20")]
        public int MaxTextLength
        {
            get
            {
                return this.LabelText.MaxTextLength;
            }
            set
            {
                // No range check is applied here. In stacked mode the new length is copied to the
                // title so the two rows stay the same width.
                if (this.LabelText.MaxTextLength != value)
                {
                    this.LabelText.MaxTextLength = value;
                    if (TitleTopAlign == true)
                    {
                        this.LabelTitle.MaxTextLength = LabelText.MaxTextLength;
                    }
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Label で定義されたテキストに関するテキストを取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルに関連付けられたテキストです。")]
        [DefaultValue(typeof(String), "")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override String Text
        {
            get
            {
                return this.LabelText.Text;
            }
            set
            {
                this.LabelText.Text = value;
                // Example: with MaxTextLine 1, the text "a\r\nb" splits into two lines, 2 > 1, so
                // the full text becomes the tooltip. Otherwise the else branch clears any tooltip
                // left by an earlier value.
                if (NeedSettingToolTip(value))
                {
                    ToolTip.SetToolTip(LabelText, value);
                }
                else if (ToolTip != null)
                {
                    ToolTip.SetToolTip(LabelText, null);
                }
            }
        }
        /// <summary>
        ///  テキストラベルの配置を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルの配置を取得または設定します。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        public ContentAlignment TextAlign
        {
            get
            {
                return this.LabelText.TextAlign;
            }
            set
            {
                this.LabelText.TextAlign = value;
            }
        }
        /// <summary>
        /// テキストラベルのテキストを表示するのに使用される背景色を取得または設定します。
        /// </summary>
        ///
        [Category("EI")]
        [Description("テキストラベルのテキストを表示するのに使用される背景色です。")]
        [DefaultValue(typeof(Color), "Window")]
        public Color TextBackColor
        {
            get
            {
                return this.LabelText.BackColor;
            }
            set
            {
                this.LabelText.BackColor = value;
            }
        }

        /// <summary>
        /// テキストラベルに表示可能な行数
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルに表示可能な行数です。")]
        [DefaultValue(typeof(int), "1")]
        [Browsable(true)]
        public int MaxTextLine
        {
            get
            {
                return this.LabelText.MaxLine;
            }
            set
            {
                // Only the text label and the tooltip check use this value, and no layout pass is
                // triggered. The title's MaxLine picks it up only when TitleTopAlign is switched
                // to false.
                LabelText.MaxLine = value;
            }
        }

        /// <summary>
        /// Hiding Margin with new lets the designer default be zero. Callers holding a Control
        /// reference still reach base.Margin directly.
        /// </summary>
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public new Padding Margin {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        /// <summary>
        /// コントロールのサイズ
        /// </summary>
        [Category("EI配置")]
        [Description("コントロールのサイズです。\nAutoTextSizeをtrueに設定しているシングルラインの場合は、SizeのHeight変更が無視されます。")]
        [DefaultValue(typeof(Size), "240, 20")]
        [Browsable(true)]
        public new Size Size {
            get
            {
                return base.Size;
            }
            set
            {
                // This only applies when called through an EILabeledLabel reference, since new
                // hides rather than overrides. Once m_SizeUnit exists, the resulting OnSizeChanged
                // layout pass recomputes Width from the labels, so in this mode the requested
                // width does not persist.
                if (this.AutoTextSize == true)
                {
                    //AutoTextSizeで設定している場合は事実上シングルラインの高さしかないので
                    //Heightの変更を無視する。
                    this.Width = value.Width;
                    return;
                }
                base.Size = value;
            }
        }
        [DefaultValue(typeof(int), "20")]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // Same hiding rule as Size: a Height set through a Control reference bypasses this
                // check.
                if (this.AutoTextSize == true)
                {
                    //AutoTextSizeで設定している場合は事実上シングルラインの高さしかないので
                    //Heightの変更を無視する。
                    return;
                }
                base.Height = value;
            }
        }

        /// <summary>
        /// テキストラベル部に境界線を表示するかどうかを決定します。
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルに表示される境界線を加えるかどうかを決定します。")]
        [DefaultValue(typeof(BorderStyle), "None")]
        public BorderStyle TextBorderStyle
        {
            get
            {
                return m_TextBorderStyle;
            }
            set
            {
                m_TextBorderStyle = value;

                // Fixed3D and FixedSingle both give the title a TopAlign equal to TitleTopAlign
                // and raise the text label. None nulls TopAlign and raises the title.
                // UpdateLayout's final step then reapplies its own ordering: for example, Fixed3D
                // with TextBorder false ends with the text label sent to the back once layout gets
                // past its early returns.
                switch (value)
                {
                    case BorderStyle.Fixed3D:
                        this.LabelText.BorderStyle = value;
                        LabelTitle.TopAlign = TitleTopAlign;
                        this.LabelText.BringToFront();
                        break;
                    case BorderStyle.FixedSingle:
                        this.LabelText.BorderStyle = BorderStyle.FixedSingle;
                        LabelTitle.TopAlign = TitleTopAlign;
                        this.LabelText.BringToFront();
                        break;
                    case BorderStyle.None:
                        this.LabelText.BorderStyle = BorderStyle.None;
                        LabelTitle.TopAlign = null;
                        this.LabelTitle.BringToFront();
                        break;

                }
                LabelText.Refresh();
                UpdateLayout();
            }
        }
        /// <summary>
        /// 境界線をTextBox風に描画するかどうか
        /// </summary>
        [Description("境界線をTextBox風に描画するかどうか")]
        [DefaultValue(typeof(bool), "false")]
        [Category("EI")]
        public bool TextBorder
        {
            get
            {
                return LabelText.TextBoxBorder;
            }
            set
            {
                LabelText.TextBoxBorder = value;

                // UpdateLayout below applies the same z-order rule, also taking FixedSingle into
                // account, so this ordering only survives on its own while layout is still
                // skipped.
                if (value == true)
                {
                    this.LabelText.BringToFront();
                }
                else
                {
                    this.LabelText.SendToBack();
                }
                LabelText.Refresh();
                UpdateLayout();
            }
        }


        [Category("EI")]
        [Description("アンパサンド文字 (&) をアクセス キーの接頭文字として解釈するかどうかを示す値を取得または設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool TitleUseMnemonic {
            get
            {
                return LabelTitle.UseMnemonic;
            }
            set
            {
                // The guard avoids reassigning an unchanged value to the title label.
                if (this.LabelTitle.UseMnemonic != value) {
                    LabelTitle.UseMnemonic = value;
                }
            }
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// ハンドルが生成された時に行う初期化を行います。
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Creating the size unit here is what enables UpdateLayout. Every property setter
            // before this point returns early from it.
            m_SizeUnit = new ControlSizeUnit(this);

            UpdateLayout();
        }

        /// <summary>
        /// ロードされたタイミングでレイアウトの調整を行います。
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A second pass runs after load, when the parent has applied its font and scaling.
            UpdateLayout();
        }

        /// <summary>
        /// フォントを設定されたタイミングでレイアウトの調整を行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // A font change triggers layout again; in the non-auto side-by-side mode, the title
            // width comes from m_SizeUnit.GetControlWidth.
            UpdateLayout();
        }

        /// <summary>
        /// サイズが変更された
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // In AutoTextSize mode UpdateLayout itself sets base.Height and Width, which can raise
            // SizeChanged and re-enter this method. The re-entry stops once the computed size
            // equals the current one.
            UpdateLayout();
        }


        /// <summary>
        /// レイアウトまたは内包するコントロールが変更されたタイミングで
        /// 内包するコントロールの配置を調整します。
        /// </summary>
        private void UpdateLayout()
        {
            if (m_SizeUnit == null)
            {
                return;
            }

            // A size unit reporting zero for both base dimensions gives nothing to size against,
            // so layout is skipped.
            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
            {
                return;
            }
            // In auto mode the labels keep the sizes they already have, and only their positions
            // and the control's size are computed.
            if (this.AutoTextSize == true)
            {
                if (this.TitleTopAlign == true)
                {
                    int labelLeft = 0;
                    LabelTitle.Top = 0;
                    LabelTitle.Left = labelLeft;
                    LabelText.Top = LabelTitle.Height;
                    // With a TextBox-style border and no BorderStyle, the text label is moved up
                    // one pixel so it overlaps the title's bottom row.
                    if (TextBorder == true && TextBorderStyle == BorderStyle.None)
                    {
                        LabelText.Top--;
                    }
                    LabelText.Left = labelLeft;
                    // base.Height is used because the hiding Height setter returns early while
                    // AutoTextSize is true. Example: a title of 20 plus text of 20 gives 40.
                    base.Height = LabelTitle.Height + LabelText.Height;
                    this.Width = labelLeft + LabelText.Width;

                }
                else
                {
                    // Side by side, the control's height follows the text label only; the title's
                    // height is not considered.
                    int height = LabelText.Height;
                    int LabelTitleleft = 0;
                    LabelTitle.Top = 0;
                    LabelTitle.Left = LabelTitleleft;
                    LabelText.Top = 0;
                    // The text starts at the title's right edge. Example: a title width of 120
                    // gives 120, or 119 after the one-pixel shift below.
                    LabelText.Left = LabelTitle.Left + LabelTitle.Width;
                    if (TextBorder == true && TextBorderStyle == BorderStyle.None)
                    {
                        LabelText.Left--;
                    }
                    base.Height = height;
                    // Example: a left of 119 plus a text width of 120 gives a control width of
                    // 239.
                    this.Width = LabelText.Right;
                }
            }
            else
            {
                // In fixed mode the control's current size drives the labels, and each row height
                // comes from m_SizeUnit.ControlHeight; the control's own height is left unchanged.
                if (this.TitleTopAlign == true)
                {
                    int labelLeft = 0;
                    LabelTitle.Top = 0;
                    LabelTitle.Left = labelLeft;
                    LabelTitle.Width = base.Width - labelLeft;
                    LabelTitle.Height = m_SizeUnit.ControlHeight;
                    LabelText.Top = LabelTitle.Height;
                    if (TextBorder == true && TextBorderStyle == BorderStyle.None)
                    {
                        LabelText.Top--;
                    }
                    LabelText.Left = labelLeft;
                    LabelText.Width = base.Width - labelLeft;
                    LabelText.Height = m_SizeUnit.ControlHeight;
                }
                else
                {
                    int LabelTitleleft = 0;
                    LabelTitle.Top = 0;
                    LabelTitle.Left = LabelTitleleft;
                    // The title width comes from MaxLabelLength, and the text gets the rest.
                    // Example: a control width of 251 and a title width of 120 give a text label
                    // at 120 with width 131.
                    LabelTitle.Width = m_SizeUnit.GetControlWidth(MaxLabelLength);
                    LabelTitle.Height = m_SizeUnit.ControlHeight;
                    LabelText.Top = 0;
                    LabelText.Left = LabelTitle.Right;
                    if (TextBorder == true && TextBorderStyle == BorderStyle.None)
                    {
                        LabelText.Left--;
                    }
                    // The width is computed from LabelTitle.Right, not from the shifted Left, so
                    // with the one-pixel shift the text's right edge ends at Width minus one.
                    LabelText.Width = this.Width - LabelTitle.Right;
                    LabelText.Height = m_SizeUnit.ControlHeight;
                }
            }

            //テキストボックス風のボーダースタイルのときだけ手前に表示する。
            //さもなくば、タイトルを手前に表示する。
            if (TextBorder == true || TextBorderStyle == BorderStyle.FixedSingle)
            {
                LabelText.BringToFront();
            }
            else
            {
                LabelText.SendToBack();
            }
        }
        
        #endregion
        /// <summary>
        /// テキストラベルのペイント処理です。
        /// </summary>
        /// <param name="e">イベント</param>
        private void LabelText_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// All four conditions must hold. A null target yields false before OverMaxTextLength can
        /// call Split on it.
        /// </summary>
        private Boolean NeedSettingToolTip(string target)
        {
            //  ツールチップクラスが生成済みかつ、ツールチップの表示有無が「表示する」 かつ ターゲットの文字列が規定の文字数を超えている
            return ToolTip != null &&
                   ToolTipVisible &&
                   target != null &&
                   OverMaxTextLength(target);
        }
        private bool OverMaxTextLength(string target)
        {
            // 指定文字列を改行コードで分割する
            var targetLines = target.Split(new[] { "\r\n", Environment.NewLine }, StringSplitOptions.None);
            // 行数が規定の数より多いかチェック
            if (targetLines.Count() > MaxTextLine)
            {
                return true;
            }
            // 規定の文字数より大きい行があるかチェック
            return targetLines.Any(line => line.GetStringLength() > MaxTextLength);
        }

        #region SetDisplayValue
        public void SetDisplayValue(object target)
        {
            decimal num = 0;

            // target.ToString() is called on the argument, so a null target throws
            // NullReferenceException. Input such as 1234 or "1234.5" that parses as a decimal goes
            // through GetFormattedDecimalText, and anything else is shown as its string form.
            if (Decimal.TryParse(target.ToString(), out num))
            {
                // Assigning through Text, rather than directly to LabelText, keeps the tooltip
                // check in the path.
                this.Text = OutputTextTool.GetFormattedDecimalText(num, true);
            }
            else
            {
                this.Text = target.ToString();
            }
        }
        #endregion
    }


}
