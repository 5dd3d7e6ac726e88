using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金の明細表の印刷条件です。プログラムキー S750001 は買掛金、それ以外は未払金です。
    /// </summary>
    [Serializable]
    public class BES7500Condition : BEPelrinixConditionBase
    {
        /// <summary>科目（帳票の選択）</summary>
        public FlId Kamoku { get; set; }

        /// <summary>残高締切日</summary>
        public IntDate CalcDate { get; set; }

        /// <summary>残高順位（残高の多い順に何位までの支払先を明細に出すか）</summary>
        public int ZandakaJuni { get; set; } = 1;

        /// <summary>住所を出力するなら true</summary>
        public bool IsJyusyo { get; set; }
    }
}
