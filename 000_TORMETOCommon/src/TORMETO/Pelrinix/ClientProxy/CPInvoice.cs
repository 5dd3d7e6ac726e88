namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状の印字の設定（BEInvoiceCondition）のクライアントプロキシです。設定はプログラムをまたいで一つで、
    /// 保存条件の名前 "Invoice" に保存します。
    /// </summary>
    public class CPInvoice : CPSharedSettingBase
    {
        /// <summary>送り状の設定の保存条件の名前</summary>
        public const string SettingKey = "Invoice";

        /// <summary>設定をその名前の保存条件に読み書きします。</summary>
        public CPInvoice()
            : base(SettingKey)
        {
        }
    }
}
