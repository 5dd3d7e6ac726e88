/*
 * Saves a screen's output condition to the roaming user profile and restores it later, under the
 * section "<ProgramId>.OutputCondition". Both directions walk the same reflected property list
 * from SavedProperties, so the saved and restored properties always match. Each property is one
 * text entry keyed by its name, written with invariant culture. On reading, an empty entry leaves
 * the new object's default in place. GetOutputCondition attaches the master lists given to the
 * constructor to the condition it returns.
 */
using System;
using System.Reflection;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 伝票入力の画面の出力条件（出力範囲）を利用者プロファイルに残し、次に開いたときに戻します（節は画面のプログラムID）。
    /// 残すのは出力条件の単純な値（真偽、整数、文字列、列挙）です。
    /// </summary>
    public class ConditionProfile
    {
        private const string SectionSuffix = ".OutputCondition";

        private readonly IClientProcess m_Client;
        private readonly ConditionData m_ConditionData;

        public ConditionProfile(IClientProcess client, ConditionData conditionData)
        {
            m_Client = client;
            m_ConditionData = conditionData;
        }

        /// <summary>残している出力条件を返します（残していない項目は既定値）。</summary>
        public OutputConditionEx GetOutputCondition()
        {
            // The master lists are attached before any values are restored, so the returned object
            // is ready to bind even when nothing was saved.
            var condition = new OutputConditionEx { ConditionData = m_ConditionData };
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_Client))
            {
                ProfileSection section = profile.Sections[m_Client.ProgramId + SectionSuffix];
                foreach (PropertyInfo property in SavedProperties())
                {
                    // Null is passed as the fallback, so an entry that was never written reads as
                    // null and is skipped below.
                    string text = section.Entries[property.Name].GetString(null);
                    // A null property is saved as an empty string, so both an empty string and
                    // null read back as the object's default.
                    if (string.IsNullOrEmpty(text))
                    {
                        continue;
                    }
                    Type type = property.PropertyType;
                    // Enums are written by Convert.ToString as member names, and Enum.Parse
                    // accepts those names or numbers. Other types go back through ChangeType with
                    // invariant culture, so "True" or "-5" round-trip. A stored enum name that no
                    // longer exists makes Enum.Parse throw.
                    object value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
                    property.SetValue(condition, value, null);
                }
            }
            return condition;
        }

        /// <summary>出力条件を残します。</summary>
        public void SetOutputCondition(OutputConditionEx condition)
        {
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_Client))
            {
                ProfileSection section = profile.Sections[m_Client.ProgramId + SectionSuffix];
                foreach (PropertyInfo property in SavedProperties())
                {
                    object value = property.GetValue(condition, null);
                    // Invariant culture keeps numbers independent of the user's regional settings;
                    // enums are written as their names.
                    section.Entries[property.Name].SetString(value == null ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                }
                // The profile is saved once, after every entry has been set.
                profile.Save();
            }
        }

        private static System.Collections.Generic.IEnumerable<PropertyInfo> SavedProperties()
        {
            // Reflects over the base type, so properties declared only on OutputConditionEx (such
            // as ConditionData) are never saved. Only readable and writable, non-indexed bool,
            // int, string and enum properties qualify.
            foreach (PropertyInfo property in typeof(BEAccOutputCondition).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = property.PropertyType;
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && (type == typeof(bool) || type == typeof(int) || type == typeof(string) || type.IsEnum))
                {
                    yield return property;
                }
            }
        }
    }
}
