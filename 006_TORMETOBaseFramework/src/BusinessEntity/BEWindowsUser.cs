/*
 * Immutable Windows user name, set once in the constructor and stored as given without a null
 * check.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>Windows のユーザーです。</summary>
    [Serializable]
    public class BEWindowsUser
    {
        public BEWindowsUser(string name)
        {
            this.Name = name;
        }

        /// <summary>ユーザー名（ドメイン名を含まない）。</summary>
        public string Name { get; private set; }
    }
}
