using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細表（S6300）と入金明細表（H6300）の印刷条件に共通の値です（日付・伝票番号の範囲、出力する種別、金額の表示、桁数）。
    /// </summary>
    [Serializable]
    public abstract class BEPaymentsConditionBase : BEPelrinixConditionBase
    {
        /// <summary>支払日・入金日（開始）</summary>
        public IntDate CalcDateFrom { get; set; } = IntDate.None;

        /// <summary>支払日・入金日（終了）</summary>
        public IntDate CalcDateTo { get; set; } = IntDate.None;

        /// <summary>伝票番号（開始、0 なら指定なし）</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>伝票番号（終了、0 なら指定なし）</summary>
        public int CalcNoTo { get; set; }

        /// <summary>部門グループのID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>現金を出力するなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>振込を出力するなら true</summary>
        public bool IsFurikomi { get; set; } = true;

        /// <summary>小切手を出力するなら true</summary>
        public bool IsKogite { get; set; } = true;

        /// <summary>手形を出力するなら true</summary>
        public bool IsTegata { get; set; } = true;

        /// <summary>相殺を出力するなら true</summary>
        public bool IsSosai { get; set; } = true;

        /// <summary>値引を出力するなら true</summary>
        public bool IsNebiki { get; set; } = true;

        /// <summary>その他（手数料控除を含む）を出力するなら true</summary>
        public bool IsSonota { get; set; } = true;

        /// <summary>電子記録債権・債務を出力するなら true</summary>
        public bool IsDensai { get; set; } = true;

        /// <summary>複数種別の伝票を出力するなら true</summary>
        public bool IsFukusyubetsu { get; set; }

        /// <summary>振替伝票も集計するなら true</summary>
        public bool IsCalculateFurikaeDenpyo { get; set; }

        /// <summary>プロジェクトを出力するなら true</summary>
        public bool IsProject { get; set; }

        /// <summary>金額の表示（種別毎／同列）</summary>
        public PaymentsDisplayType KingakuDisplayType { get; set; } = PaymentsDisplayType.Syubetsu;

        /// <summary>取引先名の印字桁数（半角の桁数）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>取引先名の枠の桁数（半角の桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;
    }
}
