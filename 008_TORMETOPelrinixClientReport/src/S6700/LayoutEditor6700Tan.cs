/*
 * Sets up the single-sheet layout of the S6700 transfer request on top of the 0.75 horizontal
 * scaling done by the base edit. It fixes the page header height and picks each row height by row
 * type name. It then sets a height and a Top for every header and body item through
 * AdjustRowPitchValue. Items named in the branches get fixed Top values, and every other item has
 * its stored Top divided by 51 before conversion. Hidden cells come unchanged from the base.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// S6700：振込依頼書　単票　列組エディタ
    /// </summary>
    internal class LayoutEditor6700Tan : LayoutEditorS6700
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        public LayoutEditor6700Tan(BES6700Condition beCondition)
            : base(beCondition)
        {
        }

        /// <summary>
        /// 非表示セル指定
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // Yields the empty list built by the base, so no cells are hidden.
            return base.GetInvisibleCellNames() as List<string>;
        }


        /// <summary>
        /// 列組エディタの編集イベント
        /// </summary>
        /// <param name="builder">パターンを読み込んだエディタ</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // Applies the shared horizontal scaling; the code below only sets heights and Top
            // values, so the two steps do not overwrite each other.
            base.OnEdit(builder);

            // ヘッダ行　合計　セル
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(13.668f);

            // ボディ行（２）部分
            builder.RowTypes.ForEach(row =>
            {
                // Unlike the continuous form, RowBlank2 and RowKaisyaKozaTotal get different
                // heights here, and the default is 2.833 rather than 3.
                switch (row.TypeName)
                {
                    case "RowPageTotal":
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(2.5f);
                        break;

                    case "RowKaisyaKozaTotal":
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(1f);
                        break;

                    case "RowBlank2":
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(0.837f);
                        break;

                    default:
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(2.833f);
                        break;
                }
            });

            // ヘッダ行（項目）
            builder.HeaderItems.ForEach(headerItem =>
            {
                // Header and body items use AdjustRowPitchValue, while the row heights above use
                // SetRowValue.
                headerItem.Height = AdjustDesignValues.AdjustRowPitchValue(1f).ToString();
                // The date and page items, which the base edit gave letter spacing instead of
                // scaling, share Top 9.5 with CompanyTel. Any header item not named here falls
                // back to its stored Top divided by 51, and that Top must parse as a number.
                if (headerItem.Name == "ItakusyaMeiKana")
                {
                    headerItem.Top = AdjustDesignValues.AdjustRowPitchValue(7.25f).ToString();
                }
                else if (headerItem.Name == "ItakusyaMei")
                {
                    headerItem.Top = AdjustDesignValues.AdjustRowPitchValue(8.5f).ToString();
                }
                else if (headerItem.Name == "CompanyTel" || headerItem.Name == "DateYY" || headerItem.Name == "DateMM" ||
                         headerItem.Name == "DateDD" || headerItem.Name == "SoPage" || headerItem.Name == "Page")
                    headerItem.Top = AdjustDesignValues.AdjustRowPitchValue(9.5f).ToString();
                else
                    headerItem.Top = AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51)).ToString();
            });
            // ボディ行（項目）
            builder.BodyItems.ForEach(bodyItem =>
            {
                bodyItem.Height = AdjustDesignValues.AdjustRowPitchValue(1f).ToString();
                //上３行
                if (bodyItem.Name == "KinyukikanMeiRow1" || bodyItem.Name == "ShitenMeiRow1")
                {
                    bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue(0.5f).ToString();
                }
                else if (bodyItem.Name == "KinyukikanMeiRow2" || bodyItem.Name == "ShitenMeiRow2" ||
                    bodyItem.Name == "YokinSyumokuToza" || bodyItem.Name == "ShiharaisakiMeiRow2")
                {
                    bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue(1.833f).ToString();
                }
                else if (bodyItem.Name == "ShiharaisakiMeiRow1")
                {
                    bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue(1.083f).ToString();
                }

                //下３行
                else if (bodyItem.Name == "KozaBango" || (bodyItem.Name == "FurikomiKingaku" && bodyItem.RowType == "RowDefault") ||
                    (bodyItem.Name == "FurikomiTesuryo" && bodyItem.RowType == "RowDefault") || bodyItem.Name == "DenshinShitei")
                {
                    // Fixed Top values are chosen by item name alone, whatever the row type,
                    // except for FurikomiKingaku and FurikomiTesuryo. Those two take 0.917 only in
                    // RowDefault; in any other row type they keep their stored Top divided by 51.
                    bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue(0.917f).ToString();
                }
                else
                {
                    // For example, a stored Top of "51" becomes AdjustRowPitchValue(1); a
                    // non-numeric Top makes float.Parse throw.
                    bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue(float.Parse(bodyItem.Top) / 51).ToString();
                }
            });
        }
    }
}
