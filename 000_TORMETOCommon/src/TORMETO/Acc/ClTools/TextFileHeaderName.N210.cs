using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class TextFileHeaderName
    {
        /// <summary>配賦先の事業（部門）のコードの見出し（N210 の名前）</summary>
        public static string AllocationTargetBuCode { get { return NpcAllocationTargetBuCode; } }

        /// <summary>配賦先の事業（部門）の名前の見出し（N210 の名前）</summary>
        public static string AllocationTargetBuName { get { return NpcAllocationTargetBuName; } }

        /// <summary>相手事業（部門）のコードの見出し</summary>
        public static string NpcMatchBuCode { get { return "相手" + TermTool.事業 + "コード"; } }

        /// <summary>相手事業（部門）の名前の見出し</summary>
        public static string NpcMatchBuName { get { return "相手" + TermTool.事業 + "名"; } }
    }
}
