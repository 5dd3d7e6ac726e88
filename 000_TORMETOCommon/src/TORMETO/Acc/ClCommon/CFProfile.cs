/*
 * Saves and restores the cash flow calc type for a screen in the roaming user profile, in one
 * section per program ID. GetProfileData returns null until SetProfileData has stored a value, so
 * callers must handle the first run. Each call opens and disposes its own profile object.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// キャッシュフロー精算表の画面の設定（<see cref="CFProfileData"/>）を利用者プロファイルに残します（節は画面のプログラムID）。
    /// </summary>
    public class CFProfile
    {
        private const string CFCalcTypeEntry = "CFCalcType";

        private readonly IClientProcess m_Client;

        public CFProfile(IClientProcess client)
        {
            this.m_Client = client;
        }

        /// <summary>残した設定です（まだ残していなければ null）。</summary>
        public CFProfileData GetProfileData()
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.m_Client))
            {
                ProfileEntry entry = profile.Sections[this.SectionName].Entries[CFCalcTypeEntry];
                // Reading as a string first tells an unset entry apart from one stored as the
                // enum's default value; only a non-empty entry is parsed.
                string saved = entry.GetString(null);
                if (string.IsNullOrEmpty(saved))
                {
                    return null;
                }
                return new CFProfileData { CFCalcType = entry.GetEnum(default(CFCalcType)) };
            }
        }

        /// <summary>設定を残します。</summary>
        public void SetProfileData(CFProfileData data)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.m_Client))
            {
                // data must not be null. Save is called before the using block disposes the
                // profile.
                profile.Sections[this.SectionName].Entries[CFCalcTypeEntry].SetEnum(data.CFCalcType);
                profile.Save();
            }
        }

        private string SectionName
        {
            // Without a client the section is "CF.CFProfile", so every caller without a client
            // shares one entry.
            get { return (this.m_Client != null ? this.m_Client.ProgramId : "CF") + ".CFProfile"; }
        }
    }
}
