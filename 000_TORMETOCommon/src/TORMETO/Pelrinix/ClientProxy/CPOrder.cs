namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書の印字の設定（注文書を発行するプログラムに共通、プログラムID "Order" の保存条件）のクライアントプロキシです。
    /// </summary>
    public class CPOrder : CPSharedSettingBase
    {
        /// <summary>注文書の設定を保存するプログラムID</summary>
        private const string OrderProgramId = "Order";

        /// <summary>設定をその名前の保存条件に読み書きします。</summary>
        public CPOrder()
            : base(OrderProgramId)
        {
        }
    }
}
