/*
 * Print conditions for the payable and unpaid balance table, whose defaults are usable as they
 * stand. The account starts as Kaikake. The unpaid balance, unpaid obligation, bill balance and
 * payment breakdown columns start on, and the tax-rate breakdown starts off. The purchase amount
 * column starts as None, and both payee digit widths start at 40. The nested Uchiwake class
 * describes one payment-breakdown column as a name plus one flag per payment kind, and
 * UchiwakeList holds those columns in print order.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金残高表の印刷条件です。科目、期間、出力する金額の欄、支払内訳（８項目、それぞれに集計する支払種別）を持ちます。
    /// </summary>
    [Serializable]
    public class BES7400Condition : BEPelrinixConditionBase
    {
        /// <summary>
        /// 支払内訳の１項目（名称と、集計する支払種別）です。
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
            /// <summary>電子記録債務を集計するなら true</summary>
            public bool Densai { get; set; }
        }

        /// <summary>コンストラクタ。支払内訳は支払種別ごとの８項目です。</summary>
        public BES7400Condition()
        {
            // The default list has eight items, one per payment kind, and each item sets only the
            // flag of its own kind. For example, the third item has only Furikomi true. The order
            // matches the order of the payment amounts on BES7400, from Genkin to Densai. The
            // flags are independent booleans, so nothing here stops an item from having several
            // flags set, or none.
            this.UchiwakeList = new List<Uchiwake>()
            {
                new Uchiwake { Name = "現金", Genkin = true },
                new Uchiwake { Name = "小切手", Kogitte = true },
                new Uchiwake { Name = "振込", Furikomi = true },
                new Uchiwake { Name = "手形", Tegata = true },
                new Uchiwake { Name = "相殺", Sosai = true },
                new Uchiwake { Name = "値引", Nebiki = true },
                new Uchiwake { Name = "その他", Sonota = true },
                new Uchiwake { Name = "電子記録債務", Densai = true },
            };
        }

        /// <summary>科目（買掛金・未払金）</summary>
        public FlId Kamoku { get; set; } = FlId.Kaikake;

        /// <summary>期間（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間（至）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>支払先の並び</summary>
        public KomokuID OutputOrder { get; set; }

        /// <summary>残高のある支払先だけ出すなら true</summary>
        public bool IsZandakaShiharaisaki { get; set; }

        /// <summary>仕入の金額の欄</summary>
        public AmountDisplayType AmountDisplayType { get; set; } = AmountDisplayType.None;

        /// <summary>支払内訳を出すなら true</summary>
        public bool IsShiharaiUchiwake { get; set; } = true;

        /// <summary>未払残高を出すなら true</summary>
        public bool IsMibarai { get; set; } = true;

        /// <summary>未払債務を出すなら true</summary>
        public bool IsMibaraiSaimu { get; set; } = true;

        /// <summary>支払手形の残高を出すなら true</summary>
        public bool IsTegata { get; set; } = true;

        /// <summary>税率別の内訳を出すなら true</summary>
        public bool IsZeiritsuUchiwake { get; set; }

        /// <summary>支払内訳の８項目</summary>
        public List<Uchiwake> UchiwakeList { get; set; }

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BES7400Condition Clone()
        {
            // new hides the base Clone, so this typed result comes back only through a
            // BES7400Condition reference. The cast needs base.Clone to return an object of this
            // runtime type, or it throws InvalidCastException.
            return (BES7400Condition)base.Clone();
        }
    }
}
