/*
 * Runs pre- and post-condition checks for the common-system business component: every class
 * implements IBusinessConstraint with an explicit Check that receives the BCMethodContext and, in
 * all but one class, casts it with `as` to BCCommonSystemMethodContext to read its inputs or
 * retrieval results. A failed rule becomes a TormetoBCException carrying a Japanese message,
 * except in the Client-API license check, which records an error on the context through
 * SetConstraintError and returns. The rules cover system initialization, authentication arguments,
 * activation, version updates, application ID registration, data retrieval outcomes, storage-size
 * conditions, Client-API activation and licensing, and pattern-copy conditions. Several checks
 * compare entity data against the AppId held by the BPContext from CallContextAccessor. The two
 * copy-condition classes split the null check and the content check between them, so both must be
 * registered to cover both cases.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム領域の初期化時の要求被要求データチェック。
    /// </summary>
    class SystemExceptionConstraintInitArgs : IBusinessConstraint
    {
        /// <summary>
        /// When true, the initialization check accepts a missing menu configuration file; the
        /// program-lock file is still required.
        /// </summary>
        private bool m_Addmin;

        /// <summary>
        /// The parameterless form passes false, so by default the menu configuration file must
        /// exist.
        /// </summary>
        public SystemExceptionConstraintInitArgs() : this(false) { }
        public SystemExceptionConstraintInitArgs(bool addin)
        {
            m_Addmin = addin;
        }


        /// <summary>
        /// メソッドの要求被要求データチェック(事前制約)を実行します。
        /// </summary>
        /// <param name="methodContext">BCメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The cast uses `as`, and InitInfo is then read directly from the result, so this
            // check expects a BCCommonSystemMethodContext.
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            // The BPContext supplies the environment's AppId, which is used both for the ID
            // comparison and to locate the configuration directory.
            BPContext bpContext = CallContextAccessor.GetBPContext();

            // 初期化情報が存在することを確認する
            BECommonSystemInit beSystemInit = context.InitInfo;
            // The null test comes before Validate so that Validate and GetInvalidMessage are only
            // called on an existing object.
            if (beSystemInit == null)
            {
                throw new TormetoBCException("BCCommonSystem.InitializeAppSystemメソッドの引数 beSystemInit に null を指定することはできません。");
            }

            // 初期化情報の内容に誤りがないか検証する。
            if (!beSystemInit.Validate())
            {
                // The message is a fixed header line followed by the entity's own description of
                // which values failed validation.
                StringBuilder errMessage = new StringBuilder();
                errMessage.AppendLine("システム領域を初期化のための初期化情報に誤りがあります。");
                errMessage.Append(beSystemInit.GetInvalidMessage());
                throw new TormetoBCException(errMessage.ToString());
            }

            // システム設定情報には明示的に指定したアプリケーション識別 ID と環境設定から取得した ID が一致することを確認する
            string initAppId = beSystemInit.SystemInfo.AppId;
            // A null or empty AppId in the init data skips the comparison, so leaving the ID out
            // accepts the environment's ID. The != comparison is ordinal and case-sensitive, so
            // for example "App1" against "app1" throws.
            if (!string.IsNullOrEmpty(initAppId) && initAppId != bpContext.AppId)
            {
                throw new TormetoBCException(string.Format("明示的に指定したアプリケーション識別ID '{0}' はアプリケーション環境設定で指定されたもの '{1}' と異なります。", initAppId, bpContext.AppId));
            }

            // 初期化ファイルに定義されている設定ファイルが配置されていることを確認する
            string configDirectory = BCCommonSystemMethodContext.FindAppConfigDirectory(null,bpContext.AppId);
            // The directory is resolved from the environment AppId. By this point the init AppId
            // is either empty or equal to that ID, so both refer to the same application.
            string menuConfigPath = Path.Combine(configDirectory, beSystemInit.MenuConfigFile);
            // Both conditions must hold to throw: a missing menu file is only an error when
            // m_Addmin is false.
            if (!File.Exists(menuConfigPath)&&(!m_Addmin))
            {
                throw new TormetoBCException(string.Format("システム領域にメニュー設定情報を作成するための設定ファイル '{0}' が見つかりません。", menuConfigPath));
            }

            // 初期化ファイルに定義されている設定ファイルが配置されていることを確認する
            String lockConfigPath = Path.Combine(configDirectory, beSystemInit.ProgramLockConfigFile);
            // The lock configuration file is required whatever the m_Addmin setting is.
            if (!File.Exists(lockConfigPath))
            {
                throw new TormetoBCException(string.Format("システム領域に排他処理設定情報を作成するための設定ファイル '{0}' が見つかりません。", lockConfigPath));
            }
        }
    }

    /// <summary>
    /// システム領域ユーザ情報存在チェック（認証設定が "ApplicationCertifyType.Passwordless" 時）。
    /// </summary>
    class SystemExceptionConstraintSystemUserExistArgs : IBusinessConstraint
    {
        /// <summary>
        /// The fields hold the constructor arguments unchanged, and Check reads only these, never
        /// the method context.
        /// </summary>
        private ApplicationCertifyType m_AppCert;
        private string m_UserId;
        private string m_Password;
        private bool m_Passwordless;
        private string m_ChallangeCode;
        private string m_SignatureCode;

        #region  コンストラクタ
        /// <summary>
        /// システム領域ユーザ情報存在チェック定義
        /// </summary>
        /// <param name="appCert"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="passwordless"></param>
        /// <param name="challangeCode"></param>
        /// <param name="signatureCode"></param>
        public SystemExceptionConstraintSystemUserExistArgs(ApplicationCertifyType appCert, string userId, string password, Boolean passwordless, string challangeCode, string signatureCode)
        {
            m_AppCert =  appCert;
            m_UserId =  userId;
            m_Password = password;
            m_Passwordless = passwordless;
            m_ChallangeCode = challangeCode;
            m_SignatureCode = signatureCode;
        }
        #endregion


        /// <summary>
        /// Rules exist only for Owner and OperatingSystem. Any other ApplicationCertifyType value
        /// passes without a check.
        /// </summary>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {

            switch (m_AppCert)
            {
                case ApplicationCertifyType.Owner:
                    {
                        // In passwordless owner mode the challenge code is tested before the
                        // signature code, so when both are empty only the challenge-code message
                        // is raised. The password is not inspected in this branch.
                        if (m_Passwordless == true)
                        {
                            if (String.IsNullOrEmpty(m_ChallangeCode))
                            {
                                throw new TormetoBCException("パスワードレス認証のときに、引数 challangeCode を null または 空文字列にすることはできません。");
                            }
                            else if(String.IsNullOrEmpty(m_SignatureCode))
                            {
                                throw new TormetoBCException("パスワードレス認証のときに、引数 signatureCode を null または 空文字列にすることはできません。");
                            }
                        }
                        else
                        {
                            // In owner mode without the passwordless flag, a non-empty password is
                            // the only requirement.
                            if (String.IsNullOrEmpty(m_Password))
                            {
                                throw new TormetoBCException("独自認証のときに、引数 password を null または 空文字列にすることはできません。");
                             }
                        }
                    }
                    break;

                case ApplicationCertifyType.OperatingSystem:
                    {
                        // Under OS authentication a password must not be supplied. The
                        // passwordless flag and the two codes are not examined here.
                        if (!String.IsNullOrEmpty(m_Password))
                        {
                            throw new TormetoBCException("OS認証のときに、引数 password に値を設定することはできません。");
                        }
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// アプリケーション有効化時の要求被要求データチェック。
    /// </summary>
    class SystemExceptionConstraintActivationArgs : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの要求被要求データチェック(事前制約)を実行します。
        /// </summary>
        /// <param name="methodContext">BCメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Same cast pattern as the init check: ActivationInfo is read from the cast result
            // without a separate type test.
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            BPContext bpContext = CallContextAccessor.GetBPContext();

            // アプリケーション有効化情報が存在することを確認する
            BECommonAppActivation beActivation = context.ActivationInfo;
            // The null test comes before Validate, so Validate only runs on an existing activation
            // object.
            if (beActivation == null)
            {
                throw new TormetoBCException("BCCommonSystem.ActivateApplicationメソッドの引数 beAppActivation に null を指定することはできません。");
            }

            // アプリケーション有効化情報の内容に誤りがないか検証する。
            if (!beActivation.Validate())
            {
                StringBuilder errMessage = new StringBuilder();
                errMessage.AppendLine("アプリケーションを有効にするための有効化情報に誤りがあります。");
                errMessage.Append(beActivation.GetInvalidMessage());
                throw new TormetoBCException(errMessage.ToString());
            }

            // エディション情報には明示的に指定したアプリケーション識別 ID と環境設定から取得した ID が一致することを確認する
            foreach (BECommonEditionInfo beEdition in beActivation.Editions)
            {
                // Editions with an empty AppId are skipped. The first edition whose non-empty
                // AppId differs from the environment's ID throws, so later editions are not
                // examined. An empty Editions list passes.
                if (!string.IsNullOrEmpty(beEdition.AppId) && beEdition.AppId != bpContext.AppId)
                {
                    throw new TormetoBCException(string.Format("明示的に指定したアプリケーション識別ID '{0}' はアプリケーション環境設定で指定されたもの '{1}' と異なります。", beEdition.AppId, bpContext.AppId));
                }
            }
        }
    }

    /// <summary>
    /// アプリケーションバージョン更新時の要求被要求データチェック。
    /// </summary>
    class SystemExceptionConstraintVersionArgs : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの要求被要求データチェック(事前制約)を実行します。
        /// </summary>
        /// <param name="methodContext">BCメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            BPContext bpContext = CallContextAccessor.GetBPContext();

            // バージョン更新情報が存在することを確認する
            BECommonSystemVersion beVersion = context.VersionInfo;
            // A missing version object is rejected before Validate is called on it.
            if (beVersion == null)
            {
                throw new TormetoBCException("BCCommonSystem.UpdateSystemVersionメソッドの引数 beVersion に null を指定することはできません。");
            }

            // バージョン更新情報の内容に誤りがないか検証する。
            if (!beVersion.Validate())
            {
                // The error text joins a fixed header line with the entity's invalid-value
                // message.
                StringBuilder errMessage = new StringBuilder();
                errMessage.AppendLine("アプリケーションのバージョンを更新するための情報に誤りがあります。");
                errMessage.Append(beVersion.GetInvalidMessage());
                throw new TormetoBCException(errMessage.ToString());
            }
        }
    }

    /// <summary>
    /// アプリケーション識別ID 存在検証
    /// </summary>
    class SystemExceptionConstraintAppId : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの ロジック直前制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;

            // ExistAppId on the context decides the outcome. A false result produces a message
            // naming context.AppId.
            if (!context.ExistAppId())
            {
                throw new TormetoBCException(string.Format("アプリケーション識別キー '{0}' は登録されていません。", context.AppId));
            }
        }
    }

    /// <summary>
    /// アプリケーションの公開システム情報の取得に失敗していないか。
    /// </summary>
    class SystemExceptionConstraintExistPublicSystemInfo : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの ロジック直後制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;

            // The RetrievePublicSystemInfo call is itself the check: only its boolean result is
            // inspected, and false becomes an exception naming the AppId.
            if (!context.RetrievePublicSystemInfo())
            {
                throw new TormetoBCException(string.Format("アプリケーション識別キー '{0}' に対する公開システム情報の取得に失敗しました。", context.AppId));
            }
        }
    }

    /// <summary>
    /// アプリケーションのシステム情報の取得に失敗していないか。
    /// </summary>
    class SystemExceptionConstraintExistSystemInfo : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの ロジック直後制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;

            // Same pattern as the public-info check, using RetrieveSystemInfo's boolean result.
            if (!context.RetrieveSystemInfo())
            {
                throw new TormetoBCException(string.Format("アプリケーション識別キー '{0}' に対するシステム情報の取得に失敗しました。", context.AppId));
            }
        }
    }

    /// <summary>
    /// アプリケーションのエディション情報の取得に失敗していないか。
    /// </summary>
    class SystemExceptionConstraintExistEditions : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの ロジック直後制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;

            // Same pattern again, using RetrieveEditions' boolean result.
            if (!context.RetrieveEditions())
            {
                throw new TormetoBCException(string.Format("アプリケーション識別キー '{0}' に対するエディション情報の取得に失敗しました。", context.AppId));
            }
        }
    }

    /// <summary>
    /// アプリケーション有効化時の事後制約チェック。
    /// </summary>
    class SystemExceptionConstraintActivation : IBusinessConstraint
    {
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Compares the requested activation against the editions held in context.Editions. An
            // alias or module that those editions do not define is rejected.
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;

            // 設定情報からエディションを検索する
            List<BECommonEditionInfo> beEditions = context.Editions;

            // アプリケーション有効化情報
            BECommonAppActivation beNewSetting = context.ActivationInfo;

            // 設定ファイルに存在しないエディションが有効化情報に以下の条件を満たして指定されていないか検証する
            // - 見つからなかった別名
            string notFoundAliasName = null;

            // 別名のエディションに設定ファイルに存在しないモジュールが指定されていないか検証する。
            // - 見つからなかったモジュール名
            string notFoundModuleName = null;

            // The outer loop walks the requested editions. A missing alias records the name and
            // leaves the outer loop entirely.
            foreach (BECommonEditionInfo beActivationEdition in beNewSetting.Editions)
            {
                // エディション別名の妥当性を確認する
                BECommonEditionInfo beEdition = beEditions.Find(delegate(BECommonEditionInfo _beEdition) { return _beEdition.AppAlias == beActivationEdition.AppAlias; });
                if (beEdition == null)
                {
                    // 別名未定義時
                    notFoundAliasName = beActivationEdition.AppAlias;
                    break;
                }

                // The inner break leaves only this module loop, and the outer loop moves on to the
                // next edition. A later edition with a missing module therefore overwrites the
                // recorded name: with edition A missing module x and edition B missing module y, y
                // is reported.
                foreach (BECommonModuleInfo beActivationModule in beActivationEdition.Modules)
                {
                    // モジュール名の妥当性を確認する
                    BECommonModuleInfo beModule = beEdition.Modules.Find(delegate(BECommonModuleInfo _beModule) { return _beModule.ModuleName == beActivationModule.ModuleName; });
                    if (beModule == null)
                    {
                        // モジュール未定義時
                        notFoundModuleName = beActivationModule.ModuleName;
                        break;
                    }
                }
            }

            // The alias error is tested first, so it wins over a module error recorded earlier.
            // For example, if edition A lacks module x and then alias B is unknown, the alias
            // message for B is thrown.
            if (!String.IsNullOrEmpty(notFoundAliasName))
            {
                throw new TormetoBCException(string.Format("登録されていない別名 '{0}' に対してアプリケーション有効化することはできません。", notFoundAliasName));
            }

            if (!String.IsNullOrEmpty(notFoundModuleName))
            {
                throw new TormetoBCException(string.Format("登録されていないモジュール名 '{0}' に対してアプリケーション有効化することはできません。", notFoundModuleName));
            }
        }
    }


    /// <summary>
    /// ストレージ使用量を計算するための検索条件の要求被要求データチェック。
    /// </summary>
    class SystemExceptionConstraintDataSizeCondition : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの要求被要求データチェック(事前制約)を実行します。
        /// </summary>
        /// <param name="methodContext">BCメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            // 条件が存在することを確認する
            BECommonUserDataSizeCondition beCondition = context.DataSizeCondition;
            if (beCondition == null)
            {
                // A null storage-size condition is rejected before any content validation.
                throw new TormetoBCException(string.Format("ストレージ使用量を計算するための条件に 'null' が設定されています。"));
            }

            // 検索条件の内容に誤りがないか検証する。
            if (!beCondition.Validate())
            {
                StringBuilder errMessage = new StringBuilder();
                // The message is a header, a line break, then the condition's invalid-value
                // description.
                errMessage.AppendFormat("ストレージ使用量を計算するための条件に誤りがあります。");
                errMessage.AppendLine();
                errMessage.Append(beCondition.GetInvalidMessage());
                throw new TormetoBCException(errMessage.ToString());
            }
        }
    }

    /// <summary>
    /// Client-APIのクライアント認証のためのユーザIDとパスワードの要求被要求データチェック。
    /// </summary>
    class SystemExceptionConstraintApiActivationSpec : IBusinessConstraint
    {
        /// <summary>
        /// メソッドの要求被要求データチェック(事前制約)を実行します。
        /// </summary>
        /// <param name="methodContext">BCメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext bc
                = methodContext as BCCommonSystemMethodContext;

            // 条件が存在することを確認する
            BECommonApiActivation api = bc.ApiActivation;
            // The Client-API activation object must exist before its contents are validated.
            if (api == null)
            {
                throw new TormetoBCException("Client-APIに対するアクティベーション情報 に null を指定することはできません。");
            }

            // 検索条件の内容に誤りがないか検証する。
            if (!api.Validate())
            {
                StringBuilder errMessage = new StringBuilder();
                // The error text is a header, a newline, then the details returned by
                // GetInvalidMessage.
                errMessage.Append("指定したClient-APIに対するアクティベーション情報の内容に誤りがあります。");
                errMessage.AppendLine();
                errMessage.Append(api.GetInvalidMessage());
                throw new TormetoBCException(errMessage.ToString());
            }
        }
    }

    /// <summary>
    /// Client-API用ライセンスキー検証
    /// </summary>
    class SystemConstraintApiLicense : IBusinessConstraint
    {
        /// <summary>
        /// This code and the message below are passed together to SetConstraintError when the
        /// license does not match.
        /// </summary>
        private const string ErrorCode = "460";
        private const string ErrorMessage = "Client-APIを利用するためのライセンスキーが正しくありません。";

        /// <summary>
        /// メソッドの ロジック直前制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context = methodContext as BCCommonSystemMethodContext;
            // The license key is optional. A null or empty key ends the check with no error
            // recorded.
            string licenseKey = context.ApiLicenseKey;
            if (string.IsNullOrEmpty(licenseKey))
            {
                // 渡されていない場合は検証しない
                return;
            }

            // 検証するエディション
            const int targetEdition = 1;

            // ハッシュ値がついている場合は、ライセンスキーを取得した上で検証する
            if (new string[] { "SHA1\\",
                               "MD5\\"}
                .Any(x => licenseKey.StartsWith(x, StringComparison.OrdinalIgnoreCase)))
            {
                // ハッシュが付加されているのでライセンスキーを取得
                var validLicenseKey = BECommonEditionInfo.ValidateHashedApiLicense(licenseKey, targetEdition);
                // A key that starts with one of the prefixes, compared case-insensitively (so
                // "sha1\" also matches), is first passed to ValidateHashedApiLicense. A non-empty
                // result replaces the input; otherwise the prefixed string goes to
                // ValidateApiLicense unchanged.
                if (!string.IsNullOrEmpty(validLicenseKey))
                {
                    licenseKey = validLicenseKey;
                }
            }

            // ValidateApiLicense returns an integer that must equal targetEdition. On a mismatch
            // the error is recorded on the method context instead of being thrown, unlike the
            // other checks in this file.
            if (BECommonEditionInfo.ValidateApiLicense(licenseKey) != targetEdition)
            {
                // ライセンスが有効でない場合
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
                return;
            }
        }
    }

    /// <summary>
    /// パターン設定コピー条件のチェック（指定不足）
    /// </summary>
    class SystemExceptionConstraintCopyConditionNotNull : IBusinessConstraint
    {
        /// <summary>
        /// {0} receives methodContext.ExceptionErrorCode, which is read from the base context and
        /// is therefore available even when the cast fails.
        /// </summary>
        private const string ErrorMessage = "指定したパターン設定のコピー実行条件に 'null' が設定されています。({0})";

        /// <summary>
        /// メソッドの ロジック直前制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            // 条件が存在することを確認する
            if (context == null || context.CopyCondition == null)
            {
                // A context of the wrong type, which makes the cast yield null, and a missing copy
                // condition produce the same message.
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }

    /// <summary>
    /// パターン設定コピー条件のチェック（内容）
    /// </summary>
    class SystemExceptionConstraintCopyConditionSpec : IBusinessConstraint
    {
        private const string ErrorMessage = "指定したパターン設定のコピー実行条件に誤りがあります。({0})";

        /// <summary>
        /// メソッドの ロジック直前制約 を実行する。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemMethodContext context
                = methodContext as BCCommonSystemMethodContext;

            // 条件が存在することを確認する
            if (context != null)
            {
                // A null condition is deliberately passed here and left to the not-null
                // constraint, so this class alone does not reject a missing condition.
                BEAppPatternSettingsCopyCondition beCondition = context.CopyCondition;
                // nullであれば 「条件不足」 なので、ここではチェックしない（別の制約でチェックされている）
                if (beCondition != null)
                {
                    // 検索条件の内容に誤りがないか検証する。
                    if (!beCondition.Validate())
                    {
                        StringBuilder errMessage = new StringBuilder();
                        // The header carries the error code through {0}. The condition's own
                        // invalid-value message follows on the next line.
                        errMessage.AppendFormat(ErrorMessage, methodContext.ExceptionErrorCode);
                        errMessage.AppendLine();
                        errMessage.Append(beCondition.GetInvalidMessage());
                        throw new TormetoBCException(errMessage.ToString());
                    }
                }
            }
        }
    }

}
