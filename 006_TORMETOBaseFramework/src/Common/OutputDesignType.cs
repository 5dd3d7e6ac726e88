/*
 * Output design kinds. Normal and ExcelFile share the values 0 and 2 with NormalPrint and Excel,
 * and 用紙印刷 equals FormalPrint (1).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 出力デザインの種類です。
    /// </summary>
    public enum OutputDesignType
    {
        NormalPrint = 0,
        Normal = NormalPrint,
        FormalPrint = 1,
        Excel = 2,
        ExcelFile = Excel,
        TextFile = 3,
        ForPDF = 4,
        CustomHtml = 5,
        User = 6,
        /// <summary>用紙印刷（正式印刷の呼び名）</summary>
        用紙印刷 = FormalPrint,
    }
}
