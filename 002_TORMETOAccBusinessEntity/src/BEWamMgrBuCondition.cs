/*
 * Carries the search conditions for WamMgrBu rows. For ID, type, business category, base category
 * and service category it holds a single value, a list of values and a WhereQueryOperator.
 * Assigning a value or a list sets its operator to Equal or IsIn, but only while the operator is
 * still None, so whichever is assigned first decides unless the operator is set explicitly.
 * Validate runs BEWamMgrBu's item checks on the set values and list entries, concatenates the
 * error texts and stores them for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 電子開示システム事業区分・サービス区分を検索する際に、検索条件やオプション情報を設定するクラスです。
    /// </summary>
    [Serializable()]
    public class BEWamMgrBuCondition : BusinessEntityBase {

        /// <summary>
        /// SELECT 文の返却結果の並び順のオプションを表す列挙型です。
        /// </summary>
        public enum OrderByType {
            /// <summary>
            /// 指定なし
            /// </summary>
            None,
        }

        /// <summary>
        /// BEWamMgrBuConditionクラスの新しいインスタンスを作成します。
        /// </summary>
        public BEWamMgrBuCondition() {
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のIDを条件とする、BEWamMgrBuConditionクラスの新しいインスタンスを作成します。
        /// </summary>
        /// <param name="entityValue">電子開示システム事業区分・サービス区分</param>
        public BEWamMgrBuCondition(BEWamMgrBu entityValue) {
            // Only the ID is copied, which also sets IdOperator to Equal. The other conditions
            // stay unset.
            this.Id = entityValue.Id;
        }

        private int m_Id = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分を一意に管理するIDを参照または設定します。
        /// </summary>
        public int Id {
            get {
                return m_Id;
            }
            set {
                m_Id = value;
                // Assigning 0 still sets Equal, even though ValidateId skips a 0 ID. An operator
                // that is already chosen, such as IsIn from IdCollection, is kept.
                if (m_IdOperator == WhereQueryOperator.None) {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// Starts as an empty list. Items added through the getter do not change IdOperator; only
        /// assigning a list does.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// 電子開示システム事業区分・サービス区分を一意に管理するIDの配列を参照または設定します。
        /// </summary>
        public List<int> IdCollection {
            get {
                return m_IdCollection;
            }
            set {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None) {
                    // IsIn is set only if no operator was chosen yet, so after Id has been set the
                    // operator stays Equal.
                    m_IdOperator = WhereQueryOperator.IsIn;
                }
            }
        }

        /// <summary>
        /// The setters compare this against None to decide whether an operator has already been
        /// chosen.
        /// </summary>
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分を一意に管理するIDを
        /// 絞り込みに使用する場合の比較演算子を参照または設定します。
        /// </summary>
        public WhereQueryOperator IdOperator {
            get {
                return m_IdOperator;
            }
            set {
                m_IdOperator = value;
            }
        }

        private WamMgrBuType m_Type;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の区分情報を参照または設定します。
        /// </summary>
        public WamMgrBuType Type {
            get {
                return m_Type;
            }
            set {
                m_Type = value;
                // Same first-assignment rule as Id. TypeCollection sets IsIn under the same
                // condition.
                if (m_TypeOperator == WhereQueryOperator.None) {
                    m_TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private List<WamMgrBuType> m_TypeCollection = new List<WamMgrBuType>();

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の区分情報を参照または設定します。
        /// </summary>
        public List<WamMgrBuType> TypeCollection {
            get {
                return m_TypeCollection;
            }
            set {
                m_TypeCollection = value;
                if (m_TypeOperator == WhereQueryOperator.None) {
                    m_TypeOperator = WhereQueryOperator.IsIn;
                }
            }
        }

        private WhereQueryOperator m_TypeOperator;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の区分情報を
        /// 絞り込みに使用する場合の比較演算子を参照または設定します。
        /// </summary>
        public WhereQueryOperator TypeOperator {
            get {
                return m_TypeOperator;
            }
            set {
                m_TypeOperator = value;
            }
        }

        private int m_MgrId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の事業区分IDを参照または設定します。
        /// </summary>
        public int MgrId {
            get {
                return m_MgrId;
            }
            set {
                m_MgrId = value;
                // MgrId, BuGroupId and BuId and their lists follow the same operator rule as Id.
                if (m_MgrIdOperator == WhereQueryOperator.None) {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private List<int> m_MgrIdCollection = new List<int>();

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の事業区分IDの配列を参照または設定します。
        /// </summary>
        public List<int> MgrIdCollection {
            get {
                return m_MgrIdCollection;
            }
            set {
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.None) {
                    m_MgrIdOperator = WhereQueryOperator.IsIn;
                }
            }
        }

        private WhereQueryOperator m_MgrIdOperator;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の事業区分IDを
        /// 絞り込みに使用する場合の比較演算子を参照または設定します。
        /// </summary>
        public WhereQueryOperator MgrIdOperator {
            get {
                return m_MgrIdOperator;
            }
            set {
                m_MgrIdOperator = value;
            }
        }

        private int m_BuGroupId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の拠点区分IDを参照または設定します。
        /// </summary>
        public int BuGroupId {
            get {
                return m_BuGroupId;
            }
            set {
                m_BuGroupId = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.None) {
                    m_BuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private List<int> m_BuGroupIdCollection = new List<int>();

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の拠点区分IDの配列を参照または設定します。
        /// </summary>
        public List<int> BuGroupIdCollection {
            get {
                return m_BuGroupIdCollection;
            }
            set {
                m_BuGroupIdCollection = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.None) {
                    m_BuGroupIdOperator = WhereQueryOperator.IsIn;
                }
            }
        }

        private WhereQueryOperator m_BuGroupIdOperator;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の拠点区分IDを
        /// 絞り込みに使用する場合の比較演算子を参照または設定します。
        /// </summary>
        public WhereQueryOperator BuGroupIdOperator {
            get {
                return m_BuGroupIdOperator;
            }
            set {
                m_BuGroupIdOperator = value;
            }
        }

        private int m_BuId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のサービス区分IDを参照または設定します。
        /// </summary>
        public int BuId {
            get {
                return m_BuId;
            }
            set {
                m_BuId = value;
                if (m_BuIdOperator == WhereQueryOperator.None) {
                    m_BuIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        private List<int> m_BuIdCollection = new List<int>();

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のサービス区分IDの配列を参照または設定します。
        /// </summary>
        public List<int> BuIdCollection {
            get {
                return m_BuIdCollection;
            }
            set {
                m_BuIdCollection = value;
                if (m_BuIdOperator == WhereQueryOperator.None) {
                    m_BuIdOperator = WhereQueryOperator.IsIn;
                }
            }
        }

        private WhereQueryOperator m_BuIdOperator;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のサービス区分IDを
        /// 絞り込みに使用する場合の比較演算子を参照または設定します。
        /// </summary>
        public WhereQueryOperator BuIdOperator {
            get {
                return m_BuIdOperator;
            }
            set {
                m_BuIdOperator = value;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分IDの整合性を検証します。
        /// </summary>
        /// <param name="id">電子開示システム事業区分・サービス区分ID</param>
        /// <param name="idCollection">配列に格納された、電子開示システム事業区分・サービス区分ID</param>
        /// <param name="validate">電子開示システム事業区分・サービス区分IDの整合性を検証するデリゲート</param>
        /// <returns>エラーメッセージ</returns>
        private static String ValidateId(int id, List<int> idCollection, Func<int, Boolean, object, Boolean> validate) {
            
            Action<int> validateId = delegate(int target) {
                // Runs the item check with throwing on and no tag, so a failure leaves as a
                // TormetoBEException for the code below to turn into text.
                validate(target, true, null);
            };

            // 0 means no single-value condition and is skipped. For example, Id 0 with
            // IdCollection {5, -1} checks only the list.
            if (id != 0) {
                try {
                    validateId(id);
                }catch(TormetoBEException exception){
                    // A failing single value returns at once, so the list is not checked and only
                    // this message is reported.
                    return MessageTool.CreateConditionErrorMessageSingle(exception);
                }
            }

            // ConditionValidator.ValidateCollection applies the same check to each list entry and
            // returns message text. Validate treats any non-empty text as an error.
            return ConditionValidator.ValidateCollection(idCollection, validateId);
        }

        /// <summary>
        /// 区分の整合性を検証します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private String ValidateType() {
            Action<WamMgrBuType> Validatetype = delegate(WamMgrBuType type) {
                BEWamMgrBu.ValidateType(type, true, null);
            };
            try {
                // Unlike ValidateId, the single type is always checked, even when only
                // TypeCollection is used, so the Type field's default value goes through
                // ValidateType too.
                Validatetype(this.Type);
            } catch (TormetoBEException exception) {
                return MessageTool.CreateConditionErrorMessageSingle(exception);
            }

            return ConditionValidator.ValidateCollection(this.TypeCollection, Validatetype);
        }

        /// <summary>
        /// このビジネスエンティティの整合性を検証します。
        /// </summary>
        /// <returns>true：このビジネスエンティティの整合性を検証した結果、整合性がとれている場合
        /// false：整合性がとれていない場合</returns>
        public Boolean Validate() {

            StringBuilder message = new StringBuilder();
            // Cleared first so that a passing call does not return an earlier message.
            m_InvalidMessage = String.Empty;

            // Each check returns text instead of throwing, so every failing condition adds its
            // message. The order of these calls sets the order of the combined message.
            message.Append(ValidateId(this.Id, this.IdCollection, BEWamMgrBu.ValidateId));

            message.Append(ValidateType());

            message.Append(ValidateId(this.MgrId, this.MgrIdCollection, BEWamMgrBu.ValidateMgrId));

            message.Append(ValidateId(this.BuGroupId, this.BuGroupIdCollection, BEWamMgrBu.ValidateBuGroupId));

            // Reads the field directly; the BuIdCollection property returns the same list.
            message.Append(ValidateId(this.BuId, m_BuIdCollection, BEWamMgrBu.ValidateBuId));

            // OrderBy must be a defined OrderByType member, which here means only None. Failures
            // are reported under the 並び替え順 caption.
            message.Append(ConditionValidator.ValidateEnumMember<OrderByType>(this.OrderBy, "並び替え順"));

            // An empty concatenation means every check passed.
            if (message.Length > 0) {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }

        private OrderByType m_OrderBy;
        /// <summary>
        /// 返却結果の並び順を参照または設定します。
        /// </summary>
        public OrderByType OrderBy {
            get {
                return this.m_OrderBy;
            }
            set {
                this.m_OrderBy = value;
            }
        }
        
        /// <summary>
        /// Defaults to true and is not checked by Validate.
        /// </summary>
        private Boolean m_OrderByDirection = true;
        /// <summary>
        /// 返却結果の並びを参照または設定します。
        /// </summary>
        public Boolean OrderByDirection {
            get {
                return this.m_OrderByDirection;
            }
            set {
                this.m_OrderByDirection = value;
            }
        }

        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// 入力情報の整合性がとれていない場合に、
        /// Validate() メソッド で検出したエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが1件も無い場合は空文字。</returns>
        public String GetInvalidMessage() {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 現在の電子開示システム事業区分・サービス区分を検索する際に、検索条件やオプション情報を設定するクラスを、対象の電子開示システム事業区分・サービス区分を検索する際に、検索条件やオプション情報を設定するクラスにコピーします。
        /// </summary>
        /// <param name="obj">コピー先となる対象の電子開示システム事業区分・サービス区分を検索する際に、検索条件やオプション情報を設定するクラス。</param>
        public void CopyTo(BEWamMgrBuCondition obj) {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在の電子開示システム事業区分・サービス区分を検索する際に、検索条件やオプション情報を設定するクラスと同じデータを持つ、
        /// 新しいBEWamMgrBuConditionインスタンスを作成します。
        /// </summary>
        /// <returns>作成したBEWamMgrBuConditionインスタンス。</returns>
        public new BEWamMgrBuCondition Clone() {
            // Typed wrapper over the base Clone, hidden with new so callers get a
            // BEWamMgrBuCondition without casting.
            return (BEWamMgrBuCondition)(base.Clone());
        }
    }
}
