using System;
using TORMETO.BaseFramework;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// データ領域の電子証憑の保存先（連携の設定）です。
    /// </summary>
    [Serializable]
    public class BEEDocUploadDataArea : BusinessEntityBase
    {
        /// <summary>電子証憑の保存先と連携しているか</summary>
        public bool Enabled { get; set; }

        /// <summary>保存先の URL</summary>
        public string Url { get; set; } = string.Empty;

        /// <summary>保存先のサービスの種別</summary>
        public EDocServiceType ServiceType { get; set; }
    }
}
