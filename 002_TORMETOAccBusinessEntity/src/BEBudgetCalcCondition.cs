/*
 * Holds the conditions for summing budget figures, adding calculation method, budget type and
 * budget revision number to BECalcConditionBase. Validate runs twelve checks in turn, each with
 * throwOnError true in its own try block, and joins the messages of failed checks into
 * m_InvalidMessage for GetInvalidMessage. The static validators wrap one rule each in
 * ValidateItemHelper, and several of them tie fields together: the calculation targets depend on
 * the budget type and on IsBudgetTypeNoUse. The constructor sets CalcWay to Kmk, the only value
 * ValidateCalcWay accepts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region BEBudgetCalcCondition

    /// <summary>
	/// 予算集計条件エンティティの名称です。
    /// </summary>
    [Serializable()]
    public class BEBudgetCalcCondition : BECalcConditionBase
    {
        /// <summary>
        /// 集計方法の名称です。
        /// </summary>
        public const string CalcWayCaption = "集計方法";
        /// <summary>
        /// 集計予算区分の名称です。
        /// </summary>
        public const string CalcBudgetTypeFromCaption = "集計予算区分";
        /// <summary>
        /// 集計予算次数の名称です。
        /// </summary>
        public const string CalcBudgetNumberCaption = "集計予算次数";

        /// <summary>
        /// Empty until Validate finds errors; then one line per failed check.
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// Entityのコンストラクタです。
        /// </summary>
        public BEBudgetCalcCondition()
        {
           // Kmk is the only method ValidateCalcWay accepts, so a new instance passes that check
           // without further setup.
           CalcWay = CalcWayForBudgetCalc.Kmk;
           // New instances start with this flag off.
           ContainsNoApproval = false;
        }

        #region プロパティ
        /// <summary>
        /// 集計方法を取得、設定します。
        /// </summary>
        public CalcWayForBudgetCalc CalcWay
        {
            // Any value other than Kmk fails validation.
            set;
            get;
        }

        /// <summary>
        /// 集計予算区分を取得、設定します。
        /// </summary>
        public NpcBudgetType CalcBudgetTypeFrom
        {
            // Together with IsBudgetTypeNoUse, decides whether the Occur flag is required in
            // CalcTypes.
            set;
            get;
        }
        /// <summary>
        /// 集計予算次数を設定、取得します。
        /// </summary>
        public Int16 CalcBudgetNumber
        {
            // Checked by ValidateCalcBudgetNumber against a bound of 0 through CheckGreater.
            set;
            get;
        }

        /// <summary>
        /// 予算区分を考慮しない場合 trueを取得、設定します。
        /// </summary>
        /// <remarks>
        /// FormBudgetCalcSettingForm の予算区分のUIから集計対象に時に考慮しないチェックボックスを操作するものを
        /// 画面外で操作可能すため プロパティ化しました。
        /// </remarks>
        public bool IsBudgetTypeNoUse
        {
            // When true, ValidateCalcTypes no longer requires Occur for the First budget type.
            set;
            get;
        }

        /// <summary>
        /// 月別予算のみ集計する場合 trueを取得、設定します。
        /// </summary>
        public bool IsMonthBudgetCalc
        {
            // No check in this class reads this value.
            set;
            get;
        }

        /// <summary>
        /// 承認済かどうか。を取得、設定します。
        /// </summary>
        /// <remarks>
        /// 承認画面で集計する場合 と承認しない場合の集計に対し、
        /// 承認済、未承認にかかわらず承認済とみなして計算する。
        /// </remarks>
        internal bool ContainsNoApproval
        {
            get;
            set;
        }

        #endregion

        #region  Validate関数

        /// <summary>
        /// エラーメッセージを返します。
        /// </summary>
        /// <returns>エラーメッセージ </returns>
        public override String GetInvalidMessage()
        {
            // Returns the result of the most recent Validate call.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 検査を行います。
        /// </summary>
        /// <returns>チェック結果</returns>
        /// <remarks>エラー情報はＧｅｔInvalidMessageで取得</remarks>
        public override Boolean Validate()
        {
            // Each check below runs in its own try block so that later checks still run after a
            // failure.
            StringBuilder errorMessages = new StringBuilder();
            // Cleared first so an old failure message does not remain after a successful run.
            m_InvalidMessage = String.Empty;

            // 集計方法
            try
            {
                ValidateCalcWay(this.CalcWay, true, this.CalcWay);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計科目方法
            try
            {
                ValidateCalcKmkWay(this.CalcKmkWay, true, this.CalcKmkWay);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計対象
            try
            {
                // Budget type and its ignore flag are passed in because the target rule depends on
                // them.
                ValidateCalcTypes(this.CalcTypes, this.CalcBudgetTypeFrom,
                this.IsBudgetTypeNoUse, true, this.CalcTypes);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計日(開始)
            try
            {
                // The base class's date check is reused with the caption of the start date.
                ValidateDate(this.CalcDateFrom, true, BECalcConditionBase.CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計日(終了)
            try
            {
                ValidateDate(this.CalcDateTo, true, BECalcConditionBase.CalcDateToCaption, this.CalcDateTo);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 期間
            try
            {
                // Unlike the other calls, the tag here is the end date alone, not both dates.
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true, CalcDateTo);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計予算区分
            try
            {
                // Only checks that the budget type is a defined NpcBudgetType value.
                ValidateCalcBudgetTypeFrom(this.CalcBudgetTypeFrom, true, this.CalcBudgetTypeFrom);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // 集計予算次数
            try
            {
                ValidateCalcBudgetNumber(this.CalcBudgetNumber, true, this.CalcBudgetNumber);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            //科目条件
            try
            {
                // The list checks for subjects and ID arrays come from the base class and are
                // reused with their captions.
                ValidateKmkConditionList(this.KmkConditionList, true, KmkConditionList);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            //補助科目条件ID配列
            try
            {
                ValidateIdList(this.HojoIdList, true, BECalcConditionBase.HojoIdListCaption, HojoIdList);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            //諸口科目条件ID配列
            try
            {
                ValidateIdList(this.ShoIdList, true, BECalcConditionBase.ShoIdListCaption, ShoIdList);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            //会計区分・事業・記書番条件
            try
            {
                // A true throwOnError makes the helper throw, so a missing or invalid condition
                // reaches this catch and adds a message.
                ValidateMgrBuCondition(this.MgrBuCondition, true, this.MgrBuCondition);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex) { errorMessages.AppendLine(ex.Message); }

            // A non-empty builder means at least one check added a message.
            if (0 < errorMessages.Length)
            {
                m_InvalidMessage = errorMessages.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region Validate静的関数
        /// <summary>
        /// 集計方法に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="calcWay">集計方法</param>
        /// <param name="throwOnError">設定不可の場合に例外PcaBEException をスローするならば真、それ以外:偽</param>
        /// <param name="tag">任意オブジェクト</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks></remarks>
        public static Boolean ValidateCalcWay(CalcWayForBudgetCalc calcWay, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // Enum membership is checked first, and then the value must also equal Kmk.
                    EntityValidator.CheckEnum(calcWay, typeof(CalcWayForBudgetCalc), CalcWayCaption, tag);
                    // 科目以外の場合エラー
                    if (calcWay != CalcWayForBudgetCalc.Kmk)
                    {
                        // The message is built inline with the same wording as the shared error
                        // format used elsewhere.
                        throw new TORMETO.BaseFramework.TormetoBEEnumException(CalcWayCaption, string.Format("{0}に設定可能な値ではありません。", CalcWayCaption), tag);
                    }
                }
            );
        }


        /// <summary>
        /// 集計対象に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="calcTypes">集計対象</param>
        /// <param name="calcBudgetTypeFrom">集計予算区分</param>
        /// <param name="isBudgetTypeNoUse">予算区分を無視する場合：true、それ以外:false。</param>
        /// <param name="throwOnError">設定不可の場合に例外PcaBEException をスローするならば真、それ以外:偽</param>
        /// <param name="tag">任意オブジェクト</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks>※全フィールド検証 個々のメンバでチェック不可能</remarks>
        public static Boolean ValidateCalcTypes(CalcTypeForZanCalcFlags calcTypes, NpcBudgetType calcBudgetTypeFrom,
            bool isBudgetTypeNoUse, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // The flags are checked with AccEntityValidator.CheckFlags against the
                    // CalcTypeForZanCalcFlags enum before the budget rule.
                    AccEntityValidator.CheckFlags(calcTypes, true, typeof(CalcTypeForZanCalcFlags), CalcTypesCaption, tag);
                    // Example: First budget type with the ignore flag off and targets lacking
                    // Occur throws; the same targets pass when IsBudgetTypeNoUse is true or the
                    // budget type is not First.
                    if ((calcBudgetTypeFrom == NpcBudgetType.First && !isBudgetTypeNoUse) && ((calcTypes & CalcTypeForZanCalcFlags.Occur) != CalcTypeForZanCalcFlags.Occur))
                    {
                        throw new TORMETO.BaseFramework.TormetoBEEnumException(CalcTypesCaption, "集計予算区分が当初予算かつ予算区分の条件を無視しない場合、発生を集計してください。", tag);
                    }
                }
            );
        }


        /// <summary>
        /// 科目毎の集計方法に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="calcKmkWay">科目毎の集計方法</param>
        /// <param name="throwOnError">設定不可の場合に例外PcaBEException をスローするならば真、それ以外:偽</param>
        /// <param name="tag">任意オブジェクト</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks></remarks>
        public static Boolean ValidateCalcKmkWay(CalcKmkWayFlags calcKmkWay, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // The flags are checked against CalcKmkWayFlags first.
                    EntityValidator.CheckFlags(calcKmkWay, typeof(CalcKmkWayFlags), CalcKmkWayCaption, tag);
                    // None is rejected on its own, so at least one way must be chosen.
                    if (calcKmkWay == CalcKmkWayFlags.None)
                    {
                        throw new TORMETO.BaseFramework.TormetoBEEnumException(CalcKmkWayCaption, string.Format("{0}に設定可能な値ではありません。", CalcKmkWayCaption), tag);
                    }
                }
            );
        }

        /// <summary>
        /// 集計予算区分に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="calcBudgetTypeFrom">集計予算区分</param>
        /// <param name="throwOnError">設定不可の場合に例外PcaBEException をスローするならば真、それ以外:偽</param>
        /// <param name="tag">任意オブジェクト</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks></remarks>
        public static Boolean ValidateCalcBudgetTypeFrom(NpcBudgetType calcBudgetTypeFrom, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // Only a defined NpcBudgetType value is required here.
                    EntityValidator.CheckEnum(calcBudgetTypeFrom, typeof(NpcBudgetType), CalcBudgetTypeFromCaption, tag);
                }
            );
        }
        /// <summary>
        /// 集計予算次数に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="calcBudgetNumber">集計予算次数</param>
        /// <param name="throwOnError">設定不可の場合に例外PcaBEException をスローするならば真、それ以外:偽</param>
        /// <param name="tag">任意オブジェクト</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks></remarks>
        static Boolean ValidateCalcBudgetNumber(Int16 calcBudgetNumber, bool throwOnError, Object tag)
        {
            // No access modifier, so this validator is private, unlike the others, and is called
            // only from Validate.
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // Revision numbers are compared with a bound of 0 of the same Int16 type.
                    EntityValidator.CheckGreater(calcBudgetNumber, (Int16)0, CalcBudgetNumberCaption, tag);
                }
            );
        }
        /// <summary>
        /// 会計区分・事業・記書番条件に設定可能な値を持つかを判定し、設定の可否に応じて動作します。
        /// </summary>
        /// <param name="mgrBuCondition">会計区分・事業・記書番条件</param>
        /// <returns>設定の可否(チェックが失敗したときに、引数throwOnErrorにfalseを渡している場合はfalse）</returns>
        /// <exception cref="TormetoBEException">設定値が不可能なエラー</exception>
        /// <remarks></remarks>
        public static Boolean ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                delegate()
                {
                    // CheckNull comes before the reads of Id and Type on the next two lines.
                    EntityValidator.CheckNull(mgrBuCondition, BECalcConditionBase.MgrBuConditionCaption, tag);
                    // The condition's Id is compared with a bound of 0.
                    EntityValidator.CheckGreater(mgrBuCondition.Id, 0, BECalcConditionBase.MgrBuConditionCaption, tag);
                    // The condition type must be a defined MgrBuConditionType value.
                    EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), BECalcConditionBase.MgrBuConditionCaption, tag);
                }
            );
        }
        #endregion

        /// <summary>
        /// コピーを行います。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBudgetCalcCondition obj)
        {
            // Delegates to the base class copy.
            base.CopyTo(obj);
        }

        /// <summary>
        /// コピーを行います。
        /// </summary>
        public new BEBudgetCalcCondition Clone()
        {
            // new hides the base Clone so callers get a typed result; the cast relies on
            // base.Clone returning this runtime type.
            return (BEBudgetCalcCondition)base.Clone();
        }
    }
    #endregion
}
