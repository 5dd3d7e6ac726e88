using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH2400Condition : BEPelrinixConditionBase
    {
        /// <summary>見積日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>見積日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>見積番号の開始（0 は指定なし）</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>見積番号の終了（0 は指定なし）</summary>
        public int CalcNoTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>見積残（未決定）を出すなら true</summary>
        public bool IsUnpledge { get; set; } = true;

        /// <summary>成約済を出すなら true</summary>
        public bool IsPledge { get; set; } = true;

        /// <summary>キャンセルを出すなら true</summary>
        public bool IsCancel { get; set; } = true;

        /// <summary>得意先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先の印字桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;
    }
}
