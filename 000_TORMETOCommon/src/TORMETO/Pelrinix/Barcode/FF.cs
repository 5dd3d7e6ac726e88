namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベル様式（RAY の種類 B）の値の意味です。
    /// </summary>
    public static class FF
    {
        /// <summary>バーコードラベルの様式の番号（ray_rayno）</summary>
        public enum バーコードラベル : short
        {
            /// <summary>標準の様式</summary>
            標準 = 1,
            /// <summary>自由に設計した様式</summary>
            フリー = 2,
        }

        /// <summary>バーコードの種類（ray_intg22）</summary>
        public enum BarcodeType : short
        {
            /// <summary>JAN</summary>
            JAN = 0,
            /// <summary>ITF</summary>
            ITF = 1,
            /// <summary>NW-7</summary>
            NW7 = 2,
            /// <summary>CODE39</summary>
            CODE39 = 3,
        }

        /// <summary>チェックデジットを加えるか（ray_intg23）</summary>
        public enum AddCheckDigit : short
        {
            /// <summary>加えない</summary>
            NO = 0,
            /// <summary>加える</summary>
            YES = 1,
        }

        /// <summary>スタートストップを加えるか（ray_intg25）</summary>
        public enum AddStartStopCode : short
        {
            /// <summary>加えない</summary>
            NO = 0,
            /// <summary>加える</summary>
            YES = 1,
        }

        /// <summary>バーの下に数字を印字するか（ray_intg28）</summary>
        public enum OutputBarcodeNumberType : short
        {
            /// <summary>印字しない</summary>
            NO = 0,
            /// <summary>印字する</summary>
            YES = 1,
        }
    }
}
