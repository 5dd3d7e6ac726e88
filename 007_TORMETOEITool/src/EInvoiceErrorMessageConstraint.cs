/*
 * Static helpers that build user-facing error messages by filling format templates with
 * string.Format. EInvoiceErrorMessageConstraint covers constraint failures: a row locked by
 * another user, a missing row, a row changed by someone else, and duplicate ids.
 * EInvoiceErrorMessageException covers null arguments and invalid content. Several templates span
 * two lines joined with Environment.NewLine.
 */
using System;

namespace TORMETO.EITool
{
    /// <summary>
    /// エラーメッセージ取得クラス(制約エラー)
    /// </summary>
    public static class EInvoiceErrorMessageConstraint
    {
        #region 書き込みロック
        /// <summary>
        /// 更新ロックメッセージ1を取得
        /// </summary>
        /// <param name="entityName">ロックを行うエンティティ名称</param>
        /// <param name="userName">ロックを行っているユーザー名</param>
        /// <returns>メッセージ</returns>
        public static string GetLockMessage1(string entityName, string userName)
        {
            // The entity name fills {0} and the locking user's name fills {1}.
            return string.Format(Message_書き込みロック, entityName, userName);
        }

        /// <summary>
        /// 書き込みロック2メッセージを取得
        /// </summary>
        /// <param name="refEntity">関連先の名称</param>
        /// <param name="userName">ロックを行っているユーザー名</param>
        /// <param name="entity">ロックが起こったエンティティ名称</param>
        /// <param name="condition">ロックが起こった操作名称</param>
        /// <returns>メッセージ</returns>
        public static string GetLockMessage2(
            string refEntity, string userName, string entity, string condition
            )
        {
            // The arguments fill {0} to {3} in order: the related entity, the locking user, the
            // entity, and the operation.
            return string.Format(Message_書き込みロック2, refEntity, userName, entity, condition);
        }
        #endregion

        #region 存在チェック
        /// <summary>
        /// 存在チェックメッセージを取得
        /// </summary>
        public static string GetNotExistMessage(string entity)
        {
            // The wording matches the existence constraint in
            // BCReceivedEInvoiceTargetMethodContextErase, which formats its own copy of the text.
            return string.Format(Message_存在チェック, entity);
        }



        #endregion
        #region 更新
        /// <summary>
        /// 未更新メッセージを取得
        /// </summary>
        public static string GetUpdateMessage(string entity)
        {
            // The entity name fills {0}. The message says the row was modified by another user and
            // that the operation was stopped.
            return string.Format(Message_未変更, entity);
        }
        #endregion
        #region 重複ID


        /// <summary>
        /// 重複IDメッセージを取得
        /// </summary>
        public static string GetUniqueIdMessage(string entity, string entityId)
        {
            // The entity name fills {0}, and the id fills {1}, where the text shows it in quotes.
            return string.Format(Message_重複ID, entity, entityId);
        }

        /// <summary>
		/// 重複IDメッセージを取得
		/// </summary>
		public static string GetUniqueIdMessage2(string entity)
        {
            // The create context uses this message when the primary key is duplicated.
            return string.Format(Message_重複ID2, entity);
        }
        #endregion

        #region メッセージ変数
        private static readonly string Message_存在チェック = "要求された{0}は存在しません。他のユーザーに削除された可能性があります。";

        /// <summary>
        /// 重複IDメッセージ：{0}のID '{1}' は既に登録されています。
        /// </summary>
        private static readonly string Message_重複ID = "{0}のID '{1}' は既に登録されています。";
        /// <summary>
        /// 重複IDメッセージ２：指定した{0}は重複しています。
        /// </summary>
        private static readonly string Message_重複ID2 = "指定した{0}は重複しています。";
        /// <summary>
        /// These templates are static readonly rather than const because concatenating
        /// Environment.NewLine is not a compile-time constant.
        /// </summary>
        private static readonly string Message_書き込みロック = "要求された{0}は、ユーザー '{1}' によって修正中です。" + Environment.NewLine + "しばらく待ってから、もう一度操作してください。";
        private static readonly string Message_書き込みロック2 = "{0}はユーザー '{1}' が修正中のため、{2}を{3}できません。" + Environment.NewLine + "しばらく待ってから、もう一度操作してください。";
        private static readonly string Message_未変更 = "要求された{0}の内容が他のユーザーによって修正されているため、操作の実行を中止しました。" + Environment.NewLine + "修正された内容を確認してから、もう一度操作を実行してください。";
        #endregion
    }

    /// <summary>
    /// エラーメッセージ取得クラス(制約エラー以外)
    /// </summary>
    public static class EInvoiceErrorMessageException
    {
        /// <summary>
        /// NotNullExceptionMessage
        /// </summary>
        private const string NotNullExceptionMessage = "指定した{0}に 'null' が指定されています。";

        /// <summary>
        /// NOTNULLエラーメッセージを生成して返します
        /// </summary>
        /// <param name="entityName">{0}部分の文字列</param>
        /// <returns>エラーメッセージ</returns>
        public static string GetNotNullMessage(string entityName)
        {
            // The entity name fills {0}. The message states that null was given for it.
            return string.Format(NotNullExceptionMessage, entityName);
        }

        /// <summary>
        /// SpecExceptionMessage
        /// </summary>
        static readonly string SpecExceptionMessage = "指定した{0}の内容に誤りがあります。" + Environment.NewLine;

        /// <summary>
        /// SpecExceptionMessageメッセージを生成して返します
        /// </summary>
        /// <param name="entityName">{0}部分の文字列</param>
        /// <returns>エラーメッセージ</returns>
        public static string GetSpecMessage(string entityName)
        {
            // SpecExceptionMessage ends with Environment.NewLine, so the returned text ends with a
            // line break as well.
            return string.Format(SpecExceptionMessage, entityName);
        }

    }
}
