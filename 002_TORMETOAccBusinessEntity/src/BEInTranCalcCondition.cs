/*
 * Describes and checks the run settings for internal transaction totals: method, kind, data flags,
 * journal class range, internal transaction type, year class and several switches. These sit on
 * top of the period, Kmk, Hojo, Sho and MgrBu settings inherited from BECalcConditionBase.
 * Validate runs each static check with throwOnError true, catches every TormetoBEException and
 * collects the messages one per line for GetInvalidMessage, so one call reports all problems. The
 * static checks are public so a single field can be checked on its own with a tag. Kind, InZanYear
 * and CalcDataTypes are tied together by cross-field rules.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内部取引用実行条件エンティティクラス
    /// </summary>
    /// <remarks>
    /// このクラスはSerializableです。
    /// </remarks>
    [Serializable()]
    public class BEInTranCalcCondition : BECalcConditionBase
    {
        #region キャプション

        /// <summary>
        /// 集計方法のキャプション
        /// </summary>
        public const string CalcWayCaption = "集計方法";

        /// <summary>
        /// 集計種類のキャプション
        /// </summary>
        public const string KindCaption = "集計種類";

        /// <summary>
        /// 集計データのキャプション
        /// </summary>
        public const string CalcDataTypesCaption = "集計データ";

        /// <summary>
        /// 仕訳区分(開始)のキャプション
        /// </summary>
        public const string JournalClassFromCaption = "仕訳区分(開始)";

        /// <summary>
        /// 仕訳区分(終了)のキャプション
        /// </summary>
        public const string JournalClassToCaption = "仕訳区分(終了)";

        /// <summary>
        /// 集計内部取引区分のキャプション
        /// </summary>
        public const string CalcInTranTypeCaption = "集計内部取引区分";

        /// <summary>
        /// 年区分のキャプション
        /// </summary>
        public const string InZanYearCaption = "年区分";

        #endregion

        #region エラーメッセージ

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        string m_InvalidMessage = string.Empty;

        #endregion

        #region 画面情報を含まないプロパティ

        /// <summary>
        /// 集計方法
        /// </summary>
        public CalcWayForInTranCalc CalcWay
        {
            // ValidateCalcWay accepts only CalcWayForInTranCalc.Kmk, which the constructor sets as
            // the default.
            get;
            set;
        }

        /// <summary>
        /// 集計種類
        /// </summary>
        public InTranKind Kind
        {
            // Kind decides which InZanYear values are valid. JournalData allows Before1Year or
            // ThisYear, and BudgetData allows ThisYear or NextYear.
            get;
            set;
        }

        /// <summary>
        /// 集計データ
        /// </summary>
        public CalcDataForInTranCalcFlags CalcDataTypes
        {
            // With Kind JournalData and InZanYear Before1Year, the Adjust flag must be among these
            // flags or ValidateCalcDataTypes fails.
            get;
            set;
        }

        /// <summary>
        /// 仕訳区分(開始)
        /// </summary>
        public JournalClass JournalClassFrom
        {
            get;
            set;
        }

        /// <summary>
        /// 仕訳区分(終了)
        /// </summary>
        public JournalClass JournalClassTo
        {
            get;
            set;
        }

        /// <summary>
        /// 集計内部取引区分
        /// </summary>
        public InTranType CalcInTranType
        {
            // Validate only checks that this is a defined InTranType.
            get;
            set;
        }

        /// <summary>
        /// 年区分
        /// </summary>
        public InZanYear InZanYear
        {
            // The constructor's ThisYear is valid for both JournalData and BudgetData, so a new
            // condition passes the year rule with either kind.
            get;
            set;
        }

        /// <summary>
        /// 消費税を含む
        /// </summary>
        public bool IsInTax
        {
            get;
            set;
        }

        /// <summary>
        /// 下位計上
        /// </summary>
        public bool IsUnderLevel
        {
            get;
            set;
        }

        /// <summary>
        /// 内部取引科目の分類が未設定でも集計する
        /// </summary>
        public bool IgnoreInTranKmkSettings
        {
            get;
            set;
        }

        /// <summary>
        /// 相手先未設定（内部取引区分が「なし」）も集計する
        /// </summary>
        public bool ContainsTypeNone
        {
            get;
            set;
        }

        /// <summary>
        /// 新基金の返還を
        /// 貸借反対に仕訳していた場合、「振替不能処理」
        /// に処理しない（False）
        /// 借方：[２未払金 0]　貸方：[３未収金 0]
        /// 貸借反対に仕訳していた場合、「振替不能処理」に
        /// 処理する（True）
        /// 借方：[３未収金 0]　貸方：[２未払金 0]
        /// </summary>
        public bool ReversesSubKikin
        {
            get;
            set;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 内部取引用実行条件エンティティクラスのインスタンスを初期化します。
        /// </summary>
        public BEInTranCalcCondition()
        {
            // With these defaults, CalcWay holds the one value ValidateCalcWay accepts, and
            // InZanYear fits both JournalData and BudgetData. The journal class range runs from
            // Begin to Close3. CalcDataTypes, CalcInTranType and the bool switches keep their type
            // defaults.
            this.CalcWay = CalcWayForInTranCalc.Kmk;
            this.Kind = InTranKind.JournalData;
            this.JournalClassFrom = JournalClass.Begin;
            this.JournalClassTo = JournalClass.Close3;
            this.InZanYear = InZanYear.ThisYear;
        }

        #endregion

        #region バリデート

        /// <summary>
        /// エラーの場合、falseを返します。
        /// エラーメッセージは、GetInvalidMessageで取得してください。
        /// </summary>
        /// <returns>エラー時false</returns>
        public override bool Validate()
        {
            // Each failed check appends its message here, one line per failure.
            StringBuilder result = new StringBuilder();
            // Cleared first, so a message from an earlier failed run is not returned after a later
            // run that passes.
            m_InvalidMessage = string.Empty;

            // Each check sits in its own try block, so one failure does not skip the checks after
            // it. Only TormetoBEException is caught, and any other exception leaves Validate.
            try
            {
                ValidateCalcWay(this.CalcWay, true, this.CalcWay);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                // CalcKmkWay is not declared in this class. It comes from the base condition, like
                // CalcTypes, the dates, the Kmk, Hojo and Sho lists, and MgrBuCondition.
                ValidateCalcKmkWay(this.CalcKmkWay, true, this.CalcKmkWay);
#pragma warning restore CS0612 // 型またはメンバーが旧型式です
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateCalcTypes(this.CalcTypes, true, this.CalcTypes);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateKind(this.Kind, true, this.Kind);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                // This check also runs ValidateInZanYear and ValidateKind inside itself. A bad
                // year class or kind can therefore add a line here as well as in its own check
                // further down.
                ValidateCalcDataTypes(this.CalcDataTypes, this.Kind, this.InZanYear, true, this.CalcDataTypes);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                // The caption argument names the field in the message. CalcDateFromCaption and
                // CalcDateToCaption come from the base class.
                ValidateDate(this.CalcDateFrom, true, CalcDateFromCaption, this.CalcDateFrom);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateDate(this.CalcDateTo, true, CalcDateToCaption, this.CalcDateTo);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                // Passing CalcDateTo as the tag ties a range error to the end date rather than the
                // start date.
                ValidateDateFromTo(this.CalcDateFrom, this.CalcDateTo, true, this.CalcDateTo);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateCalcInTranType(this.CalcInTranType, true, this.CalcInTranType);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateInZanYear(this.InZanYear, this.Kind, true, this.InZanYear);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                // KmkConditionList and the Hojo and Sho id lists are inherited; each is checked
                // with its own caption.
                ValidateKmkConditionList(this.KmkConditionList, true, this.KmkConditionList);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateIdList(this.HojoIdList, true, HojoIdListCaption, this.HojoIdList);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                ValidateIdList(this.ShoIdList, true, ShoIdListCaption, this.ShoIdList);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            try
            {
                // throwOnError is true here, so an invalid MgrBuCondition throws and its message
                // is added to result.
                ValidateMgrBuCondition(this.MgrBuCondition, true, this.MgrBuCondition);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            // A non-empty builder means at least one check failed. The joined text, ending in the
            // line break AppendLine adds, is stored for GetInvalidMessage.
            if (0 < result.Length)
            {
                m_InvalidMessage = result.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージを返します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public override string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call. Before any call, or after a run
            // that passes, it is empty.
            return m_InvalidMessage;
        }

        /// <summary>
        /// CalcWayをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="calcWay">集計方法</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateCalcWay(CalcWayForInTranCalc calcWay, bool throwOnError, object tag)
        {
            // CheckEnum screens out undefined values first. The second test then turns away
            // defined values other than Kmk, so Kmk is the only setting that passes.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate ()
            {
                EntityValidator.CheckEnum(calcWay, typeof(CalcWayForInTranCalc), CalcWayCaption, tag);

                if (calcWay != CalcWayForInTranCalc.Kmk)
                {
                    throw new TormetoBEEnumException(CalcWayCaption, string.Format("{0}に設定可能な値ではありません。", CalcWayCaption), tag);
                }
            });
        }

        /// <summary>
        /// CalcTypesをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="calcTypes">集計種類</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateCalcTypes(CalcTypeForZanCalcFlags calcTypes, bool throwOnError, object tag)
        {
            // The flags pass to AccEntityValidator.CheckFlags with CalcTypesCaption, an inherited
            // caption, naming the field.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    AccEntityValidator.CheckFlags(calcTypes, true, typeof(CalcTypeForZanCalcFlags), CalcTypesCaption, tag);
                });
        }

        /// <summary>
        /// CalcKmkWayをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="calcKmkWay">集計方法</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateCalcKmkWay(CalcKmkWayFlags calcKmkWay, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    EntityValidator.CheckFlags(calcKmkWay, typeof(CalcKmkWayFlags), CalcKmkWayCaption, tag);

                    // After the flag check, None is rejected explicitly, so the None value itself
                    // never passes.
                    if (calcKmkWay == CalcKmkWayFlags.None)
                    {
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                        throw new TormetoBEEnumException(CalcKmkWayCaption, string.Format("{0}に設定可能な値ではありません。", CalcKmkWayCaption), tag);
#pragma warning restore CS0612 // 型またはメンバーが旧型式です
                    }
                });
        }

        /// <summary>
        /// KindをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="kind">集計種類</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateKind(InTranKind kind, bool throwOnError, object tag)
        {
            // Only checks that kind is a defined InTranKind. ValidateInZanYear calls this too, so
            // an undefined kind is also reported from there.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    EntityValidator.CheckEnum(kind, typeof(InTranKind), KindCaption, tag);
                });
        }

        /// <summary>
        /// CalcDataTypesをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="calcDataTypes">集計データ</param>
        /// <param name="kind">集計種類</param>
        /// <param name="inZanYear">年区分</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateCalcDataTypes(CalcDataForInTranCalcFlags calcDataTypes, InTranKind kind, InZanYear inZanYear, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    // Order matters here. The flags are checked first, then the year class and
                    // kind through ValidateInZanYear with throwOnError true, and only then the
                    // Adjust rule, so that rule always sees a valid kind and year.
                    AccEntityValidator.CheckFlags(calcDataTypes, true, typeof(CalcDataForInTranCalcFlags), CalcDataTypesCaption, tag);
                    // 集計種類と年区分でvalidate
                    ValidateInZanYear(inZanYear, kind, true, tag);

                    // The bitwise AND keeps only the Adjust bit, so other flags may be set
                    // alongside it. Example: JournalData with Before1Year and flags lacking Adjust
                    // fails with the message asking for elimination adjustment data. Adding
                    // Adjust, or choosing ThisYear, lets it pass.
                    if (kind == InTranKind.JournalData
                    && inZanYear == InZanYear.Before1Year
                    && (calcDataTypes & CalcDataForInTranCalcFlags.Adjust) != CalcDataForInTranCalcFlags.Adjust)
                    {
                        throw new TormetoBEEnumException(CalcDataTypesCaption, "集計種類が仕訳かつ年区分が前年の場合、内部取引消去調整データを集計してください。", tag);
                    }
                });
        }

        /// <summary>
        /// CalcInTranTypeをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="calcInTranType">集計内部取引区分</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateCalcInTranType(InTranType calcInTranType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    EntityValidator.CheckEnum(calcInTranType, typeof(InTranType), CalcInTranTypeCaption, tag);
                });
        }

        /// <summary>
        /// InZanYearをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="inZanYear">年区分</param>
        /// <param name="kind">集計種類</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateInZanYear(InZanYear inZanYear, InTranKind kind, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    EntityValidator.CheckEnum(inZanYear, typeof(InZanYear), InZanYearCaption, tag);
                    // Kind is validated inside the year check because the allowed years depend on
                    // it.
                    ValidateKind(kind, true, tag);

                    // Allowed pairs are JournalData with Before1Year or ThisYear, and BudgetData
                    // with ThisYear or NextYear. Any other kind passes this test. Example:
                    // BudgetData with Before1Year fails and the message names budget data.
                    // JournalData with NextYear fails and names journal data.
                    if ((kind == InTranKind.JournalData
                        && inZanYear != InZanYear.Before1Year
                        && inZanYear != InZanYear.ThisYear)
                        || (kind == InTranKind.BudgetData
                        && inZanYear != InZanYear.ThisYear
                        && inZanYear != InZanYear.NextYear))
                    {
                        throw new TormetoBEEnumException(InZanYearCaption, string.Format("集計種類が{0}の場合、{1}に設定可能な値ではありません。", kind == InTranKind.JournalData ? "仕訳データ" : "予算データ", InZanYearCaption), tag);
                    }
                });
        }

        /// <summary>
        /// MgrBuConditionをValidateして場合によってはExceptionを
        /// </summary>
        /// <param name="mgrBuCondition">管理会社・部門条件</param>
        /// <param name="throwOnError">エラーの場合、例外を投げる場合はtrue</param>
        /// <param name="tag">エラーの場合、例外に設定するタグ</param>
        /// <returns>正常ならtrue</returns>
        /// <remarks>Exceptionの種類によってはWinformsのErrorProviderに表示可能</remarks>
        public static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate ()
                {
                    // Checks run in order: CheckNull, then Id against 0 through CheckGreater, then
                    // Type as a defined MgrBuConditionType. Id and Type are read only after the
                    // null check.
                    EntityValidator.CheckNull(mgrBuCondition, MgrBuConditionCaption, tag);
                    EntityValidator.CheckGreater<int>(mgrBuCondition.Id, 0, MgrBuConditionCaption, tag);
                    EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), MgrBuConditionCaption, tag);
                });
        }
        #endregion

        #region メンバーのコピー

        /// <summary>
        /// プロパティの値を新しいインスタンスにコピーします
        /// </summary>
        /// <param name="obj">複製先のインスタンス</param>
        public void CopyTo(BEInTranCalcCondition obj)
        {
            // Forwards to the base CopyTo, with no extra copying in this class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスの複製を作成します
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEInTranCalcCondition Clone()
        {
            // Hides the base Clone with new. A call through a base-typed reference runs the base
            // method and returns the base type.
            return (BEInTranCalcCondition)base.Clone();
        }

        #endregion
    }
}
