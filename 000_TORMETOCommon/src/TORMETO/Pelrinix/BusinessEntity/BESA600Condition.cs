using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 棚卸調査表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BESA600Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>出力順（ロケーションNo順か商品順）</summary>
        public KomokuID OrderKomoku { get; set; } = KomokuID.SyohinNo;

        /// <summary>行間隔（0 なし、1 明細ごとに空白行）</summary>
        public int GyoKankaku { get; set; }

        /// <summary>帳簿数０の商品も出力するなら true</summary>
        public bool IsOutputAllSyohin { get; set; }

        /// <summary>ロット単位で出力するなら true</summary>
        public bool IsLotTaniOutput { get; set; }

        /// <summary>この日以降が有効期限のロットだけ出力します（空なら制限しません）</summary>
        public IntDate LotYukoKigenFrom { get; set; }

        /// <summary>使用禁止ロットを除外するなら true</summary>
        public bool IsNotOutputProhibitionLot { get; set; }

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
    }
}
