/*
 * Holds one Windows Forms IME setting per input item. The code and lot-number fields start with
 * the IME disabled, and the two product-name fields start in hiragana. KomokuItemImeModeProfile
 * walks every public property through reflection, using its name as the profile entry key and
 * reading it as ImeMode. So renaming a property changes which saved value it picks up, and every
 * property must stay of type ImeMode.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 項目ごとの入力の IME です（利用者のプロファイルで変えられます）。コードは半角英数、名前はひらがなが既定です。
    /// </summary>
    [Serializable]
    public class KomokuItemImeMode
    {
        /// <summary>
        /// These initializers are the values the profile reader falls back to when nothing is
        /// saved.
        /// </summary>
        public ImeMode TokuisakiCode { get; set; } = ImeMode.Disable;
        public ImeMode TokuisakiKubunCode { get; set; } = ImeMode.Disable;
        public ImeMode ChokusousakiCode { get; set; } = ImeMode.Disable;
        public ImeMode ShiresakiCode { get; set; } = ImeMode.Disable;
        public ImeMode ShiresakiKubunCode { get; set; } = ImeMode.Disable;
        public ImeMode BumonCode { get; set; } = ImeMode.Disable;
        public ImeMode BumonGroupCode { get; set; } = ImeMode.Disable;
        public ImeMode TantousyaCode { get; set; } = ImeMode.Disable;
        public ImeMode SyohinCode { get; set; } = ImeMode.Disable;
        public ImeMode SyohinCode2 { get; set; } = ImeMode.Disable;
        public ImeMode SyohinCode3 { get; set; } = ImeMode.Disable;
        public ImeMode SyohinKubunCode { get; set; } = ImeMode.Disable;
        public ImeMode SokoCode { get; set; } = ImeMode.Disable;
        public ImeMode LotNo { get; set; } = ImeMode.Disable;
        /// <summary>
        /// Only the two product-name properties start in hiragana; all others start disabled.
        /// </summary>
        public ImeMode SyohinMei { get; set; } = ImeMode.Hiragana;
        public ImeMode SyohinMei2 { get; set; } = ImeMode.Hiragana;
    }
}
