/*
 * Immutable pair of a Windows domain's kind and name, fixed by the constructor because both
 * setters are private.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>Windows のドメイン（またはサーバーコンピューター自身）です。</summary>
    [Serializable]
    public class BEWindowsDomain
    {
        public BEWindowsDomain(WindowsDomainType type, string name)
        {
            this.Type = type;
            this.Name = name;
        }

        public WindowsDomainType Type { get; private set; }

        public string Name { get; private set; }
    }
}
