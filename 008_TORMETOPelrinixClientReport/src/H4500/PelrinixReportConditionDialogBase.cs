/*
 * Adapts the common condition-dialog base to this report: the constructor passes the controller
 * up, and the new ReportController property hides the base one and casts it back to this report's
 * controller type.
 */
namespace TORMETO.Pelrinix.Client.Report.H4500
{
    /// <summary>
    /// 出荷ラベルの条件画面の基底です。条件画面（ConditionDialog の各部分）が base.ReportController から
    /// 帳票のコントローラーの印刷条件（ConditionCollection・CurrentCondition・TitleNo・UserList）を読み書きするので、
    /// 共通の条件画面の基底のコントローラーをこの帳票の ReportController として見せます。
    /// </summary>
    internal class PelrinixReportConditionDialogBase : TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase
    {
        /// <summary>デザイナー用のコンストラクタ</summary>
        public PelrinixReportConditionDialogBase()
        {
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="controller">帳票のコントローラー</param>
        public PelrinixReportConditionDialogBase(ReportController controller)
            : base(controller)
        {
        }

        /// <summary>帳票のコントローラー</summary>
        protected new ReportController ReportController
        {
            // A hard cast, so a base controller of any other type throws InvalidCastException
            // rather than giving null.
            get { return (ReportController)base.ReportController; }
        }
    }
}
