/*
 * Edits the S5500 report layout from the condition it is given. It hides the Key1Title cell when
 * no first key is chosen and sets the width and display digits of the ColShiharaisaki column.
 */
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    /// <summary>
    ///  買掛金元帳（総括）のレイアウト編集クラスです。
    /// </summary>
    /// <remarks>
    ///  買掛金元帳（総括）のレイアウト編集クラスです。
    /// </remarks>
    internal class S5500LayoutEditor : PelrinixReportLayoutEditor
    {
        private readonly BES5500Condition m_Condition;

        public S5500LayoutEditor(BES5500Condition beCondition)
        {
            m_Condition = beCondition;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();
            if (m_Condition.Key1 == KomokuID.None)
            { names.Add("Key1Title"); }
            return names;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The column width is the customer width digits plus SysInfo.ShireKeta plus 2; for
            // example, width 10 and ShireKeta 6 give 18. The display digits are passed through
            // unchanged.
            var Kotei = this.m_Condition.TorihikisakiWidthDigits + this.m_Condition.SysInfo.ShireKeta + 2;
            editor.SetColumnDigits("ColShiharaisaki", Kotei, m_Condition.TorihikisakiDisplayDigits);

        }
    }
}
