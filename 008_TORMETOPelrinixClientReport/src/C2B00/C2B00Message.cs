/*
 * Japanese message texts for the barcode label output screen. They cover paper that is too small
 * in both directions, only in height or only in width, no data, no registered layout, search input
 * limits, and invalid or impossible output.
 */
namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    internal static class C2B00Message
    {
        public const string InvalidYosiTateYoko = "用紙の縦横ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。";
        public const string InvalidYosiTate = "用紙の縦ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。";
        public const string InvalidYosiYoko = "用紙の横ｻｲｽﾞが小さいので、この帳票はﾌﾟﾘﾝﾄできません。｢ﾌﾟﾘﾝﾀ設定｣で用紙ｻｲｽﾞを変更してください。";

        public const string NoDate = "対象データがありません。";
        public const string NoLayout = "ラベル様式が登録されていません。バーコードラベルの設計で様式登録を行ってください。";
        public const string SearchStatusHinmei = "全角8文字(半角16文字)以内で入力してください。(部分一致)";
        public const string CantOutputNotExistBarcode = "この様式はバーコード項目が配置されていないので出力できません。";
        public const string CantOutputByCodeLength = "現在の商品コード桁数では、出力できません。";
        public const string InvalidMasterKubun = "発行区分の指定が正しくありません。";
        public const string InvalidHakkoTaisyo = "発行対象の指定が正しくありません。";
        /// <summary>
        /// Has two format placeholders: {0} is the number of target products and {1} the number to
        /// be output as labels.
        /// </summary>
        public const string OutputResultQuestion = "対象商品 {0}件中、 {1}件をバーコードラベルとして出力します。\r\nよろしいですか？";
    }
}
