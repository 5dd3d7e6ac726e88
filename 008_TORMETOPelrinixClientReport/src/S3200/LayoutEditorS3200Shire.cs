/*
 * Shapes a report layout from the BES3200Condition passed to the constructor, which is the only
 * state its overrides share. System digit settings size the code columns and the product-name
 * column. The condition's flags produce lists of column and cell names to hide. Summed column
 * widths place the secondary product-name and spec rows and the DenpyoTotal labels.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// Layout editor for the S3200 report, overriding the column-digit, visibility and
    /// item-adjustment hooks of PelrinixReportLayoutEditor.
    /// </summary>
    internal class LayoutEditorS3200Shire : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Set once in the constructor and only read by every override below.
        /// </summary>
        private readonly BES3200Condition m_Condition;
        public LayoutEditorS3200Shire(BES3200Condition beCondition)
        {
            m_Condition = beCondition;
        }

        /// <summary>
        /// For each code column the first digit argument is one more than the second. The
        /// product-name column adds two instead.
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // OnGye6Digit gives 6 and any other value gives 8, so ColChumonNo gets (7, 6) or (9,
            // 8).
            var denpyoKeta =
                m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.OnGye6Digit
                    ? 6
                    : 8;
            editor.SetColumnDigits("ColChumonNo", denpyoKeta + 1, denpyoKeta);

            editor.SetColumnDigits("ColBumonCode",
                m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            editor.SetColumnDigits("ColTantosyaCode",
                m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            editor.SetColumnDigits("ColSokoCode",
                m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);

            // With IsScd set, the product-code digits plus 2 are added to the name width. For
            // example, SyohinMeiWidthDigits 20 and SyohinKeta 10 give ColKey3 (34, 32), while
            // without IsScd it gets (22, 20).
            var scdAdd = m_Condition.IsScd ? (m_Condition.SysInfo.SyohinKeta + 2) : 0;
            editor.SetColumnDigits(
                "ColKey3", m_Condition.SyohinMeiWidthDigits + scdAdd + 2,
                m_Condition.SyohinMeiWidthDigits + scdAdd);
        }

        /// <summary>
        /// Builds the list by adding one or two column names for each display flag that is false.
        /// With every flag true and inventory management on, the list is empty.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // ColHachuKingakuZeikomiMark is added by two separate checks, so it can appear twice
            // when both flags are false.
            var names = new List<string>();
            if (!m_Condition.IsBmnTan)
            {
                names.Add("ColBumonCode");
                names.Add("ColTantosyaCode");
            }
            // Either the flag being off or inventory management (ZaikoKanri) being Off is enough
            // to hide the warehouse column.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                names.Add("ColSokoCode");
            }
            if (!m_Condition.IsTaniKubun)
            {
                names.Add("ColTaniKubun");
            }
            if (!m_Condition.IsIriHako)
            {
                names.Add("ColIrisu");
                names.Add("ColHakosu");
            }
            if (!m_Condition.IsTani)
            {
                names.Add("ColTani");
            }
            if (!m_Condition.IsTaniKubun1HachusuTani)
            {
                names.Add("ColTaniKubun1JuchuHachuSu");
                names.Add("ColTaniKubun1Tani");
            }
            if (!m_Condition.IsHacKingaku)
            {
                names.Add("ColHachuKingaku_ZeikomiMark");
                names.Add("ColHachuKingakuZeikomiMark");
            }
            if (!m_Condition.IsZeikomiKingakuMark)
            {
                names.Add("ColHachuKingakuZeikomiMark");
            }
            if (!m_Condition.IsZeiRitsu)
            {
                names.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                names.Add("ColZeiRitsuMark");
            }
            if (!m_Condition.IsZei)
            {
                names.Add("ColSyohiZeiTo");
            }
            if (!m_Condition.IsNyukaMark)
            {
                names.Add("ColNyukaMark");
            }
            if (!m_Condition.IsHacZansu)
            {
                names.Add("ColHachuZansu");
            }
            if (!m_Condition.IsHacZandaka)
            {
                names.Add("ColHachuZandaka");
            }
            if (!m_Condition.IsTaniKubun1HacZansu)
            {
                names.Add("ColTaniKubun1JuchuHachuZansu");
            }
            if (!m_Condition.IsSKomoku1)
            {
                names.Add("ColSyohinKomoku1");
            }
            if (!m_Condition.IsSKomoku2)
            {
                names.Add("ColSyohinKomoku2");
            }
            if (!m_Condition.IsSKomoku3)
            {
                names.Add("ColSyohinKomoku3");
            }
            if (!m_Condition.IsRKomoku1)
            {
                names.Add("ColShireKomoku1");
            }
            if (!m_Condition.IsRKomoku2)
            {
                names.Add("ColShireKomoku2");
            }
            if (!m_Condition.IsRKomoku3)
            {
                names.Add("ColShireKomoku3");
            }
            if (!m_Condition.IsBiko)
            {
                names.Add("ColBiko");
            }
            return names;
        }

        /// <summary>
        /// Returns header and body cell names to hide, judged by the key and date settings and by
        /// the product detail flags.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();
            if (m_Condition.Key1 == KomokuID.NoNashi)
            {
                names.Add("Key1Title");
            }
            // TitleAnother is hidden if either of the two date conditions is empty, not only when
            // both are.
            if (m_Condition.IsCalcDateEmpty || m_Condition.IsNokiDateEmpty)
            {
                names.Add("TitleAnother");
            }
            if (!m_Condition.IsSyohinMei2)
            {
                names.Add("SyohinMei2Caption");
                names.Add("SyohinMei2");
            }
            // The spec/color/size caption and value are hidden only when all three flags are
            // false. Any one of them keeps both visible.
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
            {
                names.Add("Kikaku_Color_SizeCaption");
                names.Add("Kikaku_Color_Size");
            }
            return names;
        }

        /// <summary>
        /// Always returns an empty list, so this report hides no rows.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        /// <summary>
        /// Positions the wide body items by summing column widths read from the editor. Left and
        /// Width are strings, so the float sums are converted with ToString.
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // fieldWidth is the total width of the leading columns, used as the left offset for
            // the items below. ColKey3Code is included only when IsScd is set.
            var fieldWidth = 0f;
            fieldWidth += editor.GetColumnWidth("ColHoho");
            fieldWidth += editor.GetColumnWidth("ColHachubi");
            fieldWidth += editor.GetColumnWidth("ColNoki");
            fieldWidth += editor.GetColumnWidth("ColChumonNo");
            fieldWidth += editor.GetColumnWidth("ColBumonCode");
            fieldWidth += editor.GetColumnWidth("ColTantosyaCode");
            fieldWidth += editor.GetColumnWidth("ColSokoCode");
            if (m_Condition.IsScd)
            {
                fieldWidth += editor.GetColumnWidth("ColKey3Code");
            }
            var fieldWidthText = fieldWidth.ToString();

            // All item columns from ColKey3 to ColBiko. The order matters, because the DenpyoTotal
            // width below uses the first nine.
            var itemColumnNames = new List<string>
            {
                "ColKey3",
                "ColTaniKubun", "ColIrisu", "ColHakosu", "ColHachusu", "ColTani",
                "ColTaniKubun1JuchuHachuSu", "ColTaniKubun1Tani", "ColTanka",
                "ColHachuKingaku_ZeikomiMark", "ColHachuKingakuZeikomiMark",
                "ColZeiRitsu_KeigenZeiRitsuMark", "ColZeiRitsuMark", "ColSyohiZeiTo", "ColNyukaMark",
                "ColHachuZansu", "ColTaniKubun1JuchuHachuZansu", "ColHachuZandaka",
                "ColSyohinKomoku1", "ColSyohinKomoku2", "ColSyohinKomoku3",
                "ColShireKomoku1", "ColShireKomoku2", "ColShireKomoku3", "ColBiko",
            };
            var itemWidth = 0f;
            foreach (var col in itemColumnNames)
            {
                itemWidth += editor.GetColumnWidth(col);
            }
            // SyohinMei2 and Kikaku_Color_Size start at fieldWidth and span all item columns. The
            // header caption only has its Left moved.
            var smallItem = editor.GetBodyItem("SyohinMei2");
            smallItem.Left = fieldWidthText;
            smallItem.Width = itemWidth.ToString();
            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = fieldWidthText;
            var smallItem2 = editor.GetBodyItem("Kikaku_Color_Size");
            smallItem2.Left = fieldWidthText;
            smallItem2.Width = itemWidth.ToString();

            // The first nine names run from ColKey3 through ColTanka, so the total labels end at
            // the right edge of the unit-price column.
            var itemWidthUntilColumn = itemColumnNames.Take(9)
                .Sum(col => editor.GetColumnWidth(col))
                .ToString();
            // Every body item named DenpyoTotal gets the same Left and Width.
            foreach (var smallItemLabel in 
                editor.BodyItems.FindAll(item => item.Name == "DenpyoTotal")
            )
            {
                smallItemLabel.Left = fieldWidthText;
                smallItemLabel.Width = itemWidthUntilColumn;
            }
        }
    }
}
