/*
 * Holds the print conditions of the shipment list: the shipment date range, the three grouping
 * keys Key1 to Key3, which product detail columns to print, and the half-width digit counts for
 * names and their frames. InjiTypeSyohin and the three lot-key properties are computed from the
 * keys on every read, so changing a key changes the layout choice with no other update. The
 * constructor makes the customer key 3 and leaves the other two keys at None, so a new condition
 * gives false for InjiTypeSyohin.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES2400Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。集計項目１・２は「なし」、集計項目３は得意先から始めます。</summary>
        public BES2400Condition()
        {
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.None;
            this.Key3 = KomokuID.Tokuisaki;
        }

        /// <summary>出荷日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>出荷日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>商品別の様式（集計項目に商品かロットがあり、出荷数を出す）なら true。出荷先別の様式（金額だけ）なら false</summary>
        public bool InjiTypeSyohin
        {
            get
            {
                // True when any of the three keys is Syohin, or any is one of the four lot IDs.
                // For example, Key1 None, Key2 None and Key3 LotLimit give true, while None, None
                // and Tokuisaki give false.
                return this.Key1 == KomokuID.Syohin || this.Key2 == KomokuID.Syohin || this.Key3 == KomokuID.Syohin
                    || this.Key1ContainsLotKey || this.Key2ContainsLotKey || this.Key3ContainsLotKey;
            }
        }

        /// <summary>集計項目１がロット（ロットNo・有効期限付き）なら true</summary>
        public bool Key1ContainsLotKey
        {
            // Checks Key1 through IsLotKey on every read, so the result follows later changes to
            // Key1.
            get { return IsLotKey(this.Key1); }
        }

        /// <summary>集計項目２がロットなら true</summary>
        public bool Key2ContainsLotKey
        {
            get { return IsLotKey(this.Key2); }
        }

        /// <summary>集計項目３がロットなら true</summary>
        public bool Key3ContainsLotKey
        {
            get { return IsLotKey(this.Key3); }
        }

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>カラーを出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>得意先の名称の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名２の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>規格・型番の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>部門名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int BumonDisplayDigits { get; set; } = 20;

        /// <summary>担当者名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int TantosyaDisplayDigits { get; set; } = 20;

        /// <summary>商品区分名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinKubunDisplayDigits { get; set; } = 20;

        /// <summary>倉庫名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SokoDisplayDigits { get; set; } = 20;

        /// <summary>プロジェクト名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int ProjectDisplayDigits { get; set; } = 30;

        /// <summary>得意先の名称の枠の桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>商品の情報（商品名・商品名２・規格）の枠の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 30;

        /// <summary>部門名の枠の桁数</summary>
        public int BumonWidthDigits { get; set; } = 20;

        /// <summary>担当者名の枠の桁数</summary>
        public int TantosyaWidthDigits { get; set; } = 20;

        /// <summary>商品区分名の枠の桁数</summary>
        public int SyohinKubunWidthDigits { get; set; } = 20;

        /// <summary>倉庫名の枠の桁数</summary>
        public int SokoWidthDigits { get; set; } = 20;

        /// <summary>プロジェクト名の枠の桁数</summary>
        public int ProjectWidthDigits { get; set; } = 30;

        /// <summary>その他の項目（ロットなど）の枠の桁数</summary>
        public int SonotaWidthDigits { get; set; } = 20;

        /// <summary>ロットのキー（ロットNo、有効期限付きのロットNo）なら true</summary>
        private static bool IsLotKey(KomokuID key)
        {
            // HBLotNo, HBLotNoYukoKigen, Lot and LotLimit are the only IDs counted as lot keys;
            // any other ID, None included, gives false.
            return key == KomokuID.HBLotNo || key == KomokuID.HBLotNoYukoKigen || key == KomokuID.Lot || key == KomokuID.LotLimit;
        }

        /// <summary>複製します。</summary>
        public new BES2400Condition Clone()
        {
            // Casts the base copy to this type. Callers that hold a BEPelrinixConditionBase
            // reference reach the base Clone instead, because this method hides it rather than
            // overriding it.
            return (BES2400Condition)base.Clone();
        }
    }
}
