/*
 * Loads the user's IME choice for each input item from the roaming user profile. It starts from a
 * default KomokuItemImeMode and overwrites each property with the profile entry of the same name,
 * under section KomokuItemImeMode.
 */
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 項目ごとの入力の IME を利用者のプロファイル（セクション KomokuItemImeMode、項目の名前ごと）から読みます。
    /// </summary>
    public static class KomokuItemImeModeProfile
    {
        /// <summary>プロファイルのセクション名</summary>
        public const string SectionName = "KomokuItemImeMode";

        /// <summary>
        /// 項目ごとの IME を読みます。保存のない項目は既定（コードは半角英数、名前はひらがな）です。
        /// </summary>
        public static KomokuItemImeMode GetImeCollection(IClientProcess clientInfo)
        {
            // The fresh object supplies the defaults that stay in place for items with no saved
            // entry.
            KomokuItemImeMode imeModes = new KomokuItemImeMode();
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientInfo))
            {
                foreach (PropertyInfo property in typeof(KomokuItemImeMode).GetProperties())
                {
                    // The property's current default is read first so it can be passed to GetEnum
                    // as the fallback value.
                    ImeMode value = (ImeMode)property.GetValue(imeModes, null);
                    // The entry is looked up by property name. The cast through object turns
                    // GetEnum's result back into ImeMode for SetValue.
                    property.SetValue(imeModes, (ImeMode)(object)profile.Sections[SectionName].Entries[property.Name].GetEnum(value), null);
                }
            }
            return imeModes;
        }
    }
}
