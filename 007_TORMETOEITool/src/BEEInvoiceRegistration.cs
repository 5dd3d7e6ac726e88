/*
 * Holds one registration record for the e-invoice service: application state, Peppol access
 * information and a one-time key that are decrypted on request, company and contact details,
 * identifiers and an update timestamp, with length limits declared as constants. Properties can be
 * set only from inside the assembly, except UpdateTime, and Initialize puts them into the
 * unapplied starting state. The two decryption methods release stored values only while the state
 * is Available and return an error result otherwise. Validate runs a fixed list of static
 * per-field validators, each wrapping its check in ValidateItemHelper, and gathers every failure
 * message instead of stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// デジタルインボイス申請状態情報のサービスになります
    /// </summary>
    /// <remarks>
    /// サービスの情報を保持しているのはこちらのクラス
    /// </remarks>
    public class BEEInvoiceRegistration :
        BusinessEntityBase, IBusinessEntityBase, ICloneable, IEntityUpdateTime
    {

        #region 定数
        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "EInvoiceRegistration";
        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "デジタルインボイス登録情報";
        /// <summary>
        /// シリアルNoの長さ
        /// </summary>
        public const int SerialNoLength = 20;
        /// <summary>
        /// 会社名の長さ
        /// </summary>
        public const int CompanyNameLength = 128;
        /// <summary>
        /// 英語名の長さ
        /// </summary>
        public const int EnglishCompanyNameLength = 128;
        /// <summary>
        /// 支店の長さ
        /// </summary>
        public const int DepartmentLength = 32;
        /// <summary>
        /// 担当者名の長さ
        /// </summary>
        public const int NameLength = 32;
        /// <summary>
        /// 担当者名（英語）の長さ
        /// </summary>
        public const int EnglishNameLength = 128;
        /// <summary>
        /// 電話番号の長さ
        /// </summary>
        public const int TelLength = 26;
        /// <summary>
        /// メールアドレスの長さ
        /// </summary>
        public const int MailAddressLength = 254;
        /// <summary>
        /// 法人番号の長さ
        /// </summary>
        public const int LegalNumberLength = 13;
        /// <summary>
        /// 登録番号の長さ
        /// </summary>
        public const int RegistrationNumberLength = 14;
        #endregion

        #region フィールド(DB上のレイアウト定義)
        /// <summary>
        /// サービス申請状態
        /// </summary>
        public State RegistrationState { get; internal set; }
        /// <summary>
        /// Peppolアクセス情報
        /// </summary>
        public string PeppolAccessInfo { get; internal set; }
        /// <summary>
        /// ワンタイムキー
        /// </summary>
        public string OneTimeKey { get; internal set; }
        /// <summary>
        /// ワンタイムキーのId
        /// </summary>
        public Guid OneTimeKeyId { get; internal set; }
        /// <summary>
        /// 会社名
        /// </summary>
        public string CompanyName { get; internal set; }
        /// <summary>
        /// 英語名
        /// </summary>
        /// <remarks>半角のみ</remarks>
        public string EnglishCompanyName { get; internal set; }
        /// <summary>
        /// 支店
        /// </summary>
        public string Department { get; internal set; }
        /// <summary>
        /// 担当者名
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// 担当者名
        /// </summary>
        /// <remarks>半角のみ</remarks>
        public string EnglishName { get; internal set; }
        /// <summary>
        /// 電話番号
        /// </summary>
        public string Tel { get; internal set; }
        /// <summary>
        /// メールアドレス
        /// </summary>
        public string MailAddress { get; internal set; }
        /// <summary>
        /// 法人番号（受信側）
        /// </summary>
        public string LegalNumber { get; internal set; }
        /// <summary>
        /// 登録番号（受信側）
        /// </summary>
        public string RegistrationNumber { get; internal set; }

        /// <summary>
        /// 管理ID
        /// </summary>
        public Guid ManagementId { get; internal set; }

        /// <summary>
        /// アクティベーションコード
        /// </summary>
        public string ActivationCode { get; internal set; }

        /// <summary>
        /// リカバリ用入力回数
        /// </summary>
        public string TryCount { get; internal set; }

        /// <summary>
        /// 最終更新日付
        /// </summary>
        public DateTime UpdateTime { get; set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 初期化処理
        /// </summary>
        internal void Initialize()
        {
            // サービス申請状態
            this.RegistrationState = BEEInvoiceRegistration.State.Unapplied;
            // Peppolアクセス情報
            this.PeppolAccessInfo = string.Empty;
            // ワンタイムキー
            this.OneTimeKey = string.Empty;
            // ワンタイムキーのId
            this.OneTimeKeyId = System.Guid.Empty;
            // 会社名
            this.CompanyName = string.Empty;
            // 英語名
            this.EnglishCompanyName = string.Empty;
            // 支店
            this.Department = string.Empty;
            // 担当者名
            this.Name = string.Empty;
            // 担当者名:英語
            this.EnglishName = string.Empty;
            // 担当者連絡先
            this.Tel = string.Empty;
            // メールアドレス   
            this.MailAddress = string.Empty;
            // 登録番号
            this.RegistrationNumber = string.Empty;
            // 管理ID 
            this.ManagementId = System.Guid.Empty;
            // アクティベーションコード     
            this.ActivationCode = string.Empty;
            // リカバリ用番号    
            this.TryCount = string.Empty;
            // 最終更新日付
            this.UpdateTime = DateTime.Today;
        }
        #endregion

        #region Peppolアクセス情報復号
        /// <summary>
        /// 復号化したPeppolアクセス情報を取得します
        /// </summary>
        /// <returns>復号化したPeppolアクセス情報</returns>
        public BusinessResult<string> GetDecryptedPeppolAccessInfo()
        {
            // Only Available (31) passes. Unapplied (1), Reception (10) and Activated (20) all get
            // the error result, and nothing is decrypted for them.
            if (this.RegistrationState != State.Available)
            {
                // The error result sets only ErrorMessage; BusinessValue is not assigned on this
                // path.
                return new BusinessResult<string>()
                {
                    ErrorMessage = "申請状態が利用可能ではありません。"
                };
            }
            // Decryption runs again on each call, and the decrypted text goes only into the
            // returned result, never back onto the entity.
            return new BusinessResult<string>()
            {
                BusinessValue = CryptoTool.DecryptPeppolAccessInfo(this.PeppolAccessInfo)
            };
        }
        #endregion
        #region ワンタイムキー復号化
        /// <summary>
        /// 復号化したワンタイムキーを取得します
        /// </summary>
        /// <returns>復号化したワンタイムキー</returns>
        public BusinessResult<string> GetDecryptedOneTimeKey()
        {
            // Same Available-only rule as the Peppol access information, applied to the one-time
            // key.
            if (this.RegistrationState != State.Available)
            {
                return new BusinessResult<string>()
                {
                    ErrorMessage = "申請状態が利用可能ではありません。"
                };
            }
            // Only OneTimeKey is passed to the private-key decryption; OneTimeKeyId plays no part
            // here.
            return new BusinessResult<string>()
            {
                BusinessValue = CryptoTool.DecryptOneTimePrivateKey(this.OneTimeKey)
            };
        }
        #endregion
        #region クラス操作系

        /// <summary>
        /// 引数で与えたクラスに現在のインスタンスのメンバ値を設定します。
        /// </summary>
        /// <param name="obj">値割り当て先のオブジェクト</param>
        public void CopyTo(BEEInvoiceRegistration obj)
        {
            // Delegates entirely to the base implementation; this overload only fixes the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のクラスインスタンスを複製したインスタンスを返却します。
        /// </summary>
        /// <returns>現在のクラスインスタンスを複製した新規インスタンス</returns>
        public new BEEInvoiceRegistration Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object of any other
            // type.
            return (BEEInvoiceRegistration)base.Clone();
        }

        #endregion

        #region 検証系
        /// <summary>
        /// Starts empty and is rewritten by every Validate call.
        /// </summary>
        private string m_InvalidMessage = String.Empty;
        /// <summary>
        /// エンティティ検証のエラーメッセージを取得します。
        /// </summary>
        /// <returns>エンティティ検証のエラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns an empty string before Validate runs and after a passing run.
            return m_InvalidMessage;
        }
        /// <summary>
        /// 1つメソッドに多量のValidateを記述するのは
        /// 可読性が低下するので、別メソッド化して切り出します
        /// </summary>
        /// <returns>値に問題なければtrue、問題があればfalseを返す</returns>
        /// <remarks>記述順が変わると出力するエラーメッセージの順番が変わる。</remarks>
        public bool Validate()
        {
            var errorMessage = new StringBuilder();
            // Cleared first so that a passing run leaves no message from an earlier failure.
            m_InvalidMessage = String.Empty;
            // List order is the order in which messages appear. Each lambda passes the field value
            // and reuses it as the tag, with throwOnError set to true so that a failing check
            // surfaces as an exception caught below. The bool each lambda returns is never read.
            foreach (var validateMethodAction in new List<Func<bool>>
                {
                    // サービス申請状態
                    () => ValidateRegistrationState(this.RegistrationState, true, this.RegistrationState),
                    // Peppolアクセス情報
                    () => ValidatePeppolAccessInfo(this.PeppolAccessInfo, true, this.PeppolAccessInfo),
                    // ワンタイムキー
                    () => ValidateOneTimeKey(this.OneTimeKey, true, this.OneTimeKey),
                    () => ValidateOneTimeKeyId(this.OneTimeKeyId, true, this.OneTimeKeyId),
                    // 会社名
                    () => ValidateCompanyName(this.CompanyName, true, this.CompanyName),
                    // 英語名
                    () => ValidateEnglishCompanyName(this.EnglishCompanyName, true, this.EnglishCompanyName),
                    // 支店
                    () => ValidateDepartment(this.Department, true, this.Department),
                    // 担当者名
                    () => ValidateName(this.Name, true, this.Name),
                    // 担当者名:英語
                    () => ValidateEnglishName(this.EnglishName, true, this.EnglishName),
                    // 担当者連絡先
                    () => ValidateTel(this.Tel, true, this.Tel),
                    // メールアドレス   
                    () => ValidateMailAddress(this.MailAddress, true, this.MailAddress),
                    // 法人番号、登録番号
                    () => ValidateLegalNumber(this.LegalNumber, true, this.LegalNumber),
                    () => ValidateRegistrationNumber(this.RegistrationNumber, true, this.RegistrationNumber),
                    // 管理ID 
                    () => ValidateManagementId(this.ManagementId, true, this.ManagementId),
                    // アクティベーションコード     
                    () => ValidateActivationCode(this.ActivationCode, true, this.ActivationCode),
                    // リカバリ用番号    
                    () => ValidateTryCount(this.TryCount, true, this.TryCount),
                    // 最終更新日付   
                    () => ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime)
                }
                )
            {
                // Catching inside the loop lets every field be checked: if both the CompanyName
                // and Tel checks throw, both messages are collected, CompanyName's first.
                try
                {
                    //内部メソッドの中で一つでも例外が発生すると、以降のValidateは行われないので例外処理は内側で1つ1つ行う。
                    validateMethodAction();
                }
                // 発生したエラーメッセージを結合していく
                catch (TormetoBEException ex)
                {
                    // Each message goes on its own line. Only TormetoBEException is caught, so any
                    // other exception type leaves Validate at once with the remaining fields
                    // unchecked.
                    errorMessage.AppendLine(ex.Message);
                }
            }
            // Any collected message means the entity failed validation as a whole.
            if (errorMessage.Length > 0)
            {
                // The stored text keeps the trailing line break added by the last AppendLine.
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// サービス申請状態の値を検証をします。<br />
        /// </summary>
        /// <param name="ragistraionState">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateRegistrationState(BEEInvoiceRegistration.State ragistraionState, bool throwOnError, object tag)
        {
            // ValidateItemHelper receives throwOnError and the check as an Action, and its bool is
            // returned unchanged to the caller.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // State values are spaced as 1, 10, 20 and 31, so an int cast such as 2 is not
                    // a declared member. This CheckEnum call is the only check Validate applies to
                    // RegistrationState.
                    EntityValidator.CheckEnum(ragistraionState, typeof(BEEInvoiceRegistration.State),
                        "RagistraionState", tag);
                }));
        }
        /// <summary>
        /// Peppolアクセス情報の値を検証をします。<br />
        /// </summary>
        /// <param name="peppolAccessInfo">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidatePeppolAccessInfo(string peppolAccessInfo, bool throwOnError, object tag)
        {
            // The action is empty, so no rule applies to the access information and the result
            // depends only on ValidateItemHelper.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }

        /// <summary>
        /// ワンタイムキーの値を検証をします。<br />
        /// </summary>
        /// <param name="oneTimeKey">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateOneTimeKey(string oneTimeKey, bool throwOnError, object tag)
        {
            // No rule is applied to the one-time key, and the value and tag go unused.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }
        /// <summary>
        /// ワンタイムキーIDの値を検証をします
        /// </summary>
        /// <param name="oneTimeKeyId">ワンタイムキーID</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateOneTimeKeyId(System.Guid oneTimeKeyId, bool throwOnError, object tag)
        {
            // Empty action: Guid.Empty, which Initialize assigns, reaches the helper unchecked
            // like any other Guid.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }

        /// <summary>
        /// 会社名の値を検証をします。<br />
        /// </summary>
        /// <param name="companyName">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateCompanyName(string companyName, bool throwOnError, object tag)
        {
            // Every length-limited field follows this pattern: the value, its limit constant, a
            // label and the tag go to EntityValidator.CheckLength inside the helper's action.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is CompanyNameLength, 128.
                    EntityValidator.CheckLength(companyName, CompanyNameLength, "CompanyName", tag);
                }));
        }

        /// <summary>
        /// 英語名の値を検証をします。<br />
        /// </summary>
        /// <param name="englishCompanyName">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateEnglishCompanyName(string englishCompanyName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // Uses EnglishCompanyNameLength, 128, the same limit as CompanyName; nothing
                    // here checks the half-width-only remark on the property.
                    EntityValidator.CheckLength(englishCompanyName, EnglishCompanyNameLength, "EnglishCompanyName", tag);
                }));
        }

        /// <summary>
        /// 支店の値を検証をします。<br />
        /// </summary>
        /// <param name="department">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateDepartment(string department, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is DepartmentLength, 32.
                    EntityValidator.CheckLength(department, DepartmentLength, "Department", tag);
                }));
        }

        /// <summary>
        /// 担当者名の値を検証をします。<br />
        /// </summary>
        /// <param name="name">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is NameLength, 32, while the English name gets 128.
                    EntityValidator.CheckLength(name, NameLength, "Name", tag);
                }));
        }
        /// <summary>
        /// 英語名の値を検証をします。<br />
        /// </summary>
        /// <param name="englishName">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateEnglishName(string englishName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is EnglishNameLength, 128; like the English company name,
                    // its characters are not checked.
                    EntityValidator.CheckLength(englishName, EnglishNameLength, "EnglishName", tag);
                }));
        }

        /// <summary>
        /// 電話番号の値を検証をします。<br />
        /// </summary>
        /// <param name="tel">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateTel(string tel, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is TelLength, 26; only length is passed to the validator,
                    // not the character content.
                    EntityValidator.CheckLength(tel, TelLength, "Tel", tag);
                }));
        }

        /// <summary>
        /// メールアドレスの値を検証をします。<br />
        /// </summary>
        /// <param name="mailAddress">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateMailAddress(string mailAddress, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is MailAddressLength, 254; only length is passed, so
                    // nothing here checks the address format.
                    EntityValidator.CheckLength(mailAddress, MailAddressLength, "MailAddress", tag);
                }));
        }
        /// <summary>
        /// 法人番号の値を検証をします。<br />
        /// </summary>
        /// <param name="legalNumber">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateLegalNumber(string legalNumber, bool throwOnError, object tag)
        {
            // Initialize never assigns LegalNumber, so on a fresh instance that has only been
            // initialized, Validate passes null here.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is LegalNumberLength, 13.
                    EntityValidator.CheckLength(legalNumber, LegalNumberLength, "LegalNumber", tag);
                }));
        }
        /// <summary>
        /// 登録番号の値を検証をします。<br />
        /// </summary>
        /// <param name="registrationNumber">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateRegistrationNumber(string registrationNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // The limit checked is RegistrationNumberLength, 14, one more than the legal
                    // number.
                    EntityValidator.CheckLength(registrationNumber, RegistrationNumberLength, "RegistrationNumber", tag);
                }));
        }

        /// <summary>
        /// 管理IDの値を検証をします。<br />
        /// </summary>
        /// <param name="manegementKey">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateManagementId(System.Guid manegementKey, bool throwOnError, object tag)
        {
            // Empty action: the management id is accepted as given, Guid.Empty included.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }

        /// <summary>
        /// アクティベーションコードの値を検証をします。<br />
        /// </summary>
        /// <param name="activationCode">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateActivationCode(string activationCode, bool throwOnError, object tag)
        {
            // No rule applies to the activation code; an empty string from Initialize reaches the
            // helper unchecked.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }

        /// <summary>
        /// リカバリ用入力回数の値を検証をします。<br />
        /// </summary>
        /// <param name="tryCount">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateTryCount(string tryCount, bool throwOnError, object tag)
        {
            // TryCount is held as a string, and no content or range check is applied to it here.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }

        /// <summary>
        /// 更新日付の値を検証をします。<br />
        /// </summary>
        /// <param name="updateTime">検証値</param>
        /// <param name="throwOnError">エラー発生時の処理（true:例外処理/false:結果返却）</param>
        /// <param name="tag">例外発生時引数のオブジェクト</param>
        /// <returns>検証結果（throwOnError == true で正常値の場合、true を返す）</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            // Empty action; the DateTime.Today value set by Initialize, or any later value, is
            // accepted as is.
            return ValidateItemHelper(
                throwOnError, new Action(() =>
                {
                    // NOP
                }));
        }


        #endregion

        #region Enum

        /// <summary>
        /// 状態
        /// </summary>
        /// <remarks>
        /// 状態の値が改修をした時に値が、変わらないように飛び飛びの値になっております
        /// 増やすときは値をかぶらないように適当に桁数を上げましょう
        /// </remarks>
        public enum State : int
        {
            /// <summary>未申請</summary>
            Unapplied = 1,
            /// <summary>受付済</summary>
            Reception = 10,
            /// <summary>設定済</summary>
            Activated = 20,
            /// <summary>利用可能</summary>
            Available = 31,
        }
        #endregion
    }
}
