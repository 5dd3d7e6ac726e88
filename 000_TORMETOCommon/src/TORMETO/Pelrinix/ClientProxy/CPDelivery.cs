namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 納品書の印字の設定（納品書を発行するプログラムに共通、プログラムID "Delivery" の保存条件）のクライアントプロキシ
    /// </summary>
    public class CPDelivery : CPSharedSettingBase
    {
        /// <summary>納品書の設定を保存するプログラムID</summary>
        private const string DeliveryProgramId = "Delivery";

        /// <summary>設定をその名前の保存条件に読み書きします。</summary>
        public CPDelivery()
            : base(DeliveryProgramId)
        {
        }
    }
}
