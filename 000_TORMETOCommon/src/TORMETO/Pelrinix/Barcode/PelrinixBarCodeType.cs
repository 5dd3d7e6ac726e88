namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベルに印字するバーコードの種類です。
    /// </summary>
    public enum PelrinixBarCodeType
    {
        /// <summary>JAN（EAN-13・EAN-8）</summary>
        JAN,
        /// <summary>ITF</summary>
        ITF,
        /// <summary>NW-7（CODABAR）</summary>
        CODE_NW7,
        /// <summary>CODE39</summary>
        CODE_39,
    }
}
