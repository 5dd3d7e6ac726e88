/*
 * Holds one header record of the InputRequestHeader table as a serializable entity that pairs each
 * column with a caption, a private field, a property and a static check. The static checks all
 * have the same form: the caller's throwOnError flag and a lambda of EntityValidator calls are
 * handed to BusinessEntityBase.ValidateItemHelper, which produces the bool result. Validate runs
 * the checks for the fields that have one, in declaration order, and gathers any thrown messages
 * into m_InvalidMessage, which GetInvalidMessage returns. String setters turn null into an empty
 * string and drop trailing whitespace, so a string read through a property is never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// Because the class is marked Serializable, serialization covers every instance field, including
  /// m_InvalidMessage. So a stored validation message travels with a serialized copy along with the
  /// column values.
  /// </summary>
  [Serializable]
  public class BEInputRequestHeader : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime
  {
    /// <summary>
    ///  伺書番号頭文字列の長さ 10
    /// </summary>
    public const int UkagaiHeadStringLength = 10;
    /// <summary>
    /// 物理テーブル名
    /// </summary>
    public const string PhysicalTableName = "InputRequestHeader";
    /// <summary>
    /// 名称 [伺書ヘッダー]
    /// </summary>
    public const string MasterName = "伺書ヘッダー";
    /// <summary>
    /// 名称 [伺書ID]
    /// </summary>
    public const string IdCaption = "伺書ID";
    /// <summary>
    /// Starts at 0. ValidateId compares against 0, so a freshly built instance fails that check
    /// until an Id is assigned.
    /// </summary>
    private int m_Id;
    /// <summary>
    /// 伺書IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateId(int id, bool throwOnError, object tag)
    {
      // The check body is only a lambda. Whether a failure comes back as false or as a thrown
      // exception depends on throwOnError, which is passed straight through to the helper. The
      // caption lets a failure message name the field.
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          EntityValidator.CheckGreater(id, 0, IdCaption, tag);         // 0      < id ならOK
        });
    }
    /// <summary>
    /// 伺書ID
    /// </summary>
    [ToStringParameter]
    public int Id
    {
      get { return m_Id; }
      set { m_Id = value; }
    }
    /// <summary>
    ///  名称 [ロック区分]
    /// </summary>
    public const string LockTypeCaption = "ロック区分";
    /// <summary>
    /// Starts at the zero value of MasterLockType, because nothing in this class assigns it at
    /// construction.
    /// </summary>
    private MasterLockType m_LockType;
    /// <summary>
    /// ロック区分の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateLockType(MasterLockType lockType, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The enum's Type object is passed together with the value and caption, so the same call
          // shape serves LockType here and TransDestination further down.
          EntityValidator.CheckEnum(lockType, typeof(MasterLockType), LockTypeCaption, tag);
        });
    }
    /// <summary>
    /// ロック区分
    /// </summary>
    [ToStringParameter]
    public MasterLockType LockType
    {
      get { return m_LockType; }
      set { m_LockType = value; }
    }
    /// <summary>
    ///  名称 [伺書パターンID]
    /// </summary>
    public const string PatternIdCaption = "伺書パターンID";
    /// <summary>
    /// Starts at 0, which is below the bound used in ValidatePatternId.
    /// </summary>
    private int m_PatternId;
    /// <summary>
    /// 伺書パターンIDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidatePatternId(int patternId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Unlike Id, the bound here is 1, not 0. A maintainer aligning the ID checks should keep
          // the two bounds separate.
          EntityValidator.CheckGreater(patternId, 1, PatternIdCaption, tag);         // 1      < id ならOK
        });
    }
    /// <summary>
    /// 伺書パターンID
    /// </summary>
    [ToStringParameter]
    public int PatternId
    {
      get { return m_PatternId; }
      set { m_PatternId = value; }
    }
    /// <summary>
    ///  名称 [会計区分ID]
    /// </summary>
    public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
    /// <summary>
    /// Its caption, MgrIdCaption, is static readonly rather than const because it is built at type
    /// initialization with string.Format. The term from TermTool is placed before the letters "ID".
    /// </summary>
    private int m_MgrId;
    /// <summary>
    /// 会計区分IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Uses the run-time built MgrIdCaption. The message for this field therefore follows
          // whatever TermTool supplies, and the bound is 1, as with PatternId.
          EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);         // 1      < id ならOK
        });
    }
    /// <summary>
    /// 会計区分ID
    /// </summary>
    [ToStringParameter]
    public int MgrId
    {
      get { return m_MgrId; }
      set { m_MgrId = value; }
    }
    /// <summary>
    ///  名称 [伝票番号]
    /// </summary>
    public const string NumberCaption = "伝票番号";
    /// <summary>
    /// Unlike the ID properties, Number carries no ToStringParameter attribute.
    /// </summary>
    private int m_Number;
    /// <summary>
    /// 伝票番号の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateNumber(int number, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Both bounds are checked inside one lambda. If the lower-bound call throws, the
          // upper-bound call never runs, so at most one message per field reaches Validate.
          EntityValidator.CheckGreater(number, 0, NumberCaption, tag);         // 0 <    number
          EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);    //        number < 99999 
        });
    }
    /// <summary>
    /// 伝票番号
    /// </summary>
    public int Number
    {
      get { return m_Number; }
      set { m_Number = value; }
    }
    /// <summary>
    ///  名称 [伺書番号]
    /// </summary>
    public const string UkagaiNumberCaption = "伺書番号";
    /// <summary>
    /// 伺書番号の長さ 20
    /// </summary>
    public const int UkagaiNumberLength = 20;
    /// <summary>
    /// 伺書番号の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateUkagaiNumber(string ukagaiNumber, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // This is the only string check in the class with a length test but no CheckNull call
          // before it. Through the property the value is never null anyway, because of the setter
          // below.
          EntityValidator.CheckLength(ukagaiNumber, UkagaiNumberLength, UkagaiNumberCaption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Initialized to empty, so the getter never returns null, even before the setter has run.
        /// </summary>
        private string m_UkagaiNumber = string.Empty;
        /// <summary>
        /// 伺書番号
        /// </summary>
        public string UkagaiNumber
    {
      get { return m_UkagaiNumber; }
            // Null becomes an empty string, and trailing spaces are removed before the value is
            // stored. For example, "A-0001   " is stored as "A-0001", so a value padded to a fixed
            // width is measured against UkagaiNumberLength (20) only after trimming.
            set { m_UkagaiNumber = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [伺書番号頭文字列]
    /// </summary>
    public const string UkagaiHeadStringCaption = "伺書番号頭文字列";
    /// <summary>
    /// 伺書番号頭文字列の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateUkagaiHeadString(string ukagaiHeadString, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The null check runs first. If it throws, the length check never sees a null string.
          // The limit used is UkagaiHeadStringLength (10), declared at the top of the class.
          EntityValidator.CheckNull(ukagaiHeadString, UkagaiHeadStringCaption, tag);                        // NULLは不可
          EntityValidator.CheckLength(ukagaiHeadString, UkagaiHeadStringLength, UkagaiHeadStringCaption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default and never null afterwards, because the setter coalesces null.
        /// </summary>
        private string m_UkagaiHeadString = string.Empty;
        /// <summary>
        /// 伺書番号頭文字列
        /// </summary>
        public string UkagaiHeadString
    {
      get { return m_UkagaiHeadString; }
            // Same normalization as the other strings: null becomes an empty string and trailing
            // whitespace is dropped, so "AB  " is stored as "AB".
            set { m_UkagaiHeadString = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [伺書番号連番桁数]
    /// </summary>
    public const string UkagaiHeadBeamCaption = "伺書番号連番桁数";
    /// <summary>
    /// Held as short, which is why the bounds in its validator are cast to short.
    /// </summary>
    private short m_UkagaiHeadBeam;
    /// <summary>
    /// 伺書番号連番桁数の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateUkagaiHeadBeam(short ukagaiHeadBeam, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The literals 0 and 9 are cast to short so both arguments share the field's type. The
          // upper check follows only if the lower one did not throw.
          EntityValidator.CheckGreater(ukagaiHeadBeam, (short)0, UkagaiHeadBeamCaption, tag);         // 0 <    number
          EntityValidator.CheckLessThan(ukagaiHeadBeam, (short)9, UkagaiHeadBeamCaption, tag);    //        number < 9
        });
    }
    /// <summary>
    /// 伺書番号連番桁数
    /// </summary>
    public short UkagaiHeadBeam
    {
      get { return m_UkagaiHeadBeam; }
      set { m_UkagaiHeadBeam = value; }
    }
    /// <summary>
    ///  名称 [伺書番号連番]
    /// </summary>
    public const string UkagaiSerialNumberCaption = "伺書番号連番";
    /// <summary>
    /// Starts at 0, which is the value ValidateUkagaiSerialNumber compares against.
    /// </summary>
    private int m_UkagaiSerialNumber;
    /// <summary>
    /// 伺書番号連番の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateUkagaiSerialNumber(int ukagaiSerialNumber, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Only a lower bound is applied. No upper limit is checked for the serial number in this
          // class.
          EntityValidator.CheckGreater(ukagaiSerialNumber, 0, UkagaiSerialNumberCaption, tag);         // 0 <    number
        });
    }
    /// <summary>
    /// 伺書番号連番
    /// </summary>
    public int UkagaiSerialNumber
    {
      get { return m_UkagaiSerialNumber; }
      set { m_UkagaiSerialNumber = value; }
    }
    /// <summary>
    ///  名称 [作成日付]
    /// </summary>
    public const string CreateDateCaption = "作成日付";
    /// <summary>
    /// No initializer, so it holds IntDate's default value until assigned.
    /// </summary>
    private IntDate m_CreateDate;
    /// <summary>
    /// 作成日付の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateCreateDate(IntDate createDate, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // CreateDate is the only date passed false as the second argument. ApprovalDate,
          // EnforceDate and TransDate all pass true, so changing this flag makes CreateDate behave
          // like them.
          EntityValidator.CheckDateEmpty(createDate, false, CreateDateCaption, tag);
        });
    }
    /// <summary>
    /// 作成日付
    /// </summary>
    public IntDate CreateDate
    {
      get { return m_CreateDate; }
      set { m_CreateDate = value; }
    }
    /// <summary>
    ///  名称 [承認日付]
    /// </summary>
    public const string ApprovalDateCaption = "承認日付";
    /// <summary>
    /// No initializer, so it holds IntDate's default value until assigned.
    /// </summary>
    private IntDate m_ApprovalDate;
    /// <summary>
    /// 承認日付の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateApprovalDate(IntDate approvalDate, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Passes true, unlike CreateDate, matching EnforceDate and TransDate.
          EntityValidator.CheckDateEmpty(approvalDate, true, ApprovalDateCaption, tag);
        });
    }
    /// <summary>
    /// 承認日付
    /// </summary>
    public IntDate ApprovalDate
    {
      get { return m_ApprovalDate; }
      set { m_ApprovalDate = value; }
    }
    /// <summary>
    ///  名称 [施行日付]
    /// </summary>
    public const string EnforceDateCaption = "施行日付";
    /// <summary>
    /// No initializer, so it holds IntDate's default value until assigned.
    /// </summary>
    private IntDate m_EnforceDate;
    /// <summary>
    /// 施行日付の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateEnforceDate(IntDate enforceDate, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Passes true, the same flag as ApprovalDate and TransDate.
          EntityValidator.CheckDateEmpty(enforceDate, true, EnforceDateCaption, tag);
        });
    }
    /// <summary>
    /// 施行日付
    /// </summary>
    public IntDate EnforceDate
    {
      get { return m_EnforceDate; }
      set { m_EnforceDate = value; }
    }
    /// <summary>
    ///  名称 [転送日付]
    /// </summary>
    public const string TransDateCaption = "転送日付";
    /// <summary>
    /// No initializer, so it holds IntDate's default value until assigned.
    /// </summary>
    private IntDate m_TransDate;
    /// <summary>
    /// 転送日付の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateTransDate(IntDate transDate, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Passes true, the same flag as ApprovalDate and EnforceDate.
          EntityValidator.CheckDateEmpty(transDate, true, TransDateCaption, tag);
        });
    }
    /// <summary>
    /// 転送日付
    /// </summary>
    public IntDate TransDate
    {
      get { return m_TransDate; }
      set { m_TransDate = value; }
    }
    /// <summary>
    ///  名称 [転送先]
    /// </summary>
    public const string TransDestinationCaption = "転送先";
    /// <summary>
    /// Starts at the zero value of UkagaiSisyoTransDestination's enum type,
    /// UkagaisyoTransDestination, until assigned.
    /// </summary>
    private UkagaisyoTransDestination m_TransDestination;
    /// <summary>
    /// 転送先の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateTransDestination(UkagaisyoTransDestination transDestination, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The same enum-check shape as ValidateLockType, but with the UkagaisyoTransDestination
          // type.
          EntityValidator.CheckEnum(transDestination, typeof(UkagaisyoTransDestination), TransDestinationCaption, tag);
        });
    }
    /// <summary>
    /// 転送先
    /// </summary>
    public UkagaisyoTransDestination TransDestination
    {
      get { return m_TransDestination; }
      set { m_TransDestination = value; }
    }
    /// <summary>
    ///  名称 [相手先１]
    /// </summary>
    public const string MatchString1Caption = "相手先１";
    /// <summary>
    /// 相手先１の長さ 60
    /// </summary>
    public const int MatchString1Length = 60;
    /// <summary>
    /// 相手先１の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateMatchString1(string matchString1, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The null test comes before the length test against MatchString1Length (60). Through
          // the property, only the length test can fail.
          EntityValidator.CheckNull(matchString1, MatchString1Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(matchString1, MatchString1Length, MatchString1Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_MatchString1 = string.Empty;
        /// <summary>
        /// 相手先１
        /// </summary>
        public string MatchString1
    {
      get { return m_MatchString1; }
            // Trims trailing whitespace only, so leading spaces still count toward the
            // 60-character limit.
            set { m_MatchString1 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [相手先２]
    /// </summary>
    public const string MatchString2Caption = "相手先２";
    /// <summary>
    /// 相手先２の長さ 60
    /// </summary>
    public const int MatchString2Length = 60;
    /// <summary>
    /// 相手先２の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateMatchString2(string matchString2, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The same order as MatchString1: null first, then length against MatchString2Length
          // (60).
          EntityValidator.CheckNull(matchString2, MatchString2Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(matchString2, MatchString2Length, MatchString2Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_MatchString2 = string.Empty;
        /// <summary>
        /// 相手先２
        /// </summary>
        public string MatchString2
    {
      get { return m_MatchString2; }
            // Null becomes an empty string, and only the end of the string is trimmed.
            set { m_MatchString2 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [件名]
    /// </summary>
    public const string RemStringCaption = "件名";
    /// <summary>
    /// 件名の長さ 110
    /// </summary>
    public const int RemStringLength = 110;
    /// <summary>
    /// 件名の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateRemString(string remString, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The null check, then the length check against RemStringLength (110).
          EntityValidator.CheckNull(remString, RemStringCaption, tag);                        // NULLは不可
          EntityValidator.CheckLength(remString, RemStringLength, RemStringCaption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_RemString = string.Empty;
        /// <summary>
        /// 件名
        /// </summary>
        public string RemString
    {
      get { return m_RemString; }
            // A value made only of spaces is stored as an empty string, which passes both the null
            // check and the length check.
            set { m_RemString = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [計算対象事業ID]
    /// </summary>
    public static readonly string BuIdCaption = string.Format("計算対象{0}ID", TermTool.事業);
    /// <summary>
    /// Its caption, BuIdCaption, is built at type initialization from TermTool's term, in the same
    /// way as MgrIdCaption.
    /// </summary>
    private int m_BuId;
    /// <summary>
    /// 計算対象事業IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateBuId(int buId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Lower bound 0, as with Id, not 1 as with PatternId and MgrId.
          EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);         // 0      < id ならOK
        });
    }
    /// <summary>
    /// 計算対象事業ID
    /// </summary>
    [ToStringParameter]
    public int BuId
    {
      get { return m_BuId; }
      set { m_BuId = value; }
    }
    /// <summary>
    ///  名称 [計算対象主科目ID]
    /// </summary>
    public const string KmkIdCaption = "計算対象主科目ID";
    /// <summary>
    /// Starts at 0, so it fails ValidateKmkId until set.
    /// </summary>
    private int m_KmkId;
    /// <summary>
    /// 計算対象主科目IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same 0 bound as BuId, HojoId and ShoId.
          EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);         // 0      < id ならOK
        });
    }
    /// <summary>
    /// 計算対象主科目ID
    /// </summary>
    [ToStringParameter]
    public int KmkId
    {
      get { return m_KmkId; }
      set { m_KmkId = value; }
    }
    /// <summary>
    ///  名称 [計算対象補助・中科目ID]
    /// </summary>
    public const string HojoIdCaption = "計算対象補助・中科目ID";
    /// <summary>
    /// Starts at 0, so it fails ValidateHojoId until set.
    /// </summary>
    private int m_HojoId;
    /// <summary>
    /// 計算対象補助・中科目IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same 0 bound as the other calculation-target IDs.
          EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);         // 0      < id ならOK
        });
    }
    /// <summary>
    /// 計算対象補助・中科目ID
    /// </summary>
    [ToStringParameter]
    public int HojoId
    {
      get { return m_HojoId; }
      set { m_HojoId = value; }
    }
    /// <summary>
    ///  名称 [計算対象小科目ID]
    /// </summary>
    public const string ShoIdCaption = "計算対象小科目ID";
    /// <summary>
    /// Starts at 0, so it fails ValidateShoId until set.
    /// </summary>
    private int m_ShoId;
    /// <summary>
    /// 計算対象小科目IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same 0 bound as the other calculation-target IDs.
          EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);         // 0      < id ならOK
        });
    }
    /// <summary>
    /// 計算対象小科目ID
    /// </summary>
    [ToStringParameter]
    public int ShoId
    {
      get { return m_ShoId; }
      set { m_ShoId = value; }
    }
    /// <summary>
    ///  名称 [計算対象税抜金額]
    /// </summary>
    public const string NukiMoneyCaption = "計算対象税抜金額";
    /// <summary>
    /// A decimal holds the amount, so the twelve-digit bounds below are represented exactly.
    /// </summary>
    private decimal m_NukiMoney;
    /// <summary>
    /// 計算対象税抜金額の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateNukiMoney(decimal nukiMoney, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The range is not symmetric: the lower literal is negative with eleven nines, and the
          // upper has twelve nines. A wider limit must be changed in both this validator and
          // ValidateTaxMoney.
          EntityValidator.CheckGreater(nukiMoney, -99999999999, NukiMoneyCaption, tag);
          EntityValidator.CheckLessThan(nukiMoney, 999999999999, NukiMoneyCaption, tag);
          // A third check with the argument 0, run only if both range checks passed without
          // throwing.
          EntityValidator.CheckZeroEnd(nukiMoney, 0, NukiMoneyCaption, tag);       // 小数点下桁数制限
        });
    }
    /// <summary>
    /// 計算対象税抜金額
    /// </summary>
    public decimal NukiMoney
    {
      get { return m_NukiMoney; }
      set { m_NukiMoney = value; }
    }
    /// <summary>
    ///  名称 [計算対象消費税額]
    /// </summary>
    public const string TaxMoneyCaption = "計算対象消費税額";
    /// <summary>
    /// A decimal, checked with the same bounds as NukiMoney.
    /// </summary>
    private decimal m_TaxMoney;
    /// <summary>
    /// 計算対象消費税額の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // The same asymmetric bounds as NukiMoney. Keep the two validators in step if either
          // range changes.
          EntityValidator.CheckGreater(taxMoney, -99999999999, TaxMoneyCaption, tag);
          EntityValidator.CheckLessThan(taxMoney, 999999999999, TaxMoneyCaption, tag);
          EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);       // 小数点下桁数制限
        });
    }
    /// <summary>
    /// 計算対象消費税額
    /// </summary>
    public decimal TaxMoney
    {
      get { return m_TaxMoney; }
      set { m_TaxMoney = value; }
    }
    /// <summary>
    ///  名称 [明細合計金額]
    /// </summary>
    public const string SumMoneyCaption = "明細合計金額";
    /// <summary>
    /// No validator exists for SumMoney, and Validate does not check it, so any decimal is
    /// accepted.
    /// </summary>
    private decimal m_SumMoney;
    /// <summary>
    /// 明細合計金額
    /// </summary>
    public decimal SumMoney
    {
      get { return m_SumMoney; }
      set { m_SumMoney = value; }
    }
    /// <summary>
    ///  名称 [内訳]
    /// </summary>
    public const string ItemsCaption = "内訳";
    /// <summary>
    /// 内訳の長さ 1,618
    /// </summary>
    public const int ItemsLength = 1618;
    /// <summary>
    /// 内訳の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateItems(string items, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Null first, then length against ItemsLength (1618), the largest string limit in the
          // class.
          EntityValidator.CheckNull(items, ItemsCaption, tag);                        // NULLは不可
          EntityValidator.CheckLength(items, ItemsLength, ItemsCaption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_Items = string.Empty;
        /// <summary>
        /// 内訳
        /// </summary>
        public string Items
    {
      get { return m_Items; }
            // Trailing whitespace is dropped before storing, so padding does not count toward the
            // 1618 limit.
            set { m_Items = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [入力ユーザーID]
    /// </summary>
    public const string InputAreaUserIdCaption = "入力ユーザーID";
    /// <summary>
    /// Starts at 0, below the bound used in its validator.
    /// </summary>
    private int m_InputAreaUserId;
    /// <summary>
    /// 入力ユーザーIDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateInputAreaUserId(int inputAreaUserId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Bound 1, like PatternId and MgrId.
          EntityValidator.CheckGreater(inputAreaUserId, 1, InputAreaUserIdCaption, tag);         // 1      < id ならOK
        });
    }
    /// <summary>
    /// 入力ユーザーID
    /// </summary>
    [ToStringParameter]
    public int InputAreaUserId
    {
      get { return m_InputAreaUserId; }
      set { m_InputAreaUserId = value; }
    }
    /// <summary>
    ///  名称 [入力事業区分ID]
    /// </summary>
    public const string InputUserMgrIdCaption = "入力事業区分ID";
    /// <summary>
    /// Starts at 0, so it fails its check until set.
    /// </summary>
    private int m_InputUserMgrId;
    /// <summary>
    /// 入力事業区分IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateInputUserMgrId(int inputUserMgrId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Bound 0, unlike InputAreaUserId's 1, even though both describe the input user.
          EntityValidator.CheckGreater(inputUserMgrId, 0, InputUserMgrIdCaption, tag);
        });
    }
    /// <summary>
    /// 入力事業区分ID
    /// </summary>
    [ToStringParameter]
    public int InputUserMgrId
    {
      get { return m_InputUserMgrId; }
      set { m_InputUserMgrId = value; }
    }
    /// <summary>
    ///  名称 [入力拠点ID]
    /// </summary>
    public const string InputUserBuGroupIdCaption = "入力拠点ID";
    /// <summary>
    /// Starts at 0, so it fails its check until set.
    /// </summary>
    private int m_InputUserBuGroupId;
    /// <summary>
    /// 入力拠点IDの検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateInputUserBuGroupId(int inputUserBuGroupId, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Bound 0, matching InputUserMgrId.
          EntityValidator.CheckGreater(inputUserBuGroupId, 0, InputUserBuGroupIdCaption, tag);
        });
    }
    /// <summary>
    /// 入力拠点ID
    /// </summary>
    [ToStringParameter]
    public int InputUserBuGroupId
    {
      get { return m_InputUserBuGroupId; }
      set { m_InputUserBuGroupId = value; }
    }
    /// <summary>
    ///  名称 [予備文字列１]
    /// </summary>
    public const string ReserveStr1Caption = "予備文字列１";
    /// <summary>
    /// 予備文字列１の長さ 128
    /// </summary>
    public const int ReserveStr1Length = 128;
    /// <summary>
    /// 予備文字列１の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateReserveStr1(string reserveStr1, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Null first, then length against ReserveStr1Length (128). Each of the five reserve
          // strings uses its own 128 constant.
          EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(reserveStr1, ReserveStr1Length, ReserveStr1Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_ReserveStr1 = string.Empty;
        /// <summary>
        /// 予備文字列１
        /// </summary>
        public string ReserveStr1
    {
      get { return m_ReserveStr1; }
            // Null becomes an empty string, and trailing whitespace is trimmed.
            set { m_ReserveStr1 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [予備文字列２]
    /// </summary>
    public const string ReserveStr2Caption = "予備文字列２";
    /// <summary>
    /// 予備文字列２の長さ 128
    /// </summary>
    public const int ReserveStr2Length = 128;
    /// <summary>
    /// 予備文字列２の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateReserveStr2(string reserveStr2, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same two checks as ReserveStr1, against ReserveStr2Length.
          EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(reserveStr2, ReserveStr2Length, ReserveStr2Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_ReserveStr2 = string.Empty;
        /// <summary>
        /// 予備文字列２
        /// </summary>
        public string ReserveStr2
    {
      get { return m_ReserveStr2; }
            // Null becomes an empty string, and trailing whitespace is trimmed.
            set { m_ReserveStr2 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [予備文字列３]
    /// </summary>
    public const string ReserveStr3Caption = "予備文字列３";
    /// <summary>
    /// 予備文字列３の長さ 128
    /// </summary>
    public const int ReserveStr3Length = 128;
    /// <summary>
    /// 予備文字列３の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateReserveStr3(string reserveStr3, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same two checks, against ReserveStr3Length.
          EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(reserveStr3, ReserveStr3Length, ReserveStr3Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_ReserveStr3 = string.Empty;
        /// <summary>
        /// 予備文字列３
        /// </summary>
        public string ReserveStr3
    {
      get { return m_ReserveStr3; }
            // Null becomes an empty string, and trailing whitespace is trimmed.
            set { m_ReserveStr3 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [予備文字列４]
    /// </summary>
    public const string ReserveStr4Caption = "予備文字列４";
    /// <summary>
    /// 予備文字列４の長さ 128
    /// </summary>
    public const int ReserveStr4Length = 128;
    /// <summary>
    /// 予備文字列４の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateReserveStr4(string reserveStr4, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same two checks, against ReserveStr4Length.
          EntityValidator.CheckNull(reserveStr4, ReserveStr4Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(reserveStr4, ReserveStr4Length, ReserveStr4Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_ReserveStr4 = string.Empty;
        /// <summary>
        /// 予備文字列４
        /// </summary>
        public string ReserveStr4
    {
      get { return m_ReserveStr4; }
            // Null becomes an empty string, and trailing whitespace is trimmed.
            set { m_ReserveStr4 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [予備文字列５]
    /// </summary>
    public const string ReserveStr5Caption = "予備文字列５";
    /// <summary>
    /// 予備文字列５の長さ 128
    /// </summary>
    public const int ReserveStr5Length = 128;
    /// <summary>
    /// 予備文字列５の検証
    /// </summary>
    /// <param name="throwOnError">エラー時例外を発生させる</param>
    /// <param name="tag">例外に渡すオブジェクト</param>
    /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
    public static bool ValidateReserveStr5(string reserveStr5, bool throwOnError, object tag)
    {
      return BusinessEntityBase.ValidateItemHelper(
        throwOnError,
        () =>
        {
          // Same two checks, against ReserveStr5Length. This is the last check Validate runs.
          EntityValidator.CheckNull(reserveStr5, ReserveStr5Caption, tag);                        // NULLは不可
          EntityValidator.CheckLength(reserveStr5, ReserveStr5Length, ReserveStr5Caption, tag);         // 文字数
        });
    }
        /// <summary>
        /// Empty by default, so Validate always sees a non-null string here.
        /// </summary>
        private string m_ReserveStr5 = string.Empty;
        /// <summary>
        /// 予備文字列５
        /// </summary>
        public string ReserveStr5
    {
      get { return m_ReserveStr5; }
            // Null becomes an empty string, and trailing whitespace is trimmed.
            set { m_ReserveStr5 = (value ?? string.Empty).TrimEnd(); }
    }
    /// <summary>
    ///  名称 [予備数字１]
    /// </summary>
    public const string ReserveInt1Caption = "予備数字１";
    /// <summary>
    /// The five ReserveInt fields have captions but no validators, so Validate accepts any int in
    /// them.
    /// </summary>
    private int m_ReserveInt1;
    /// <summary>
    /// 予備数字１
    /// </summary>
    public int ReserveInt1
    {
      get { return m_ReserveInt1; }
      set { m_ReserveInt1 = value; }
    }
    /// <summary>
    ///  名称 [予備数字２]
    /// </summary>
    public const string ReserveInt2Caption = "予備数字２";
    private int m_ReserveInt2;
    /// <summary>
    /// 予備数字２
    /// </summary>
    public int ReserveInt2
    {
      get { return m_ReserveInt2; }
      set { m_ReserveInt2 = value; }
    }
    /// <summary>
    ///  名称 [予備数字３]
    /// </summary>
    public const string ReserveInt3Caption = "予備数字３";
    private int m_ReserveInt3;
    /// <summary>
    /// 予備数字３
    /// </summary>
    public int ReserveInt3
    {
      get { return m_ReserveInt3; }
      set { m_ReserveInt3 = value; }
    }
    /// <summary>
    ///  名称 [予備数字４]
    /// </summary>
    public const string ReserveInt4Caption = "予備数字４";
    private int m_ReserveInt4;
    /// <summary>
    /// 予備数字４
    /// </summary>
    public int ReserveInt4
    {
      get { return m_ReserveInt4; }
      set { m_ReserveInt4 = value; }
    }
    /// <summary>
    ///  名称 [予備数字５]
    /// </summary>
    public const string ReserveInt5Caption = "予備数字５";
    private int m_ReserveInt5;
    /// <summary>
    /// 予備数字５
    /// </summary>
    public int ReserveInt5
    {
      get { return m_ReserveInt5; }
      set { m_ReserveInt5 = value; }
    }
    /// <summary>
    ///  名称 [予備金額１]
    /// </summary>
    public const string ReserveMoney1Caption = "予備金額１";
    /// <summary>
    /// The five ReserveMoney fields have no validators either, and unlike NukiMoney and TaxMoney
    /// they carry no range limit.
    /// </summary>
    private decimal m_ReserveMoney1;
    /// <summary>
    /// 予備金額１
    /// </summary>
    public decimal ReserveMoney1
    {
      get { return m_ReserveMoney1; }
      set { m_ReserveMoney1 = value; }
    }
    /// <summary>
    ///  名称 [予備金額２]
    /// </summary>
    public const string ReserveMoney2Caption = "予備金額２";
    private decimal m_ReserveMoney2;
    /// <summary>
    /// 予備金額２
    /// </summary>
    public decimal ReserveMoney2
    {
      get { return m_ReserveMoney2; }
      set { m_ReserveMoney2 = value; }
    }
    /// <summary>
    ///  名称 [予備金額３]
    /// </summary>
    public const string ReserveMoney3Caption = "予備金額３";
    private decimal m_ReserveMoney3;
    /// <summary>
    /// 予備金額３
    /// </summary>
    public decimal ReserveMoney3
    {
      get { return m_ReserveMoney3; }
      set { m_ReserveMoney3 = value; }
    }
    /// <summary>
    ///  名称 [予備金額４]
    /// </summary>
    public const string ReserveMoney4Caption = "予備金額４";
    private decimal m_ReserveMoney4;
    /// <summary>
    /// 予備金額４
    /// </summary>
    public decimal ReserveMoney4
    {
      get { return m_ReserveMoney4; }
      set { m_ReserveMoney4 = value; }
    }
    /// <summary>
    ///  名称 [予備金額５]
    /// </summary>
    public const string ReserveMoney5Caption = "予備金額５";
    private decimal m_ReserveMoney5;
    /// <summary>
    /// 予備金額５
    /// </summary>
    public decimal ReserveMoney5
    {
      get { return m_ReserveMoney5; }
      set { m_ReserveMoney5 = value; }
    }
    /// <summary>
    ///  名称 [更新日付時間]
    /// </summary>
    public const string UpdateTimeCaption = "更新日付時間";
    /// <summary>
    /// No validator is defined for UpdateTime, and nothing in this class sets it, so its value
    /// comes entirely from whoever assigns the property.
    /// </summary>
    private DateTime m_UpdateTime;
    /// <summary>
    /// 更新日付時間
    /// </summary>
    public DateTime UpdateTime
    {
      get { return m_UpdateTime; }
      set { m_UpdateTime = value; }
    }
        /// <summary>
        /// Holds the text gathered by the most recent Validate call. It is empty before the first
        /// call and after any call in which every check passes.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// 項目の整合性チェック
        /// </summary>
        /// <returns>問題の無い場合はＴＲＵＥを返します</returns>
        public bool Validate()
    {
      // Collects one line per failing check, so several faulty fields are reported together rather
      // than only the first one.
      StringBuilder msg = new StringBuilder();
      // Cleared at the start so that a message from an earlier failed run does not remain after a
      // later run succeeds.
      m_InvalidMessage = string.Empty;
      try
      {
        // Each check passes throwOnError as true so that a failure comes back as a
        // TormetoBEException whose message is collected here. The value itself is passed as the
        // tag.
        ValidateId(this.Id, true, this.Id);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        // Only TormetoBEException is caught. Any other exception type escapes Validate and leaves
        // m_InvalidMessage empty, since it was cleared above.
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateLockType(this.LockType, true, this.LockType);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidatePatternId(this.PatternId, true, this.PatternId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateMgrId(this.MgrId, true, this.MgrId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateNumber(this.Number, true, this.Number);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateUkagaiNumber(this.UkagaiNumber, true, this.UkagaiNumber);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateUkagaiHeadString(this.UkagaiHeadString, true, this.UkagaiHeadString);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateUkagaiHeadBeam(this.UkagaiHeadBeam, true, this.UkagaiHeadBeam);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateUkagaiSerialNumber(this.UkagaiSerialNumber, true, this.UkagaiSerialNumber);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateCreateDate(this.CreateDate, true, this.CreateDate);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateApprovalDate(this.ApprovalDate, true, this.ApprovalDate);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateEnforceDate(this.EnforceDate, true, this.EnforceDate);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateTransDate(this.TransDate, true, this.TransDate);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateTransDestination(this.TransDestination, true, this.TransDestination);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateMatchString1(this.MatchString1, true, this.MatchString1);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateMatchString2(this.MatchString2, true, this.MatchString2);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateRemString(this.RemString, true, this.RemString);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateBuId(this.BuId, true, this.BuId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateKmkId(this.KmkId, true, this.KmkId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateHojoId(this.HojoId, true, this.HojoId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateShoId(this.ShoId, true, this.ShoId);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateNukiMoney(this.NukiMoney, true, this.NukiMoney);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateTaxMoney(this.TaxMoney, true, this.TaxMoney);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateItems(this.Items, true, this.Items);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateReserveStr1(this.ReserveStr1, true, this.ReserveStr1);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateReserveStr2(this.ReserveStr2, true, this.ReserveStr2);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateReserveStr3(this.ReserveStr3, true, this.ReserveStr3);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateReserveStr4(this.ReserveStr4, true, this.ReserveStr4);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      try
      {
        ValidateReserveStr5(this.ReserveStr5, true, this.ReserveStr5);
      }
      catch (TORMETO.BaseFramework.TormetoBEException ex)
      {
        msg.AppendLine(ex.Message);
      }
      // The builder's length decides the result. For example, if Id is 0 and Number is 0, both
      // checks throw, two lines are appended, the length is above 0, and false is returned.
      if (0 < msg.Length)
      {
        // The message is stored only on failure, and the lines stay in the same order as the
        // checks ran.
        m_InvalidMessage = msg.ToString();
        return false;
      }
      // Reached only when no check threw, so m_InvalidMessage stays empty.
      return true;
    }
        /// <summary>
        /// 不正な値のメッセージを返す
        /// </summary>
        public string GetInvalidMessage()
    {
      // Returns the stored value without running any checks. Call Validate first, or the result
      // reflects an earlier state or is empty.
      return m_InvalidMessage;
    }
        public void CopyTo(BEInputRequestHeader obj)
    {
      // All copying is delegated to the base class. No field of this class is assigned here.
      base.CopyTo(obj);
    }
        /// <summary>
        /// 自己複製
        /// </summary>
        public new BEInputRequestHeader Clone()
    {
      // Hides the base Clone with a typed version, so callers get a BEInputRequestHeader without
      // casting. The object itself still comes from base.Clone.
      return (BEInputRequestHeader)base.Clone();
    }
        /// <summary>
        /// 常時表示文字列取得
        /// </summary>
        public string DisplayEntity
    {
      get
      {
        // Only MasterName is appended, so every instance shows the same text no matter what its
        // field values are.
        StringBuilder name = new StringBuilder();
        name.Append(MasterName);
        return name.ToString();
      }
    }
  }
}
