/*
 * Stores and reads the last import folder in the roaming user profile, with one section per
 * screen. A form that does not implement IClientProcess is mapped to the single "DataAcceptance"
 * section, so all such screens share one saved folder.
 */
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon.Profile
{
    /// <summary>
    /// データ受入の画面ごとに、前回の受入フォルダを利用者プロファイルに残します（節は画面のプログラムID）。
    /// </summary>
    public static class DataAcceptanceProfile
    {
        private const string FolderPathEntry = "FolderPath";

        /// <summary>前回の受入フォルダ（なければ空文字列）</summary>
        public static string GetFolderPath(Form form)
        {
            IClientProcess client = form as IClientProcess;
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // An entry that has never been saved reads as an empty string.
                return profile.Sections[SectionName(client)].Entries[FolderPathEntry].GetString(string.Empty);
            }
        }

        /// <summary>今回の受入フォルダを残します。</summary>
        public static void SetFolderPath(Form form, string folderPath)
        {
            IClientProcess client = form as IClientProcess;
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                profile.Sections[SectionName(client)].Entries[FolderPathEntry].SetString(folderPath);
                // Save runs inside the using block, so it happens before the profile is disposed.
                profile.Save();
            }
        }

        private static string SectionName(IClientProcess client)
        {
            return client != null ? client.ProgramId : "DataAcceptance";
        }
    }
}
