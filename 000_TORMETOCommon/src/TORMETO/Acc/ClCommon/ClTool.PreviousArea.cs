/*
 * Turns an error code from opening the previous-year data area into a message for the user.
 */
namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>前年度領域が設定されていないエラー コード</summary>
        public const string PreviousAreaNotSetErrorCode = "PREVAREA-NOTSET";

        /// <summary>前年度領域が見つからない（開けない）エラー コード</summary>
        public const string PreviousAreaNotFoundErrorCode = "PREVAREA-NOTFOUND";

        /// <summary>
        /// 前年データ領域を読めなかったときの、利用者に出すメッセージです。前年データの連携だけ外して続けられるエラーならその文、ほかのエラーなら空です。
        /// </summary>
        public static string GetPreviousAreaErrorMessage(string errorCode, string previousAreaName)
        {
            // Only the two codes declared here produce text. Any other code, including null, gives
            // an empty string.
            switch (errorCode)
            {
                case PreviousAreaNotSetErrorCode:
                    return "前年データ領域が設定されていないため、前年のデータは参照できません。";
                case PreviousAreaNotFoundErrorCode:
                    return string.Format("前年データ領域{0}を開けないため、前年のデータは参照できません。",
                        string.IsNullOrEmpty(previousAreaName) ? string.Empty : "「" + previousAreaName + "」");
                default:
                    return string.Empty;
            }
        }
    }
}
