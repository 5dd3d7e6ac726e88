/*
 * Adjusts a generated payment statement layout before output. The base editor scales body item
 * positions and column widths to 75% and builds the list of cells to hide from flags in the search
 * condition. Two derived editors add header scaling, row heights and a product-name width fit on
 * top of that. Each derived OnEdit calls the base OnEdit first, so the body positions it reads are
 * already scaled. All three editors read the condition passed to the constructor and never change
 * it; the Ren editor fits widths only for style 1 and the Tan editor only for style 2.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// 支払明細書レイアウトエディタ
    /// </summary>
    class LayoutEditorS5100 : TORMETO.Pelrinix.Common.PelrinixReportLayoutEditor
    {
        /// <summary>検索条件</summary>
        protected readonly BES5100Condition m_Condition = null;

        /// <summary>コンストラクタ</summary>
        public LayoutEditorS5100(BES5100Condition beCondition)
        {
            // The condition is stored without a null check, and every later read of its flags
            // assumes it is not null.
            m_Condition = beCondition;
        }
        #region オーバーライド
        /// <summary>SetDefaultFont</summary>
        protected override void SetDefaultFont(TORMETO.Pelrinix.Common.OutputDesignLayoutBuilder builder)
        {
        }
        /// <summary>OnEdit</summary>
        protected override void OnEdit(TORMETO.Pelrinix.Common.OutputDesignLayoutBuilder builder)
        {
            //////////////////////////////////////////////////
            // ◇各列位置、幅の調整
            //////////////////////////////////////////////////
            builder.BodyItems.ForEach(bodyItem =>
            {
                float pos = 0;
                // Left and Width are strings. A value that parses as a float is scaled to 75%, so
                // "120" becomes "90"; text that does not parse is left unchanged.
                bodyItem.Left = float.TryParse(bodyItem.Left, out pos) ? (pos * 0.75f).ToString() : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out pos) ? (pos * 0.75f).ToString() : bodyItem.Width;
            });
            builder.ColumnTypes.ForEach(column =>
            {
                // Column widths are already floats, so they are scaled directly with no parse
                // step; for example, 40 becomes 30.
                column.Width = column.Width * 0.75f;
            });
        }
        /// <summary>LaoutEditorのオーバーライド</summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // The names collected here are returned for the layout to hide. If no condition
            // applies, the empty list hides nothing.
            List<string> invisibles = new List<string>();

            // 繰越金額を印刷しない場合
            if (!m_Condition.IsZandakaKurikoshiKingaku)
            {
                //前月残高
                invisibles.Add("ZengetsuZandaka");                  // 表示上ラベル
                invisibles.Add("ZengetsuZandakaOverLength");        // 値
                //支払額
                invisibles.Add("Shiharaigaku");                     // 表示上ラベル
                invisibles.Add("ShiharaigakuOverLength");           // 値
                //調整額
                invisibles.Add("Choseigaku");                       // 表示上ラベル
                invisibles.Add("ChoseigakuOverLength");             // 値
                invisibles.Add("ChoseigakuCaption");                // 補足（入金・出金等）
                //繰越金額
                invisibles.Add("KurikoshiKingaku");                 // 表示上ラベル
                invisibles.Add("KurikoshiKingakuOverLength");       // 値
            }

            // 支払伝票ごとに合計金額を印刷しない場合　かつ　(明細様式が１または２)
            if (!m_Condition.IsShireDenpyoGokeiKingaku &&
                (m_Condition.MeisaisyoYoshikiType == YoshikiType.NotSet))
            {
                // The total is hidden only when per-slip totals are off, the style type is NotSet
                // and the style number is 1 or 2. Every other style keeps it.
                if (m_Condition.MeisaisyoYoshiki == 1
                    || m_Condition.MeisaisyoYoshiki == 2)
                {
                    //合計額
                    invisibles.Add("GokeiKingaku");
                }
            }

            // 印刷様式が YoshikiType.NotSetの場合のみの制御
            if (m_Condition.MeisaisyoYoshikiType == YoshikiType.NotSet)
            {
                // 様式1,2 の場合のみ有効
                if (m_Condition.MeisaisyoYoshiki == 1
                    || m_Condition.MeisaisyoYoshiki == 2)
                {
                    // 税率・軽減税率マークをどちらも印刷しない場合
                    if (!m_Condition.IsZeiRitsu && !m_Condition.IsKeigenZeiritsuMark)
                    {
                        // The cell is hidden only when both the rate flag and the reduced-rate
                        // mark flag are off; either flag on its own keeps it visible.
                        invisibles.Add("ZeiRitsu");
                    }
                    //事業者番号を印刷しない場合
                    if (!m_Condition.IsJigyosyaBango)
                    {
                        invisibles.Add("JigyosyaBango");
                    }
                }
            }

            // The concrete List<string> returned here is what the derived editors cast back to
            // List<string>.
            return invisibles;
        }
        #endregion
    }
    /// <summary>
    /// 支払明細書レイアウトエディタ
    /// </summary>
    class LayoutEditor5100Ren : LayoutEditorS5100
    {
        /// <summary>
        /// The header height is counted in rows and converted to design units through SetRowValue
        /// in OnEdit; the Tan editor uses a literal 20 instead.
        /// </summary>
        private float HeaderHeight;

        /// <summary>コンストラクタ</summary>
        public LayoutEditor5100Ren(BES5100Condition beCondition) : base(beCondition)
        {
            HeaderHeight = 21f;
        }
        /// <summary>GetInvisibleCellNames</summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // The base result is a List<string>, so the cast returns that same list, and the
            // hidden cells match the base editor exactly.
            return base.GetInvisibleCellNames() as List<string>;
        }
        protected override void OnEdit(TORMETO.Pelrinix.Common.OutputDesignLayoutBuilder builder)
        {
            // The base scaling must run first, because the style 1 width fit below reads body Left
            // values and expects them already at 75%.
            base.OnEdit(builder);

            builder.HeaderItems.ForEach(headerItem =>
            {
                float pos = 0;

                // These seven header cells keep their designed position and width and get the
                // gathered letter spacing instead. Every other header cell is scaled like the
                // body.
                if (headerItem.Name == "ZengetsuZandaka" || headerItem.Name == "Shiharaigaku" || headerItem.Name == "Choseigaku"
                || headerItem.Name == "KurikoshiKingaku" || headerItem.Name == "ShireGokeigaku" || headerItem.Name == "TogetsuZandaka"
                    || headerItem.Name == "Denpyosu")
                {
                    headerItem.LetterSpacing = AdjustDesignValues.GetGatherInterval();
                }
                else
                {
                    headerItem.Left = float.TryParse(headerItem.Left, out pos) ? (pos * 0.75f).ToString() : headerItem.Left;
                    headerItem.Width = float.TryParse(headerItem.Width, out pos) ? (pos * 0.75f).ToString() : headerItem.Width;
                }
            });

            // The page header is given 21 rows at the original row pitch.
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(HeaderHeight, RowPitch.Original);

            // 鏡
            builder.RowTypes.ForEach(row =>
            {
                // The RowKagami row type is collapsed to zero height, and every other row type is
                // set to the height of one row.
                if (row.TypeName == "RowKagami")
                {
                    row.Height = 0f;
                    // This return only leaves the lambda for the current row, so ForEach goes on
                    // to the next row type.
                    return;
                }
                row.Height = AdjustDesignValues.SetRowValue(1f, RowPitch.Original);

            });
            builder.HeaderItems.ForEach(headerItem =>
            {
                headerItem.Height =
                    AdjustDesignValues.AdjustRowPitchValue(1f, RowPitch.Original).ToString();
                // Top is divided by 51 and passed in the same unit as the 1f height above, so
                // "102" gives 2. float.Parse throws if Top is not numeric, unlike the TryParse
                // used for Left and Width.
                headerItem.Top =
                    AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51f), RowPitch.Original).ToString();

            });

            // ※様式1の列幅調整
            if (m_Condition.MeisaisyoYoshikiType == YoshikiType.NotSet
                && m_Condition.MeisaisyoYoshiki == 1)
            {
                // The tax rate cell is set to font size 9 for style 1 whether or not either tax
                // flag is on. The digit-width conversion below also uses this size.
                OutputItem zeiRitsu = builder.GetBodyItem("ZeiRitsu");
                zeiRitsu.FontSize = 9;

                if (m_Condition.IsZeiRitsu || m_Condition.IsKeigenZeiritsuMark)
                {
                    OutputItem syohinMei = builder.GetBodyItem("SyohinMei");
                    // The room for the product name is the gap from its left edge to the tax rate
                    // column's left edge, and both edges are already scaled.
                    float syohinMeiWidth = float.Parse(zeiRitsu.Left) - float.Parse(syohinMei.Left);
                    int norWidth = 5;
                    // The rate always counts as 5 digits, and the mark counts as the width
                    // StringTool reports for the configured reduced-rate mark.
                    int keiWidth = StringTool.GetStringWidth(m_Condition.SysInfo.KeigenZeiritsuMark);

                    int width = 0;
                    width += m_Condition.IsZeiRitsu ? norWidth : 0;
                    width += m_Condition.IsKeigenZeiritsuMark ? keiWidth : 0;

                    int fullWidth = norWidth + keiWidth;
                    // When only one of the two is printed, the design width of the unused digits
                    // is added to the product name's room. With a mark width of 2 and only the
                    // rate on, width is 5 and fullWidth is 7, so the room grows by
                    // GetWidthFromDigits(7, 9) minus GetWidthFromDigits(5, 9).
                    if (width < fullWidth)
                    {
                        double onDesignWidth = builder.GetWidthFromDigits(fullWidth, zeiRitsu.FontSize);
                        double onDesignWidth2 = builder.GetWidthFromDigits(width, zeiRitsu.FontSize);
                        float def = (float)onDesignWidth - (float)onDesignWidth2;
                        syohinMeiWidth = syohinMeiWidth + def;
                    }

                    if (syohinMeiWidth < 0)
                    {
                        // A negative room, which happens when the tax column starts left of the
                        // product name, is replaced by MinDesignWidth(1).
                        syohinMeiWidth = builder.MinDesignWidth(1);
                    }

                    // 商品名称列で調整
                    if (float.Parse(syohinMei.Width) > syohinMeiWidth)
                    {
                        // The product name is only ever narrowed, never widened. When it is
                        // narrowed, text that overflows is cut.
                        syohinMei.LengthOverAction = LengthOverAction.Cut;
                        syohinMei.Width = syohinMeiWidth.ToString();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 支払明細書レイアウトエディタ
    /// </summary>
    class LayoutEditor5100Tan : LayoutEditorS5100
    {
        /// <summary>コンストラクタ</summary>
        public LayoutEditor5100Tan(BES5100Condition beCondition) : base(beCondition)
        {
        }
        /// <summary>GetInvisibleCellNames</summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            return base.GetInvisibleCellNames() as List<string>;
        }
        /// <summary>
        /// This follows the Ren editor's steps, with four differences: every header cell is scaled,
        /// the header is 20 rows, no letter spacing is set, and the width fit applies only to style
        /// 2.
        /// </summary>
        protected override void OnEdit(TORMETO.Pelrinix.Common.OutputDesignLayoutBuilder builder)
        {
            base.OnEdit(builder);

            // ヘッダ部項目
            builder.HeaderItems.ForEach(headerItem =>
            {
                float pos = 0;
                // Every header cell is scaled to 75% here, including the amount cells that the Ren
                // editor leaves at full width.
                headerItem.Left = float.TryParse(headerItem.Left, out pos) ? (pos * 0.75f).ToString() : headerItem.Left;
                headerItem.Width = float.TryParse(headerItem.Width, out pos) ? (pos * 0.75f).ToString() : headerItem.Width;
            }
            );

            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(20f, RowPitch.Original); // 20

            // 鏡
            builder.RowTypes.ForEach(row =>
            {
                if (row.TypeName == "RowKagami")
                {
                    row.Height = 0f;
                    return;
                }
                row.Height = AdjustDesignValues.SetRowValue(1f, RowPitch.Original);
            });

            builder.HeaderItems.ForEach(headerItem =>
            {
                   headerItem.Height =
                    AdjustDesignValues.AdjustRowPitchValue(1f, RowPitch.Original).ToString();
                // As in the Ren editor, Top is divided by 51 before conversion, and a non-numeric
                // Top makes float.Parse throw.
                headerItem.Top =
                    AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51f), RowPitch.Original).ToString();
            });

            // ※様式2の列幅調整
            if (m_Condition.MeisaisyoYoshikiType == YoshikiType.NotSet
                && m_Condition.MeisaisyoYoshiki == 2)
            {
                // The tax rate cell is set to size 9 for style 2 even when both tax flags are off.
                OutputItem zeiRitsu = builder.GetBodyItem("ZeiRitsu");
                zeiRitsu.FontSize = 9;

                if (m_Condition.IsZeiRitsu || m_Condition.IsKeigenZeiritsuMark)
                {
                    OutputItem syohinMei = builder.GetBodyItem("SyohinMei");
                    // This gap is measured between Left values that the base OnEdit has already
                    // scaled.
                    float syohinMeiWidth = float.Parse(zeiRitsu.Left) - float.Parse(syohinMei.Left);
                    int norWidth = 5;
                    int keiWidth = StringTool.GetStringWidth(m_Condition.SysInfo.KeigenZeiritsuMark);

                    int width = 0;
                    width += m_Condition.IsZeiRitsu ? norWidth : 0;
                    width += m_Condition.IsKeigenZeiritsuMark ? keiWidth : 0;

                    int fullWidth = norWidth + keiWidth;
                    // The unused digits of the rate or the mark widen the product name's room,
                    // exactly as in the style 1 fit.
                    if (width < fullWidth)
                    {
                        double onDesignWidth = builder.GetWidthFromDigits(fullWidth, zeiRitsu.FontSize);
                        double onDesignWidth2 = builder.GetWidthFromDigits(width, zeiRitsu.FontSize);
                        float def = (float)onDesignWidth - (float)onDesignWidth2;
                        syohinMeiWidth = syohinMeiWidth + def;
                    }

                    if (syohinMeiWidth < 0)
                    {
                        syohinMeiWidth = builder.MinDesignWidth(1);
                    }

                    // 商品名称列で調整
                    if (float.Parse(syohinMei.Width) > syohinMeiWidth)
                    {
                        // The column shrinks only when its width exceeds the computed room, and in
                        // that case overflowing text is cut.
                        syohinMei.LengthOverAction = LengthOverAction.Cut;
                        syohinMei.Width = syohinMeiWidth.ToString();
                    }
                }
            }
        }
    }
}
