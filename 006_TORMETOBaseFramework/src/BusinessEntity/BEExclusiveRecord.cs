using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他制御レコード(ロックの記録)
    /// </summary>
    [Serializable]
    public class BEExclusiveRecord : BusinessEntityBase
    {
        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>ロック対象のID</summary>
        [ToStringParameter]
        public int TargetId { get; set; }
    }
}
