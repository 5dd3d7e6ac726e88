using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プロファイルのセクションの集まりです。ないセクションは空のセクションとして返します。
    /// </summary>
    public class ProfileSectionCollection
    {
        private readonly XElement m_Root;

        internal ProfileSectionCollection(XElement root)
        {
            m_Root = root;
        }

        public ProfileSection this[string name]
        {
            get
            {
                XElement element = m_Root.Elements("Section").FirstOrDefault(section => (string)section.Attribute("name") == name);
                if (element == null)
                {
                    element = new XElement("Section", new XAttribute("name", name));
                    m_Root.Add(element);
                }
                return new ProfileSection(element);
            }
        }
    }
}
