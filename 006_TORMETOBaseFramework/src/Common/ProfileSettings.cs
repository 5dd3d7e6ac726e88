using System;
using System.IO;
using System.Xml;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 利用者プロファイル（UserProfile.config）を読み書きします。ファイルは
    /// &lt;profile&gt;&lt;section name="..."&gt;&lt;entry name="..."&gt;値&lt;/entry&gt;...&lt;/section&gt;&lt;/profile&gt; の XML です。
    /// ない節や項目を読むと空の節・項目が返り、書き込むと作られます。<see cref="Save"/> でファイルに書きます。
    /// </summary>
    public sealed class ProfileSettings : IDisposable
    {
        private readonly string m_Path;

        public ProfileSettings(string path)
        {
            m_Path = path;
            this.Sections = new ProfileSectionCollection();
            if (File.Exists(path))
            {
                var document = new XmlDocument();
                document.Load(path);
                foreach (XmlElement section in document.SelectNodes("/profile/section"))
                {
                    ProfileSection target = this.Sections[section.GetAttribute("name")];
                    foreach (XmlElement entry in section.SelectNodes("entry"))
                    {
                        target.Entries[entry.GetAttribute("name")].SetString(entry.InnerText);
                    }
                }
            }
        }

        /// <summary>アプリケーション <paramref name="appId"/> の全利用者共通のプロファイルを開きます。</summary>
        public static ProfileSettings CreateCommonProfile(string appId)
        {
            string directory = Tool.GetUserAppDataPath(appId, Environment.SpecialFolder.CommonApplicationData);
            return new ProfileSettings(Path.Combine(directory, "UserProfile.config"));
        }

        public ProfileSectionCollection Sections { get; private set; }

        /// <summary>値のある項目をファイルに書きます。</summary>
        public void Save()
        {
            var document = new XmlDocument();
            XmlElement root = document.CreateElement("profile");
            document.AppendChild(root);
            foreach (string sectionName in this.Sections.Names)
            {
                ProfileSection section = this.Sections[sectionName];
                XmlElement sectionElement = document.CreateElement("section");
                sectionElement.SetAttribute("name", sectionName);
                foreach (string entryName in section.Entries.Keys)
                {
                    string value = section.Entries[entryName].GetString();
                    if (value == null)
                    {
                        continue;
                    }
                    XmlElement entryElement = document.CreateElement("entry");
                    entryElement.SetAttribute("name", entryName);
                    entryElement.InnerText = value;
                    sectionElement.AppendChild(entryElement);
                }
                root.AppendChild(sectionElement);
            }
            string directory = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            document.Save(m_Path);
        }

        public void Dispose()
        {
        }
    }
}
