/*
 * Maps each InputProgramClass value to its Japanese display label through a single switch. Any
 * value not listed, including an undefined value cast to the enum, yields an empty string.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票区分を拡張するクラス
    /// </summary>
    public static class InputProgramClassEx
    {
        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="inputProgramClass">拡張対象</param>
        /// <returns>文字列に変換された伝票区分</returns>
        public static string ToStringEx(this InputProgramClass inputProgramClass)
        {
            // Each case returns at once, so the order of the cases has no effect on the result.
            switch (inputProgramClass)
            {
                case InputProgramClass.Kokuyo: return "コクヨ形式";
                case InputProgramClass.Rensou: return "連想摘要";
                case InputProgramClass.Genkin: return "現金出納帳入力";
                case InputProgramClass.Yokin: return "預金通帳入力";
                case InputProgramClass.Kousoku: return "高速入力";
                case InputProgramClass.Torihiki: return "取引合計入力";
                case InputProgramClass.Kyuyo: return "給与データ受入";
                case InputProgramClass.EBReceive: return "入出金データ受入";
                case InputProgramClass.Ginfuri: return "銀行振込依頼書";
                case InputProgramClass.Other: return "その他";
                case InputProgramClass.None: return "指定なし";
                // HnReceive is listed after None but is handled the same way, as a direct label.
                case InputProgramClass.HnReceive: return "ほのぼのNEXTデータ受入";
                case InputProgramClass.Keiri: return "経理規程伝票入力";
                case InputProgramClass.SimpleAllocation: return "簡単配賦入力";
                case InputProgramClass.DirectAllocation: return "直接配賦入力";
                case InputProgramClass.BatchAllocation: return "一括配賦入力";
                case InputProgramClass.Ukagai: return "伺書転送";
                case InputProgramClass.TorihikiMeisai: return "取引明細受入";
                case InputProgramClass.DealData: return "クイック仕訳転送";
                // An empty string rather than an exception lets callers display unknown values as
                // blank.
                default: return string.Empty;
            }
        }
    }
}
