/*
 * Reads the per-user date-input setting from the roaming user profile's InputDateSetting section
 * and copies it into a new InputDateSetting object.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 日付入力の設定を利用者のプロファイル（セクション InputDateSetting）から読みます。
    /// </summary>
    public static class InputDateSettingProfile
    {
        /// <summary>プロファイルのセクション名</summary>
        public const string SectionName = "InputDateSetting";

        /// <summary>
        /// 日付入力の設定を読みます。保存がなければ年から入力します。
        /// </summary>
        /// <param name="clientInfo">起動情報</param>
        public static InputDateSetting GetInputDateSetting(IClientProcess clientInfo)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientInfo))
            {
                // When no FirstFocusCondition entry is saved, GetEnum falls back to
                // DateItemType.Year. The profile is disposed once the value is read, and the
                // returned object keeps only that enum.
                return new InputDateSetting()
                {
                    FirstFocusCondition = (DateItemType)(object)profile.Sections[SectionName].Entries["FirstFocusCondition"].GetEnum(DateItemType.Year),
                };
            }
        }
    }
}
