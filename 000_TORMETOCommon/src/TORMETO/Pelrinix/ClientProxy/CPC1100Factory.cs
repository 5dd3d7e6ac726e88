namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 便利帳票の設定（C1100、プログラムID "C1100" の保存条件）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPC1100Factory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPC1100 Create()
        {
            return new CPC1100();
        }
    }
}
