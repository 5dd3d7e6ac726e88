/*
 * Adjusts the H5100 design layout for one group of form variants after the base editor has run.
 * Header items either get gathered letter spacing or are narrowed, and the page header and each
 * row type get heights at 5 mm row pitch. Header tops are divided by 51 and converted. For RENBAN
 * form 1, the SyohinMei column is narrowed so it ends where the ZeiRitsu cell begins. The header
 * height chosen in the constructor is read only in OnEdit.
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
    internal class LayoutEditor5100Ren : LayoutEditorH5100 {

        /// <summary>
        /// Page header height as a row count. The constructor fixes it, and OnEdit applies it to
        /// the page.
        /// </summary>
        private float HeaderHeight;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">条件</param>
        public LayoutEditor5100Ren(BEH5100Condition beCondition)
			: base(beCondition) {
                // RENRAN gets one header row more than every other form type: 22 rows instead of
                // 21.
                if (beCondition.SeikyuYoshikiType == YoshikiType.RENRAN)
                {
                    HeaderHeight = 22f;
                }
                else {
                    HeaderHeight = 21f;
                }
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
            // Base editing runs first, so the header items, rows and body items read below already
            // hold the base layout values.
            base.OnEdit(builder);

			//ヘッダー項目
			builder.HeaderItems.ForEach(headerItem =>
                {
                    float tmp = 0f;
                    // These seven cells keep their position and width and only get the gathered
                    // letter spacing. Every other header item is narrowed instead.
                    if (headerItem.Name == "ZenkaiSeikyugaku" ||
                        headerItem.Name == "Nyukingaku" ||
                        headerItem.Name == "Choseigaku" ||
                        headerItem.Name == "KurikoshiKingaku" ||
                        headerItem.Name == "Okaiagegaku" ||
                        headerItem.Name == "KonkaiSeikyugaku" ||
                        headerItem.Name == "Denpyosu")
                    {
                        headerItem.LetterSpacing = AdjustDesignValues.GetGatherInterval();
                    }
                    else
                    {
                        // Left and Width scale to three quarters, so "40" becomes "30". A value
                        // that does not parse as a float is kept as it is.
                        headerItem.Left = float.TryParse(headerItem.Left, out tmp) ? (tmp * 0.75f).ToString() : headerItem.Left;
                        headerItem.Width = float.TryParse(headerItem.Width, out tmp) ? (tmp * 0.75f).ToString() : headerItem.Width;
                    }
                }
            );
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(this.HeaderHeight, RowPitch.Mm5);

            builder.RowTypes.ForEach(row =>
                {
                    //ヘッダー検索行は印刷しない場合高:3にしておく
                    if (Condition.SeikyuYoshiki == 3 && row.TypeName == "RowKikanTotal")
                    {
                        // Only form 3 keeps RowKikanTotal at three rows. RowKagami collapses to
                        // zero, and every other row type is one row high.
                        row.Height = AdjustDesignValues.SetRowValue(3f, RowPitch.Mm5);
                    }
                    //鏡項目の行は高さを縮める。
                    else if (row.TypeName == "RowKagami")
                    {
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
                    // the pitch conversion, so "102" goes in as 2. The earlier pass changed only
                    // Left and Width, so Top still holds the base value here.
                    headerItem.Top = AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51), RowPitch.Mm5).ToString();
                }
            );
            
            //課税区分コード
            if (Condition.SeikyuYoshikiType == YoshikiType.RENBAN && Condition.SeikyuYoshiki == 1)
            {
                //３桁までなので 5 の固定値
                var zeiRitsuItem = builder.GetBodyItem("ZeiRitsu");
                // The font size is set before the width maths, because GetWidthFromDigits below
                // measures with this item's size.
                zeiRitsuItem.FontSize = 9;
                if ((Condition.IsZeiRitsu) || (Condition.IsKeigenZeiritsuMark))
                {
                    var sykshyMeiItem = builder.GetBodyItem("SyohinMei");

                    // The room for the product name is the distance from its left edge to the left
                    // edge of ZeiRitsu.
                    float zeiRitsuWidth = float.Parse(zeiRitsuItem.Left) - float.Parse(sykshyMeiItem.Left);

                    int ZeiritsuWidth = 5;

                    int genZeiWidth = StringTool.GetStringWidth(Condition.SysInfo.KeigenZeiritsuMark);

                    // These are the digits actually printed: 5 for the rate when it is shown, plus
                    // the mark's string width when it is shown.
                    int sumWidth = (Condition.IsZeiRitsu ? ZeiritsuWidth : 0) + (Condition.IsKeigenZeiritsuMark ? genZeiWidth : 0);

                    int maxWidth = ZeiritsuWidth + genZeiWidth;
                    // When only one of the two is shown, the unused digits go back to the product
                    // name. With a mark width of 2 and only the rate shown, sum is 5 and max is 7,
                    // so the room grows by the width of 7 digits minus that of 5.
                    if (sumWidth < maxWidth)
                    {
                        float adjSize = builder.GetWidthFromDigits(maxWidth, zeiRitsuItem.FontSize)
                            - builder.GetWidthFromDigits(sumWidth, zeiRitsuItem.FontSize);

                        zeiRitsuWidth += adjSize;

                    }

                    // A negative gap, where ZeiRitsu lies left of SyohinMei, falls back to the
                    // builder's minimum width for one digit.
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

        }
    }
}
