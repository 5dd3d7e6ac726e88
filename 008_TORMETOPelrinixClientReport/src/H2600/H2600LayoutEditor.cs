/*
 * Adjusts the H2600 report layout from a BEH2600Condition. It picks the default row type for
 * tabular output, sizes the ColKey3 column by the kind of third key (Key3), and lists the count,
 * amount and item columns to hide. Both fields are set once in the constructor and are only read
 * by the three overrides.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
	internal class H2600LayoutEditor : PelrinixReportLayoutEditor
	{
        private readonly BEH2600Condition m_Condition;
        /// <summary>
        /// When false, SetRowDigits leaves the row types' Default flags as the layout defines them.
        /// </summary>
        private readonly bool m_IsTabular;

        public H2600LayoutEditor(BEH2600Condition beCondition, bool isTabular)
		{
            m_Condition = beCondition;
            m_IsTabular = isTabular;
		}

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // The three-line row is chosen only when all of these hold: a Kikaku, Color or Size
            // item is printed, SyohinMei2 is printed, and Key3 is Syohin. For example, IsColor,
            // IsSyohinMei2 and Key3 Syohin give RowDefault_3Line, while the same flags with Key3
            // Tokuisaki stay on RowDefault.
            string sKaraRow = "RowDefault";

            if (m_IsTabular)
            {
                if ((m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize) &&
                    (m_Condition.IsSyohinMei2 && m_Condition.Key3 == KomokuID.Syohin))
                {
                    sKaraRow = "RowDefault_3Line";
                }

                // Both candidates are cleared before the chosen one is set, so exactly one of the
                // two rows ends up as the default, whichever one the layout had marked.
                editor.RowTypes["RowDefault"].Default = false;
                editor.RowTypes["RowDefault_3Line"].Default = false;
                editor.RowTypes[sKaraRow].Default = true;
            }

            // The base implementation runs only after the default row has been chosen.
            return base.SetRowDigits(editor);
        }

		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			int nWidthDigits;

            // The width is normally the SysInfo code digits plus the name width for that kind of
            // key plus 2. The first branch that matches Key3 wins, and any key not listed falls
            // back to SonotaWidthDigits + 2. For example, Tokuisaki with TokuisakiKeta 8 and
            // TorihikisakiWidthDigits 30 gives 8 + 30 + 2 = 40.
            if (m_Condition.Key3 == KomokuID.Tokuisaki)
			{
				nWidthDigits = m_Condition.SysInfo.TokuisakiKeta + m_Condition.TorihikisakiWidthDigits + 2;
			}
            else if (m_Condition.Key3 == KomokuID.Syohin)
			{
                // Without the product code, the width is the product information width alone, with
                // no code digits and no extra 2.
                if (m_Condition.IsScd)
				{
                    nWidthDigits = m_Condition.SysInfo.SyohinKeta + m_Condition.SyohinInfoWidthDigits + 2;
				}
				else
				{
                    nWidthDigits = m_Condition.SyohinInfoWidthDigits;
				}
			}
            else if (m_Condition.Key3 == KomokuID.UriageBumon)
			{
                // For example, BumonKeta 3 and BumonWidthDigits 20 give 20 + (3 + 1) + 2 = 26.
                nWidthDigits = m_Condition.BumonWidthDigits + (m_Condition.SysInfo.BumonKeta + 1) + 2;
			}
            else if (m_Condition.Key3 == KomokuID.UriageTantou || m_Condition.Key3 == KomokuID.MitsumoriTantou)
			{
                nWidthDigits = m_Condition.SysInfo.BumonKeta + m_Condition.BumonWidthDigits + 2;
			}
            else if (m_Condition.Key3 == KomokuID.SeiyakuTantou || m_Condition.Key3 == KomokuID.CancelTantou)
			{
                nWidthDigits = m_Condition.SysInfo.TantosyaKeta + m_Condition.TantosyaWidthDigits + 2;
			}
            else if (m_Condition.Key3 == KomokuID.KokyakuKubun1 || m_Condition.Key3 == KomokuID.KokyakuKubun2 ||
                     m_Condition.Key3 == KomokuID.KokyakuKubun3 || m_Condition.Key3 == KomokuID.KokyakuKubun4 || 
                     m_Condition.Key3 == KomokuID.KokyakuKubun5)
            {
                nWidthDigits = m_Condition.SysInfo.TokuisakiKubunKeta + m_Condition.TorihikisakiKubunWidthDigits + 2;
            }
            else if (m_Condition.Key3 == KomokuID.SyohinKubun1 || m_Condition.Key3 == KomokuID.SyohinKubun2 ||
                     m_Condition.Key3 == KomokuID.SyohinKubun3 || m_Condition.Key3 == KomokuID.SyohinKubun4 ||
                     m_Condition.Key3 == KomokuID.SyohinKubun5)
			{
                nWidthDigits = m_Condition.SysInfo.SyohinKubunKeta + m_Condition.SyohinKubunWidthDigits + 2;
			}
            else if (m_Condition.Key3 == KomokuID.Teiki)
            {
                nWidthDigits = m_Condition.SysInfo.TekiyoKeta + m_Condition.YokenWidthDigits + 2;
            }
            else if (m_Condition.Key3 == KomokuID.Tekiyo)
            {
                // Unlike Teiki above, Tekiyo adds no code digits.
                nWidthDigits = m_Condition.YokenWidthDigits + 2;
            }
            else if (m_Condition.Key3 == KomokuID.PJNO)
            {
                nWidthDigits = m_Condition.ProjectWidthDigits + 10 + 8;
            }
            else
			{
                nWidthDigits = m_Condition.SonotaWidthDigits + 2;
			}

            // Only ColKey3 is resized here.
            editor.ColumnTypes["ColKey3"].WidthDigits = nWidthDigits;
		}

        /// <summary>
        /// 非表示項目を取得する
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // A name is added for each column that should not be printed, so an empty list leaves
            // every listed column visible.
            var result = new List<string>();

            if (!m_Condition.IsSeiyakusu)
            {
                result.Add("ColSeiyakusu");
            }

            if (!m_Condition.IsSeiyakudaka)
            {
                result.Add("ColSeiyakudaka");
            }

            if (!m_Condition.IsCancelsu)
            {
                result.Add("ColCancelsu");
            }

            if (!m_Condition.IsCanceldaka)
            {
                result.Add("ColCanceldaka");
            }

            if (!m_Condition.IsMitsumoriZansu)
            {
                result.Add("ColMitsumoriZansu");
            }

            if (!m_Condition.IsMitsumoriZandaka)
            {
                result.Add("ColMitsumoriZandaka");
            }

            // Each of the six item columns is shown only when its SysInfo total setting is On and
            // the user checked it. A SysInfo value of Off hides the column even when the item is
            // checked in ItemSelectDialog.
            if (m_Condition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off ||
                !m_Condition.IsSyohinKomoku1)
            {
                result.Add("ColSyohinKomoku1");
            }

            if (m_Condition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off ||
                !m_Condition.IsSyohinKomoku2)
            {
                result.Add("ColSyohinKomoku2");
            }

            if (m_Condition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off ||
                !m_Condition.IsSyohinKomoku3)
            {
                result.Add("ColSyohinKomoku3");
            }

            if (m_Condition.SysInfo.UriageKomoku1Gokei == OnOffType.Off ||
                !m_Condition.IsUriageKomoku1)
            {
                result.Add("ColUriageKomoku1");
            }

            if (m_Condition.SysInfo.UriageKomoku2Gokei == OnOffType.Off ||
                !m_Condition.IsUriageKomoku2)
            {
                result.Add("ColUriageKomoku2");
            }

            if (m_Condition.SysInfo.UriageKomoku3Gokei == OnOffType.Off ||
                !m_Condition.IsUriageKomoku3)
            {
                result.Add("ColUriageKomoku3");
            }

            return result;
        }
	}
}
