/*
 * Holds the layout options a renderer uses for one string: horizontal and vertical alignment, what
 * to do when text exceeds its line width, letter spacing, decimal digits and line wrapping. The
 * constructors chain, so the OutputItem form copies an item's settings through the parameter
 * constructors. SetLengthOver turns one LengthOverAction into four flags, at most one of them set.
 * Whether text is vertical or evenly distributed is worked out from the alignment values instead
 * of being stored, and NoWrap depends on Multiline.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 文字列の表示形式を指定するクラス。
    /// </summary>
    public class TormetoStringFormat
    {
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public TormetoStringFormat()
        {
            // All other options keep their type defaults, such as Interval 0, DisplayDigits 0 and
            // Multiline false, so NoWrap reads as true.
            this.Alignment = TormetoStringAlignment.Near;
            this.LineAlignment = TormetoStringAlignment.Center;
            this.Reduction = true;
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="multiLine">複数行の印刷可、不可。</param>
        /// <param name="lengthOver">ライン幅に納まらなかったときの動作</param>
        /// <param name="interval">文字間隔。</param>
        /// <param name="displayDigits">小数点表示桁数。３桁区切りにもこれを適用する。</param>
        /// <param name="alignment">文字表示位置の横座標指定。SringFormat.Alignment と互換。</param>
        /// <param name="lineAlignment">文字表示位置の縦座標指定。SringFormat.LineAlignment と互換。</param>
        public TormetoStringFormat(bool multiLine, LengthOverAction lengthOver,
            float interval, int displayDigits,
            TormetoStringAlignment alignment, TormetoStringAlignment lineAlignment)
        {
            this.Alignment = alignment;
            this.LineAlignment = lineAlignment;
            // SetLengthOver assigns all four overflow flags, so at most the one matching
            // lengthOver ends up true.
            this.SetLengthOver(lengthOver);
            this.Multiline = multiLine;
            this.Interval = interval;
            this.DisplayDigits = displayDigits;
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="multiLine">複数行の印刷可、不可。</param>
        /// <param name="noWrap">複数行時の自動折り返し禁止制御。</param>
        /// <param name="lengthOver">ライン幅に納まらなかったときの動作</param>
        /// <param name="interval">文字間隔。</param>
        /// <param name="displayDigits">小数点表示桁数。３桁区切りにもこれを適用する。</param>
        /// <param name="alignment">文字表示位置の横座標指定。SringFormat.Alignment と互換。</param>
        /// <param name="lineAlignment">文字表示位置の縦座標指定。SringFormat.LineAlignment と互換。</param>
        public TormetoStringFormat(bool multiLine, 
            bool noWrap, LengthOverAction lengthOver,
            float interval, int displayDigits,
            TormetoStringAlignment alignment, TormetoStringAlignment lineAlignment)
            : this(multiLine,lengthOver,interval,displayDigits, alignment, lineAlignment)
        {
            // This runs after the chained constructor has set Multiline. Because the NoWrap setter
            // discards values while Multiline is false, a noWrap passed with multiLine false is
            // dropped.
            this.NoWrap = noWrap;
        }

        /// <summary>
        /// ＯＵＴＰＵＴクラスアイテムから値を取得するコンストラクタ。
        /// </summary>
        public TormetoStringFormat(OutputItem item)
            : this(item.Multiline, item.NoWrap, item.LengthOverAction,
                        item.LetterSpacing, item.DisplayDigits, item.Alignment, item.LineAlignment)
        {
            // Only this constructor sets IntervalMaxDigits; the others leave it at 0.
            this.IntervalMaxDigits = item.LetterSpacingMaxDigits;
        }

        // 横方向の文字表示位置。
        public TormetoStringAlignment Alignment { get; set;}
        // 縦方向の文字表示ｈ位置。
        public TormetoStringAlignment LineAlignment { get; set;}

        // 縮小
        public bool Reduction { get; set;}
        // 最大幅で切り捨て
        public bool LengthCut { get; set;}
        // クリップ表示
        public bool Clip { get; set;}
        // 水平均等割り付け
        public bool HorizontalReduction { get; set;}

        // 複数行印刷可能か。
        public bool Multiline {get; set;}

        // 文字間隔。
        public float Interval { get; set;}
        // 文字間隔の最大桁数
        public int IntervalMaxDigits { get; set;}
        // 表示桁数(小数点以下)。
        public int DisplayDigits { get; set;}

        // 均等割り付け横。
        public bool HKinwari 
        {
            get
            {
                // DistributeCustom counts as horizontal distribution here, but not in VKinwari.
                if (this.Alignment == TormetoStringAlignment.Distribute ||
                    this.Alignment == TormetoStringAlignment.DistributeSpecial ||
                    this.Alignment == TormetoStringAlignment.DistributeCustom)
                {
                    return true;
                }
                return false;
            }
        }
        // 均等割り付け縦。
        public bool VKinwari 
        {
            get
            {
                // Only Distribute and DistributeSpecial count vertically; a LineAlignment of
                // DistributeCustom gives false here and in DirectionVertical.
                if (this.LineAlignment == TormetoStringAlignment.Distribute ||
                    this.LineAlignment == TormetoStringAlignment.DistributeSpecial)
                {
                    return true;
                }
                return false;
            }
        }
        // 縦書きか。
        public bool DirectionVertical 
        {
            get
            {
                // Every value that makes VKinwari true also makes this true, so vertically
                // distributed text is always vertical text. The three Vertical alignments make
                // text vertical without distributing it.
                if (this.LineAlignment == TormetoStringAlignment.Distribute ||
                    this.LineAlignment == TormetoStringAlignment.DistributeSpecial ||
                    this.LineAlignment == TormetoStringAlignment.VerticalNear ||
                    this.LineAlignment == TormetoStringAlignment.VerticalCenter ||
                    this.LineAlignment == TormetoStringAlignment.VerticalFar
                    )
                {
                    return true;
                }
                return false;
            }
        }

        // 複数行時の自動折り返し禁止制御
        private bool m_NoWrap = false;
        public bool NoWrap
        {
            get
            {
                // 行数が複数行印刷できない場合は、自動改行禁止にしておく。
                if (!this.Multiline)
                {
                    return true;
                }
                return m_NoWrap;
            }
            set
            {
                // 行数が複数行印刷できない場合は、自動改行禁止にしておく。
                if (!this.Multiline)
                {
                    // The write is dropped, not stored. For example, setting NoWrap true while
                    // Multiline is false and then setting Multiline true makes NoWrap read false,
                    // the field's initial value.
                    return;
                }
                m_NoWrap = value;
            }
        }

        /// <summary>
        /// ライン幅に納まらなかったときの動作を設定する。
        /// </summary>
        public void SetLengthOver(LengthOverAction lengthOver)
        {
            // Each flag starts false, so any earlier setting is cleared. For example, calling with
            // Clip after Reduction leaves Reduction false and Clip true. An action outside the
            // four cases leaves all four flags false.
            bool reduction = false;
            bool lengthCut = false;
            bool clip = false;
            bool horizontalReduction = false;
            switch (lengthOver)
            {
                case LengthOverAction.Reduction:
                    reduction = true;
                    break;
                case LengthOverAction.LengthCut:
                    lengthCut = true;
                    break;
                case LengthOverAction.Clip:
                    clip = true;
                    break;
                case LengthOverAction.HorizontalReduction:
                    horizontalReduction = true;
                    break;
            }
            this.Reduction = reduction;
            this.LengthCut = lengthCut;
            this.Clip = clip;
            this.HorizontalReduction = horizontalReduction;
        }
    }
}
