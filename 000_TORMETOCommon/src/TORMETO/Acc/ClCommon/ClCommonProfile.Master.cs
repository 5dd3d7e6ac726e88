/*
 * Declares the section name shared by every ClCommonProfile part and reads the flag for loading
 * startup masters on another thread, which is false when unset.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計の処理に共通の利用者プロファイルの設定です（節 "AccCommon"）。
    /// </summary>
    public static partial class ClCommonProfile
    {
        private const string CommonSection = "AccCommon";

        /// <summary>起動時のマスタを画面を出した後に別スレッドで読むか（既定は読まない: 起動前にすべて読む）</summary>
        public static bool GetAsyncMasterEnabled(IClientProcess clientProcess)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                return profile.Sections[CommonSection].Entries["AsyncMasterEnabled"].GetBool(false);
            }
        }
    }
}
