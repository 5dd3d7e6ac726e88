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
        /// 出力条件をプログラム programId の出力条件として保存します。保存した出力条件（出力方法ごとの条件付き）でなければ、
        /// 色・その他の指定・選べる出力方法を写した保存用の出力条件にして保存します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="programId">プログラムID</param>
        public void SetOutputCondition(OutputConditionEx condition, string programId)
        {
            BEPelrinixOutputCondition saved = condition as BEPelrinixOutputCondition;
            if (saved == null)
            {
                saved = new BEPelrinixOutputCondition();
                foreach (PropertyInfo property in typeof(OutputConditionEx).GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
                        property.SetValue(saved, property.GetValue(condition, null), null);
                    }
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, saved);
                string directory = Tool.GetUserAppDataPath("Profile", Environment.SpecialFolder.ApplicationData);
                using (ProfileSettings profile = string.Equals(programId, this.m_ClientInfo == null ? null : this.m_ClientInfo.ProgramId, StringComparison.Ordinal)
                    ? this.Open() : new ProfileSettings(Path.Combine(directory, "UserProfile." + ProfileStorageUnit.Program + "." + programId + ".config")))
                {
                    profile.Sections[OutputSection].Entries["Data"].SetString(Convert.ToBase64String(stream.ToArray()));
                    profile.Save();
                }
            }
        }
    }
}
