/*
 * Holds the upload setting for one program: for each storage service type, a map from tag name to
 * voucher field. GetMap gives callers a non-null map for any service type.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 処理ごとの電子証憑のアップロード設定です（保存先に付けるタグの対応）。
    /// </summary>
    [Serializable]
    public partial class BEEDocUploadSetting : BusinessEntityBase
    {
        /// <summary>処理 ID</summary>
        public string ProgramId { get; set; }

        /// <summary>保存先のサービスの種別ごとの、タグ名と伝票の項目の対応</summary>
        public Dictionary<EDocServiceType, Dictionary<string, string>> Maps { get; set; } = new Dictionary<EDocServiceType, Dictionary<string, string>>();

        /// <summary>保存先のサービスの種別のタグ名と伝票の項目の対応です。</summary>
        public Dictionary<string, string> GetMap(EDocServiceType serviceType)
        {
            Dictionary<string, string> map;
            // An unknown service type returns a new empty map that is not stored in Maps, so
            // adding entries to it does not change the setting.
            return this.Maps.TryGetValue(serviceType, out map) ? map : new Dictionary<string, string>();
        }
    }
}
