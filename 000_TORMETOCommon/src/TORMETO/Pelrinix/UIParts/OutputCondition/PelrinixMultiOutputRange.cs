using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 出力範囲の指定欄です。各段は ControlProp の設定で「項目」と「範囲」を並べます。
    /// </summary>
    public class PelrinixMultiOutputRange : UserControl
    {
        /// <summary>各段の設定</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PelrinixMultiOutputRangeControlProp ControlProp { get; private set; } = new PelrinixMultiOutputRangeControlProp();
    }
}
