/*
 * Company state for the launcher label: its visibility, the text shown after the area name, and
 * its color style.
 */
namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーに表示する会社の状態です。
    /// </summary>
    public class CompanyStateItem
    {
        public bool Visible { get; set; }

        public string Text { get; set; }

        public CompanyStateLabelStyle LabelStyle { get; set; }
    }
}
