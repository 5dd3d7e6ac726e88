using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class TextFileHeaderName
    {
        /// <summary>自分（主科目側）の事業コード</summary>
        public static string NpcMainBuCode { get { return "自分" + TermTool.事業 + "コード"; } }

        /// <summary>自分（主科目側）の事業名</summary>
        public static string NpcMainBuName { get { return "自分" + TermTool.事業 + "名"; } }
    }
}
