/*
 * A name-to-string map. SetValue overwrites an existing name. GetValue returns an empty string for
 * an unknown name, so it cannot tell a missing name from a stored empty one.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>バックアップに付く設定値（データバージョン、会社構成IDなど）を名前で持ちます。</summary>
    public class BackupSettings
    {
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public void SetValue(string name, string value)
        {
            m_Values[name] = value;
        }

        /// <summary>名前の値。なければ空文字列。</summary>
        public string GetValue(string name)
        {
            string value;
            return m_Values.TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
