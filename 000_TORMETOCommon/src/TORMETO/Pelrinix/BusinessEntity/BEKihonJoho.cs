namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 会社基本情報の区分です。
    /// </summary>
    public static class BEKihonJoho
    {
        /// <summary>
        /// 便利帳票の企業情報１（収納企業の得意先コードの桁）です。
        /// </summary>
        public enum KigyoJoho1Type : short
        {
            /// <summary>未定</summary>
            Undecided = 0,
            /// <summary>得意先コード６桁まで</summary>
            Six = 1,
            /// <summary>得意先コード１３桁まで</summary>
            Thirteen = 2,
        }
    }
}
