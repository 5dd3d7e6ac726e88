/*
 * Builds the area descriptor that links accounting data to electronic document integration.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計の画面が電子証憑と連携するときの道具です。
    /// </summary>
    public static class EDocIntegrationTools
    {
        /// <summary>会社とデータ領域から、電子証憑を関連付ける領域を作ります。</summary>
        public static EDocLinkArea CreateLinkArea(BEComp comp, BEEDocUploadDataArea uploadDataArea, BECommonDataArea dataArea)
        {
            // A null uploadDataArea leaves ProductName null, and a null dataArea gives Guid.Empty.
            // The comp argument is dereferenced, so it must not be null.
            return new EDocLinkArea
            {
                ProductName = uploadDataArea == null ? null : uploadDataArea.ServiceType.ToString(),
                CompanyCode = comp.Code,
                CompanyName = comp.Name,
                CompanyKana = comp.Kana,
                IntegrationId = dataArea == null ? System.Guid.Empty : dataArea.IntegrationId,
            };
        }
    }
}
