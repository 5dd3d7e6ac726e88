using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベル様式のバーコードの設定（種類・コード・チェックデジット・スタートストップ・数字の印字・位置）です。
    /// </summary>
    public class BarCodeSetting
    {
        /// <summary>チェックデジットを加えるなら true</summary>
        public bool AddCheckDigit { get; set; }

        /// <summary>スタートストップ文字（CODE39 の *）を加えるなら true</summary>
        public bool AddStartStopCode { get; set; }

        /// <summary>バーコードの種類</summary>
        public PelrinixBarCodeType BarcodeType { get; set; }

        /// <summary>NW-7 のスタートストップ文字</summary>
        public StartStopType StartStopCode { get; set; }

        /// <summary>バーコードにするコード</summary>
        public BEC2B00Condition.TargetBarCodeType TargetBarCodeType { get; set; }

        /// <summary>バーの下に数字を印字するなら true</summary>
        public bool TextWrite { get; set; }

        /// <summary>ラベルの中のバーコードの項目（位置と大きさ）</summary>
        public OutputItem BarcodeItem { get; set; }
    }
}
