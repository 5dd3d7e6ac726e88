/*
 * Reuses the BCSE300 calculation unchanged, overriding only the record type it reads, here the
 * same SD200 type as BCSD200.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 預り品一覧表（預り先別・商品別の受払の集計）を作るビジネスコンポーネントです。計算は仮出荷一覧表と同じです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSD300 : BCSE300
    {
        /// <summary>受払の種類（預り品）</summary>
        protected override AzuDataType DataType
        {
            get { return AzuDataType.SD200; }
        }
    }
}
