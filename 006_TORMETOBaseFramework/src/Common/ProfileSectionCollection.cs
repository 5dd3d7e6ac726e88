using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>プロファイルの節の集まりです。ない名前を引くと空の節を作ります。</summary>
    public sealed class ProfileSectionCollection
    {
        private readonly Dictionary<string, ProfileSection> m_Sections = new Dictionary<string, ProfileSection>(StringComparer.OrdinalIgnoreCase);

        public ProfileSection this[string name]
        {
            get
            {
                ProfileSection section;
                if (!m_Sections.TryGetValue(name, out section))
                {
                    section = new ProfileSection();
                    m_Sections.Add(name, section);
                }
                return section;
            }
        }

        public IEnumerable<string> Names
        {
            get { return new List<string>(m_Sections.Keys); }
        }
    }
}
