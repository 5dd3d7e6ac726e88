using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランキング表（得意先別・商品別）の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEHP400Condition : BEPelrinixConditionBase
    {
        /// <summary>集計対象（得意先別・商品別）</summary>
        public ABCType ABCType { get; set; }

        /// <summary>対象期間</summary>
        public ABCKikan ABCKikanTaisyo { get; set; }
    }
}
