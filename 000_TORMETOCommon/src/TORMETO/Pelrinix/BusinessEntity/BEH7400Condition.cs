/*
 * Holds the print conditions for the accounts-receivable balance table: the period, the department
 * group, the output order and switches for which columns appear. By default the amounts are
 * tax-included, the payment, sales, uncollected and note-balance columns are all on, and the
 * customer name and column both use 40 digits. The nested Uchiwake type describes one payment
 * breakdown item as a name plus one flag per payment kind. The flag names match the BEH7400
 * payment amounts Genkin through Densai.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金残高表の印刷条件です。期間、出力する金額の欄、入金内訳（８項目、それぞれに集計する入金種別）を持ちます。
    /// </summary>
    [Serializable]
    public class BEH7400Condition : BEPelrinixConditionBase
    {
        /// <summary>
        /// 入金内訳の１項目（名称と、集計する入金種別）です。
        /// </summary>
        [Serializable]
        public class Uchiwake
        {
            /// <summary>項目名</summary>
            public string Name { get; set; }
            /// <summary>現金を集計するなら true</summary>
            public bool Genkin { get; set; }
            /// <summary>小切手を集計するなら true</summary>
            public bool Kogitte { get; set; }
            /// <summary>振込を集計するなら true</summary>
            public bool Furikomi { get; set; }
            /// <summary>手形を集計するなら true</summary>
            public bool Tegata { get; set; }
            /// <summary>相殺を集計するなら true</summary>
            public bool Sosai { get; set; }
            /// <summary>値引を集計するなら true</summary>
            public bool Nebiki { get; set; }
            /// <summary>その他を集計するなら true</summary>
            public bool Sonota { get; set; }
            /// <summary>電子記録債権を集計するなら true</summary>
            public bool Densai { get; set; }
        }

        /// <summary>コンストラクタ。入金内訳は入金種別ごとの８項目です。</summary>
        public BEH7400Condition()
        {
            // Builds the eight default items in a fixed order: cash, cheque, transfer, note,
            // offset, discount, other and electronically recorded claim. Each item starts with
            // exactly one flag set, so by default every payment kind belongs to exactly one item.
            // The list and its items have public setters, so an item's flags and name can be
            // changed, or the whole list replaced, after construction.
            this.UchiwakeList = new List<Uchiwake>()
            {
                new Uchiwake { Name = "現金", Genkin = true },
                new Uchiwake { Name = "小切手", Kogitte = true },
                new Uchiwake { Name = "振込", Furikomi = true },
                new Uchiwake { Name = "手形", Tegata = true },
                new Uchiwake { Name = "相殺", Sosai = true },
                new Uchiwake { Name = "値引", Nebiki = true },
                new Uchiwake { Name = "その他", Sonota = true },
                new Uchiwake { Name = "電子記録債権", Densai = true },
            };
        }

        /// <summary>期間（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間（至）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>得意先の並び（出力順の項目）</summary>
        public KomokuID OutputOrder { get; set; }

        /// <summary>残高のある得意先だけを出すなら true</summary>
        public bool IsZandakaTokuisaki { get; set; }

        /// <summary>出力する売上の金額の欄</summary>
        public AmountDisplayType AmountDisplayType { get; set; } = AmountDisplayType.ZeiKomi;

        /// <summary>入金の欄を出すなら true</summary>
        public bool IsNyukin { get; set; } = true;

        /// <summary>売上の欄を出すなら true</summary>
        public bool IsUriage { get; set; } = true;

        /// <summary>未回収残高の欄を出すなら true</summary>
        public bool IsMisyu { get; set; } = true;

        /// <summary>手形残高の欄を出すなら true</summary>
        public bool IsTegata { get; set; } = true;

        /// <summary>税率ごとの内訳を出すなら true</summary>
        public bool IsZeiritsuUchiwake { get; set; }

        /// <summary>入金内訳（８項目）</summary>
        public List<Uchiwake> UchiwakeList { get; set; }

        /// <summary>得意先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>得意先欄の幅（桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;
    }
}
