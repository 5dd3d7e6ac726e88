/*
 * Holds the search conditions for journal header records. Each searchable field has a single
 * value, a list of values and a WhereQueryOperator, and there is also a sort key and a sort
 * direction. Setting a value or a list through its property fills in a default operator, Equal or
 * Between, but only while the operator is still None. Validate runs the BEJournalHeader field
 * checks on the single values and on the list elements, stores any messages in m_InvalidMessage
 * and returns whether all of them passed; GetInvalidMessage later returns that stored text.
 * AdjastFromTo and AdjustConditionDateTime rewrite stored values in place: the first sorts the
 * number list, the second widens the input and update date-times to whole-day bounds and throws
 * TormetoBCException for operator and count combinations it does not accept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳ヘッダ条件クラス：Entityクラスの検索条件を保持するためのクラス
    /// </summary>
    [Serializable]
    internal class BEJournalHeaderCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region バリデート
        /// <summary>
        /// 項目に対する制約条件を検査します。
        /// </summary>
        /// <returns>制約条件に反する項目がなければ、True。</returns>
        public bool Validate()
        {
            // The builder gathers the result of every field helper, so one call reports every
            // failing field instead of stopping at the first. Each helper returns at most one
            // message, or an empty string when its field passes.
            StringBuilder invalidMessage =  new StringBuilder();

            // 各項目のエラーチェック結果を取得
            m_InvalidMessage = string.Empty;
            // The reset just above runs before any check. Without it, a message from an earlier
            // failing call would survive a later call that passes. Messages are appended with no
            // separator, in this fixed order, so GetInvalidMessage returns their plain
            // concatenation.
            invalidMessage.Append(ValidateId());
            invalidMessage.Append(ValidateMgrId());
            // Date is the only field here whose unset marker is IntDate.Empty rather than 0.
            invalidMessage.Append(ValidateDate());
            invalidMessage.Append(ValidateNumber());
            // State and the four fields checked after it are always validated, even at their
            // default values. The numeric and date fields skip their single check when they hold 0
            // or IntDate.Empty.
            invalidMessage.Append(ValidateState());

            // This helper and the next two, plus ValidateJournalAllocationId, use a shared
            // delegate. They pass their lists to ConditionValidator.ValidateCollection instead of
            // scanning them inline with FindIndex.
            invalidMessage.Append(ValidateInputAreaUserId());
            invalidMessage.Append(ValidateInputUserMgrId());
            invalidMessage.Append(ValidateInputUserBuGroupId());
            invalidMessage.Append(ValidateJournalAllocationId());
            // InputProgramClass, InputMode, AuxiliaryInputMode and InputModuleName hold enum or
            // string values that have no unset marker in this code, so their single checks run
            // without a guard.
            invalidMessage.Append(ValidateInputProgramClass());

            invalidMessage.Append(ValidateInputMode());
            invalidMessage.Append(ValidateAuxiliaryInputMode());
            invalidMessage.Append(ValidateInputModuleName());
            // The five approver helpers are identical except for the field and the BEJournalHeader
            // method they call.
            invalidMessage.Append(ValidateApprovalAreaUserId1());
            invalidMessage.Append(ValidateApprovalAreaUserId2());

            // Eighteen helpers are called in all. JournalClass, InputDateTime and UpdateTime
            // conditions are not examined by Validate.
            invalidMessage.Append(ValidateApprovalAreaUserId3());
            invalidMessage.Append(ValidateApprovalAreaUserId4());
            invalidMessage.Append(ValidateApprovalAreaUserId5());
                                            
            // A nonempty builder means at least one helper returned text. Only then is
            // m_InvalidMessage overwritten, so after a passing call it keeps the empty string
            // assigned before the checks.
            if (0 < invalidMessage.Length)
            {
                // 無効入力メッセージを格納
                m_InvalidMessage = invalidMessage.ToString();
                // The return value is the only signal of failure; the details are read afterwards
                // through GetInvalidMessage.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Idがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateId()
        {
            // errMsg starts empty and changes only when a check throws TormetoBEException. The
            // anonymous method further down writes into it through the closure, which is how a
            // list failure reaches the return statement.
            string errMsg = string.Empty;

            // 単一チェック
            if (Id != 0)
            {
                // An Id of 0 is the field's default and is treated as unset, so only a nonzero Id
                // goes to BEJournalHeader.ValidateId. If that value is rejected, the method
                // returns a single-value message at once and never looks at IdCollection.
                try
                {
                    // Idの単項目チェックを呼出します。
                    BEJournalHeader.ValidateId(Id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // CreateConditionErrorMessageSingle is used for the scalar and
                    // CreateConditionErrorMessageIndividual for list elements, so the message
                    // shows which of the two was rejected.
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            // The field initializer creates an empty list, so the list is null only if a caller
            // assigned null to IdCollection. That case ends the check with errMsg, which is still
            // empty at this point.
            if (null == IdCollection)
            {
                return errMsg;
            }

            // 複数チェック
            IdCollection.FindIndex(delegate(int id)
            {
                // FindIndex works here as a loop with early exit. The predicate returns true at
                // the first element whose check throws, and that stops the scan. The returned
                // index is discarded, so the message survives only through errMsg. With three
                // elements where the second fails, the third is never checked and the message
                // describes the second.
                try
                {
                    BEJournalHeader.ValidateId(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    // Returning true ends the FindIndex scan at this element, so a field produces
                    // at most one list message however many elements would fail.
                    return true;
                }

                // No exception means this element passed and the scan moves on. An empty list
                // never runs the predicate, which leaves errMsg empty.
                return false;
            }
            );
            
            // Reaching this point means the scalar passed or was unset. The value is empty, or
            // holds the message from the first rejected list element.
            return errMsg;
        }

        /// <summary>
        /// グループ呼出IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateMgrId()
        {
            // グループ呼出IDのエラーチェックメソッドをメソッドポインタに設定
            Action<int> validateMethod = (delegate(int mgrId)
                {
                    // One delegate serves both the single check and
                    // ConditionValidator.ValidateCollection, so the scalar and every list element
                    // reach BEJournalHeader.ValidateMgrId with the same extra arguments.
                    BEJournalHeader.ValidateMgrId(mgrId, true, null);
                }
            );

            // 単一チェックを行う
            if (MgrId != 0)
            {
                // An MgrId of 0 skips this block as unset. Only TormetoBEException becomes a
                // message; any other exception raised by the check propagates out of this method
                // and out of Validate.
                try
                {
                    // グループ呼出ID の単項目チェックを呼出します。
                    validateMethod(MgrId);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // エラーチェックを行い結果を返却
            return ConditionValidator.ValidateCollection(MgrIdCollection, validateMethod);
        }

        /// <summary>
        /// 日付がエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateDate()
        {
            // Follows the pattern of ValidateId with IntDate values. The scalar counts as unset
            // when it equals IntDate.Empty, not 0.
            string errMsg = string.Empty;

            // 単一チェック
            if (IntDate.Empty != Date)
            {
                // A rejected Date returns immediately. DateCollection is examined only when Date
                // is unset or passes its check.
                try
                {
                    // 日付の単項目チェックを呼出します。
                    BEJournalHeader.ValidateDate(Date, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            // A null DateCollection, which only a caller assignment can produce, ends the method
            // with no message.
            if (null == DateCollection)
            {
                return errMsg;
            }

            // 複数チェック
            DateCollection.FindIndex(delegate(IntDate date)
            {
                // Each IntDate element is checked in list order until the first rejection. The
                // closure stores that element's message in errMsg, and returning true stops
                // FindIndex.
                try
                {
                    // 日付の単項目チェックを呼出します。
                    BEJournalHeader.ValidateDate(date, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            // The result is empty when every checked value passed.
            return errMsg;
        }
        /// <summary>
        /// 番号がエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateNumber()
        {
            // A Number of 0 is treated as unset. Otherwise this follows ValidateId: early return
            // on a bad scalar, then the list is checked up to its first failure.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != Number)
            {
                // Only TormetoBEException is converted; a scalar failure means NumberCollection is
                // not examined at all.
                try
                {
                    // 番号の単項目チェックを呼出します。
                    BEJournalHeader.ValidateNumber(Number, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            // NumberCollection is null only after a caller assigns null. AdjastFromTo applies the
            // same null test before sorting.
            if (null == NumberCollection)
            {
                return errMsg;
            }

            // 複数チェック
            NumberCollection.FindIndex(delegate(int number)
            {
                // The first rejected number stops the scan, and its message is kept through
                // errMsg.
                try
                {
                    // 番号の単項目チェックを呼出します。
                    BEJournalHeader.ValidateNumber(number, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }
        /// <summary>
        /// 状態がエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateState()
        {
            // Unlike the numeric fields, this method has no unset guard. State is always passed to
            // BEJournalHeader.ValidateState, so a condition that never set State still has its
            // default JournalState value checked, and a rejection of that value keeps the list
            // from being examined.
            string errMsg = string.Empty;

            // 単一チェック
            try
            {
                // 状態の単項目チェックを呼出します。
                BEJournalHeader.ValidateState(State, true, null);
            }
            catch (TormetoBEException e)
            {
                // エラーメッセージを返します。
                errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                return errMsg;
            }

            // A null list returns the empty errMsg, because the scalar passed to reach this line.
            if (null == StateCollection)
            {
                return errMsg;
            }

            // 複数チェック
            StateCollection.FindIndex(delegate(JournalState state)
            {
                // Each JournalState element is checked in order until the first one that throws.
                try
                {
                    // 状態の単項目チェックを呼出します。
                    BEJournalHeader.ValidateState(state, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }


        /// <summary>
        /// 入力者区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputAreaUserId()
        {
            // 入力者区分IDのエラーチェックメソッドをメソッドポインタに設定
            Action<int> validateMethod = (delegate(int inputAreaUserId)
            {
                // As in ValidateMgrId, this delegate is shared by the scalar check and by
                // ConditionValidator.ValidateCollection. The list result is built by that helper
                // rather than by the FindIndex closure used in the other methods.
                BEJournalHeader.ValidateInputAreaUserId(inputAreaUserId, true, null);
            }
            );

            // 単一チェックを行う
            if (0 != InputAreaUserId)
            {
                // Runs only for a nonzero InputAreaUserId. A rejection returns the single-value
                // message and skips InputAreaUserIdCollection.
                try
                {
                    // 入力者区分ID の単項目チェックを呼出します。
                    validateMethod(InputAreaUserId);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // エラーチェックを行い結果を返却
            return ConditionValidator.ValidateCollection(InputAreaUserIdCollection, validateMethod);
        }

        /// <summary>
        /// 入力者のグループ呼出IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputUserMgrId()
        {
            // 入力者のグループ呼出IDのエラーチェックメソッドをメソッドポインタに設定
            Action<int> validateMethod = (delegate(int inputUserMgrId)
            {
                // Same shape as ValidateInputAreaUserId, with 0 meaning InputUserMgrId is unset.
                BEJournalHeader.ValidateInputUserMgrId(inputUserMgrId, true, null);
            }
            );

            // 単一チェックを行う
            if (0 != InputUserMgrId)
            {
                // A TormetoBEException from the scalar check ends the method here, so the list
                // check below is reached only after a pass or an unset value.
                try
                {
                    // 入力者のグループ呼出ID の単項目チェックを呼出します。
                    validateMethod(InputUserMgrId);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // エラーチェックを行い結果を返却
            return ConditionValidator.ValidateCollection(InputUserMgrIdCollection, validateMethod);
        }

        /// <summary>
        /// 入力者の個人グループ呼出IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputUserBuGroupId()
        {
            // 入力者の個人グループ呼出IDのエラーチェックメソッドをメソッドポインタに設定
            Action<int> validateMethod = (delegate(int inputUserBuGroupId)
            {
                // Same shape again for InputUserBuGroupId; the delegate is reused for the scalar
                // and for ConditionValidator.ValidateCollection.
                BEJournalHeader.ValidateInputUserBuGroupId(inputUserBuGroupId, true, null);
            }
            );

            // 単一チェックを行う
            if (0 != InputUserBuGroupId)
            {
                // A nonzero InputUserBuGroupId that fails returns its message without looking at
                // the list.
                try
                {
                    // 入力者の個人グループ呼出ID の単項目チェックを呼出します。
                    validateMethod(InputUserBuGroupId);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // エラーチェックを行い結果を返却
            return ConditionValidator.ValidateCollection(InputUserBuGroupIdCollection, validateMethod);
        }

        /// <summary>
        /// 仕訳割当IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateJournalAllocationId()
        {
            // 仕訳割当IDのエラーチェックメソッドをメソッドポインタに設定
            Action<int> validateMethod = (delegate(int jorualAllocationId)
            {
                // Shared check for the JournalAllocationId scalar and list, passed to
                // BEJournalHeader.ValidateJournalAllocationId.
                BEJournalHeader.ValidateJournalAllocationId(jorualAllocationId, true, null);
            }
            );

            // 単一チェックを行う
            if (JournalAllocationId != 0)
            {
                // JournalAllocationId 0 is skipped as unset; any other value is checked before the
                // list.
                try
                {
                    // 仕訳割当ID の単項目チェックを呼出します。
                    validateMethod(JournalAllocationId);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    return MessageTool.CreateConditionErrorMessageSingle(e);
                }
            }

            // エラーチェックを行い結果を返却
            return ConditionValidator.ValidateCollection(JournalAllocationIdCollection, validateMethod);
        }

        /// <summary>
        /// 入力プログラム区分がエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputProgramClass()
        {
            // Always validates InputProgramClass, including its default value. It then scans
            // InputProgramClassCollection element by element until the first TormetoBEException.
            string errMsg = string.Empty;

            // 単一チェック
            try
            {
                // 入力プログラム区分の単項目チェックを呼出します。
                BEJournalHeader.ValidateInputProgramClass(InputProgramClass, true, null);
            }
            catch (TormetoBEException e)
            {
                // エラーメッセージを返します。
                errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                return errMsg;
            }

            // A null list yields no message because the scalar has already passed at this point.
            if (null == InputProgramClassCollection)
            {
                return errMsg;
            }

            // 複数チェック
            InputProgramClassCollection.FindIndex(delegate(InputProgramClass inputProgramClass)
            {
                // The first rejected InputProgramClass element sets errMsg and stops FindIndex.
                try
                {
                    // 入力プログラム区分の単項目チェックを呼出します。
                    BEJournalHeader.ValidateInputProgramClass(inputProgramClass, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 入力モードがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputMode()
        {
            // Same unguarded pattern for InputMode: the scalar is always checked, then
            // InputModeCollection up to its first failure.
            string errMsg = string.Empty;

            // 単一チェック
            try
            {
                // 入力モードの単項目チェックを呼出します。
                BEJournalHeader.ValidateInputMode(InputMode, true, null);
            }
            catch (TormetoBEException e)
            {
                // エラーメッセージを返します。
                errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                return errMsg;
            }

            if (null == InputModeCollection)
            {
                return errMsg;
            }

            // 複数チェック
            InputModeCollection.FindIndex(delegate(JournalInputMode inputMode)
            {
                // Each JournalInputMode element goes through BEJournalHeader.ValidateInputMode
                // until one throws.
                try
                {
                    // 入力モードの単項目チェックを呼出します。
                    BEJournalHeader.ValidateInputMode(inputMode, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 補助元帳入力モードがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateAuxiliaryInputMode()
        {
            // Same unguarded pattern for AuxiliaryInputMode and its list.
            string errMsg = string.Empty;

            // 単一チェック
            try
            {
                // 補助元帳入力モードの単項目チェックを呼出します。
                BEJournalHeader.ValidateAuxiliaryInputMode(AuxiliaryInputMode, true, null);
            }
            catch (TormetoBEException e)
            {
                // エラーメッセージを返します。
                errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                return errMsg;
            }

            if (null == AuxiliaryInputModeCollection)
            {
                return errMsg;
            }

            // 複数チェック
            AuxiliaryInputModeCollection.FindIndex(delegate(AuxiliaryInputMode mode)
            {
                // The first AuxiliaryInputMode element that throws decides the message; later
                // elements are not checked.
                try
                {
                    // 補助元帳入力モードの単項目チェックを呼出します。
                    BEJournalHeader.ValidateAuxiliaryInputMode(mode, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 入力モジュール名がエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateInputModuleName()
        {
            // The scalar check receives InputModuleName through its getter, which turns a null
            // field into string.Empty, so the check always gets a string. Elements of
            // InputModuleNameCollection get no such substitution and are passed as stored, null
            // included.
            string errMsg = string.Empty;

            // 単一チェック
            try
            {
                // 入力モジュール名の単項目チェックを呼出します。
                BEJournalHeader.ValidateInputModuleName(InputModuleName, true, null);
            }
            catch (TormetoBEException e)
            {
                // エラーメッセージを返します。
                errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                return errMsg;
            }

            if (null == InputModuleNameCollection)
            {
                return errMsg;
            }

            // 複数チェック
            InputModuleNameCollection.FindIndex(delegate(string inputModuleName)
            {
                // A null element reaches BEJournalHeader.ValidateInputModuleName unchanged.
                try
                {
                    // 入力モジュール名の単項目チェックを呼出します。
                    BEJournalHeader.ValidateInputModuleName(inputModuleName, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 承認者1区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateApprovalAreaUserId1()
        {
            // ApprovalAreaUserId1 is checked only when nonzero; its list is then scanned up to the
            // first failure, as in ValidateId.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != ApprovalAreaUserId1)
            {
                // A rejected scalar returns at once, leaving ApprovalAreaUserId1Collection
                // unexamined.
                try
                {
                    // 承認者1区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId1(ApprovalAreaUserId1, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            if (null == ApprovalAreaUserId1Collection)
            {
                return errMsg;
            }

            // 複数チェック
            ApprovalAreaUserId1Collection.FindIndex(delegate(int id)
            {
                // The closure keeps the message of the first failing element in errMsg.
                try
                {
                    // 承認者1区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId1(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 承認者2区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateApprovalAreaUserId2()
        {
            // Same logic for approver slot 2, with 0 meaning unset.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != ApprovalAreaUserId2)
            {
                try
                {
                    // 承認者区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId2(ApprovalAreaUserId2, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            if (null == ApprovalAreaUserId2Collection)
            {
                return errMsg;
            }

            // 複数チェック
            ApprovalAreaUserId2Collection.FindIndex(delegate(int id)
            {
                // The first element rejected by ValidateApprovalAreaUserId2 ends the scan.
                try
                {
                    // 承認者2区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId2(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 承認者3区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateApprovalAreaUserId3()
        {
            // Same logic for approver slot 3.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != ApprovalAreaUserId3)
            {
                try
                {
                    // 承認者3区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId3(ApprovalAreaUserId3, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            if (null == ApprovalAreaUserId3Collection)
            {
                return errMsg;
            }

            // 複数チェック
            ApprovalAreaUserId3Collection.FindIndex(delegate(int id)
            {
                // The first element rejected by ValidateApprovalAreaUserId3 ends the scan.
                try
                {
                    // 承認者3区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId3(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 承認者4区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateApprovalAreaUserId4()
        {
            // Same logic for approver slot 4.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != ApprovalAreaUserId4)
            {
                try
                {
                    // 承認者4区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId4(ApprovalAreaUserId4, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            if (null == ApprovalAreaUserId4Collection)
            {
                return errMsg;
            }

            // 複数チェック
            ApprovalAreaUserId4Collection.FindIndex(delegate(int id)
            {
                // The first element rejected by ValidateApprovalAreaUserId4 ends the scan.
                try
                {
                    // 承認者4区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId4(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }

        /// <summary>
        /// 承認者5区分IDがエラーチェックに反していないかをチェックします。  
        /// </summary>
        /// <returns>エラーメッセージ。エラーがなければ空文字列を返す</returns>
        private string ValidateApprovalAreaUserId5()
        {
            // Same logic for approver slot 5, the last helper that Validate calls.
            string errMsg = string.Empty;

            // 単一チェック
            if (0 != ApprovalAreaUserId5)
            {
                try
                {
                    // 承認者区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId5(ApprovalAreaUserId5, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
                    return errMsg;
                }
            }

            if (null == ApprovalAreaUserId5Collection)
            {
                return errMsg;
            }

            // 複数チェック
            ApprovalAreaUserId5Collection.FindIndex(delegate(int id)
            {
                // The first element rejected by ValidateApprovalAreaUserId5 ends the scan; the
                // returned index is not used.
                try
                {
                    // 承認者5区分IDの単項目チェックを呼出します。
                    BEJournalHeader.ValidateApprovalAreaUserId5(id, true, null);
                }
                catch (TormetoBEException e)
                {
                    // エラーメッセージを返します。
                    errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
                    return true;
                }

                return false;
            }
            );

            return errMsg;
        }
        #endregion

        #region フィールド変数

        /// <summary>
        /// Each condition is stored as three fields: a scalar value, a WhereQueryOperator that
        /// starts at the enum's default value, and a list. The property setters further down assign
        /// an operator only while it equals WhereQueryOperator.None.
        /// </summary>
        int m_Id;
        WhereQueryOperator m_IdOperator;

        /// <summary>
        /// The lists start empty rather than null, so the null checks in the validators and in
        /// AdjastFromTo only matter after a caller assigns null through a property.
        /// </summary>
        List<int> m_IdCollection = new List<int>();

        int m_MgrId;
        WhereQueryOperator m_MgrIdOperator;

        List<int> m_MgrIdCollection = new List<int>();

        /// <summary>
        /// m_Date starts at the default IntDate value. ValidateDate compares it with IntDate.Empty
        /// to decide whether the scalar is set.
        /// </summary>
        IntDate m_Date;
        WhereQueryOperator m_DateOperator;

        List<IntDate> m_DateCollection = new List<IntDate>();

        int m_Number;
        WhereQueryOperator m_NumberOperator;

        List<int> m_NumberCollection = new List<int>();

        /// <summary>
        /// The JournalClass condition can be set, but no Validate helper or adjustment method reads
        /// it.
        /// </summary>
        JournalClass m_JournalClass;
        WhereQueryOperator m_JournalClassOperator;

        List<JournalClass> m_JournalClassCollection = new List<JournalClass>();

        JournalState m_State;
        WhereQueryOperator m_StateOperator;

        List<JournalState> m_StateCollection = new List<JournalState>();

        /// <summary>
        /// m_InputDateTime and m_UpdateTime, with their lists, are the only values that
        /// AdjustConditionDateTime rewrites.
        /// </summary>
        DateTime m_InputDateTime;
        WhereQueryOperator m_InputDateTimeOperator;

        List<DateTime> m_InputDateTimeCollection = new List<DateTime>();

        int m_InputAreaUserId;
        WhereQueryOperator m_InputAreaUserIdOperator;

        List<int> m_InputAreaUserIdCollection = new List<int>();

        int m_InputUserMgrId;
        WhereQueryOperator m_InputUserMgrIdOperator;

        List<int> m_InputUserMgrIdCollection = new List<int>();

        int m_InputUserBuGroupId;
        WhereQueryOperator m_InputUserBuGroupIdOperator;

        List<int> m_InputUserBuGroupIdCollection = new List<int>();

        /// <summary>
        /// The InputProgramClass scalar is validated even at its default value, because
        /// ValidateInputProgramClass has no unset guard.
        /// </summary>
        InputProgramClass m_InputProgramClass;
        WhereQueryOperator m_InputProgramClassOperator;

        List<InputProgramClass> m_InputProgramClassCollection = new List<InputProgramClass>();

        int m_JournalAllocationId;
        WhereQueryOperator m_JournalAllocationIdOperator;

        List<int> m_JournalAllocationIdCollection = new List<int>();

        JournalInputMode m_InputMode;
        WhereQueryOperator m_InputModeOperator;

        List<JournalInputMode> m_InputModeCollection = new List<JournalInputMode>();

        AuxiliaryInputMode m_AuxiliaryInputMode;
        WhereQueryOperator m_AuxiliaryInputModeOperator;

        List<AuxiliaryInputMode> m_AuxiliaryInputModeCollection = new List<AuxiliaryInputMode>();

        /// <summary>
        /// m_InputModuleName may be null. The InputModuleName getter hides that by returning
        /// string.Empty.
        /// </summary>
        string m_InputModuleName;
        WhereQueryOperator m_InputModuleNameOperator;

        List<string> m_InputModuleNameCollection = new List<string>();

        int m_ApprovalAreaUserId1;
        WhereQueryOperator m_ApprovalAreaUserId1Operator;

        List<int> m_ApprovalAreaUserId1Collection = new List<int>();

        int m_ApprovalAreaUserId2;
        WhereQueryOperator m_ApprovalAreaUserId2Operator;

        List<int> m_ApprovalAreaUserId2Collection = new List<int>();

        int m_ApprovalAreaUserId3;
        WhereQueryOperator m_ApprovalAreaUserId3Operator;

        List<int> m_ApprovalAreaUserId3Collection = new List<int>();

        int m_ApprovalAreaUserId4;
        WhereQueryOperator m_ApprovalAreaUserId4Operator;

        List<int> m_ApprovalAreaUserId4Collection = new List<int>();

        int m_ApprovalAreaUserId5;
        WhereQueryOperator m_ApprovalAreaUserId5Operator;

        List<int> m_ApprovalAreaUserId5Collection = new List<int>();

        /// <summary>
        /// m_UpdateTime and its list are adjusted in the second half of AdjustConditionDateTime,
        /// after the input date-time values.
        /// </summary>
        DateTime m_UpdateTime;
        WhereQueryOperator m_UpdateTimeOperator;

        List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

        // ソート順
        OrderByType m_OrderBy = OrderByType.Id;

        // 並び方向
        bool m_OrderByDirection = true;

        // エラーメッセージ
        string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ

        /// <summary>
        /// ID（1レコードを特定するための連番）項目に指定する条件。
        /// </summary>
        public int Id
        {
            // Returns the stored Id; 0 means unset to ValidateId.
            get { return m_Id; }
            set
            {
                // The value is stored before the operator test, and the operator test does not
                // depend on the value.
                m_Id = value;

                // 演算子の設定を行う
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    // Assigning Id moves IdOperator from None to Equal even when the value is 0.
                    // An operator already chosen, explicitly or by an earlier IdCollection
                    // assignment, is kept.
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ID（1レコードを特定するための連番）項目に指定する条件。
        /// </summary>
        public List<int> IdCollection
        {
            // The getter returns the live list. Calling Add on it bypasses the setter, so
            // IdOperator stays None unless it is set some other way.
            get { return m_IdCollection; }
            set
            {
                // The list is stored by reference, so later changes the caller makes to the same
                // list object show up in this condition.
                m_IdCollection = value;

                // 演算子の設定を行う
                if (m_IdOperator == WhereQueryOperator.None)
                {
                    // Assigning a list defaults the operator to Between, even when the list is
                    // empty or null.
                    m_IdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// ID（1レコードを特定するための連番）項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            // An explicit operator always wins: the value and list setters never overwrite
            // anything other than None.
            set { m_IdOperator = value; }
        }

        /// <summary>
        /// グループ呼出ID項目に指定する条件。
        /// </summary>
        public int MgrId
        {
            get { return m_MgrId; }
            // Setting MgrId to 7 and then assigning MgrIdCollection leaves MgrIdOperator at Equal,
            // because the first setter has already moved it off None.
            set
            {
                m_MgrId = value;

                // 演算子の設定を行う
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// グループ呼出ID項目に指定する条件。
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return m_MgrIdCollection; }
            // Assigning null is accepted here; ValidateMgrId then hands that null to
            // ConditionValidator.ValidateCollection.
            set
            {
                m_MgrIdCollection = value;

                // 演算子の設定を行う
                if (m_MgrIdOperator == WhereQueryOperator.None)
                {
                    m_MgrIdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// グループ呼出ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get { return m_MgrIdOperator; }
            set { m_MgrIdOperator = value; }
        }


        /// <summary>
        /// 日付項目に指定する条件。
        /// </summary>
        public IntDate Date
        {
            get { return m_Date; }
            // Assigning IntDate.Empty still switches DateOperator to Equal, although ValidateDate
            // treats that value as unset.
            set
            {
                m_Date = value;

                // 演算子の設定を行う
                if (m_DateOperator == WhereQueryOperator.None)
                {
                    m_DateOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 日付項目に指定する条件。
        /// </summary>
        public List<IntDate> DateCollection
        {
            get { return m_DateCollection; }
            // Between becomes the default only when no Date or operator was set first.
            set
            {
                m_DateCollection = value;

                // 演算子の設定を行う
                if (m_DateOperator == WhereQueryOperator.None)
                {
                    m_DateOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 日付項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator DateOperator
        {
            get { return m_DateOperator; }
            set { m_DateOperator = value; }
        }

        /// <summary>
        /// 番号項目に指定する条件。
        /// </summary>
        public int Number
        {
            get { return m_Number; }
            // Setting Number also fixes NumberOperator at Equal if it was None. AdjastFromTo then
            // leaves NumberCollection unsorted, because it sorts only under Between.
            set
            {
                m_Number = value;

                // 演算子の設定を行う
                if (m_NumberOperator == WhereQueryOperator.None)
                {
                    m_NumberOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 番号項目に指定する条件。
        /// </summary>
        public List<int> NumberCollection
        {
            get { return m_NumberCollection; }
            // Under Between, which this setter supplies by default, AdjastFromTo sorts this list
            // in place.
            set
            {
                m_NumberCollection = value;

                // 演算子の設定を行う
                if (m_NumberOperator == WhereQueryOperator.None)
                {
                    m_NumberOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 番号項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator NumberOperator
        {
            get { return m_NumberOperator; }
            set { m_NumberOperator = value; }
        }

        /// <summary>
        /// 伝票区分項目に指定する条件。
        /// </summary>
        public JournalClass JournalClass
        {
            get { return m_JournalClass; }
            // The JournalClass operator follows the same None-only defaulting as every other
            // field.
            set
            {
                m_JournalClass = value;

                // 演算子の設定を行う
                if (m_JournalClassOperator == WhereQueryOperator.None)
                {
                    m_JournalClassOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 伝票区分項目に指定する条件。
        /// </summary>
        public List<JournalClass> JournalClassCollection
        {
            get { return m_JournalClassCollection; }
            set
            {
                m_JournalClassCollection = value;

                // 演算子の設定を行う
                if (m_JournalClassOperator == WhereQueryOperator.None)
                {
                    m_JournalClassOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 伝票区分項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator JournalClassOperator
        {
            get { return m_JournalClassOperator; }
            set { m_JournalClassOperator = value; }
        }

        /// <summary>
        /// 状態項目に指定する条件。
        /// </summary>
        public JournalState State
        {
            get { return m_State; }
            // The State value is always validated, so even a default assigned here goes through
            // BEJournalHeader.ValidateState.
            set
            {
                m_State = value;

                // 演算子の設定を行う
                if (m_StateOperator == WhereQueryOperator.None)
                {
                    m_StateOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 状態項目に指定する条件。
        /// </summary>
        public List<JournalState> StateCollection
        {
            get { return m_StateCollection; }
            // A State list set first makes StateOperator Between; a later State assignment does
            // not change that.
            set
            {
                m_StateCollection = value;

                // 演算子の設定を行う
                if (m_StateOperator == WhereQueryOperator.None)
                {
                    m_StateOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 状態項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator StateOperator
        {
            get { return m_StateOperator; }
            set { m_StateOperator = value; }
        }


        /// <summary>
        /// 入力日時項目に指定する条件。
        /// </summary>
        public DateTime InputDateTime
        {
            get { return m_InputDateTime; }
            // Setting InputDateTime alone leaves InputDateTimeOperator at Equal, which
            // AdjustConditionDateTime rejects for a nonempty date, so a comparison operator must
            // be set before that call. AdjustConditionDateTime writes back through this setter,
            // and by then the operator is not None, so it stays as it is.
            set
            {
                m_InputDateTime = value;

                // 演算子の設定を行う
                if (m_InputDateTimeOperator == WhereQueryOperator.None)
                {
                    m_InputDateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力日時項目に指定する条件。
        /// </summary>
        public List<DateTime> InputDateTimeCollection
        {
            get { return m_InputDateTimeCollection; }
            // Between, the default given here, is the only operator AdjustConditionDateTime
            // accepts for a two-item list. A one-item list needs a comparison operator instead.
            set
            {
                m_InputDateTimeCollection = value;

                // 演算子の設定を行う
                if (m_InputDateTimeOperator == WhereQueryOperator.None)
                {
                    m_InputDateTimeOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力日時項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputDateTimeOperator
        {
            get { return m_InputDateTimeOperator; }
            // This operator chooses which day boundary AdjustConditionDateTime applies to both the
            // scalar and the list.
            set { m_InputDateTimeOperator = value; }
        }

        /// <summary>
        /// 入力者区分ID項目に指定する条件。
        /// </summary>
        public int InputAreaUserId
        {
            get { return m_InputAreaUserId; }
            // InputAreaUserId 0 is skipped by its validator but still triggers the Equal default
            // here.
            set
            {
                m_InputAreaUserId = value;

                // 演算子の設定を行う
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力者区分ID項目に指定する条件。
        /// </summary>
        public List<int> InputAreaUserIdCollection
        {
            get { return m_InputAreaUserIdCollection; }
            set
            {
                m_InputAreaUserIdCollection = value;

                // 演算子の設定を行う
                if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    m_InputAreaUserIdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力者区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputAreaUserIdOperator
        {
            get { return m_InputAreaUserIdOperator; }
            set { m_InputAreaUserIdOperator = value; }
        }

        /// <summary>
        /// 入力者のグループ呼出ID項目に指定する条件。
        /// </summary>
        public int InputUserMgrId
        {
            get { return m_InputUserMgrId; }
            // Same None-only defaulting for InputUserMgrId.
            set
            {
                m_InputUserMgrId = value;

                // 演算子の設定を行う
                if (m_InputUserMgrIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserMgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力者のグループ呼出ID項目に指定する条件。
        /// </summary>
        public List<int> InputUserMgrIdCollection
        {
            get { return m_InputUserMgrIdCollection; }
            set
            {
                m_InputUserMgrIdCollection = value;

                // 演算子の設定を行う
                if (m_InputUserMgrIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserMgrIdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力者のグループ呼出ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputUserMgrIdOperator
        {
            get { return m_InputUserMgrIdOperator; }
            set { m_InputUserMgrIdOperator = value; }
        }

        /// <summary>
        /// 入力者の個人グループ呼出ID項目に指定する条件。
        /// </summary>
        public int InputUserBuGroupId
        {
            get { return m_InputUserBuGroupId; }
            // Same None-only defaulting for InputUserBuGroupId.
            set
            {
                m_InputUserBuGroupId = value;

                // 演算子の設定を行う
                if (m_InputUserBuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserBuGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力者の個人グループ呼出ID項目に指定する条件。
        /// </summary>
        public List<int> InputUserBuGroupIdCollection
        {
            get { return m_InputUserBuGroupIdCollection; }
            set
            {
                m_InputUserBuGroupIdCollection = value;

                // 演算子の設定を行う
                if (m_InputUserBuGroupIdOperator == WhereQueryOperator.None)
                {
                    m_InputUserBuGroupIdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力者の個人グループ呼出ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputUserBuGroupIdOperator
        {
            get { return m_InputUserBuGroupIdOperator; }
            set { m_InputUserBuGroupIdOperator = value; }
        }

        /// <summary>
        /// 入力プログラム区分項目に指定する条件。
        /// </summary>
        public InputProgramClass InputProgramClass
        {
            get { return m_InputProgramClass; }
            // Same None-only defaulting; the stored InputProgramClass is always validated.
            set
            {
                m_InputProgramClass = value;

                // 演算子の設定を行う
                if (m_InputProgramClassOperator == WhereQueryOperator.None)
                {
                    m_InputProgramClassOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力プログラム区分項目に指定する条件。
        /// </summary>
        public List<InputProgramClass> InputProgramClassCollection
        {
            get { return m_InputProgramClassCollection; }
            set
            {
                m_InputProgramClassCollection = value;

                // 演算子の設定を行う
                if (m_InputProgramClassOperator == WhereQueryOperator.None)
                {
                    m_InputProgramClassOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力プログラム区分項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputProgramClassOperator
        {
            get { return m_InputProgramClassOperator; }
            set { m_InputProgramClassOperator = value; }
        }


        /// <summary>
        /// 仕訳割当ID項目に指定する条件。
        /// </summary>
        public int JournalAllocationId
        {
            get { return m_JournalAllocationId; }
            // Same None-only defaulting for JournalAllocationId.
            set
            {
                m_JournalAllocationId = value;

                // 演算子の設定を行う
                if (m_JournalAllocationIdOperator == WhereQueryOperator.None)
                {
                    m_JournalAllocationIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 仕訳割当ID項目に指定する条件。
        /// </summary>
        public List<int> JournalAllocationIdCollection
        {
            get { return m_JournalAllocationIdCollection; }
            set
            {
                m_JournalAllocationIdCollection = value;

                // 演算子の設定を行う
                if (m_JournalAllocationIdOperator == WhereQueryOperator.None)
                {
                    m_JournalAllocationIdOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 仕訳割当ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator JournalAllocationIdOperator
        {
            get { return m_JournalAllocationIdOperator; }
            set { m_JournalAllocationIdOperator = value; }
        }

        /// <summary>
        /// 入力モード項目に指定する条件。
        /// </summary>
        public JournalInputMode InputMode
        {
            get { return m_InputMode; }
            // Same None-only defaulting for InputMode.
            set
            {
                m_InputMode = value;

                // 演算子の設定を行う
                if (m_InputModeOperator == WhereQueryOperator.None)
                {
                    m_InputModeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力モード項目に指定する条件。
        /// </summary>
        public List<JournalInputMode> InputModeCollection
        {
            get { return m_InputModeCollection; }
            set
            {
                m_InputModeCollection = value;

                // 演算子の設定を行う
                if (m_InputModeOperator == WhereQueryOperator.None)
                {
                    m_InputModeOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力モード項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputModeOperator
        {
            get { return m_InputModeOperator; }
            set { m_InputModeOperator = value; }
        }

        /// <summary>
        /// 補助元帳入力モード項目に指定する条件。
        /// </summary>
        public AuxiliaryInputMode AuxiliaryInputMode
        {
            get { return m_AuxiliaryInputMode; }
            // Same None-only defaulting for AuxiliaryInputMode.
            set
            {
                m_AuxiliaryInputMode = value;

                // 演算子の設定を行う
                if (m_AuxiliaryInputModeOperator == WhereQueryOperator.None)
                {
                    m_AuxiliaryInputModeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 補助元帳入力モード項目に指定する条件。
        /// </summary>
        public List<AuxiliaryInputMode> AuxiliaryInputModeCollection
        {
            get { return m_AuxiliaryInputModeCollection; }
            set
            {
                m_AuxiliaryInputModeCollection = value;

                // 演算子の設定を行う
                if (m_AuxiliaryInputModeOperator == WhereQueryOperator.None)
                {
                    m_AuxiliaryInputModeOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 補助元帳入力モード項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator AuxiliaryInputModeOperator
        {
            get { return m_AuxiliaryInputModeOperator; }
            set { m_AuxiliaryInputModeOperator = value; }
        }

        /// <summary>
        /// 入力モジュール名項目に指定する条件。
        /// </summary>
        public string InputModuleName
        {
            // A null field is returned as string.Empty, so neither callers nor
            // ValidateInputModuleName get null from this getter.
            get { return (null != m_InputModuleName) ? m_InputModuleName : string.Empty; }
            set
            {
                // Null is stored as given, and the Equal default still applies.
                m_InputModuleName = value;

                // 演算子の設定を行う
                if (m_InputModuleNameOperator == WhereQueryOperator.None)
                {
                    m_InputModuleNameOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 入力モジュール名項目に指定する条件。
        /// </summary>
        public List<string> InputModuleNameCollection
        {
            get { return m_InputModuleNameCollection; }
            set
            {
                // Null entries inside this list are kept as they are and reach the validator
                // unchanged.
                m_InputModuleNameCollection = value;

                // 演算子の設定を行う
                if (m_InputModuleNameOperator == WhereQueryOperator.None)
                {
                    m_InputModuleNameOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 入力モジュール名項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator InputModuleNameOperator
        {
            get { return m_InputModuleNameOperator; }
            set { m_InputModuleNameOperator = value; }
        }

        /// <summary>
        /// 承認者1区分ID項目に指定する条件。
        /// </summary>
        public int ApprovalAreaUserId1
        {
            get { return m_ApprovalAreaUserId1; }
            // Approver slot 1 follows the same pattern; slots 2 to 5 below repeat it with their
            // own fields.
            set
            {
                m_ApprovalAreaUserId1 = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId1Operator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認者1区分ID項目に指定する条件。
        /// </summary>
        public List<int> ApprovalAreaUserId1Collection
        {
            get { return m_ApprovalAreaUserId1Collection; }
            set
            {
                m_ApprovalAreaUserId1Collection = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId1Operator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 承認者1区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId1Operator
        {
            get { return m_ApprovalAreaUserId1Operator; }
            set { m_ApprovalAreaUserId1Operator = value; }
        }

        /// <summary>
        /// 承認者2区分ID項目に指定する条件。
        /// </summary>
        public int ApprovalAreaUserId2
        {
            get { return m_ApprovalAreaUserId2; }
            set
            {
                // Approver slot 2 value; 0 skips its validation but still sets Equal.
                m_ApprovalAreaUserId2 = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId2Operator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認者2区分ID項目に指定する条件。
        /// </summary>
        public List<int> ApprovalAreaUserId2Collection
        {
            get { return m_ApprovalAreaUserId2Collection; }
            set
            {
                m_ApprovalAreaUserId2Collection = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId2Operator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 承認者2区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId2Operator
        {
            get { return m_ApprovalAreaUserId2Operator; }
            set { m_ApprovalAreaUserId2Operator = value; }
        }

        /// <summary>
        /// 承認者3区分ID項目に指定する条件。
        /// </summary>
        public int ApprovalAreaUserId3
        {
            get { return m_ApprovalAreaUserId3; }
            set
            {
                // Approver slot 3 value, with the same defaulting.
                m_ApprovalAreaUserId3 = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId3Operator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認者3区分ID項目に指定する条件。
        /// </summary>
        public List<int> ApprovalAreaUserId3Collection
        {
            get { return m_ApprovalAreaUserId3Collection; }
            set
            {
                m_ApprovalAreaUserId3Collection = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId3Operator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 承認者3区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId3Operator
        {
            get { return m_ApprovalAreaUserId3Operator; }
            set { m_ApprovalAreaUserId3Operator = value; }
        }

        /// <summary>
        /// 承認者4区分ID項目に指定する条件。
        /// </summary>
        public int ApprovalAreaUserId4
        {
            get { return m_ApprovalAreaUserId4; }
            set
            {
                // Approver slot 4 value, with the same defaulting.
                m_ApprovalAreaUserId4 = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId4Operator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認者４区分ID項目に指定する条件。
        /// </summary>
        public List<int> ApprovalAreaUserId4Collection
        {
            get { return m_ApprovalAreaUserId4Collection; }
            set
            {
                m_ApprovalAreaUserId4Collection = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId4Operator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 承認者４区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId4Operator
        {
            get { return m_ApprovalAreaUserId4Operator; }
            set { m_ApprovalAreaUserId4Operator = value; }
        }

        /// <summary>
        /// 承認者５区分ID項目に指定する条件。
        /// </summary>
        public int ApprovalAreaUserId5
        {
            get { return m_ApprovalAreaUserId5; }
            set
            {
                // Approver slot 5 value, with the same defaulting.
                m_ApprovalAreaUserId5 = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId5Operator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 承認者５区分ID項目に指定する条件。
        /// </summary>
        public List<int> ApprovalAreaUserId5Collection
        {
            get { return m_ApprovalAreaUserId5Collection; }
            set
            {
                m_ApprovalAreaUserId5Collection = value;

                // 演算子の設定を行う
                if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None)
                {
                    m_ApprovalAreaUserId5Operator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 承認者５区分ID項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator ApprovalAreaUserId5Operator
        {
            get { return m_ApprovalAreaUserId5Operator; }
            set { m_ApprovalAreaUserId5Operator = value; }
        }

        /// <summary>
        /// 更新日時項目に指定する条件。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                // As with InputDateTime, a lone UpdateTime leaves the operator at Equal, which
                // AdjustConditionDateTime rejects for a nonempty value.
                m_UpdateTime = value;

                // 演算子の設定を行う
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 更新日時項目に指定する条件。
        /// </summary>
        public List<DateTime> UpdateTimeCollection
        {
            get { return m_UpdateTimeCollection; }
            set
            {
                // Between suits a two-item UpdateTime range in AdjustConditionDateTime; one item
                // needs a comparison operator.
                m_UpdateTimeCollection = value;

                // 演算子の設定を行う
                if (m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    m_UpdateTimeOperator = WhereQueryOperator.Between;
                }
            }
        }

        /// <summary>
        /// 更新日時項目に指定する演算子。
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// ソート順項目に指定する値。
        /// </summary>
        public OrderByType OrderBy
        {
            // The field initializer makes OrderByType.Id the sort key until this is set.
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// ソート方向項目に指定する値。
        /// </summary>
        public bool OrderByDirection
        {
            // Starts as true from the field initializer; no code here reads it.
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// BEJournalHeaderCondition のシリアライズ可能な新しいインスタンスを初期化します。
        /// </summary>
        public BEJournalHeaderCondition()
        {
        }

        /// <summary>
        /// 指定されたBEJournalHeaderのIdで初期化された BEJournalHeaderCondition のインスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue"></param>
        public BEJournalHeaderCondition(BEJournalHeader entityValue)
        {
            // Goes through the Id setter, so IdOperator becomes Equal and the condition matches
            // that single Id. A null entityValue raises NullReferenceException here.
            this.Id = entityValue.Id;
        }
        #endregion

        #region インターフェース
        /// <summary>
        /// 無効入力のエラーメッセージを取得します。
        /// </summary>
        /// <returns>
        /// 無効入力のエラーメッセージ。入力値が正常の場合は空文字を返します。
        /// </returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the most recent Validate call. It is empty before any
            // call and after a passing one; otherwise it holds the concatenated messages.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 指定されたBEJournalHeaderConditionクラスのディープコピーを作成して、型安全な方法で複製クラスにコピーします。
        /// </summary>
        /// <param name="obj">複製先クラスのインスタンス</param>
        public void CopyTo(BEJournalHeaderCondition obj)
        {
            // The copying itself is done by BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 指定されたBEJournalHeaderConditionクラスのディープコピーを作成して、複製したクラスを返します。
        /// </summary>
        public new BEJournalHeaderCondition Clone()
        {
            // The cast assumes base.Clone returns a BEJournalHeaderCondition; any other runtime
            // type raises InvalidCastException.
            return (BEJournalHeaderCondition) base.Clone();
        }
        #endregion

        #region 並び替え用構造体
        /// <summary>
        /// Sort keys for the search. None is 0, so it is also the value of an uninitialized
        /// OrderByType, but m_OrderBy starts at Id.
        /// </summary>
        public enum OrderByType
        {
            //なし
            None = 0,
            //Id
            Id = 1,
            //日付
            Date = 2,
        }
        #endregion

        /// <summary>
        /// 条件設定を調整します。
        /// </summary>
        internal void AdjastFromTo()
        {
            // Sorts NumberCollection ascending, but only under Between, so a list given as {30,
            // 10} becomes {10, 30} with the smaller bound first. Other operators, a null list and
            // every other list are left as they are.
            if (m_NumberOperator == (WhereQueryOperator.Between) && null != NumberCollection)
            {
                // The sort works in place on the stored reference, so the list object the caller
                // assigned is reordered too.
                NumberCollection.Sort();
            }
        }

        /// <summary>
        /// 各条件値を追加調整します。
        /// </summary>
        /// <remarks>
        ///  ・入力者入力日時
        ///  ・更新日時
        /// </remarks>
        public void AdjustConditionDateTime()
        {
            #region 入力者入力日時の調整
            // When the operator is None, the whole input date-time block is skipped, whatever
            // values are stored.
            if (m_InputDateTimeOperator != WhereQueryOperator.None)
            {
                // 入力日時
                if (!m_InputDateTime.IsEmpty())
                {
                    // The scalar is adjusted only when IsEmpty returns false for it, and the
                    // operator decides which end of the day it moves to.
                    switch (m_InputDateTimeOperator)
                    {
                        // WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Lessの場合
                        case WhereQueryOperator.GreaterOrEqual:
                        // GreaterOrEqual and Less both move the value to midnight: comparing with
                        // >= keeps the whole day, comparing with < drops it.
                        case WhereQueryOperator.Less:

                            // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                            this.InputDateTime = this.InputDateTime.AddHours(this.InputDateTime.Hour * -1);
                            // Traced for 14:35:20.250: the hour step gave 00:35:20.250, this
                            // minute step gives 00:00:20.250, the second step gives 00:00:00.250
                            // and the millisecond step gives 00:00:00.000. Each step reads the
                            // component left by the previous one, and the date never changes
                            // because only amounts already inside the day are subtracted.
                            this.InputDateTime = this.InputDateTime.AddMinutes(this.InputDateTime.Minute * -1);
                            this.InputDateTime = this.InputDateTime.AddSeconds(this.InputDateTime.Second * -1);
                            // Ticks finer than one millisecond are not part of Millisecond, so
                            // they remain after this subtraction.
                            this.InputDateTime = this.InputDateTime.AddMilliseconds(this.InputDateTime.Millisecond * -1);
                            break;

                        // WhereQueryOperator.Greater、WhereQueryOperator.LessOrEqualの場合
                        case WhereQueryOperator.Greater:
                        // Greater and LessOrEqual move the value to the last millisecond of its
                        // day: comparing with > excludes the whole day, comparing with <= includes
                        // it.
                        case WhereQueryOperator.LessOrEqual:

                            // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                            this.InputDateTime = this.InputDateTime.AddHours(23 - this.InputDateTime.Hour);
                            // Traced for 14:35:20.250: adding 9 hours gave 23:35:20.250, adding 24
                            // minutes gives 23:59:20.250, 39 seconds gives 23:59:59.250 and 749
                            // milliseconds gives 23:59:59.999, without crossing into the next day.
                            this.InputDateTime = this.InputDateTime.AddMinutes(59 - this.InputDateTime.Minute);
                            this.InputDateTime = this.InputDateTime.AddSeconds(59 - this.InputDateTime.Second);
                            this.InputDateTime = this.InputDateTime.AddMilliseconds(999 - this.InputDateTime.Millisecond);
                            break;

                        default:
                            // Equal, Between and any other operator end here when a nonempty
                            // scalar is stored. The throw comes before the input list and
                            // UpdateTime are touched.
                            throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                    }
                }

                // A null or empty list skips list handling. Counts of 1, 2 and more than 2 are
                // handled separately below.
                if (m_InputDateTimeCollection != null && m_InputDateTimeCollection.Count > 0)
                {
                    // A one-item list gets the same treatment as the scalar with the same
                    // operator, so the scalar and the list may both be adjusted in one call.
                    if (m_InputDateTimeCollection.Count == 1)
                    {
                        // DateTime is a value type, so each Add call returns a new value that must
                        // be written back through the list indexer. Element 0 keeps its position.
                        switch (m_InputDateTimeOperator)
                        {
                            // WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Lessの場合
                            case WhereQueryOperator.GreaterOrEqual:
                            case WhereQueryOperator.Less:
                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(this.InputDateTimeCollection[0].Hour * -1);
                                // Same midnight truncation as the scalar, applied one component at
                                // a time to element 0.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(this.InputDateTimeCollection[0].Minute * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(this.InputDateTimeCollection[0].Second * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(this.InputDateTimeCollection[0].Millisecond * -1);
                                break;

                            // WhereQueryOperator.Greater、WhereQueryOperator.LessOrEqualの場合
                            case WhereQueryOperator.Greater:
                            case WhereQueryOperator.LessOrEqual:
                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(23 - this.InputDateTimeCollection[0].Hour);
                                // Same end-of-day fill as the scalar, applied to element 0.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(59 - this.InputDateTimeCollection[0].Minute);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(59 - this.InputDateTimeCollection[0].Second);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(999 - this.InputDateTimeCollection[0].Millisecond);
                                break;

                            default:
                                // The same operator rule as for the scalar applies to a one-item
                                // list.
                                throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                        }
                    }
                    else if (this.m_InputDateTimeCollection.Count == 2)
                    {
                        // Two items must form a Between range; any other operator with two items
                        // throws in the else branch.
                        if (this.InputDateTimeOperator == WhereQueryOperator.Between)
                        {
                            // The smaller value becomes midnight of its day and the larger becomes
                            // the last millisecond of its day, but their positions in the list are
                            // not swapped. Traced: [0] at 18:00 on a later day and [1] at 09:00 on
                            // an earlier day take the else branch, giving [0] 23:59:59.999 and [1]
                            // 00:00:00.000.
                            if (this.InputDateTimeCollection[0] <= this.InputDateTimeCollection[1])
                            {
                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(this.InputDateTimeCollection[0].Hour * -1);
                                // Element 0 is the earlier or equal value here, so it is truncated
                                // to the start of its day.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(this.InputDateTimeCollection[0].Minute * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(this.InputDateTimeCollection[0].Second * -1);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(this.InputDateTimeCollection[0].Millisecond * -1);

                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddHours(23 - this.InputDateTimeCollection[1].Hour);
                                // Element 1 is the later value, so it is filled to the end of its
                                // day.
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMinutes(59 - this.InputDateTimeCollection[1].Minute);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddSeconds(59 - this.InputDateTimeCollection[1].Second);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMilliseconds(999 - this.InputDateTimeCollection[1].Millisecond);
                            }
                            else
                            {
                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddHours(23 - this.InputDateTimeCollection[0].Hour);
                                // In this branch element 0 is the later value, so it takes the
                                // end-of-day fill.
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMinutes(59 - this.InputDateTimeCollection[0].Minute);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddSeconds(59 - this.InputDateTimeCollection[0].Second);
                                this.InputDateTimeCollection[0] = this.InputDateTimeCollection[0].AddMilliseconds(999 - this.InputDateTimeCollection[0].Millisecond);


                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddHours(this.InputDateTimeCollection[1].Hour * -1);
                                // Element 1 is the earlier value in this branch and is truncated
                                // to midnight.
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMinutes(this.InputDateTimeCollection[1].Minute * -1);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddSeconds(this.InputDateTimeCollection[1].Second * -1);
                                this.InputDateTimeCollection[1] = this.InputDateTimeCollection[1].AddMilliseconds(this.InputDateTimeCollection[1].Millisecond * -1);

                            }
                        }
                        else
                        {
                            // Two values with a comparison operator or Equal are rejected, even
                            // though one value with those operators is accepted.
                            throw new TormetoBCException("日付を２つ指定する場合には、WhereQueryOperator.Between  のみ可能です。");
                        }
                    }
                    else if (this.m_InputDateTimeCollection.Count > 2)
                    {
                        // Three or more values always throw, whatever the operator.
                        throw new TormetoBCException("日付を３つ以上指定することはできません。");
                    }
                }
            }
            #endregion

            #region 更新日時の調整
            // The update block mirrors the input block and runs after it, so an exception here
            // leaves the input date-time values already adjusted.
            if (m_UpdateTimeOperator != WhereQueryOperator.None)
            {
                // 更新日時
                if (!m_UpdateTime.IsEmpty())
                {
                    // Only an UpdateTime for which IsEmpty returns false is moved to a day
                    // boundary.
                    switch (m_UpdateTimeOperator)
                    {
                        // WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Lessの場合
                        case WhereQueryOperator.GreaterOrEqual:
                        // GreaterOrEqual and Less move the value to midnight so the comparison
                        // covers or drops whole days.
                        case WhereQueryOperator.Less:

                            // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                            this.UpdateTime = this.UpdateTime.AddHours(this.UpdateTime.Hour * -1);
                            // For 08:10:05.500 the hour step gave 00:10:05.500, then minutes,
                            // seconds and milliseconds reduce it to 00:00:00.000 on the same date.
                            this.UpdateTime = this.UpdateTime.AddMinutes(this.UpdateTime.Minute * -1);
                            this.UpdateTime = this.UpdateTime.AddSeconds(this.UpdateTime.Second * -1);
                            this.UpdateTime = this.UpdateTime.AddMilliseconds(this.UpdateTime.Millisecond * -1);
                            break;

                        // WhereQueryOperator.Greater、WhereQueryOperator.LessOrEqualの場合
                        case WhereQueryOperator.Greater:
                        // Greater and LessOrEqual move the value to the last millisecond of the
                        // same day.
                        case WhereQueryOperator.LessOrEqual:

                            // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                            this.UpdateTime = this.UpdateTime.AddHours(23 - this.UpdateTime.Hour);
                            // For 08:10:05.500 adding 15 hours gave 23:10:05.500; minutes +49,
                            // seconds +54 and milliseconds +499 then give 23:59:59.999.
                            this.UpdateTime = this.UpdateTime.AddMinutes(59 - this.UpdateTime.Minute);
                            this.UpdateTime = this.UpdateTime.AddSeconds(59 - this.UpdateTime.Second);
                            this.UpdateTime = this.UpdateTime.AddMilliseconds(999 - this.UpdateTime.Millisecond);
                            break;

                        default:
                            // Equal, Between and other operators with a nonempty UpdateTime end
                            // here, after the input date-time values have already been changed.
                            throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                    }
                }

                // Null or empty lists skip this part; any other count is handled below.
                if (m_UpdateTimeCollection != null && m_UpdateTimeCollection.Count > 0)
                {
                    if (m_UpdateTimeCollection.Count == 1)
                    {
                        // A single listed update time follows the same operator rule as the
                        // scalar.
                        switch (m_UpdateTimeOperator)
                        {
                            // WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Lessの場合
                            case WhereQueryOperator.GreaterOrEqual:
                            case WhereQueryOperator.Less:
                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(this.UpdateTimeCollection[0].Hour * -1);
                                // Each step is written back through the indexer because DateTime
                                // values in a List are copies.
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(this.UpdateTimeCollection[0].Minute * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(this.UpdateTimeCollection[0].Second * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(this.UpdateTimeCollection[0].Millisecond * -1);
                                break;

                            // WhereQueryOperator.Greater、WhereQueryOperator.LessOrEqualの場合
                            case WhereQueryOperator.Greater:
                            case WhereQueryOperator.LessOrEqual:
                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(23 - this.UpdateTimeCollection[0].Hour);
                                // The end-of-day fill for the single listed value, as in the
                                // scalar case.
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(59 - this.UpdateTimeCollection[0].Minute);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(59 - this.UpdateTimeCollection[0].Second);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(999 - this.UpdateTimeCollection[0].Millisecond);
                                break;

                            default:
                                // A single listed value with Equal, Between or any other operator
                                // throws here.
                                throw new TormetoBCException("日付を１つのみ指定する場合には、WhereQueryOperator.Greater または WhereQueryOperator.GreaterOrEqual、WhereQueryOperator.Less、WhereQueryOperator.LessOrEqual のみ可能です。");
                        }
                    }
                    else if (this.m_UpdateTimeCollection.Count == 2)
                    {
                        // Between is the only operator accepted for two update times.
                        if (this.UpdateTimeOperator == WhereQueryOperator.Between)
                        {
                            // For either order, the earlier value becomes the start of its day and
                            // the later one the end of its day. Equal values go to the first
                            // branch.
                            if (this.UpdateTimeCollection[0] <= this.UpdateTimeCollection[1])
                            {
                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(this.UpdateTimeCollection[0].Hour * -1);
                                // Element 0 is the earlier or equal value, so it is truncated to
                                // midnight.
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(this.UpdateTimeCollection[0].Minute * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(this.UpdateTimeCollection[0].Second * -1);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(this.UpdateTimeCollection[0].Millisecond * -1);

                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddHours(23 - this.UpdateTimeCollection[1].Hour);
                                // Element 1 is the later value and is filled to 23:59:59.999.
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMinutes(59 - this.UpdateTimeCollection[1].Minute);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddSeconds(59 - this.UpdateTimeCollection[1].Second);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMilliseconds(999 - this.UpdateTimeCollection[1].Millisecond);
                            }
                            else
                            {
                                // 終了日を「yyyy/MM/dd 23:59:59.999」に調整する
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddHours(23 - this.UpdateTimeCollection[0].Hour);
                                // Element 0 is later in this branch, so it gets the end-of-day
                                // fill while staying at index 0.
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMinutes(59 - this.UpdateTimeCollection[0].Minute);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddSeconds(59 - this.UpdateTimeCollection[0].Second);
                                this.UpdateTimeCollection[0] = this.UpdateTimeCollection[0].AddMilliseconds(999 - this.UpdateTimeCollection[0].Millisecond);


                                // 開始日を「yyyy/MM/dd 00:00:00.000」に調整する
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddHours(this.UpdateTimeCollection[1].Hour * -1);
                                // Element 1 is earlier in this branch and is truncated to
                                // midnight.
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMinutes(this.UpdateTimeCollection[1].Minute * -1);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddSeconds(this.UpdateTimeCollection[1].Second * -1);
                                this.UpdateTimeCollection[1] = this.UpdateTimeCollection[1].AddMilliseconds(this.UpdateTimeCollection[1].Millisecond * -1);

                            }
                        }
                        else
                        {
                            // Two update times with any operator other than Between are rejected.
                            throw new TormetoBCException("日付を２つ指定する場合には、WhereQueryOperator.Between  のみ可能です。");
                        }
                    }
                    else if (this.m_UpdateTimeCollection.Count > 2)
                    {
                        // More than two update times always throw, regardless of the operator.
                        throw new TormetoBCException("日付を３つ以上指定することはできません。");
                    }
                }
            }
            #endregion
        }
    }
}
