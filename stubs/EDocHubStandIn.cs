// STAND-IN: the client side of the TORMETO e-document library service (the "Hub"), where
// backups can be uploaded and downloaded. The service cannot be reached from this machine: the
// backup and recovery components answer every e-document request with an error result.
namespace TORMETO.Hub
{
    /// <summary>e-ドキュメントのサービスに要求を認証させる情報です（この環境では使われません）。</summary>
    public interface ICustomAuthorizer
    {
    }

    /// <summary>e-ドキュメントのサービスが発行するアクセストークンです（この環境では発行されません）。</summary>
    public class TokenInfo
    {
    }
}
