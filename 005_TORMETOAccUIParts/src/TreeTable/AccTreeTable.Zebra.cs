using System.ComponentModel;

namespace TORMETO.Acc.UIParts.TreeTable
{
    public partial class AccTreeTable
    {
        /// <summary>
        /// 行の背景色の縞を階層によらず行の位置で交互にするか（false なら最上位の行は兄弟の中の位置で交互にします）。
        /// </summary>
        [DefaultValue(false)]
        public bool IsBackColorZebraRegardlessOfLevel { get; set; }
    }
}
