namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 各認識コード
    /// </summary>
    public static class NpcAppId
    {
        /// <summary>社福/社福WIN認識子</summary>
        public const string Psc20 = "Psc20";
        /// <summary>SSC/公益WIN認識子</summary>
        public const string Ssc20 = "Ssc20";
    }
}
