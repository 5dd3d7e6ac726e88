using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳（S7600）・売上帳（H7600）の印刷条件です：帳票の種類、期間、出力する項目と桁数。取引先コードの出力は仕入側・売上側の条件が持ちます。
    /// </summary>
    [Serializable]
    public abstract class BE7600Condition : BEPelrinixConditionBase, IOutputKikakuColorSize
    {
        /// <summary>科目（条件の番号）</summary>
        public FlId Kamoku { get; set; }

        /// <summary>帳票の種類（品名ごと・伝票ごと・日ごと）</summary>
        public DetailType DetailType { get; set; }

        /// <summary>期間（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; }

        /// <summary>入数・箱数を出力するなら true</summary>
        public bool IsIriHako { get; set; }

        /// <summary>税率を出力するなら true</summary>
        public bool IsZeiRitsu { get; set; }

        /// <summary>計を税率ごとに分けて出力するなら true</summary>
        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        /// <summary>期間合計の後に種類（仕入（売上）・返品・値引・雑・諸口）ごとの内訳を出力するなら true</summary>
        public bool IsGokei { get; set; }

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>取引先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>取引先名の欄の幅（桁）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の欄の幅（桁）</summary>
        public int SyohinMeiWidthDigits { get; set; } = 30;

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;
    }
}
