/*
 * Reads and writes the flag that orders Bu items by Bu group, kept in the shared profile section;
 * an absent entry reads as false.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClCommonProfile
    {
        /// <summary>事業を事業グループの順に並べて表示するか（既定は並べない）</summary>
        public static bool GetBuGroupOrderShow(IClientProcess clientProcess)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                return profile.Sections[CommonSection].Entries["BuGroupOrderShow"].GetBool(false);
            }
        }

        /// <summary>事業を事業グループの順に並べて表示するかを保存します。</summary>
        public static void SetBuGroupOrderShow(IClientProcess clientProcess, bool show)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                // Each call opens its own profile and saves at once, so the next Get, even on a
                // new profile object, sees the value.
                profile.Sections[CommonSection].Entries["BuGroupOrderShow"].SetBool(show);
                profile.Save();
            }
        }
    }
}
