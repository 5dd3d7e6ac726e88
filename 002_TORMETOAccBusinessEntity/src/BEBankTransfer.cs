/*
 * Holds one transfer-destination record (name, kana, bank branch, account, fee burden, customer
 * codes, EDI text) and validates it. Static ValidateXxx methods each check one value by handing a
 * lambda of EntityValidator checks to ValidateItemHelper, passing throwOnError through. The
 * instance methods Validate, ValidateName and ValidateKana call those static checks with
 * throwOnError set to true, catch each TormetoBEException, and join the messages into
 * m_InvalidMessage. GetInvalidMessage returns that text, so it is only meaningful after one of
 * these instance methods has run. String setters turn null into empty and trim trailing whitespace
 * before storing.
 */
using System;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {

  /// <summary> 振込先テーブル </summary>
  /// <remarks> 振込元となる補助科目から派生する補助科目。 </remarks>
  [Serializable()]
  public class BEBankTransfer : BusinessEntityBase, IKmkMasterLock {

    #region　定数

    /// <summary> 補助コード </summary>
    public const string HojoCodeCaption = "補助コード";
    /// <summary> 科目権限ロック </summary>
    public const string KmkLockTypeCaption = "科目権限ロック";

    #endregion

    #region　フィールド定義

    /// <summary> 補助コード </summary>
    private string m_HojoCode = string.Empty;

    /// <summary> 科目権限ロック(補助科目バーのみの持つプロパティ) </summary>
    private MasterLockType m_KmkLockType;

    /// <summary> 無効項目メッセージ </summary>
    private string m_InvalidMessage = string.Empty;

    #endregion

    #region　プロパティ

    /// <summary>補助科目バーのみの持つプロパティ</summary>
    [ToStringParameter]
    public string HojoCode {
      get { return m_HojoCode; }
      set { m_HojoCode = value; }
    }

    /// <summary>補助科目バーのみの持つプロパティ</summary>
    [ToStringParameter]
    public MasterLockType KmkLockType {
      get { return m_KmkLockType; }
      set { m_KmkLockType = value; }
    }

    #endregion

    #region　内部フィールド定義

    /// <summary> 物理テーブル名 </summary>
    public const string PhysicalTableName = "BankTransfer";

    /// <summary> アイテム名(ValidateでNGだった時のメッセージに使用する文字列) </summary>
    public const string MasterName = "振込先";

    /// <summary> id </summary>
    public const string IdCaption = "ID";
    /// <summary> ID </summary>
    private int m_Id;

    /// <summary> hojoUnionId </summary>
    public const string HojoUnionIdCaption = "補助結合ID";

    /// <summary>
    /// No initializer, so it starts at 0. Validate rejects that through ValidateHojoUnionId, which
    /// checks against a lower bound of 1.
    /// </summary>
    private int m_HojoUnionId;

    /// <summary> 正式な振込先名 </summary>
    public const string NameCaption = "振込先名";

    /// <summary> 振込先名の長さ </summary>
    public const int NameLength = 40;

    /// <summary>
    /// Starts as empty rather than null, and the Name setter keeps it non-null. ValidateName caps
    /// it at NameLength (40) characters and rejects it when empty.
    /// </summary>
    private string m_Name = string.Empty;

    /// <summary> 振込先フリガナ </summary>
    public const string KanaCaption = "振込先ﾌﾘｶﾞﾅ";

    /// <summary> 振込先フリガナの長さ </summary>
    public const int KanaLength = 30;

    /// <summary>
    /// Kept non-null by the Kana setter. ValidateKana limits it to KanaLength (30) half-width
    /// characters and, unlike Name, accepts an empty value.
    /// </summary>
    private string m_Kana = string.Empty;

    /// <summary> 連携時補助科目名称上書きモード </summary>
    public const string OverWriteModeCaption = "補助科目正式名と異なる名称を使用するフラグ";

    /// <summary>
    /// The default is Overwrite. In that mode the instance ValidateName and ValidateKana return
    /// true without checking anything, so name and kana are only checked in the other modes.
    /// </summary>
    private OverWriteMode m_OverWriteMode = OverWriteMode.Overwrite;

    /// <summary> 銀行支店ID </summary>
    public const string BankBranchIdCaption = "振込先銀行支店ID";

    /// <summary>
    /// Starts at 0, which fails the lower bound of 1 in ValidateBankBranchId until a real branch id
    /// is assigned.
    /// </summary>
    private int m_BankBranchId;

    /// <summary> 口座番号 </summary>
    public const string AccountNumberCaption = "振込先口座番号";

    /// <summary> 口座番号の長さ </summary>
    public const int AccountNumberLength = 8;

    /// <summary>
    /// ValidateAccountNumber requires 7 to 8 digit characters. The empty default therefore fails
    /// Validate until a number is set.
    /// </summary>
    private string m_AccountNumber = string.Empty;

    /// <summary> 預金種目区分 </summary>
    public const string AccountKindCaption = "預金種目";

    /// <summary>
    /// The default Ordinary is a valid member, so a fresh entity passes ValidateAccountKind.
    /// </summary>
    private AccountKind m_AccountKind = AccountKind.Ordinary;

    /// <summary> 送金方法 </summary>
    public const string TransferModeCaption = "送金方法";

    /// <summary>
    /// No initializer, so it holds the enum's zero value until set.
    /// </summary>
    private TransferMode m_TransferMode;

    /// <summary> 振込手数料負担区分 </summary>
    public const string BurdenModeCaption = "振込手数料負担";

    /// <summary>
    /// The default Partner is used unless a caller sets another burden mode.
    /// </summary>
    private BurdenMode m_BurdenMode = BurdenMode.Partner;

    /// <summary>境界金額最小値</summary>
    public const decimal MinBorderMoney = 0;
    /// <summary>境界金額最大値</summary>
    public const decimal MaxBorderMoney = 999999999999;

    /// <summary>境界金額。</summary>
    public const string BorderMoneyCaption = "振込先手数料負担境界金額";

    /// <summary>
    /// Starts at 0, the same value as MinBorderMoney. ValidateBorderMoney bounds it between
    /// MinBorderMoney and MaxBorderMoney (twelve nines); the setter itself does not clamp.
    /// </summary>
    private decimal m_BorderMoney;

    /// <summary>法人口座ID</summary>
    public const string BankAccountIdCaption = "法人口座ID";

    /// <summary>
    /// Starts at 0, which fails the lower bound of 1 in ValidateBankAccountId.
    /// </summary>
    private int m_BankAccountId;


    /// <summary> 顧客コード１と２の識別 </summary>
    public const string IdentificationTypeCaption = "識別区分";

    /// <summary>
    /// No initializer, so it holds the enum's zero value until set.
    /// </summary>
    private IdentificationType m_IdentificationType;


    /// <summary> 顧客コード１ </summary>
    public const string CustomerCode1Caption = "顧客コード１";

    /// <summary> 顧客コード１の長さ </summary>
    public const int CustomerCode1Length = 10;

    /// <summary>
    /// Empty is accepted. Any other value must be exactly CustomerCode1Length (10) digit
    /// characters.
    /// </summary>
    private string m_CustomerCode1 = string.Empty;

    /// <summary> 顧客コード２ </summary>
    public const string CustomerCode2Caption = "顧客コード２";

    /// <summary> 顧客コード２の長さ </summary>
    public const int CustomerCode2Length = 10;

    /// <summary>
    /// Same rule as CustomerCode1, but ValidateCustomerCode2 also runs a maximum-length check
    /// before the exact-length check.
    /// </summary>
    private string m_CustomerCode2 = string.Empty;

    /// <summary> EDI情報 </summary>
    public const string EDIInformationCaption = "EDI情報";

    /// <summary> EDI情報の長さ </summary>
    public const int EDIInformationLength = 20;

    /// <summary>
    /// May be empty. ValidateEDIInformation limits it to 20 characters and passes it to
    /// CheckEDISafeString.
    /// </summary>
    private string m_EDIInformation = string.Empty;


    /// <summary> UpdateTime </summary>
    public const string UpdateTimeCaption = "更新日付時間";

    /// <summary>
    /// Not checked by Validate; it keeps whatever value was assigned, or DateTime's default.
    /// </summary>
    private DateTime m_UpdateTime;

    #endregion

    #region Validate系

    /// <summary>
    /// BEBankTransferが空かどうか判定
    /// </summary>
    /// <param name="item">判定対象BEBankTransfer</param>
    /// <returns>true:nullかもしくは空 false:値有り</returns>
    public static bool IsNullOrEmpty(BEBankTransfer item) {
      // A null reference counts as empty.
      if (null == item) { return true; }
      // Compares with the static Empty instance, which is created once when the class is loaded.
      if (Empty == item) { return true; }
      return false;
    }

    /// <summary>
    /// Idをチェックします
    /// </summary>
    /// <remarks>入力条件:1以上の値であること<br/>
    /// 当IDは、HojoUnionIdに結合している値で、HojoUnionの値毎に採番されている数値です</remarks>
    /// <param name="id">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateId(int id, Boolean throwOnError, Object tag) {
      // Every static validator follows this shape: the checks run inside a lambda, and
      // ValidateItemHelper turns a failure into either an exception or a false result, depending
      // on throwOnError.
      return ValidateItemHelper(throwOnError, () => {
        //Id
        EntityValidator.CheckGreater<int>(id, 1, IdCaption, tag);
      }
      );
    }

    /// <summary>
    /// HojoUnionIdをチェックします
    /// </summary>
    /// <param name="hojoUnionId">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateHojoUnionId(int hojoUnionId, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        // HojoUnionId
        EntityValidator.CheckGreater(hojoUnionId, 1, HojoUnionIdCaption, tag);
      }
      );
    }

    /// <summary>
    /// Nameをチェックします
    /// </summary>
    /// <remarks>入力条件:40文字以下であること<br/>
    /// nullは、エラー<br/>
    /// ・この関数が成功するデータで行うDB検索が成功するとは限らないのでExistなどの検索処理はできません。<br/>
    /// : Empty/Null,長さNG<br/></remarks>
    /// <param name="name">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateName(String name, Boolean throwOnError, Object tag) {
      // The order matters. CheckNull runs first so the length and empty checks see a non-null
      // string. A 41-character name stops at CheckLength, and "" reaches CheckEmpty.
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckNull(name, NameCaption, tag);
        EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
        EntityValidator.CheckEmpty(name, NameCaption, tag);
      });
    }

    /// <summary>
    /// Kanaをチェックします
    /// </summary>
    /// <remarks>入力条件:30文字以下の半角文字であること<br/>
    /// nullは、エラー<br/>
    /// ・この関数が成功するデータで行うDB検索が成功するとは限らないのでExistなどの検索処理はできません。<br/>
    /// : Null,長さNG,半角以外NG<br/></remarks>
    /// <param name="kana">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateKana(String kana, Boolean throwOnError, Object tag) {
      // There is no CheckEmpty here, so an empty kana is valid. Only null, more than 30
      // characters, or non-half-width characters fail.
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckNull(kana, KanaCaption, tag);
        EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
        EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
      });
    }

    /// <summary>OverWriteModeをチェックします。</summary>
    /// <param name="overWriteMode">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static bool ValidateOverWriteMode(OverWriteMode overWriteMode, bool throwOnError, object tag) {
      // The value is passed together with its enum type to CheckEnum. No numeric range is given
      // here.
      return ValidateItemHelper(
        throwOnError,
        () => {
          //OverWriteMode
          EntityValidator.CheckEnum(overWriteMode, typeof(OverWriteMode), OverWriteModeCaption, tag);
        }
      );
    }


    /// <summary>
    /// BankBranchIdをチェックします
    /// </summary>
    /// <param name="bankBranchId">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateBankBranchId(int bankBranchId, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        // BankBranchId
        EntityValidator.CheckGreater(bankBranchId, 1, BankBranchIdCaption, tag);
      }
      );
    }

    /// <summary>
    /// AccountNumberをチェックします
    /// </summary>
    /// <remarks>入力条件:7～8桁の数字であること<br/>
    /// nullは、エラー<br/>
    /// ・この関数が成功するデータで行うDB検索が成功するとは限らないのでExistなどの検索処理はできません。<br/>
    /// : Empty/Null,長さNG<br/></remarks>
    /// <param name="accountNumber">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateAccountNumber(String accountNumber, Boolean throwOnError, Object tag) {
      // The checks run from coarse to fine. Example: "123456" passes CheckLength (at most 8) and
      // CheckEmpty but fails CheckLengthRange(7, 8). "1234567a" passes the range check and fails
      // CheckNumber.
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckNull(accountNumber, AccountNumberCaption, tag);
        EntityValidator.CheckLength(accountNumber, AccountNumberLength, AccountNumberCaption, tag);
        EntityValidator.CheckEmpty(accountNumber, AccountNumberCaption, tag);
        EntityValidator.CheckLengthRange(accountNumber, 7, AccountNumberLength, AccountNumberCaption, tag);
        EntityValidator.CheckNumber(accountNumber, AccountNumberCaption, tag);
      }
      );
    }

    /// <summary>
    /// AccountKindをチェックします
    /// </summary>
    /// <remarks>入力条件:なし<br/>
    /// enumのnullチェック</remarks>
    /// <param name="accountKind">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateAccountKind(AccountKind accountKind, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        // AccountKind, TransferMode, BurdenMode and IdentificationType are all checked the same
        // way, by passing the value and its enum type to CheckEnum.
        EntityValidator.CheckEnum(accountKind, typeof(AccountKind), AccountKindCaption, tag);
      }
      );
    }

    /// <summary>TransferModeをチェックします。</summary>
    /// <param name="transferMode">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static bool ValidateTransferMode(TransferMode transferMode, bool throwOnError, object tag) {
      return ValidateItemHelper(
        throwOnError,
        () => {
          //TransferMode
          EntityValidator.CheckEnum(transferMode, typeof(TransferMode), TransferModeCaption, tag);
        }
      );
    }

    /// <summary>
    /// BurdenModeをチェックします
    /// </summary>
    /// <remarks>入力条件:なし<br/>
    /// enumのnullチェック</remarks>
    /// <param name="burdenMode">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateBurdenMode(BurdenMode burdenMode, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckEnum(burdenMode, typeof(BurdenMode), BurdenModeCaption, tag);
      }
      );
    }


    /// <summary>
    /// BorderMoneyをチェックします
    /// </summary>
    /// <remarks>入力条件:MinBorderMoneyとMaxBorderMoneyの範囲内であること</remarks>
    /// <param name="borderMoney">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateBorderMoney(decimal borderMoney, Boolean throwOnError, Object tag) {
      // Both bounds come from the constants, so changing MinBorderMoney or MaxBorderMoney changes
      // what Validate accepts.
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckGreater(borderMoney, MinBorderMoney, BorderMoneyCaption, tag);
        EntityValidator.CheckLessThan(borderMoney, MaxBorderMoney, BorderMoneyCaption, tag);
      });
    }

    /// <summary>
    /// BankAccountIdをチェックします
    /// </summary>
    /// <param name="bankAccountId">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateBankAccountId(int bankAccountId, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        // BankAccountId
        EntityValidator.CheckGreater(bankAccountId, 1, BankAccountIdCaption, tag);
      }
      );
    }

    /// <summary>
    /// IdentificationTypeをチェックします
    /// </summary>
    /// <remarks>入力条件:なし<br/>
    /// enumのnullチェック</remarks>
    /// <param name="identificationType">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateIdentificationType(IdentificationType identificationType, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckEnum(identificationType, typeof(IdentificationType), IdentificationTypeCaption, tag);
      }
      );
    }

    /// <summary>
    /// CustomerCode1をチェックします
    /// </summary>
    /// <remarks>入力条件:空、または10文字固定の半角数字の文字列<br/></remarks>
    /// <param name="customerCode1">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateCustomerCode1(String customerCode1, Boolean throwOnError, Object tag) {
      // CheckNull must run before the Length read on the next line; a null would otherwise fail
      // there instead of producing a validation message.
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckNull(customerCode1, CustomerCode1Caption, tag);
        // An empty string skips the remaining checks and is valid. Example: "123" fails
        // CheckEqualLength against 10, and "12345678ab" has the right length but fails
        // CheckNumber.
        if (0 < customerCode1.Length) {
          EntityValidator.CheckEqualLength(customerCode1, CustomerCode1Length, false, CustomerCode1Caption, tag);
          EntityValidator.CheckNumber(customerCode1, CustomerCode1Caption, tag);
        }
      });
    }

    /// <summary>
    /// CustomerCode2をチェックします
    /// </summary>
    /// <remarks>入力条件:空、または10文字固定の半角数字の文字列<br/></remarks>
    /// <param name="customerCode2">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateCustomerCode2(String customerCode2, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        EntityValidator.CheckNull(customerCode2, CustomerCode2Caption, tag);
        // This extra maximum-length check runs before the branch. A value of 11 characters is
        // reported here, before CheckEqualLength is reached.
        EntityValidator.CheckLength(customerCode2, CustomerCode2Length, CustomerCode2Caption, tag);
        if (0 < customerCode2.Length) {
          EntityValidator.CheckEqualLength(customerCode2, CustomerCode2Length, false, CustomerCode2Caption, tag);
          EntityValidator.CheckNumber(customerCode2, CustomerCode2Caption, tag);
        }
      });
    }

    /// <summary>
    /// EDIInformationをチェックします
    /// </summary>
    /// <remarks>入力条件:20文字以下であること<br/>
    /// nullは、エラー<br/>
    /// ・この関数が成功するデータで行うDB検索が成功するとは限らないのでExistなどの検索処理はできません。<br/>
    /// : Null,長さNG,EDIで使用できない文字NG<br/></remarks>
    /// <param name="eDIInformation">正しく入っていないとERR</param>
    /// <param name="throwOnError">true:不正の場合例外PcaBEExceptionをthrow </param>
    /// <param name="tag">エラーの場合例外に渡すオブジェクト</param>
    /// <returns>true:問題なし</returns>
    public static Boolean ValidateEDIInformation(String eDIInformation, Boolean throwOnError, Object tag) {
      return ValidateItemHelper(throwOnError, () => {
        // Empty passes, because only null, length over 20 and CheckEDISafeString can fail.
        EntityValidator.CheckNull(eDIInformation, EDIInformationCaption, tag);
        EntityValidator.CheckLength(eDIInformation, EDIInformationLength, EDIInformationCaption, tag);
        EntityValidator.CheckEDISafeString(eDIInformation, EDIInformationCaption, tag);
      }
      );
    }


    #endregion

    #region Validate

    /// <summary>
    /// 名称項目をバリデーションする
    /// </summary>
    /// <remarks>バリデーションは以下の項目をチェックする。<br/>
    /// 名称(振込先名)</remarks>
    /// <returns>false:不正</returns>
    public bool ValidateName() {
      // Returning here leaves m_InvalidMessage exactly as an earlier call left it.
      if (this.OverWriteMode == OverWriteMode.Overwrite) {
        return true;
      }

      var invalidMessage = new StringBuilder();
      // Cleared before checking, so after a failure GetInvalidMessage reports only this call's
      // problems.
      m_InvalidMessage = string.Empty;

      // Name
      try {
        // throwOnError is true so that a failure comes back as a TormetoBEException, whose text
        // is then collected. The value itself is passed as the tag.
        ValidateName(this.Name, true, this.Name);
      }
      catch (TormetoBEException ex) {
        // AppendLine ends each message with a newline. Non-empty text in the builder is the sign
        // of failure used below.
        invalidMessage.AppendLine(ex.Message);
      }

      // エラー文あり
      if (0 < invalidMessage.Length) {
        // Stored so that GetInvalidMessage can return it after this method returns false.
        m_InvalidMessage = invalidMessage.ToString();
        return false;
      }

      return true;
    }

    /// <summary>
    /// カナ項目をバリデーションする
    /// </summary>
    /// <remarks>バリデーションは以下の項目をチェックする。<br/>
    /// カナ(振込先フリガナ)</remarks>
    /// <returns>false:不正</returns>
    public bool ValidateKana() {
      // As in ValidateName, Overwrite mode skips the kana check and leaves m_InvalidMessage as it
      // was.
      if (this.OverWriteMode == OverWriteMode.Overwrite) {
        return true;
      }

      var invalidMessage = new StringBuilder();
      m_InvalidMessage = string.Empty;

      // Kana
      try {
        // The current kana is passed both as the value and as the exception tag.
        ValidateKana(this.Kana, true, this.Kana);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }

      // エラー文あり
      if (0 < invalidMessage.Length) {
        m_InvalidMessage = invalidMessage.ToString();
        return false;
      }

      return true;
    }

    /// <summary>
    /// エンティティのプロパティを全体的に検査します
    /// </summary>
    /// <remarks>異常が見つかった場合falseを返します<br/>
    /// 逐次的に見つかったエラー内容を取得する場合はGetInvalidMessageを使用して下さい<br/>
    /// 入力条件:プロパティのValidate各参照
    /// </remarks>
    /// <returns>true:エラー無し</returns>
    public Boolean Validate() {
      // Each field has its own try/catch, so one failure does not stop the later checks, and all
      // messages are collected in field order. Name and Kana are not checked here; they are
      // checked only by the instance ValidateName and ValidateKana. Example: a fresh entity with
      // only AccountNumber set still gets messages for Id, HojoUnionId, BankBranchId and
      // BankAccountId, because each defaults to 0.
      var invalidMessage = new StringBuilder();
      m_InvalidMessage = string.Empty;
      // Id
      try {
        // Each field value is also passed as the tag, so the exception carries the value that
        // failed.
        ValidateId(this.Id, true, this.Id);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // HojoUnionId
      try {
        ValidateHojoUnionId(this.HojoUnionId, true, this.HojoUnionId);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // OverWriteMode
      try {
        ValidateOverWriteMode(this.OverWriteMode, true, this.OverWriteMode);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // BankBranchId
      try {
        ValidateBankBranchId(this.BankBranchId, true, this.BankBranchId);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // AccountNumber
      try {
        // The default empty AccountNumber always adds a message here.
        ValidateAccountNumber(this.AccountNumber, true, this.AccountNumber);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // AccountKind
      try {
        ValidateAccountKind(this.AccountKind, true, this.AccountKind);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // TransferMode
      try {
        ValidateTransferMode(this.TransferMode, true, this.TransferMode);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // BurdenMode
      try {
        ValidateBurdenMode(this.BurdenMode, true, this.BurdenMode);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // BorderMoney
      try {
        // The default of 0 equals MinBorderMoney, so whether it passes depends on how CheckGreater
        // treats equality.
        ValidateBorderMoney(this.BorderMoney, true, this.BorderMoney);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // BankAccountId
      try {
        ValidateBankAccountId(this.BankAccountId, true, this.BankAccountId);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // IdentificationType
      try {
        ValidateIdentificationType(this.IdentificationType, true, this.IdentificationType);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // CustomerCode1
      try {
        // An empty CustomerCode1 passes, because the length and digit checks only run for
        // non-empty values.
        ValidateCustomerCode1(this.CustomerCode1, true, this.CustomerCode1);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // CustomerCode2
      try {
        ValidateCustomerCode2(this.CustomerCode2, true, this.CustomerCode2);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }
      // EDIInformation
      try {
        ValidateEDIInformation(this.EDIInformation, true, this.EDIInformation);
      }
      catch (TormetoBEException ex) {
        invalidMessage.AppendLine(ex.Message);
      }

      // エラー文あり
      if (0 < invalidMessage.Length) {
        // This text holds one line per failed field, each ending with a newline.
        m_InvalidMessage = invalidMessage.ToString();
        return false;
      }
      // On success m_InvalidMessage stays as the empty string set at the start.
      return true;
    }

    #endregion

    #region　プロパティ

    /// <summary>ID</summary>
    [ToStringParameter]
    public int Id {
      // Validate requires at least 1 here. Per the remarks, Id is numbered within each HojoUnionId
      // value.
      get { return m_Id; }
      set { m_Id = value; }
    }

    /// <summary>
    /// hojoUnionId
    /// </summary>
    [ToStringParameter]
    public Int32 HojoUnionId {
      get { return m_HojoUnionId; }
      set { m_HojoUnionId = value; }
    }

    /// <summary>正式な振込先名。</summary>
    [ToStringParameter]
    public string Name {
      get { return m_Name; }
      // Null becomes empty, and TrimEnd(null) strips trailing whitespace. For example, "ABC  " is
      // stored as "ABC". This means the CheckNull in ValidateName never fails for a value read
      // from this property, and length checks count the trimmed length.
      set { m_Name = (value ?? string.Empty).TrimEnd(null); }
    }

    /// <summary>振込先名のフリガナ。</summary>
    public string Kana {
      get { return m_Kana; }
      // Same normalization as Name. Trailing half-width spaces are removed before ValidateKana
      // counts the length.
      set { m_Kana = (value ?? string.Empty).TrimEnd(null); }
    }

    /// <summary>連携時補助科目名称上書きモード。</summary>
    public OverWriteMode OverWriteMode {
      get { return m_OverWriteMode; }
      // Switching away from Overwrite turns on the checks in the instance ValidateName and
      // ValidateKana.
      set { m_OverWriteMode = value; }
    }

    /// <summary>銀行支店ID。</summary>
    [ToStringParameter]
    public int BankBranchId {
      get { return m_BankBranchId; }
      set { m_BankBranchId = value; }
    }

    /// <summary>口座番号。</summary>
    public string AccountNumber {
      get { return m_AccountNumber; }
      // Trimming happens before validation. For example, "1234567 " is stored as "1234567" and
      // passes the 7-to-8 digit rule.
      set { m_AccountNumber = (value ?? string.Empty).TrimEnd(null); }
    }

    /// <summary>預金種目区分。</summary>
    public AccountKind AccountKind {
      get { return m_AccountKind; }
      set { m_AccountKind = value; }
    }

    /// <summary>送金方法。</summary>
    public TransferMode TransferMode {
      get { return m_TransferMode; }
      set { m_TransferMode = value; }
    }

    /// <summary>振込手数料負担区分。</summary>
    public BurdenMode BurdenMode {
      get { return m_BurdenMode; }
      set { m_BurdenMode = value; }
    }

    /// <summary>境界金額</summary>
    public decimal BorderMoney {
      get { return m_BorderMoney; }
      // The value is stored as is. Out-of-range amounts are only reported by ValidateBorderMoney
      // or Validate.
      set { m_BorderMoney = value; }
    }

    /// <summary>法人口座ID</summary>
    [ToStringParameter]
    public int BankAccountId {
      get { return m_BankAccountId; }
      set { m_BankAccountId = value; }
    }


    /// <summary>識別区分。</summary>
    [ToStringParameter]
    public IdentificationType IdentificationType {
      get { return m_IdentificationType; }
      set { m_IdentificationType = value; }
    }

    /// <summary>顧客コード１。</summary>
    public string CustomerCode1 {
      get { return m_CustomerCode1; }
      // After this normalization, an all-whitespace input becomes empty and so passes
      // ValidateCustomerCode1.
      set { m_CustomerCode1 = (value ?? string.Empty).TrimEnd(null); }
    }

    /// <summary>顧客コード２。</summary>
    public string CustomerCode2 {
      get { return m_CustomerCode2; }
      // Same normalization as CustomerCode1, applied before ValidateCustomerCode2 runs.
      set { m_CustomerCode2 = (value ?? string.Empty).TrimEnd(null); }
    }

    /// <summary>EDI情報。</summary>
    public string EDIInformation {
      get { return m_EDIInformation; }
      // Trailing whitespace is removed before ValidateEDIInformation applies the 20-character
      // limit.
      set { m_EDIInformation = (value ?? string.Empty).TrimEnd(null); }
    }


    /// <summary>更新日付時間。</summary>
    public DateTime UpdateTime {
      // Stored without checks; Validate does not look at this value.
      get { return m_UpdateTime; }
      set { m_UpdateTime = value; }
    }

    #endregion

    #region メソッド

    /// <summary>
    /// 無効項目をメッセージで取得する
    /// </summary>
    /// <remarks>Validateを実行した後に使用すること</remarks>
    /// <returns>
    /// 無効項目なし：空文字を返す
    /// 無効項目あり：無効部分をメッセージで返す</returns>
    public string GetInvalidMessage() {
      // Returns the empty string until a validation fails, and then the text from the most recent
      // instance validation that cleared and rebuilt it.
      return m_InvalidMessage;
    }
    /// <summary>
    /// 内容をコピーする
    /// </summary>
    /// <param name="obj">出力先</param>
    public void CopyTo(BEBankTransfer obj) {
      // Delegates entirely to the base class; no field of this class is copied here.
      base.CopyTo(obj);
    }

    /// <summary>
    /// クローンを作成する
    /// </summary>
    /// <returns>クローンを作成</returns>
    public new BEBankTransfer Clone() { return (BEBankTransfer)base.Clone(); }

    #endregion

    #region　コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BEBankTransfer() : base() { }

    #endregion

    #region　空テーブル例外処理

    /// <summary>
    /// 空テーブルー用
    /// </summary>
    internal static readonly BEBankTransfer Empty = new BEBankTransfer();

    #endregion

    #region　デバッグ用メッセージ

    /// <summary>
    /// DisplayEntity
    /// </summary>
    public string DisplayEntity {
      get {
        var ret = new StringBuilder();
        // Only the fixed MasterName is included; no field values of this instance appear.
        ret.Append(MasterName);
        return ret.ToString();
      }
    }

    #endregion
  }
}
