/*
 * When the row's item is KeteiKenZei or SyoKeteiKenZei, fills the range with the first and last
 * code of a supplied list. The code length is set to the longest code in that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixMultiOutputRangeRow
    {
        /// <summary>事業者区分の段で使うコード（未設定なら null）</summary>
        private List<string> m_JigyosyaKubunCodes;

        /// <summary>事業者区分の段で使うコードを設定します（段の項目を事業者区分にしたとき、範囲を最初から最後のコードにします）。</summary>
        internal void SetJigyosyaKubunCodes(IEnumerable<string> codes)
        {
            // The handler is hooked only once. Later calls replace the list but add no second
            // handler.
            if (this.m_JigyosyaKubunCodes == null)
            {
                // This handler runs after the constructor's handler, which first clears the range.
                // The prefill here is therefore not wiped.
                this.m_ComboBox.SelectedIndexChanged += this.JigyosyaKubunComboBox_SelectedIndexChanged;
            }
            // ToList copies the codes, so later changes to the caller's sequence do not affect the
            // row.
            this.m_JigyosyaKubunCodes = codes.ToList();
        }

        private void JigyosyaKubunComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no codes, or any other item, nothing happens and the range stays as the main
            // handler left it.
            if (this.m_JigyosyaKubunCodes == null || this.m_JigyosyaKubunCodes.Count == 0
                || (this.SelectID != KomokuID.KeteiKenZei && this.SelectID != KomokuID.SyoKeteiKenZei))
            {
                return;
            }
            // For example, with codes "1" and "20" the length becomes 2.
            this.m_Range.LimitLength = this.m_JigyosyaKubunCodes.Max(code => code.Length);
            // The list's order decides the range: the first element is the start and the last is
            // the end.
            this.m_Range.FromCodeText = this.m_JigyosyaKubunCodes[0];
            this.m_Range.ToCodeText = this.m_JigyosyaKubunCodes[this.m_JigyosyaKubunCodes.Count - 1];
        }
    }
}
