/*
 * Holds the options for one aggregation run, sets their defaults in the constructor, and validates
 * them as a whole. Validate runs fifteen checks, each through ValidateItemHelper with throwOnError
 * true and inside its own try block. Every failing rule therefore adds one line to the text kept
 * for GetInvalidMessage. Several rules tie fields together: CalcWay decides whether remarks,
 * stamps, a past YearBefore and excluded input-program classes may be used. When the start and end
 * dates coincide, the journal classes must not run backwards. Flags such as IsInTax and the
 * internal properties are not checked by Validate.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEZanCalcCondition
    /// </summary>
    [Serializable()]
    public class BEZanCalcCondition : BECalcConditionBase
    {
        /// <summary>
        /// Text from the last Validate call; empty when that call passed or Validate has not run.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEZanCalcCondition()
        {
            // Remark strings start empty rather than null because ValidateRem sends both through
            // ValidateText, whose first step is a null check. Kmk is the only CalcWay under which
            // remarks, stamps and a past YearBefore are accepted.
            CalcWay = CalcWayForZanCalc.Kmk;
            JournalClassFrom = JournalClass.Begin;
            JournalClassTo = JournalClass.Close3;
            Stamp = StampMode.None;
            RemString1 = String.Empty;
            RemString2 = String.Empty;
            ExcludedInputProgramClassList = new List<InputProgramClass>();
            IsDateClass = true;
            CalcUkagaiData = CalcUkagaiData.None;
            State = JournalState.Registered;
            ContainsNoApprovalUkagai = false;
        }

        #region プロパティ

        /// <summary>
        /// 集計方法
        /// </summary>
        /// <seealso cref="CalcWayForZanCalc"/>
        public CalcWayForZanCalc CalcWay { get; set; }
        public const string CalcWayCaption = "集計方法";

        /// <summary>
        /// 仕訳区分(開始)
        /// </summary>
        /// <seealso cref="JournalClass"/>
        public JournalClass JournalClassFrom { get; set; }
        public const string JournalClassFromCaption = "仕訳区分(開始)";

        /// <summary>
        /// 仕訳区分(終了)
        /// </summary>
        /// <seealso cref="JournalClass"/>
        public JournalClass JournalClassTo { get; set; }
        public const string JournalClassToCaption = "仕訳区分(終了)";

        /// <summary>
        /// 年区分
        /// </summary>
        /// <remarks>
        /// <see cref="CalcWayForZanCalc">CalcWayForZanCalc</see>
        /// が<see cref="CalcWayForZanCalc.Kmk">Kmk</see>
        /// かつ<see cref="IsStamp">IsStamp</see>
        /// が<c>False</c>かつ<see cref="RemString1">RemString1</see>が未設定、とかつ<see cref="RemString2">RemString2</see>が未設定
        /// 以外の場合は必ず<see cref="YearBefore.Now">Now</see>を設定してください。
        /// </remarks>
        /// <seealso cref="YearBefore"/>
        public YearBefore YearBefore { get; set; }
        public const string YearBeforeCaption = "年区分";

        /// <summary>
        /// 摘要区分
        /// </summary>
        /// <seealso cref="RemType"/>
        public RemType RemType { get; set; }
        public const string RemTypeCaption = "摘要区分";

        /// <summary>
        /// 摘要１
        /// </summary>
        public string RemString1 { get; set; }
        public const string RemString1Caption = "摘要１";

        /// <summary>
        /// 摘要２
        /// </summary>
        public string RemString2 { get; set; }
        public const string RemString2Caption = "摘要２";

        /// <summary>
        /// スタンプ
        /// </summary>
        /// <seealso cref="StampMode"/>
        public StampMode Stamp { get; set; }
        public const string StampCaption = "スタンプ";

        /// <summary>
        /// 除外入力プログラム区分リスト
        /// </summary>
        /// <seealso cref="InputProgramClass"/>
        public List<InputProgramClass> ExcludedInputProgramClassList { get; set; }
        public const string ExcludedInputProgramClassListCaption = "除外入力プログラム区分リスト";

        /// <summary>
        /// 発生順フラグ
        /// </summary>
        /// <remarks>
        /// <c>True</c>の場合、発生順集計モードのセットオブブックとなる。
        /// </remarks>
        public Boolean IsOccurInOrder { get; set; }

        /// <summary>
        /// 税込フラグ
        /// </summary>
        public Boolean IsInTax { get; set; }

        /// <summary>
        /// スタンプのみで集計するかどうか
        /// </summary>
        public Boolean IsStamp { get; set; }

        /// <summary>
        /// 仕訳補正を計算に含めて集計するか
        /// </summary>
        public Boolean CalcCashFlowAdjustedJournalData { get; set; }

        /// <summary>
        /// 決算引落し戻しを含めて集計するか
        /// </summary>
        public Boolean ReversesSubKikin { get; set; }


        /// <summary>
        /// 集計するデータ種別
        /// </summary>
        /// <remarks>
        /// 集計方法によって必要とするデータが変わります。
        /// 内部処理としてのみ利用します。
        /// </remarks>
        /// <seealso cref="DataTypeForZanCalc"/>
        internal DataTypeForZanCalc DataType { get; set; }

        /// <summary>
        /// データを仕訳日付で集計するか
        /// </summary>
        /// <remarks>
        /// <c>True</c>の場合は仕訳日付で集計し、仕訳区分については
        /// 仕訳区分の0と1を1つのグループとして扱う。
        /// <c>False</c>の場合は仕訳区分で集計する。
        /// </remarks>
        internal Boolean IsDateClass { get; set; }

        /// <summary>
        /// 借貸区分
        /// </summary>
        /// <seealso cref="DrCrMode"/>
        internal DrCrMode GroupDrCrMode { get; set; }

        /// <summary>
        /// 科目属性リスト
        /// </summary>
        internal BEKmkAttributeGroup KmkAttributeGroup { get; set; }

        /// <summary>
        /// 伝票状態
        /// </summary>
        /// <seealso cref="JournalState"/>
        internal JournalState State { get; set; }

        /// <summary>
        /// 伝票伺データ
        /// </summary>
        /// <seealso cref="CalcUkagaiData"/>
        internal CalcUkagaiData CalcUkagaiData { get; set; }

        /// <summary>
        /// 承認のない伺伝票を含むかどうか
        /// </summary>
        internal Boolean ContainsNoApprovalUkagai { get; set; }

        /// <summary>
        /// 集計基準日付配下が保持している伺伝票ヘッダIDの最大値
        /// </summary>
        internal int CalcDateToMaxUkagaiHeaderId { get; set; }
        #endregion

        #region 検証メソッド

        /// <inheritdoc />
        public override string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <inheritdoc/>
        public override Boolean Validate()
        {
            StringBuilder msg = new StringBuilder();
            // Cleared before the checks so stale text from an earlier run is not reported.
            m_InvalidMessage = String.Empty;
            // Every check passes true for throwOnError and sits in its own try block, so a
            // TormetoBEException from one is recorded and the next check still runs.
            try
            {
                // The checked value doubles as the tag, as in most checks below, so the exception
                // carries the value that was rejected.
                ValidateCalcWay(CalcWay, true, CalcWayCaption, CalcWay);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcKmkWay(CalcKmkWay, true, CalcKmkWay);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalcTypes(CalcTypes, true, CalcTypesCaption, CalcTypes);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(CalcDateFrom, true, CalcDateFromCaption, CalcDateFrom);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateDate(CalcDateTo, true, CalcDateToCaption, CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateDateFromTo(CalcDateFrom, CalcDateTo, true, CalcDateTo);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                // No tag is passed; ValidateJournalClass tags each exception with the journal
                // class value it rejects.
                ValidateJournalClass(JournalClassFrom, JournalClassTo, CalcDateFrom, CalcDateTo, true);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                // YearBefore is judged together with CalcWay, IsStamp and both remark strings, so
                // changing any of those can turn a past-year setting invalid.
                ValidateYearBefore(YearBefore, CalcWay, IsStamp, RemString1, RemString2, true, YearBeforeCaption, YearBefore);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkConditionList(KmkConditionList, true, KmkConditionList);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateIdList(HojoIdList, true, HojoIdListCaption, HojoIdList);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateIdList(ShoIdList, true, ShoIdListCaption, ShoIdList);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuCondition(MgrBuCondition, true, MgrBuCondition);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateRem(RemType, RemString1, RemString2, CalcWay, true, RemType);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateStamp(IsStamp, Stamp, CalcWay, true, Stamp);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }
            try
            {
                ValidateExcludedInputProgramClassList(ExcludedInputProgramClassList, CalcWay, true, ExcludedInputProgramClassList);
            }
            catch (TormetoBEException ex)
            {
                msg.AppendLine(ex.Message);
            }

            // One line per failed check; any text at all means the condition is invalid.
            if (0 < msg.Length)
            {
                m_InvalidMessage = msg.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both an enum definition check and an explicit whitelist apply: only Kmk and KmkTaxShikin
        /// pass, and any other defined value fails.
        /// </summary>
        private static Boolean ValidateCalcWay(CalcWayForZanCalc calcWay, Boolean throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(calcWay, typeof(CalcWayForZanCalc), itemName, tag);
                if (calcWay != CalcWayForZanCalc.Kmk
                        && calcWay != CalcWayForZanCalc.KmkTaxShikin)
                {
                    String message = String.Format("{0}に設定可能な値ではありません。", itemName);
                    throw new TormetoBEEnumException(itemName, message, tag);
                }
            });
        }
        /// <summary>
        /// CalcKmkWay and its caption come from the base class; after the flags check, a value of
        /// None is rejected.
        /// </summary>
        private static Boolean ValidateCalcKmkWay(CalcKmkWayFlags calcKmkWay, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckFlags(calcKmkWay, typeof(CalcKmkWayFlags), CalcKmkWayCaption, tag);
                if (calcKmkWay == CalcKmkWayFlags.None)
                {
                    String message = String.Format("{0}に設定可能な値ではありません。", CalcKmkWayCaption);
                    throw new TormetoBEEnumException(CalcKmkWayCaption, message, tag);
                }
            });
        }
        /// <summary>
        /// Passing true for isRequiredItem makes an all-zero flags value fail on top of the base
        /// flags check.
        /// </summary>
        private static Boolean ValidateCalcTypes(CalcTypeForZanCalcFlags calcTypes, Boolean throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                AccEntityValidator.CheckFlags(calcTypes, true, typeof(CalcTypeForZanCalcFlags), itemName, tag);
            });
        }
        private static Boolean ValidateJournalClass(JournalClass journalClassFrom,
                                                    JournalClass journalClassTo,
                                                    IntDate calcDateFrom,
                                                    IntDate calcDateTo,
                                                    Boolean throwOnError)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Each end is checked twice, first for a defined enum value and then against Zan,
                // and each exception is tagged with the value being checked.
                EntityValidator.CheckEnum(journalClassFrom, typeof(JournalClass), JournalClassFromCaption, journalClassFrom);
                AccEntityValidator.CheckJournalClassZan(journalClassFrom, JournalClassFromCaption, journalClassFrom);

                EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, journalClassTo);
                AccEntityValidator.CheckJournalClassZan(journalClassTo, JournalClassToCaption, journalClassTo);

                // Journal class order matters only within a single day; with different dates any
                // pair passes. On the same day, both ends are mapped through
                // BEJournalTool.GetDateClass, and the start's value may not exceed the end's.
                if (calcDateFrom == calcDateTo)
                {
                    Int32 from = BEJournalTool.GetDateClass(calcDateFrom, journalClassFrom);
                    Int32 to = BEJournalTool.GetDateClass(calcDateTo, journalClassTo);
                    // The long to-item name explains the same-date condition at the head of the
                    // message; the tag is journalClassTo.
                    AccEntityValidator.CheckMagnitudeCorrelationInt(from, to, JournalClassFromCaption, "集計開始日付と終了日付が同一の場合、仕訳区分(終了)", journalClassTo);
                }
            });
        }
        private static Boolean ValidateYearBefore(YearBefore yearBefore,
                                                CalcWayForZanCalc calcWay,
                                                Boolean isStamp,
                                                String remString1,
                                                String remString2,
                                                Boolean throwOnError,
                                                String itemName,
                                                Object tag)
        {

            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(yearBefore, typeof(YearBefore), itemName, tag);
                // Now is always allowed. Any other value requires Kmk aggregation, IsStamp false
                // and both remark strings null or empty, the same condition stated on the
                // YearBefore property.
                if (yearBefore != YearBefore.Now)
                {
                    if (calcWay != CalcWayForZanCalc.Kmk || isStamp || !String.IsNullOrEmpty(remString1) || !String.IsNullOrEmpty(remString2))
                    {
                        String message = "過年度実績から集計できません";
                        throw new TormetoBEEnumException(itemName, message, tag);
                    }
                }
            });
        }

        private static Boolean ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The null check must come first because the next two lines read Id and Type from
                // the object.
                EntityValidator.CheckNull(mgrBuCondition, BECalcConditionBase.MgrBuConditionCaption, tag);
                // Id is compared with 0 through CheckGreater, and Type must be a defined
                // MgrBuConditionType; all three checks report under the same caption.
                EntityValidator.CheckGreater(mgrBuCondition.Id, 0, BECalcConditionBase.MgrBuConditionCaption, tag);
                EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), BECalcConditionBase.MgrBuConditionCaption, tag);
            });
        }
        private static Boolean ValidateRem(RemType remType, String remString1, String remString2, CalcWayForZanCalc calcWay, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(remType, typeof(RemType), RemTypeCaption, tag);

                // ValidateText is called with throwOnError true, so a null remark or one failing
                // the length check against 256 throws inside this delegate like the checks that
                // follow.
                ValidateText(remString1, 256, true, RemString1Caption, tag);
                ValidateText(remString2, 256, true, RemString2Caption, tag);

                // Non-empty remarks are allowed only under Kmk; the first offending string throws,
                // so a second one is not reported in the same run.
                if (calcWay != CalcWayForZanCalc.Kmk)
                {
                    if (!String.IsNullOrEmpty(remString1))
                    {
                        throw new TormetoBEEnumException(RemString1Caption, "科目別集計以外の場合、設定できません。", tag);
                    }
                    if (!String.IsNullOrEmpty(remString2))
                    {
                        throw new TormetoBEEnumException(RemString2Caption, "科目別集計以外の場合、設定できません。", tag);
                    }
                }
            });
        }
        private static Boolean ValidateText(String target, Int32 maxlength, Boolean throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // A null target fails before its length is checked.
                EntityValidator.CheckNull(target, itemName, tag);
                EntityValidator.CheckLength(target, maxlength, itemName, tag);
            });
        }
        private static Boolean ValidateStamp(Boolean isStamp, StampMode stamp, CalcWayForZanCalc calcWay, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // With IsStamp false the Stamp value is ignored entirely, neither enum-checked nor
                // tied to CalcWay.
                if (!isStamp)
                {
                    return;
                }
                EntityValidator.CheckEnum(stamp, typeof(StampMode), StampCaption, tag);
                if (calcWay != CalcWayForZanCalc.Kmk)
                {
                    throw new TormetoBEEnumException(StampCaption, "科目別集計以外の場合、設定できません。", tag);
                }
            });
        }
        private static Boolean ValidateExcludedInputProgramClassList(List<InputProgramClass> excludedInputProgramClassList, CalcWayForZanCalc calcWay, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // A null or empty list is always valid, whatever CalcWay is.
                if (excludedInputProgramClassList == null || excludedInputProgramClassList.Count == 0)
                {
                    return;
                }
                foreach (InputProgramClass ipc in excludedInputProgramClassList)
                {
                    EntityValidator.CheckEnum(ipc, typeof(InputProgramClass), ExcludedInputProgramClassListCaption, tag);
                }
                // Elements are enum-checked first, so an undefined entry is reported before the
                // CalcWay restriction; a non-empty list is accepted only with KmkTaxShikin.
                if (calcWay != CalcWayForZanCalc.KmkTaxShikin)
                {
                    throw new TormetoBEEnumException(ExcludedInputProgramClassListCaption, "科目別税区分別資金非資金別集計以外の場合、設定できません。", tag);
                }
            });
        }
        #endregion

        /// <inheritdoc />
        /// <seealso cref="ICloneable"/>
        public void CopyTo(BEZanCalcCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <inheritdoc />
        /// <seealso cref="ICloneable"/>
        public new BEZanCalcCondition Clone()
        {
            // The base Clone result is cast back to this type.
            return (BEZanCalcCondition)base.Clone();
        }
    }
}
