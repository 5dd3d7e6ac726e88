/*
 * Reads and saves, for each user and program, whether a slip opened from a report goes to a new
 * window. The setting is stored as the string "1" or "0" in one entry of the roaming user profile,
 * and both methods use the same section and entry names.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 拡大の設定を、利用者・プログラムごとのプロファイルに読み書きします。
    /// </summary>
    public static class ZoomSettingProfile
    {
        /// <summary>
        /// These section and entry names are the storage keys. Changing them loses settings that
        /// were already saved.
        /// </summary>
        private const string Section = "ZoomSetting";
        private const string Entry = "AlwaysOpenInNewWindow";

        /// <summary>拡大の設定を読みます（保存がなければ既定：開いている画面に出す）。</summary>
        public static ZoomSetting GetZoomSetting(IClientProcess clientInfo)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientInfo, ProfileStorageUnit.Program))
            {
                // A missing entry reads as "0". Any value other than "1" means the slip opens in
                // the current window.
                return new ZoomSetting() { AlwaysOpenInNewWindow = profile.Sections[Section].Entries[Entry].GetString("0") == "1" };
            }
        }

        /// <summary>拡大の設定を保存します。</summary>
        public static void SetZoomSetting(IClientProcess clientInfo, ZoomSetting setting)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientInfo, ProfileStorageUnit.Program))
            {
                // The setting is written as "1" or "0", matching what GetZoomSetting expects.
                profile.Sections[Section].Entries[Entry].SetString(setting.AlwaysOpenInNewWindow ? "1" : "0");
                // Saved before the using block disposes the profile.
                profile.Save();
            }
        }
    }
}
