using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫順位表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BESA500Condition : BEPelrinixConditionBase, IKikakuColorSize
    {
        /// <summary>出力する順位（これより後は順位外にまとめます。0 なら全部）</summary>
        public int JuniMax { get; set; } = 9999;

        /// <summary>倉庫ごとに集計するなら true</summary>
        public bool IsSokoGoto { get; set; }

        /// <summary>行間隔（0 なし、1 明細ごとに空白行）</summary>
        public int GyoKankaku { get; set; }

        /// <summary>出力項目：商品コード</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikaku { get; set; }

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; }

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; }

        /// <summary>出力項目：ロケーションNo</summary>
        public bool IsLocationNo { get; set; } = true;

        /// <summary>出力項目：累計金額</summary>
        public bool IsRuikeiKingaku { get; set; } = true;

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>商品の情報の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;
    }
}
