// STAND-IN: the certification session of the TORMETO SaaS service (see SaasStandIn.cs), which cannot be
// reached from this machine. The session (ServiceUserSession) answers every licence as invalid and
// carries no licence key. Nothing here grants a licence.
using System;

namespace TORMETO.Services
{
    /// <summary>SaaS の認証セッションです。</summary>
    public interface ICertClientSession
    {
        ServiceValid AppValid { get; }
        string LicenseKey { get; }
        string ServiceCertId { get; }
        ServiceValid GetOptionValid(string optionId);
        string GetOptionLicenseKey(string optionId);
        ServiceValid GetModuleValid(string moduleName);
        DateTime GetModuleEndDate(string moduleName);
        string GetModuleLicenseKey(string moduleName);
        string GetCertServiceUrl(string serviceName);
    }

    /// <summary>SaaS の認証セッションが答えるライセンスの有効性です。</summary>
    public enum ServiceValid
    {
        Invalid = 0,
        Valid = 1,
    }

    public sealed partial class ServiceUserSession : ICertClientSession
    {
        /// <summary>代役: ライセンスは常に無効。</summary>
        public ServiceValid AppValid { get { return ServiceValid.Invalid; } }
        public string LicenseKey { get { return string.Empty; } }
        public string ServiceCertId { get; set; }
        public ServiceValid GetOptionValid(string optionId) { return ServiceValid.Invalid; }
        public string GetOptionLicenseKey(string optionId) { return string.Empty; }
        public ServiceValid GetModuleValid(string moduleName) { return ServiceValid.Invalid; }
        public DateTime GetModuleEndDate(string moduleName) { return DateTime.MinValue; }
        public string GetModuleLicenseKey(string moduleName) { return string.Empty; }
        /// <summary>この環境に認証サービスはないので、サービスのアドレスは空です。</summary>
        public string GetCertServiceUrl(string serviceName) { return this.AppServiceUrl ?? string.Empty; }
    }
}
