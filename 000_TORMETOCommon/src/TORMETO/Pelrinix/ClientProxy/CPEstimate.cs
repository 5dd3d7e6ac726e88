namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積書の印字の設定（見積書を発行するプログラムに共通、プログラムID "Estimate" の保存条件）のクライアントプロキシです。
    /// </summary>
    public class CPEstimate : CPSharedSettingBase
    {
        /// <summary>見積書の設定を保存するプログラムID</summary>
        private const string EstimateProgramId = "Estimate";

        /// <summary>設定をその名前の保存条件に読み書きします。</summary>
        public CPEstimate()
            : base(EstimateProgramId)
        {
        }
    }
}
