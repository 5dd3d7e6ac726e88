using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目の更新結果エンティティ
    /// </summary>
    public class BEKmkUpdateResult : BusinessEntityBase
    {
        /// <summary>
        /// 科目
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// 更新判定
        /// </summary>
        /// <remarks>
        /// True：更新
        /// False：追加
        /// </remarks>
        public bool IsUpdate { get; set; }
    }
}
