using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金の明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH7500Condition : BEPelrinixConditionBase
    {
        /// <summary>残高締切日</summary>
        public IntDate CalcDate { get; set; }

        /// <summary>残高順位（残高の多い順に何位までの得意先を明細に出すか）</summary>
        public int ZandakaJuni { get; set; } = 1;

        /// <summary>住所を出力するなら true</summary>
        public bool IsJyusyo { get; set; }
    }
}
