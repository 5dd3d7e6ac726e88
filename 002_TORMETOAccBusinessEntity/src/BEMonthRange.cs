/*
 * Holds one row of the MonthRange master: a month number, the date span it covers, quarter and
 * half flags, an enabled flag and a display order. Each field has a static check that runs its
 * rules inside BusinessEntityBase.ValidateItemHelper. Validate calls those checks one after
 * another with throwOnError set to true, catches each TormetoBEException, and joins the messages
 * into m_InvalidMessage, which GetInvalidMessage returns. The date and quarter checks depend on
 * State, so State should hold its final value before Validate runs. Year is worked out on each
 * read from Month, FromDate and ToDate and is never stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月度範囲
    /// </summary>
    [Serializable]
    public class BEMonthRange : BusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, ICloneable
    {
        #region 定数定義
        /// <summary>
        /// 月の最小値
        /// </summary>
        public const int MinimumMonth = 1;

        /// <summary>
        /// 月の最大値
        /// </summary>
        public const int MaximumMonth = 12;
        #endregion
        #region データベース上の設定情報

        #region 物理テーブル名称

        /// <summary>
        /// 物理テーブル名称
        /// </summary>
        public const string PhysicalTableName = "MonthRange";

        #endregion

        #region マスター名称

        /// <summary>
        /// マスター名称
        /// </summary>
        public const string MasterName = @"月度範囲";
        #endregion

        #region Id情報

        #region Id

        /// <summary>
        /// Caption passed to the validators as the item name, so it is the label ID errors are
        /// reported under.
        /// </summary>
        public const string IdCaption = "ID";

        private int m_Id;

        #endregion
        #endregion

        #region Month

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string MonthCaption = @"月度";

        /// <summary>
        /// Month this range stands for; Validate checks it against MinimumMonth and MaximumMonth.
        /// </summary>
        private int m_Month;

        #endregion

        #region FromDate

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string FromDateCaption = @"開始日";

        /// <summary>
        /// Start of the span; IntDate.Empty counts as unset, which ValidateFromDate rejects only
        /// while State is true.
        /// </summary>
        private IntDate m_FromDate;

        #endregion

        #region ToDate

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string ToDateCaption = @"終了日";

        /// <summary>
        /// End of the span; like FromDate, it may be IntDate.Empty only while State is false.
        /// </summary>
        private IntDate m_ToDate;

        #endregion

        #region QuarterMode

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string QuarterModeCaption = @"四半期フラグ";

        /// <summary>
        /// Must be a declared QuarterMode value; while State is true, the instance check in
        /// ValidateQuarterMode also rejects QuarterMode.None.
        /// </summary>
        private QuarterMode m_QuarterMode;

        #endregion

        #region HalfMode

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string HalfModeCaption = @"半期フラグ";

        private HalfMode m_HalfMode;

        #endregion

        #region State

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string StateCaption = @"有効/無効フラグ";

        /// <summary>
        /// Enabled flag; when true, Validate requires FromDate, ToDate and a QuarterMode other than
        /// None.
        /// </summary>
        private bool m_State;

        #endregion

        #region OrderNumber

        /// <summary>
        /// 項目名称
        /// </summary>
        public const string OrderNumberCaption = @"並び順";

        /// <summary>
        /// Sort key; BEMonthRangeCondition orders by this column unless its OrderBy is changed.
        /// </summary>
        private int m_OrderNumber;

        #endregion

        #endregion

        #region Id

        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        #endregion

        #region Month

        /// <summary>
        /// 適用月
        /// </summary>
        public int Month
        {
            get { return this.m_Month; }
            set { this.m_Month = value; }
        }
        #endregion

        #region FromDate

        /// <summary>
        /// 開始日
        /// </summary>
        public IntDate FromDate
        {
            get { return this.m_FromDate; }
            set { this.m_FromDate = value; }
        }
        #endregion

        #region ToDate

        /// <summary>
        /// 終了日
        /// </summary>
        public IntDate ToDate
        {
            get { return this.m_ToDate; }
            set { this.m_ToDate = value; }
        }
        #endregion

        #region QuarterMode

        /// <summary>
        /// 四半期フラグ
        /// </summary>
        public QuarterMode QuarterMode
        {
            get { return this.m_QuarterMode; }
            set { this.m_QuarterMode = value; }
        }
        #endregion

        #region HalfMode

        /// <summary>
        /// 半期フラグ
        /// </summary>
        public HalfMode HalfMode
        {
            get { return this.m_HalfMode; }
            set { this.m_HalfMode = value; }
        }
        #endregion

        #region State

        /// <summary>
        /// 有効/無効フラグ
        /// </summary>
        [ToStringParameter()]
        public bool State
        {
            get { return this.m_State; }
            set { this.m_State = value; }
        }
        #endregion

        #region OrderNumber

        /// <summary>
        ///並び順
        /// </summary>
        public int OrderNumber
        {
            get { return this.m_OrderNumber; }
            set { this.m_OrderNumber = value; }
        }
        #endregion

        #region Year

        /// <summary>
        /// 年度
        /// 月度キー(開始年度キー、終了年度キー)から年度を取得。
        /// </summary>
        public int Year
        {
            // Picks the year that owns Month when the span may cross a year boundary. If both ends
            // share a year, that year is used; otherwise Month is matched against each end's month
            // in turn. Example: FromDate in month 12 of year N, ToDate in month 1 of year N+1,
            // Month 1: the years differ, Month is not 12, and Month equals ToDate.Month, so the
            // result is N+1. If Month matches neither end, the result stays 0.
            get
            {
                int year = 0;

                if (this.FromDate.Year == this.ToDate.Year)
                    year = this.FromDate.Year;
                else if (this.Month == this.FromDate.Month)
                    year = this.FromDate.Year;
                else if (this.Month == this.ToDate.Month)
                    year = this.ToDate.Year;
                
                return year;
            }
        }

        #endregion

        #region ValidateId

        /// <summary>
        /// ID値検証
        /// </summary>
        /// <param name="id">ID値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The check runs inside a delegate so that ValidateItemHelper, guided by throwOnError,
            // decides whether a failure is thrown or turned into the returned bool.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 最低値
                    EntityValidator.CheckGreater(id, MinimumMonth, IdCaption, tag);
                });
        }
        #endregion

        #region ValidateMonth

        /// <summary>
        /// Month値検証
        /// </summary>
        /// <param name="month">Month値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateMonth(int month, bool throwOnError, object tag)
        {
            // Both bounds run in one delegate; if the lower-bound check throws, the upper-bound
            // check is not reached, so at most one message comes back.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 最低値
                    EntityValidator.CheckGreater(month, MinimumMonth, MonthCaption, tag);
                    // 最高値
                    EntityValidator.CheckLessThan(month, MaximumMonth, MonthCaption, tag);
                });
        }
        #endregion

        #region ValidateFromDate

        /// <summary>
        /// FromDate値検証
        /// </summary>
        /// <param name="fromDate">FromDate値</param>
        /// <param name="State">有効無効フラグ</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateFromDate(IntDate fromDate, bool State, bool throwOnError, object tag)
        {
            // An empty date is only an error while State is true; a disabled range may leave
            // FromDate unset. The exception is built here with a message that names the State
            // rule.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    //有効無効フラグがONの時は指定を必須とする
                    if (State && fromDate == IntDate.Empty)
                    {
                        throw new TormetoBEDateEmptyException(BEMonthRange.FromDateCaption, "有効無効フラグがONのとき、開始日を未設定にできません。", tag); 
                    }
                });
        }
        #endregion

        #region ValidateToDate

        /// <summary>
        /// ToDate値検証
        /// </summary>
        /// <param name="toDate">ToDate値</param>
        /// <param name="State">有効無効フラグ</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateToDate(IntDate toDate, bool State, bool throwOnError, object tag)
        {
            // Same rule as ValidateFromDate, applied to the end of the span.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    //有効無効フラグがONの時は指定を必須とする
                    if (State && toDate == IntDate.Empty)
                    {
                        throw new TormetoBEDateEmptyException(BEMonthRange.ToDateCaption, "有効無効フラグがONのとき、終了日を未設定にできません。", tag);
                    }
                });
        }
        #endregion

        #region ValidateQuarterMode

        /// <summary>
        /// QuarterMode値検証
        /// </summary>
        /// <param name="quarterMode">QuarterMode値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateQuarterMode(QuarterMode quarterMode, bool throwOnError, object tag)
        {
            // The static form checks only that the value is a declared QuarterMode; the None rule
            // needs State and is in the instance overload below.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 列挙型
                    EntityValidator.CheckEnum(quarterMode, typeof(QuarterMode), BEMonthRange.QuarterModeCaption, tag); 

                });
        }
        /// <summary>
        /// Instance form used by Validate. It reads QuarterMode and State from this object, first
        /// checks the enum range, and then rejects None while State is true. Example: with State
        /// false and QuarterMode.None, the second step is skipped, so None is accepted for a
        /// disabled range as far as this rule goes.
        /// </summary>
        public bool ValidateQuarterMode(bool throwOnError)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 列挙型
                    EntityValidator.CheckEnum(this.QuarterMode, typeof(QuarterMode), BEMonthRange.QuarterModeCaption,this.QuarterMode);

                    //有効無効フラグがONの時は指定を必須とする
                    if (this.State && this.QuarterMode == QuarterMode.None)
                    {
                        throw new TormetoBEEnumException(BEMonthRange.QuarterModeCaption, "有効無効フラグがONのとき、四半期フラグはNoneにできません。", this.QuarterMode);
                    }

                });
        }
        #endregion


        #region ValidateHalfMode

        /// <summary>
        /// HalfMode値検証
        /// </summary>
        /// <param name="halfMode">HalfMode値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateHalfMode(HalfMode halfMode, bool throwOnError, object tag)
        {
            // Only the enum range is checked; HalfMode has no rule tied to State in this class.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 列挙型
                    EntityValidator.CheckEnum(halfMode, typeof(HalfMode), BEMonthRange.HalfModeCaption, tag); 

                });
        }
        #endregion

        #region ValidateOrderNumber

        /// <summary>
        /// OrderNumber値検証
        /// </summary>
        /// <param name="orderNumber">OrderNumber値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 最低値
                    EntityValidator.CheckGreater(orderNumber, MinimumMonth, OrderNumberCaption , tag);
                    // 最高値
                    EntityValidator.CheckLessThan(orderNumber, MaximumMonth, OrderNumberCaption, tag);
                });
        }
        #endregion

        #region GetInvalidMessage

        /// <summary>
        /// Text from the last Validate call; it stays empty until Validate has run and after a run
        /// that passes.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #region Validate

        /// <summary>
        /// Every item check runs in its own try, so one failure does not hide the others. The
        /// message holds one line per failing item. Only TormetoBEException is gathered; any other
        /// exception leaves the method.
        /// </summary>
        public bool Validate()
        {
            // Collects one line per failing check; its length at the end decides the result.
            StringBuilder sb = new StringBuilder();
            // Cleared first so that a message from an earlier failed run does not survive a
            // passing one.
            m_InvalidMessage = string.Empty;

            // 必須かつ最低値で指定値を超えている
            try
            {
                // Each call passes the checked value itself as the tag, so the value is attached
                // to any exception raised for it.
                BEMonthRange.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 最低値で指定値を超えている
            try
            {
                BEMonthRange.ValidateMonth(this.Month, true, this.Month); 
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 有効無効フラグによる必須チェック
            try
            {
                BEMonthRange.ValidateFromDate(this.FromDate, this.State, true, this.FromDate); 
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 有効無効フラグによる必須チェック
            try
            {
                BEMonthRange.ValidateToDate(this.ToDate, this.State, true, this.ToDate);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 有効無効フラグによる必須チェック
            try
            {
                // Calls the instance overload so the State rule for QuarterMode.None is applied;
                // the static overload would check only the enum range.
                this.ValidateQuarterMode(true);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEMonthRange.ValidateHalfMode(this.HalfMode, true, this.HalfMode); 
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            try
            {
                BEMonthRange.ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 検証エラー時
            if (0 < sb.Length)
            {
                // Every line was added with AppendLine, so the stored text ends with a line break.
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }
        #endregion
        #region CopyTo
        /// <summary>
        /// Copying is left entirely to BusinessEntityBase.CopyTo; this overload only narrows the
        /// parameter type.
        /// </summary>
        public void CopyTo(BEMonthRange obj)
        {
            base.CopyTo(obj);
        }
        #endregion
        #region Clone
        /// <summary>
        /// new hides the base Clone so callers get a BEMonthRange without casting; the cast throws
        /// InvalidCastException unless base.Clone returns a BEMonthRange.
        /// </summary>
        public new BEMonthRange Clone()
        {
            return (BEMonthRange)base.Clone();
        }
        #endregion

        #region DisplayEntity

        /// <summary>
        /// 表示用エンティティ情報を返却します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Returns only MasterName with no field values, so every row shows the same text.
                StringBuilder entityInfo = new StringBuilder();

                entityInfo.Append(MasterName);

                return entityInfo.ToString();
            }
        }
        #endregion
    }
}
