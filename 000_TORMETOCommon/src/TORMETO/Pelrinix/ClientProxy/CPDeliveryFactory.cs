/*
 * Create returns a new CPDelivery, whose constructor passes the fixed program ID "Delivery" to
 * CPSharedSettingBase.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 納品書の印字の設定（納品書を発行するプログラムに共通、プログラムID "Delivery" の保存条件）のクライアントプロキシを作ります。
    /// </summary>
    public static class CPDeliveryFactory
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPDelivery Create()
        {
            return new CPDelivery();
        }
    }
}
