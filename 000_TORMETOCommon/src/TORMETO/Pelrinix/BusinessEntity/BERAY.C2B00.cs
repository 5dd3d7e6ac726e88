namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BERAY
    {
        // C2B00 の名前（バーコードラベルの様式のバーコードの行：設計書のルートの属性 ray_eda・ray_intgNN）
        /// <summary>枝番</summary>
        public short ray_eda { get; set; }

        /// <summary>バーコードにするコード（0 商品コード・1 商品コード２・2 商品コード３）</summary>
        public short ray_intg19 { get; set; }

        /// <summary>バーコードの種類（FF.BarcodeType）</summary>
        public short ray_intg22 { get; set; }

        /// <summary>チェックデジットを加えるか（FF.AddCheckDigit）</summary>
        public short ray_intg23 { get; set; }

        /// <summary>NW-7 のスタートストップ文字（0～3 が A～D）</summary>
        public short ray_intg24 { get; set; }

        /// <summary>スタートストップを加えるか（FF.AddStartStopCode）</summary>
        public short ray_intg25 { get; set; }

        /// <summary>バーの下に数字を印字するか（FF.OutputBarcodeNumberType）</summary>
        public short ray_intg28 { get; set; }
    }
}
