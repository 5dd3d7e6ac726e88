/*
 * Describes a search filter for elimination-account records. It holds an ID and a main-account ID,
 * each given as a single value, a list and a comparison operator. Assigning a value or a list
 * fills in its operator only when the operator is still None, so whichever of value, list or
 * explicit operator is set first decides how the filter compares. The static validators forward to
 * BEInTranKmk's rules and apply them to each list element. Validate collects their failures into
 * the text that GetInvalidMessage returns.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 内部取引消去科目の条件エンティティクラスです｡
    /// </summary>
    [Serializable()]
    public class BEInTranKmkCondition : BusinessEntityBase
    {
        /// <summary>
        /// 内部取引消去科目条件のOrderBy定義
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
        }

        #region フィールド定義

        /// <summary>
        /// Field initializers bypass the property setters, so both operators stay None until a
        /// value, list or operator is assigned.
        /// </summary>
        private int m_Id;
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        /// <summary>
        /// The lists start empty rather than null; a caller may still assign null, which the
        /// collection validators accept.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        private int m_KmkId;
        private WhereQueryOperator m_KmkIdOperator = WhereQueryOperator.None;
        private List<int> m_KmkIdCollection = new List<int>();

        #endregion

        #region フィールド定義(プロパティに付随していないフィールド定義)

        /// <summary>
        /// Holds the text from the last Validate call, one line per failing item.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region 静的メソッド

        /// <summary>
        /// ＩＤを検証します｡
        /// </summary>
        /// <param name="id">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Forwards directly to the entity rule, so the condition accepts the same IDs the
            // entity does.
            return BEInTranKmk.ValidateId(id, throwOnError, tag);
        }

        /// <summary>
        /// ＩＤ一覧を検証します｡
        /// </summary>
        /// <param name="idCollection">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateIdCollection(List<int> idCollection, bool throwOnError, object tag)
        {
            // A null list counts as valid, and an empty list also passes because the loop never
            // runs.
            if (idCollection == null) return true;
            foreach (int idPart in idCollection)
            {
                // Stops at the first element that fails, so later elements are never checked and
                // at most one bad element is reported.
                if (!BEInTranKmk.ValidateId(idPart, throwOnError, tag)) return false;
            }
            return true;
        }

        /// <summary>
        /// 主科目ＩＤを検証します｡
        /// </summary>
        /// <param name="kmkId">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // Forwards directly to the entity's main-account rule.
            return BEInTranKmk.ValidateKmkId(kmkId, throwOnError, tag);
        }

        /// <summary>
        /// 主科目ＩＤ一覧を検証します｡
        /// </summary>
        /// <param name="kmkIdCollection">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateKmkIdCollection(List<int> kmkIdCollection, bool throwOnError, object tag)
        {
            // Null and empty lists pass, as for IdCollection.
            if (kmkIdCollection == null) return true;
            foreach (int kmkIdPart in kmkIdCollection)
            {
                if (!BEInTranKmk.ValidateKmkId(kmkIdPart, throwOnError, tag)) return false;
            }
            return true;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;
            try
            {
                // Id and KmkId are checked even when left at their default 0 with no operator set,
                // so the bound in BEInTranKmk.ValidateId applies to unset values too.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // The whole list is passed as the tag, not the failing element.
                ValidateIdCollection(this.IdCollection, true, this.IdCollection);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // Each item has its own try, so up to four lines can be collected, in the order
                // Id, IdCollection, KmkId, KmkIdCollection.
                ValidateKmkIdCollection(this.KmkIdCollection, true, this.KmkIdCollection);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // One failing item is enough to return false and keep the joined text.
            if (invalidMessage.Length > 0)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public BEInTranKmkCondition()
        {
        }

        /// <summary>
        /// エンティティのＩＤを条件として初期化します。
        /// </summary>
        public BEInTranKmkCondition(BEInTranKmk entityValue)
        {
            // Assigns through the Id setter, so IdOperator becomes Equal; KmkId is not copied, and
            // a null entityValue throws NullReferenceException here.
            this.Id = entityValue.Id;
        }
        #endregion

        #region プロパティ定義

        /// <summary>
        /// 内部取引消去科目ＩＤを取得／設定します。
        /// </summary>
        /// <remarks>
        ///     <para>「設定条件」　０以上</para>
        /// </remarks>
        public int Id
        {
            get { return m_Id; }
            set {
                m_Id = value;
                // For example, setting Id to 7 on a new condition makes IdOperator Equal, and
                // assigning IdCollection afterwards keeps Equal because the operator is no longer
                // None.
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 内部取引消去科目ＩＤ一覧を取得／設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    // Setting the list first gives In instead; an explicit IdOperator assignment
                    // overrides either default at any time.
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 内部取引消去科目ＩＤの検索条件演算子を取得／設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 主科目ＩＤを取得／設定します。
        /// </summary>
        /// <remarks>
        ///     <para>「設定条件」　０以上</para>
        /// </remarks>
        public int KmkId
        {
            get { return m_KmkId; }
            set {
                m_KmkId = value;
                // Uses the same first-assignment rule as Id, tracked separately in KmkIdOperator.
                if (m_KmkIdOperator == WhereQueryOperator.None)
                {
                    m_KmkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 主科目ＩＤ一覧を取得／設定します。
        /// </summary>
        public List<int> KmkIdCollection
        {
            get { return m_KmkIdCollection; }
            set {
                m_KmkIdCollection = value;
                if (m_KmkIdOperator == WhereQueryOperator.None)
                {
                    // Setting the main-account list first gives In.
                    m_KmkIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 主科目ＩＤの検索条件演算子を取得／設定します。
        /// </summary>
        public WhereQueryOperator KmkIdOperator
        {
            get { return m_KmkIdOperator; }
            set { m_KmkIdOperator = value; }
        }

        /// <summary>
        /// 無効時のメッセージを取得します。
        /// </summary>
        /// <returns>無効時のメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// ターゲットオブジェクトに自身をコピーします。
        /// </summary>
        /// <param name="obj">ターゲットオブジェクト</param>
        public void CopyTo(BEInTranKmkCondition obj)
        {
            // Typed wrapper; copying is left to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEInTranKmkCondition Clone()
        {
            // The cast succeeds only while the base returns an instance of this class.
            return (BEInTranKmkCondition)base.Clone();
        }

        #endregion
    }
}
