/*
 * Reuses the whole BCSE200 calculation, changing only the record type passed to the gateway, so
 * deposits come out in the same row layout.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 預り品受払帳（管理Noごとの預り数・戻し数と残数）を作るビジネスコンポーネントです。計算は仮出荷受払帳と同じです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSD200 : BCSE200
    {
        /// <summary>受払の種類（預り品）</summary>
        protected override AzuDataType DataType
        {
            get { return AzuDataType.SD200; }
        }
    }
}
