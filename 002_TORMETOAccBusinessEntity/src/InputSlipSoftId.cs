namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳を入力するソフト（アプリケーション ID、ApplicationConfig.AppId の値）です。
    /// </summary>
    public enum InputSlipSoftId
    {
        /// <summary>会計</summary>
        Acc20 = 0,

        /// <summary>公益法人会計（事業グループを持たない）</summary>
        Psc20 = 1,

        /// <summary>社会福祉法人会計（事業グループを持つ）</summary>
        Ssc20 = 2,
    }
}
