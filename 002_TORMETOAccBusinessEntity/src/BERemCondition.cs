/*
 * Carries search criteria for the remark-text master: ID, code, kana, name and display-flag
 * filters, each as a single value or a list with its own WhereQueryOperator, plus sort order,
 * direction and a ByCache flag. Each setter fills in its operator only while that operator is
 * still None. So the first value or list assigned decides the operator, and an operator set
 * explicitly beforehand is kept. Validate runs BERem's static validators over every supplied ID,
 * code, name and kana value and over OrderBy, then joins the messages and exposes them through
 * GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 摘要版検索条件情報
    /// </summary>
    [Serializable]
    public class BERemCondition : BusinessEntityBase
    {
        #region Validate

        /// <summary>
        /// The helpers return empty text on success; messages are joined in Id, Code, Name, Kana,
        /// OrderBy order, and any non-empty result makes the condition invalid.
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            sb.Append(ValidateId());
            sb.Append(ValidateCode());
            sb.Append(ValidateName());
            sb.Append(ValidateKana());
            sb.Append(ValidateOrderByType());

            // 検証エラー時
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// An Id of 0 is taken as not given. If the single Id fails, the method returns at once
        /// without examining IdCollection. In the list, FindIndex stops at the first element that
        /// BERem.ValidateId rejects, and the closure keeps only that element's message. A null
        /// IdCollection is skipped, and an empty one yields -1 and passes.
        /// </summary>
        private string ValidateId()
        {
            string normalMsg = string.Empty;
            // ID
            if (this.Id != 0)
            {
                try
                {
                    BERem.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException tormetoEx)
                {
                    normalMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    return normalMsg;
                }
            }

            if (this.IdCollection != null)
            {
                // 条件項目が指定されている場合
                if (this.IdCollection.FindIndex(
                    delegate (int id)
                    {
                        try
                        {
                            BERem.ValidateId(id, true, null);
                        }
                        catch (TormetoBEException tormetoEx)
                        {
                            normalMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }
                        return false;
                    }) != -1)
                {
                    return normalMsg;
                }

            }

            return string.Empty;
        }
        /// <summary>
        /// Code is checked only when non-empty, and because the getter turns null into empty, null
        /// is skipped too. List elements are passed as they are, so a null or empty element in
        /// CodeCollection still goes through BERem.ValidateCode's null and empty checks.
        /// </summary>
        private string ValidateCode()
        {
            string normalMsg = string.Empty;
            // 摘要文コード
            if (!string.IsNullOrEmpty(this.Code))
            {
                try
                {
                    BERem.ValidateCode(this.Code, true, null);
                }
                catch (TormetoBEException tormetoEx)
                {
                    normalMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    return normalMsg;
                }
            }

            if (this.CodeCollection != null)
            {
                // 条件項目が指定されている場合
                if (this.CodeCollection.FindIndex(
                    delegate (string code)
                    {
                        try
                        {
                            BERem.ValidateCode(code, true, null);
                        }
                        catch (TormetoBEException tormetoEx)
                        {
                            normalMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }
                        return false;
                    }) != -1)
                {
                    return normalMsg;
                }

            }

            return string.Empty;
        }
        /// <summary>
        /// Same single-then-list pattern for Name, using BERem.ValidateName.
        /// </summary>
        private string ValidateName()
        {
            string normalMsg = string.Empty;
            // 摘要文名
            if (!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BERem.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException tormetoEx)
                {
                    normalMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    return normalMsg;
                }
            }

            if (this.NameCollection != null)
            {
                // 条件項目が指定されている場合
                if (this.NameCollection.FindIndex(
                    delegate (string name)
                    {
                        try
                        {
                            BERem.ValidateName(name, true, null);
                        }
                        catch (TormetoBEException tormetoEx)
                        {
                            normalMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }
                        return false;
                    }) != -1)
                {
                    return normalMsg;
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Same pattern for Kana. BERem.ValidateKana has no empty check, but an empty single Kana
        /// is skipped here before it is called.
        /// </summary>
        private string ValidateKana()
        {
            // 摘要文ｶﾅ
            if (!string.IsNullOrEmpty(this.Kana))
            {
                try
                {
                    BERem.ValidateKana(this.Kana, true, null);
                }
                catch (TormetoBEException tormetoEx)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                }
            }

            if (this.KanaCollection != null)
            {
                string normalMsg = string.Empty;
                // 条件項目が指定されている場合
                if (this.KanaCollection.FindIndex(
                    delegate (string kana)
                    {
                        try
                        {
                            BERem.ValidateKana(kana, true, null);
                        }
                        catch (TormetoBEException tormetoEx)
                        {
                            normalMsg = MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
                            return true;
                        }
                        return false;
                    }) != -1)
                {
                    return normalMsg;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The message is taken straight from the exception with two line breaks appended, not
        /// formatted through MessageTool.
        /// </summary>
        private string ValidateOrderByType()
        {
            // 妥当性チェック
            string normalMsg = string.Empty;

            try
            {
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException tormetoEx)
            {
                normalMsg = tormetoEx.Message + Environment.NewLine + Environment.NewLine;
                return normalMsg;
            }

            return string.Empty;
        }


        #endregion
        #region Setパターン
        #region Id

        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
                // The operator is set only while it is still None. Example: with IdOperator None,
                // setting Id to 7 makes it Equal; assigning IdCollection afterwards leaves it
                // Equal. Set IdOperator directly to change it.
                if(this.m_IdOperator == WhereQueryOperator.None)
                this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// ID
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                this.m_IdCollection = value;
                // Only assigning a new list reaches this line; adding to the existing list does
                // not touch IdOperator.
                if (this.m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_IdOperator;
        /// <summary>
        /// ID
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }
        #endregion
        #region Code

        /// <summary>
        /// コード
        /// </summary>
        private string m_Code;

        /// <summary>
        /// コード
        /// </summary>
        public string Code
        {
            // The getter maps a stored null to empty, so ValidateCode's IsNullOrEmpty test treats
            // null and empty alike; the setter still stores null as given.
            get { return this.m_Code ?? string.Empty; }
            set
            {
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                    this.m_CodeOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// コード
        /// </summary>
        private List<string> m_CodeCollection = new List<string>();

        /// <summary>
        /// コード
        /// </summary>
        public List<string> CodeCollection
        {
            get { return this.m_CodeCollection; }
            set
            {
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                    this.m_CodeOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_CodeOperator;
        /// <summary>
        /// コード
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return this.m_CodeOperator; }
            set { this.m_CodeOperator = value; }
        }
        #endregion
        #region Kana

        /// <summary>
        /// カナ索引
        /// </summary>
        private string m_Kana;

        /// <summary>
        /// カナ索引
        /// </summary>
        public string Kana
        {
            // Same null-to-empty getter as Code.
            get { return this.m_Kana ?? string.Empty; }
            set
            {
                this.m_Kana = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                    this.m_KanaOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// カナ索引
        /// </summary>
        private List<string> m_KanaCollection = new List<string>();

        /// <summary>
        /// カナ索引
        /// </summary>
        public List<string> KanaCollection
        {
            get { return this.m_KanaCollection; }
            set
            {
                this.m_KanaCollection = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                    this.m_KanaOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_KanaOperator;
        /// <summary>
        /// カナ索引
        /// </summary>
        public WhereQueryOperator KanaOperator
        {
            get { return this.m_KanaOperator; }
            set { this.m_KanaOperator = value; }
        }
        #endregion

        #region Name

        /// <summary>
        /// 摘要文名
        /// </summary>
        private string m_Name;

        /// <summary>
        /// 摘要文名
        /// </summary>
        public string Name
        {
            // Same null-to-empty getter as Code.
            get { return this.m_Name ?? string.Empty; }
            set
            {
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                    this.m_NameOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 摘要文名
        /// </summary>
        private List<string> m_NameCollection = new List<string>();

        /// <summary>
        /// 摘要文名
        /// </summary>
        public List<string> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                    this.m_NameOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_NameOperator;
        /// <summary>
        /// 摘要文名
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }
        #endregion

        #region DisplayMode
        /// <summary>
        /// 表示区分
        /// </summary>
        private bool m_DisplayMode;

        /// <summary>
        /// 表示区分
        /// </summary>
        public bool DisplayMode
        {
            get { return this.m_DisplayMode; }
            set
            {
                this.m_DisplayMode = value;
                // Assigning false also fills in the operator while it is None, so DisplayMode =
                // false counts as a given condition.
                if (this.m_DisplayModeOperator == WhereQueryOperator.None)
                    this.m_DisplayModeOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 表示区分
        /// </summary>
        private List<bool> m_DisplayModeCollection = new List<bool>();

        /// <summary>
        /// 表示区分
        /// </summary>
        public List<bool> DisplayModeCollection
        {
            get { return this.m_DisplayModeCollection; }
            set
            {
                this.m_DisplayModeCollection = value;
                if (this.m_DisplayModeOperator == WhereQueryOperator.None)
                    this.m_DisplayModeOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_DisplayModeOperator;
        /// <summary>
        /// 表示区分
        /// </summary>
        public WhereQueryOperator DisplayModeOperator
        {
            get { return this.m_DisplayModeOperator; }
            set { this.m_DisplayModeOperator = value; }
        }
        #endregion
        #endregion

        #region 並び替え種別

        /// <summary>
        /// 摘要文並び替え種別
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// コード
            /// </summary>
            Code,
            /// <summary>
            /// カナ索引
            /// </summary>
            Kana
        }

        #endregion

        #region 並び順種別

        /// <summary>
        /// 並び順種別
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;

        /// <summary>
        /// 並び順種別
        /// </summary>
        public OrderByType OrderBy
        {
            // Defaults to OrderByType.Code; ValidateOrderByType checks it with CheckEnum.
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        #endregion

        #region 並び順方向

        /// <summary>
        /// 並び順方向
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// 並び順方向
        /// </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value;}
        }
        #endregion

        #region GetInvalidMessage

        /// <summary>
        /// 不正なメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正なメッセージ取得
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion
        #region CopyTo
        /// <summary>
        /// Copying is left to BusinessEntityBase.CopyTo; this overload only narrows the parameter
        /// type.
        /// </summary>
        public void CopyTo(BERemCondition obj)
        {
            base.CopyTo(obj);
        }
        #endregion
        #region Clone
        /// <summary>
        /// new hides the base Clone to return BERemCondition directly; the cast throws
        /// InvalidCastException unless base.Clone returns that type.
        /// </summary>
        public new BERemCondition Clone()
        {
            return (BERemCondition)base.Clone();
        }
        #endregion

        #region インスタンス化
        public BERemCondition()
        {

        }
        public BERemCondition(BERem entityValue)
        {
            // Goes through the Id setter, so IdOperator becomes Equal if it was still None;
            // entityValue must not be null.
            this.Id = entityValue.Id;
        }
        #endregion
        #region ByCache

        /// <summary>
        /// Backing field for ByCache, false until set; nothing in this class reads it.
        /// </summary>
        private bool m_ByCache;
        /// <summary>
        /// ByCache
        /// </summary>
        public bool ByCache
        {
            get { return m_ByCache; }
            set { m_ByCache = value; }
        }
        #endregion
    }
}
