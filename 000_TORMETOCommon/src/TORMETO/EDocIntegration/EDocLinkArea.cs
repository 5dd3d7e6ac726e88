using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑を関連付ける領域（会社と統合 ID）です。
    /// </summary>
    public class EDocLinkArea
    {
        /// <summary>製品名</summary>
        public string ProductName { get; set; }

        /// <summary>会社コード</summary>
        public string CompanyCode { get; set; }

        /// <summary>会社名</summary>
        public string CompanyName { get; set; }

        /// <summary>会社名（フリガナ）</summary>
        public string CompanyKana { get; set; }

        /// <summary>データ領域の統合 ID</summary>
        public Guid IntegrationId { get; set; }
    }
}
