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
        /// 名前を付けて保存した出力条件を読みます（なければ新しい出力条件です）。用紙ごとに出力条件を分ける帳票が使います。
        /// </summary>
        /// <param name="name">出力条件の名前（プロファイルの節）</param>
        public BEPelrinixOutputCondition GetOutputCondition(string name)
        {
            using (ProfileSettings profile = this.Open())
            {
                string data = profile.Sections[OutputSection + "_" + name].Entries["Data"].GetString(string.Empty);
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
            }
            return new BEPelrinixOutputCondition();
        }

        /// <summary>出力条件に名前を付けて保存します。</summary>
        /// <param name="condition">出力条件</param>
        /// <param name="name">出力条件の名前（プロファイルの節）</param>
        public void SetOutputCondition(OutputConditionEx condition, string name)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, condition);
                using (ProfileSettings profile = this.Open())
                {
                    profile.Sections[OutputSection + "_" + name].Entries["Data"].SetString(Convert.ToBase64String(stream.ToArray()));
                    profile.Save();
                }
            }
        }
    }
}
