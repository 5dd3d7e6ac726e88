/*
 * Lists how much a batch job shows on screen. Several names share a value, so they compare equal.
 */
namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一括ジョブで進み具合などの画面を出すかです。
    /// </summary>
    public enum ShowUI
    {
        /// <summary>出さない</summary>
        None = 0,
        /// <summary>
        /// NO and Silent both equal None (0).
        /// </summary>
        NO = None,
        Silent = None,
        /// <summary>出す</summary>
        Show = 1,
        /// <summary>
        /// Yes and Foreground both equal Show (1).
        /// </summary>
        Yes = Show,
        Foreground = Show,
        /// <summary>進み具合だけ出す</summary>
        ProgressOnly = 2,
        /// <summary>必要なときだけ出す</summary>
        Auto = 3,
        /// <summary>伝票を保存した後に進み具合を出す</summary>
        AfterSave = 4,
        // 別の版の名前（A210）
        EDocBatchJobPreserveConnection = 5,
        // A280 の名前（別名・別の版の値）
        Satellite = ProgressOnly,
    }
}
