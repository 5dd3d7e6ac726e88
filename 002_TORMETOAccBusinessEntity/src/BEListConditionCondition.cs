/*
 * Holds search criteria for list output pattern records: for each of Id, Type and Name it keeps a
 * single value, a list of values and a comparison operator, plus a sort key and a direction flag.
 * The value and list setters fill in the operator (Equal for a single value, In for a list) only
 * while it still equals None, so an operator that is already set, whether by an earlier setter or
 * by direct assignment, is kept. Validate runs one check per field, mostly through the static
 * validators on BEListCondition, and joins their messages. GetInvalidMessage returns what the most
 * recent Validate call stored. Clone and CopyTo pass straight through to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 一覧表出力パターンマスタの条件クラス
    /// </summary>
    [Serializable]
    public class BEListConditionCondition : BusinessEntityBase, IBusinessEntityBase
    {

        /// <summary>
        /// 条件クラスのデフォルトコンストラクタ
        /// </summary>
        public BEListConditionCondition()
        {
        }

        /// <summary>
        /// 条件クラスのコンストラクタ
        /// </summary>
        /// <param name="entityValue"></param>
        public BEListConditionCondition(BEListCondition entityValue)
        {

            // 一覧表出力ID
            this.Id = entityValue.Id;

        }

        /// <summary>
        /// Single-value Id criterion; the value 0 is read by ValidateId as "not given" and is not
        /// checked.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Starts as an empty list rather than null, so ValidateId can walk it without a null check
        /// until a caller assigns null.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        private WhereQueryOperator m_IdOperator;

        /// <summary>
        /// プロパティ：一覧表出力ID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                // Only the first setter to run picks the default: setting Id and then IdCollection
                // leaves the operator at Equal, and setting IdCollection first leaves it at In.
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// プロパティ：一覧表出力ID コレクション
        /// </summary>
        public List<int> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// プロパティ：一覧表出力ID オペレータ
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// Type criterion, following the same value, list and operator pattern as Id.
        /// </summary>
        private ListConditionType m_Type;

        private List<ListConditionType> m_TypeCollection = new List<ListConditionType>();

        private WhereQueryOperator m_TypeOperator;

        /// <summary>
        /// プロパティ：一覧表出力．一覧表権限
        /// </summary>
        public ListConditionType Type
        {
            get { return m_Type; }
            set
            {
                m_Type = value;
                if (this.m_TypeOperator == WhereQueryOperator.None)
                {
                    // As with Id, Equal is written only while the operator still equals None.
                    this.m_TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// プロパティ：一覧表出力．一覧表権限 コレクション
        /// </summary>
        public List<ListConditionType> TypeCollection
        {
            get { return m_TypeCollection; }
            set
            {
                m_TypeCollection = value;
                if (this.m_TypeOperator == WhereQueryOperator.None)
                {
                    this.m_TypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// プロパティ：一覧表出力．一覧表権限 オペレータ
        /// </summary>
        public WhereQueryOperator TypeOperator
        {
            get { return m_TypeOperator; }
            set { m_TypeOperator = value; }
        }

        private string m_Name;
        private List<string> m_NameCollection = new List<string>();
        private WhereQueryOperator m_NameOperator;

        public string Name
        {
            // A null name reads back as an empty string, so ValidateName's IsNullOrEmpty test
            // skips a name that was never set.
            get { return m_Name != null ? m_Name : string.Empty; }
            set
            {
                m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// Same defaulting rule as Name, but In is written instead of Equal when the operator is
        /// still None.
        /// </summary>
        public List<string> NameCollection
        {
            get { return m_NameCollection; }
            set
            {
                m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// プロパティ：名称 オペレータ
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return m_NameOperator; }
            set { m_NameOperator = value; }
        }

        /// <summary>
        /// 並び順．0：デフォルト，1：名称      
        /// </summary>
        public enum OrderByType
        {
            None = 0,
            Name
        }

        /// <summary>
        /// With no assignment, results are sorted by Name rather than by OrderByType.None.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Name;

        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// Direction flag that starts as true; Validate does not check it.
        /// </summary>
        private bool m_OrderByDirection = true;

        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        #region "チェック"

        private string m_InvalidMessage = string.Empty;
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 条件チェック
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();

            // Cleared first so that a Validate call that passes does not leave an earlier call's
            // errors behind.
            m_InvalidMessage = string.Empty;

            // プロパティチェック（個々のコントロールチェック）
            sb.Append(this.ValidateId());
            sb.Append(this.ValidateType());
            sb.Append(this.ValidateName());
            sb.Append(this.ValidateOrderByType());

            // Any text returned by the field checks counts as a failure; the joined text becomes
            // the message and the method returns false.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        private string ValidateId()
        {

            // プロパティチェック
            string returnMessage = string.Empty;

            // Zero is skipped; a nonzero Id that fails returns at once, so the collection is not
            // checked in that call.
            if (this.Id != 0)
            {
                try
                {
                    // 一覧表出力ID
                    BEListCondition.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnMessage;
                }
            }

            // A collection set to null is treated as "no list criterion" instead of throwing.
            if (this.IdCollection == null)
            {
                return string.Empty;
            }
            // FindIndex stops at the first id whose check throws, so only that element's message
            // is reported. For [3, -1, -2], if -1 fails, -2 is never checked.
            if (this.IdCollection.FindIndex(id =>
            {
                try
                {
                    // 一覧表出力ID
                    BEListCondition.ValidateId(id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    return true;
                }
                return false;
            }) != -1)
            {
                return returnMessage;
            }

            return string.Empty;
        }

        private string ValidateType()
        {

            // プロパティチェック
            string returnMessage = string.Empty;

            // Unlike Id and Name, Type has no "unset" value to skip, so its current value,
            // including the enum's default, is always checked.
            try
            {
                // 一覧表出力.一覧表権限
                BEListCondition.ValidateType(this.Type, true, null);
            }
            catch (TormetoBEException ex)
            {
                returnMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                return returnMessage;
            }

            return string.Empty;
        }

        private string ValidateName()
        {

            // プロパティチェック
            string returnMessage = string.Empty;

            if (!String.IsNullOrEmpty(this.Name))
            {
                try
                {
                    // 名称
                    BEListCondition.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnMessage;
                }
            }

            if (this.NameCollection == null)
            {
                return string.Empty;
            }
            // Name list check, following the same stop-at-first-failure pattern as the Id list.
            if (this.NameCollection.FindIndex(name =>
            {
                try
                {
                    // 名称
                    BEListCondition.ValidateName(name, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    return true;
                }
                return false;
            }) != -1)
            {
                return returnMessage;
            }

            return string.Empty;
        }

        private string ValidateOrderByType()
        {

            // プロパティチェック
            string returnMessage = string.Empty;

            try
            {
                // 並び替え順
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // The message is built directly here with two trailing newlines instead of through
                // MessageTool like the other checks.
                returnMessage = ex.Message + Environment.NewLine + Environment.NewLine;
                return returnMessage;
            }

            return string.Empty;
        }

        #endregion


        #region "Clone"

        /// <summary>
        /// Cloneメソッド
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEListConditionCondition obj)
        {
            // No fields are copied here; the whole copy is done by the base class.
            base.CopyTo(obj);
        }

        public new BEListConditionCondition Clone()
        {
            // The cast succeeds only if base.Clone returns an instance of this runtime type;
            // otherwise it throws InvalidCastException.
            return (BEListConditionCondition)(base.Clone());
        }

        #endregion
    }
}
