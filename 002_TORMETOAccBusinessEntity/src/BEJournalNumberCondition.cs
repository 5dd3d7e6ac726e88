/*
 * Holds search conditions for month/day journal-number records. Each filterable column (Id,
 * NumberType, MgrId, BuGroupId, AreaUserId) has a single value, a value list and a
 * WhereQueryOperator. Assigning the value picks Equal and assigning the list picks In, but only
 * while that operator is still Unspecified. The CreateCondition overloads turn a corporation's
 * JournalNumberMode and JournalNumberAutoMode into the column, if any, that narrows the lookup,
 * and every result carries NumberType. Validate runs one private check per column against
 * BEJournalNumber's static validators, plus an OrderBy enum check, and keeps the joined messages
 * for GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity 
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using TORMETO.BaseFramework;

    /// <summary>
    /// 月日別伝票番号の機能から提供される条件クラス
    /// </summary>
    [Serializable]
    public class BEJournalNumberCondition : BusinessEntityBase ,IBusinessEntityBase 
    {        
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// ID演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// 番号タイプ
        /// </summary>
        private MonthNumberType m_NumberType;
        /// <summary>
        /// 番号タイプ演算子
        /// </summary>
        private WhereQueryOperator m_NumberTypeOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<MonthNumberType> m_NumberTypeCollection = new List<MonthNumberType>();        

        /// <summary>
        /// 数字
        /// </summary>
        private int m_MgrId;
        /// <summary>
        /// 入力担当者演算子
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<int> m_MgrIdCollection = new List<int>();   

        /// <summary>
        /// 数字
        /// </summary>
        private int m_BuGroupId;
        /// <summary>
        /// 部門キー演算子
        /// </summary>
        private WhereQueryOperator m_BuGroupIdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<int> m_BuGroupIdCollection = new List<int>();        

        /// <summary>
        /// 数字
        /// </summary>
        private int m_AreaUserId;
        /// <summary>
        /// 拠点ユーザーID演算子
        /// </summary>
        private WhereQueryOperator m_AreaUserIdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<int> m_AreaUserIdCollection = new List<int>();

        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None
        }
        /// <summary>
        /// 並び替え順
        /// </summary>
        private OrderByType m_OrderBy;
        /// <summary>
        /// ソート方向
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 一連の検証メッセージ
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// 入力値の整合性を検証します。
        /// </summary>
        /// <returns>整合性のある場合はTrue</returns>
        public bool Validate()
        {
            // Messages are gathered in a fixed order: Id, NumberType, MgrId, BuGroupId,
            // AreaUserId, then OrderBy. Append adds no separator, so the text is exactly the
            // helpers' strings placed end to end.
            StringBuilder invalid = new StringBuilder();
            // Cleared before any check runs, so text from an earlier failing call cannot survive a
            // later passing call; GetInvalidMessage reflects only the latest Validate.
            m_InvalidMessage = String.Empty;

            invalid.Append(ValidateId());
            invalid.Append(ValidateNumberType());
            invalid.Append(ValidateMgrId());
            invalid.Append(ValidateBuGroupId());
            invalid.Append(ValidateAreaUserId());
            // OrderBy is passed with its caption to ConditionValidator.ValidateEnumMember, and
            // whatever string comes back is appended; OrderByType declares only None.
            invalid.Append(ConditionValidator.ValidateEnumMember<OrderByType>(this.OrderBy, "並び替え順"));
            // Any non-empty message from any column fails the whole condition; when every helper
            // returns an empty string this returns true and m_InvalidMessage stays empty.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }

            return true;
        }

        /// <summary> 
        /// Validate for Id .
        /// </summary>
        private string ValidateId()
        {
            // An empty string means valid. A zero Id counts as not set and is skipped, so only a
            // non-zero single value reaches BEJournalNumber.ValidateId.
            string message = string.Empty;
            if (this.Id != 0)
            {
                try
                {
                    // throwOnError is true, so a rejected Id arrives here as a TormetoBEException;
                    // the bool result is not used.
                    BEJournalNumber.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException e)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(e);
                    // A bad single Id returns at once, so IdCollection is not examined in the same
                    // call.
                    return message;
                }
            }

            // The IdCollection setter stores null as given, so a null list is treated as nothing
            // to check rather than dereferenced.
            if (IdCollection == null)
            {
                return message;
            }

            // List.FindIndex stops at the first element whose predicate returns true, so only the
            // first failing Id produces a message. For example, if the second of three elements
            // throws, the third is never checked. The returned index is discarded; only the
            // captured message matters.
            IdCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEJournalNumber.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException e)
                    {
                        // List elements use the Individual message form, while the single value
                        // above uses the Single form.
                        message = MessageTool.CreateConditionErrorMessageIndividual(e);
                        return true;
                    }
                    return false;
                }
            );
            return message;
        }

        /// <summary> 
        /// Validate for NumberType .
        /// </summary>
        private string ValidateNumberType()
        {
            string message = string.Empty;
            // A zero NumberType is skipped as unspecified. Any other single NumberType is
            // validated.
            if (this.NumberType != 0)
            {
                try
                {
                    // Like the Id check, this throws on failure instead of returning false, and
                    // the single-value failure returns before the list is scanned.
                    BEJournalNumber.ValidateNumberType(this.NumberType, true, null);
                }
                catch (TormetoBEException e)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(e);
                    return message;
                }
            }

            if (NumberTypeCollection == null)
            {
                return message;
            }

            // Uses the same first-failure rule as the Id list: the scan ends at the first
            // NumberType that throws, and its message is the one returned.
            NumberTypeCollection.FindIndex(
                delegate(MonthNumberType numberType)
                {
                    try
                    {
                        BEJournalNumber.ValidateNumberType(numberType, true, null);
                    }
                    catch (TormetoBEException e)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(e);
                        return true;
                    }
                    return false;
                }
            );
            return message;
        }

        /// <summary> 
        /// Validate for MgrId .
        /// </summary>
        private string ValidateMgrId()
        {
            // The check is wrapped in one delegate so that the single MgrId and every list element
            // go through the same BEJournalNumber.ValidateMgrId call.
            Action<int> action = delegate(int mgrId)
            {
                BEJournalNumber.ValidateMgrId(mgrId, true, null);
            };

            // Zero is treated as unset. The factory methods assign MgrId = 0 in their unfiltered
            // branches, and that value is skipped here.
            if (this.MgrId != 0)
            {
                try
                {
                    action(this.MgrId);
                }
                catch (TormetoBEException e)
                {
                    // A failing single value returns immediately and skips the list, as in
                    // ValidateId.
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // The list and the delegate are handed to ConditionValidator.ValidateCollection, and
            // the string it returns becomes this column's message.
            return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, action);
        }

        /// <summary> 
        /// Validate for BuGroupId .
        /// </summary>
        private string ValidateBuGroupId()
        {
            // Same shape as ValidateMgrId, delegating to BEJournalNumber.ValidateBuGroupId for
            // both the single value and the list.
            Action<int> action = delegate(int buGroupId)
            {
                BEJournalNumber.ValidateBuGroupId(buGroupId, true, null);
            };

            // Zero means unset, which is also the value the BelongingBase branches leave here when
            // they filter by MgrId instead.
            if (this.BuGroupId != 0)
            {
                try
                {
                    action(this.BuGroupId);
                }
                catch (TormetoBEException e)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            return ConditionValidator.ValidateCollection<int>(this.BuGroupIdCollection, action);
        }

        /// <summary> 
        /// Validate for AreaUserId .
        /// </summary>
        private string ValidateAreaUserId()
        {
            // Same shape again, delegating to BEJournalNumber.ValidateAreaUserId.
            Action<int> action = delegate(int areaUserId)
            {
                BEJournalNumber.ValidateAreaUserId(areaUserId, true, null);
            };

            if (this.AreaUserId != 0)
            {
                try
                {
                    action(this.AreaUserId);
                }
                catch (TormetoBEException e)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // The list is checked only when the single AreaUserId is zero or valid.
            return ConditionValidator.ValidateCollection<int>(this.AreaUserIdCollection, action);
        }

        /// <summary>
        /// 簡易生成処理
        /// </summary>
        /// <param name="beComp">法人基本情報</param>
        /// <param name="beAreaUser">拠点ユーザー情報</param>
        /// <param name="mgrId">入力担当者ID</param>
        /// <param name="numberType">番号タイプ</param>
        /// <returns>生成したインスタンス</returns>
        public static BEJournalNumberCondition CreateCondition(BEComp beComp, BEAreaUser beAreaUser, int mgrId, MonthNumberType numberType)
        {
            // Wraps the single manager id in a one-element list and defers to the list overload;
            // for example, mgrId 7 becomes {7}.
            return CreateCondition(beComp, beAreaUser, new List<int> { mgrId }, numberType);
        }

        /// <summary>
        /// 簡易生成処理
        /// </summary>
        /// <param name="beComp">法人基本情報</param>
        /// <param name="beAreaUser">拠点ユーザー情報</param>
        /// <param name="mgrIdList">入力担当者IDリスト</param>
        /// <param name="numberType">番号タイプ</param>
        /// <returns>生成したインスタンス</returns>
        public static BEJournalNumberCondition CreateCondition(BEComp beComp, BEAreaUser beAreaUser, List<int> mgrIdList, MonthNumberType numberType)
        {
            // Reads both numbering settings from beComp, so beComp is dereferenced here and must
            // be non-null; beAreaUser and the list are passed through unchanged.
            return CreateCondition(beComp.JournalNumberMode, beComp.JournalNumberAutoMode, beAreaUser, mgrIdList, numberType);
        }

        /// <summary>
        /// 簡易生成処理
        /// </summary>
        /// <param name="journalNumberMode">伝票番号管理区分</param>
        /// <param name="journalNumberAutoMode">自動付番単位</param>
        /// <param name="beAreaUser">拠点ユーザー情報</param>
        /// <param name="mgrIdList">入力担当者IDリスト</param>
        /// <param name="numberType">番号タイプ</param>
        /// <returns>生成したインスタンス</returns>
        public static BEJournalNumberCondition CreateCondition(JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode, BEAreaUser beAreaUser, List<int> mgrIdList, MonthNumberType numberType)
        {
            // Each branch builds a fresh instance with an object initializer. Initializer
            // assignments run left to right through the property setters, so a value or list
            // assigned first fixes its operator to Equal or In unless an operator is assigned
            // after it.
            BEJournalNumberCondition cond;

            // Manual and unused numbering filter on NumberType alone. Monthly and yearly numbering
            // go on to branch on the auto-numbering unit.
            switch (journalNumberMode)
            {
                // Assigning 0 still runs the setters, so MgrIdOperator, BuGroupIdOperator and
                // AreaUserIdOperator become Equal if they were Unspecified. Validate later skips
                // these zero values.
                case JournalNumberMode.Manually:
                case JournalNumberMode.NotUse:
                    // 条件は特に指定しない
                    cond = new BEJournalNumberCondition { MgrId = 0, BuGroupId = 0, AreaUserId = 0, NumberType = numberType };
                    break;
                case JournalNumberMode.Monthly:
                case JournalNumberMode.Yearly:
                    // Monthly and Yearly share one unit switch; only the unit decides which column
                    // narrows the lookup.
                    switch (journalNumberAutoMode)
                    {
                        case JournalNumberAutoMode.Corporation:
                            // 条件は特に指定しない
                            cond = new BEJournalNumberCondition { MgrId = 0, BuGroupId = 0, AreaUserId = 0, NumberType = numberType };
                            break;
                        // The supplied list goes into MgrIdCollection, which may turn the operator
                        // to In. The MgrIdOperator assignment that follows replaces it with NotIn,
                        // and the list is stored as given, null included.
                        case JournalNumberAutoMode.AccountSegment:
                            // 部署による絞込
                            cond = new BEJournalNumberCondition { MgrIdCollection = mgrIdList, MgrIdOperator = WhereQueryOperator.NotIn, NumberType = numberType };
                            break;
                        // In this overload beAreaUser is dereferenced only here and in the
                        // InputPerson branch. A BuGroupId of 0 selects the MgrId filter; otherwise
                        // BuGroupId is used. For example, BuGroupId 5 yields BuGroupId = 5 with an
                        // Equal operator and MgrId left at 0.
                        case JournalNumberAutoMode.BelongingBase:
                            // 拠点による絞込
                            if (beAreaUser.BuGroupId == 0)
                            {
                                // 部署ではない
                                cond = new BEJournalNumberCondition { MgrId = beAreaUser.MgrId, NumberType = numberType };
                            }
                            else
                            {
                                // 部署
                                cond = new BEJournalNumberCondition { BuGroupId = beAreaUser.BuGroupId, NumberType = numberType };
                            }
                            break;
                        // Filters by the area user's own Id, stored as AreaUserId.
                        case JournalNumberAutoMode.InputPerson:
                            // 入力者
                            cond = new BEJournalNumberCondition { AreaUserId = beAreaUser.Id, NumberType = numberType };
                            break;
                        default:
                            // Any unit outside the four listed throws TormetoArgumentException
                            // instead of returning a condition.
                            throw new TormetoArgumentException("想定していない伝票番号自動付番単位が設定されている法人基本情報です。");
                    }
                    break;
                default:
                    // Any numbering mode outside the four listed throws as well, so no caller
                    // receives an unfiltered default by accident.
                    throw new TormetoArgumentException("想定していない伝票番号管理が設定されている法人基本情報です。");
            }

            // Every path that does not throw assigns cond, so a condition is always returned here.
            return cond;
        }

        /// <summary>
        /// 簡易生成処理
        /// </summary>
        /// <param name="journalNumberMode">伝票番号管理区分</param>
        /// <param name="journalNumberAutoMode">自動付番単位</param>
        /// <param name="modifyCondition">伝票番号一括編集条件</param>
        /// <returns>生成したインスタンス</returns>
        public static BEJournalNumberCondition CreateCondition(JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode, BEJournalNumberModifyCondition modifyCondition)
        {
            // Mirrors the BEAreaUser overload but takes every filter value and NumberType from
            // modifyCondition, which is dereferenced on every path and so must be non-null.
            BEJournalNumberCondition cond;

            switch (journalNumberMode)
            {
                case JournalNumberMode.Manually:
                case JournalNumberMode.NotUse:
                    // 条件は特に指定しない
                    cond = new BEJournalNumberCondition { MgrId = 0, BuGroupId = 0, AreaUserId = 0, NumberType = modifyCondition.NumberType };
                    break;
                case JournalNumberMode.Monthly:
                case JournalNumberMode.Yearly:
                    switch (journalNumberAutoMode)
                    {
                        case JournalNumberAutoMode.Corporation:
                            // 条件は特に指定しない
                            cond = new BEJournalNumberCondition { MgrId = 0, BuGroupId = 0, AreaUserId = 0, NumberType = modifyCondition.NumberType };
                            break;
                        // Unlike the other overload, the NotIn list holds only
                        // modifyCondition.MgrId; for example, MgrId 12 gives MgrIdCollection {12}
                        // with the NotIn operator.
                        case JournalNumberAutoMode.AccountSegment:
                            // 部署による絞込
                            cond = new BEJournalNumberCondition { MgrIdCollection = new List<int> { modifyCondition.MgrId }, MgrIdOperator = WhereQueryOperator.NotIn, NumberType = modifyCondition.NumberType };
                            break;
                        // The test is written as BuGroupId != 0 rather than == 0, but the choice
                        // is the same: a non-zero BuGroupId filters by BuGroupId, and zero falls
                        // back to MgrId.
                        case JournalNumberAutoMode.BelongingBase:
                            // 拠点による絞込
                            if (modifyCondition.BuGroupId != 0)
                            {
                                // 部署
                                cond = new BEJournalNumberCondition { BuGroupId = modifyCondition.BuGroupId, NumberType = modifyCondition.NumberType };
                            }
                            else
                            {
                                // 部署ではない
                                cond = new BEJournalNumberCondition { MgrId = modifyCondition.MgrId, NumberType = modifyCondition.NumberType };
                            }
                            break;
                        // AreaUserId comes from modifyCondition.AreaUserId itself, not from an
                        // area user's Id.
                        case JournalNumberAutoMode.InputPerson:
                            // 入力者
                            cond = new BEJournalNumberCondition { AreaUserId = modifyCondition.AreaUserId, NumberType = modifyCondition.NumberType };
                            break;
                        default:
                            throw new TormetoArgumentException("想定していない伝票番号自動付番単位が設定されている法人基本情報です。");
                    }
                    break;
                default:
                    throw new TormetoArgumentException("想定していない伝票番号管理が設定されている法人基本情報です。");
            }

            return cond;
        }

        /// <summary>
        /// 初期状態のBEJournalNumberCondition を生成するコンストラクタ
        /// </summary>
        public BEJournalNumberCondition()
        {
        }

        /// <summary>
        /// BEJournalNumberインスタンスを指定して、BEJournalNumberConditionを生成するコンストラクタ
        /// </summary>
        /// <param name="entityValue">検索条件値を取得するためのインスタンス</param>
        public BEJournalNumberCondition(BEJournalNumber entityValue)
        {
            // Only Id is copied from the entity, so this condition narrows by that Id alone; the
            // setter also turns IdOperator to Equal if it is still Unspecified.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// IDを取得または設定します。(単独指定)
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // The operator changes only while it is Unspecified, so an operator chosen earlier
                // is kept. Setting Id and then IdCollection leaves Equal, not In.
                m_Id = value;
                if (m_IdOperator == WhereQueryOperator.Unspecified)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// IDを取得または設定します。(複数指定)
        /// </summary>
        public List<int> IdCollection
        {
            get
            {
                return m_IdCollection;
            }
            set
            {
                // Null is stored as given; ValidateId then treats it as an empty list.
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.Unspecified)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// IDに関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }
            set
            {
                // Assigning Unspecified here lets the next value or list assignment choose Equal
                // or In again.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// 番号タイプを取得または設定します。(単独指定)
        /// </summary>
        public MonthNumberType NumberType
        {
            get
            {
                return m_NumberType;
            }
            set
            {
                // Follows the same operator rule as Id, which the CreateCondition overloads rely
                // on when they assign NumberType last.
                m_NumberType = value;
                if (m_NumberTypeOperator == WhereQueryOperator.Unspecified)
                {
                    m_NumberTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 番号タイプを取得または設定します。(複数指定)
        /// </summary>
        public List<MonthNumberType> NumberTypeCollection
        {
            get
            {
                return m_NumberTypeCollection;
            }
            set
            {
                // As with the other lists, a collection assigned after the single value keeps
                // Equal as the operator.
                m_NumberTypeCollection = value;
                if (m_NumberTypeOperator == WhereQueryOperator.Unspecified)
                {
                    m_NumberTypeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 番号タイプに関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator NumberTypeOperator
        {
            get
            {
                return m_NumberTypeOperator;
            }
            set
            {
                m_NumberTypeOperator = value;
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(単独指定)
        /// </summary>
        public int MgrId
        {
            get
            {
                return m_MgrId;
            }
            set
            {
                // Setting 0 still triggers the Equal default when the operator is Unspecified; the
                // value alone does not mean "no filter" to the operator.
                m_MgrId = value;
                if (m_MgrIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(複数指定)
        /// </summary>
        public List<int> MgrIdCollection
        {
            get
            {
                return m_MgrIdCollection;
            }
            set
            {
                // CreateCondition assigns this before MgrIdOperator, so the In chosen here is
                // replaced by NotIn right away.
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 入力担当者演算子に関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get
            {
                return m_MgrIdOperator;
            }
            set
            {
                // A value set directly here wins over the defaults, because both setters above
                // leave any non-Unspecified operator alone.
                m_MgrIdOperator = value;
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(単独指定)
        /// </summary>
        public int BuGroupId
        {
            get
            {
                return m_BuGroupId;
            }
            set
            {
                // Follows the same Equal-when-Unspecified rule as MgrId.
                m_BuGroupId = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(複数指定)
        /// </summary>
        public List<int> BuGroupIdCollection
        {
            get
            {
                return m_BuGroupIdCollection;
            }
            set
            {
                m_BuGroupIdCollection = value;
                if (m_BuGroupIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_BuGroupIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 部門キー演算子に関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator BuGroupIdOperator
        {
            get
            {
                return m_BuGroupIdOperator;
            }
            set
            {
                m_BuGroupIdOperator = value;
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(単独指定)
        /// </summary>
        public int AreaUserId
        {
            get
            {
                return m_AreaUserId;
            }
            set
            {
                // Follows the same Equal-when-Unspecified rule; the InputPerson branches set only
                // this value and NumberType.
                m_AreaUserId = value;
                if (m_AreaUserIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_AreaUserIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 数字を取得または設定します。(複数指定)
        /// </summary>
        public List<int> AreaUserIdCollection
        {
            get
            {
                return m_AreaUserIdCollection;
            }
            set
            {
                m_AreaUserIdCollection = value;
                if (m_AreaUserIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_AreaUserIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 数字に関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator AreaUserIdOperator
        {
            get
            {
                return m_AreaUserIdOperator;
            }
            set
            {
                m_AreaUserIdOperator = value;
            }
        }

        /// <summary>
        /// 並び替え順を指定します。
        /// </summary>
        public OrderByType OrderBy
        {
            get
            {
                return this.m_OrderBy;
            }
            set
            {
                this.m_OrderBy = value;
            }
        }

        /// <summary>
        /// 並び替えを昇順にするかどうかを返す。
        /// </summary>
        public bool OrderByDirection
        {
            get
            {
                // Starts as true from the field initializer.
                return this.m_OrderByDirection;
            }
            set
            {
                this.m_OrderByDirection = value;
            }
        }

        /// <summary>
        /// 無効理由を取得します。
        /// </summary>
        /// <returns>入力値が無効な場合は無効理由を含んだ文字列</returns>
        public string GetInvalidMessage()
        {
            // Holds the joined messages from the most recent failing Validate, or an empty string
            // before any call and after a passing one.
            return m_InvalidMessage;
        }

        /// <summary>
        /// インスタンスの内容に基づいた複製にcloneToにコピーします。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEJournalNumberCondition obj)
        {
            // Delegates all copying to the base CopyTo, with this class's type as the target.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスの複製を生成します。
        /// </summary>
        /// <returns>このインスタンスの複製となる別のインスタンス</returns>
        public new BEJournalNumberCondition Clone()
        {
            // Hides the base Clone with new and casts its result, so callers get a typed
            // BEJournalNumberCondition.
            return (BEJournalNumberCondition)base.Clone();
        }
    }
}
