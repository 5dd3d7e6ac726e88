/*
 * Builds the Japanese error texts shown to users. They cover duplicate codes, names and IDs,
 * missing or still-referenced records, write locks, concurrent updates, input and reference
 * permission locks, business-management-mode conflicts and data-area problems. Each text is a
 * private template, either filled by string.Format in a public static method or returned as is by
 * a parameterless method or property. Templates that need Environment.NewLine or TermTool terms
 * are static readonly because they cannot be compile-time constants; the rest are const. Most
 * overloads that take a master object return an empty string for null, while string overloads pass
 * their values straight to the template.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Holds no mutable state: every template is fixed once the type initializes, so the same
    /// arguments always produce the same text.
    /// </summary>
    public static class ErrorMessageConstraint
    {
        #region メッセージ定義
        // 1:エンティティ名, 2:重複値
        private const string Message_重複コード1 = @"{0}のコード '{1}' は既に登録されています。";
        // 1:エンティティ名, 2:操作動詞
        private const string Message_重複コード2 = @"{0}のコードが重複するため、{1}できません。";
        // 1:エンティティ名, 2:重複値
        private const string Message_重複拡張コード1 = @"{0}の拡張コード '{1}' は既に登録されています。";
        // 1:エンティティ名, 2:操作動詞
        private const string Message_重複拡張コード2 = @"{0}の拡張コードが重複するため、{1}できません。";

        // 1:自身のエンティティ名, 2:他方のエンティティ名 3:操作動詞
        private const string Message_参照整合性 = @"{0}は [{1}] で使用されているため、{2}できません。";
        // 1:自身のエンティティ名, 2:自身のコード 3:自身の名称, 4:他方のエンティティ名 5:操作動詞
        private const string Message_参照整合性2 = @"{0} '{1} {2}' は [{3}] で使用されているため、{4}できません。";

        // 1:自身のエンティティ名, 2:参照先エンティティ名
        private static readonly string Message_参照先1 = @"{0}の [{1}] は存在しません。" + Environment.NewLine + mess_postUpdateOrder;
        // 1:自身のエンティティ名, 2:自身の名称, 3:参照先エンティティ名
        private static readonly string Message_参照先2 = @"{0} '{1}' の [{2}] は存在しません。" + Environment.NewLine + mess_postUpdateOrder;
        // 1:自身のエンティティ名, 2:自身のコード 3:自身の名称, 4:参照先エンティティ名
        private static readonly string Message_参照先3 = @"{0} '{1} {2}' の [{3}] は存在しません。" + Environment.NewLine + mess_postUpdateOrder;
        // 1:検索項目, 2:参照先エンティティ名
        private const string Message_参照先4 = @"{0}の [{1}] は存在しません。";
        // 1:参照先エンティティ名
        private const string Message_参照先5 = @"指定した [{0}] は存在しません。";

        // 1:エンティティ名, 2:ユーザー名
        private static readonly string Message_書き込みロック1 = @"要求された{0}は、ユーザー '{1}' によって修正中です。" + Environment.NewLine + mess_waitTry;
        // 1:エンティティ名, 2:ユーザー名, 3:操作接頭辞, 4:操作呼び出し型
        private static readonly string Message_書き込みロック4 = @"{0}はユーザー '{1}' が修正中のため、{2}を{3}できません。" + Environment.NewLine + mess_waitTry;

        // 1:エンティティ名
        private static readonly string Message_存在チェック1 = @"要求された{0}は存在しません。" + Environment.NewLine + mess_postUpdateOrder;
        // 1:エンティティ名, 2:エンティティ名称
        private static readonly string Message_存在チェック2 = @"{0} '{1}' は存在しません。" + Environment.NewLine + mess_postUpdateOrder;
        // 1:エンティティ名, 2:エンティティコード, 3:エンティティ名称
        private static readonly string Message_存在チェック3 = @"{0} '{1} {2}' は存在しません。" + Environment.NewLine + mess_postUpdateOrder;

        // 1:エンティティ名
        private static readonly string Message_未変更1 = @"要求された{0}は他のユーザーに修正されているため、実行を中止しました。" + Environment.NewLine + mess_postUpdateOrder2;
        // 1:エンティティ名, 2:エンティティ名称
        private static readonly string Message_未変更2 = @"{0} '{1}' は他のユーザーに修正されているため、実行を中止しました。" + Environment.NewLine + mess_postUpdateOrder2;
        // 1:エンティティ名, 2:エンティティコード, 3:エンティティ名称
        private static readonly string Message_未変更3 = @"{0} '{1} {2}' は他のユーザーに修正されているため、実行を中止しました。" + Environment.NewLine + mess_postUpdateOrder2;

        // 1:エンティティ名
        private const string Message_重複名称 = @"{0}の名称 '{1}' は既に登録されています。";
        // 1:エンティティ名, 2:操作動詞
        private const string Message_重複名称2 = @"{0}の名称が重複するため、{1}できません。";
        // 1:エンティティ名
        private const string Message_重複名称4 = @"{0}の口座情報が重複するため、登録できません。";

        // 1:エンティティ名, 2:重複ID
        private const string Message_重複ID1 = @"{0}のID '{1}' は既に登録されています。";
        // 1:エンティティ名
        private const string Message_重複ID2 = @"指定した{0}は重複しています。";

        // 1:エンティティ名, 2:操作動詞
        private const string Message_マスターロック1 = @"入力権限のない [{0}] が存在するため、{1}できません。";
        // 1:エンティティ名, 2:ロック対象エンティティ名, 3:操作動詞
        private const string Message_マスターロック2 = @"{0}に入力権限のない [{1}] が指定されているため、{2}できません。";
        // 1:エンティティ名, 2:自身のコード, 3:自身の名称, 4:操作動詞
        private const string Message_マスターロック3 = @"{0} '{1} {2}' は入力権限がないため、{3}できません。";

        // 1:エンティティ名, 2:操作動詞
        private const string Message_参照マスターロック1 = @"参照権限のない [{0}] が存在するため、{1}できません。";
        // 1:エンティティ名, 2:ロック対象エンティティ名
        private const string Message_参照マスターロック4 = @"{0}に参照権限のない [{1}] が指定されているため、{2}できません。";
        // 1:エンティティ名
        private static readonly string Message_参照マスターロック5 = @"参照権限のない [{0}] が存在するため、条件指示で" + TermTool.会計区分 + "に [指定なし] を使用できません。";
        // なし
        private static readonly string Message_参照マスターロック6 = @"参照権限のない [" + TermTool.事業 + "] が存在するため、条件指示で [指定なし] を使用できません。";
        // なし
        private static readonly string Message_参照マスターロック7 = TermTool.事業管理 + "が [貸借対照表以外]"
            + @" であり、参照権限のない [" + TermTool.事業 + "] が存在するため、条件指示で[指定なし] と貸借対照表以外の科目を組み合わせて使用できません。";
        // 1:エンティティ名
        private const string Message_参照マスターロック9 = @"集計結果に参照権限のない [{0}] が含まれるため、集計できません。";

        // 1:ロック対象エンティティ名
        private const string Message_集計パターンの参照 = @"[{0}] は存在しません。";

        /// <summary>会計期間の連続性</summary>
        private const string Message_会計期間の連続性1 = @"[過年度会計期間] が正しく設定されていないため、集計できません。";
        /// <summary>
        /// Fixed two-line text with no placeholder, returned by
        /// GetNotChainUpdateTargetCompTermMessage2; its second line points to the previous-year
        /// area settings.
        /// </summary>
        private static readonly string Message_会計期間の連続性2 = @"前年の会計期間と当年の会計期間が連続していません。" + Environment.NewLine + @"前年度領域の設定を見直してください。";
        /// <summary>
        /// Fixed two-line text returned by GetNotChainUpdateTargetCompTermMessage3; it points to
        /// the update-target area settings instead.
        /// </summary>
        private static readonly string Message_会計期間の連続性3 = @"更新元の会計期間と更新先の会計期間が連続していません。" + Environment.NewLine + @"更新先領域の設定を見直してください。";

        // 事業管理整合性
        // 1:事業管理モード
        private static readonly string Message_事業管理整合性1 = TermTool.事業管理 + "が [{0}] のため、集計できません。";
        // 1:事業管理モード, 2:エンティティ名, 3:事業・事業グループ
        private static readonly string Message_事業管理整合性3 = TermTool.事業管理 + "が [{0}] のため、{1}で [{2}] を指定できません。";
        // 1:エンティティ名, 2:事業・事業グループ
        private static readonly string Message_事業管理整合性4 = TermTool.事業管理 + "が [貸借対照表以外] のため、{0}で [{1}] と貸借対照表科目を組み合わせて指定できません。";
        // なし
        private static readonly string Message_事業管理整合性6 = "指定された" + TermTool.事業グループ
            + "には、" + TermTool.事業 + "または" + TermTool.事業グループ + "が含まれていないため、集計できません。";
        // なし
        private static readonly string Message_事業管理整合性7 = TermTool.事業グループ + "が1件も存在しないため、集計できません。";
        // なし
        private static readonly string Message_事業管理整合性8 = "すべての" + TermTool.事業グループ + "に事業が含まれていないため、集計できません。";
        // なし
        private static readonly string Message_事業管理整合性9 = TermTool.事業管理 + "が [貸借対照表以外] のため、貸借対照表科目を指定できません。";

        // データ領域関連
        /// <summary>1:ユーザー名</summary>
        private static readonly string Message_削除済み領域ユーザー = @"ユーザー '{0}' は存在しません。" + Environment.NewLine + mess_postUpdateOrder;

        // 1:領域名
        private static readonly string Message_領域が存在しない1 = @"更新先領域 '{0}' は存在しません。" + Environment.NewLine + @"他のユーザーに削除された可能性があります。";
        /// <summary>
        /// Previous-year area variant, filled by GetExistsDataAreaMessage2; all four variants share
        /// the same second line.
        /// </summary>
        private static readonly string Message_領域が存在しない2 = @"前年度領域 '{0}' は存在しません。" + Environment.NewLine + @"他のユーザーに削除された可能性があります。";
        /// <summary>
        /// Past-year area variant, filled by GetExistsDataAreaMessage3.
        /// </summary>
        private static readonly string Message_領域が存在しない3 = @"過年度領域 '{0}' は存在しません。" + Environment.NewLine + @"他のユーザーに削除された可能性があります。";
        /// <summary>
        /// Variant with no area kind in the wording, filled by GetExistsDataAreaMessage4.
        /// </summary>
        private static readonly string Message_領域が存在しない4 = @"領域 '{0}' は存在しません。" + Environment.NewLine + @"他のユーザーに削除された可能性があります。";

        // 2:領域名
        private const string Message_領域責任者でない1 = @"領域責任者でないため、実行できません。";
        /// <summary>
        /// Takes the area name in its only placeholder, {0}; the first variant has no placeholder
        /// and is exposed through the GetTopLevelUserMessage1 property.
        /// </summary>
        private const string Message_領域責任者でない2 = @"前年度領域 '{0}' の領域責任者でないため、実行できません。";

        // 1:領域種別名, 2:領域名
        private const string Message_データ領域情報の状態 = @"{0} '{1}' は現在使用中のため、参照できません。";

        // 他領域ユーザー
        // 1:領域名
        private static readonly string Message_他領域ユーザー1 = @"更新先領域 '{0}' のユーザーとして登録されていません。" + Environment.NewLine + @"更新先領域の設定を見直してください。";
        /// <summary>
        /// Previous-year area variant used by GetOtherDataAreaUserMessage2; each variant's second
        /// line names the same kind of area as its first.
        /// </summary>
        private static readonly string Message_他領域ユーザー2 = @"前年度領域 '{0}' のユーザーとして登録されていません。" + Environment.NewLine + @"前年度領域の設定を見直してください。";
        /// <summary>
        /// Aggregation-source area variant used by GetOtherDataAreaUserMessage3.
        /// </summary>
        private static readonly string Message_他領域ユーザー3 = @"集計元領域 '{0}' のユーザーとして登録されていません。" + Environment.NewLine + @"集計元領域の設定を見直してください。";
        /// <summary>
        /// Specified-area variant used by GetOtherDataAreaUserMessage4.
        /// </summary>
        private static readonly string Message_他領域ユーザー4 = @"指定領域 '{0}' のユーザーとして登録されていません。" + Environment.NewLine + @"指定領域の設定を見直してください。";

        // 法人識別ID
        private static readonly string Message_法人識別ID1 = @"更新元の法人-識別IDと更新先の法人-識別IDが異なります。" + Environment.NewLine + @"更新先領域の設定を見直してください。";
        /// <summary>
        /// Fixed text with no placeholder, exposed by the GetCompChainIdMessage2 property.
        /// </summary>
        private static readonly string Message_法人識別ID2 = @"前年の法人-識別IDと当年の法人-識別IDが異なります。" + Environment.NewLine + @"前年度領域の設定を見直してください。";

        // データバージョン
        /// <summary>1:管理メニュー名称</summary>
        private static readonly string Message_データバージョン = @"データバージョンが古いため、参照できません。" + Environment.NewLine
            + @"データバージョンを更新するため、システム管理者で{0}に一度ログオンしてください。";

        /// <summary>1:エンティティ名</summary>
        private static readonly string Message_未書き込みロック = @"登録しようとしている{0}はロックされていません。" + Environment.NewLine + mess_locked + Environment.NewLine + "もう一度最初から操作してください。";

        // 管理グループ整合性
        private static readonly string Message_管理グループ整合性 = @"指定された管理グループには、" + TermTool.会計区分 + "または管理グループが含まれていないため、集計できません。";

        // 科目ID
        // 1:項目名
        private const string Message_指定不可な主科目 = @"条件指示で{0}を指定できません。";

        // 内訳パターン
        // 1:管理メニュー名称
        private const string Message_内訳パターン整合性 = "指定された内訳パターンには、{0}が含まれていないため、集計できません。";

        // 会計基準の相違
        private static readonly string Message_会計基準の相違 = @"前年の会計基準と当年の会計基準が異なります。" + Environment.NewLine + @"前年度領域の設定を見直してください。";

        #endregion

        #region 方法メッセージ
        /// <summary>
        /// These are compile-time constants, so the static readonly templates above can concatenate
        /// them even though they are declared later. If they became static readonly, templates
        /// initialized earlier in text order would see null, and this sentence would silently drop
        /// out.
        /// </summary>
        private const string mess_waitTry = "しばらく待ってから、もう一度操作してください。";
        /// <summary>
        /// Appended after a line break to the not-found, reference-target and deleted-user
        /// templates; it tells the user to refresh because the record may have been deleted.
        /// </summary>
        private const string mess_postUpdateOrder = "他のユーザーに削除された可能性があるため [最新の情報に更新] を実行してください。";
        /// <summary>
        /// Appended only to the Message_未変更 templates, where the failure is a modification by
        /// another user rather than a deletion.
        /// </summary>
        private const string mess_postUpdateOrder2 = "[最新の情報に更新] を実行して内容を確認してから、もう一度操作してください。";
        /// <summary>
        /// Used only inside Message_未書き込みロック, between the entity sentence and the restart
        /// instruction.
        /// </summary>
        private const string mess_locked = "意図しないで同時書き込みが発生する可能性があるため、操作の実行を中止しました。";
        #endregion

        /// <summary>
        /// 名称重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="master">master</param>
        /// <returns>重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueNameMessage(string entity, IMasterName master)
        {
            // A null master gives string.Empty rather than an exception, so the caller gets no
            // text to show.
            if (master == null)
            {
                return string.Empty;
            }

            // Only the master's Name is used; with entity X and Name Y, {0} becomes X and {1}
            // becomes Y.
            return string.Format(Message_重複名称, entity, master.Name);
        }

        /// <summary>
        /// 名称重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="name">名称</param>
        /// <returns>重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueNameMessage(string entity, string name)
        {
            // Same template as the IMasterName overload but with no null check; a null name is
            // formatted as empty text between the quotes.
            return string.Format(Message_重複名称, entity, name);
        }

        /// <summary>
        /// 名称重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="verb">動詞(登録/更新/削除/参照設定)</param>
        /// <returns>重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueNameMessage2(string entity, string verb)
        {
            // The verb fills the action that cannot be carried out, for example one of the verbs
            // listed in the parameter docs.
            return string.Format(Message_重複名称2, entity, verb);
        }


        /// <summary>
        /// 名称重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <returns>重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueNameMessage4(string entity)
        {
            // The template has one placeholder, so only the entity name varies; the blocked action
            // is fixed in the text as registration.
            return string.Format(Message_重複名称4, entity);
        }

        /// <summary>
        /// ID重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">エンティティ名</param>
        /// <param name="entityId">重複しているID</param>
        /// <returns>ID重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueIdMessage1(string entity, string entityId)
        {
            // The ID arrives as a string, so numeric IDs must be converted by the caller.
            return string.Format(Message_重複ID1, entity, entityId);
        }

        /// <summary>
        /// ID重複エラーメッセージ処理
        /// </summary>
        /// <param name="entity">エンティティ名</param>
        /// <returns>ID重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueIdMessage2(string entity)
        {
            // Names only the entity; no ID value appears in the result.
            return string.Format(Message_重複ID2, entity);
        }

        /// <summary>
        /// コード重複エラーメッセージ処理
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="master">コードが重複しているマスター</param>
        /// <returns>コード重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueCodeMessage1(string entityName, IMasterCode master)
        {
            // Same null rule as GetUniqueNameMessage: a null master returns string.Empty.
            if (master == null)
            {
                return string.Empty;
            }

            // Uses master.Code, not the name; with entity X and Code 100 the quoted value is 100.
            return string.Format(Message_重複コード1, entityName, master.Code);
        }

        /// <summary>
        /// コード重複エラーメッセージ処理
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="verb">動詞(登録/更新/削除/参照設定)</param>
        /// <returns>コード重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueCodeMessage2(string entityName, string verb)
        {
            return string.Format(Message_重複コード2, entityName, verb);
        }

        /// <summary>
        /// 拡張コード重複エラーメッセージ
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="extendedCode">重複している拡張コード</param>
        public static string GetUniqueExtendedCodeMessage1(string entityName, string extendedCode)
        {
            // Same shape as GetUniqueCodeMessage1 but for the extended code, which is passed
            // directly as a string with no null check.
            return string.Format(Message_重複拡張コード1, entityName, extendedCode);
        }

        /// <summary>
        /// 拡張コード重複エラーメッセージ処理
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="verb">動詞(登録/更新/削除/参照設定)</param>
        /// <returns>拡張コード重複エラーメッセージ(人が読む文言)</returns>
        public static string GetUniqueExtendedCodeMessage2(string entityName, string verb)
        {
            // Verb-based variant: reports that the action fails because of a duplicate extended
            // code, without quoting the value.
            return string.Format(Message_重複拡張コード2, entityName, verb);
        }

        /// <summary>
        /// 書き込みロックエラーメッセージ処理
        /// </summary>
        /// <param name="entityName">
        ///エンティティ名(操作呼び出し型)
        /// </param>
        /// <param name="userName">実行したユーザーの名称</param>
        /// <returns>書き込みロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetLockMessage1(string entityName, string userName)
        {
            // The template ends with mess_waitTry after a line break, so the result always has two
            // lines: who holds the lock, then a retry instruction.
            return string.Format(Message_書き込みロック1, entityName, userName);
        }

        /// <summary>
        /// 書き込みロックエラーメッセージ処理
        /// </summary>
        /// <param name="refEntity">エンティティ名呼び出し型)</param>
        /// <param name="userName">実行したユーザーの名称</param>
        /// <param name="entity">ロックしようとしたエンティティ名</param>
        /// <param name="condition">動詞(登録/更新/削除)</param>
        /// <returns>書込みロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetLockMessage4(string refEntity, string userName, string entity, string condition)
        {
            // Arguments fill the four placeholders strictly in order: refEntity, userName, entity,
            // condition. Swapping entity and condition produces a wrongly worded sentence, but no
            // error is raised.
            return string.Format(Message_書き込みロック4, refEntity, userName, entity, condition);
        }

        /// <summary>
        /// 存在チェックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistMessage1(string entity)
        {
            // Result spans two lines: the not-found sentence, then the refresh instruction from
            // mess_postUpdateOrder.
            return string.Format(Message_存在チェック1, entity);
        }

        /// <summary>
        /// 存在チェックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="master">見つからなかったエンティティ</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistMessage2(string entity, IMasterName master)
        {
            // A null master returns string.Empty instead of a message.
            if (master == null)
            {
                return string.Empty;
            }
            return string.Format(Message_存在チェック2, entity, master.Name);
        }

        /// <summary>
        /// 存在チェックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="name">見つからなかったエンティティの名称</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistMessage2(string entity, string name)
        {
            // String overload with no null check; a null name is formatted as empty text.
            return string.Format(Message_存在チェック2, entity, name);
        }

        /// <summary>
        /// 存在チェックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="master">見つからなかったエンティティ</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistMessage3(string entity, IMasterCodeAndName master)
        {
            // Null master returns string.Empty.
            if (master == null)
            {
                return string.Empty;
            }
            // Code and Name are both read from the master and shown together as 'code name' inside
            // the quotes.
            return string.Format(Message_存在チェック3, entity, master.Code, master.Name);
        }

        /// <summary>
        /// 存在チェックエラーメッセージ処理 領域利用者対応用
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="beAreaUser">見つからなかったエンティティ</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistMessage3_AreaUser(string entity, BECommonAreaUser beAreaUser)
        {
            // Null area user returns string.Empty, like the other object overloads.
            if (beAreaUser == null)
            {
                return string.Empty;
            }
            // Area users have no Code/Name pair here, so UserId fills the code position and
            // NameCache the name position of the same three-value template.
            return string.Format(Message_存在チェック3, entity, beAreaUser.UserId, beAreaUser.NameCache);
        }

        /// <summary>
        /// 未変更エラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <returns>未変更エラーメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetUpdateMessage1(string entity)
        {
            // Built from Message_未変更1, which ends with the check-and-retry instruction rather than
            // the deletion-oriented refresh text.
            return string.Format(Message_未変更1, entity);
        }

        /// <summary>
        /// 未変更エラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="master">未変更だったエンティティ</param>
        /// <returns>未変更エラーメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetUpdateMessage2(string entity, IMasterName master)
        {
            // Null master returns string.Empty.
            if (master == null)
            {
                return string.Empty;
            }
            return string.Format(Message_未変更2, entity, master.Name);
        }

        /// <summary>
        /// 未変更エラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="name">未変更だったエンティティの名称</param>
        /// <returns>未変更エラーメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetUpdateMessage2(string entity, string name)
        {
            // String overload with no null check; a null name is formatted as empty text.
            return string.Format(Message_未変更2, entity, name);
        }

        /// <summary>
        /// 未変更エラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="master">未変更だったエンティティ</param>
        /// <returns>未変更エラーメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetUpdateMessage3(string entity, IMasterCodeAndName master)
        {
            // Null master returns string.Empty.
            if (master == null)
            {
                return string.Empty;
            }
            // Shows the master's code and name together, followed by the check-and-retry line.
            return string.Format(Message_未変更3, entity, master.Code, master.Name);
        }

        /// <summary>
        /// 未変更エラーメッセージ処理
        /// </summary>
        /// <param name="entity">指定したエンティティの名称</param>
        /// <param name="beAreaUser">未変更だったエンティティ</param>
        /// <returns>未変更エラーメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetUpdateMessage3_AreaUser(string entity, BECommonAreaUser beAreaUser)
        {
            // Null area user returns string.Empty.
            if (beAreaUser == null)
            {
                return string.Empty;
            }
            // Maps UserId to the code position and NameCache to the name position, as in
            // GetNotExistMessage3_AreaUser.
            return string.Format(Message_未変更3, entity, beAreaUser.UserId, beAreaUser.NameCache);
        }

        /// <summary>
        /// 参照整合性エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="otherEntity">自分自身を参照しているマスター名</param>
        /// <param name="type">操作動詞</param>
        /// <returns>参照整合性エラーメッセージ（人が読む文言）</returns>
        public static string GetRefByMessage(string entity, string otherEntity, string type)
        {
            // Single-line message with no refresh instruction; type is the verb for the blocked
            // action.
            return string.Format(Message_参照整合性, entity, otherEntity, type);
        }

        /// <summary>
        /// 参照整合性エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="codeAndName">コードと名前を持つ自分自身のマスター</param>
        /// <param name="otherEntity">自分自身を参照しているマスター名</param>
        /// <param name="type">操作動詞</param>
        /// <returns>参照整合性エラーメッセージ(人が読む文言)</returns>
        public static string GetRefByMessage2(string entity, IMasterCodeAndName codeAndName, string otherEntity, string type)
        {
            // No null check: a null codeAndName throws NullReferenceException when Code is read,
            // unlike the not-exist and update overloads that return an empty string.
            return string.Format(Message_参照整合性2, entity, codeAndName.Code, codeAndName.Name, otherEntity, type);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage1(string entity, string refEntity)
        {
            // Two-line result: the missing reference sentence, then the refresh instruction.
            return string.Format(Message_参照先1, entity, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="master">名前を持つ自分自身のマスター</param>
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage2(string entity, IMasterName master, string refEntity)
        {
            // master is read without a null check, so a null master throws NullReferenceException;
            // the string overload below takes the name directly.
            return string.Format(Message_参照先2, entity, master.Name, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="name">名前</param>
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage2(string entity, string name, string refEntity)
        {
            // Same template as the overload above, with the name passed directly; a null name is
            // formatted as empty text.
            return string.Format(Message_参照先2, entity, name, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="master">コードと名前を持つ自分自身のマスター</param>
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage3(string entity, IMasterCodeAndName master, string refEntity)
        {
            // Null master returns string.Empty.
            if (master == null)
            {
                return string.Empty;
            }
            // The master fills both the code and the name placeholders; refEntity fills the
            // fourth.
            return string.Format(Message_参照先3, entity, master.Code, master.Name, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="entity">自分自身のマスター名</param>
        /// <param name="code">コード</param>
        /// <param name="name">名称</param>        
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage3(string entity, string code, string name, string refEntity)
        {
            // String overload of the same template with no null check.
            return string.Format(Message_参照先3, entity, code, name, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="conditionType">検索項目</param>
        /// <param name="refEntity">自分が参照しているマスター名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        public static string GetNotExistRefMasterMessage4(string conditionType, string refEntity)
        {
            // Uses Message_参照先4, a single-line text without the refresh instruction carried by
            // Message_参照先1 to 3.
            return string.Format(Message_参照先4, conditionType, refEntity);
        }

        /// <summary>
        /// 存在確認エラーメッセージ処理
        /// </summary>
        /// <param name="refEntity">エンティティ名</param>
        /// <returns>存在確認必要メッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetNotExistRefMasterMessage5(string refEntity)
        {
            // Only the referenced entity name varies; the text says the specified item does not
            // exist.
            return string.Format(Message_参照先5, refEntity);
        }

        #region エンティティコードと呼び出し型の関連付け

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="lockedMasterName">呼び出し動詞</param>
        /// <returns>参照ロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetMasterLockMessage1(string lockedMasterName, string verb)
        {
            // Reports input-permission locks in general terms: the locked master name and the
            // blocked verb.
            return string.Format(Message_マスターロック1, lockedMasterName, verb);
        }

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">ロック対象のエンティティ自身</param>
        /// <param name="lockedMasterName">ロック対象のエンティティ1</param>
        /// <returns>参照ロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetMasterLockMessage2(string entity, string lockedMasterName, string verb)
        {
            // Names the entity whose field points to a master without input permission, in
            // addition to that master and the verb.
            return string.Format(Message_マスターロック2, entity, lockedMasterName, verb);
        }

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">ロック対象のエンティティ自身</param>
        /// <param name="entityCode">ロック対象のエンティティのコード</param>
        /// <param name="entityName">ロック対象のエンティティの名称</param>
        /// <returns>参照ロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetMasterLockMessage3(string entity, string entityCode, string entityName, string verb)
        {
            // Quotes the locked entity's own code and name, then the verb.
            return string.Format(Message_マスターロック3, entity, entityCode, entityName, verb);
        }

        /// <summary>
        /// 参照マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="lockedMasterName">呼び出す動詞</param>
        /// <returns>参照ロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage1(string lockedMasterName, string verb)
        {
            // Reference-permission counterpart of GetMasterLockMessage1.
            return string.Format(Message_参照マスターロック1, lockedMasterName, verb);
        }

        /// <summary>
        /// 参照マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">検索エンティティに設定されている呼出し型の値</param>
        /// <param name="lockedMasterName">ロック対象のエンティティ</param>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage4(string entity, string lockedMasterName)
        {
            // The two-argument overload fixes the verb to 集計, so the message says aggregation
            // cannot be done.
            return GetRefMasterLockMessage4(entity, lockedMasterName, "集計");
        }

        /// <summary>
        /// 参照マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="entity">検索エンティティに設定されている呼出し型の値</param>
        /// <param name="lockedMasterName">ロック対象のエンティティ</param>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage4(string entity, string lockedMasterName, string verb)
        {
            // The template has three placeholders; verb fills the third.
            return string.Format(Message_参照マスターロック4, entity, lockedMasterName, verb);
        }

        /// <summary>
        /// 参照マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="lockedMasterName">検索エンティティに設定されている呼出し型の値</param>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage5(string lockedMasterName)
        {
            // The accounting-category term from TermTool is built into the template when the type
            // initializes; only the locked master name varies.
            return string.Format(Message_参照マスターロック5, lockedMasterName);
        }

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage6()
        {
            // Fixed text with the business term already built in; takes no arguments.
            return Message_参照マスターロック6;
        }

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="isBSKmk">貸借対照表科目であるか</param>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage7(bool isBSKmk)
        {
            // For a balance-sheet account, template 5 is reused with BEMgr.MasterName as the
            // locked master. Otherwise the fixed template 7 is returned, which also mentions the
            // business management setting.
            if (isBSKmk)
                return GetRefMasterLockMessage5(BEMgr.MasterName);
            else
                return Message_参照マスターロック7;
        }

        /// <summary>
        /// マスターロックエラーメッセージ処理
        /// </summary>
        /// <param name="lockMasterName">ロックされているマスター名</param>
        /// <returns>マスターロックメッセージ(人が読む文言)</returns>
        /// <status>reviewed</status>
        public static string GetRefMasterLockMessage9(string lockMasterName)
        {
            // Single-line message saying the aggregated result contains a master the user cannot
            // reference.
            return string.Format(Message_参照マスターロック9, lockMasterName);
        }

        #endregion

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        /// <param name="buManageMode">メニュー起動の事業管理モード</param>
        public static string GetBuManageModeMessage1(string buManageMode)
        {
            // buManageMode is inserted as displayed text; the enum overload used elsewhere in this
            // class is not involved.
            return string.Format(Message_事業管理整合性1, buManageMode);
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        /// <param name="buManageMode">メニュー起動の事業管理モード</param>
        public static string GetBuManageModeMessage3(string buManageMode, string entity, string buOrBuGroup)
        {
            // Fills the mode, the entity where the value was chosen, and whether a business or
            // business group was specified.
            return string.Format(Message_事業管理整合性3, buManageMode, entity, buOrBuGroup);
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        public static string GetBuManageModeMessage4(string entity, string buOrBuGroup)
        {
            // No mode argument: the mode named in the text is fixed to the non-balance-sheet
            // setting.
            return string.Format(Message_事業管理整合性4, entity, buOrBuGroup);
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        public static string GetBuManageModeMessage6()
        {
            // Fixed text; TermTool terms are already built in.
            return Message_事業管理整合性6;
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        public static string GetBuManageModeMessage7()
        {
            // Fixed text for the case where no business group exists at all.
            return Message_事業管理整合性7;
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        public static string GetBuManageModeMessage8()
        {
            // Fixed text for the case where no business group contains a business.
            return Message_事業管理整合性8;
        }

        /// <summary>
        /// 事業管理モード不整合メッセージ
        /// </summary>
        public static string GetBuManageModeMessage9()
        {
            // Fixed text; there is no placeholder for which account was chosen.
            return Message_事業管理整合性9;
        }

        public static string GetDeletedUserMessage(string userName)
        {
            // Two-line result: the missing user name, then the refresh instruction.
            return string.Format(Message_削除済み領域ユーザー, userName);
        }

        public static string GetRefCalcPatternMessage(string entity)
        {
            // Single placeholder holding the pattern entity name in brackets; no refresh line is
            // added.
            return string.Format(Message_集計パターンの参照, entity);
        }

        /// <summary>会計期間の連続性</summary>
        public static string GetNotChainUpdateTargetCompTermMessage1
        {
            // Exposed as a property because the template has no placeholder.
            get { return Message_会計期間の連続性1; }
        }

        public static string GetNotChainUpdateTargetCompTermMessage2
        {
            // Points to the previous-year area settings.
            get { return Message_会計期間の連続性2; }
        }

        public static string GetNotChainUpdateTargetCompTermMessage3
        {
            // Points to the update-target area settings.
            get { return Message_会計期間の連続性3; }
        }

        public static string GetExistsDataAreaMessage1(string dataAreaName)
        {
            // Update-target area variant; all four variants add a line saying another user may
            // have deleted the area.
            return string.Format(Message_領域が存在しない1, dataAreaName);
        }

        public static string GetExistsDataAreaMessage2(string dataAreaName)
        {
            // Previous-year area variant.
            return string.Format(Message_領域が存在しない2, dataAreaName);
        }

        public static string GetExistsDataAreaMessage3(string dataAreaName)
        {
            // Past-year area variant.
            return string.Format(Message_領域が存在しない3, dataAreaName);
        }

        public static string GetExistsDataAreaMessage4(string dataAreaName)
        {
            // Variant with no area kind in the wording.
            return string.Format(Message_領域が存在しない4, dataAreaName);
        }

        public static string GetOtherDataAreaUserMessage1(string dataAreaName)
        {
            // Update-target area membership check; the second line names the same area kind as the
            // first.
            return string.Format(Message_他領域ユーザー1, dataAreaName);
        }

        public static string GetOtherDataAreaUserMessage2(string dataAreaName)
        {
            // Previous-year area membership variant.
            return string.Format(Message_他領域ユーザー2, dataAreaName);
        }

        public static string GetOtherDataAreaUserMessage3(string dataAreaName)
        {
            // Aggregation-source area membership variant.
            return string.Format(Message_他領域ユーザー3, dataAreaName);
        }

        public static string GetOtherDataAreaUserMessage4(string dataAreaName)
        {
            // Specified-area membership variant.
            return string.Format(Message_他領域ユーザー4, dataAreaName);
        }

        /// <summary>法人識別ID</summary>
        public static string GetCompChainIdMessage1
        {
            // Fixed text comparing source and target identifiers; exposed as a property because it
            // needs no argument.
            get { return Message_法人識別ID1; }
        }

        public static string GetCompChainIdMessage2
        {
            // Previous-year counterpart of GetCompChainIdMessage1.
            get { return Message_法人識別ID2; }
        }

        public static string GetTopLevelUserMessage1
        {
            // Template 1 has no placeholder, so it is returned as is; the area-specific form is
            // GetTopLevelUserMessage2.
            get { return Message_領域責任者でない1; }
        }

        public static string GetTopLevelUserMessage2(string dataAreaName)
        {
            // The area name fills the only placeholder.
            return string.Format(Message_領域責任者でない2, dataAreaName);
        }

        public static string GetDataAreaInfoStatus(string areaTypeName, string dataAreaName)
        {
            // The area kind fills {0} and the area name fills {1}.
            return string.Format(Message_データ領域情報の状態, areaTypeName, dataAreaName);
        }

        public static string GetOldDataVersion(string areaTypeName)
        {
            // The argument fills the placeholder naming where the system administrator must log on
            // to update the data version.
            return string.Format(Message_データバージョン, areaTypeName);
        }

        public static string GetLockedMessage(string entityName)
        {
            // Three-line result: the not-locked sentence with the entity name, mess_locked, and
            // the start-over instruction.
            return string.Format(Message_未書き込みロック, entityName);
        }


        /// <summary>
        /// 管理グループ整合性
        /// </summary>
        public static string GetMgrGroupIntegrityMessage()
        {
            // Fixed text with the accounting-category term built in.
            return Message_管理グループ整合性;
        }

        /// <summary>
        /// 科目ID
        /// </summary>
        /// <param name="itemName">項目名</param>
        public static string GetKmkIdMessage(string itemName)
        {
            // itemName fills the only placeholder: the item that cannot be specified in the
            // condition.
            return string.Format(Message_指定不可な主科目, itemName);
        }

        /// <summary>
        /// 内訳パターン不整合メッセージ
        /// </summary>
        /// <param name="buManageMode">メニュー起動の事業管理モード</param>
        public static string GetAnalysisPatternIntegrityMessage(BuManageMode buManageMode)
        {
            string buOrGroupName;
            // BuManageMode.AllKmk selects BEBu.MasterName; every other mode value selects
            // BEMgr.MasterName.
            if (buManageMode == BuManageMode.AllKmk)
                buOrGroupName = BEBu.MasterName;
            else
                buOrGroupName = BEMgr.MasterName;

            // The chosen master name fills the only placeholder.
            return string.Format(Message_内訳パターン整合性, buOrGroupName);
        }

        /// <summary>会計基準の相違</summary>
        public static string GetDifferenceProductTypeMessage()
        {
            // Fixed two-line text pointing to the previous-year area settings.
            return Message_会計基準の相違;
        }
    }
}
