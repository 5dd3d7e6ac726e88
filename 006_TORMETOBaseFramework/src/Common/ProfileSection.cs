/*
 * A section is a view over one Section element, whose entries are reached through Entries.
 */
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プロファイルの 1 セクションです。
    /// </summary>
    public class ProfileSection
    {
        internal ProfileSection(XElement element)
        {
            // The collection shares the same element, so entry changes land inside this section.
            this.Entries = new ProfileEntryCollection(element);
        }

        /// <summary>項目</summary>
        public ProfileEntryCollection Entries { get; }
    }
}
