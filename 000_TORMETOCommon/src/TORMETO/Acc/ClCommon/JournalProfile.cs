/*
 * Persists per-screen journal settings in the roaming user profile. Each public method opens its
 * own profile, reads or writes entries in a section named by SectionName, and setters save before
 * the profile is disposed. RefAndInputSetting is stored one property per entry in the subsection
 * "<section>.RefAndInputSetting". The other flags, enums, window size and user code are named
 * entries directly in the main section, so their entry names must stay distinct there. Getters
 * pass the value to use when nothing is stored.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 仕訳の画面ごとの設定（参照・入力の設定、確認の有無、並び順など）を利用者プロファイルに残します（節は画面のプログラムID）。
    /// </summary>
    public static class JournalProfile
    {
        private const string RefAndInputSection = "RefAndInputSetting";

        #region 参照・入力の設定

        /// <summary>参照・入力の設定です（残していない項目は既定値）。</summary>
        public static RefAndInputSetting GetRefAndInputSetting(IClientProcess client, BEComp comp)
        {
            // A fresh object supplies the defaults: each property's current value is handed to the
            // reader as the fallback.
            var setting = new RefAndInputSetting();
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                ProfileSection section = profile.Sections[SectionName(client) + "." + RefAndInputSection];
                // Only bool and int properties are persisted; properties of any other type keep
                // their initial value.
                foreach (PropertyInfo property in typeof(RefAndInputSetting).GetProperties())
                {
                    // The same type dispatch is used in SetRefAndInputSetting, so a property is
                    // loaded exactly when it is saved.
                    if (property.PropertyType == typeof(bool))
                    {
                        property.SetValue(setting, section.Entries[property.Name].GetBool((bool)property.GetValue(setting, null)), null);
                    }
                    else if (property.PropertyType == typeof(int))
                    {
                        property.SetValue(setting, section.Entries[property.Name].GetInt((int)property.GetValue(setting, null)), null);
                    }
                }
            }
            return setting;
        }

        /// <summary>参照・入力の設定を残します。</summary>
        public static void SetRefAndInputSetting(IClientProcess client, RefAndInputSetting setting)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                ProfileSection section = profile.Sections[SectionName(client) + "." + RefAndInputSection];
                foreach (PropertyInfo property in typeof(RefAndInputSetting).GetProperties())
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        section.Entries[property.Name].SetBool((bool)property.GetValue(setting, null));
                    }
                    else if (property.PropertyType == typeof(int))
                    {
                        section.Entries[property.Name].SetInt((int)property.GetValue(setting, null));
                    }
                }
                // One save after all properties are written.
                profile.Save();
            }
        }

        #endregion

        #region 確認・動作

        /// <summary>登録を別スレッドで行うか（既定: 行わない）</summary>
        public static bool GetAsyncRegister(IClientProcess client) { return GetBool(client, "AsyncRegister", false); }

        /// <summary>行を削除する前に確認するか（既定: 確認する）</summary>
        public static bool GetConfirmLineDelete(IClientProcess client) { return GetBool(client, "ConfirmLineDelete", true); }
        /// <summary>
        /// Stored under the same entry name its getter reads; each setter opens, writes and saves
        /// its own profile.
        /// </summary>
        public static void SetConfirmLineDelete(IClientProcess client, bool value) { SetBool(client, "ConfirmLineDelete", value); }

        /// <summary>登録する前に確認するか（既定: 確認する）</summary>
        public static bool GetConfirmSave(Form form) { return GetBool(form as IClientProcess, "ConfirmSave", true); }
        /// <summary>
        /// Uses the same cast as the getter, so both resolve to the same section for a given form.
        /// </summary>
        public static void SetConfirmSave(Form form, bool value) { SetBool(form as IClientProcess, "ConfirmSave", value); }

        /// <summary>決算仕訳を出力するか（既定: 出力しない）</summary>
        public static bool GetClosingOutput(IClientProcess client) { return GetBool(client, "ClosingOutput", false); }
        public static void SetClosingOutput(IClientProcess client, bool value) { SetBool(client, "ClosingOutput", value); }

        /// <summary>出力する前に確認するか（既定: 確認する）</summary>
        public static bool GetConfirmOutput(IClientProcess client) { return GetBool(client, "ConfirmOutput", true); }
        public static void SetConfirmOutput(IClientProcess client, bool value) { SetBool(client, "ConfirmOutput", value); }

        /// <summary>登録したあと続けて新しい伝票を入力するか（既定: 続ける）</summary>
        public static bool GetContinuousInput(IClientProcess client) { return GetBool(client, "ContinuousInput", true); }
        public static void SetContinuousInput(IClientProcess client, bool value) { SetBool(client, "ContinuousInput", value); }

        /// <summary>別の処理から起動されたとき、登録したあと次の伝票へ進むか（既定: 進まない）</summary>
        public static bool GetNextKickedJournal(IClientProcess client) { return GetBool(client, "NextKickedJournal", false); }
        public static void SetNextKickedJournal(IClientProcess client, bool value) { SetBool(client, "NextKickedJournal", value); }

        /// <summary>一括設定の画面を自動で出すか（既定: 出す）</summary>
        public static bool GetShowBatchSettingDialog(IClientProcess client) { return GetBool(client, "ShowBatchSettingDialog", true); }
        public static void SetShowBatchSettingDialog(IClientProcess client, bool value) { SetBool(client, "ShowBatchSettingDialog", value); }

        /// <summary>登録した伝票を確かめるか（既定: 確かめない）</summary>
        public static bool GetCheckInputSlip(IClientProcess client) { return GetBool(client, "CheckInputSlip", false); }
        public static void SetCheckInputSlip(IClientProcess client, bool value) { SetBool(client, "CheckInputSlip", value); }

        #endregion

        #region 並び順・配賦・入力者

        /// <summary>伝票を読む順（既定: 伝票日付順）</summary>
        public static BEInputSlipCondition.OrderByType GetInputSlipOrder(IClientProcess client) { return GetEnum(client, "InputSlipOrder", BEInputSlipCondition.OrderByType.Date); }
        public static void SetInputSlipOrder(IClientProcess client, BEInputSlipCondition.OrderByType value) { SetEnum(client, "InputSlipOrder", value); }

        /// <summary>配賦仕訳を分ける単位（既定: 会計区分ごと）</summary>
        public static AllocationSplitMode GetAllocationSplitMode(IClientProcess client) { return GetEnum(client, "AllocationSplitMode", AllocationSplitMode.Mgr); }
        public static void SetAllocationSplitMode(IClientProcess client, AllocationSplitMode value) { SetEnum(client, "AllocationSplitMode", value); }

        /// <summary>配賦で仮科目を使うか</summary>
        public static AllocationTempKmkUseMode GetAllocationTempKmkUseMode(IClientProcess client) { return GetEnum(client, "AllocationTempKmkUseMode", default(AllocationTempKmkUseMode)); }
        public static void SetAllocationTempKmkUseMode(IClientProcess client, AllocationTempKmkUseMode value) { SetEnum(client, "AllocationTempKmkUseMode", value); }

        /// <summary>配賦の一括設定の画面の大きさ（残していなければ defaultSize）</summary>
        public static Size GetAllocationBatchSettingWindowSize(IClientProcess client, Size defaultSize)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // A window size is kept in the main section rather than in the RefAndInputSetting
                // subsection; defaultSize is the fallback.
                return profile.Sections[SectionName(client)].Entries["AllocationBatchSettingWindowSize"].GetSize(defaultSize);
            }
        }

        public static void SetAllocationBatchSettingWindowSize(IClientProcess client, Size value)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                profile.Sections[SectionName(client)].Entries["AllocationBatchSettingWindowSize"].SetSize(value);
                // Saved right away, as with every setter in this class.
                profile.Save();
            }
        }

        /// <summary>前回選んだ入力者（ユーザーのコード、なければ空文字列）</summary>
        public static string GetAreaUserId(IClientProcess client)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // The empty-string fallback means callers never receive null for a missing entry.
                return profile.Sections[SectionName(client)].Entries["AreaUserId"].GetString(string.Empty);
            }
        }

        public static void SetAreaUserId(IClientProcess client, string value)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // Written to the same entry that GetAreaUserId reads.
                profile.Sections[SectionName(client)].Entries["AreaUserId"].SetString(value);
                profile.Save();
            }
        }

        #endregion

        #region 内部

        private static string SectionName(IClientProcess client)
        {
            // A null client maps to the fixed section "Journal", so settings saved without a
            // client are shared by all callers that also pass null.
            return client != null ? client.ProgramId : "Journal";
        }

        private static bool GetBool(IClientProcess client, string entry, bool defaultValue)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                return profile.Sections[SectionName(client)].Entries[entry].GetBool(defaultValue);
            }
        }

        private static void SetBool(IClientProcess client, string entry, bool value)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                profile.Sections[SectionName(client)].Entries[entry].SetBool(value);
                profile.Save();
            }
        }

        private static T GetEnum<T>(IClientProcess client, string entry, T defaultValue) where T : struct
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // defaultValue also fixes T, so the caller's enum type decides how the entry is
                // parsed.
                return profile.Sections[SectionName(client)].Entries[entry].GetEnum(defaultValue);
            }
        }

        private static void SetEnum<T>(IClientProcess client, string entry, T value) where T : struct
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(client))
            {
                // The value is written with the same entry helper that GetEnum reads from, and
                // saved immediately.
                profile.Sections[SectionName(client)].Entries[entry].SetEnum(value);
                profile.Save();
            }
        }

        #endregion
    }
}
