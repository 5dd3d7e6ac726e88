/*
 * Chooses the IME mode of the row's code range from the selected item's enum name, using the table
 * passed to SetImeModes. After the first call, every later item change applies the mode again.
 */
using System;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixMultiOutputRangeRow
    {
        /// <summary>
        /// Stays null until SetImeModes is called. It also shows whether the combo handler has been
        /// hooked yet.
        /// </summary>
        private KomokuItemImeMode m_ImeModes;

        /// <summary>項目ごとの入力モードを持たせ、範囲のコード欄を選んでいる項目の入力モードにします。</summary>
        internal void SetImeModes(KomokuItemImeMode imeModes)
        {
            // The handler is hooked only on the first call. Later calls just replace the table, so
            // item changes never apply the mode twice.
            if (this.m_ImeModes == null)
            {
                // This handler is added after the one hooked in the constructor, so it runs after
                // the range has been cleared and its length set.
                this.m_ComboBox.SelectedIndexChanged += (sender, e) => this.ApplyImeMode();
            }
            this.m_ImeModes = imeModes;
            this.ApplyImeMode();
        }

        private void ApplyImeMode()
        {
            if (this.m_ImeModes == null)
            {
                return;
            }
            // Only the enum name drives the choice. The order of the prefix tests matters:
            // BumonGroup must come before Bumon because "BumonGroup..." also starts with "Bumon".
            string name = this.SelectID.ToString();
            bool kubun = name.IndexOf("Kubun", StringComparison.Ordinal) >= 0;
            // Names matching no prefix, such as None or ZeiritsuBetsu, get ImeMode.Disable.
            ImeMode mode = ImeMode.Disable;
            if (name.StartsWith("Tokuisaki", StringComparison.Ordinal)) mode = kubun ? this.m_ImeModes.TokuisakiKubunCode : this.m_ImeModes.TokuisakiCode;
            else if (name.StartsWith("Chokuso", StringComparison.Ordinal)) mode = this.m_ImeModes.ChokusousakiCode;
            else if (name.StartsWith("Shire", StringComparison.Ordinal)) mode = kubun ? this.m_ImeModes.ShiresakiKubunCode : this.m_ImeModes.ShiresakiCode;
            else if (name.StartsWith("BumonGroup", StringComparison.Ordinal)) mode = this.m_ImeModes.BumonGroupCode;
            else if (name.StartsWith("Bumon", StringComparison.Ordinal)) mode = this.m_ImeModes.BumonCode;
            else if (name.StartsWith("Tantosya", StringComparison.Ordinal)) mode = this.m_ImeModes.TantousyaCode;
            else if (name.StartsWith("Syohin", StringComparison.Ordinal)) mode = kubun ? this.m_ImeModes.SyohinKubunCode : this.m_ImeModes.SyohinCode;
            else if (name.StartsWith("Soko", StringComparison.Ordinal)) mode = this.m_ImeModes.SokoCode;
            // The mode applies to the whole range control, so the start and end fields share it.
            this.m_Range.ImeMode = mode;
        }
    }
}
