/*
 * Finds Section elements under the profile root by name. Asking for a missing name appends a new
 * Section, so later lookups and Save see it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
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
                // When names are duplicated, the first matching Section in document order is used.
                XElement element = m_Root.Elements("Section").FirstOrDefault(section => (string)section.Attribute("name") == name);
                if (element == null)
                {
                    element = new XElement("Section", new XAttribute("name", name));
                    m_Root.Add(element);
                }
                return new ProfileSection(element);
            }
        }

        /// <summary>節の名前。</summary>
        public IEnumerable<string> Names
        {
            // A snapshot list of the section names in document order, including sections created
            // by lookups.
            get { return m_Root.Elements("Section").Select(section => (string)section.Attribute("name")).ToList(); }
        }
    }
}
