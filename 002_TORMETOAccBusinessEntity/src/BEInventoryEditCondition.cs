/*
 * Holds the filter and sort settings for searching BEInventoryEdit records. Each filterable column
 * has a single value, a list of values and an operator. Assigning the value or the list moves an
 * operator that is still None to Equal or In, so whichever is assigned first decides the operator
 * unless the operator property is set directly. The MgrBuCondition constructor puts that
 * condition's id into one of the four accounting or business columns. Validate runs every column
 * through the matching BEInventoryEdit validator, joins the messages, keeps them for
 * GetInvalidMessage and returns true only when there are none.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {

    #region "財産目録詳細内容検索条件"

    [Serializable]
    public class BEInventoryEditCondition : BusinessEntityBase, IBusinessEntityBase {
        #region "クエリ用データメンバ"

        /// <summary>
        /// IDの条件
        /// </summary>
        private int m_Id;
        /// <summary>
        /// IDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 種類の条件
        /// </summary>
        private InventoryEditType m_Type;
        /// <summary>
        /// 種類コレクションの演算子
        /// </summary>
        private WhereQueryOperator m_TypeOperator;

        /// <summary>
        /// 会計区分IDの条件
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 会計区分IDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator;

        /// <summary>
        /// 会計区分グループIDの条件
        /// </summary>
        private int m_MgrGroupId;
        /// <summary>
        /// 会計区分グループIDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_MgrGroupIdOperator;

        /// <summary>
        /// 事業IDの条件
        /// </summary>
        private int m_BuId;
        /// <summary>
        /// 事業IDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_BuIdOperator;

        /// <summary>
        /// 事業グループIDの条件
        /// </summary>
        private int m_BuGroupId;
        /// <summary>
        /// 事業グループIDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_BuGroupIdOperator;

        /// <summary>
        /// 挿入位置科目IDの条件
        /// </summary>
        private int m_InsertPositionKmkId;
        /// <summary>
        /// 挿入位置科目IDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_InsertPositionKmkIdOperator;

        /// <summary>
        /// 挿入位置補助IDの条件
        /// </summary>
        private int m_InsertPositionHojoId;
        /// <summary>
        /// 挿入位置補助IDコレクションの演算子
        /// </summary>
        private WhereQueryOperator m_InsertPositionHojoIdOperator;

        #endregion

        #region "ソート用データメンバ"

        /// <summary>
        /// Validate checks this enum with ValidateEnumMember, so an integer cast to OrderByType
        /// outside None and LineNumber makes the condition invalid.
        /// </summary>
        public enum OrderByType {
            None,
            LineNumber
        }

        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.LineNumber;

        #endregion

        #region "クエリ用データメンバのコレクション"

        /// <summary>
        /// IDコレクション
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// 種類コレクション
        /// </summary>
        private List<InventoryEditType> m_TypeCollection = new List<InventoryEditType>();

        /// <summary>
        /// 会計区分IDコレクション
        /// </summary>
        private List<int> m_MgrIdCollection = new List<int>();

        /// <summary>
        /// 会計区分グループIDコレクション
        /// </summary>
        private List<int> m_MgrGroupIdCollection = new List<int>();

        /// <summary>
        /// 事業IDコレクション
        /// </summary>
        private List<int> m_BuIdCollection = new List<int>();

        /// <summary>
        /// 事業グループIDコレクション
        /// </summary>
        private List<int> m_BuGroupIdCollection = new List<int>();

        /// <summary>
        /// 挿入位置科目IDコレクション
        /// </summary>
        private List<int> m_InsertPositionKmkIdCollection = new List<int>();

        /// <summary>
        /// 挿入位置補助IDコレクション
        /// </summary>
        private List<int> m_InsertPositionHojoIdCollection = new List<int>();

        #endregion

        #region "ソート用データメンバのコレクション"

        /// <summary>
        /// 降順かどうか
        /// </summary>
        private bool m_OrderByDirection = true;

        #endregion

        #region "入力検証用の先行定義"

        /// <summary>
        /// 不正な入力値内容
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mgrBuCondition">会計区分＋事業条件</param>
        /// <exception cref="ArgumentNullException">
        /// mgrBuCondition がnullだった。
        /// </exception>
        /// <exception cref="TormetoArgumentException">
        /// mgrBuConditionが不正だった。<br/>
        /// 　<see cref="MgrBuCondition.Validate"/> を参照してください。
        /// </exception>
        public BEInventoryEditCondition(MgrBuCondition mgrBuCondition) {

            // 不正な引数チェック
            if (mgrBuCondition == null) {
                // This test comes before Validate is called on the argument, so a null reference
                // never reaches mgrBuCondition.Validate.
                throw new ArgumentNullException("mgrBuCondition");
            }
            // A false from MgrBuCondition.Validate ends construction with
            // TormetoArgumentException, so the caller never receives a half-filled condition.
            if (!mgrBuCondition.Validate()) {
                throw new TormetoArgumentException("会計区分＋事業が不正です。");
            }

            // 会計区分＋事業条件を初期化する
            MgrId = 0;
            // These zeros go through the properties rather than the fields. Together with the
            // MgrId assignment above, this moves all four operators from None to Equal, even for
            // the three columns that stay 0.
            MgrGroupId = 0;
            BuId = 0;
            BuGroupId = 0;
            // Exactly one column takes the condition's Id. For example, Type Bu with Id 7 sets
            // BuId to 7 and leaves MgrId, MgrGroupId and BuGroupId at 0.
            switch (mgrBuCondition.Type) {
                case MgrBuConditionType.Mgr:
                    MgrId = mgrBuCondition.Id;
                    break;
                case MgrBuConditionType.MgrGroup:
                    MgrGroupId = mgrBuCondition.Id;
                    break;
                case MgrBuConditionType.Bu:
                    BuId = mgrBuCondition.Id;
                    break;
                case MgrBuConditionType.BuGroup:
                    BuGroupId = mgrBuCondition.Id;
                    break;
                // Runs only for a Type outside the four listed members that still passed
                // mgrBuCondition.Validate. It raises InvalidOperationException rather than
                // TormetoArgumentException.
                default:
                    throw new InvalidOperationException("エンティティの種類が不正です。");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEInventoryEditCondition() {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue">条件とする財産目録詳細内容</param>
        public BEInventoryEditCondition(BEInventoryEdit entityValue) {
            // Only the entity's Id is carried over, and the Id setter turns a None operator into
            // Equal. Every other column keeps its default.
            Id = entityValue.Id;
        }
        #endregion

        #region "検証"

        /// <summary>
        /// 識別Idの歯抜け検証をする。
        /// </summary>
        /// <param name="id">条件Id</param>
        /// <param name="idCollection">条件Id（複数）。条件Idが指定されていた場合は、
        /// 条件Id（複数）は検証対象にならない。</param>
        /// <param name="validate">検証関数。</param>
        /// <returns>
        /// 検証結果メッセージ。何も問題がなければ空文字。<br/>
        /// （複数行に渡る場合がある。）
        /// </returns>
        private static string ValidateId(int id, List<int> idCollection, Func<int, bool, object, bool> validate) {

            // The validator's bool result is thrown away. It is called with throwOnError true and
            // a null tag, so a failure reaches this method only as an exception.
            Action<int> processor = (target) => {
                validate(target, true, null);
            };

            // An id of 0 counts as unset and skips the single-value check. Any other value,
            // including a negative one, goes to the validator.
            if (id != 0) {
                try {
                    processor(id);
                } catch (TormetoBEException ex) {
                    // Only a failing single id returns early, and then the collection is not
                    // checked. When the id passes, execution falls through and the collection is
                    // still validated.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // The result of ValidateCollection becomes this method's result. The processor throws
            // for each element the validator rejects.
            return ConditionValidator.ValidateCollection<int>(idCollection, processor);
        }

        private string ValidateType() {

            // Same wrapping as in ValidateId, but tied to BEInventoryEdit.ValidateType with a null
            // tag.
            Action<InventoryEditType> processor = (type) => {
                BEInventoryEdit.ValidateType(type, true, null);
            };

            // There is no zero test here, unlike the id columns. Type is validated even when it
            // was never assigned, so its default enum value must pass BEInventoryEdit.ValidateType
            // for the condition to be valid.
            try {
                processor(Type);
            } catch (TormetoBEException ex) {
                return MessageTool.CreateConditionErrorMessageSingle(ex);
            }

            return ConditionValidator.ValidateCollection<InventoryEditType>(TypeCollection, processor);
        }

        /// <summary>
        /// 条件を検証する。
        /// </summary>
        /// <returns>不正だった場合:false　正当だった場合:true</returns>
        public bool Validate() {
            // Append adds no separator between pieces, so any line breaks come only from the
            // helpers' own message text.
            StringBuilder message = new StringBuilder();
            // The previous result is cleared first, so after a later successful call
            // GetInvalidMessage no longer shows errors from an earlier call.
            m_InvalidMessage = string.Empty;

            // Id
            message.Append(ValidateId(this.Id, this.IdCollection, BEInventoryEdit.ValidateId));
            // Type
            message.Append(ValidateType());
            // 会計区分Id
            message.Append(ValidateId(this.MgrId, this.MgrIdCollection, BEInventoryEdit.ValidateMgrId));
            // 会計区分グループId
            message.Append(ValidateId(this.MgrGroupId, this.MgrGroupIdCollection, BEInventoryEdit.ValidateMgrGroupId));
            // 事業Id
            message.Append(ValidateId(this.BuId, this.BuIdCollection, BEInventoryEdit.ValidateBuId));
            // 事業グループId
            message.Append(ValidateId(this.BuGroupId, this.BuGroupIdCollection, BEInventoryEdit.ValidateBuGroupId));
            // 挿入位置科目Id
            message.Append(ValidateId(this.InsertPositionKmkId, this.InsertPositionKmkIdCollection, BEInventoryEdit.ValidateInsertPositionKmkId));
            // 挿入位置補助Id
            message.Append(ValidateId(this.InsertPositionHojoId, this.InsertPositionHojoIdCollection, BEInventoryEdit.ValidateInsertPositionHojoId));

            // ソート順
            message.Append(ConditionValidator.ValidateEnumMember<OrderByType>(this.OrderBy, "並び替え順"));

            // 結果を返す
            if (0 < message.Length) {
                // Every column is checked even after an earlier one fails, so one call gathers all
                // problems. Any non-empty text makes the condition invalid.
                m_InvalidMessage = message.ToString();
                return false;
            } else {
                return true;
            }
        }

        #endregion

        #region "クエリ用データメンバのプロパティ"

        /// <summary>
        /// IDの条件
        /// </summary>
        public int Id {
            get { return m_Id; }
            // The operator becomes Equal only while it is None. For example, Id = 3 followed by
            // IdCollection = {4, 5} leaves IdOperator at Equal, and assigning the list first would
            // leave it at In. Every value setter below follows the same rule.
            set {
                m_Id = value;
                if (m_IdOperator == WhereQueryOperator.None) {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// IDコレクション
        /// </summary>
        public List<int> IdCollection {
            get { return m_IdCollection; }
            // Replaces the list reference itself. Adding items through the getter, as in
            // IdCollection.Add(5), does not touch the operator, so it can stay None.
            set {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None) {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator IdOperator {
            // Assigning this directly overrides whatever the value or list setter chose. Setting
            // it back to None lets the next value or list assignment choose again.
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// 種類の条件
        /// </summary>
        public InventoryEditType Type {
            get { return m_Type; }
            // Type follows the same Equal-or-In rule through TypeOperator.
            set {
                m_Type = value;
                if (m_TypeOperator == WhereQueryOperator.None) {
                    m_TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 種類コレクション
        /// </summary>
        public List<InventoryEditType> TypeCollection {
            get { return m_TypeCollection; }
            set {
                m_TypeCollection = value;
                if (m_TypeOperator == WhereQueryOperator.None) {
                    m_TypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 種類コレクションの演算子
        /// </summary>
        public WhereQueryOperator TypeOperator {
            get { return m_TypeOperator; }
            set { m_TypeOperator = value; }
        }

        /// <summary>
        /// 会計区分IDの条件
        /// </summary>
        public int MgrId {
            get { return m_MgrId; }
            // The MgrBuCondition constructor writes through this setter, which is how
            // MgrIdOperator becomes Equal there.
            set {
                m_MgrId = value;
                if (m_MgrIdOperator == WhereQueryOperator.None) {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分IDコレクション
        /// </summary>
        public List<int> MgrIdCollection {
            get { return m_MgrIdCollection; }
            set {
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.None) {
                    m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 会計区分IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator {
            get { return m_MgrIdOperator; }
            set { m_MgrIdOperator = value; }
        }

        /// <summary>
        /// 会計区分グループIDの条件
        /// </summary>
        public int MgrGroupId {
            get { return m_MgrGroupId; }
            set {
                m_MgrGroupId = value;
                if (m_MgrGroupIdOperator == WhereQueryOperator.None) {
                    m_MgrGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分グループIDコレクション
        /// </summary>
        public List<int> MgrGroupIdCollection {
            get { return m_MgrGroupIdCollection; }
            set {
                m_MgrGroupIdCollection = value;
                if (m_MgrGroupIdOperator == WhereQueryOperator.None) {
                    m_MgrGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 会計区分グループIDコレクションの演算子
        /// </summary>
        public WhereQueryOperator MgrGroupIdOperator {
            get { return m_MgrGroupIdOperator; }
            set { m_MgrGroupIdOperator = value; }
        }

        /// <summary>
        /// 事業IDの条件
        /// </summary>
        public int BuId {
            get { return m_BuId; }
            set {
                m_BuId = value;
                if (m_BuIdOperator == WhereQueryOperator.None) {
                    m_BuIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 事業IDコレクション
        /// </summary>
        public List<int> BuIdCollection {
            get { return m_BuIdCollection; }
            set {
                m_BuIdCollection = value;
                if (m_BuIdOperator == WhereQueryOperator.None) {
                    m_BuIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 事業IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator BuIdOperator {
            get { return m_BuIdOperator; }
            set { m_BuIdOperator = value; }
        }

        /// <summary>
        /// 事業グループIDの条件
        /// </summary>
        public int BuGroupId {
            get { return m_BuGroupId; }
            set {
                m_BuGroupId = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.None) {
                    m_BuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 事業グループIDコレクション
        /// </summary>
        public List<int> BuGroupIdCollection {
            get { return m_BuGroupIdCollection; }
            set {
                m_BuGroupIdCollection = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.None) {
                    m_BuGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 事業グループIDコレクションの演算子
        /// </summary>
        public WhereQueryOperator BuGroupIdOperator {
            get { return m_BuGroupIdOperator; }
            set { m_BuGroupIdOperator = value; }
        }

        /// <summary>
        /// 挿入位置科目IDの条件
        /// </summary>
        public int InsertPositionKmkId {
            get { return m_InsertPositionKmkId; }
            set {
                m_InsertPositionKmkId = value;
                if (m_InsertPositionKmkIdOperator == WhereQueryOperator.None) {
                    m_InsertPositionKmkIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 挿入位置科目IDコレクション
        /// </summary>
        public List<int> InsertPositionKmkIdCollection {
            get { return m_InsertPositionKmkIdCollection; }
            set {
                m_InsertPositionKmkIdCollection = value;
                if (m_InsertPositionKmkIdOperator == WhereQueryOperator.None) {
                    m_InsertPositionKmkIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 挿入位置科目IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator InsertPositionKmkIdOperator {
            get { return m_InsertPositionKmkIdOperator; }
            set { m_InsertPositionKmkIdOperator = value; }
        }

        /// <summary>
        /// 挿入位置補助IDの条件
        /// </summary>
        public int InsertPositionHojoId {
            get { return m_InsertPositionHojoId; }
            set {
                m_InsertPositionHojoId = value;
                if (m_InsertPositionHojoIdOperator == WhereQueryOperator.None) {
                    m_InsertPositionHojoIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 挿入位置補助IDコレクション
        /// </summary>
        public List<int> InsertPositionHojoIdCollection {
            get { return m_InsertPositionHojoIdCollection; }
            set {
                m_InsertPositionHojoIdCollection = value;
                if (m_InsertPositionHojoIdOperator == WhereQueryOperator.None) {
                    m_InsertPositionHojoIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 挿入位置補助IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator InsertPositionHojoIdOperator {
            get { return m_InsertPositionHojoIdOperator; }
            set { m_InsertPositionHojoIdOperator = value; }
        }

        #endregion

        #region "ソート用データメンバのプロパティ"

        /// <summary>
        /// ソートフィールド
        /// </summary>
        public OrderByType OrderBy {
            // Defaults to LineNumber, and Validate accepts only the two declared members.
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// 降順かどうか
        /// </summary>
        public bool OrderByDirection {
            // Defaults to true and is stored as given; Validate does not check it.
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #endregion

        #region "IBusinessEntityBase"

        /// <summary>
        /// 不正だった理由を取得する
        /// </summary>
        /// <returns>不正だった理由</returns>
        public string GetInvalidMessage() {
            // Returns the text from the latest Validate call. It is empty before any call and
            // after a successful one.
            return m_InvalidMessage;
        }

        #endregion
        #region "ICloneable"
        /// <summary>
        /// クローン作成
        /// </summary>
        public void CopyTo(BEInventoryEditCondition obj) {
            // Defers entirely to BusinessEntityBase.CopyTo; nothing specific to this class is
            // copied here.
            base.CopyTo(obj);
        }
        /// <summary>
        /// クローン作成
        /// </summary>
        public new BEInventoryEditCondition Clone() {
            // Hides the base Clone so callers get the derived type. The cast assumes base.Clone
            // returns an instance of this class.
            return (BEInventoryEditCondition)base.Clone();
        }
        #endregion
    }
    #endregion
}
