using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class TextFileHeaderName
    {
        /// <summary>会計区分コード</summary>
        public static string MgrCode { get { return TermTool.会計区分 + "コード"; } }

        /// <summary>会計区分名</summary>
        public static string MgrName { get { return TermTool.会計区分 + "名"; } }
    }
}
