using System.ComponentModel;

namespace TORMETO.Controls
{
    public partial class TormetoRangeCodeSet
    {
        /// <summary>大きさを入力欄に合わせるなら true（false なら設定した大きさのまま）</summary>
        [DefaultValue(true)]
        public bool AutoTextSize { get; set; } = true;
    }
}
