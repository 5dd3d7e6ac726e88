/*
 * Adapts a report layout to the BEH4B00Condition given to the constructor. One override sets the
 * width of the ColKey3 column from the Key3 item and the condition's digit settings. Another lists
 * the columns to hide, based on the condition's flags and SysInfo settings. The remaining
 * overrides hide no cells or rows and make no item adjustments. Every override reads the same
 * m_Condition field, which is never reassigned after construction.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    internal class LayoutEditorH4B00Tokui: PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Set once by the constructor and read by every override; nothing here checks it for null,
        /// so a null condition throws at the first override that dereferences it.
        /// </summary>
        private BEH4B00Condition m_Condition;

        public LayoutEditorH4B00Tokui(BEH4B00Condition condition)
        {
            m_Condition = condition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Each case adds 2 to a width setting of the condition, usually plus a SysInfo digit
            // count; for example, TorihikisakiWidthDigits 20 with TokuisakiKeta 6 gives 28 for
            // Tokuisaki.
            switch (m_Condition.Key3)
            {
                case KomokuID.Tokuisaki:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta + 2;
                    break;

                case KomokuID.B:
                case KomokuID.C:
                case KomokuID.D:
                case KomokuID.E:
                case KomokuID.F:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.TorihikisakiKubunWidthDigits + m_Condition.SysInfo.TokuisakiKubunKeta + 2;
                    break;

                case KomokuID.Bumon:
                    // Only this case adds 1 to the SysInfo digit count, so BumonWidthDigits 10
                    // with BumonKeta 4 gives 10 + 5 + 2 = 17, while Tantosya and CH with the same
                    // settings give 16.
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.BumonWidthDigits + (m_Condition.SysInfo.BumonKeta + 1) + 2;
                    break;

                case KomokuID.Tantosya:
                case KomokuID.CH:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.BumonWidthDigits + m_Condition.SysInfo.BumonKeta + 2;
                    break;

                case KomokuID.Shain:
                case KomokuID.CN:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.TantosyaWidthDigits + m_Condition.SysInfo.TantosyaKeta + 2;
                    break;

                case KomokuID.SestyuSakiKana:
                    // Unlike Syohin, this case adds no SysInfo digit count, only the 2.
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.TekiyoWidthDigits + 2;
                    break;

                case KomokuID.Syohin:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.TekiyoWidthDigits + m_Condition.SysInfo.TekiyoKeta + 2;
                    break;

                case KomokuID.ChokusosakiFuri:
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.ChokusosakiWidthDigits + m_Condition.SysInfo.ChokusosakiKeta + 2;
                    break;

                case KomokuID.ProjectFuri:
                    // Uses a fixed 16 where the other cases add a SysInfo digit count.
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.ProjectWidthDigits + 16 + 2;
                    break;

                default:
                    // Any Key3 value not listed above falls back to SonotaWidthDigits plus 2.
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.SonotaWidthDigits + 2;
                    break;
            }
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each check appends its name at most once, so no name repeats, and a condition with
            // every flag and setting enabled returns an empty list.
            var list = new List<String>();

            bool bArariekiUser = m_Condition.SysInfo.IsArariekiUser;
            if (!m_Condition.IsUriage) { list.Add("ColUriageTokuisaki"); }
            if (!m_Condition.IsHenpin) { list.Add("ColHenpin"); }
            if (!m_Condition.IsTeiseiNebiki) { list.Add("ColTeiseiNebiki"); }

            if (!m_Condition.IsZatsuUriage) { list.Add("ColZatsuUriage"); }
            if (!m_Condition.IsJunUriage) { list.Add("ColJunUriage"); }
            if (!m_Condition.IsSyozapi) { list.Add("ColSyozapi"); }

            if (!m_Condition.IsTorihikiGokei) { list.Add("ColTorihikiGokei"); }

            if (!m_Condition.IsSyohizei) { list.Add("ColSyohizeiTo"); }

            // These three columns are hidden whenever IsArariekiUser is false, whatever the
            // condition's own flags say; both must be true for a column to show.
            if (!bArariekiUser || !m_Condition.IsGenka) { list.Add("ColGenka"); }
            if (!bArariekiUser || !m_Condition.IsArarieki) { list.Add("ColArarieki"); }
            if (!bArariekiUser || !m_Condition.IsRiekiritsu) { list.Add("ColRiekiRitsu"); }

            // A column shows only when its SysInfo total setting is not Off and the matching
            // condition flag is true; either one alone hides it.
            if(m_Condition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku1){ list.Add("ColSyohinKomoku1"); }
            if(m_Condition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku2){ list.Add("ColSyohinKomoku2"); }
            if(m_Condition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off || !m_Condition.IsSyohinKomoku3){ list.Add("ColSyohinKomoku3"); }

            if(m_Condition.SysInfo.UriageKomoku1Gokei == OnOffType.Off || !m_Condition.IsUriageKomoku1){ list.Add("ColUriageKomoku1"); }
            if(m_Condition.SysInfo.UriageKomoku2Gokei == OnOffType.Off || !m_Condition.IsUriageKomoku2){ list.Add("ColUriageKomoku2"); }
            if(m_Condition.SysInfo.UriageKomoku3Gokei == OnOffType.Off || !m_Condition.IsUriageKomoku3){ list.Add("ColUriageKomoku3"); }

            return list;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // Returns an empty list, so this layout hides no cells by name.
            var list = new List<String>();

            return list;
        }

        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // Returns an empty list, so no rows are hidden for this layout.
            var list = new List<String>();

            return list;
        }

        /// <summary>
        /// Left empty, so only the ColKey3 width and the hidden columns differ for this layout.
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }
    }
}
