/*
 * Converts a JournalClass value to its Japanese display label. Values outside the six listed cases
 * give an empty string.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳区分を拡張するクラス
    /// </summary>
    public static class JournalClassEx
    {
        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="journalClass">拡張対象</param>
        /// <returns>文字列に変換された仕訳区分</returns>
        public static string ToStringEx(this JournalClass journalClass)
        {
            switch (journalClass)
            {
                case JournalClass.Zan: return "期首残高";
                case JournalClass.Begin: return "月初";
                case JournalClass.Normal: return "月次";
                case JournalClass.Close1: return "決算１";
                case JournalClass.Close2: return "決算２";
                case JournalClass.Close3: return "決算３";
                // Unlisted values map to an empty string.
                default: return string.Empty;
            }
        }
    }
}
