/*
 * Adjusts the H5100 design layout for another group of form variants after the base editor has
 * run. Every header item is narrowed to three quarters, and the page header and row types get
 * heights at 5 mm row pitch. Header tops are divided by 51 and converted. Two form-specific steps
 * follow: RENBAN form 4 narrows SyohinMei up to the ZeiRitsu cell, and TANMEISAI form 7 resizes or
 * shifts ZeiRitsu depending on whether IsZeiRitsu, IsKeigenZeiritsuMark or both are set.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5100 {
    /// <summary>
    /// 請求書レイアウトエディタクラス
    /// </summary>
    internal class LayoutEditor5100Tan : LayoutEditorH5100 {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">条件</param>
        public LayoutEditor5100Tan(BEH5100Condition beCondition)
			: base(beCondition) {
        }

        /// <summary>
        /// 初期化時に表示をOFFにする項目名を返します。
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleCellNames() {
            // The base list is returned unchanged, so this variant hides no extra cells.
            var list = base.GetInvisibleCellNames() as List<string>;

            return list;
        }

		/// <summary>
		/// デザイン開始時の動作を行ないます
		/// </summary>
		/// <param name="builder">DesignLayoutBuilderのインスタンス</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder) {
            // Base editing runs first, so every value read or scaled below starts from the base
            // layout.
            base.OnEdit(builder);

			//ヘッダー項目
			builder.HeaderItems.ForEach(headerItem =>
				{
					float tmp = 0f;
                    // No header item is exempt here. Every Left and Width that parses as a float
                    // scales by 0.75, so "120" becomes "90"; any other value stays as it is.
                    headerItem.Left = float.TryParse(headerItem.Left, out tmp) ? (tmp * 0.75f).ToString() : headerItem.Left;
					headerItem.Width = float.TryParse(headerItem.Width, out tmp) ? (tmp * 0.75f).ToString() : headerItem.Width;
				}
			);
            // TANMEISAI and TANMEISAI_HALF get a 21-row page header, and every other type gets 20.
            if(Condition.SeikyuYoshikiType == YoshikiType.TANMEISAI ||
                Condition.SeikyuYoshikiType == YoshikiType.TANMEISAI_HALF){

                    builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(21f, RowPitch.Mm5);
            }
            else
            {

                builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(20f, RowPitch.Mm5);
            }

            builder.RowTypes.ForEach(row =>
                {
                    //鏡項目の行は高さを縮める。
                    if (row.TypeName == "RowKagami")
                    {
                        // RowKagami collapses to zero. Each other row type is one row high at 5 mm
                        // pitch.
                        row.Height = 0;
                    }
                    else
                    {
                        row.Height = AdjustDesignValues.SetRowValue(1f, RowPitch.Mm5);
                    }
                }
            );

            builder.HeaderItems.ForEach(headerItem =>
            {
                headerItem.Height = AdjustDesignValues.AdjustRowPitchValue(1f, RowPitch.Mm5).ToString();
                // Top must parse as a float, or float.Parse throws. It is divided by 51 before
                // conversion, so "51" goes in as 1 row.
                headerItem.Top = AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51), RowPitch.Mm5).ToString();
            }
            );
            if (Condition.SeikyuYoshikiType == YoshikiType.RENBAN && Condition.SeikyuYoshiki == 4)
            {
                //３桁までなので 5 の固定値
                var zeiRitsuItem = builder.GetBodyItem("ZeiRitsu");
                // The size is set before measuring, because GetWidthFromDigits below uses this
                // item's font size.
                zeiRitsuItem.FontSize = 9;
                if ((Condition.IsZeiRitsu) || (Condition.IsKeigenZeiritsuMark))
                {
                    var sykshyMeiItem = builder.GetBodyItem("SyohinMei");

                    // The room for the product name is the gap from its left edge to the left edge
                    // of ZeiRitsu.
                    float zeiRitsuWidth = float.Parse(zeiRitsuItem.Left) - float.Parse(sykshyMeiItem.Left);

                    int ZeiritsuWidth = 5;

                    int genZeiWidth = StringTool.GetStringWidth(Condition.SysInfo.KeigenZeiritsuMark);

                    int sumWidth = (Condition.IsZeiRitsu ? ZeiritsuWidth : 0) + (Condition.IsKeigenZeiritsuMark ? genZeiWidth : 0);

                    int maxWidth = ZeiritsuWidth + genZeiWidth;
                    // If only one of rate and mark is printed, the missing digits widen the room.
                    // With a mark width of 2 and only the mark shown, sum is 2 and max is 7, so
                    // the room grows by the width of 7 digits minus that of 2.
                    if (sumWidth < maxWidth)
                    {
                        float adjSize = builder.GetWidthFromDigits(maxWidth, zeiRitsuItem.FontSize)
                            - builder.GetWidthFromDigits(sumWidth, zeiRitsuItem.FontSize);

                        zeiRitsuWidth += adjSize;

                    }

                    // If ZeiRitsu lies left of SyohinMei, the gap is negative and is replaced by
                    // the minimum width for one digit.
                    if (zeiRitsuWidth < 0)
                    {
                        zeiRitsuWidth = builder.MinDesignWidth(1);
                    }
                    // The product name is only shortened, never widened. When it is shortened, its
                    // over-length action is set to None.
                    if (float.Parse(sykshyMeiItem.Width) > zeiRitsuWidth)
                    {
                        sykshyMeiItem.LengthOverAction = LengthOverAction.None;
                        sykshyMeiItem.Width = zeiRitsuWidth.ToString();
                    }
                }

            }

            // This needs TANMEISAI while the block above needs RENBAN, so at most one of the two
            // runs.
            if (Condition.SeikyuYoshikiType == YoshikiType.TANMEISAI &&
                Condition.SeikyuYoshiki == 7)
            {
                if ((Condition.IsZeiRitsu) && (Condition.IsKeigenZeiritsuMark))
                {
                    //フォントサイズを小さくする

                    var zeiRitsu = builder.GetBodyItem("ZeiRitsu");

                    // With both rate and mark shown, only the font drops to 8; width and position
                    // stay unchanged.
                    zeiRitsu.FontSize = 8;
                }
                else if (Condition.IsKeigenZeiritsuMark)
                {
                    //左寄せ
                    var zeiRitsu = builder.GetBodyItem("ZeiRitsu");

                    // With only the mark shown, the text is left-aligned and shifted right by one
                    // digit's width. That width is added to any padding already set.
                    zeiRitsu.Alignment = TormetoStringAlignment.Left;

                    //1桁の文字列の幅分右に移動させる。
                    zeiRitsu.PaddingLeft += builder.GetWidthFromDigits(1
                        ,builder.Page.BaseFont.Size     //ZeiRitsu.FontSizeではだめ
                        );

                }
            }

        }
    }
}
