/*
 * Stores output conditions as Base64 BinaryFormatter data in the "Data" entry of a profile
 * section. The default section is used for the program itself and a suffixed section for each
 * other profile name. Reads never throw on missing or unreadable data and fall back to a fresh
 * condition instead. Writes serialize fully before the profile is opened, so a serialization
 * failure leaves the stored settings as they were.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class ConditionDataFile
    {
        /// <summary>
        /// プロファイル名の出力条件を読みます（帳票が出力条件を名前で分けて保存するとき。なければ新しい出力条件です）。
        /// </summary>
        /// <param name="profileName">プロファイル名</param>
        public BEPelrinixOutputCondition GetOutputCondition(string profileName)
        {
            // A name that matches this program's ID reads the same data as GetOutputCondition().
            return this.ReadOutputCondition(this.OutputSectionOf(profileName));
        }

        /// <summary>
        /// 出力条件をプロファイル名で保存します。プロファイル名がこのプログラムのプログラムIDなら、
        /// プログラムの出力条件（GetOutputCondition() で読むもの）として保存します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="profileName">プロファイル名（またはプログラムID）</param>
        public void SetOutputCondition(OutputConditionEx condition, string profileName)
        {
            this.WriteOutputCondition(condition, this.OutputSectionOf(profileName));
        }

        /// <summary>プロファイル名の出力条件を持つ節の名前です（このプログラムのプログラムIDなら既定の節）。</summary>
        private string OutputSectionOf(string profileName)
        {
            // The match is ordinal and case-sensitive. Without client info, every name gets a
            // suffixed section.
            if (this.m_ClientInfo != null && string.Equals(profileName, this.m_ClientInfo.ProgramId, StringComparison.Ordinal))
            {
                return OutputSection;
            }
            // For example, profile "A" maps to "OutputCondition_A".
            return OutputSection + "_" + profileName;
        }

        /// <summary>節に保存した出力条件を読みます（なければ新しい出力条件です）。</summary>
        private BEPelrinixOutputCondition ReadOutputCondition(string section)
        {
            using (ProfileSettings profile = this.Open())
            {
                // A missing entry reads as empty, and that leads to a new condition.
                string data = profile.Sections[section].Entries["Data"].GetString(string.Empty);
                if (!string.IsNullOrEmpty(data))
                {
                    try
                    {
                        // Malformed Base64 raises FormatException, which is caught below.
                        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
                        {
                            // The as cast turns data of another type into null instead of an
                            // exception.
                            BEPelrinixOutputCondition condition = new BinaryFormatter().Deserialize(stream) as BEPelrinixOutputCondition;
                            if (condition != null)
                            {
                                return condition;
                            }
                        }
                    }
                    catch (FormatException)
                    {
                    }
                    catch (System.Runtime.Serialization.SerializationException)
                    {
                    }
                }
            }
            // This is reached for empty data, undecodable data, or data of another type.
            return new BEPelrinixOutputCondition();
        }

        /// <summary>
        /// 出力条件を節に保存します。保存した出力条件（出力方法ごとの条件付き）でなければ、
        /// 色・その他の指定・選べる出力方法を写した保存用の出力条件にして保存します。
        /// </summary>
        private void WriteOutputCondition(OutputConditionEx condition, string section)
        {
            // A saved condition is stored as it is, with its per-output-method settings.
            BEPelrinixOutputCondition saved = condition as BEPelrinixOutputCondition;
            if (saved == null)
            {
                saved = new BEPelrinixOutputCondition();
                // Only properties visible on OutputConditionEx are copied; members added by a
                // subclass of the passed object are not.
                foreach (PropertyInfo property in typeof(OutputConditionEx).GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Indexers and read-only or write-only properties are skipped, because
                    // GetValue and SetValue need both accessors and no index.
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
                        property.SetValue(saved, property.GetValue(condition, null), null);
                    }
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // Serializing before opening the profile means a failure here writes nothing.
                new BinaryFormatter().Serialize(stream, saved);
                using (ProfileSettings profile = this.Open())
                {
                    profile.Sections[section].Entries["Data"].SetString(Convert.ToBase64String(stream.ToArray()));
                    // Save must run before the profile is disposed, or the new data is not kept.
                    profile.Save();
                }
            }
        }
    }
}
