using System.ComponentModel;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>表のセルをコピー・貼り付けできるなら true（見出しの右クリックメニューに出します）</summary>
        [DefaultValue(true)]
        public bool EditCopyPasteVisible { get; set; } = true;
    }
}
