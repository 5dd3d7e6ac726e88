using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計画面（ReportOutputControllerBaseEx）の出力条件の画面です。出力しない画面はこのまま使います。
    /// </summary>
    public class ReportOutputConditionDialogBaseEx : AccOutputConditionDialogBase
    {
    }
}
