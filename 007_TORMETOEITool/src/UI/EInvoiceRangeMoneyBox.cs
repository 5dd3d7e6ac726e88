/*
 * Provides a from–to pair of money input boxes with a range label between them, for use as one
 * labelled row on a form. Most public properties write the same value to both boxes and read it
 * back from TextBoxFrom. Three layouts exist: inside a group box, a two-row labeled-line style,
 * and a flat row with a title label, an optional check box and an optional help button. Every
 * layout pass goes through UpdateLayout, which does nothing until OnHandleCreated has built
 * m_SizeUnit. The TextChanged, Enter, Leave and EnabledChanged handlers switch each box between
 * empty and "0", and m_ChangesText stops their own writes from being handled again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool.UI
{
    /// <summary>
    /// The display modes limit one another. Turning RangeGroupBoxVisible or LabeledLineVisible on
    /// clears CheckVisible and HelpEnabled. Turning CheckVisible on clears both group modes, and
    /// HelpEnabled stays false while either group mode is on. The flags are fields, so these rules
    /// hold only when the public setters are used.
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class EInvoiceRangeMoneyBox : UserControl, ILabeledLine, IAutoTopMargin, TORMETO.Controls.ISupportStatusMessage
    {
        /// <summary>
        /// FROMコントロール～TOコントロールまでの幅(半角ベース)をあらかじめ取得しておく
        /// </summary>
        private int m_MaxRangeLength;

        /// <summary>
        /// デザイン時点でのレンジ幅
        /// </summary>
        private int m_DesignLength;

        /// <summary>
        /// 自動でサイズを補正するかどうか
        /// </summary>
        private bool m_AutoTextSize = true;

        /// <summary>
        /// グループボックス表示かどうか
        /// </summary>
        private bool m_RangeGroupBoxVisible = true;

        /// <summary>
        /// TormetoLabeledLine風に描画するかどうか
        /// </summary>
        private bool m_LabeledLineVisible = false;

        /// <summary>
        /// ヘルプコンテンツキー
        /// </summary>
        private string m_HelpContentsId = string.Empty;

        /// <summary>
        /// ImeModeを記憶しておくフィールド
        /// </summary>
        private System.Windows.Forms.ImeMode m_ImeMode;

        /// <summary>
        /// チェックボックスを描画するかどうか
        /// </summary>
        private bool m_CheckVisible = false;

        /// <summary>
        /// m_CheckVisible=Trueの時だけ使用されるチェックボックス
        /// </summary>
        private TORMETO.Controls.TormetoCheckBox CheckInput;

        /// <summary>
        /// チェックされているかどうか
        /// </summary>
        private bool m_Checked;

        /// <summary>
        /// 範囲ラベルに境界線を描画するかどうか
        /// </summary>
        private bool m_RangeBorder;

        /// <summary>
        /// 上下マージンを設定するかどうか
        /// </summary>
        private bool m_AutoTopMargin = true;

        /// <summary>
        /// サイズ単位
        /// </summary>
        private TORMETO.BaseFramework.ControlSizeUnit m_SizeUnit;

        /// <summary>
        /// ヘルプボタン表示してるかどうか
        /// </summary>
        private bool m_HelpEnabled;

        /// <summary>
        /// ヘルプボタン
        /// </summary>
        private TORMETO.Controls.TormetoHelpButton m_HelpButton;

        /// <summary>
        /// ユーザーが入力無しの状態で0を入力することで空文字が返ることを許容するかどうかを決定するフィールド
        /// </summary>
        private bool m_DisplaysZero;

        /// <summary>
        /// ユーザーが値を入力していなかった場合にフォーカスが失われた際には自動的に値を0にセットするかどうかを決定するフィールド
        /// </summary>
        private bool m_DefaultZero = true;

        /// <summary>
        /// 変更テキストが有効かどうか
        /// </summary>
        private bool m_ChangesText = true;

        /// <summary>
        /// IClientProcessを記憶しておくフィールド
        /// </summary>
        private TORMETO.BaseFramework.IClientProcess m_ClientProcess;

        /// <summary>
        /// InitializeComponent must run first because every later line touches the child controls
        /// it creates. AutoTextSize passes its default of true to the label and both boxes here
        /// only; its setter does not pass later changes on to them.
        /// </summary>
        public EInvoiceRangeMoneyBox()
        {
            InitializeComponent();
            LabelTitle.AutoTextSize = AutoTextSize;
            TextBoxFrom.AutoTextSize = AutoTextSize;
            TextBoxTo.AutoTextSize = AutoTextSize;
            LabelTitle.ForeColor = DefaultLabelStyle.ForeColor;
            LabelTitle.BackColor = DefaultLabelStyle.BackColor;
            LabelTitle.BorderStyle = DefaultLabelStyle.BorderStyle;
            LabelTitle.GradientMode = DefaultLabelStyle.GradientMode;
            LabelTitle.TopAlign = false;
            // This resets the 2,2,2,2 margin that InitializeComponent assigned through the Margin
            // property, so a new instance starts at the zero margin declared by Margin's
            // DefaultValue.
            base.Margin = new Padding();
            // With the default m_RangeGroupBoxVisible of true, this moves TextBoxFrom, LabelRange
            // and TextBoxTo into GroupRange and hides LabelTitle.
            SetGroupVisible(m_RangeGroupBoxVisible);
            // This returns at once because m_SizeUnit is still null. The first real layout happens
            // in OnHandleCreated.
            UpdateLayout();
        }

        /// <summary>
        /// コンテナから行へのフォーカス移動イベント
        /// </summary>
        [Browsable(false)]
        public event EventHandler PreEnter;
        /// <summary>
        /// チェックボックスのチェック状態が変更されたときに発生します。
        /// </summary>
        [Category("TORMETO")]
        [Description("入力チェックボックスのチェック状態が変更されたときに発生します。")]
        public event System.EventHandler CheckedChanged;

        /// <summary>
        /// 開始テキストボックスの値が変更されたときのイベントです。
        /// </summary>
        [Category("TORMETO")]
        [Description("開始テキストボックスの値が変更されたときに発行します。")]
        public event EventHandler TextChangedFrom;

        /// <summary>
        /// 終了テキストボックスの値が変更されたときのイベントです。
        /// </summary>
        [Category("TORMETO")]
        [Description("終了テキストボックスの値が変更されたときに発行します。")]
        public event EventHandler TextChangedTo;

        /// <summary>
        /// 開始テキストボックスに入力フォーカスが失われるときに発生する
        /// </summary>
        [Category("TORMETO")]
        [Description("開始日付から入力フォーカスが失われるときに発生します。")]
        public event EventHandler LeaveFrom;

        /// <summary>
        /// 終了テキストボックスに入力フォーカスが失われるときに発生する
        /// </summary>
        [Category("TORMETO")]
        [Description("終了日付から入力フォーカスが失われるときに発生します。")]
        public event EventHandler LeaveTo;

        /// <summary>
        /// 金額コントロールとして動作するか数値コントロールとして動作するかどうかを決定するための値の桁数
        /// </summary>
        [Category("PCAデータ")]
        [Description("金額の入力可能桁数（３桁ごとのカンマは含まない）")]
        [DefaultValue(typeof(int), "0")]
        public int Digit
        {
            // Getters of the forwarded properties read TextBoxFrom only, and setters write both
            // boxes. The two sides stay equal only while they are changed through this control. If
            // TextBoxTo is changed some other way, the getter reports the From value only.
            get { return this.TextBoxFrom.Digit; }
            set
            {
                this.TextBoxFrom.Digit = value;
                this.TextBoxTo.Digit = value;
            }
        }
        /// <summary>
        /// 金額のカンマ整形
        /// </summary>
        [Category("PCAデータ")]
        [Description("３桁ごとにカンマを表示するように整形するかどうかです")]
        [DefaultValue(typeof(bool), "true")]
        public bool FormatComma
        {
            get { return this.TextBoxFrom.FormatComma; }
            set
            {
                this.TextBoxFrom.FormatComma = value;
                this.TextBoxTo.FormatComma = value;
            }

        }

        /// <summary>
        /// 入力可能な最大の金額
        /// </summary>
        [Category("PCAデータ")]
        [Description("入力可能な最大の金額です")]
        [DefaultValue(typeof(decimal), "0")]
        public decimal MaxLimit
        {
            get { return TextBoxFrom.MaxLimit; }
            set
            {
                TextBoxFrom.MaxLimit = value;
                TextBoxTo.MaxLimit = value;
            }
        }

        /// <summary>
        /// 入力可能な最小の金額
        /// </summary>
        [Category("PCAデータ")]
        [Description("入力可能な最小の金額です")]
        [DefaultValue(typeof(decimal), "0")]
        public decimal MinLimit
        {
            get { return TextBoxFrom.MinLimit; }
            set
            {
                TextBoxFrom.MinLimit = value;
                TextBoxTo.MinLimit = value;
            }
        }
        /// <summary>
        /// マイナス時の桁数
        /// Digitに対してマイナス分を加算したい時に指定する値
        /// </summary>
        [Category("PCAデータ")]
        [Description("マイナス金額の入力可能桁数（マイナス記号および３桁ごとのカンマは含まない）" +
            "\nデフォルトは 0（Digitプロパティの設定に従う）です。")]
        [DefaultValue(typeof(int), "0")]
        public int MinusDigit
        {
            get { return TextBoxFrom.MinusDigit; }
            set
            {
                TextBoxFrom.MinusDigit = value;
                TextBoxTo.MinusDigit = value;
            }
        }

        /// <summary>
        /// 金額アクセス用の値を取得または設定します。
        /// </summary>
        [Category("PCAデータ")]
        [Description("金額型(decimal)アクセス用の値を設定します。" +
            "\n未入力の場合は「0円」と評価されます。")]
        [DefaultValue(typeof(decimal), "0")]
        public decimal MoneyFrom
        {
            // MoneyFrom and MoneyTo each touch one box. Setting MoneyFrom does not copy the value
            // to the To side; only TextBoxFrom_Leave does that, and only while To is empty.
            get { return this.TextBoxFrom.Money; }
            set { this.TextBoxFrom.Money = value; }
        }
        /// <summary>
        /// 金額アクセス用の値を取得または設定します。
        /// </summary>
        [Category("PCAデータ")]
        [Description("金額型(decimal)アクセス用の値を設定します。" +
            "\n未入力の場合は「0円」と評価されます。")]
        [DefaultValue(typeof(decimal), "0")]
        public decimal MoneyTo
        {
            get { return this.TextBoxTo.Money; }
            set { this.TextBoxTo.Money = value; }
        }


        /// <summary>
        /// マイナスの入力を許可するかどうか
        /// </summary>
        [Category("PCAデータ")]
        [Description("マイナス入力が可能かどうかです。")]
        [DefaultValue(typeof(bool), "false")]
        public bool AllowMinus
        {
            get { return TextBoxFrom.AllowMinus; }
            set
            {
                TextBoxFrom.AllowMinus = value;
                TextBoxTo.AllowMinus = value;
            }
        }

        /// <summary>
        /// 自動的にフォーカスを移動するかどうか
        /// </summary>
        [Category("PCA動作")]
        [Description("方向キーやリターンキーの入力により自動的にフォーカスを移動するかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool AutoMoveFocus
        {
            get { return this.TextBoxFrom.AutoMoveFocus; }
            set
            {
                this.TextBoxFrom.AutoMoveFocus = value;
                this.TextBoxTo.AutoMoveFocus = value;
            }
        }
        /// <summary>
        /// 自動的にフォーカスを移動するかどうか
        /// </summary>
        [Category("PCA動作")]
        [Description("上キー、下キーの入力により自動的にフォーカスを移動するかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool AutoMoveFocusUpDown
        {
            get { return this.TextBoxFrom.AutoMoveFocusUpDown; }
            set
            {
                this.TextBoxFrom.AutoMoveFocusUpDown = value;
                this.TextBoxTo.AutoMoveFocusUpDown = value;
            }
        }

        /// <summary>
        /// 自動的にテキストボックスのサイズを調整するかどうか
        /// </summary>
        [Category("PCA配置")]
        [Description("このコントロールのサイズを自動的に調整するかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool AutoTextSize
        {
            // A change re-runs layout, because both the height and the width computed in the
            // Update*Layout methods depend on this flag. Size and Height also read it to decide
            // whether to ignore a height given by the caller.
            get { return m_AutoTextSize; }
            set
            {
                if (m_AutoTextSize != value)
                {
                    m_AutoTextSize = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// クリックされた時にすべてを見表示するかどうか
        /// </summary>
        [Category("PCA動作")]
        [Description("フォーカスのない状態からクリックされた時に値を選択常態にするかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool ClickSelectAll
        {
            get { return this.TextBoxFrom.ClickSelectAll; }
            set
            {
                this.TextBoxFrom.ClickSelectAll = value;
                this.TextBoxTo.ClickSelectAll = value;
            }
        }

        /// <summary>
        /// コントロールの前景色を取得または設定します
        /// </summary>
        [Category("PCA表示")]
        [Description("テキストボックスのテキストを表示するのに使用される前景色です。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public override Color ForeColor
        {
            // The override stores the colour on the two boxes, not on the base control, so the
            // title label and the range label keep their own colours.
            get { return TextBoxFrom.ForeColor; }
            set
            {
                TextBoxFrom.ForeColor = value;
                TextBoxTo.ForeColor = value;
            }
        }

        /// <summary>
        /// ImeModeは上手に挙動を再現できないので更に親をカスタマイズさせます
        /// </summary>
        [Category("PCA動作")]
        [Description("選択されたときのオブジェクトの IME 状態を決定します。")]
        [System.ComponentModel.DefaultValue(typeof(System.Windows.Forms.ImeMode), "NoControl")]
        [System.ComponentModel.Browsable(true)]
        public new System.Windows.Forms.ImeMode ImeMode
        {
            // The getter returns the stored field, so the reported value is the last one assigned.
            // The field starts at NoControl, which is the enum's zero value. The boxes keep the
            // Disable mode set in InitializeComponent; this property does not pass its value to
            // them.
            get
            {
                return m_ImeMode;
            }
            set
            {
                base.ImeMode = value;
                m_ImeMode = value;
            }
        }

        /// <summary>
        /// ラベルのテキストALIGNを決定するためのもの
        /// </summary>
        [Category("PCA表示")]
        [Description("ラベルのテキストの配置")]
        [DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleLeft")]
        public System.Drawing.ContentAlignment LabelTextAlign
        {
            get { return LabelTitle.TextAlign; }
            set { LabelTitle.TextAlign = value; }
        }

        /// <summary>
        /// MaxLengthを指定し、移動で生成するObjectのLengthを決めます
        /// MaxLengthはDesignTime時に必要になるので、それに使われる値
        /// </summary>
        [Category("PCA動作")]
        [Description("テキストボックスコントロールに入力できる最大文字数を指定します。")]
        [DefaultValue(typeof(int), "32767")]
        public int MaxLength
        {
            get { return TextBoxFrom.MaxLength; }
            set
            {
                TextBoxFrom.MaxLength = value;
                TextBoxTo.MaxLength = value;
            }
        }

        /// <summary>
        /// ラベル部の文字数コントロールのPropertyを取得・設定する
        /// </summary>
        [Category("PCA動作")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）" +
        "\nラベルの幅はこの文字数と現在のフォントから計算されます。 " +
        "\nラベルをテキストボックスの上に配置する場合は設定できません。")]
        [DefaultValue(typeof(int), "20")]
        public int MaxLabelLength
        {
            // The label width is computed from this value in UpdateInnerControlLayout, and only in
            // the flat layout, where LabelTitle is visible.
            get { return LabelTitle.MaxTextLength; }

            set
            {
                // The allowed range is 0 to 128 inclusive; outside it TormetoArgumentException is
                // thrown and nothing changes.
                if (value < 0 || 128 < value)
                {
                    throw new TormetoArgumentException();
                }

                // Layout re-runs only when the stored length actually changes, so assigning the
                // current value costs nothing.
                if (LabelTitle.MaxTextLength != value)
                {
                    LabelTitle.MaxTextLength = value;
                    UpdateLayout();
                }
            }

        }
        /// <summary>
        /// m_FromからTo_までの長さ(半角ベース)を取得・設定する
        /// </summary>
        [Category("PCA動作")]
        [Description("FROMコントロール～TOコントロールまでの幅(半角ベース)になります。")]
        [DefaultValue(typeof(int), "0")]
        public int MaxRangeLength
        {
            get
            {
                return m_MaxRangeLength;
            }
            set
            {
                // m_DesignLength always keeps the raw requested value. m_MaxRangeLength may be
                // raised above it by SetOptimumRangeLength. For example, in design mode with
                // MaxTextLength 10, a value of 20 becomes (10+1)*2+5 = 27. At run time it stays
                // 20.
                var before = this.m_MaxRangeLength;
                m_DesignLength = value;
                SetOptimumRangeLength(this.MaxTextLength, value);

                // The comparison uses the effective value, so asking for a length that is raised
                // to the same minimum as before causes no layout pass.
                if (this.m_MaxRangeLength != before)
                {
                    this.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// テキストボックスのテキストに格納できる最大文字数を取得・設定する
        /// </summary>
        [Category("PCA動作")]
        [Description("テキストボックスに表示可能な文字数(半角ベース)" +
        "\nテキストの幅はこの文字数と現在のフォントから計算されます。" +
            " ")]
        [DefaultValue(typeof(int), "20")]
        public int MaxTextLength
        {
            get { return TextBoxFrom.MaxTextLength; }
            set
            {
                if (this.TextBoxFrom.MaxTextLength != value)
                {
                    // SetOptimumRangeLength is not re-run here. The design-mode minimum for
                    // MaxRangeLength is checked against the new text length only the next time
                    // MaxRangeLength is assigned.
                    this.TextBoxFrom.MaxTextLength = value;
                    this.TextBoxTo.MaxTextLength = value;
                    this.UpdateLayout();
                }
            }
        }
        /// <summary>
        /// 範囲ラベルのグループタイトルを設定する
        /// </summary>
        [Category("PCA表示")]
        [Description("グループボックスのタイトルを取得又は設定")]
        [DefaultValue(typeof(string), "")]
        public string RangeGroupBoxText
        {
            get { return GroupRange.Text; }
            set
            {
                // The caption goes to both GroupRange and LabelTitle, so the same title shows in
                // whichever is visible. The change test and the getter use only the group box
                // text.
                if (GroupRange.Text != value)
                {
                    GroupRange.Text = value;
                    LabelTitle.Text = value;

                }
            }
        }

        /// <summary>
        /// ReadOnlyの状態を取得。設定
        /// </summary>
        [Category("PCA動作")]
        [Description("テキストボックスのテキストが読み取り専用かどうかを示す値")]
        [DefaultValue(typeof(bool), "false")]
        public bool ReadOnly
        {
            get { return TextBoxFrom.ReadOnly; }
            set
            {
                TextBoxFrom.ReadOnly = value;
                TextBoxTo.ReadOnly = value;
            }
        }

        /// <summary>
        /// テキストボックスの配置の設定・　取得
        /// </summary>
        [Category("PCA表示")]
        [Description("テキストボックスの配置を取得または設定します。")]
        [DefaultValue(typeof(HorizontalAlignment), "Left")]
        public HorizontalAlignment TextAlign
        {
            get { return TextBoxFrom.TextAlign; }
            set
            {
                TextBoxFrom.TextAlign = value;
                TextBoxTo.TextAlign = value;
            }
        }
        /// <summary>
        /// テキストボックスの背景色を取得・設定する
        /// </summary>
        [Category("PCA表示")]
        [Description("テキストボックスのテキストを表示するのに使用される背景色です。")]
        [DefaultValue(typeof(Color), "Window")]
        public Color TextBackColor
        {
            get { return this.TextBoxFrom.BackColor; }
            set
            {
                this.TextBoxFrom.BackColor = value;
                this.TextBoxTo.BackColor = value;
            }
        }
        /// <summary>
        /// From側の文字列を取得または設定します
        /// </summary>
        [Category("PCA表示")]
        [Description("From側の文字列を取得または設定します。")]
        [DefaultValue(typeof(string), "")]
        public string TextFrom
        {
            get
            {
                // Assigning TextFrom goes through TextBoxFrom's own Text handling. When that
                // raises TextChanged, TextBoxFrom_TextChanged applies the empty/zero rules and may
                // tick the check box.
                return TextBoxFrom.Text;
            }
            set
            {
                TextBoxFrom.Text = value;
            }
        }
        /// <summary>
        /// To側の文字列を取得または設定します
        /// </summary>
        [Category("PCA表示")]
        [Description("To側の文字列を取得または設定します。")]
        [DefaultValue(typeof(string), "")]
        public string TextTo
        {
            get
            {
                return TextBoxTo.Text;
            }
            set
            {
                TextBoxTo.Text = value;
            }
        }

        /// <summary>
        /// ラベルボックスを描画するかどうかを示す値を取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("テキストボックス範囲をグループボックスで囲むかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool RangeGroupBoxVisible
        {
            get { return m_RangeGroupBoxVisible; }
            set
            {
                // When the group box is switched on, the other modes are switched off through
                // their setters. Each of those setters calls UpdateLayout, but
                // m_RangeGroupBoxVisible is already true, so every one of those passes lays out
                // group mode. Switching it off only hides the group box; the final UpdateLayout
                // then picks the flat or labeled-line layout.
                if (m_RangeGroupBoxVisible != value)
                {
                    m_RangeGroupBoxVisible = value;
                    SetGroupVisible(value);
                    if (m_RangeGroupBoxVisible)
                    {
                        LabeledLineVisible = false;
                        CheckVisible = false;
                        HelpEnabled = false;
                    }
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// TormetoLabeledLineに合わせたデザインで描画するかどうかを取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("TormetoLabeledLine風に描画するかどうかを取得および設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool LabeledLineVisible
        {
            get { return m_LabeledLineVisible; }
            set
            {
                // Labeled-line mode shows GroupRange but clears m_RangeGroupBoxVisible directly,
                // bypassing its setter. That makes UpdateLayout take the labeled-line branch, not
                // the group-box branch. When this mode is turned off, the group box stays visible
                // until UpdateGroupBoxInvisibleLayout, or OnHandleCreated, calls
                // SetGroupVisible(false).
                if (m_LabeledLineVisible == value) return;

                m_LabeledLineVisible = value;
                if (m_LabeledLineVisible)
                {
                    if (RangeGroupBoxVisible == false)
                    {
                        //問答無用で強制的にグループボックスは表示
                        SetGroupVisible(true);
                    }
                    m_RangeGroupBoxVisible = false;
                    CheckVisible = false;
                    HelpEnabled = false;
                }
                // GroupRange receives the mode so that it draws itself in the labeled-line style.
                // This control only arranges the children inside it.
                GroupRange.LabeledLineVisible = value;

                // The margin is recomputed because the AutoTopMargin getter depends on
                // LabeledLineVisible. Before the handle exists there is no m_SizeUnit, and the
                // margin stays as it is.
                if (m_SizeUnit is object)
                {
                    SetTopMargin(this, m_SizeUnit.BaseHeight);
                }

                UpdateLayout();
            }
        }

        /// <summary>
        /// 自動でTopマージン値を設定するかどうかを取得または設定します。
        /// </summary>
        [Category("PCA配置")]
        [Description("自動でTopマージン値を設定するかどうかを取得または設定します。")]
        [DefaultValue(typeof(bool), "true")]
        public bool AutoTopMargin
        {
            get
            {
                // Outside labeled-line mode this reports false whatever was stored. SetTopMargin
                // then gives the control a zero margin in the group and flat layouts.
                if (LabeledLineVisible == false) return false;

                return m_AutoTopMargin;
            }
            set
            {
                if (m_AutoTopMargin == value) return;
                m_AutoTopMargin = value;

                // Only the stored flag changes before the handle exists. The margin is applied
                // later, whenever LabeledLineVisible or AutoTopMargin is set again after
                // m_SizeUnit has been built.
                if (this.m_SizeUnit is object)
                {
                    SetTopMargin(this, this.m_SizeUnit.BaseHeight);
                }
            }
        }

        /// <summary>
        /// The control is given a top margin of three quarters of a base row, rounded up, or no
        /// margin at all. For example, baseHeight 12 gives 9, and 15 gives ceil(11.25) = 12, which
        /// becomes Padding(0, 12, 0, 0).
        /// </summary>
        private static void SetTopMargin<TControl>(TControl control, int baseHeight)
            where TControl : Control, IAutoTopMargin
        {
            if (control.AutoTopMargin)
            {
                var TopMargin = (int)(Math.Ceiling(baseHeight * 0.75));
                control.Margin = new Padding(0, TopMargin, 0, 0);
            }
            else
            {
                control.Margin = new Padding();
            }
        }


        /// <summary>
        /// チェックボックスを描画するかどうかを示す値を取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("チェックボックスを表示するかどうか")]
        [DefaultValue(typeof(bool), "false")]
        public bool CheckVisible
        {
            get { return m_CheckVisible; }
            set
            {
                if (m_CheckVisible != value)
                {
                    m_CheckVisible = value;
                    // Both group modes are cleared first, through their setters, and each of them
                    // lays out again. CheckInput is still null at that point, and
                    // UpdateInnerControlLayout skips the check box when it is null. A new check
                    // box is created every time the flag goes from false to true, because turning
                    // it off disposes the old one.
                    if (m_CheckVisible)
                    {
                        RangeGroupBoxVisible = false;
                        LabeledLineVisible = false;
                        this.SuspendLayout();
                        this.CheckInput = new TORMETO.Controls.TormetoCheckBox();
                        this.CheckInput.Location = new System.Drawing.Point(0, 0);
                        this.CheckInput.MaxTextLength = 3;
                        this.CheckInput.Name = "m_CheckBox";
                        this.CheckInput.Size = new System.Drawing.Size(21, 20);
                        this.CheckInput.TabIndex = 0;
                        this.CheckInput.TabStop = false;
                        this.CheckInput.Text = "";
                        this.CheckInput.UseVisualStyleBackColor = true;
                        this.CheckInput.CheckedChanged += new System.EventHandler(CheckInput_CheckedChanged);
                        // m_Checked is copied into the new check box only before the handle
                        // exists. After that, the new box is not given the stored state; the
                        // Checked setter writes straight into an existing box instead.
                        if (IsHandleCreated == false)
                        {
                            this.CheckInput.Checked = m_Checked;
                        }
                        // The check box is added directly to this control, not to GroupRange,
                        // because it is used only in the flat layout. UpdateInnerControlLayout
                        // puts it first in the row.
                        this.Controls.Add(this.CheckInput);
                        this.ResumeLayout(false);
                    }
                    else if (this.CheckInput is object)
                    {
                        this.SuspendLayout();
                        // After removal and disposal CheckInput is null, so Checked reads false,
                        // and the text handlers skip their auto-tick.
                        this.Controls.Remove(this.CheckInput);
                        this.CheckInput.Dispose();
                        this.CheckInput = null;
                        this.ResumeLayout(false);
                    }
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// チェックボックスが選択された状態であるかどうかを示す値を取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("コンポーネントがチェックされた状態かどうかを示します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool Checked
        {
            get
            {
                // With no check box shown this is false even if true was assigned earlier.
                // m_Checked is read only when a check box is created.
                if (this.CheckInput == null) return false;
                else return this.CheckInput.Checked;
            }
            set
            {
                m_Checked = value;
                if (this.CheckInput != null) this.CheckInput.Checked = value;
            }
        }

        /// <summary>
        /// RangeBorderの値を取得、設定する
        /// </summary>
        [Category("PCA表示")]
        [Description("範囲ラベルに境界線を描画するかどうかを示します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool RangeBorder
        {
            get { return m_RangeBorder; }
            set
            {
                if (m_RangeBorder != value)
                {
                    m_RangeBorder = value;
                    // Only a repaint is requested. The border itself is drawn in OnPaint, and only
                    // when RangeGroupBoxVisible is false.
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 同レイアウト内での余白設定を行いたかったのでoverrideします
        /// </summary>
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public new Padding Margin
        {
            // Hiding Margin only adds a zero DefaultValue. Reads and writes go straight to the
            // base property.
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
        /// このコントロールのサイズです。
        /// </summary>
        [Category("PCA配置")]
        [Description("コントロールのサイズです。" +
        "\nAutoTextSizeをtrueに設定しているシングルラインの場合は、SizeのHeight変更が無視されます。")]
        [DefaultValue(typeof(Size), "294, 50")]
        [Browsable(true)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // With AutoTextSize on, only the width is applied. The width change raises
                // OnSizeChanged, and once m_SizeUnit exists the layout replaces the width with
                // TextBoxTo.Right plus the layout's right padding. In that state the requested
                // width does not last either.
                if (this.AutoTextSize)
                {
                    this.Width = value.Width;
                }
                else
                {
                    base.Size = value;
                }
            }
        }

        /// <summary>
        /// 自動でサイズ調整しているとき用のデザイナー保存回避用Height
        /// </summary>
        [DefaultValue(typeof(int), "50")]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // With AutoTextSize on, the height is fixed by the layout, so a height assigned
                // from outside is dropped without error.
                if (this.AutoTextSize) return;
                base.Height = value;
            }
        }

        [Browsable(false)]
        public bool IsTextFromModified
        {
            get
            {
                return TextBoxFrom.IsTextModified;
            }
        }
        [Browsable(false)]
        public bool IsTextToModified
        {
            get
            {
                return TextBoxTo.IsTextModified;
            }
        }
        /// <summary>
        /// ヘルプボタンを表示するかどうかを示す値を取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("ヘルプボタンを表示するかどうか設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool HelpEnabled
        {
            get { return m_HelpEnabled; }
            set
            {
                // The value is stored first and then forced back to false while a group mode is
                // on. As a result, asking for true in those modes leaves it false, and a later
                // switch to the flat layout does not bring the button back by itself.
                if (m_HelpEnabled != value)
                {
                    m_HelpEnabled = value;
                    if (RangeGroupBoxVisible || LabeledLineVisible)
                    {
                        m_HelpEnabled = false;
                    }
                    if (m_HelpEnabled)
                    {
                        if (m_HelpButton == null)
                        {
                            m_HelpButton = new TORMETO.Controls.TormetoHelpButton();
                        }
                        m_HelpButton.ContentsId = this.HelpContentsId;
                        m_HelpButton.ClientProcess = this.ClientProcess;
                        // The button is a child of LabelTitle, so it is seen only in the flat
                        // layout, where LabelTitle is visible. It is created lazily and receives
                        // the current HelpContentsId and ClientProcess at that moment.
                        this.LabelTitle.Controls.Add(m_HelpButton);
                        UpdateHelpButtonLayout();
                    }
                    else
                    {
                        if (m_HelpButton != null)
                        {
                            // Turning help off disposes the button. Turning it on again creates a
                            // new button, which takes the current ContentsId and ClientProcess
                            // from the fields.
                            this.LabelTitle.Controls.Remove(m_HelpButton);
                            m_HelpButton.Dispose();
                            m_HelpButton = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ヘルプで表示されるコンテンツのキーを取得または設定します。
        /// </summary>
        [Category("PCA表示")]
        [Description("ヘルプコンテンツのIdを設定します。")]
        [DefaultValue(typeof(string), "")]
        public string HelpContentsId
        {
            get { return m_HelpContentsId; }
            set
            {
                // The value is kept even with no button, so a button created later by HelpEnabled
                // picks it up.
                m_HelpContentsId = value;
                if (m_HelpButton != null)
                {
                    m_HelpButton.ContentsId = m_HelpContentsId;
                }
            }
        }
        /// <summary>
        /// IClientProcessを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess
        {
            get { return this.m_ClientProcess; }
            set
            {
                // As with HelpContentsId, the field is the source for any button created later,
                // and an existing button is updated right away.
                this.m_ClientProcess = value;
                if (m_HelpButton != null)
                {
                    m_HelpButton.ClientProcess = m_ClientProcess;
                }
            }
        }
        /// <summary>
        /// テキストボックスのFromにフォーカスを移動させます。
        /// </summary>
        public void FocusFrom()
        {
            this.TextBoxFrom.Focus();
        }

        /// <summary>
        /// テキストボックスのToにフォーカスを移動させます。
        /// </summary>
        public void FocusTo()
        {
            this.TextBoxTo.Focus();
        }

        /// <summary>
        /// テキストの状態をバックアップしておくEvent
        /// </summary>
        public void BackupTextFrom()
        {
            // The backup and restore methods only delegate to the matching box. A restore undoes
            // nothing that was not backed up through the same side.
            this.TextBoxFrom.BackupText();
        }

        /// <summary>
        /// テキストの状態をバックアップしておくEvent
        /// </summary>
        public void BackupTextTo()
        {
            this.TextBoxTo.BackupText();
        }

        /// <summary>
        /// テキストの状態を戻すEvent
        /// </summary>
        public void RestoreTextFrom()
        {
            this.TextBoxFrom.RestoreText();
        }

        /// <summary>
        /// テキストの状態を戻すEvent
        /// </summary>
        public void RestoreTextTo()
        {
            this.TextBoxTo.RestoreText();
        }

        /// <summary>
        /// This is the first point where m_SizeUnit exists, so every layout call before it has
        /// returned without effect. The grouping is applied again because LabeledLineVisible or
        /// RangeGroupBoxVisible may have changed while there was no handle. base.OnHandleCreated
        /// runs first so that the handle is available to ControlSizeUnit.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_SizeUnit = new TORMETO.BaseFramework.ControlSizeUnit(this);
            SetGroupVisible(m_RangeGroupBoxVisible);
            UpdateLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout runs again on load so that positions reflect every property set between
            // handle creation and display.
            UpdateLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // A font change re-runs layout so that the sizes computed from m_SizeUnit are applied
            // again to the children and to the bounds.
            UpdateLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // UpdateLayout assigns Bounds, which raises SizeChanged again only when the size
            // really changes. The repeated pass then computes the same bounds, and the chain
            // stops.
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Both the flat and the labeled-line layouts can draw the border. It is skipped when
            // the group box frames the range.
            if (RangeGroupBoxVisible) return;
            if (!RangeBorder) return;

            // The themed text-box frame is used when visual styles are available; otherwise a
            // solid ControlDark line is drawn around the client area.
            if (TextBoxRenderer.IsSupported)
            {
                TextBoxRenderer.DrawTextBox(e.Graphics, this.ClientRectangle, TextBoxState.Normal);
            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // PreEnter is raised before base.OnEnter, so its subscribers run before any Enter
            // handlers attached to this control.
            if (PreEnter != null)
            {
                PreEnter(this, EventArgs.Empty);
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only components is released explicitly here. Child controls, including a help button
            // inside LabelTitle, are disposed with the Controls collection by base.Dispose.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// GroupRange and LabelTitle always get opposite visibility. The From box, the range label
        /// and the To box are moved between GroupRange and this control so that they sit in
        /// whichever container is shown. Each move first checks Contains, so repeated calls with
        /// the same argument change nothing. The check box and the help button are not moved.
        /// </summary>
        private void SetGroupVisible(bool groupboxVisible)
        {
            GroupRange.Enabled = groupboxVisible;
            GroupRange.Visible = groupboxVisible;
            LabelTitle.Enabled = (groupboxVisible == false);
            LabelTitle.Visible = (groupboxVisible == false);
            if (groupboxVisible == false)
            {
                if (GroupRange.Controls.Contains(this.TextBoxFrom))
                    GroupRange.Controls.Remove(this.TextBoxFrom);
                if (GroupRange.Controls.Contains(LabelRange))
                    GroupRange.Controls.Remove(LabelRange);
                if (GroupRange.Controls.Contains(this.TextBoxTo))
                    GroupRange.Controls.Remove(this.TextBoxTo);

                if (this.Controls.Contains(this.TextBoxFrom) == false)
                    this.Controls.Add(this.TextBoxFrom);
                if (this.Controls.Contains(LabelRange) == false)
                    this.Controls.Add(LabelRange);
                if (this.Controls.Contains(this.TextBoxTo) == false)
                    this.Controls.Add(this.TextBoxTo);


            }
            else
            {
                if (this.Controls.Contains(TextBoxFrom))
                    this.Controls.Remove(TextBoxFrom);
                if (this.Controls.Contains(LabelRange))
                    this.Controls.Remove(LabelRange);
                if (this.Controls.Contains(TextBoxTo))
                    this.Controls.Remove(TextBoxTo);

                if (GroupRange.Controls.Contains(this.TextBoxFrom) == false)
                    GroupRange.Controls.Add(this.TextBoxFrom);
                if (GroupRange.Controls.Contains(LabelRange) == false)
                    GroupRange.Controls.Add(LabelRange);
                if (GroupRange.Controls.Contains(this.TextBoxTo) == false)
                    GroupRange.Controls.Add(this.TextBoxTo);
            }
        }

        /// <summary>
        /// Outside design mode the requested length is stored unchanged. In design mode a minimum
        /// of two text lengths, each plus one, plus 5 is enforced. For example, textLength 20 gives
        /// 21*2+5 = 47, so a design value of 30 becomes 47 and 60 stays 60.
        /// </summary>
        private void SetOptimumRangeLength(int textLength, int rangeLength)
        {
            if (this.DesignMode == false)
            {
                this.m_MaxRangeLength = rangeLength;
                return;
            }


            // Zero is kept as it is, because UpdateInnerControlLayout treats a MaxRangeLength of 0
            // as a fixed five-unit range label rather than a total width.
            if (rangeLength == 0 || textLength == 0)
            {
                this.m_MaxRangeLength = rangeLength;
                return;
            }

            var minLength = (textLength + 1) * 2 + 5;
            if (this.m_DesignLength >= minLength)
            {
                this.m_MaxRangeLength = this.m_DesignLength;
            }
            else
            {
                this.m_MaxRangeLength = minLength;
            }
        }

        /// <summary>
        /// Both guards allow the helpers below to use m_SizeUnit without checks. Layout is skipped
        /// until the handle exists, or while both base sizes are zero. The mode is chosen in a
        /// fixed order: group box, then labeled line, then flat row. The help button is placed last
        /// because it depends on LabelTitle's final size.
        /// </summary>
        private void UpdateLayout()
        {
            if (m_SizeUnit == null)
            {
                return;
            }

            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
            {
                return;
            }

            if (RangeGroupBoxVisible)
            {
                UpdateRangeGroupBoxVisibleLayout();
            }
            else
            {
                if (LabeledLineVisible)
                {
                    UpdateLabeledLineVisibleLayout();
                }
                else
                {
                    UpdateGroupBoxInvisibleLayout();

                }
            }
            UpdateHelpButtonLayout();
        }

        private void UpdateGroupBoxInvisibleLayout()
        {
            // The flat layout is also reached after labeled-line mode is switched off while the
            // group box is still showing, so the inner controls are moved back out of it here.
            if (GroupRange.Enabled || GroupRange.Visible)
            {
                SetGroupVisible(false);
            }

            var bounds = this.Bounds;
            if (this.AutoTextSize)
            {
                bounds.Height = m_SizeUnit.ControlHeight;
            }
            // The inner controls are placed nine fifteenths of the way down the free height, using
            // integer division. For example, with a 20-pixel row and an 18-pixel box, (20-18)*9/15
            // = 18/15 = 1.
            var top = (bounds.Height - TextBoxFrom.Height) * 9 / (16 - 1);
            var left = 0;

            var calcLeft = left;

            UpdateInnerControlLayout(top, left);
            if (this.AutoTextSize)
            {
                // The row starts at x = 0 and has no right padding, so the control ends exactly at
                // TextBoxTo's right edge.
                bounds.Width = TextBoxTo.Right + calcLeft;
            }
            // Assigning Bounds may raise SizeChanged and run this layout once more. The second
            // pass yields the same bounds.
            this.Bounds = bounds;
        }


        /// <summary>
        /// The labeled-line layout uses two rows. The range sits on the second row, leaving the
        /// first for the group box's title, and it is indented by one BaseWidth. For example, with
        /// ControlHeight 20 the control is 40 high, the boxes start at y = 20, and there is a
        /// 20*3/5 = 12 pixel gap after TextBoxTo.
        /// </summary>
        private void UpdateLabeledLineVisibleLayout()
        {
            if (GroupRange.Enabled == false || GroupRange.Visible == false)
            {
                SetGroupVisible(true);
            }

            // The coordinates given to UpdateInnerControlLayout are relative to GroupRange, which
            // holds the inner controls in this mode and is docked to fill the control.
            var bounds = Bounds;
            if (AutoTextSize)
            {
                bounds.Height = m_SizeUnit.ControlHeight * 2;
            }

            var top = m_SizeUnit.ControlHeight;
            var left = m_SizeUnit.BaseWidth;

            UpdateInnerControlLayout(top, left);
            if (AutoTextSize)
            {
                bounds.Width = TextBoxTo.Right + m_SizeUnit.ControlHeight * 3 / 5;
            }
            this.Bounds = bounds;
        }

        /// <summary>
        /// The group-box layout is two and a half rows high, centred a little below the middle to
        /// clear the caption, with equal side gaps. For example, with ControlHeight 20 the height
        /// is 50, which matches the declared default Size. With a 20-pixel box, top = (50-20)*9/15
        /// = 18, and left and right gaps are 12.
        /// </summary>
        private void UpdateRangeGroupBoxVisibleLayout()
        {
            if (GroupRange.Enabled == false || GroupRange.Visible == false)
            {
                SetGroupVisible(true);
            }

            var bounds = Bounds;
            if (AutoTextSize)
            {
                bounds.Height = m_SizeUnit.ControlHeight * 5 / 2;
            }

            var top = (bounds.Height - TextBoxFrom.Height) * 9 / (16 - 1);
            var left = m_SizeUnit.ControlHeight * 3 / 5;

            var calcLeft = left;

            UpdateInnerControlLayout(top, left);
            if (AutoTextSize)
            {
                bounds.Width = TextBoxTo.Right + calcLeft;
            }
            this.Bounds = bounds;
        }

        /// <summary>
        /// Controls are placed left to right, and each one starts at the previous control's Right.
        /// The order is check box, title, From box, range label, To box. The check box and the
        /// title are placed only when GroupRange is hidden, which is the flat layout. The box
        /// widths are not changed here, so TextBoxTo.Right depends on the widths the boxes already
        /// have.
        /// </summary>
        private void UpdateInnerControlLayout(int top, int left)
        {
            if (GroupRange.Visible == false)
            {
                if (m_CheckVisible)
                {
                    if (CheckInput != null)
                    {
                        this.CheckInput.Top = top;
                        this.CheckInput.Left = left;
                        left = this.CheckInput.Right;
                    }
                }
                this.LabelTitle.Top = top;
                this.LabelTitle.Height = TextBoxFrom.Height;
                this.LabelTitle.Left = left;
                this.LabelTitle.Width = m_SizeUnit.GetControlWidth(MaxLabelLength);
                left = LabelTitle.Right;
            }

            this.TextBoxFrom.Top = top;
            this.TextBoxFrom.Left = left;

            // The range label is inset by this margin at the top and the bottom. With a 20-pixel
            // box it is 18 high, starting one pixel lower.
            var margin = 1; // ぬるぬるスクロールの表示エラー回避

            // Zero means there is no fixed total width. The range label is then five base units
            // wide, and the control's width grows from the box widths.
            if (MaxRangeLength == 0)
            {

                this.LabelRange.Top = TextBoxFrom.Top + margin;
                this.LabelRange.Height = TextBoxFrom.Height - (margin * 2);
                this.LabelRange.Left = TextBoxFrom.Right;
                this.LabelRange.Width = m_SizeUnit.BaseWidth * 5;

                this.TextBoxTo.Top = TextBoxFrom.Top;
                this.TextBoxTo.Left = LabelRange.Right;
                return;
            }

            // The range label takes whatever width is left of the requested total after both
            // boxes. For example, if the total is 300 pixels and each box is 120, the label is 60.
            // If each box were 160, the result would be negative, so it is clamped to 0 and To
            // touches From.
            var middleWidth = (m_SizeUnit.GetControlWidth(MaxRangeLength) - (TextBoxFrom.Width + TextBoxTo.Width));
            middleWidth = Math.Max(middleWidth, 0);

            this.LabelRange.Top = TextBoxFrom.Top + margin;
            this.LabelRange.Height = TextBoxFrom.Height - (margin * 2);
            this.LabelRange.Left = TextBoxFrom.Right;
            this.LabelRange.Width = middleWidth;

            this.TextBoxTo.Top = TextBoxFrom.Top;
            this.TextBoxTo.Left = LabelRange.Right;
        }

        private void UpdateHelpButtonLayout()
        {
            // The same guards as UpdateLayout are needed because HelpEnabled calls this directly,
            // possibly before the handle exists.
            if (m_SizeUnit == null)
            {
                return;
            }

            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
            {
                return;
            }

            if ((m_HelpButton is object) && HelpEnabled)
            {
                // The button is a square two pixels smaller than a row, centred vertically in the
                // title label and right-aligned with a one-pixel gap. With ControlHeight 20 and a
                // 20-pixel label it is 18 by 18, with top 1 and left at label.Width - 19.
                m_HelpButton.Width = m_HelpButton.Height = m_SizeUnit.ControlHeight - 2;
                m_HelpButton.Top = ((this.LabelTitle).Height - m_HelpButton.Height) / 2;
                m_HelpButton.Left = (this.LabelTitle).Width - m_HelpButton.Width - 1;
            }
        }


        /// <summary>
        /// On leaving, a disabled box is emptied. Otherwise, with m_DisplaysZero false (its initial
        /// value), a zero value is blanked, and with it true, an empty box is set to "0" when
        /// m_DefaultZero is on. So a From box left holding "0" or "0.00" ends up empty.
        /// </summary>
        private void TextBoxFrom_Leave(object sender, EventArgs e)
        {
            TormetoMoneyBox senderControl = sender as TormetoMoneyBox;
            if (!senderControl.Enabled)
            {
                SetEmpty(senderControl);

            }
            else if (!m_DisplaysZero)
            {
                ChangeZeroEmpty(senderControl);
            }
            else if (m_DefaultZero && senderControl.Text == string.Empty)
            {
                SetZero(senderControl);
            }
            // An empty To side is filled from From, and this goes through the TextTo setter, so
            // TextBoxTo_TextChanged runs for it. For example, From "1,000" with To empty gives To
            // "1,000". A From value blanked just above is not copied, and a To of "0" is not
            // empty, so it is not overwritten.
            if (TextFrom != string.Empty && TextTo == string.Empty)
            {
                TextTo = TextFrom;
            }
            // LeaveFrom is raised last, so handlers see the normalised From text and any copy made
            // into To.
            if (LeaveFrom != null)
            {
                LeaveFrom(this, e);
            }

        }
        /// <summary>
        /// The same normalisation as TextBoxFrom_Leave is applied, but nothing is copied back into
        /// From.
        /// </summary>
        private void TextBoxTo_Leave(object sender, EventArgs e)
        {
            TormetoMoneyBox senderControl = sender as TormetoMoneyBox;
            if (!senderControl.Enabled)
            {
                SetEmpty(senderControl);
            }
            else if (!m_DisplaysZero)
            {
                ChangeZeroEmpty(senderControl);
            }
            else if (m_DefaultZero && senderControl.Text == string.Empty)
            {
                SetZero(senderControl);
            }

            if (LeaveTo != null)
            {
                LeaveTo(this, e);
            }
        }

        private void LabelTitle_Click(object sender, EventArgs e)
        {
            // The label is focused first, and ContainsFocus is tested afterwards. The click is
            // passed on only if focus is now inside this control.
            if (this.Enabled)
            {
                this.LabelTitle.Focus();
            }
            if (this.ContainsFocus)
            {
                // The click moves focus to From, or to To when From is disabled. When the check
                // box is shown, the click also toggles it, so the title acts like the check box's
                // caption.
                if (this.TextBoxFrom.Enabled)
                {
                    this.TextBoxFrom.Focus();
                }
                else if (this.TextBoxTo.Enabled)
                {
                    this.TextBoxTo.Focus();
                }
                if (this.m_CheckVisible)
                {
                    this.CheckInput.Checked = !this.CheckInput.Checked;
                }
            }
        }

        private void TextBoxFrom_TextChanged(object sender, EventArgs e)
        {
            // Writes made by SetEmpty, ChangeZeroEmpty and SetZero happen with m_ChangesText
            // false. They return here at once and raise no TextChangedFrom.
            if (!m_ChangesText)
            {
                return;
            }
            var textBox = sender as TormetoMoneyBox;

            // While the box has focus and m_DisplaysZero is false, the second test fails. Clearing
            // the box then reaches the third branch, which puts back a selected "0" when
            // m_DefaultZero is on. That "0" is blanked again in TextBoxFrom_Leave. A zero is
            // blanked here only on unfocused changes.
            if (!textBox.Enabled)
            {
                SetEmpty(textBox);
            }
            else if (!m_DisplaysZero && !textBox.Focused)
            {
                //Enabledの書き込みで既存値が上書きされるバグ対応
                ChangeZeroEmpty(textBox);
            }
            else if (m_DefaultZero && textBox.Text == string.Empty)
            {
                //テキストが空である時に0を設定する
                SetZero(textBox);
            }

            // チェック状態を変更する
            if (m_CheckVisible && CheckInput != null &&
                CheckInput.Checked == false)
            {
                // The check box is ticked as soon as either side has any text, and it is never
                // unticked here. For example, typing "500" into From while the box is unchecked
                // sets Checked, which raises CheckedChanged before TextChangedFrom.
                if (!string.IsNullOrEmpty(TextBoxFrom.Text)
                    || !string.IsNullOrEmpty(TextBoxTo.Text))
                {
                    this.CheckInput.Checked = true;
                }
            }
            // The outer event follows the normalisation and the auto-tick, so subscribers see the
            // final text and check state.
            if (this.TextChangedFrom != null) this.TextChangedFrom(this, e);
        }
        /// <summary>
        /// This mirrors TextBoxFrom_TextChanged for the To side. It also runs when
        /// TextBoxFrom_Leave copies From into TextTo, so that copy can tick the check box and raise
        /// TextChangedTo.
        /// </summary>
        private void TextBoxTo_TextChanged(object sender, EventArgs e)
        {
            if (!m_ChangesText)
            {
                return;
            }
            var textBox = sender as TormetoMoneyBox;

            if (!(sender as TormetoMoneyBox).Enabled)
            {
                SetEmpty(textBox);
            }
            else if (!m_DisplaysZero && !textBox.Focused)
            {
                //Enabledの書き込みで既存値が上書きされるバグ対応
                ChangeZeroEmpty(textBox);
            }
            else if (m_DefaultZero && textBox.Text == string.Empty)
            {
                //テキストが空である時に0を設定する
                SetZero(textBox);
            }
            // チェック状態を変更する
            if (m_CheckVisible && CheckInput != null &&
                CheckInput.Checked == false)
            {
                if (!string.IsNullOrEmpty(TextBoxFrom.Text)
                    || !string.IsNullOrEmpty(TextBoxTo.Text))
                {
                    this.CheckInput.Checked = true;
                }
            }
            if (this.TextChangedTo != null) this.TextChangedTo(this, e);
        }

        private void CheckInput_CheckedChanged(object sender, System.EventArgs e)
        {
            // The check box's event is raised again with this control as the sender. The null test
            // covers the moment the check box is being removed.
            if (this.CheckInput != null)
            {
                if (this.CheckedChanged != null) this.CheckedChanged(this, e);
            }
        }

        /// <summary>
        /// ユーザーが0入力を許可していない状態&テキストが空であるときにEnterイベントが発行されたら0を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            // With m_DisplaysZero false, entering an empty enabled box shows a selected "0", so
            // the first keystroke replaces it. Leave turns a remaining zero back into empty text.
            TormetoMoneyBox senderControl = sender as TormetoMoneyBox;
            if (senderControl.Enabled && !m_DisplaysZero &&
                senderControl.Text == string.Empty && m_DefaultZero)
            {
                SetZero(senderControl);
            }
        }
        private void TextBox_EnabledChanged(object sender, EventArgs e)
        {
            // Disabling a box always empties it. Enabling it blanks a zero when m_DisplaysZero is
            // false and returns early; otherwise an empty box is set to "0" if m_DefaultZero is
            // on. These writes go through the helpers, so the TextChanged handlers ignore them.
            TormetoMoneyBox senderControl = (sender as TormetoMoneyBox);

            if ((sender as TormetoMoneyBox).Enabled)
            {
                if (!m_DisplaysZero)
                {
                    ChangeZeroEmpty(senderControl);
                    return;
                }
                if (m_DefaultZero && senderControl.Text == string.Empty)
                {
                    SetZero(senderControl);
                }
            }
            else
            {
                SetEmpty(senderControl);
            }
        }

        /// <summary>
        /// 0文字をセットする
        /// </summary>
        /// <param name="target"></param>
        private void SetEmpty(TormetoMoneyBox target)
        {
            // m_ChangesText is cleared around the write, so the TextChanged handlers skip this
            // change and raise no outer TextChanged event. It is set back to true right after.
            this.m_ChangesText = false;
            target.Text = string.Empty;
            this.m_ChangesText = true;
        }

        /// <summary>
        /// 0を空文字に変更する
        /// </summary>
        /// <param name="target"></param>
        private void ChangeZeroEmpty(TormetoMoneyBox target)
        {
            double number;
            // Any text that parses as zero under invariant rules with NumberStyles.Any is blanked,
            // such as "0", "0.00", "-0" or "0,000". Text that does not parse, including an empty
            // box, is left unchanged, and so is any non-zero value such as "1,000".
            if (double.TryParse(target.Text, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out number)
                    && (number == 0))
            {
                this.m_ChangesText = false;
                target.Text = string.Empty;
                this.m_ChangesText = true;
            }
        }

        /// <summary>
        /// コントロールの値を0にする
        /// </summary>
        /// <param name="target"></param>
        private void SetZero(TormetoMoneyBox target)
        {
            // The text is selected after writing "0", so typing overwrites the zero rather than
            // appending to it.
            this.m_ChangesText = false;
            target.Text = "0";
            target.SelectAll();
            this.m_ChangesText = true;
        }


        /// <summary>
        /// スタンダードメッセージを返却します。
        /// </summary>
        /// <returns></returns>
        public string GetStandardMessage()
        {
            return "";
        }

        /// <summary>
        /// LabelTitle also hosts the help button. TextBoxFrom, LabelRange and TextBoxTo change
        /// parent between this control and GroupRange through SetGroupVisible.
        /// </summary>
        private TORMETO.Controls.TormetoLabel LabelTitle;
        private TORMETO.Controls.TormetoMoneyBox TextBoxFrom;
        private TORMETO.Controls.TormetoMoneyBox TextBoxTo;
        private TORMETO.Controls.TormetoGroupBox GroupRange;
        private System.Windows.Forms.Label LabelRange;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The locations, sizes and control margin set here are starting values. The constructor
        /// resets the margin, SetGroupVisible re-parents the range controls, and UpdateLayout later
        /// overwrites their positions along with the widths of the two labels. Both boxes share the
        /// Enter and EnabledChanged handlers but have their own TextChanged and Leave handlers.
        /// GroupRange is docked to fill the whole control.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelTitle = new TORMETO.Controls.TormetoLabel();
            this.TextBoxFrom = new TORMETO.Controls.TormetoMoneyBox();
            this.TextBoxTo = new TORMETO.Controls.TormetoMoneyBox();
            this.GroupRange = new TORMETO.Controls.TormetoGroupBox();
            this.LabelRange = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelTitle
            // 
            this.LabelTitle.Location = new System.Drawing.Point(4, 10);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(120, 20);
            this.LabelTitle.TabIndex = 1;
            this.LabelTitle.Text = "tormetoLabel2";
            this.LabelTitle.Click += new System.EventHandler(this.LabelTitle_Click);
            // 
            // TextBoxFrom
            // 
            this.TextBoxFrom.CellValue = null;
            this.TextBoxFrom.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxFrom.Location = new System.Drawing.Point(43, 10);
            this.TextBoxFrom.Name = "TextBoxFrom";
            this.TextBoxFrom.Size = new System.Drawing.Size(120, 20);
            this.TextBoxFrom.TabIndex = 2;
            this.TextBoxFrom.EnabledChanged += new System.EventHandler(this.TextBox_EnabledChanged);
            this.TextBoxFrom.TextChanged += new System.EventHandler(this.TextBoxFrom_TextChanged);
            this.TextBoxFrom.Enter += new System.EventHandler(this.TextBox_Enter);
            this.TextBoxFrom.Leave += new System.EventHandler(this.TextBoxFrom_Leave);
            // 
            // TextBoxTo
            // 
            this.TextBoxTo.CellValue = null;
            this.TextBoxTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxTo.Location = new System.Drawing.Point(115, 11);
            this.TextBoxTo.Name = "TextBoxTo";
            this.TextBoxTo.Size = new System.Drawing.Size(120, 20);
            this.TextBoxTo.TabIndex = 3;
            this.TextBoxTo.EnabledChanged += new System.EventHandler(this.TextBox_EnabledChanged);
            this.TextBoxTo.TextChanged += new System.EventHandler(this.TextBoxTo_TextChanged);
            this.TextBoxTo.Enter += new System.EventHandler(this.TextBox_Enter);
            this.TextBoxTo.Leave += new System.EventHandler(this.TextBoxTo_Leave);
            // 
            // GroupRange
            // 
            this.GroupRange.AutoTopMargin = false;
            this.GroupRange.BottomControl = null;
            this.GroupRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupRange.Location = new System.Drawing.Point(0, 0);
            this.GroupRange.Name = "GroupRange";
            this.GroupRange.Padding = new System.Windows.Forms.Padding(7, 4, 7, 8);
            this.GroupRange.Size = new System.Drawing.Size(181, 36);
            this.GroupRange.TabIndex = 4;
            this.GroupRange.TabStop = false;
            this.GroupRange.Text = "tormetoGroupBox1";
            // 
            // LabelRange
            // 
            this.LabelRange.Location = new System.Drawing.Point(93, 10);
            this.LabelRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelRange.Name = "LabelRange";
            this.LabelRange.Size = new System.Drawing.Size(23, 13);
            this.LabelRange.TabIndex = 5;
            this.LabelRange.Text = "～";
            this.LabelRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EInvoiceRangeMonyBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelRange);
            this.Controls.Add(this.TextBoxFrom);
            this.Controls.Add(this.TextBoxTo);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.GroupRange);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "EInvoiceRangeMonyBox";
            this.Size = new System.Drawing.Size(181, 36);
            this.ResumeLayout(false);
        }

    }
}
