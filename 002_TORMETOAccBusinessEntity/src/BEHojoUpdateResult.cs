/*
 * Pairs a BEHojo sub-account with a flag that records whether the save was treated as a
 * modification of an existing record.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助科目:更新結果
    /// </summary>
    public class BEHojoUpdateResult : BusinessEntityBase
    {
        /// <summary>
        /// 補助科目
        /// </summary>
        public BEHojo Hojo
        {
            get;
            set;
        }

        /// <summary>
        /// 修正か否か
        /// </summary>
        public bool IsUpdate
        {
            get;
            set;
        }

    }
}
