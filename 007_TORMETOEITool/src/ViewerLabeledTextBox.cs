/*
 * Shows values read-only in the inner labeled text box and attaches a tooltip holding the full
 * text when that text exceeds the configured width or line count. The properties pass straight
 * through to MainLabeledTextBox, except that TitleText and MaxLabelLength check their input first.
 * SetDisplayValue sends numbers through the formatter and then into SetText. SetText and
 * SetMultiLineText both write the text and then set or clear the tooltip. The decision comes from
 * the NeedSettingToolTip overloads, which compare against MaxTextLength and MaxLine.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.EITool
{
	/// <summary>
	/// PCAが提供するLabaledTextBoxを表示専用で初期化したテキストボックスコンポーネント。
	/// </summary>
	public partial class ViewerLabeledTextBox : UserControl
    {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ViewerLabeledTextBox()
		{
            // This must run first, because it creates MainLabeledTextBox (already read-only) and
            // the ToolTip, and every property below reads or writes that inner control.
            InitializeComponent();

            // 詳細フィールドに表示専用のため、Tab遷移させる理由がない
            TabStop = false;

            // Designer上でサイズ変更を防止するため、適切にサイズが設定されるまで0,0で仮設定しておく
            Margin = new Padding();
        }

        #region プロパティ

        /// <summary>
        /// タイトル部に設定するテキストを取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("タイトル部に設定するテキストを取得または設定します。")]
        [DefaultValue(typeof(string), "")]
        public string TitleText
        {
            // Returns the inner control's LabelText, so the value set by the designer code comes
            // back here.
            get { return MainLabeledTextBox.LabelText; }
            set
            {
                // Only null is rejected; any other string, whatever its length, is passed to the
                // inner label unchanged.
                if (value == null)
                {
                    // タイトルはクエスト中に定義しておく必要があるので
                    // タイトルが空白はおかしい
                    throw new TormetoArgumentException("タイトルの設定は必須です。");
                }

                MainLabeledTextBox.LabelText = value;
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
            get { return MainLabeledTextBox.LabelTextAlign; }
            set { MainLabeledTextBox.LabelTextAlign = value; }
        }

        /// <summary>
        /// タイトル部の配置をテキスト部の上に表示するかしないか。
        /// </summary>
        [Category("EI")]
        [Description("タイトル部の配置をテキスト部の上に表示するかしないか。")]
        [DefaultValue(typeof(bool), "false")]
        public bool TitleTopAlign
        {
            get { return MainLabeledTextBox.LabelTopAlign; }
            set { MainLabeledTextBox.LabelTopAlign = value; }
        }

        /// <summary>
        /// ラベルに表示可能なテキスト文字数（半角ベース）
        /// ラベルの幅はこの文字数と現在のフォントから計算されます。
        /// タイトルを上揃えにしている場合、設定は一切反映されません。
        /// </summary>
        [Category("EI")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）\nラベルの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(int), "20")]
        public int MaxLabelLength
        {
            get
            {
                return MainLabeledTextBox.MaxLabelLength;
            }

            set
            {
                // When the title sits on top, the value is dropped without being checked, so the
                // order in which TitleTopAlign and MaxLabelLength are assigned decides whether
                // this setting takes effect.
                if (this.TitleTopAlign == false)
                {
                    // 規定値外はエラー、そうでなければ値を設定
                    if (value < 0 || value > 128)
                    {
                        // The range is inclusive: 0 and 128 are stored, while -1 or 129 throw
                        // before the inner control is touched.
                        throw new TormetoArgumentException("0以上128文字以下で設定してください。");
                    }

                    MainLabeledTextBox.MaxLabelLength = value;
                }
            }
        }

		/// <summary>
		/// テキストラベルに表示可能な文字数(半角ベース)
        /// テキストの幅はこの文字数と現在のフォントから計算されます。
		/// </summary>
        [Category("EI")]
		[Description("テキストラベルに表示可能な文字数(半角ベース)\nテキストの幅はこの文字数と現在のフォントから計算されます。")]
		[DefaultValue(typeof(int), "20")]
		public int MaxTextLength
        {
            // This value is also the tooltip threshold used by OverMaxTextLength, not only the
            // displayed width.
            get { return MainLabeledTextBox.MaxTextLength; }
            set { MainLabeledTextBox.MaxTextLength = value; }
        }

        /// <summary>
        /// テキストラベルの配置を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルの配置を取得または設定します。")]
        [DefaultValue(typeof(HorizontalAlignment), "Left")]
        public HorizontalAlignment TextAlign
        {
            get { return MainLabeledTextBox.TextAlign; }
            set { MainLabeledTextBox.TextAlign = value; }
        }

        /// <summary>
        /// テキストボックスに複数行表示を行うか
        /// </summary>
        [Category("EI")]
        [Description("複数行テキストボックスコントロールかどうか")]
        [DefaultValue(typeof(bool), "false")]
        public bool MultiLine
        {
            // SetMultiLineText does nothing while this is false.
            get { return MainLabeledTextBox.Multiline; }
            set { MainLabeledTextBox.Multiline = value; }
        }

        /// <summary>
        /// テキストラベルに表示可能な行数
        /// </summary>
        [Category("EI")]
        [Description("テキストラベルに表示可能な行数です。")]
        [DefaultValue(typeof(int), "1")]
        [Browsable(true)]
        public int MaxLine
        {
            // OverMaxLine compares the line count against this value; with MaxLine 1, a two-line
            // list already counts as over.
            get { return MainLabeledTextBox.MaxLine; }
            set { MainLabeledTextBox.MaxLine = value; }
        }

        /// <summary>
        /// アンパサンド文字 (&amp;) をアクセス キーの接頭文字として解釈するかどうかを示す値を取得または設定します。
        /// </summary>
        [Category("EI")]
        [Description("アンパサンド文字 (&) をアクセス キーの接頭文字として解釈するかどうかを示す値を取得または設定します。")]
        [DefaultValue(typeof(bool), "false")]
        public bool TitleUseMnemonic
        {
            get { return MainLabeledTextBox.UseMnemonic; }
            set { MainLabeledTextBox.UseMnemonic = value; }
        }

        /// <summary>
        /// ツールチップを表示するかどうか
        /// </summary>
        [Category("EI")]
        [Description("ツールチップを表示するかどうか")]
        [DefaultValue(typeof(bool), "true")]
        public bool ToolTipVisible { get; set; } = true;

        #endregion

        #region メソッド

        /// <summary>
        /// LabeledTextBoxに設定するデータがツールチップ表示を必要とするかを検証する
        /// </summary>
        /// <param name="target">ビューワー上で表示するデータ</param>
        /// <returns>
        /// true : 単一行テキストにする場合でデータが文字数オーバー時
        /// false : 単一行テキストの文字数オーバー以外
        /// </returns>
        private bool NeedSettingToolTip(string target)
        {
            // Both conditions must hold. For example, with MaxTextLength 20, a string measured at
            // 25 gets a tooltip unless ToolTipVisible is false.
            return ToolTipVisible && OverMaxTextLength(target);
        }

        /// <summary>
        /// LabeledTextBoxに設定するデータがツールチップ表示を必要とするかを検証する
        /// </summary>
        /// <param name="targets">ビューワー上で表示するデータ</param>
        /// <returns>
        /// true :
        /// (複数行を設定した時の行数オーバー、
        /// もしくは複数行にする場合で１行分のデータが文字数オーバー時)
        /// false : 上記以外
        /// </returns>
        private bool NeedSettingToolTip(List<string> targets)
        {
            // Either condition is enough: too many lines, or any single line longer than
            // MaxTextLength.
            return ToolTipVisible && (OverMaxLine(targets) || OverMaxTextLength(targets));
        }

        /// <summary>
        /// 行数が不足しているかを判定する。
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private bool OverMaxLine(List<string> lines)
        {
            // A null or empty list is never over, so for those inputs SetMultiLineText ends up
            // clearing the tooltip.
            return lines != null
                && lines.Count >= 1
                 && lines.Count > MaxLine;
        }

        /// <summary>
        /// リストに含まれる文字列の最大文字数を超えているか
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private bool OverMaxTextLength(List<string> lines)
        {
            // Any stops at the first line that is too long, and each line is measured separately
            // rather than the joined text.
            return lines != null
                && lines.Count >= 1
                && lines.Any(line => OverMaxTextLength(line));
        }

        /// <summary>
        /// 文字列の最大文字数を超えているか
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private bool OverMaxTextLength(string target)
        {
            // The comparison is strictly greater, so text whose measured length equals
            // MaxTextLength gets no tooltip.
            return StringTool.GetStringLength(target) > MaxTextLength;
        }

        /// <summary>
        /// LabeledTextBoxコンポーネントからテキストボックスのコントールを取得
        /// </summary>
        /// <returns></returns>
        private TextBox GetTextBox()
        {
            // TextBox部分がUserControl扱いでTextBoxにcastできなかったため、このような取得方法をとる
            foreach (var control in MainLabeledTextBox.Controls)
            {
                // Returns the first TormetoTextBox child, or null when there is none.
                if (control is TormetoTextBox)
                {
                    // The search only inspects direct children of the inner control and returns
                    // the first match found.
                    return (TormetoTextBox)control;
                }
            }
            // The result goes straight into ToolTip.SetToolTip in both setters without a null
            // check.
            return null;
        }
        
        /// <summary>
        /// 引数のテキストをメインのテキストボックスに表示する。
        /// 数値に対しては特殊なフォーマットを行う。
        /// </summary>
        /// <param name="target"></param>
        public void SetDisplayValue(object target)
        {
            // 数値の場合
            if (decimal.TryParse(target.ToString(), out decimal decResult))
            {
                // target must not be null, because ToString is called on it. A string such as
                // "1234.5" parses as a decimal and goes through the formatter, while non-numeric
                // text such as "abc" reaches SetText as it is.
                SetText(OutputTextTool.GetFormattedDecimalText(decResult, true));
            }
            else
            {
                SetText(target.ToString());
            }
        }
        /// <summary>
        /// 複数行のテキストを表示する。
        /// 各行は改行コードを挟んで結合される。
        /// </summary>
        /// <param name="targets">複数行で表示したいテキスト</param>
        public void SetMultiLineText(List<string> targets)
        {
            if (MultiLine == false)
            {
                // The text and the tooltip are left as they were, and no error is raised.
                return;
            }

            // A null list becomes empty text. ["a","b"] becomes "a", Environment.NewLine, "b".
            string strMultiText = string.Join(Environment.NewLine, targets ?? Enumerable.Empty<string>());
            MainLabeledTextBox.Text = strMultiText;

            // The list overload is used here, so each line is judged alone, rather than the length
            // of the joined string.
            if (NeedSettingToolTip(targets))
            {
                ToolTip.SetToolTip(GetTextBox(), strMultiText);
            }
            else
            {
                // Setting null removes any tooltip left from earlier text, so a stale full text is
                // not shown for a shorter value.
                ToolTip.SetToolTip(GetTextBox(), null);
            }

        }

        /// <summary>
        /// テキストを設定する
        /// </summary>
        /// <param name="target">target</param>
        public void SetText(string target)
        {
            // Unlike SetMultiLineText, this ignores the MultiLine setting. The tooltip check
            // measures the whole string as one line.
            MainLabeledTextBox.Text = target;

            if (NeedSettingToolTip(target))
            {
                ToolTip.SetToolTip(GetTextBox(), target);
            }
            else
            {
                // This clears the tooltip both when the text fits and when ToolTipVisible is
                // false.
                ToolTip.SetToolTip(GetTextBox(), null);
            }
        }

        #endregion
    }
}
