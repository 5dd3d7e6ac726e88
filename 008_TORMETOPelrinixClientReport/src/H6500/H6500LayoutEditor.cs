/*
 * Adjusts the H6500 report layout from the condition passed to the constructor. It hides the
 * ColSyubetsu column unless the output type is Nyukin, and hides the Key1Title cell when Key1 is
 * Nashi. It also sizes the ColTokuisaki column so the customer code and name fit.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
    /// <summary>
    /// 債権明細表のレイアウトエディタです。
    /// </summary>
    internal class H6500LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Every override reads this condition without a null check, so passing null to the
        /// constructor makes them throw.
        /// </summary>
        private readonly BEH6500Condition m_Condition;

        public H6500LayoutEditor(BEH6500Condition beCondition)
        {
            m_Condition = beCondition;
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var invisibleColumn = new List<string>();

            if (m_Condition.Syubetsu != OutputSaikenSaimuType.Nyukin)
                invisibleColumn.Add("ColSyubetsu");

            return invisibleColumn;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var invisibleCell = new List<string>();

            if (m_Condition.Key1 == KomokuID.Nashi)
                invisibleCell.Add("Key1Title");

            return invisibleCell;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The column width adds the name width, the customer code digits and 2; for example, a
            // width of 20 with TokuisakiKeta 6 gives 28. TorihikisakiDisplayDigits is passed
            // separately as the digits actually shown.
            var totalDigit = (m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta + 2);

            editor.SetColumnDigits("ColTokuisaki", totalDigit, m_Condition.TorihikisakiDisplayDigits);
        }
    }
}
