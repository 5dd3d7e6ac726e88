namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計画面（ReportOutputControllerBaseEx）の出力ドキュメントです。出力しない画面はこのまま使います。
    /// </summary>
    public class ReportOutputDocumentBase : AccOutputDocument
    {
    }
}
