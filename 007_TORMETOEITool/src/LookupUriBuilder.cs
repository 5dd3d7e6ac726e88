/*
 * Builds gateway lookup URIs on top of EInvoiceUriBuilder, choosing the base address from the
 * lookup access point setting, which is read separately from the one used for inbound requests.
 * LookupUriBuilder builds its path segment from a number and a participant ID type, while
 * LookupParticipantsUriBuilder appends the given id unchanged.
 */
using System.Net.Http;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// このクラスはLookupのuriを生成するクラスです。
    /// </summary>
    class LookupUriBuilder : EInvoiceUriBuilder
    {
        /// <summary>
        /// LookupUriBuilderのインスタンスを生成します。
        /// </summary>
        /// <param name="number">番号</param>
        /// <param name="participantIdType">構成員ＩＤ種別</param>
        public LookupUriBuilder(string number, ParticipantIdType participantIdType) : base(CreateId(number, participantIdType))
        {
            // CreateId runs before the base constructor, so the composed id becomes MethodName.
            // The base address for the configured kind is set here and stays unset for any other
            // kind.
            switch (this.DebugConfigReader.GetLookupAccessPoint())
            {
                case DebugConfigReader.AccessPointKind.Prerelease:
                    this.BaseUrl = @"https://gateway.prerelease.accesspoint.example/tormeto/api/v1.0/document/outbound/lookup/";
                    break;

                case DebugConfigReader.AccessPointKind.Production:
                    this.BaseUrl = @"https://gateway.accesspoint.example/tormeto/api/v1.0/document/outbound/lookup/";
                    break;

                case DebugConfigReader.AccessPointKind.Local:
                    this.BaseUrl = this.DebugConfigReader.GetLocalAccessPointUrl() + @"tormeto/api/v1.0/document/outbound/lookup/";
                    break;
            }
        }

        /// <summary>
        /// Prefixes the number with a code and a colon: the corporate number type gets "0188" and
        /// every other type gets "0221", so number "123" as a corporate number becomes "0188:123".
        /// </summary>
        private static string CreateId(string number, ParticipantIdType participantIdType)
        {
            return ((participantIdType == ParticipantIdType.CorporateNumber) ? @"0188" : @"0221") + ":" + number;
        }
    }

    /// <summary>
    /// このクラスはLookupParticipantsのuriを生成するクラスです。
    /// </summary>
    class LookupParticipantsUriBuilder : EInvoiceUriBuilder
    {
        public LookupParticipantsUriBuilder(string id) : base(id)
        {
            switch (this.DebugConfigReader.GetLookupAccessPoint())
            {
                case DebugConfigReader.AccessPointKind.Prerelease:
                    this.BaseUrl = @"https://gateway.prerelease.accesspoint.example/tormeto/api/v1.0/document/outbound/lookup/participants/";
                    break;

                case DebugConfigReader.AccessPointKind.Production:
                    this.BaseUrl = @"https://gateway.accesspoint.example/tormeto/api/v1.0/document/outbound/lookup/participants/";
                    break;

                case DebugConfigReader.AccessPointKind.Local:
                    this.BaseUrl = this.DebugConfigReader.GetLocalAccessPointUrl() + @"tormeto/api/v1.0/document/outbound/lookup/participants/";
                    break;
            }
        }
    }
}
