/*
 * Abstract base for page entries. It holds the column number and entry type that every entry has,
 * with static validators for both. Each subclass must supply Validate and GetInvalidMessage.
 * Subclasses call the shared validators from their own Validate and add checks for their own
 * fields.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ページ内容の基底クラス
    /// </summary>
    public abstract class PageEntryBase : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// Protected, so only subclasses create instances.
        /// </summary>
        protected PageEntryBase()
        {
        }

        #endregion

        #region Validateメソッド

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public abstract string GetInvalidMessage();

        /// <summary>
        /// 作成したエンティティが登録可能な状態かどうか判定する。
        /// </summary>
        public abstract bool Validate();

        #endregion

        #region 列番号

        public const string ColumnNumberCaption = "列番号";

        /// <summary>
        /// 列番号
        /// </summary>
        [ToStringParameter]
        public int ColumnNumber { get; set; }

        /// <summary>
        /// 列番号が不正な場合は例外。
        /// </summary>
        /// <param name="columnNumber">列番号</param>
        /// <param name="throwOnError">列番号が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、列番号が不正 → false、列番号が正常 → true</returns>
        public static bool ValidateColumnNumber(int columnNumber, bool throwOnError, object tag)
        {
            // Delegates to ValidateItemHelper, which, depending on throwOnError, either lets the
            // EntityValidator failure through or turns it into the return value. The bound handed
            // to CheckGreater here is 1.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(columnNumber, 1, ColumnNumberCaption, tag);
                });
        }

        #endregion

        #region ページ内容区分

        public const string PageEntryTypeCaption = "ページ内容区分";

        /// <summary>
        /// ページ内容区分
        /// </summary>
        [ToStringParameter]
        public TotalType PageEntryType { get; set; }

        /// <summary>
        /// ページ内容区分が不正な場合は例外。
        /// </summary>
        /// <param name="pageEntryType">ページ内容区分</param>
        /// <param name="throwOnError">ページ内容区分が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、ページ内容区分が不正 → false、ページ内容区分が正常 → true</returns>
        public static bool ValidatePageEntryType(TotalType pageEntryType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The enum type is passed with the value so the validator can judge it against
                    // the members of TotalType.
                    EntityValidator.CheckEnum(pageEntryType, typeof(TotalType), PageEntryTypeCaption, tag);
                });
        }

        #endregion
    }
}
