namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// 登録されたラベル様式（RAY の種類 B）の一つです。
    /// </summary>
    public class FFLayout
    {
        /// <summary>様式の番号</summary>
        public short Id { get; set; }

        /// <summary>様式の名前</summary>
        public string Name { get; set; }

        /// <summary>バーコードが JAN なら true</summary>
        public bool IsJan { get; set; }

        /// <summary>出力するときのバーコードの設定</summary>
        public BarCodeSetting BarCodeSetting { get; set; }
    }
}
