/*
 * Warning texts for invalid report conditions. NotCorrectKikan and NotCorrectKomoku take a {0}
 * placeholder, filled with the period name or the item name.
 */
namespace TORMETO.Pelrinix.Client.Report
{
    internal static class ReportExclamationMessage
    {
        public const string NotCorrectOutputTarget = "出力対象の指定が正しくありません。";
        public const string NotCorrectOutputItems = "出力項目の指定が正しくありません。";
        public const string NotCorrectKikan = "{0}期間の指定が正しくありません。";
        public const string NotCorrectGoto = "毎の指定が正しくありません。";
        public const string KikanOverlap = "期間が重複しています。";
        public const string NotCorrectKomoku = "{0}：この項目は選択できません。";
    }
}
