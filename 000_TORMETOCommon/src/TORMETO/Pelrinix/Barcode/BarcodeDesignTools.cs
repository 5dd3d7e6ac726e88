namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベルの設計の単位の換算です。設計書の単位は Document（1/300 インチ）です。
    /// </summary>
    public static class BarcodeDesignTools
    {
        /// <summary>mm を設計書の単位（1/300 インチ）に直します。</summary>
        public static float MilliToDesignerInch(float milli)
        {
            return milli * 300f / 25.4f;
        }
    }
}
