/*
 * A fixed choice for the graph settings dialog that pairs a GraphKind and a GraphType with their
 * display names.
 */
using TORMETO.OutputTools.WrapOffice;

namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// グラフ設定ダイアログの選択肢（グラフの種類と形式、その表示名）です。
    /// </summary>
    public class GraphInfo
    {
        /// <summary>
        /// All four values are set only here, because the properties have private setters.
        /// </summary>
        public GraphInfo(GraphKind graphKind, string kindName, GraphType graphType, string typeName)
        {
            this.GraphKind = graphKind;
            this.KindName = kindName;
            this.GraphType = graphType;
            this.TypeName = typeName;
        }

        public GraphKind GraphKind { get; private set; }

        /// <summary>種類の表示名（コンボボックスの DisplayMember）</summary>
        public string KindName { get; private set; }

        public GraphType GraphType { get; private set; }

        /// <summary>形式の表示名（コンボボックスの DisplayMember）</summary>
        public string TypeName { get; private set; }
    }
}
