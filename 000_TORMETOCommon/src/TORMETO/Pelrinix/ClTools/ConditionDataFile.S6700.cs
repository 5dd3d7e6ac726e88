using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class ConditionDataFile
    {
        /// <summary>
        /// プログラム programId の出力条件として保存した出力条件を読みます（SetOutputCondition(condition, programId) の逆。なければ新しい出力条件です）。
        /// </summary>
        /// <param name="programId">プログラムID（出力様式ごとのプロファイル名）</param>
        public BEPelrinixOutputCondition GetOutputCondition(string programId)
        {
            if (string.Equals(programId, this.m_ClientInfo == null ? null : this.m_ClientInfo.ProgramId, StringComparison.Ordinal))
            {
                return this.GetOutputCondition();
            }
            string directory = Tool.GetUserAppDataPath("Profile", Environment.SpecialFolder.ApplicationData);
            using (ProfileSettings profile = new ProfileSettings(Path.Combine(directory, "UserProfile." + ProfileStorageUnit.Program + "." + programId + ".config")))
            {
                return ReadOutputCondition(profile);
            }
        }

        /// <summary>プロファイルに保存した出力条件を読みます（なければ、または読めなければ新しい出力条件です）。</summary>
        private static BEPelrinixOutputCondition ReadOutputCondition(ProfileSettings profile)
        {
            string data = profile.Sections[OutputSection].Entries["Data"].GetString(string.Empty);
            if (!string.IsNullOrEmpty(data))
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
                    {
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
            return new BEPelrinixOutputCondition();
        }
    }
}
