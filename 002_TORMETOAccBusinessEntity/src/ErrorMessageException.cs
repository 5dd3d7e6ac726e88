/*
 * Supplies the Japanese texts for exceptions raised on bad input: null values, invalid content,
 * missing target records, changed codes or fields, a missing initial data file, and writes
 * attempted without a lock. Texts with placeholders are built with string.Format in methods; fixed
 * ones are exposed as properties.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public static class ErrorMessageException
    {
        #region メッセージ定義

        // 1:エンティティ(フィールド名)
        private const string NotNullExceptionMessage = @"指定した{0}に 'null' が指定されています。";

        // 1:エンティティ名
        private static readonly string SpecExceptionMessage = @"指定した{0}の内容に誤りがあります。" + Environment.NewLine;

        // 1:操作対象エンティティ名
        private const string ExistIdExceptionMessage = @"指定したデータのID '{0}' に対応する書き込み対象のレコードは存在しません。";

        // 更新時にコードが変更されている
        private const string NotChangedCodeMessage = @"更新時はコードを変更できません。";

        // 1:操作対象エンティティ名
        // 2:ID
        private const string ExistMasterIdExceptionMessage = @"指定した{0}のID '{1}' に対応するレコードは存在しません。";

        // 初期データ読み込み時の例外
        private const string NotFindInitDataFile = @"初期データファイルが見つかりません。";

        /// <summary>
        /// Kept as two constants so GetNotLocked can join them with Environment.NewLine, which
        /// cannot appear in a const.
        /// </summary>
        private const string NotLockedFirst = @"登録しようとしているデータはロックされていません。";
        private const string NotLockedSecond = @"意図しないで同時書き込みが発生する可能性があります。";

        // 1:対象フィールド名
        private const string NotChangeFieldMessage = @"更新時は{0}を変更できません。";
        #endregion


        /// <summary>
        /// NotNull不整合
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <returns>NotNullの例外メッセージ</returns>
        public static string GetNotNullMessage(string entityName)
        {
            // The field or entity name fills the only placeholder.
            return string.Format(NotNullExceptionMessage, entityName);
        }

        /// <summary>
        /// 値の不整合
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        public static string GetSpecMessage(string entityName)
        {
            // The template ends with Environment.NewLine, so any text appended afterwards starts
            // on a new line.
            return string.Format(SpecExceptionMessage, entityName);
        }

        /// <summary>
        /// 指定した書き込み対象のレコードが見つからない
        /// </summary>
        /// <param name="targetId">書き込み対象のID</param>
        /// <returns>レコードが見つからない例外メッセージ</returns>
        public static string GetExistIdMessage(string targetId)
        {
            // Only the ID is inserted; unlike GetExistMasterIdMessage, no entity name appears.
            return string.Format(ExistIdExceptionMessage, targetId);
        }


        /// <summary>
        /// 更新時のコードが変更不可
        /// </summary>
        /// <returns>更新時はコードを変更できない例外メッセージ</returns>
        public static string GetNotChangedCodeMessage
        {
            get
            {
                // Fixed text with no placeholder, so it is a property rather than a method.
                return NotChangedCodeMessage;
            }
        }

        /// <summary>
        ///  指定したマスターのレコードが見つからない
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="targetId">書き込み対象のID</param>
        /// <returns>レコードが見つからない例外メッセージ</returns>
        public static string GetExistMasterIdMessage(string entityName, string targetId)
        {
            // Names both the entity and the missing ID.
            return string.Format(ExistMasterIdExceptionMessage, entityName, targetId);
        }

        /// <summary>
        ///  指定したマスターのレコードが見つからない
        /// </summary>
        /// <param name="entityName">エンティティ名</param>
        /// <param name="master">書き込み対象</param>
        /// <returns>レコードが見つからない例外メッセージ</returns>
        public static string GetExistMasterIdMessage(string entityName, IEntityId master)
        {
            // A null master returns string.Empty rather than a message.
            if (master == null)
            {
                return string.Empty;
            }
            // master.Id is converted to text by string.Format.
            return string.Format(ExistMasterIdExceptionMessage, entityName, master.Id);
        }

        /// <summary>
        /// 対象フィールドが変更不可
        /// </summary>
        /// <param name="fieldName">対象フィールド名</param>
        /// <returns>対象フィールドが変更不可</returns>
        public static string GetNotChangeFieldMessage(string fieldName)
        {
            // The field name fills the only placeholder.
            return string.Format(NotChangeFieldMessage, fieldName);
        }

        /// <summary>
        /// 初期データファイルが見つからない
        /// </summary>
        /// <returns>初期データファイルが見つからない例外メッセージ</returns>
        public static string GetNotFindInitDataFileMessage
        {
            get 
            {
                // Fixed text; takes no input.
                return NotFindInitDataFile;
            }
        }

        /// <summary>
        /// データがロックされていない
        /// </summary>
        public static string GetNotLocked
        {
            get
            {
                // Joins the two sentences with the platform line break each time the property is
                // read.
                return NotLockedFirst + Environment.NewLine + NotLockedSecond;
            }
        }

    }
}
