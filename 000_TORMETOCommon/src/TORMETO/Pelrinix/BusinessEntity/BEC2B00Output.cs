/*
 * Builds one printable barcode label or book line from a product row. The label constructor copies
 * every product field and chooses which code becomes TargetCode. The book constructor first runs
 * the label constructor and then adds the category code. The parameterless constructor leaves
 * every string empty, for a blank label.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// バーコードラベル発行（C2B00）の印刷の一枚です。商品の欄と、バーコードにするコード（TargetCode）を持ちます。
    /// </summary>
    [Serializable]
    public class BEC2B00Output : BEC2B00
    {
        /// <summary>空のラベル（テスト印刷など）を作ります。</summary>
        public BEC2B00Output()
        {
        }

        /// <summary>商品の行からラベルを作ります。</summary>
        /// <param name="entity">商品の行</param>
        /// <param name="target">バーコードにするコード</param>
        /// <param name="barcodeType">バーコードの種類</param>
        public BEC2B00Output(BEC2B00 entity, BEC2B00Condition.TargetBarCodeType target, TORMETO.Pelrinix.Barcode.PelrinixBarCodeType barcodeType)
        {
            this.SyohinCode = entity.SyohinCode;
            this.SyohinMei = entity.SyohinMei;
            this.SyohinMei2 = entity.SyohinMei2;
            this.SyohinCode2 = entity.SyohinCode2;
            this.SyohinCode3 = entity.SyohinCode3;
            this.KikakuKataban = entity.KikakuKataban;
            this.Color = entity.Color;
            this.Size = entity.Size;
            this.Tani = entity.Tani;
            this.Irisu = entity.Irisu;
            this.IrisuKeta = entity.IrisuKeta;
            // Copies the array reference, so the label and its source row share one array, and a
            // change made through either one shows in both.
            this.SyohinKubun = entity.SyohinKubun;
            this.OutputCount = entity.OutputCount;
            this.BarcodeType = barcodeType;
            // ItfCode takes SyohinCode2 and NafCode takes SyohinCode3; Bunshubaka, or any other
            // value, falls back to SyohinCode. The code is copied unchanged.
            this.TargetCode = target == BEC2B00Condition.TargetBarCodeType.ItfCode ? entity.SyohinCode2
                : target == BEC2B00Condition.TargetBarCodeType.NafCode ? entity.SyohinCode3 : entity.SyohinCode;
        }

        /// <summary>ブックの行を作ります（分類区分のコードを添えます）。</summary>
        /// <param name="bunrui">分類区分</param>
        /// <param name="kubunKeta">商品区分の桁数</param>
        public BEC2B00Output(BEC2B00 entity, BEC2B00Condition.TargetBarCodeType target, TORMETO.Pelrinix.Barcode.PelrinixBarCodeType barcodeType, BEC2B00Condition.BunruiType bunrui, int kubunKeta)
            : this(entity, target, barcodeType)
        {
            // Runs after the chained constructor. Kubun3 reads SyohinKubun[3], a null becomes
            // empty, and PadLeft right-aligns the code, so "7" with kubunKeta 3 becomes "  7".
            this.BunruiCode = bunrui == BEC2B00Condition.BunruiType.Syohin ? string.Empty : (entity.SyohinKubun[(int)bunrui] ?? string.Empty).PadLeft(kubunKeta);
        }

        /// <summary>バーコードにするコード（チェックデジット・スタートストップを加えたもの）</summary>
        public string TargetCode { get; set; } = string.Empty;

        /// <summary>バーコードの種類</summary>
        public TORMETO.Pelrinix.Barcode.PelrinixBarCodeType BarcodeType { get; set; }

        /// <summary>ブックの分類区分のコード</summary>
        public string BunruiCode { get; set; } = string.Empty;
    }
}
