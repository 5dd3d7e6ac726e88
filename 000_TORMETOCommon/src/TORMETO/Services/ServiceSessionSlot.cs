/*
 * Holds the values for one web service request: connection URLs, certification data, a free-form
 * name/value store and a license count per service name. Both stores use case-insensitive ordinal
 * keys, so "Foo" and "FOO" name the same entry.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.Services
{
    /// <summary>
    /// Web サービスの 1 要求が持つ接続先・認証・ライセンスの値です。
    /// </summary>
    public class ServiceSessionSlot
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> m_ServiceLicenses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public string AppServerUrl { get; set; }
        public string CertServiceUrl { get; set; }
        public int ServiceUserSequence { get; set; }
        public string ServiceCertToken { get; set; }
        public string ServiceCertInnerAddress { get; set; }

        public object GetValue(string name)
        {
            object value;
            return m_Values.TryGetValue(name, out value) ? value : null;
        }

        public void SetValue(string name, object value)
        {
            m_Values[name] = value;
        }

        /// <summary>
        /// 契約しているサービスのライセンス数を返します。<paramref name="name"/> が null なら利用者ライセンス。
        /// 契約がなければ null。
        /// </summary>
        public int? GetServiceLicense(string name)
        {
            int count;
            // A null name maps to the empty-string key, so GetServiceLicense(null) reads what
            // SetServiceLicense(null, n) stored. A missing key gives null, not 0.
            return m_ServiceLicenses.TryGetValue(name ?? string.Empty, out count) ? count : (int?)null;
        }

        public void SetServiceLicense(string name, int count)
        {
            m_ServiceLicenses[name ?? string.Empty] = count;
        }
    }
}
