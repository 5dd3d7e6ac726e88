/*
 * Reads from the shared profile section how many slips to load per batch when totalling books.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClCommonProfile
    {
        /// <summary>帳簿を集計するときに一度に読む伝票の件数を読みます（入出金伝票入力 A230/A240）。</summary>
        public static int GetBlockCount(IClientProcess clientProcess)
        {
            // Without a caller-supplied default, 1000 is used.
            return GetBlockCount(clientProcess, 1000);
        }

        /// <summary>帳簿を集計するときに一度に読む伝票の件数を読みます（設定がなければ <paramref name="defaultCount"/>）。</summary>
        public static int GetBlockCount(IClientProcess clientProcess, int defaultCount)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(clientProcess))
            {
                int count = profile.Sections[CommonSection].Entries["BlockCount"].GetInt(defaultCount);
                // Zero or negative stored values fall back to the default. For example, a stored 0
                // with default 1000 returns 1000.
                return count > 0 ? count : defaultCount;
            }
        }
    }
}
