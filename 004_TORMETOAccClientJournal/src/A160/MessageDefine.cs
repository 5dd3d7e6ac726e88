/*
 * Builds the fixed Japanese message texts shown by the allocation pattern screen, filling master
 * terms from TermTool and a caller-given name into format strings.
 */
using System.Linq;

using System.Text;

using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    internal static class MessageDefine

    {

        #region 定数



        /// <summary>

        /// 既に登録されている画面のメッセージテキストのフォーマット

        /// </summary>

        private const string ExistsEntryedMgrBuMessage = "既に登録されている{0}です。";



        /// <summary>

        /// 税区分を使用できない科目には配賦されません。

        /// </summary>

        public const string NotAllocationUnrelatedConsumptionTaxKmk = "税区分を使用できない科目には配賦されません。";



        /// <summary>

        /// 税区分を使用できない科目のため、指定できません。

        /// </summary>

        public const string UnusableTaxClassKmk = "税区分を使用できない科目のため、指定できません。";



        #endregion



        #region パブリックメソッド



        /// <summary>

        /// 入力対象がすでに存在する場合のメッセージ

        /// </summary>

        /// <param name="masterName">入力対象</param>

        /// <returns>メッセージテキスト</returns>

        public static string GetExistsEntryedMgrBuMessage(string masterName)

        {

            // The caller-supplied masterName fills the {0} slot, so the message names whichever
            // master input was already registered.
            return string.Format(ExistsEntryedMgrBuMessage, masterName);

        }



        /// <summary>

        /// 一般事業以外には貸借対照表科目を指定できない場合のメッセージ

        /// </summary>

        /// <returns>メッセージテキスト</returns>

        public static string GetNotSettingBSKmk()

        {

            // The general business term is taken from TermTool rather than written into the
            // string, so the message uses that term's text.
            return string.Format("{0}以外には貸借対照表科目を指定できません。", TermTool.一般事業);

        }



        /// <summary>

        /// 指定できない配賦先が存在する場合のメッセージ

        /// </summary>

        /// <returns>メッセージテキスト</returns>

        public static string GetExistsNotUseAllocationDestination()

        {

            StringBuilder builder = new StringBuilder();



            // AppendLine ends the first sentence with a line break, so the confirmation question
            // sits on its own line; the last line uses Append, which leaves no trailing break.
            builder.AppendLine(string.Format("指定できない配賦先{0}と配賦先科目の組み合わせが存在します。", TermTool.事業));

            builder.Append("登録を続行してよろしいですか？");



            return builder.ToString();

        }



        /// <summary>

        /// 税区分を使わない科目から税区分ありで配賦する場合のメッセージ

        /// </summary>

        /// <returns>メッセージテキスト</returns>

        public static string GetNotKmkWhenUnrelatedConsumptionTaxClassId()

        {

            StringBuilder builder = new StringBuilder();

            builder.AppendLine("配賦に使用できない税区分と配賦先科目の組み合わせが存在します。");

            builder.AppendLine("配賦元に\"00\"以外の税区分が設定されている場合には税区分が使用できない科目には配賦されません。");

            // Unlike GetExistsNotUseAllocationDestination, every line here uses AppendLine, so
            // this text ends with a line break.
            builder.AppendLine("登録を続行してよろしいですか？");



            return builder.ToString();

        }

        #endregion

    }

}
