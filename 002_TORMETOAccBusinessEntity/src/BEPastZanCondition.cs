/*
 * Carries the filter criteria for fetching past-year actuals. For each of seven keys it holds a
 * single value, a list of values and a WhereQueryOperator. Assigning the single value or the list
 * through its setter picks Equal or EqualList, but only while the operator is still None, so
 * whichever is assigned first, or an operator set explicitly beforehand, decides. Validate runs
 * one private checker per key, each delegating to BEPastZan's static validators in throwing mode.
 * It concatenates their messages into m_InvalidMessage for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度実績取得の条件パラメータエンティティです。
    /// </summary>
    [Serializable()]
    public class BEPastZanCondition : BusinessEntityBase
    {
        /// <summary>
        /// Holds the concatenated per-key messages of the latest Validate run; it is empty when
        /// that run passed.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Each key uses this trio: the single value, the operator that the value and list setters
        /// fill in, and a list that starts empty rather than null.
        /// </summary>
        private YearBefore m_YearBefore = default(YearBefore);
        /// <summary>
        /// None marks the key as not yet given an operator. The value and list setters only replace
        /// None, never another operator.
        /// </summary>
        private WhereQueryOperator m_YearBeforeOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<YearBefore> m_YearBeforeCollection = new List<YearBefore>();

        private JournalClass m_JournalClass = default(JournalClass);
        private WhereQueryOperator m_JournalClassOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<JournalClass> m_JournalClassCollection = new List<JournalClass>();

        /// <summary>
        /// For the integer keys the private checkers treat 0 as "no single value given" and skip
        /// range-checking it.
        /// </summary>
        private int m_MgrId = 0;
        private WhereQueryOperator m_MgrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<int> m_MgrIdCollection = new List<int>();

        private int m_BuId = 0;
        private WhereQueryOperator m_BuIdOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<int> m_BuIdCollection = new List<int>();

        private int m_KmkId = 0;
        private WhereQueryOperator m_KmkIdOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<int> m_KmkIdCollection = new List<int>();

        private int m_HojoId = 0;
        private WhereQueryOperator m_HojoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<int> m_HojoIdCollection = new List<int>();

        private int m_ShoId = 0;
        private WhereQueryOperator m_ShoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.None;
        private List<int> m_ShoIdCollection = new List<int>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public BEPastZanCondition()
        {
        }

        /// <summary>
        /// 年区分　※Not演算子だけ使用可能
        /// </summary>
        public YearBefore YearBefore
        {
            get
            {
                return this.m_YearBefore;
            }
            set
            {
                this.m_YearBefore = value;
                // Example: assigning YearBefore and then YearBeforeCollection leaves the operator
                // at Equal, because the list setter finds it no longer None. Reversing the order
                // gives EqualList.
                if (this.m_YearBeforeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_YearBeforeOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 年区分の複数指定　※Notの機能は無し
        /// </summary>
        public List<YearBefore> YearBeforeCollection
        {
            get
            {
                return this.m_YearBeforeCollection;
            }
            set
            {
                // Only assigning a whole list reaches this code. Items added to the list returned
                // by the getter leave the operator unchanged, including a None operator.
                this.m_YearBeforeCollection = value;
                if (this.m_YearBeforeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_YearBeforeOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 年区分演算子
        /// </summary>
        public WhereQueryOperator YearBeforeOperator
        {
            get
            {
                return this.m_YearBeforeOperator;
            }
            set
            {
                // Assigning the operator directly bypasses the None-only rule. Setting it before
                // the value or list keeps those setters from overriding it, and setting None again
                // lets the next value or list setter choose.
                this.m_YearBeforeOperator = value;
            }
        }


        /// <summary>
        /// 仕訳区分　※Not演算子だけ使用可能
        /// </summary>
        public JournalClass JournalClass
        {
            get
            {
                return this.m_JournalClass;
            }
            set
            {
                this.m_JournalClass = value;
                // Same rule as YearBefore: Equal is chosen only if no operator has been set yet.
                if (this.m_JournalClassOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 仕訳区分の複数指定　※Notの機能は無し
        /// </summary>
        public List<JournalClass> JournalClassCollection
        {
            get
            {
                return this.m_JournalClassCollection;
            }
            set
            {
                this.m_JournalClassCollection = value;
                // EqualList is chosen here only when JournalClassOperator is still None.
                if (this.m_JournalClassOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 仕訳区分演算子
        /// </summary>
        public WhereQueryOperator JournalClassOperator
        {
            get
            {
                return this.m_JournalClassOperator;
            }
            set
            {
                // Setting this directly overrides whatever the JournalClass value or list setter
                // chose earlier.
                this.m_JournalClassOperator = value;
            }
        }

        /// <summary>
        /// 会計区分ID　※Not演算子だけ使用可能
        /// </summary>
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
                // Assigning 0 still switches the operator to Equal, even though ValidateMgrId
                // treats a 0 value as unset and skips it.
                if (this.m_MgrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分IDの複数指定　※Notの機能は無し
        /// </summary>
        public List<int> MgrIdCollection
        {
            get
            {
                return this.m_MgrIdCollection;
            }
            set
            {
                this.m_MgrIdCollection = value;
                // Assigning null is accepted and still sets EqualList when the operator was None;
                // ValidateMgrId then treats the list as absent.
                if (this.m_MgrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 会計区分ID演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator
        {
            get
            {
                return this.m_MgrIdOperator;
            }
            set
            {
                // An explicitly assigned operator survives any later MgrId or MgrIdCollection
                // assignment.
                this.m_MgrIdOperator = value;
            }
        }

        /// <summary>
        /// 事業ID　※Not演算子だけ使用可能
        /// </summary>
        public int BuId
        {
            get
            {
                return this.m_BuId;
            }
            set
            {
                this.m_BuId = value;
                // As with MgrId, 0 counts as a value here and sets Equal if the operator was None.
                if (this.m_BuIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_BuIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 事業IDの複数指定　※Notの機能は無し
        /// </summary>
        public List<int> BuIdCollection
        {
            get
            {
                return this.m_BuIdCollection;
            }
            set
            {
                this.m_BuIdCollection = value;
                // Assigning a list sets EqualList only when BuIdOperator is still None.
                if (this.m_BuIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_BuIdOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 事業ID演算子
        /// </summary>
        public WhereQueryOperator BuIdOperator
        {
            get
            {
                return this.m_BuIdOperator;
            }
            set
            {
                this.m_BuIdOperator = value;
            }
        }

        /// <summary>
        /// 主科目ID　※Not演算子だけ使用可能
        /// </summary>
        public int KmkId
        {
            get
            {
                return this.m_KmkId;
            }
            set
            {
                this.m_KmkId = value;
                // Assigning the single KmkId picks Equal only while KmkIdOperator is None.
                if (this.m_KmkIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_KmkIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 主科目IDの複数指定　※Notの機能は無し
        /// </summary>
        public List<int> KmkIdCollection
        {
            get
            {
                return this.m_KmkIdCollection;
            }
            set
            {
                this.m_KmkIdCollection = value;
                // Assigning KmkIdCollection after KmkId leaves the operator at Equal.
                if (this.m_KmkIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_KmkIdOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 主科目ID演算子
        /// </summary>
        public WhereQueryOperator KmkIdOperator
        {
            get
            {
                return this.m_KmkIdOperator;
            }
            set
            {
                this.m_KmkIdOperator = value;
            }
        }

        /// <summary>
        /// 補助中科目ID　※Not演算子だけ使用可能
        /// </summary>
        public int HojoId
        {
            get
            {
                return this.m_HojoId;
            }
            set
            {
                this.m_HojoId = value;
                // The single HojoId picks Equal only while HojoIdOperator is None.
                if (this.m_HojoIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_HojoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 補助中科目IDの複数指定　※Notの機能は無し
        /// </summary>
        public List<int> HojoIdCollection
        {
            get
            {
                return this.m_HojoIdCollection;
            }
            set
            {
                this.m_HojoIdCollection = value;
                // Assigning a list picks EqualList under the same None-only rule.
                if (this.m_HojoIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_HojoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 補助中科目ID演算子
        /// </summary>
        public WhereQueryOperator HojoIdOperator
        {
            get
            {
                return this.m_HojoIdOperator;
            }
            set
            {
                this.m_HojoIdOperator = value;
            }
        }

        /// <summary>
        /// 小科目ID　※Not演算子だけ使用可能
        /// </summary>
        public int ShoId
        {
            get
            {
                return this.m_ShoId;
            }
            set
            {
                this.m_ShoId = value;
                // The single ShoId picks Equal only while ShoIdOperator is None.
                if (this.m_ShoIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_ShoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 小科目IDの複数指定　※Notの機能は無し
        /// </summary>
        public List<int> ShoIdCollection
        {
            get
            {
                return this.m_ShoIdCollection;
            }
            set
            {
                this.m_ShoIdCollection = value;
                // Assigning a list picks EqualList only while ShoIdOperator is None.
                if (this.m_ShoIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_ShoIdOperator = TORMETO.BaseFramework.WhereQueryOperator.EqualList;
                }
            }
        }

        /// <summary>
        /// 小科目ID演算子
        /// </summary>
        public WhereQueryOperator ShoIdOperator
        {
            get
            {
                return this.m_ShoIdOperator;
            }
            set
            {
                this.m_ShoIdOperator = value;
            }
        }
      
        /// <summary>
        /// ValidateメソッドがFalseを返した場合、その理由を返します。
        /// </summary>
        /// <returns>Validateのエラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Empty until a Validate run has failed; each Validate call clears it before checking.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 受取ったオブジェクトにプロパティ値をコピーします。
        /// </summary>
        /// <param name="obj">受取る側のオブジェクト</param>
        public void CopyTo(BEPastZanCondition obj)
        {
            // Copying is entirely delegated to the base class, so the operators and lists travel
            // with whatever the base copies.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns>コピーを返します。</returns>
        public new BEPastZanCondition Clone()
        {
            // Hides the base Clone. The cast relies on the base clone keeping the runtime type
            // BEPastZanCondition.
            return (BEPastZanCondition)base.Clone();
        }

        /// <summary>
        /// プロパティの値チェックを行います。
        /// </summary>
        public bool Validate()
        {
            // Each private checker returns either an empty string or a single message, so sb ends
            // up with at most one message per key, appended without separators.
            var sb = new StringBuilder();

            // Cleared first so that a passing run does not leave an older failure message behind.
            this.m_InvalidMessage = string.Empty;

            sb.Append(ValidateYearBefore());
            sb.Append(ValidateJournalClass());
            sb.Append(ValidateMgrId());
            sb.Append(ValidateBuId());
            sb.Append(ValidateKmkId());
            sb.Append(ValidateHojoId());
            sb.Append(ValidateShoId());

            // Example: if MgrId is 0 but MgrIdCollection holds a failing element and all other
            // keys pass, sb holds only that element's message and the method returns false.
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 年区分のValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateYearBefore()
        {
            string returnStr = string.Empty;
            // This key is gated on the operator rather than on the value. Assigning only
            // YearBeforeCollection still turns the operator to EqualList, which causes the single
            // YearBefore, left at its default, to be checked as well.
            if (this.YearBeforeOperator != WhereQueryOperator.None)
            {
                try
                {
                    // Passes null as the tag and uses throwing mode, so the catch below can turn a
                    // failure into a message.
                    BEPastZan.ValidateYearBefore(this.YearBefore, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    // A failing single value returns at once, so the list is not examined in that
                    // case.
                    return returnStr;
                }
            }

            // A null list means no list criterion. returnStr is still empty here, because a
            // single-value failure would already have returned.
            if (this.YearBeforeCollection == null)
            {
                return returnStr;
            }

            // FindIndex is used only to walk the list and stop at the first failing element. Its
            // index result is discarded, and the message reaches returnStr through the closure.
            // Example: for a list of a valid item followed by two invalid items, only the second
            // item's message is reported and the third is never checked.
            this.YearBeforeCollection.FindIndex(yearBefore =>
                {
                    try
                    {
                        BEPastZan.ValidateYearBefore(yearBefore, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        // The element message is built with the Individual variant, which the
                        // single-value path does not use.
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 仕訳区分のValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateJournalClass()
        {
            string returnStr = string.Empty;
            try
            {
                // Unlike the other keys, JournalClass has no gate. The single value is validated
                // even when neither it nor its operator has been set, so its default value is
                // always checked.
                BEPastZan.ValidateJournalClass(this.JournalClass, true, null);
            }
            catch (TormetoBEException ex)
            {
                returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                return returnStr;
            }

            // If the single value passed, a null list ends the check with an empty result.
            if (this.JournalClassCollection == null)
            {
                return returnStr;
            }

            // Stops at the first element that fails, as in ValidateYearBefore.
            this.JournalClassCollection.FindIndex(journalClass =>
                {
                    try
                    {
                        BEPastZan.ValidateJournalClass(journalClass, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 会計区分IDのValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateMgrId()
        {
            string returnStr = string.Empty;
            // 0 counts as no single MgrId and is skipped here, but a 0 inside MgrIdCollection is
            // still validated below.
            if (this.MgrId != 0)
            {
                try
                {
                    BEPastZan.ValidateMgrId(this.MgrId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.MgrIdCollection == null)
            {
                return returnStr;
            }

            // Each element goes through the same BEPastZan.ValidateMgrId rule as the single value,
            // with null as its tag.
            this.MgrIdCollection.FindIndex(mgrId =>
                {
                    try
                    {
                        BEPastZan.ValidateMgrId(mgrId, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 事業IDのValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateBuId()
        {
            string returnStr = string.Empty;
            // A BuId of 0 is treated as unset and is not range-checked.
            if (this.BuId != 0)
            {
                try
                {
                    BEPastZan.ValidateBuId(this.BuId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.BuIdCollection == null)
            {
                return returnStr;
            }

            // Only the first failing BuId in the list is reported.
            this.BuIdCollection.FindIndex(buId =>
                {
                    try
                    {
                        BEPastZan.ValidateBuId(buId, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 主科目IDのValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateKmkId()
        {
            string returnStr = string.Empty;
            // A KmkId of 0 skips the single check, whatever KmkIdOperator holds.
            if (this.KmkId != 0)
            {
                try
                {
                    BEPastZan.ValidateKmkId(this.KmkId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.KmkIdCollection == null)
            {
                return returnStr;
            }

            // The walk ends at the first invalid KmkId, and later elements are not checked.
            this.KmkIdCollection.FindIndex(kmkId =>
                {
                    try
                    {
                        BEPastZan.ValidateKmkId(kmkId, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 補助中科目IDのValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateHojoId()
        {
            string returnStr = string.Empty;
            // HojoId follows the same rule: 0 means no single value.
            if (this.HojoId != 0)
            {
                try
                {
                    BEPastZan.ValidateHojoId(this.HojoId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.HojoIdCollection == null)
            {
                return returnStr;
            }

            // Returns true from the predicate on failure, which ends FindIndex's walk.
            this.HojoIdCollection.FindIndex(hojoId =>
                {
                    try
                    {
                        BEPastZan.ValidateHojoId(hojoId, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            return returnStr;
        }

        /// <summary>
        /// 小科目IDのValidate
        /// </summary>
        /// <returns></returns>
        private string ValidateShoId()
        {
            string returnStr = string.Empty;
            // A ShoId of 0 is not checked here.
            if (this.ShoId != 0)
            {
                try
                {
                    BEPastZan.ValidateShoId(this.ShoId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    returnStr = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return returnStr;
                }
            }

            if (this.ShoIdCollection == null)
            {
                return returnStr;
            }

            // Reports only the first invalid ShoId in the list.
            this.ShoIdCollection.FindIndex(shoId =>
                {
                    try
                    {
                        BEPastZan.ValidateShoId(shoId, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        returnStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            // Empty when both the single value and every list element passed, or when they were
            // not checked.
            return returnStr;
        }
    }
}
