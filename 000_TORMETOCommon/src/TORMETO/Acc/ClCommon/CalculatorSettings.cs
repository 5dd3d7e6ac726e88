/*
 * Holds in a static property whether the keypad calculator is enabled, as read from the roaming
 * user profile. Until SetCalculatorSettings runs, and whenever the entry is absent, the value
 * stays true.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 伝票明細などの金額の入力で使うテンキー電卓の設定です（利用者プロファイルの節 "AccCommon"）。
    /// </summary>
    public static class CalculatorSettings
    {
        /// <summary>テンキー電卓を使えるか（<see cref="SetCalculatorSettings"/> で利用者の設定を読みます。既定は使える）</summary>
        public static bool Enabled { get; private set; } = true;

        /// <summary>利用者の設定からテンキー電卓を使えるかを読みます。</summary>
        public static void SetCalculatorSettings(IClientProcess clientProcess)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                // Overwrites the value for the whole process, so the last client passed in
                // decides.
                Enabled = profile.Sections["AccCommon"].Entries["CalculatorEnabled"].GetBool(true);
            }
        }
    }
}
