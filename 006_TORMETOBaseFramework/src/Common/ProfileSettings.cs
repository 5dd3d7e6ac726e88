using System;
using System.IO;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ユーザー プロファイル（XML: &lt;Profile&gt;&lt;Section name=".."&gt;&lt;Entry name=".."&gt;値&lt;/Entry&gt;...）を読み書きします。
    /// ファイルがないときは空のプロファイルです。
    /// </summary>
    public class ProfileSettings : IDisposable
    {
        private readonly XElement m_Root;

        public ProfileSettings(string path)
        {
            m_Root = File.Exists(path) ? XDocument.Load(path).Root : new XElement("Profile");
            this.Sections = new ProfileSectionCollection(m_Root);
        }

        /// <summary>セクション</summary>
        public ProfileSectionCollection Sections { get; }

        public void Dispose()
        {
        }
    }
}
