using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>プロファイルの 1 つの節です。</summary>
    public sealed class ProfileSection
    {
        public ProfileSection()
        {
            this.Entries = new ProfileEntryCollection();
        }

        public ProfileEntryCollection Entries { get; private set; }
    }

    /// <summary>節の項目の集まりです。ない名前を引くと値のない項目を作ります。</summary>
    public sealed class ProfileEntryCollection
    {
        private readonly Dictionary<string, ProfileEntry> m_Entries = new Dictionary<string, ProfileEntry>(StringComparer.OrdinalIgnoreCase);

        public ProfileEntry this[string name]
        {
            get
            {
                ProfileEntry entry;
                if (!m_Entries.TryGetValue(name, out entry))
                {
                    entry = new ProfileEntry();
                    m_Entries.Add(name, entry);
                }
                return entry;
            }
        }

        public IEnumerable<string> Keys
        {
            get { return new List<string>(m_Entries.Keys); }
        }
    }
}
