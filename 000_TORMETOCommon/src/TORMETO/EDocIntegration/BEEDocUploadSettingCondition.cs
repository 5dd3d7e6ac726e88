using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑のアップロード設定の検索条件です。
    /// </summary>
    [Serializable]
    public class BEEDocUploadSettingCondition
    {
        /// <summary>処理 ID</summary>
        public string ProgramId { get; set; }
    }
}
