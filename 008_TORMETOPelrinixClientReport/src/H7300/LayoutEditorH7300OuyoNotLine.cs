/*
 * Fits the H7300 layout to the condition: it decides how many caption lines the header holds,
 * which columns and caption cells are hidden, and where the payment, footer and name items go.
 * OnEdit, GetInvisibleCellNames and AdjustItems each count the shown captions separately from
 * IsSyohinMei2, IsKikakuColorSize and IsBiko, and all three depend on getting the same count.
 * OnEdit sizes the caption row for that count. GetInvisibleCellNames hides the unused MeiCaption
 * cells from MeiCaption4 downward. AdjustItems moves the cells that stay visible. SetColumnDigits
 * and GetInvisibleColumnNames change the columns whose widths AdjustItems sums through
 * GetColumnWidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H7300 {
    /// <summary>
    /// [H7300]売上内容書(汎用罫線無)
    /// </summary>
    internal class LayoutEditorH7300OuyoNotLine : LayoutEditor {
        /// <summary>
        /// Set once in the constructor and read by every override.
        /// </summary>
        private readonly BEH7300Condition m_Condition;

        public LayoutEditorH7300OuyoNotLine(BEH7300Condition condition) {
            m_Condition = condition;
        }

        /// <summary>
        /// 変更処理
        /// </summary>
        /// <param name="builder">編集対象オブジェクト</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder) {
            // For Tanpyo the header and caption row keep their designed heights and item
            // positions.
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                return;
            }

            float height = 50f;

            // Each true flag counts as one caption, so the count runs from 0 to 3.
            int showCaptionCount = (new List<bool> {
                    m_Condition.IsSyohinMei2
                    , m_Condition.IsKikakuColorSize
                    , m_Condition.IsBiko
                }).Count(outputs => outputs);

            // One header row is added for each caption from the second onward: 0 or 1 caption
            // gives 8 rows, 2 gives 9, 3 gives 10. At 50 units per row that is 400, 450 or 500.
            float rowCount = showCaptionCount == 3 ? 10.0f : showCaptionCount == 2 ? 9.0f : 8.0f;

            // 50 units per row, so the header becomes 400, 450 or 500 tall.
            builder.Page.HeaderHeight = height * rowCount;

            // The caption row gets what is left after the five heading rows (the customer's second
            // name ends at 202), e.g. 5 rows (250) when three captions are shown.
            builder.RowTypes["Caption"].Height = height * (rowCount - 5);

            // Top and Height are given as fractions of the caption row, stored as strings. With
            // three captions the row is split into fifths: items not named below take the first
            // fifth, MeiCaption2 to MeiCaption4 take the next three, and Line runs from the top
            // over four fifths, covering all four stacked slots.
            if (showCaptionCount == 3) {
                builder.HeaderItems.ForEach(delegate(OutputItem item) {
                    if (item.RowType != "Caption") {
                        return;
                    }
                    switch (item.Name) {
                    case "Line":
                        item.Top = "0";
                        item.Height = @"4/5";
                        break;
                    case "MeiCaption2":
                        item.Top = @"1/5";
                        item.Height = @"1/5";
                        break;
                    case "MeiCaption3":
                        item.Top = @"2/5";
                        item.Height = @"1/5";
                        break;
                    case "MeiCaption4":
                        item.Top = @"3/5";
                        item.Height = @"1/5";
                        break;
                    default:
                        item.Top = @"0";
                        item.Height = @"1/5";
                        break;
                    }

                });
            } else if (showCaptionCount == 2) {
                // The same scheme in quarters: the first quarter for the other items, MeiCaption2
                // and MeiCaption3 in the next two, and Line over three quarters.
                builder.HeaderItems.ForEach(delegate(OutputItem item) {
                    if (item.RowType != "Caption") {
                        return;
                    }
                    switch (item.Name) {
                    case "Line":
                        item.Top = "0";
                        item.Height = @"3/4";
                        break;
                    case "MeiCaption2":
                        item.Top = @"1/4";
                        item.Height = @"1/4";
                        break;
                    case "MeiCaption3":
                        item.Top = @"1/2";
                        item.Height = @"1/4";
                        break;
                    default:
                        item.Top = @"0";
                        item.Height = @"1/4";
                        break;
                    }

                });
            } else if (showCaptionCount == 1) {
                // The same scheme in thirds: the other items on top, MeiCaption2 below them, and
                // Line over two thirds.
                builder.HeaderItems.ForEach(delegate(OutputItem item) {
                    if (item.RowType != "Caption") {
                        return;
                    }
                    switch (item.Name) {
                    case "Line":
                        item.Top = "0";
                        item.Height = @"2/3";
                        break;
                    case "MeiCaption2":
                        item.Top = @"1/3";
                        item.Height = @"1/3";
                        break;
                    default:
                        item.Top = @"0";
                        item.Height = @"1/3";
                        break;
                    }
                });
            } else {
                builder.HeaderItems.ForEach(delegate(OutputItem item) {
                    if (item.RowType != "Caption") {
                        return;
                    }
                    switch (item.Name) {
                    case "Line":
                        item.Top = "0";
                        item.Height = @"2/3";
                        break;
                    default:
                        // With no captions, items other than Line are 1/3 tall and start at 1/6.
                        // They end at 1/2, so they sit centred within Line's 2/3.
                        item.Top = @"1/6";
                        item.Height = @"1/3";
                        break;
                    }
                });
            }
        }

        /// <summary>
        /// 列の桁数を調整する
        /// </summary>
        /// <param name="editor">ユーザー編集オブジェクト</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor) {
            // An eight-digit slip number gives base 8, any other setting gives 6. The column is
            // one digit wider than its base.
            int columnBaseColumns = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Eight ? 8 : 6;
            // Applied for every MeisaiSyoshiki, Tanpyo included.
            editor.SetColumnDigits("ColDenpyoNo", columnBaseColumns + 1, columnBaseColumns);
        }

        /// <summary>
        /// 非表示とするカラムを返します。
        /// </summary>
        /// <returns>非表示とするカラム名一覧</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames() {
            // Columns are hidden only for Hyoye; for every other MeisaiSyoshiki the list stays
            // empty.
            List<string> columns = new List<string>();

            // ColIrisu and ColHakosu are hidden together when IsIriHako is off. ColTani is hidden
            // on its own when IsTani is off.
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hyoye && !m_Condition.IsIriHako) {
                columns.Add("ColIrisu");
                columns.Add("ColHakosu");
            }

            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hyoye && !m_Condition.IsTani) {
                columns.Add("ColTani");
            }

            return columns;
        }

        /// <summary>
        /// 非表示とするセルを返します。
        /// </summary>
        /// <returns>非表示とする名前</returns>
        protected override IEnumerable<string> GetInvisibleCellNames() {
            List<string> cells = new List<string>();

            int showCaptionCount = (new List<bool> {
                m_Condition.IsSyohinMei2
                , m_Condition.IsKikakuColorSize
                , m_Condition.IsBiko
            }).Count(outputs => outputs);

            // Caption cells are hidden from the highest number down, so the visible ones are
            // MeiCaption2 through MeiCaption(count + 1). For example, a count of 1 adds
            // MeiCaption4 and MeiCaption3 and leaves MeiCaption2 shown; a count of 0 hides all
            // three.
            if (showCaptionCount < 3) {
                cells.Add("MeiCaption4");
            }
            if (showCaptionCount < 2) {
                cells.Add("MeiCaption3");
            }
            if (showCaptionCount < 1) {
                cells.Add("MeiCaption2");
            }
            return cells;
        }

        /// <summary>
        /// Moves and sizes header and body items from the condition and from column widths read
        /// with GetColumnWidth.
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            //得意先名の調整
            OutputItem seikyusakiMei2 = editor.GetHeaderItem("SeikyusakiMei2");
            // The second customer name moves right of its designed Left by (TokuisakiKeta + 2) ×
            // 22.5, e.g. 6 digits adds 180. float.Parse needs that Left to be a plain number.
            float seikyusakiMei2Left = (m_Condition.SysInfo.TokuisakiKeta + 2) * 22.5f;
            seikyusakiMei2.Left = (float.Parse(seikyusakiMei2.Left) + seikyusakiMei2Left).ToString();

            float xLeft = 0;
            // 入金名、決済手数料キャプション、差引入金額キャプションの位置の調整
            xLeft = 0;
            // xLeft is the total width of the columns before the payment captions: ColDenku for
            // Tanpyo only, then ColHizuke and ColDenpyoNo.
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                xLeft += editor.GetColumnWidth("ColDenku");
            }
            xLeft += editor.GetColumnWidth("ColHizuke");
            xLeft += editor.GetColumnWidth("ColDenpyoNo");
            string sLeft = xLeft.ToString();

            // All three captions start at xLeft, e.g. Hizuke 300 plus DenpyoNo 315 gives 615.
            editor.GetBodyItem("NyukinMei").Left = sLeft;
            editor.GetBodyItem("KessaiFeeCaption").Left = sLeft;
            editor.GetBodyItem("SashihikiNyukingakuCaptionAndKessaibi").Left = sLeft;

            // hardwareKeta sets KessaikaisyaMei's width at 22.5 per unit. It is 40 for Tanpyo;
            // otherwise it is 41, plus 14 with IsIriHako and plus 4 with IsTani, giving 41 to 59.
            int hardwareKeta= 0;
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                hardwareKeta = 40;

                // ZeiUchiwakeCaption and ZeiUchiwake take the captions' Left only for Tanpyo.
                editor.GetBodyItem("ZeiUchiwakeCaption").Left = sLeft;
                editor.GetBodyItem("ZeiUchiwake").Left = sLeft;
            } else {
                hardwareKeta = 41 + (m_Condition.IsIriHako ? 14 : 0) + (m_Condition.IsTani ? 4 : 0);
            }

            // KessaikaisyaMei sits 405 past xLeft; KessaiTekiyo, when moved, sits 585 past it.
            editor.GetBodyItem("KessaikaisyaMei").Left = (xLeft + 405f).ToString();

            // For example, Tanpyo gives 40 × 22.5 = 900, and IsIriHako alone gives 55 × 22.5 =
            // 1237.5.
            editor.GetBodyItem("KessaikaisyaMei").Width = (hardwareKeta * 7.5f * 3f).ToString();
            // This checks Paper, not MeisaiSyoshiki. With Tanpyo paper, KessaiTekiyo keeps its
            // designed place and width.
            if (m_Condition.Paper != YoshiType.Tanpyo) {
                editor.GetBodyItem("KessaiTekiyo").Left = (xLeft + 585f).ToString();
                editor.GetBodyItem("KessaiTekiyo").Width = 675f.ToString();
            }

            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hyoye) {

                // Recomputed without ColDenku, so the Hyoye name captions and name lines start
                // after ColHizuke and ColDenpyoNo.
                xLeft = 0;
                xLeft += editor.GetColumnWidth("ColHizuke");
                xLeft += editor.GetColumnWidth("ColDenpyoNo");
                sLeft = xLeft.ToString();

                // 商品名
                int showCaptionCount = (new List<bool> {
                        m_Condition.IsSyohinMei2
                        , m_Condition.IsKikakuColorSize
                        , m_Condition.IsBiko
                    }).Count(outputs => outputs);
                // Only items that the caption count leaves visible are moved. With two captions
                // UriageMei2 always moves, joined by UriageSyohinMei2 when IsSyohinMei2 is set or
                // by UriageMei3 otherwise. With one caption only UriageSyohinMei2 or UriageMei2
                // moves, chosen by the same flag. With none, nothing moves.
                if (showCaptionCount == 3) {
                    editor.GetHeaderItem("MeiCaption2").Left = sLeft;
                    editor.GetHeaderItem("MeiCaption3").Left = sLeft;
                    editor.GetHeaderItem("MeiCaption4").Left = sLeft;
                    editor.GetBodyItem("UriageSyohinMei2").Left = sLeft;
                    editor.GetBodyItem("UriageMei2").Left = sLeft;
                    editor.GetBodyItem("UriageMei3").Left = sLeft;
                } else if (showCaptionCount == 2) {
                    editor.GetHeaderItem("MeiCaption2").Left = sLeft;
                    editor.GetHeaderItem("MeiCaption3").Left = sLeft;
                    editor.GetBodyItem("UriageMei2").Left = sLeft;
                    if (m_Condition.IsSyohinMei2) {
                        editor.GetBodyItem("UriageSyohinMei2").Left = sLeft;
                    } else {
                        editor.GetBodyItem("UriageMei3").Left = sLeft;
                    }
                } else if (showCaptionCount == 1) {
                    editor.GetHeaderItem("MeiCaption2").Left = sLeft;
                    if (m_Condition.IsSyohinMei2) {
                        editor.GetBodyItem("UriageSyohinMei2").Left = sLeft;
                    } else {
                        editor.GetBodyItem("UriageMei2").Left = sLeft;
                    }
                }
                // With IsTani on, NebikiTani is tied to ColTani instead of its designed column
                // type.
                if (m_Condition.IsTani) {
                    editor.GetBodyItem("NebikiTani").ColumnType = "ColTani";
                }
            }

            // The footer spans the form's columns: seven for Tanpyo, starting at ColDenku, and ten
            // otherwise, from ColHizuke through ColNyukingaku.
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                float footerWidth = 0;
                footerWidth += editor.GetColumnWidth("ColDenku");
                footerWidth += editor.GetColumnWidth("ColHizuke");
                footerWidth += editor.GetColumnWidth("ColDenpyoNo");
                footerWidth += editor.GetColumnWidth("ColTekiyoMei");
                footerWidth += editor.GetColumnWidth("ColUriage");
                footerWidth += editor.GetColumnWidth("ColSyohizei");
                footerWidth += editor.GetColumnWidth("ColNyukingaku");
                editor.GetBodyItem("NonyusakiCodeMei").Width = footerWidth.ToString();
            } else {
                float footerWidth = 0;
                footerWidth += editor.GetColumnWidth("ColHizuke");
                footerWidth += editor.GetColumnWidth("ColDenpyoNo");
                footerWidth += editor.GetColumnWidth("ColMei");
                footerWidth += editor.GetColumnWidth("ColIrisu");
                footerWidth += editor.GetColumnWidth("ColHakosu");
                footerWidth += editor.GetColumnWidth("ColSuryo");
                footerWidth += editor.GetColumnWidth("ColTani");
                footerWidth += editor.GetColumnWidth("ColTanka");
                footerWidth += editor.GetColumnWidth("ColUriage");
                footerWidth += editor.GetColumnWidth("ColNyukingaku");
                editor.GetBodyItem("NonyusakiCodeMei").Width = footerWidth.ToString();
            }

            // 摘要・商品名2の調整
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hyoye) {
                // Every TekiyoMei and UriageSyohinMei2 item, in any row, gets the combined width
                // of the six columns ColMei through ColTanka.
                var ts = editor.BodyItems.FindAll(item => {
                    return item.Name == "TekiyoMei"
                    || item.Name == "UriageSyohinMei2";
                });
                xLeft = 0;
                xLeft += editor.GetColumnWidth("ColHizuke");
                xLeft += editor.GetColumnWidth("ColDenpyoNo");
                sLeft = xLeft.ToString();
                float newWidth = 0f;
                newWidth += editor.GetColumnWidth("ColMei");
                newWidth += editor.GetColumnWidth("ColIrisu");
                newWidth += editor.GetColumnWidth("ColHakosu");
                newWidth += editor.GetColumnWidth("ColSuryo");
                newWidth += editor.GetColumnWidth("ColTani");
                newWidth += editor.GetColumnWidth("ColTanka");
                // Only TekiyoMei items are moved to xLeft. UriageSyohinMei2 keeps the Left set in
                // the caption-count branch above, or its designed Left if that branch did not move
                // it.
                foreach (OutputItem t in ts) {
                    if (t.Name != "UriageSyohinMei2") {
                        t.Left = sLeft;
                    }
                    t.Width = newWidth.ToString();
                }
            }
        }
    }
}
