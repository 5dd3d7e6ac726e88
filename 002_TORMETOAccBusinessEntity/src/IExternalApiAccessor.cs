using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部APIアクセサー 
    /// </summary>
    public interface IExternalApiAccessor
        : System.ICloneable
    {
        /// <summary>
        /// アクセストークン取得
        /// </summary>
        /// <returns>アクセストークン</returns>
        ExternalApiResult<AccessToken> GetAccessToken();

        /// <summary>
        /// 口座情報取得
        /// </summary>
        /// <param name="accessToken">アクセストークン</param>
        /// <param name="industryType">業態種別</param>
        /// <returns>口座情報（JSON形式）</returns>
        ExternalApiResult<string> GetAccount(AccessToken accessToken, MLIndustryType industryType);
        /// <summary>
        /// 明細情報を取得
        /// </summary>
        /// <param name="accessToken">アクセストークン</param>
        /// <param name="accountInfo">口座情報</param>
        /// <param name="period">明細取得期間</param>
        /// <returns>明細情報（JSON形式）</returns>
        ExternalApiResult<string> GetTransactionDetail(AccessToken accessToken, MLAccountInfo accountInfo, PeriodDate period);
    }
}
