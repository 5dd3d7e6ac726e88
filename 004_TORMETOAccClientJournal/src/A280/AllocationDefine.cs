using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦の処理（配賦基準、配賦パターン、配賦伝票）に共通の決まりです。
    /// </summary>
    public static class AllocationDefine
    {
        /// <summary>実績を選ぶ試算表パターンの読み方: 科目の補助・中科目・小科目まで行を広げます。</summary>
        public const AxisOptionFlags AxisOptionFlags = BusinessEntity.AxisOptionFlags.ExpandAllKmk;
    }
}
