using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の帳票の出力ドキュメントの基本クラスです。出力する法人と出力方法を持ちます（出力コントローラが入れます）。
    /// </summary>
    public partial class ReportOutputDocumentBase : AccOutputDocument
    {
        /// <summary>出力する法人</summary>
        public BEComp Comp { get; set; }

        /// <summary>出力方法</summary>
        public OutputMethodType SelectedOutputMethodType { get; set; }
    }
}
