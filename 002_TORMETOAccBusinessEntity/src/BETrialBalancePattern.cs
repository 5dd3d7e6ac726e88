/*
 * Groups a trial balance pattern into three parts: a header object, a list of aggregation-axis
 * items and a list of edit records. The constructor creates an empty header and two empty lists,
 * so a new instance passes Validate. Validate checks only that each part is not null, each in its
 * own try/catch, collecting any TormetoBEException messages for GetInvalidMessage. It never
 * inspects the header's fields or the list contents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表パターンのデータを扱います
    /// </summary>
    [Serializable()]
    public class BETrialBalancePattern : BusinessEntityBase, IMasterEntity
    {
        #region Constant

        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "TrialBalance";

        /// <summary>エンティティ名</summary>
        public const string MasterName = "試算表パターン";

        /// <summary>実体名（ヘッダー）</summary>
        public const string HeaderCaption = "試算表ヘッダー";

        /// <summary>実体名（集計軸）</summary>
        public const string BaseCaption = "試算表集計軸";

        /// <summary>実体名（編集情報）</summary>
        public const string EditCaption = "試算表編集情報";
        #endregion

        #region Field

        /// <summary>試算表ヘッダー情報</summary>
        private BETrialBalanceHeader m_Header;

        /// <summary>集計軸</summary>
        private List<BETrialBalanceItem> m_Item;

        /// <summary>編集情報</summary>
        private List<BETrialBalanceEdit> m_Edit;

        #endregion

        #region プロパティ

        /// <summary>試算表ヘッダー情報</summary>
        public BETrialBalanceHeader Header
        {
            // The setter accepts null. Validate then reports the header through HeaderCaption
            // instead of failing at assignment.
            get { return m_Header; }
            set { m_Header = value; }
        }

        /// <summary>集計軸</summary>
        public List<BETrialBalanceItem> Item
        {
            // Replacing this list swaps the whole collection, and assigning null is caught only
            // when Validate runs.
            get { return m_Item; }
            set { m_Item = value; }
        }

        /// <summary>編集情報</summary>
        public List<BETrialBalanceEdit> Edit
        {
            // Like Item, this may be set to null and is only checked for null by Validate.
            get { return m_Edit; }
            set { m_Edit = value; }
        }
        #endregion

        #region フィールド

        /// <summary>
        /// 妥当性エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region 固有メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BETrialBalancePattern()
        {
            // Creating all three parts here is what lets a freshly built pattern pass the null
            // checks without any further setup.
            m_Header = new BETrialBalanceHeader();
            m_Item = new List<BETrialBalanceItem>();
            m_Edit = new List<BETrialBalanceEdit>();
        }

        /// <summary>
        /// レコードの妥当性を示すメッセージを取得<br />
        /// Validateメソッドの結果がfalseの場合、このメソッドでエラー原因を知ることができる。<br />
        /// エラーがない場合にこのメソッドを呼ぶと、EmptyString(リソース文字列)を返す。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// プロパティの妥当性チェック
        /// </summary>
        /// <returns>妥当であるか？</returns>
        public bool Validate()
        {
            // Gathers one line per null part, so a pattern whose Item and Edit are both null
            // yields two lines and a false result.
            var invalidMsg = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // 試算表ヘッダー
            try
            {
                // The header object itself is passed as the tag for any error.
                ValidateHeader(Header, true, Header);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 集計軸
            try
            {
                // ValidateBase receives the Item list; an empty list is not null and passes.
                ValidateBase(Item, true, Item);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // 編集情報
            try
            {
                ValidateEdit(Edit, true, Edit);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // Any message stored here makes Validate return false; otherwise m_InvalidMessage
            // stays empty from the reset above.
            if (0 < invalidMsg.Length)
            {
                m_InvalidMessage = invalidMsg.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 引数のBETrialBalancePatternクラスに値をセットする（汎用クラスで使用）
        /// </summary>
        public void CopyTo(BETrialBalancePattern obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製
        /// </summary>
        new public BETrialBalancePattern Clone()
        {
            // Hides the base Clone with new and casts the base result, which throws if the base
            // returns another type.
            return (BETrialBalancePattern)base.Clone();
        }
        #endregion

        #region IMasterEntity メンバ

        /// <summary>
        /// このマスターデータの名称
        /// </summary>
        public string DisplayEntity
        {
            // Returns the constant directly, without building a string.
            get { return MasterName; }
        }

        #endregion

        #region Validate処理

        /// <summary>
        /// 試算表ヘッダーの入力チェック
        /// </summary>
        /// <param name="header">データ</param>
        /// <param name="throwOnError">エラー時のスロー</param>
        /// <param name="tag">詳細情報</param>
        /// <returns></returns>
        public static bool ValidateHeader(BETrialBalanceHeader header, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // Only a null check is made; the header's own fields are
                                          // not examined here.
                                          EntityValidator.CheckNull(header, HeaderCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 試算表集計軸の入力チェック
        /// </summary>
        /// <param name="baseList">試算表集計軸</param>
        /// <param name="throwOnError">エラー時のスロー</param>
        /// <param name="tag">詳細情報</param>
        /// <returns></returns>
        public static bool ValidateBase(List<BETrialBalanceItem> baseList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // A list with zero items passes, since only null is
                                          // rejected.
                                          EntityValidator.CheckNull(baseList, BaseCaption, tag);
                                      }
                );
        }

        /// <summary>
        /// 試算表編集情報チェック
        /// </summary>
        /// <param name="editList">試算表編集情報</param>
        /// <param name="throwOnError">エラー時のスロー</param>
        /// <param name="tag">詳細情報</param>
        /// <returns></returns>
        public static bool ValidateEdit(List<BETrialBalanceEdit> editList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // Only the list reference is checked; the edit records
                                          // inside it are not.
                                          EntityValidator.CheckNull(editList, EditCaption, tag);
                                      }
                );
        }

        #endregion
    }
}
