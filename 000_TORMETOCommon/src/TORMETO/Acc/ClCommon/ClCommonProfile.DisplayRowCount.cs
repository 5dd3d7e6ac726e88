/*
 * Stores the slip display style in the shared profile section as the enum member's name, and reads
 * it back.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClCommonProfile
    {
        /// <summary>伝票の表示行数（表示形式）を読みます（既定は標準）。</summary>
        public static DisplaySlipStyle GetDisplayRowCountType(IClientProcess clientProcess)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                // The default passed in is STANDARD's name, so an absent entry parses back to
                // STANDARD.
                string text = profile.Sections[CommonSection].Entries["DisplayRowCountType"].GetString(DisplaySlipStyle.STANDARD.ToString());
                DisplaySlipStyle style;
                // Text that names no member falls back to STANDARD instead of throwing. Numeric
                // text also parses, even a number with no defined member, and is returned as is.
                return Enum.TryParse(text, out style) ? style : DisplaySlipStyle.STANDARD;
            }
        }

        /// <summary>伝票の表示行数（表示形式）を保存します。</summary>
        public static void SetDisplayRowCountType(IClientProcess clientProcess, DisplaySlipStyle style)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                profile.Sections[CommonSection].Entries["DisplayRowCountType"].SetString(style.ToString());
                profile.Save();
            }
        }
    }
}
