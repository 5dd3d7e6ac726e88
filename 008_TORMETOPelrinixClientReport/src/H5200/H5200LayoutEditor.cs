/*
 * Decides how the H5200 report layout is trimmed from a BEH5200Condition: each override of a base
 * layout editor hook reads only the condition stored by the constructor. Column and cell names to
 * hide are collected into lists from the condition's flags. Body lines on the balance column are
 * widened when the print flag is off, and the ColTokuisaki width is computed from condition and
 * system digit counts. The default row is switched after the base editing step runs.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// H5200‚V—p‚ца³ˆф—пѓЌѓCѓAѓEѓg•ТЏW
    /// </summary>
    class H5200LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Read by every override below; the constructor stores it without checks, so a null
        /// condition fails at the first member access.
        /// </summary>
        private readonly BEH5200Condition m_Condition = null;

        /// <summary>
        /// ◊қў©€тһЏ‚л,HigҢ{òT
        /// </summary>
        /// <param name="beCondition">ХсФz”х‚« н¶</param>
        public H5200LayoutEditor(BEH5200Condition beCondition)
        {
            this.m_Condition = beCondition;
        }

        #region ïtŊEƒЃƒ\ƒbƒh

        /// <summary>
        /// —с”ФЉ”‚ð‚±‚±‚Е“ЊЌ‡‚?Ф¶{
        /// </summary>
        /// <param name="editor">ПЦ’иҒ{”х‚«ҮRԧ{</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            //˜А•ьˆуҒ{‚Є‰ǖ€сЌХҮB–­–Ы–Ҝ
            if (!m_Condition.IsInsatsuFlg)
            {
                //”х‚«”ЪҒ{Ҥҗ””
                List<OutputItem> lines = editor.BodyItems.FindAll(delegate(OutputItem item)
                {
                    // Only body items that are both named Line and bound to ColSeikyuZandaka
                    // match; with the print flag off each gets width 1/1, and with it on the
                    // designed widths are kept.
                    return item.Name == "Line"
                        && item.ColumnType == "ColSeikyuZandaka";
                });
                if (lines != null)
                {
                    lines.ForEach(delegate(OutputItem line)
                    {
                        line.Width = "1/1";
                    });
                }
            }
        }

        /// <summary>
        /// ”сҢёҽ‚Њ—с–јҒ|\ЊѕҒ|А’иҒ|ПЬЉOҢХҮ\‚±‚±‚Е“ЊЌ‡‚з–©—їQ”÷ҒB
        /// </summary>
        /// <returns>”сڞјіш‰e—с‰ب–јЂ</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> columnNames = new List<string>();

            // Tokuisaki as the output target hides ColSeikyubi; each remaining check adds its
            // column only when that column's flag is off.
            if (m_Condition.OutputTarget == OutputTargetTMSJ.Tokuisaki)
            {
                columnNames.Add("ColSeikyubi");
            }

            //‘OүсگЯზ‰ب‚яਫ਼‰b‚«ҮB
            if (!m_Condition.IsZenkaiSeikyugaku)
            {
                columnNames.Add("ColZenkaiSeikyugaku");
            }

            //“Е—а‚«Ң°ҭЕ‘ғԧ{
            if (!m_Condition.IsNyukingaku)
            {
                // “а–NژЂҚBєŰേO Ћ‡єгڞќ’X®еҚx‹цП‚Ж·ΑҚZБjн‡
                columnNames.Add("ColNyukingaku");
                // Hiding ColNyukingaku always hides ColNyukinChoseigaku with it;
                // IsNyukinChoseigaku is consulted only while ColNyukingaku stays visible, so the
                // adjustment column never shows on its own.
                columnNames.Add("ColNyukinChoseigaku");
            }
            else if (!m_Condition.IsNyukinChoseigaku)
            {
                // ªєб‚H"ן.".ҚBєŰേO Ћ‡єгڞќ’X®еҚx‹цП‚Ж·ΑҚZБjн‡
                columnNames.Add("ColNyukinChoseigaku");
            }

            //Ре‘ЦКЧ‚M
            if (!m_Condition.IsKurikoshiKingaku)
            {
                columnNames.Add("ColKurikoshiKingaku");
            }

            //Е—¦•К“а–ѕ
            if (!m_Condition.IsZeiRitsuBetsuUchiwake)
            {
                columnNames.Add("ColZeiRitsu");
            }

            //”ғЏгҚB
            if (m_Condition.UriagedakaType == AmountDisplayType.NotDisplay)
            {
                // ColSyohizeiTo and ColUchiSyohizeiTo are never both visible: NotDisplay hides
                // both with ColUriagedaka, KazeiOnly keeps only ColUchiSyohizeiTo, and any other
                // value hides ColUchiSyohizeiTo, with KazeiZeikomi also hiding
                // ColZeikomiUriagedaka.
                columnNames.Add("ColUriagedaka");
                columnNames.Add("ColSyohizeiTo");
                columnNames.Add("ColUchiSyohizeiTo");
            }
            else if (m_Condition.UriagedakaType == AmountDisplayType.KazeiOnly)
            {
                columnNames.Add("ColUriagedaka");
                columnNames.Add("ColSyohizeiTo");
            }
            else
            {
                columnNames.Add("ColUchiSyohizeiTo");

                //‘ΕҢ™‚бԧ{
                if (m_Condition.UriagedakaType == AmountDisplayType.KazeiZeikomi)
                {
                    columnNames.Add("ColZeikomiUriagedaka");
                }
            }

            //—а‚ҺИϢ‹и
            if (!m_Condition.IsZandakaChosei)
            {
                columnNames.Add("ColZandakaChosei");
            }

            //‰ضЗzFüü—ŽrԖҚBҮB
            if (!m_Condition.IsKaisyuYoteibi)
            {
                columnNames.Add("ColKaisyuYoteibi");
            }

            //‰ضИϢ•ы–@
            if (!m_Condition.IsKaisyuHoho)
            {
                columnNames.Add("ColKaisyuHoho");
            }

            //“`•ЪҚР”ЏԧB
            if (!m_Condition.IsDenpyoMaisu)
            {
                columnNames.Add("ColDenpyoMaisu");
            }

            if (!m_Condition.IsSyohizeiChoseigaku)
            {
                //ҚBڠ•9‚­В—”ХО‰ы२ бԧB
                columnNames.Add("ColSyohizeiChoseigaku");
            }

            return columnNames;
        }

        /// <summary>
        /// ”сҢёҽ‚Њ“ХҰЃ‚М–јО–јҺТЂQ₧,ТЏức—яВ
        /// </summary>
        /// <returns>”сڞјіш‰e“ХҰЃ‚М–јО</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> names = new List<string>();

            //Хԝ‰ب–Ъ‚ӘҢм”‘“Г
            if (m_Condition.Key1 == KomokuID.None)
            {
                // Key1Title is hidden when no Key1 item is chosen, and InsatsuFlgCaption when the
                // print flag is off, the same flag SetColumnDigits checks.
                names.Add("Key1Title");
            }
            //˜А•ьˆуҒ{
            if (!m_Condition.IsInsatsuFlg)
            {
                //Ј‘J‚¦’յ’вЊeҮB
                names.Add("InsatsuFlgCaption");
            }

            return names;
        }

        /// <summary>
        /// CRıҒ|…=sѓEҒ[ѓvҒ|…=s’Үћ›.„Pá{
        /// </summary>
        /// <param name="editor">ПЦ’иҒ{”х‚«ҮRԧ{</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Width is TorihikisakiWidthDigits plus the system TokuisakiKeta plus 2, e.g. 20 + 6 +
            // 2 = 28; TorihikisakiDisplayDigits passes through unchanged, and both condition
            // values are the ones OutputDigitsDialogController.SetSetting writes.
            int tokuisakiWidthDigits = m_Condition.TorihikisakiWidthDigits
                                     + m_Condition.SysInfo.TokuisakiKeta
                                     + 2;
            editor.SetColumnDigits("ColTokuisaki",
                                    tokuisakiWidthDigits,
                                    m_Condition.TorihikisakiDisplayDigits);
        }

        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            // The base edit runs first, so the row change below is applied to the layout as the
            // base step leaves it.
            base.OnEdit(editor);

            //Е—¦•К“а–ѕ—L‚иҒіС‘‹ч‘д―ЂкEExcelڋVүүЅЯԶ
            RowType rowType = editor.RowTypes.Find("RowDefault");
            // RowDefault becomes the default row type only when the tax-rate breakdown is off and
            // the design is not an Excel one; otherwise its Default flag is left untouched.
            if (!m_Condition.IsZeiRitsuBetsuUchiwake && !editor.IsExcelDesign)
            {
                rowType.Default = true;
            }
        }

        #endregion
    }
}
