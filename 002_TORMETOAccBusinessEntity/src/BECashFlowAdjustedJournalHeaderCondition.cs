/*
 * Holds the search conditions for cash-flow adjusted journal headers. Each column has a single
 * value, a list of values and a WhereQueryOperator that says how they are compared. Assigning a
 * value or a list picks Equal or Between as the operator only while none is chosen yet, so the
 * order in which a caller sets value, list and operator decides the final operator. Validate runs
 * per-column checks that reuse the static validators on BECashFlowAdjustedJournalHeader, turns
 * each TormetoBEException into a message, and keeps the joined text for GetInvalidMessage.
 * AdjustConditionDateTime and AdjastFromTo rewrite the stored bounds in place: date-time bounds
 * are widened to whole days and Number bounds are sorted.
 */
namespace TORMETO.Acc.BusinessEntity {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// このクラスの項目値を格納するためのクラスです。
    /// </summary>
    [System.SerializableAttribute()]
    public class BECashFlowAdjustedJournalHeaderCondition : BusinessEntityBase, IBusinessEntityBase {

        /// <summary>
        /// Each searchable column keeps a value field paired with an operator field; the column's
        /// list of values is held in the collection fields further down. Operator fields start at
        /// the enum's default value and change only through the property setters or a direct
        /// assignment by the caller.
        /// </summary>
        private Int32 m_Id;
        private WhereQueryOperator m_IdOperator;
        private Int32 m_MgrId;
        private WhereQueryOperator m_MgrIdOperator;
        /// <summary>
        /// Date uses IntDate rather than Int32, and ValidateDate compares it with IntDate.Empty,
        /// not zero, to decide whether the single value is checked.
        /// </summary>
        private IntDate m_Date;
        private WhereQueryOperator m_DateOperator;
        private Int32 m_Number;
        private WhereQueryOperator m_NumberOperator;
        /// <summary>
        /// ValidateState applies no unset test to this field, so whatever value it holds, including
        /// the enum default, is passed to the entity validator.
        /// </summary>
        private JournalState m_State;
        private WhereQueryOperator m_StateOperator;
        /// <summary>
        /// InputDateTime and UpdateTime have no validator called from Validate; their value, list
        /// and operator are instead checked and rewritten by AdjustConditionDateTime.
        /// </summary>
        private DateTime m_InputDateTime;
        private WhereQueryOperator m_InputDateTimeOperator;
        private Int32 m_InputAreaUserId;
        private WhereQueryOperator m_InputAreaUserIdOperator;
        private Int32 m_ApprovalAreaUserId1;
        private WhereQueryOperator m_ApprovalAreaUserId1Operator;
        private Int32 m_ApprovalAreaUserId2;
        private WhereQueryOperator m_ApprovalAreaUserId2Operator;
        private Int32 m_ApprovalAreaUserId3;
        private WhereQueryOperator m_ApprovalAreaUserId3Operator;
        private Int32 m_ApprovalAreaUserId4;
        private WhereQueryOperator m_ApprovalAreaUserId4Operator;
        private Int32 m_ApprovalAreaUserId5;
        private WhereQueryOperator m_ApprovalAreaUserId5Operator;
        private DateTime m_UpdateTime;
        private WhereQueryOperator m_UpdateTimeOperator;

        /// <summary>
        /// このエンティティに設定された値を検証します。
        /// </summary>
        /// <returns>このエンティティが正しい値を保持している場合True、それ以外の場合はFalse。</returns>
        /// <remarks>
        /// 不正値の詳細はGetInvalidMessage()で返されます。
        /// </remarks>
        public bool Validate() {
            // Each per-column validator returns an empty string when its column passes, so only
            // failing columns add text, and they add it in the fixed column order below.
            StringBuilder invalidEntity = new StringBuilder();
            // Cleared first, so a passing call does not leave the message of an earlier failed
            // call for GetInvalidMessage to return.
            m_InvalidMessage = string.Empty;

            // Every validator runs even after an earlier one has failed, so one call reports at
            // most one message per column while covering all eleven checked columns.
            invalidEntity.Append(this.ValidateId());
            invalidEntity.Append(this.ValidateMgrId());
            invalidEntity.Append(this.ValidateDate());
            invalidEntity.Append(this.ValidateNumber());
            invalidEntity.Append(this.ValidateState());
            invalidEntity.Append(this.ValidateInputAreaUserId());
            invalidEntity.Append(this.ValidateApprovalAreaUserId1());
            invalidEntity.Append(this.ValidateApprovalAreaUserId2());
            invalidEntity.Append(this.ValidateApprovalAreaUserId3());
            invalidEntity.Append(this.ValidateApprovalAreaUserId4());
            invalidEntity.Append(this.ValidateApprovalAreaUserId5());

            // Any text at all means at least one column failed. Example: if only Number and State
            // fail, the stored message is the Number message followed by the State message, with
            // no separator added here.
            if (0 < invalidEntity.Length) {
                m_InvalidMessage = invalidEntity.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 各プロパティの検証メソッドをコールします。
        /// </summary>
        private string ValidateId() {
            // Returns the first problem found for Id, or an empty string. The single value is
            // checked before the list, and a failure there returns at once without looking at the
            // list.
            string invaidMessage = string.Empty;

            // Zero, the initial value of the field, is skipped; any other value, negative ones
            // included, goes to the entity validator.
            if (this.Id != default(Int32)) {
                try {
                    // Only TormetoBEException is turned into a message; any other exception thrown
                    // by the entity validator leaves this method and Validate.
                    BECashFlowAdjustedJournalHeader.ValidateId(this.Id, true);
                }
                catch (TormetoBEException ex) {
                    // The single-value message form is used here, while list elements below use
                    // the individual form.
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            // The setter accepts null, hence the check; an empty list makes no calls.
            if(this.IdCollection != null) {
                // FindIndex serves only to stop at the first failing element: the delegate returns
                // true on failure, which ends the scan, and the index it finds is discarded.
                // Example: for the list [5, -1, -2], if -1 is rejected, the message for -1 is kept
                // and -2 is never checked.
                this.IdCollection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateId(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    // Returning false moves the scan on to the next element.
                    return false;
                });
            }
            // Empty when the single Id was skipped or passed and every list element passed.
            return invaidMessage;
        }
        /// <summary>
        /// Same rules as ValidateId, written with one Action that serves both the single value and
        /// the list, so both go through the same entity validator.
        /// </summary>
        private string ValidateMgrId() {
            Action<Int32> validateAction = delegate(Int32 mgrId) {
                BECashFlowAdjustedJournalHeader.ValidateMgrId(mgrId, true);
            };

            if (this.MgrId != default(Int32)) {
                try {
                    validateAction(this.MgrId);
                }
                catch (TormetoBEException ex) {
                    // Only a failure of the single value is turned into a message here; a list
                    // failure is reported by ConditionValidator.ValidateCollection.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            // The list, which may be null, and the shared action are handed to
            // ConditionValidator.ValidateCollection, and its returned string becomes this column's
            // result.
            return ConditionValidator.ValidateCollection(this.MgrIdCollection, validateAction);
        }
        /// <summary>
        /// Same pattern as ValidateId, but the unset test for the single value uses IntDate.Empty.
        /// </summary>
        private string ValidateDate() {
            string invaidMessage = string.Empty;

            // A single date equal to IntDate.Empty is skipped; any other date is validated.
            if (this.Date != IntDate.Empty) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateDate(this.Date, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.DateCollection != null) {
                // Stops at the first date in the list that is rejected and keeps only its message.
                this.DateCollection.FindIndex(delegate(IntDate date) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateDate(date, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Same pattern as ValidateId for Number: a zero single value is skipped, and the list is
        /// scanned up to its first rejected element.
        /// </summary>
        private string ValidateNumber() {
            string invaidMessage = string.Empty;

            if (this.Number != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateNumber(this.Number, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.NumberCollection != null) {
                // Only the first rejected number's message survives; later elements are not
                // checked.
                this.NumberCollection.FindIndex(delegate(Int32 number) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateNumber(number, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Validates State and its list, stopping at the first rejection.
        /// </summary>
        private string ValidateState() {
            string invaidMessage = string.Empty;

            // Unlike the other columns, the single State is validated with no skip for a default,
            // so a State that was never assigned is still checked and, if rejected, ends the
            // method before the list is examined.
            try {
                BECashFlowAdjustedJournalHeader.ValidateState(this.State, true);
            }
            catch (TormetoBEException ex) {
                invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                return invaidMessage;
            }

            if(this.StateCollection != null) {
                // Each listed state goes through the same entity validator as the single value,
                // stopping at the first rejection.
                this.StateCollection.FindIndex(delegate(JournalState state) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateState(state, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Built like ValidateMgrId: one Action serves the single value and the list, and the list
        /// check is left to ConditionValidator.ValidateCollection.
        /// </summary>
        private string ValidateInputAreaUserId() {
            Action<Int32> validateAction = delegate(Int32 inputAreaUserId) {
                BECashFlowAdjustedJournalHeader.ValidateInputAreaUserId(inputAreaUserId, true);
            };

            // Zero is skipped as the initial value; only a non-zero value reaches the action here.
            if (this.InputAreaUserId != default(Int32)) {
                try {
                    validateAction(this.InputAreaUserId);
                }
                catch (TormetoBEException ex) {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return ConditionValidator.ValidateCollection(this.InputAreaUserIdCollection, validateAction);
        }
        /// <summary>
        /// The five approval columns repeat the ValidateId pattern; each calls its own numbered
        /// static validator on the entity for both the single value and the list.
        /// </summary>
        private string ValidateApprovalAreaUserId1() {
            string invaidMessage = string.Empty;

            // A zero single value is skipped; a non-zero one that fails returns immediately with
            // the single-value message.
            if (this.ApprovalAreaUserId1 != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId1(this.ApprovalAreaUserId1, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.ApprovalAreaUserId1Collection != null) {
                // Stops at the first rejected element and keeps its individual message.
                this.ApprovalAreaUserId1Collection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId1(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Second approval column, same rules as ApprovalAreaUserId1 with its own entity validator.
        /// </summary>
        private string ValidateApprovalAreaUserId2() {
            string invaidMessage = string.Empty;

            if (this.ApprovalAreaUserId2 != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId2(this.ApprovalAreaUserId2, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.ApprovalAreaUserId2Collection != null) {
                // Stops at the first element that ValidateApprovalAreaUserId2 rejects.
                this.ApprovalAreaUserId2Collection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId2(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Third approval column, same rules as ApprovalAreaUserId1 with its own entity validator.
        /// </summary>
        private string ValidateApprovalAreaUserId3() {
            string invaidMessage = string.Empty;

            if (this.ApprovalAreaUserId3 != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId3(this.ApprovalAreaUserId3, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.ApprovalAreaUserId3Collection != null) {
                // Stops at the first element that ValidateApprovalAreaUserId3 rejects.
                this.ApprovalAreaUserId3Collection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId3(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Fourth approval column, same rules as ApprovalAreaUserId1 with its own entity validator.
        /// </summary>
        private string ValidateApprovalAreaUserId4() {
            string invaidMessage = string.Empty;

            if (this.ApprovalAreaUserId4 != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId4(this.ApprovalAreaUserId4, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.ApprovalAreaUserId4Collection != null) {
                // Stops at the first element that ValidateApprovalAreaUserId4 rejects.
                this.ApprovalAreaUserId4Collection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId4(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }
        /// <summary>
        /// Fifth approval column, same rules as ApprovalAreaUserId1 with its own entity validator.
        /// </summary>
        private string ValidateApprovalAreaUserId5() {
            string invaidMessage = string.Empty;

            if (this.ApprovalAreaUserId5 != default(Int32)) {
                try {
                    BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId5(this.ApprovalAreaUserId5, true);
                }
                catch (TormetoBEException ex) {
                    invaidMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return invaidMessage;
                }
            }

            if(this.ApprovalAreaUserId5Collection != null) {
                // Stops at the first element that ValidateApprovalAreaUserId5 rejects.
                this.ApprovalAreaUserId5Collection.FindIndex(delegate(Int32 id) {
                    try {
                        BECashFlowAdjustedJournalHeader.ValidateApprovalAreaUserId5(id, true);
                    }
                    catch (TormetoBEException ex) {
                        invaidMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });
            }
            return invaidMessage;
        }

        #region （ＯＲＭアダプタ生成）検証メソッドをカスタマイズする場合は、このリージョンより上でカスタマイズしてください。

        /// <summary>
        /// Sorts the Number list ascending when its operator is Between, so the first element is
        /// the lower bound and the second the upper. Example: [50, 10] becomes [10, 50]. The sort
        /// is in place, so a list handed to the NumberCollection setter changes for its owner too.
        /// No other column's list is touched, and the list length is not checked here.
        /// </summary>
        internal void AdjastFromTo() {
            if (this.NumberOperator == WhereQueryOperator.Between && null != this.NumberCollection) {
                this.NumberCollection.Sort();
            }
        }

        /// <summary>
        /// 条件に指定した日時のうち、検索の方法に応じて日付を調節します。
        /// </summary>
        public void AdjustConditionDateTime() {
            // 入力日時
            // 期間指定の場合は、日付部分を
            // 開始日付では、00:00:00を設定
            // 終了日付では、23:59:59を設定
            if (this.InputDateTimeOperator != WhereQueryOperator.None) {

                // With an operator other than None, the single InputDateTime is rewritten first
                // and then the list; a value for which IsEmpty returns true is left alone. Because
                // the setter turns a None operator into Equal, a caller who assigns InputDateTime
                // without choosing Greater, GreaterOrEqual, Less or LessOrEqual reaches the
                // default branch and gets TormetoBCException.
                if (!this.InputDateTime.IsEmpty()) {
                    switch (this.InputDateTimeOperator) {
                        case WhereQueryOperator.Greater:            // 次の値より大きい（>)
                        case WhereQueryOperator.GreaterOrEqual:     // 次の値以上(>=)
                            // A lower bound is moved back to the start of its day by subtracting
                            // each time component in turn. Example: 14:35:20.250 loses 14 h, 35
                            // min, 20 s and 250 ms and becomes 00:00:00.000 on the same date. Each
                            // assignment passes through the property setter, which keeps the
                            // operator already chosen.
                            this.InputDateTime = this.InputDateTime.AddHours(this.InputDateTime.Hour * -1);
                            this.InputDateTime = this.InputDateTime.AddMinutes(this.InputDateTime.Minute * -1);
                            this.InputDateTime = this.InputDateTime.AddSeconds(this.InputDateTime.Second * -1);
                            this.InputDateTime = this.InputDateTime.AddMilliseconds(this.InputDateTime.Millisecond * -1);
                            break;
                        case WhereQueryOperator.LessOrEqual:        // 次の値以下（<＝）
                        case WhereQueryOperator.Less:               // 次の値より小さい（＜）
                            // An upper bound is moved forward to the last millisecond of its day.
                            // Example: 14:35:20.250 gains 9 h to 23:35:20.250, 24 min to
                            // 23:59:20.250, 39 s to 23:59:59.250 and 749 ms to 23:59:59.999. A
                            // value already at 23:59:59.999 gains nothing, and a floored value
                            // stays floored, so running the method twice gives the same bounds.
                            this.InputDateTime = this.InputDateTime.AddHours(23 - this.InputDateTime.Hour);
                            this.InputDateTime = this.InputDateTime.AddMinutes(59 - this.InputDateTime.Minute);
                            this.InputDateTime = this.InputDateTime.AddSeconds(59 - this.InputDateTime.Second);
                            this.InputDateTime = this.InputDateTime.AddMilliseconds(999 - this.InputDateTime.Millisecond);
                            break;
                        default:
                            // Equal, Between and every other operator are rejected while a single
                            // value is present, so Between cannot be combined with a non-empty
                            // single InputDateTime.
                            throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                    }
                }

                // A null or empty list is skipped. Elements are replaced in place, so the list
                // object the caller supplied holds the adjusted values afterwards.
                if (this.InputDateTimeCollection != null && 0 < this.InputDateTimeCollection.Count) {
                    // One element acts as a one-sided bound, with the same rules and the same
                    // exception as the single value.
                    if (this.InputDateTimeCollection.Count == 1) {
                        switch (this.InputDateTimeOperator) {
                            case WhereQueryOperator.Greater:            // 次の値より大きい（>)
                            case WhereQueryOperator.GreaterOrEqual:     // 次の値以上(>=)
                                // Floors element 0 to 00:00:00.000, as for a single lower bound.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(this.InputDateTimeCollection[0].Hour * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(this.InputDateTimeCollection[0].Minute * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(this.InputDateTimeCollection[0].Second * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(this.InputDateTimeCollection[0].Millisecond * -1);
                                break;
                            case WhereQueryOperator.LessOrEqual:        // 次の値以下（<＝）
                            case WhereQueryOperator.Less:               // 次の値より小さい（＜）
                                // Raises element 0 to 23:59:59.999, as for a single upper bound.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(23 - this.InputDateTimeCollection[0].Hour);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(59 - this.InputDateTimeCollection[0].Minute);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(59 - this.InputDateTimeCollection[0].Second);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(999 - this.InputDateTimeCollection[0].Millisecond);
                                break;
                            default:
                                // A one-element list with Between, which the list setter picks by
                                // default, is rejected here.
                                throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                        }
                    }
                    else if (this.InputDateTimeCollection.Count == 2) {

                        // Two elements form a range and are accepted only with Between.
                        if (this.InputDateTimeOperator == WhereQueryOperator.Between) {
                            // The earlier of the two becomes the start of its day and the later
                            // one the end of its day; the elements are not swapped. Example: [day
                            // 10 09:00, day 3 18:00] takes the else branch and becomes [day 10
                            // 23:59:59.999, day 3 00:00:00.000]. Equal moments take this branch.
                            if (this.InputDateTimeCollection[0] <= this.InputDateTimeCollection[1]) {
                                // 開始日
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(this.InputDateTimeCollection[0].Hour * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(this.InputDateTimeCollection[0].Minute * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(this.InputDateTimeCollection[0].Second * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(this.InputDateTimeCollection[0].Millisecond * -1);

                                // 終了日
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddHours(23 - this.InputDateTimeCollection[1].Hour);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMinutes(59 - this.InputDateTimeCollection[1].Minute);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddSeconds(59 - this.InputDateTimeCollection[1].Second);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMilliseconds(999 - this.InputDateTimeCollection[1].Millisecond);
                            }
                            else {
                                // 開始日
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(23 - this.InputDateTimeCollection[0].Hour);
                                // In this branch element 0 is the later moment, so it, not element
                                // 1, is raised to 23:59:59.999.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(59 - this.InputDateTimeCollection[0].Minute);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(59 - this.InputDateTimeCollection[0].Second);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(999 - this.InputDateTimeCollection[0].Millisecond);

                                // 終了日
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddHours(this.InputDateTimeCollection[1].Hour * -1);
                                // Element 1, the earlier moment here, is floored to 00:00:00.000.
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMinutes(this.InputDateTimeCollection[1].Minute * -1);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddSeconds(this.InputDateTimeCollection[1].Second * -1);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMilliseconds(this.InputDateTimeCollection[1].Millisecond * -1);
                            }
                        }
                        else {
                            // Two elements with any operator other than Between end the call; the
                            // single InputDateTime may already have been rewritten above and stays
                            // changed.
                            throw new TormetoBCException("日付を２つ指定する場合には、WhereQueryOperator.Between  のみ可能です。");
                        }
                    }
                    else if (2 < this.InputDateTimeCollection.Count) {
                        // Three or more elements are rejected; as above, the single value may
                        // already be adjusted when this is thrown.
                        throw new TormetoBCException("日付を３つ以上指定することはできません。");
                    }
                }
            }

            // 更新日時
            // 期間指定の場合は、日付部分を
            // 開始日付では、00:00:00を設定
            // 終了日付では、23:59:59を設定
            if (this.UpdateTimeOperator != WhereQueryOperator.None) {

                // UpdateTime follows the same rules as InputDateTime, driven only by its own
                // operator. If the InputDateTime part threw, this part is never reached and
                // UpdateTime keeps its original values.
                if (!this.UpdateTime.IsEmpty()) {
                    switch (this.UpdateTimeOperator) {
                        case WhereQueryOperator.Greater:            // 次の値より大きい（>)
                        case WhereQueryOperator.GreaterOrEqual:     // 次の値以上(>=)
                            // Floors the single UpdateTime to 00:00:00.000 of its day for a lower
                            // bound.
                            this.UpdateTime = this.UpdateTime.AddHours(this.UpdateTime.Hour * -1);
                            this.UpdateTime = this.UpdateTime.AddMinutes(this.UpdateTime.Minute * -1);
                            this.UpdateTime = this.UpdateTime.AddSeconds(this.UpdateTime.Second * -1);
                            this.UpdateTime = this.UpdateTime.AddMilliseconds(this.UpdateTime.Millisecond * -1);
                            break;
                        case WhereQueryOperator.LessOrEqual:        // 次の値以下（<＝）
                        case WhereQueryOperator.Less:               // 次の値より小さい（＜）
                            // Raises the single UpdateTime to 23:59:59.999 of its day for an upper
                            // bound.
                            this.UpdateTime = this.UpdateTime.AddHours(23 - this.UpdateTime.Hour);
                            this.UpdateTime = this.UpdateTime.AddMinutes(59 - this.UpdateTime.Minute);
                            this.UpdateTime = this.UpdateTime.AddSeconds(59 - this.UpdateTime.Second);
                            this.UpdateTime = this.UpdateTime.AddMilliseconds(999 - this.UpdateTime.Millisecond);
                            break;
                        default:
                            // Any operator other than the four one-sided comparisons is rejected
                            // while a single UpdateTime is present, including the Equal chosen by
                            // its setter.
                            throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                    }
                }

                // A null or empty list is skipped; otherwise elements are replaced in place in the
                // caller's list.
                if (this.UpdateTimeCollection != null && 0 < this.UpdateTimeCollection.Count) {
                    // One element is adjusted and checked exactly like the single value.
                    if (this.UpdateTimeCollection.Count == 1) {
                        switch (this.UpdateTimeOperator) {
                            case WhereQueryOperator.Greater:            // 次の値より大きい（>)
                            case WhereQueryOperator.GreaterOrEqual:     // 次の値以上(>=)
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(this.UpdateTimeCollection[0].Hour * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(this.UpdateTimeCollection[0].Minute * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(this.UpdateTimeCollection[0].Second * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(this.UpdateTimeCollection[0].Millisecond * -1);
                                break;
                            case WhereQueryOperator.LessOrEqual:        // 次の値以下（<＝）
                            case WhereQueryOperator.Less:               // 次の値より小さい（＜）
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(23 - this.UpdateTimeCollection[0].Hour);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(59 - this.UpdateTimeCollection[0].Minute);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(59 - this.UpdateTimeCollection[0].Second);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(999 - this.UpdateTimeCollection[0].Millisecond);
                                break;
                            default:
                                throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                        }
                    }
                    else if (this.UpdateTimeCollection.Count == 2) {

                        // Two elements must use Between.
                        if (this.UpdateTimeOperator == WhereQueryOperator.Between) {
                            // The earlier element is floored and the later one raised, whichever
                            // index each has; the order in the list is kept.
                            if (this.UpdateTimeCollection[0] <= this.UpdateTimeCollection[1]) {
                                // 開始日
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(this.UpdateTimeCollection[0].Hour * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(this.UpdateTimeCollection[0].Minute * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(this.UpdateTimeCollection[0].Second * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(this.UpdateTimeCollection[0].Millisecond * -1);

                                // 終了日
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddHours(23 - this.UpdateTimeCollection[1].Hour);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMinutes(59 - this.UpdateTimeCollection[1].Minute);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddSeconds(59 - this.UpdateTimeCollection[1].Second);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMilliseconds(999 - this.UpdateTimeCollection[1].Millisecond);
                            }
                            else {
                                // 開始日
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(23 - this.UpdateTimeCollection[0].Hour);
                                // Element 0 is the later moment in this branch, so it becomes the
                                // end of its day.
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(59 - this.UpdateTimeCollection[0].Minute);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(59 - this.UpdateTimeCollection[0].Second);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(999 - this.UpdateTimeCollection[0].Millisecond);

                                // 終了日
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddHours(this.UpdateTimeCollection[1].Hour * -1);
                                // Element 1, the earlier moment here, becomes the start of its
                                // day.
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMinutes(this.UpdateTimeCollection[1].Minute * -1);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddSeconds(this.UpdateTimeCollection[1].Second * -1);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMilliseconds(this.UpdateTimeCollection[1].Millisecond * -1);
                            }
                        }
                        else {
                            // Rejects a two-element list with any operator but Between; earlier
                            // changes in this call are not undone.
                            throw new TormetoBCException("日付を２つ指定する場合には、WhereQueryOperator.Between  のみ可能です。");
                        }
                    }
                    else if (2 < this.UpdateTimeCollection.Count) {
                        // Rejects three or more elements; earlier changes in this call are not
                        // undone.
                        throw new TormetoBCException("日付を３つ以上指定することはできません。");
                    }
                }
            }
        }

        #endregion

        #region （ＯＲＭアダプタ生成）プロパティ

        /// <summary>
        /// Id。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();

        /// <summary>
        /// MgrId。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_MgrIdCollection = new List<Int32>();

        /// <summary>
        /// Date。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<IntDate> m_DateCollection = new List<IntDate>();

        /// <summary>
        /// Number。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_NumberCollection = new List<Int32>();

        /// <summary>
        /// State。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<JournalState> m_StateCollection = new List<JournalState>();

        /// <summary>
        /// InputDateTime。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<DateTime> m_InputDateTimeCollection = new List<DateTime>();

        /// <summary>
        /// InputAreaUserId。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_InputAreaUserIdCollection = new List<Int32>();

        /// <summary>
        /// ApprovalAreaUserId1。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_ApprovalAreaUserId1Collection = new List<Int32>();

        /// <summary>
        /// ApprovalAreaUserId2。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_ApprovalAreaUserId2Collection = new List<Int32>();

        /// <summary>
        /// ApprovalAreaUserId3。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_ApprovalAreaUserId3Collection = new List<Int32>();

        /// <summary>
        /// ApprovalAreaUserId4。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_ApprovalAreaUserId4Collection = new List<Int32>();

        /// <summary>
        /// ApprovalAreaUserId5。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<Int32> m_ApprovalAreaUserId5Collection = new List<Int32>();

        /// <summary>
        /// UpdateTime。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外
        /// </summary>
        private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

        /// <summary>
        /// The initial sort key is Id.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Id;
        /// <summary>
        /// Starts as true; this class only stores the flag and gives it no meaning of its own.
        /// </summary>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// Set by Validate and read back by GetInvalidMessage; empty until a Validate call finds a
        /// problem.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        /// <summary>
        /// BECashFlowAdjustedJournalHeaderCondition クラスのインスタンスを生成します。
        /// </summary>
        public BECashFlowAdjustedJournalHeaderCondition() : base() {
        }

        /// <summary>
        /// BECashFlowAdjustedJournalHeaderCondition クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="entityValue">エンティティの値を指定してください。</param>
        public BECashFlowAdjustedJournalHeaderCondition(BECashFlowAdjustedJournalHeader entityValue) : base() {
            // Only Id is taken from the entity. Since this goes through the Id setter, IdOperator
            // becomes Equal if it is None at this point, and every other column keeps its initial
            // value.
            this.Id = entityValue.Id;
        }

        #region （ＯＲＭアダプタ生成）プロパティ設定

        /// <summary>
        /// Id。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 Id {
            get {
                return m_Id;
            }
            // Assigning any value, zero included, selects Equal only while the operator is None;
            // an operator chosen earlier, directly or by IdCollection, is kept. Example: assigning
            // IdCollection first gives Between, and a later Id assignment leaves it Between.
            set {
                m_Id = value;
                if (m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so adding elements through it changes the
        /// condition without touching IdOperator; only assigning a list through the setter can
        /// select Between.
        /// </summary>
        public List<Int32> IdCollection {
            get {
                return m_IdCollection;
            }
            // The list is stored by reference and may be null; ValidateId skips a null list.
            set {
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                    this.m_IdOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// Id の検索演算子
        /// </summary>
        public WhereQueryOperator IdOperator {
            get {
                return m_IdOperator;
            }
            // Assigning here overrides whatever the value and list setters picked; assigning None
            // lets the next value or list assignment pick again.
            set {
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// MgrId。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 MgrId {
            get {
                return m_MgrId;
            }
            // Selects Equal only while MgrIdOperator is None; a later assignment never replaces an
            // operator already chosen.
            set {
                m_MgrId = value;
                if (m_MgrIdOperator == WhereQueryOperator.None)
                    this.m_MgrIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Adding to the returned list leaves MgrIdOperator unchanged; assigning a list, even an
        /// empty or null one, selects Between while the operator is None.
        /// </summary>
        public List<Int32> MgrIdCollection {
            get {
                return m_MgrIdCollection;
            }
            set {
                m_MgrIdCollection = value;
                if (m_MgrIdOperator == WhereQueryOperator.None)
                    this.m_MgrIdOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// MgrId の検索演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator {
            get {
                return m_MgrIdOperator;
            }
            // An explicit operator overrides the defaults picked by the MgrId and MgrIdCollection
            // setters.
            set {
                m_MgrIdOperator = value;
            }
        }

        /// <summary>
        /// Date。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public IntDate Date {
            get {
                return m_Date;
            }
            // Assigning any IntDate, IntDate.Empty included, selects Equal while DateOperator is
            // None, though ValidateDate then skips an Empty single value.
            set {
                m_Date = value;
                if (m_DateOperator == WhereQueryOperator.None)
                    this.m_DateOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while DateOperator is None; elements added through the
        /// getter do not change the operator.
        /// </summary>
        public List<IntDate> DateCollection {
            get {
                return m_DateCollection;
            }
            set {
                m_DateCollection = value;
                if (m_DateOperator == WhereQueryOperator.None)
                    this.m_DateOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// Date の検索演算子
        /// </summary>
        public WhereQueryOperator DateOperator {
            get {
                return m_DateOperator;
            }
            // Overrides the Equal or Between picked by the Date and DateCollection setters.
            set {
                m_DateOperator = value;
            }
        }

        /// <summary>
        /// Number。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 Number {
            get {
                return m_Number;
            }
            // Selects Equal while NumberOperator is None, including when zero is assigned.
            set {
                m_Number = value;
                if (m_NumberOperator == WhereQueryOperator.None)
                    this.m_NumberOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Between chosen here is the state AdjastFromTo checks before sorting this list; adding
        /// through the getter leaves the operator as it was.
        /// </summary>
        public List<Int32> NumberCollection {
            get {
                return m_NumberCollection;
            }
            set {
                m_NumberCollection = value;
                if (m_NumberOperator == WhereQueryOperator.None)
                    this.m_NumberOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// Number の検索演算子
        /// </summary>
        public WhereQueryOperator NumberOperator {
            get {
                return m_NumberOperator;
            }
            // Only Between makes AdjastFromTo sort the Number list.
            set {
                m_NumberOperator = value;
            }
        }

        /// <summary>
        /// State。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public JournalState State {
            get {
                return m_State;
            }
            // Selects Equal while StateOperator is None; ValidateState checks State whether or not
            // it was ever assigned.
            set {
                m_State = value;
                if (m_StateOperator == WhereQueryOperator.None)
                    this.m_StateOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while StateOperator is None, even though states are
        /// enum values rather than a numeric range.
        /// </summary>
        public List<JournalState> StateCollection {
            get {
                return m_StateCollection;
            }
            set {
                m_StateCollection = value;
                if (m_StateOperator == WhereQueryOperator.None)
                    this.m_StateOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// State の検索演算子
        /// </summary>
        public WhereQueryOperator StateOperator {
            get {
                return m_StateOperator;
            }
            // Overrides the default picked by the State and StateCollection setters.
            set {
                m_StateOperator = value;
            }
        }

        /// <summary>
        /// InputDateTime。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public DateTime InputDateTime {
            get {
                return m_InputDateTime;
            }
            // Because this selects Equal while the operator is None, AdjustConditionDateTime
            // throws for a non-empty single value unless the operator is later set to a one-sided
            // comparison.
            set {
                m_InputDateTime = value;
                if (m_InputDateTimeOperator == WhereQueryOperator.None)
                    this.m_InputDateTimeOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Between chosen here is what AdjustConditionDateTime needs for a two-element list, but it
        /// rejects a one-element list under Between.
        /// </summary>
        public List<DateTime> InputDateTimeCollection {
            get {
                return m_InputDateTimeCollection;
            }
            set {
                m_InputDateTimeCollection = value;
                if (m_InputDateTimeOperator == WhereQueryOperator.None)
                    this.m_InputDateTimeOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// InputDateTime の検索演算子
        /// </summary>
        public WhereQueryOperator InputDateTimeOperator {
            get {
                return m_InputDateTimeOperator;
            }
            // Must be one of Greater, GreaterOrEqual, Less or LessOrEqual for a single bound, or
            // Between for a two-element list, before AdjustConditionDateTime is called.
            set {
                m_InputDateTimeOperator = value;
            }
        }

        /// <summary>
        /// InputAreaUserId。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 InputAreaUserId {
            get {
                return m_InputAreaUserId;
            }
            // Selects Equal while InputAreaUserIdOperator is None; ValidateInputAreaUserId skips a
            // zero value.
            set {
                m_InputAreaUserId = value;
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                    this.m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while the operator is None; its elements are checked
        /// through ConditionValidator.ValidateCollection.
        /// </summary>
        public List<Int32> InputAreaUserIdCollection {
            get {
                return m_InputAreaUserIdCollection;
            }
            set {
                m_InputAreaUserIdCollection = value;
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                    this.m_InputAreaUserIdOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// InputAreaUserId の検索演算子
        /// </summary>
        public WhereQueryOperator InputAreaUserIdOperator {
            get {
                return m_InputAreaUserIdOperator;
            }
            // Overrides the defaults picked by the InputAreaUserId value and list setters.
            set {
                m_InputAreaUserIdOperator = value;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId1。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 ApprovalAreaUserId1 {
            get {
                return m_ApprovalAreaUserId1;
            }
            // Selects Equal while the operator is None; a zero value is still stored but skipped
            // by validation.
            set {
                m_ApprovalAreaUserId1 = value;
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId1Operator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while ApprovalAreaUserId1Operator is None; elements
        /// added later through the getter leave the operator unchanged.
        /// </summary>
        public List<Int32> ApprovalAreaUserId1Collection {
            get {
                return m_ApprovalAreaUserId1Collection;
            }
            set {
                m_ApprovalAreaUserId1Collection = value;
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId1Operator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId1 の検索演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId1Operator {
            get {
                return m_ApprovalAreaUserId1Operator;
            }
            // Overrides the defaults picked by the ApprovalAreaUserId1 value and list setters.
            set {
                m_ApprovalAreaUserId1Operator = value;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId2。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 ApprovalAreaUserId2 {
            get {
                return m_ApprovalAreaUserId2;
            }
            // Selects Equal only while ApprovalAreaUserId2Operator is None.
            set {
                m_ApprovalAreaUserId2 = value;
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId2Operator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while ApprovalAreaUserId2Operator is None; the list is
        /// kept by reference.
        /// </summary>
        public List<Int32> ApprovalAreaUserId2Collection {
            get {
                return m_ApprovalAreaUserId2Collection;
            }
            set {
                m_ApprovalAreaUserId2Collection = value;
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId2Operator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId2 の検索演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId2Operator {
            get {
                return m_ApprovalAreaUserId2Operator;
            }
            // Overrides the defaults picked by the ApprovalAreaUserId2 value and list setters.
            set {
                m_ApprovalAreaUserId2Operator = value;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId3。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 ApprovalAreaUserId3 {
            get {
                return m_ApprovalAreaUserId3;
            }
            // Selects Equal only while ApprovalAreaUserId3Operator is None.
            set {
                m_ApprovalAreaUserId3 = value;
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId3Operator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while ApprovalAreaUserId3Operator is None; the list is
        /// kept by reference.
        /// </summary>
        public List<Int32> ApprovalAreaUserId3Collection {
            get {
                return m_ApprovalAreaUserId3Collection;
            }
            set {
                m_ApprovalAreaUserId3Collection = value;
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId3Operator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId3 の検索演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId3Operator {
            get {
                return m_ApprovalAreaUserId3Operator;
            }
            // Overrides the defaults picked by the ApprovalAreaUserId3 value and list setters.
            set {
                m_ApprovalAreaUserId3Operator = value;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId4。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 ApprovalAreaUserId4 {
            get {
                return m_ApprovalAreaUserId4;
            }
            // Selects Equal only while ApprovalAreaUserId4Operator is None.
            set {
                m_ApprovalAreaUserId4 = value;
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId4Operator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while ApprovalAreaUserId4Operator is None; the list is
        /// kept by reference.
        /// </summary>
        public List<Int32> ApprovalAreaUserId4Collection {
            get {
                return m_ApprovalAreaUserId4Collection;
            }
            set {
                m_ApprovalAreaUserId4Collection = value;
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId4Operator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId4 の検索演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId4Operator {
            get {
                return m_ApprovalAreaUserId4Operator;
            }
            // Overrides the defaults picked by the ApprovalAreaUserId4 value and list setters.
            set {
                m_ApprovalAreaUserId4Operator = value;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId5。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public Int32 ApprovalAreaUserId5 {
            get {
                return m_ApprovalAreaUserId5;
            }
            // Selects Equal only while ApprovalAreaUserId5Operator is None.
            set {
                m_ApprovalAreaUserId5 = value;
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId5Operator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while ApprovalAreaUserId5Operator is None; the list is
        /// kept by reference.
        /// </summary>
        public List<Int32> ApprovalAreaUserId5Collection {
            get {
                return m_ApprovalAreaUserId5Collection;
            }
            set {
                m_ApprovalAreaUserId5Collection = value;
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                    this.m_ApprovalAreaUserId5Operator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// ApprovalAreaUserId5 の検索演算子
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId5Operator {
            get {
                return m_ApprovalAreaUserId5Operator;
            }
            // Overrides the defaults picked by the ApprovalAreaUserId5 value and list setters.
            set {
                m_ApprovalAreaUserId5Operator = value;
            }
        }

        /// <summary>
        /// UpdateTime。
        /// DBからの取得時に、このプロパティが変更済みの場合は例外。
        /// 初期値 0。
        /// null 禁止。
        /// </summary>
        /// <value>  </value>
        public DateTime UpdateTime {
            get {
                return m_UpdateTime;
            }
            // Selects Equal while UpdateTimeOperator is None, which AdjustConditionDateTime
            // rejects for a non-empty single value unless the operator is changed first.
            set {
                m_UpdateTime = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary>
        /// Assigning a list selects Between while the operator is None; AdjustConditionDateTime
        /// later rewrites the elements of this same list object.
        /// </summary>
        public List<DateTime> UpdateTimeCollection {
            get {
                return m_UpdateTimeCollection;
            }
            set {
                m_UpdateTimeCollection = value;
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                    this.m_UpdateTimeOperator = WhereQueryOperator.Between;
            }
        }

        /// <summary>
        /// UpdateTime の検索演算子
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator {
            get {
                return m_UpdateTimeOperator;
            }
            // Must be a one-sided comparison for a single bound, or Between for a two-element
            // list, before AdjustConditionDateTime runs.
            set {
                m_UpdateTimeOperator = value;
            }
        }

        /// <summary>
        /// Stores the sort key only; starts as Id.
        /// </summary>
        public OrderByType OrderBy {
            get {
                return m_OrderBy;
            }
            set {
                m_OrderBy = value;
            }
        }
        /// <summary>
        /// Stores the direction flag only; starts as true.
        /// </summary>
        public bool OrderByDirection {
            get {
                return m_OrderByDirection;
            }
            set {
                m_OrderByDirection = value;
            }
        }

        /// <summary>
        /// 条件値の不正を詳述する文字列を返します。
        /// Validate()で出力されたメッセージの詳細は、このメソッドで返されます。
        /// </summary>
        /// <returns>条件値の不正を詳述するメッセージ</returns>
        public string GetInvalidMessage() {
            // Returns the text from the most recent Validate call: empty before any call and after
            // a passing one.
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティをコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BECashFlowAdjustedJournalHeaderCondition obj) {
            // Adds no copying of its own; what reaches obj depends entirely on base.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// エンティティを複製して、新しいインスタンスを生成します。
        /// </summary>
        public BECashFlowAdjustedJournalHeaderCondition Clone() {
            // The cast throws InvalidCastException if base.Clone returns an object of another
            // type; otherwise the result is whatever base.Clone produced.
            return ((BECashFlowAdjustedJournalHeaderCondition)(base.Clone()));
        }
        #endregion

        /// <summary>
        /// Sort keys stored through the OrderBy property, whose initial value is Id.
        /// </summary>
        public enum OrderByType {
            /// <summary>[None]　並べ替えをしない　※取得速度優先</summary>
            None = 0,
            /// <summary>[Id]　Idで並べ替え</summary>
            Id = 1,
            /// <summary>[Date]　日付で並べ替え</summary>
            Date = 2,
            /// <summary>
            /// DateAndNumber is an alias with the same value 2 as Date, so code reading the value
            /// cannot tell the two apart, and a switch cannot list both as separate case labels.
            /// </summary>
            DateAndNumber = Date,
        }

    }
}
