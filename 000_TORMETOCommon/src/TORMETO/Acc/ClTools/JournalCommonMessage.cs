/*
 * Gathers the texts that journal forms pass to their message boxes, header label and controls,
 * grouped by kind: question, exclamation, information, header label and control text. Constants
 * with {0} or {1} placeholders are filled by the caller with string.Format, while the methods
 * format their own arguments. Members that include TermTool.事業 are properties, not constants, so
 * the text is rebuilt on each read and follows whatever that term returns.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面が共通で出すメッセージです。
    /// </summary>
    public static class JournalCommonMessage
    {
        /// <summary>確認のメッセージ</summary>
        public static class Question
        {
            public const string NotInputLineDelete = "入力が完了していない行があります。\n削除してよろしいですか？";
            public const string NotInputMoneyLineDelete = "金額が入力されていない行があります。\n削除してよろしいですか？";
            /// <summary>{0}: マスタ名</summary>
            public const string ConfirmDeleteByNotInput = "入力がないため{0}を削除します。\nよろしいですか？";
            /// <summary>{0}: 入力したモジュール名、{1}: マスタ名</summary>
            public const string ConfirmModifyByInputModeOther = "この{1}は「{0}」で入力されています。\n修正してよろしいですか？";
            public const string ConfirmDeleteByInputModeOther = "この伝票は他の処理で入力されています。\n削除してよろしいですか？";
            public const string ConfirmCheckInputJournal = "入力内容に確認が必要な仕訳があります。\n登録してよろしいですか？";
            public const string AllocationMoneyBalanceError = "配賦した金額の合計が配賦元の金額と一致しません。\n登録してよろしいですか？";
            /// <summary>{0}: 処理名</summary>
            public const string ReserveAnnounce = "予約伝票の通知があります。\n{0}で登録しますか？";
            public const string ReserveChanged = "予約伝票の内容が変更されています。\n続行してよろしいですか？";

            /// <summary>
            /// 日付と消費税区分の税率が合わないときの確認です。
            /// is5Percent: 5% の区分を 8% の日付で使っている、is8Percent: 8% の区分を 8% 以前の日付で使っている。
            /// </summary>
            public static string ConfirmCheckInputDateAndTax(string dateName, KoyomiMode koyomiMode, bool is5Percent, bool is8Percent)
            {
                // The date text follows the company's calendar: Wareki picks the first literal and
                // any other mode picks the second.
                string changeDate = koyomiMode == KoyomiMode.Wareki ? "平成26年4月1日" : "2014年4月1日";
                // When is8Percent is true the first message is returned; otherwise the second one
                // is.
                if (is8Percent)
                {
                    return string.Format("{0}は{1}より前のため5％の課税区分を8％で設定しています。\n課税区分を5％に更新してください。よろしいですか？", dateName, changeDate);
                }
                return string.Format("{0}は{1}以降のため8％の課税区分を5％で設定しています。\n課税区分を8％に更新してください。よろしいですか？", dateName, changeDate);
            }

            /// <summary>
            /// 特定課税仕入（リバースチャージ）の取扱いが変わる日より前の日付にその区分を使っているときの確認です。
            /// </summary>
            public static string ConfirmCheckInputDateAndTaxForReverseCharge(string dateName, KoyomiMode koyomiMode, bool is特定課税仕入)
            {
                // Same calendar choice as above: Wareki picks the first literal and any other mode
                // picks the second.
                string changeDate = koyomiMode == KoyomiMode.Wareki ? "平成27年10月1日" : "2015年10月1日";
                // The flag only changes the word inserted as {1}; the change date fills {0} and
                // dateName goes last as {2}.
                string target = is特定課税仕入 ? "特定課税仕入" : "課税区分";
                return string.Format("{0}から{1}を行った場合の取扱いが変更されるため、対象となる仕訳については更新をお願いします。\n（{2}）更新してよろしいですか？", changeDate, target, dateName);
            }

            /// <summary>伝票エラーメッセージに当てはまる仕訳を登録するかの確認です。</summary>
            public static string CreateConfirmRegistJournalErrorMessage(BEJournalErrorMessage beJournalErrorMessage)
            {
                // The entry's Name is quoted inside the message, so beJournalErrorMessage has to
                // be non-null.
                return string.Format("伝票エラーメッセージ「{0}」に該当する仕訳があります。\n登録してよろしいですか？", beJournalErrorMessage.Name);
            }

            /// <summary>伝票エラーメッセージに当てはまる設定を保存するかの確認です。</summary>
            public static string CreateConfirmSettingJournalErrorMessage(BEJournalErrorMessage beJournalErrorMessage)
            {
                // Same pattern as the registration question, but the message asks about saving a
                // setting.
                return string.Format("伝票エラーメッセージ「{0}」に該当する設定があります。\n設定してよろしいですか？", beJournalErrorMessage.Name);
            }
        }

        /// <summary>注意のメッセージ</summary>
        public static class Exclamation
        {
            /// <summary>{0}: 行番号</summary>
            public static string NotInputBu { get { return "{0}行目に" + TermTool.事業 + "を入力してください。"; } }
            /// <summary>{0}: マスタ名</summary>
            public const string RegistrationFailure = "{0}の登録に失敗しました。";
            public const string Is0YenMatchMoney = "相手方の金額が0円です。";
            public const string BSSerchError = "配賦元残高の試算表が見つかりません。";
            /// <summary>
            /// Rebuilt on each read, like NotInputBu, because it embeds TermTool.事業.
            /// </summary>
            public static string NoSelectAllocationSourceBuByTaxClass { get { return "消費税区分で配賦する配賦元の" + TermTool.事業 + "が選択されていません。"; } }

            /// <summary>未設定の項目を入力しているときの注意です。</summary>
            public static string GetNotSettingItemMessage(string itemName)
            {
                // itemName fills the single placeholder, for example a master name shown to the
                // user.
                return string.Format("未設定の{0}が入力されています。", itemName);
            }
        }

        /// <summary>案内のメッセージ</summary>
        public static class Information
        {
            public const string NotSettingAllocationBaseHojo = "配賦基準に補助科目が設定されていません。";
            public const string NotSettingAllocationPatternHojoCyuSho = "配賦パターンに補助・中区分・小区分が設定されていません。";
        }

        /// <summary>一覧の見出しに出す案内です。</summary>
        public static class HeaderLabel
        {
            /// <summary>参照できないマスタを使っているデータを一覧に出していないことの案内です。</summary>
            public static string GetExistLockedMasterMessage(string masterName, string entityName)
            {
                // masterName fills {0} and entityName fills {1}; the message tells the user that
                // rows using a restricted master are left out of the list.
                return string.Format("参照が制限された{0}を含む{1}は表示していません。", masterName, entityName);
            }
        }

        /// <summary>画面部品の文言</summary>
        public static class ControlText
        {
            /// <summary>
            /// Text for the check box that switches a reference dialog to show every department,
            /// built from TermTool.事業 on each read.
            /// </summary>
            public static string ShowAllBuCheckBox { get { return "すべての" + TermTool.事業 + "を表示"; } }
        }
    }
}
