/*
 * Sets the ColKey3 column width from the condition's third key. It uses the same per-key formulas
 * as the product-breakdown editor, but has no Syohin, Lot or MicroCode branches. It does not
 * override SetRowDigits, so row types keep whatever the base editor sets.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    internal class LayoutEditorS2400Syuka : PelrinixReportLayoutEditor
    {
        /// <summary>集計条件</summary>
        BES2400Condition m_Condition;

        /// <summary>
        /// The condition is the only state kept. SetColumnDigits reads it each time it runs.
        /// </summary>
        public LayoutEditorS2400Syuka(BES2400Condition condition)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 列の桁数
        /// </summary>
        /// <param name="editor"></param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            int len;
            // Example: a Tantosya key with TantosyaKeta 5 and TantosyaWidthDigits 20 gives 5 + 2 +
            // 20 = 27.
            if (m_Condition.Key3 == KomokuID.Tokuisaki)
            {
                len = m_Condition.SysInfo.SyukasakiKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.TorihikisakiWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Bumon || m_Condition.Key3 == KomokuID.BumonContainMicrocode)
            {
                len = m_Condition.SysInfo.BumonKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.BumonWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Tantosya || m_Condition.Key3 == KomokuID.TantosyaContainMicrocode)
            {
                len = m_Condition.SysInfo.TantosyaKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.TantosyaWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.SyohinKubun1 || m_Condition.Key3 == KomokuID.SyohinKubun2 ||
                m_Condition.Key3 == KomokuID.SyohinKubun3 || m_Condition.Key3 == KomokuID.SyohinKubun4 ||
                m_Condition.Key3 == KomokuID.SyohinKubun5)
            {
                // 商品区分
                len = m_Condition.SysInfo.SyohinKubunKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.SyohinKubunWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Soko)
            {
                // 倉庫
                len = m_Condition.SysInfo.SokoKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.SokoWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.PjCode)
            {
                // Fixed 18 for PjCode, the same value the product-breakdown editor uses.
                len = 18;
                editor.ColumnTypes["ColKey3"].WidthDigits = len + m_Condition.ProjectWidthDigits;
            }
            else
            {
                // Syohin, Lot and MicroCode have no branch here, so they land in this fallback.
                // With SonotaWidthDigits 10, the width is 12.
                const int otherLenMin = 2;

                editor.ColumnTypes["ColKey3"].WidthDigits = otherLenMin + m_Condition.SonotaWidthDigits;
            }
        }
    }
}
