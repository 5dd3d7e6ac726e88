namespace TORMETO.Pelrinix.BusinessEntity
{
    public static partial class OrderType
    {
        // S3200 の名前：発注一覧表での発注の方法（BES3200.HachusakiHoho と比べます）
        /// <summary>個別発注</summary>
        public const HachuHohoType Kobetsu = HachuHohoType.Kobetsu;
        /// <summary>一括発注</summary>
        public const HachuHohoType Ikkatsu = HachuHohoType.Ikkatsu;
        /// <summary>引当発注</summary>
        public const HachuHohoType Hikiate = HachuHohoType.Hikiate;
        /// <summary>在庫補充</summary>
        public const HachuHohoType Zaiko = HachuHohoType.Zaiko;
    }
}
