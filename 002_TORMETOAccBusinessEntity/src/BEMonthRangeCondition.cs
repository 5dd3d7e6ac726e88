/*
 * Carries search criteria for the MonthRange master: optional ID and month filters, each given as
 * a single value or a list, an enabled-flag filter, and sort settings. Each filter setter also
 * writes the matching WhereQueryOperator, so whichever setter, single-value or list, runs last
 * decides how that filter is applied. Validate checks every supplied value with BEMonthRange's
 * static validators and joins the resulting messages, which GetInvalidMessage then returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{

    /// <summary>
    /// 月度範囲検索条件情報
    /// </summary>
    [Serializable]
    public class BEMonthRangeCondition : BusinessEntityBase
    {
        #region OrderByType

        /// <summary>
        /// 月度範囲並び替え種別
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// 並び順
            /// </summary>
            OrderNumber,
            /// <summary>
            /// Alias that shares OrderNumber's underlying value, so code using either name selects
            /// the same ordering.
            /// </summary>
            Cache = OrderNumber,
        }

        #endregion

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
                // Setting Id always switches the operator to Equal, overriding an EqualMultiple
                // set earlier by IdCollection; set IdOperator afterwards to use another operator.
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
                // Only assigning a new list sets EqualMultiple; adding items to the list returned
                // by the getter leaves IdOperator unchanged.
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

        #region Month

        /// <summary>
        /// 月
        /// </summary>
        private int m_Month;
        /// <summary>
        /// 月
        /// </summary>
        public int Month
        {
            get { return this.m_Month; }
            set
            {
                this.m_Month = value;
                // As with Id, assigning Month switches MonthOperator to Equal, even when the value
                // assigned is 0.
                this.m_MonthOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// 月
        /// </summary>
        private List<int> m_MonthCollection = new List<int>();

        /// <summary>
        /// 月
        /// </summary>
        public List<int> MonthCollection
        {
            get { return this.m_MonthCollection; }
            set
            {
                this.m_MonthCollection = value;
                this.m_MonthOperator = WhereQueryOperator.EqualMultiple;
            }
        }

        private WhereQueryOperator m_MonthOperator;
        /// <summary>
        /// 月
        /// </summary>
        public WhereQueryOperator MonthOperator
        {
            get { return this.m_MonthOperator; }
            set { this.m_MonthOperator = value; }
        }
        #endregion

        #region State
        /// <summary>
        /// 有効フラグ
        /// </summary>
        private bool m_State;
        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool State
        {
            get { return this.m_State; }
            set
            {
                this.m_State = value;
                // Assigning false still sets StateOperator to Equal, so even State = false marks
                // the flag as a condition.
                this.m_StateOperator = WhereQueryOperator.Equal;
            }
        }

        private WhereQueryOperator m_StateOperator;
        /// <summary>
        /// 有効フラグ
        /// </summary>
        public WhereQueryOperator StateOperator
        {
            get { return this.m_StateOperator; }
            set { this.m_StateOperator = value; }
        }
        #endregion

        #region OrderBy
        /// <summary>
        /// 並び順種別
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.OrderNumber;

        /// <summary>
        /// 並び順種別
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        #endregion

        #region OrderByDirection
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
        public void CopyTo(BEMonthRangeCondition obj)
        {
            base.CopyTo(obj);
        }
        #endregion
        #region Clone
        public new BEMonthRangeCondition Clone()
        {
            return (BEMonthRangeCondition)base.Clone();
        }
        #endregion

        #region インスタンス化
        public BEMonthRangeCondition()
        {

        }
        /// <summary>
        /// Builds a condition that matches one entity by ID; going through the Id setter also sets
        /// IdOperator to Equal. entityValue must not be null, or a NullReferenceException is
        /// thrown.
        /// </summary>
        public BEMonthRangeCondition(BEMonthRange entityValue)
        {
            this.Id = entityValue.Id;
        }
        #endregion
        #region ByCache

        /// <summary>
        /// ByCache
        /// </summary>
        public bool ByCache
        {
            // Auto-property that defaults to false; nothing in this class reads it.
            get;
            set;
        }
        #endregion

        #region Validate

        /// <summary>
        /// Each helper returns an empty string on success, so the builder stays empty only if all
        /// three pass; messages are appended in Id, Month, OrderBy order.
        /// </summary>
        public bool Validate()
        {
            
            StringBuilder sb = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            sb.Append(ValidateId());
            sb.Append(ValidateMonth());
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
        /// An Id of 0 means no single ID was given, so it is skipped. If the single Id fails, the
        /// method returns at once and the collection is never examined. For the list, FindIndex
        /// stops at the first failing element and the closure leaves that element's message in
        /// normalMsg. Example: if the second of three IDs fails, FindIndex returns 1, the third is
        /// never checked, and only the second's message is returned. A null list is skipped, and an
        /// empty one yields -1 and passes.
        /// </summary>
        private string ValidateId()
        {
            string normalMsg = string.Empty;
            // ID
            if (this.Id != 0)
            {
                try
                {
                    BEMonthRange.ValidateId(this.Id, true, null);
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
                            BEMonthRange.ValidateId(id, true, null);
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

            return string.Empty ;
        }
        /// <summary>
        /// Same pattern as ValidateId, applied to Month and MonthCollection through
        /// BEMonthRange.ValidateMonth; a Month of 0 is treated as not given.
        /// </summary>
        private string ValidateMonth()
        {
            string normalMsg = string.Empty;
            // 月
            if (this.Month != 0)
            {
                try
                {
                    BEMonthRange.ValidateMonth(this.Month, true, null);
                }
                catch (TormetoBEException tormetoEx)
                {
                    normalMsg = MessageTool.CreateConditionErrorMessageSingle(tormetoEx);
                    return normalMsg;
                }
            }

            if (this.MonthCollection != null)
            {
                // 条件項目が指定されている場合
                if (this.MonthCollection.FindIndex(
                    delegate (int month)
                    {
                        try
                        {
                            BEMonthRange.ValidateMonth(month, true, null);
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
        /// Unlike the ID and month helpers, this takes the message straight from the exception and
        /// appends two line breaks instead of formatting it through MessageTool.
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
    }
}
