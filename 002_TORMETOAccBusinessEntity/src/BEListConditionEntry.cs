/*
 * Represents one content row of a list output pattern (table ListConditionEntry), identified by a
 * list output ID, page number and column number, and holding a remark string and optional
 * department or department group IDs. Each static Validate* method wraps EntityValidator checks in
 * ValidateItemHelper, which is given the throwOnError flag. Validate calls all four with
 * throwOnError true and catches each TormetoBEException separately. Every failing field therefore
 * adds its own line, and the joined text is kept for GetInvalidMessage. Clone and CopyTo go
 * through BusinessEntityBase, and DisplayEntity supplies the IMasterEntity display text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Entity class for one list output pattern content row; the constants below give the table
    /// name, the master name and the captions used in validation messages.
    /// </summary>
    [Serializable]
    public class BEListConditionEntry : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// 物理テーブル名定数
        /// </summary>
        public const string PhysicalTableName = "ListConditionEntry";

        /// <summary>
        /// マスタ名称定数
        /// </summary>
        public const string MasterName = "一覧表出力パターン内容";

        /// <summary>
        /// 一覧表出力IDプロパティ名定数
        /// </summary>
        public const string ListConditionIdCaption = "一覧表出力ID";

        /// <summary>
        /// ページ数プロパティ名定数
        /// </summary>
        public const string PageNumberCaption = "ページ数";

        /// <summary>
        /// 列番号プロパティ名定数
        /// </summary>
        public const string ColumnNumberCaption = "列番号";

        /// <summary>
        /// 摘要文字列プロパティ名定数
        /// </summary>
        public const string EntryRemStringCaption = "摘要文字列（内容）";

        #region "固定値の導出のためのプロパティ／メソッド"

        /// <summary>
        /// 摘要文字列（内容）の桁数
        /// </summary>
        public const int EntryRemStringLength = 34;


        #endregion

        #region "Validatorメソッド群"
        /// <summary>
        /// プロパティチェック
        /// </summary>
        /// <param name="listConditionId"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateListConditionId(int listConditionId, bool throwOnError, object tag)
        {
            // The check runs inside ValidateItemHelper, with throwOnError passed through; Validate
            // passes true and catches TormetoBEException from here.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 1以上であること
                EntityValidator.CheckGreater<int>(listConditionId, 0, ListConditionIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティチェック
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidatePageNumber(int pageNumber, bool throwOnError, object tag)
        {
            // Bounds given to EntityValidator are 1 and 999, and PageNumberCaption names the field
            // in any resulting message.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 範囲：1～999
                EntityValidator.CheckGreater<int>(pageNumber, 1, PageNumberCaption, tag);
                EntityValidator.CheckLessThan<int>(pageNumber, 999, PageNumberCaption, tag);
            });
        }

        /// <summary>
        /// プロパティチェック
        /// </summary>
        /// <param name="columnNumber"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateColumnNumber(int columnNumber, bool throwOnError, object tag)
        {
            // Bounds given to EntityValidator are 1 and 8, with ColumnNumberCaption used in any
            // resulting message.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 範囲：1～8
                EntityValidator.CheckGreater<int>(columnNumber, 1, ColumnNumberCaption, tag);
                EntityValidator.CheckLessThan<int>(columnNumber, 8, ColumnNumberCaption, tag);
            });
        }

        /// <summary>
        /// プロパティチェック
        /// </summary>
        /// <param name="entryRemString"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool ValidateEntryRemString(string entryRemString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 指定した文字列の長さの上限チェック
                EntityValidator.CheckLength(entryRemString, EntryRemStringLength, EntryRemStringCaption, tag);
            });
        }
        #endregion

        #region "チェック"

        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// エラーメッセージの取得
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 属性検査
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();

            // Reset first so that a passing call clears the message left by an earlier failing
            // one.
            m_InvalidMessage = string.Empty;

            // プロパティチェック（１）一覧表出力ID
            try
            {
                // The value itself is passed as the tag argument.
                ValidateListConditionId(this.ListConditionId, true, this.ListConditionId);
            }
            catch (TormetoBEException ex)
            {
                // Each failure is appended on its own line, and the later checks still run. For
                // example, page 0 and column 9 yield two lines.
                sb.AppendLine(ex.Message);
            }

            // プロパティチェック（２）ページ数
            try
            {
                ValidatePageNumber(this.PageNumber, true, this.PageNumber);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // プロパティチェック（３）列番号
            try
            {
                ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // プロパティチェック（４）摘要文字列（内容）
            try
            {
                ValidateEntryRemString(this.EntryRemString, true, this.EntryRemString);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // Any collected text means failure; it is stored for GetInvalidMessage and false is
            // returned.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region "プロパティ"

        private int m_ListConditionId;
        /// <summary>
        /// プロパティ：一覧表出力ID
        /// </summary>
        [ToStringParameterAttribute]
        public int ListConditionId
        {
            get { return m_ListConditionId; }
            set { m_ListConditionId = value; }
        }

        private int m_PageNumber;
        /// <summary>
        /// プロパティ：ページ数
        /// </summary>
        public int PageNumber
        {
            get { return m_PageNumber; }
            set { m_PageNumber = value; }
        }

        private int m_ColumnNumber;
        /// <summary>
        /// プロパティ：列番号
        /// </summary>
        public int ColumnNumber
        {
            get { return m_ColumnNumber; }
            set { m_ColumnNumber = value; }
        }

        private string m_EntryRemString = string.Empty;
        /// <summary>
        /// プロパティ：摘要文字列（内容）
        /// </summary>
        public string EntryRemString
        {
            get { return m_EntryRemString; }
            // Null becomes an empty string and trailing whitespace is removed, so the stored value
            // is never null.
            set { m_EntryRemString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// Validate does not check this field or EntryBuGroupId.
        /// </summary>
        private int m_EntryBuId;
        /// <summary>
        /// プロパティ：部門ID（部門の内容でないとき 0）
        /// </summary>
        public int EntryBuId
        {
            get { return m_EntryBuId; }
            set { m_EntryBuId = value; }
        }

        private int m_EntryBuGroupId;
        /// <summary>
        /// プロパティ：部門グループID（部門グループの内容でないとき 0）
        /// </summary>
        public int EntryBuGroupId
        {
            get { return m_EntryBuGroupId; }
            set { m_EntryBuGroupId = value; }
        }


        #endregion


        #region "Clone"
        /// <summary>
        /// Cloneメソッド
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEListConditionEntry obj)
        {
            base.CopyTo(obj);
        }

        public new BEListConditionEntry Clone()
        {
            // The cast succeeds only if base.Clone returns a BEListConditionEntry; otherwise it
            // throws InvalidCastException.
            return (BEListConditionEntry)(base.Clone());
        }
        #endregion

        #region IMasterEntity メンバ

        /// <summary>
        /// Returns only the master name constant, so every instance gives the same text whatever
        /// its field values.
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(BEListConditionEntry.MasterName);
                return sb.ToString();
            }
        }

        #endregion
    }
}
