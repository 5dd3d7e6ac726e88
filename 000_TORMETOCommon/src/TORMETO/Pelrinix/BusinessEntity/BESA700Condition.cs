using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 棚卸表の印刷条件です。別（分類項目）は Key2、出力順は OrderKomoku です。
    /// </summary>
    [Serializable]
    public class BESA700Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>出力順（商品順、ロットNo、ロットNo順）</summary>
        public KomokuID OrderKomoku { get; set; } = KomokuID.Key2_Syohin_Jun;

        /// <summary>区切間隔（0 なし、1 別計ごとに空白行）</summary>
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

        /// <summary>出力項目：ロット有効期限</summary>
        public bool IsLotYukoKigen { get; set; }

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>商品の情報の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>その他（ロットNo）の枠の桁数</summary>
        public int SonotaWidthDigits { get; set; } = 20;
    }
}
