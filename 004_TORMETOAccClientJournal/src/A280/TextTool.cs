/*
 * Gives fixed display strings for the allocation screens: a 'not specified' label, a mask of
 * asterisks and a source-labelled text.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A280
{
    internal static class TextTool
    {
        /// <summary>
        /// 文字列 '指定なし'
        /// </summary>
        public const string NotSelect = @"指定なし";

        /// <summary>
        /// 配賦元の{0}
        /// </summary>
        private const string AllocationSource = "配賦元{0}";

        /// <summary>
        /// 配賦ロック時の文字列（指定文字数分の '*'）を返します。
        /// </summary>
        public static string GetLockString(int nameLength)
        {
            // For example, 4 gives "****" and 0 gives an empty string, while a negative length
            // makes the string constructor throw ArgumentOutOfRangeException.
            return new string('*', nameLength);
        }

        public static string GetAllocationSourceText(string text)
        {
            // The text goes into the {0} slot of the AllocationSource template.
            return
                string.Format(AllocationSource, text);
        }
    }
}
