namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票のレイアウトエディタ（出力設計を読んで帳票の条件に合わせて直します）の、別の版の呼び名です（得意先元帳 H7300 の
    /// レイアウトエディタが継ぎます）。
    /// </summary>
    public class LayoutEditor : PelrinixReportLayoutEditor
    {
    }
}
