namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票のコントローラー（<see cref="PelrinixReportControllerBase{T}"/>）を印刷条件の型によらずに受け取るための型です。
    /// 印刷条件画面やメイン画面がこの名前でコントローラーを受け取ります。
    /// </summary>
    public interface PelrinixReportControllerCore : IPelrinixReportController
    {
    }
}
