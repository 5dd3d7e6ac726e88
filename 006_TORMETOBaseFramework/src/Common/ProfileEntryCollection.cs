/*
 * Gives access to the Entry elements of one section by their name attribute. Looking up a missing
 * name adds a new empty Entry to the section, so reads can grow the XML tree that Save writes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// セクションの項目の集まりです。ない項目は値のない項目として返します。
    /// </summary>
    public class ProfileEntryCollection
    {
        private readonly XElement m_Section;

        internal ProfileEntryCollection(XElement section)
        {
            m_Section = section;
        }

        public ProfileEntry this[string name]
        {
            get
            {
                // With duplicate names, the first Entry in document order wins. An element with no
                // name attribute compares as null.
                XElement element = m_Section.Elements("Entry").FirstOrDefault(entry => (string)entry.Attribute("name") == name);
                if (element == null)
                {
                    element = new XElement("Entry", new XAttribute("name", name));
                    // The new element is attached at once, so later lookups find it and
                    // ProfileEntry writes go into the tree.
                    m_Section.Add(element);
                }
                return new ProfileEntry(element);
            }
        }

        /// <summary>値のある項目の名前。</summary>
        public List<string> Keys
        {
            // Returns the name of every Entry in document order, including empty ones added by the
            // indexer. The list is a snapshot.
            get { return m_Section.Elements("Entry").Select(entry => (string)entry.Attribute("name")).ToList(); }
        }
    }
}
