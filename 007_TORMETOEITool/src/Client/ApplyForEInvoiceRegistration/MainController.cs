/*
 * Runs a client form's e-invoice registration workflow against a server-side registration record.
 * The constructor starts a background load of that record and of a serial number. Each public
 * action (apply, re-apply, activate, delete, export, import, key reissue, usage information)
 * builds a modified clone of the cached record. Several actions send a request through the mail
 * controller first, then call the matching server update. On success, the record the server
 * returns replaces the cached m_Target; on failure the cache is left unchanged and the error
 * result is wrapped and returned. Callers should let PreLoadAsyncTask finish first, because until
 * then m_Target is an empty entity and SerialNo is empty.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.BaseFramework.Menu;
using TORMETO.EITool.Client.Api;
using TORMETO.Subscription;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ApplyForEInvoiceRegistration
{
    public class MainController
    {
        public ClientProcessInfo ClientInfo { get; }

        /// <summary>
        /// Falls back to true when ClientInfo is null. The constructor rejects a null client, so on
        /// a constructed instance the permission check is always made.
        /// </summary>
        public bool HasExecutePermission => ClientInfo?.HasPermission("execute") ?? true;

        protected System.Windows.Forms.Form Parent { get; }

        /// <summary>
        /// Compared against the server record, the access-info file and the import data in several
        /// checks. Nothing in this class assigns it, so it stays empty unless a derived class sets
        /// it.
        /// </summary>
        protected string ProductRegistrationNumber { get; set; } = string.Empty;

        /// <summary>
        /// Read only by ValidateNumber, where an empty value skips the legal-number consistency
        /// check.
        /// </summary>
        protected string ProductLegalNumber { get; set; } = string.Empty;

        /// <summary>
        /// Filled by GetRelativeEntities and passed with every mail-controller request. It stays
        /// empty while the preload is running or if the preload failed.
        /// </summary>
        private string SerialNo { get; set; } = string.Empty;

        /// <summary>
        /// Started in the constructor. It returns a failure result instead of throwing when a
        /// lookup reports failure, and in that case m_Target and SerialNo keep their defaults.
        /// </summary>
        public Task<EInvoiceBusinessActionResult> PreLoadAsyncTask { get; private set; }

        /// <summary>
        /// 電子帳簿タグ関連の事前非同期処理
        /// </summary>
        public Task<EInvoiceBusinessActionResult> PreLoadAsyncTaskForProduct { get; private set; }

        /// <summary>
        /// Cached copy of the server registration record. It starts as an empty entity so methods
        /// can read it before the preload completes. The builders below work on clones, and the
        /// field is replaced wholesale after each successful server update.
        /// </summary>
        private BEEInvoiceRegistration m_Target = new BEEInvoiceRegistration();

        /// <summary>
        /// A single instance is reused for every apply, re-apply, activation, deletion and
        /// key-reissue request.
        /// </summary>
        private RequestMailController m_MailController = new RequestMailController();

        //────────────────────────────────────────────────────────────────

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MainController(ClientProcessInfo clientInfo, Form parent)
        {
            // Both arguments are stored and used later without further null checks, so they are
            // rejected here.
            if (clientInfo == null || parent == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.ClientInfo = clientInfo;
            this.Parent = parent;
            // Both preloads start before the constructor returns, so the virtual
            // GetRelativeEntitiesForProduct runs before any derived constructor body has executed.
            this.PreLoadAsyncTask = this.GetRelativeEntities();
            this.PreLoadAsyncTaskForProduct = this.GetRelativeEntitiesForProduct();
        }

        /// <summary>
        /// 非同期処理を利用し、メンバー変数に取得結果を格納します。
        /// </summary>
        private async Task<EInvoiceBusinessActionResult> GetRelativeEntities()
        {
            // 非同期処理を開始するための記述
            await Task.Delay(1).ConfigureAwait(false);
            // The server fetch and the serial lookup run concurrently. GetSerialNo is synchronous,
            // so Task.Run moves it onto the thread pool.
            var targetMethod = this.GetTarget();
            var serialNoAsync = Task.Run(() => GetSerialNo());

            // タスクが終了するまで待機する
            Task.WaitAll(targetMethod, serialNoAsync);

            // 非同期メソッドの結果を取得する
            var targetResult = await targetMethod;
            // After WaitAll both tasks are complete, so these awaits only unwrap the results.
            var serialNoResult = await serialNoAsync;

            // The record fetch is checked before the serial lookup. If both fail, the record's
            // error is reported; if only the serial lookup fails, its error is reported.
            var failureResult = new BusinessResult[] { targetResult, serialNoResult }.FirstOrDefault(target => target.Status != BusinessStatus.Succeed);
            if (failureResult != null)
            {
                return new EInvoiceBusinessActionResult(failureResult);
            }

            // Both fields are assigned only when both lookups succeed, so a partial success never
            // leaves one field updated and the other at its default.
            this.m_Target = targetResult.Target;
            this.SerialNo = serialNoResult.Target;
            return new EInvoiceBusinessActionResult();
        }

#pragma warning disable 1998
        /// <summary>
        /// The default does nothing and succeeds, and a derived class can override it. Because the
        /// constructor starts it, an override cannot rely on fields set in the derived constructor.
        /// </summary>
        protected virtual async Task<EInvoiceBusinessActionResult> GetRelativeEntitiesForProduct()
        {
            return new EInvoiceBusinessActionResult();
        }
#pragma warning restore 1998

        /// <summary>
        /// Returns the fetch task without awaiting it; GetRelativeEntities awaits it alongside the
        /// serial lookup.
        /// </summary>
        private Task<BusinessEntityWithLockResult<BEEInvoiceRegistration>> GetTarget()
        {
            return CPEInvoiceRegistrationFactory.Create().GetAsync(this.ClientInfo.CallerId);
        }

        /// <summary>
        /// Picks one serial number by taking the module names from the application's menu config
        /// and, for each one, finding a usable license or contract. The first module that has a
        /// serial supplies the result. For example, modules [A, B, C] with serials only for B and C
        /// yield B's serial. With none at all the result is an empty string, which is still a
        /// success.
        /// </summary>
        private BusinessEntityResult<string> GetSerialNo()
        {
            // 1．シリアル番号の取得
            ActivationProduct subscriptionProduct = null;
            // LoadApplicationInfo runs immediately, but the Select is lazy, so each Count() and
            // foreach below re-enumerates the loaded module list.
            var appModuleNames = new MenuConfigReader(Path.Combine(Tool.FindScriptDirectory(null), this.ClientInfo.AppId, "TORMETO.Menu.config"))
                .LoadApplicationInfo()
                .AppModules.Select(x => x.Name);
            // For the Multi alias, licenses come from the local license config. A product that is
            // not license-managed falls through to the contract lookup below, with
            // subscriptionProduct still set.
            if (IsMulti())
            {
                subscriptionProduct = new TormetoLicenseConfig(this.ClientInfo.AppId, "Multi").Load(this.ClientInfo.AppAlias);
                if (subscriptionProduct.IsLicenseManagerTarget)
                {
                    // Multi かつ ライセンス管理対象製品→ライセンス管理からシリアル番号を取得する
                    var licenseList = subscriptionProduct.Licenses
                                                            .Where(x => x.CanUse)
                                                            .Where(x => x.ProductType == "Edition" || x.ProductType == "Module")
                                                            .Where(x => !string.IsNullOrEmpty(x.SerialNumber));

                    string serialNo;
                    // With no module names in the menu config, the first usable license of any
                    // module is used.
                    if (appModuleNames.Count() > 0)
                    {
                        // 利用中の機能すべてにライセンスがない場合のみ空白を設定する

                        // 機能の数だけシリアル番号を格納する
                        var serialNoList = new List<string>();
                        foreach (var appModuleName in appModuleNames)
                        {
                            // When several licenses match a module, the first in list order wins.
                            // A module without one adds an empty entry so the list keeps one slot
                            // per module.
                            var serialNoWork = licenseList.FirstOrDefault(x => x.AppModule == appModuleName)?.SerialNumber;
                            serialNoList.Add(serialNoWork ?? string.Empty);
                        }

                        // 格納した合計分が""の場合、 serialNo を空白に格納する
                        // ""でない場合それに従って一番初めのシリアルを格納する
                        if (serialNoList.All(x => string.IsNullOrEmpty(x)))
                        {
                            serialNo = string.Empty;
                        }
                        else
                        {
                            // All is tested first because First would throw when no entry is
                            // non-empty.
                            serialNo = serialNoList.First(target => !string.IsNullOrEmpty(target));
                        }

                    }
                    else
                    {
                        // メッセージ表示メソッド仕様外の想定
                        serialNo = licenseList.FirstOrDefault()?.SerialNumber ?? string.Empty;
                    }

                    return new BusinessEntityResult<string>() { Target = serialNo };
                }
            }

            // Reached when the alias is not Multi (subscriptionProduct is null) or when it is
            // Multi but not license-managed. EmergencySetup can only be true in the second case,
            // since it needs a loaded SetupMode.
            if (subscriptionProduct == null || !subscriptionProduct.IsLicenseManagerTarget)
            {
                // Multi以外 または Multi かつ ライセンス管理対象外製品→ライセンス管理向けカスタマライセンスお客様契約から取得する
                var condition = new BECommonCustomerContractCondition
                {
                    AppId = this.ClientInfo.AppId,
                    Alias = this.ClientInfo.AppAlias,
                    Status = CustomerContractStatus.Technical,
                    EmergencySetup = subscriptionProduct?.SetupMode == "7",
                };
                // The contract lookup is the only step in this method whose failure is reported;
                // its error code and message are returned at the end of this branch.
                var apiResult = CPCommonCustomerContractFactory.Create().Find(null, condition);
                if (apiResult.Status == BusinessStatus.Succeed)
                {
                    // Contracts with an empty serial or an invalid license are dropped before
                    // matching, so they cannot win the per-module search below.
                    var contracts = apiResult.Target.Where(x => !String.IsNullOrEmpty(x.SerialNo) && x.IsValidLicense()).ToList();
                    string serialNo;
                    if (appModuleNames.Count() > 0)
                    {
                        // 利用中の機能すべてにライセンスがない場合のみ空白を設定する

                        // 機能の数だけシリアル番号を格納する
                        var serialNoList = new List<string>();
                        foreach (var appModuleName in appModuleNames)
                        {                             
                            // Same per-module matching as the license branch, but keyed on the
                            // contract's Module field.
                            var serialNoWork = contracts.FirstOrDefault(x => x.Module == appModuleName)?.SerialNo;
                            serialNoList.Add(serialNoWork ?? string.Empty);
                        }

                        // 格納した合計分が""の場合、 serialNo を空白に格納する
                        // ""でない場合それに従って一番初めのシリアルを格納する
                        if (serialNoList.All(x => string.IsNullOrEmpty(x)))
                        {
                            serialNo = string.Empty;
                        }
                        else 
                        {
                            serialNo = serialNoList.First(target => !string.IsNullOrEmpty(target));
                        }

                    }
                    else
                    {
                        // メッセージ表示メソッド仕様外の想定
                        serialNo = contracts.FirstOrDefault()?.SerialNo ?? string.Empty;
                    }
                    
                    return new BusinessEntityResult<string>() { Target = serialNo };

                }
                // Failure path: only the error code and message are copied from the contract
                // lookup.
                return new BusinessEntityResult<string> { ErrorCode = apiResult.ErrorCode, ErrorMessage = apiResult.ErrorMessage };
            }

            // Not reached in practice, since the condition above always holds when reached.
            return new BusinessEntityResult<string>();
        }

        /// <summary>
        /// Multiか判定します。
        /// 「アプリケーション設定 AppAlias の値が Multi である」場合、Multiとします。
        /// </summary>
        private static bool IsMulti()
        {
            // Reads the client application config on each call and compares OriginalAppAlias. This
            // is not the ClientInfo.AppAlias value used as the license-config key above.
            using (var appConfig = ApplicationConfigReader.FromClient())
            {
                return appConfig.OriginalAppAlias == "Multi";
            }
        }

        #region 各処理群

        /// <summary>
        /// 各処理を実行する為のエンティティを作成します。
        /// </summary>
        public DisplayEntity CreateDisplayEntity()
        {
            // Reflects m_Target at the moment of the call, so an entity created before an action
            // does not show the record that action stored.
            return new DisplayEntity(this.m_Target, this.ProductRegistrationNumber, this.ProductLegalNumber);
        }

        /// <summary>
        /// 利用情報処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult UsageInformation(string filePath)
        {
            // Usage-information flow: read and validate the access-info file, put its encrypted
            // hash on a clone marked Available, send that to the server, then cache the server's
            // answer.
            var peppassolAccessInfoResult = this.GetPeppolAccessInfo(filePath);
            if (peppassolAccessInfoResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(peppassolAccessInfoResult);
            }

            var modificationResult = this.ModifyUsageInformation(this.CreateUsageInfoTarget(peppassolAccessInfoResult.Target));
            if (modificationResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(modificationResult);
            }

            // A clone of the server result is cached, so m_Target is a separate object from
            // modificationResult.Target.
            this.m_Target = modificationResult.Target.Clone();
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// ピポルアクセス情報ファイルからピポルアクセス情報を取得します。
        /// </summary>
        private BusinessEntityResult<string> GetPeppolAccessInfo(string filePath)
        {
            // EITool実行状態の事業者登録番号と登録済みの事業者登録番号を比較する
            if (!StringTool.Equals(this.ProductRegistrationNumber, this.m_Target.RegistrationNumber))
            {
                // All three checks in this method return the same message with no error code, so
                // the result does not show which check rejected the input.
                return new BusinessEntityResult<string> { ErrorMessage = "失敗" };
            }

            // The file is read only after the cached record's number matches the product number.
            var fileResult = PeppolAccessInfoFileHandler.GetData(filePath);
            if (fileResult.Status != BusinessStatus.Succeed)
            {
                return new BusinessEntityResult<string> { ErrorMessage = "失敗" };
            }

            // EITool実行状態の事業者登録番号とピポルアクセス情報ファイル内の事業者登録番号を比較する
            if (!this.EqualsProductRegistrationNumber(fileResult.Target))
            {
                return new BusinessEntityResult<string> { ErrorMessage = "失敗" };
            }

            // Only the end-user id hash is returned, not the whole file data.
            // CreateUsageInfoTarget encrypts it before it reaches the server.
            return new BusinessEntityResult<string>() { Target = fileResult.Target.EnduserIdHash };
        }

        /// <summary>
        /// 手動でEInvoice製品を登録した事業者登録番号とファイルに登録されている事業者登録番号を比較します。
        /// </summary>
        private bool EqualsProductRegistrationNumber(PeppolAccessInfoFileHandler.Data target)
        {
            return StringTool.Equals(this.ProductRegistrationNumber, target.RegistrationNumber);
        }

        /// <summary>
        /// 利用情報時の更新対象情報を生成します。
        /// </summary>
        private BEEInvoiceRegistration CreateUsageInfoTarget(string peppolAccessInfo)
        {
            // Works on a clone so m_Target is untouched if the server update fails.
            var target = this.m_Target.Clone();
            target.PeppolAccessInfo = CryptoTool.EncryptPeppolAccessInfo(peppolAccessInfo);
            target.RegistrationState = BEEInvoiceRegistration.State.Available;

            return target;
        }

        /// <summary>
        /// 利用情報処理を登録する為のAPIを実行します。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyUsageInformation(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_UsageInformation(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// 申請処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult Apply(DisplayEntity displayValue)
        {
            // A null entity would otherwise fail inside ExecuteApply or ExecuteReApply with a less
            // specific error.
            if (displayValue == null)
            {
                throw new TormetoArgumentException("想定外の値が指定されています。");
            }
            // IsUnapplied chooses a first application or a re-application. Both return the
            // server's updated record on success.
            var target = displayValue.IsUnapplied
                            ? this.ExecuteApply(displayValue)
                            : this.ExecuteReApply(displayValue);

            if (target.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(target);
            }

            // A successful application or re-application clears the locally stored activation
            // attempt count.
            ProfileManager.SaveTryCount(this.ClientInfo, string.Empty);
            this.m_Target = target.Target;
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 申請を実行します。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ExecuteApply(DisplayEntity displayValue)
        {
            // 申請のためのアクティベーションコードを生成する
            var activationCode = ActivationCodeManager.Create();

            // The plain activation code goes only to the mail request. The record carries only its
            // encrypted form, bound to the new management id.
            var target = this.CreateApplyTarget(displayValue, activationCode);
            // The mail request is sent before the server update, so a failing ModifyRequest
            // happens after the request has already gone out.
            var requestResult = m_MailController.ExecuteRequest(target, activationCode, this.SerialNo, this.Parent);
            if (requestResult.Status != BusinessStatus.Succeed)
            {
                return new BusinessEntityResult<BEEInvoiceRegistration> { ErrorCode = requestResult.ErrorCode, ErrorMessage = requestResult.ErrorMessage };
            }
            return this.ModifyRequest(target);
        }

        /// <summary>
        /// 再申請を実行します。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ExecuteReApply(DisplayEntity displayValue)
        {
            // For an already activated registration, no new code is made and Item2 stays empty.
            // ExecuteCompanyInfo therefore receives only the record.
            var target = this.CreateReApplyTarget(displayValue);
            var requestResult = displayValue.Activated
                                    ? this.m_MailController.ExecuteCompanyInfo(target.Item1, this.SerialNo, this.Parent)
                                    : this.m_MailController.ExecuteRetry(target.Item1, target.Item2, this.SerialNo, this.Parent);
            if (requestResult.Status != BusinessStatus.Succeed)
            {
                return new BusinessEntityResult<BEEInvoiceRegistration> { ErrorCode = requestResult.ErrorCode, ErrorMessage = requestResult.ErrorMessage };
            }
            // The server call matches the mail request chosen above; both are selected by the same
            // Activated flag.
            return displayValue.Activated
                        ? this.ModifyCompanyInfo(target.Item1)
                        : this.ModifyRetry(target.Item1);
        }

        /// <summary>
        /// 申請時の更新対象情報を生成します。
        /// </summary>
        private BEEInvoiceRegistration CreateApplyTarget(DisplayEntity displayValue, string activationCode)
        {
            var target = displayValue.ReflectValueForApply(this.m_Target);
            // A fresh management id is created for each first application. The activation code is
            // encrypted with it, and CompareActivationCode later decrypts or compares using the
            // same id stored on the record.
            target.ManagementId = Guid.NewGuid();
            target.ActivationCode = ActivationCodeManager.Encrypt(activationCode, target.ManagementId);

            return target;
        }

        /// <summary>
        /// 申請を実行するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyRequest(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Request(this.ClientInfo.CallerId, target);
        }

        /// <summary>
        /// 再申請時の更新対象情報を作成します。
        /// </summary>
        private Tuple<BEEInvoiceRegistration, string> CreateReApplyTarget(DisplayEntity displayValue)
        {
            // アクティベート状態依存
            var activationCode = string.Empty;
            var target = displayValue.ReflectValueForApply(this.m_Target);
            if (!displayValue.Activated)
            {
                // 申請のためのアクティベーションコードを生成する
                activationCode = ActivationCodeManager.Create();

                // A re-application keeps the existing management id and only replaces the
                // encrypted code.
                target.ActivationCode = ActivationCodeManager.Encrypt(activationCode, target.ManagementId);
            }

            // Item1 is the record to send; Item2 is the plain activation code, empty when already
            // activated.
            return new Tuple<BEEInvoiceRegistration, string>(target, activationCode);
        }

        /// <summary>
        /// 再申請を実行するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyRetry(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Retry(this.ClientInfo.CallerId, target);
        }

        /// <summary>
        /// 会社情報不備時の再申請を実行するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyCompanyInfo(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_CompanyInfo(this.ClientInfo.CallerId, target: target);
        }


        /// <summary>
        /// アクティベート処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult Activate(DisplayEntity displayValue)
        {
            // ローカルファイルに格納されている試行回数と入力値から生成した試行回数を比較する
            var localCurrentTryCount = ActivationTryCountManager.GetCurrentTryCount(ProfileManager.LoadTryCount(this.ClientInfo), this.m_Target.ManagementId, false);

            // サーバー上の試行回数と入力値から生成した試行回数を比較する
            var dbCurrentTryCount = ActivationTryCountManager.GetCurrentTryCount(this.m_Target.TryCount, this.m_Target.ManagementId, true);

            // The profile count and the server count are both checked before the code is compared.
            // Once the limit is reached, even a correct code is rejected and no further attempt is
            // recorded.
            var validateTryCount = this.ValidateCurrentTryCount(localCurrentTryCount, dbCurrentTryCount);
            if (validateTryCount.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(validateTryCount);
            }

            // Compares the typed code with the code stored on the cached record, so the preload
            // must have completed.
            var validateActivationCode = this.CompareActivationCode(displayValue.ActivationCode);
            // A match generates a key pair and marks the record Activated. A mismatch increments
            // both counters. Either way the server's returned record is cached below.
            var resultFirstStep = validateActivationCode
                                        ? this.SaveSuccessActivationResult()
                                        : this.SaveFailureActivationResult(localCurrentTryCount, dbCurrentTryCount, this.m_Target.ManagementId);
            if (resultFirstStep.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(resultFirstStep);
            }

            // Cached even on a mismatch, so the next attempt reads the incremented server count.
            this.m_Target = resultFirstStep.Target;
            if (!validateActivationCode)
            {
                // A wrong code produces this message only after the incremented counts were saved.
                return new EInvoiceBusinessActionResult { ErrorMessage = "アクティベーションに失敗しました。" + Environment.NewLine + "郵送されたアクティベーションコードをご参照の上入力してください。" };
            }
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// Fails only when IsOverMax returns true for the pair of counts read at the start of
        /// Activate.
        /// </summary>
        private BusinessResult ValidateCurrentTryCount(ActivationTryCountManager.TryCountInfo localCurrentTryCount, ActivationTryCountManager.TryCountInfo dbCurrentTryCount)
        {
            // アクティベーションコード入力上限回数の値を比較する
            if (ActivationTryCountManager.IsOverMax(localCurrentTryCount, dbCurrentTryCount))
            {
                return new BusinessResult { ErrorMessage = "アクティベーションコード入力上限回数を超えました。" + Environment.NewLine + "再申請行い、新しいアクティベーションコードを取得後に入力をしてください。" };
            }

            return new BusinessResult();
        }

        /// <summary>
        /// アクティベーションコードを比較します。
        /// </summary>
        private bool CompareActivationCode(string inputCode)
        {
            // Uses the stored encrypted code and the management id it was encrypted with in
            // CreateApplyTarget or CreateReApplyTarget.
            return ActivationCodeManager.Equals(inputCode, this.m_Target.ActivationCode, this.m_Target.ManagementId);
        }

        /// <summary>
        /// アクティベーションコードの不一致時の失敗の保存を行います。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> SaveFailureActivationResult(ActivationTryCountManager.TryCountInfo localCurrentTryCount, ActivationTryCountManager.TryCountInfo dbCurrentTryCount, Guid managementKey)
        {
            // 試行回数のインクリメント実行
            var localFuture = ActivationTryCountManager.GetIncrementTryCount(localCurrentTryCount, managementKey, false);
            // Both new values are computed from the counts read at the start of Activate, not
            // re-read here.
            var dbFuture = ActivationTryCountManager.GetIncrementTryCount(dbCurrentTryCount, managementKey, true);

            // The server is updated first. The local count is written unless that call ended in
            // UnknownError, so other failure statuses still record the attempt locally.
            var modificationResult = this.ModifyTryCount(this.CreateTryCountTarget(dbFuture.Hash));
            if (modificationResult.Status != BusinessStatus.UnknownError)
            {
                ProfileManager.SaveTryCount(this.ClientInfo, value: localFuture.Hash);
            }

            return modificationResult;
        }


        /// <summary>
        /// 試行回数を更新するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyTryCount(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Count(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// 試行回数生成時の更新対象情報を作成します。
        /// </summary>
        private BEEInvoiceRegistration CreateTryCountTarget(string targetHash)
        {
            // Only the server count changes on the clone; the local count is stored separately in
            // the profile.
            var target = this.m_Target.Clone();
            target.TryCount = targetHash;

            return target;
        }

        /// <summary>
        /// アクティベーションコードの一致時の成功の保存を行います。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> SaveSuccessActivationResult()
        {
            // 1.鍵ペアを生成
            var keypair = CryptoTool.CreateRsaKey();

            // 2．アクティベーション情報登録APIの実行
            var target = this.CreateActivateTarget(keypair.PrivateKey);
            // Only the encoded public key is sent in the request. The private key is stored on the
            // record in encrypted form.
            var resultSecondStep = this.m_MailController.ExecuteActivation(target, this.SerialNo, CryptoTool.EncordPublicKey(keypair), this.Parent);
            if (resultSecondStep.Status != BusinessStatus.Succeed)
            {
                return new BusinessEntityResult<BEEInvoiceRegistration> { ErrorCode = resultSecondStep.ErrorCode, ErrorMessage = resultSecondStep.ErrorMessage };
            }

            // 3．MTでユーザーごと試行回数格納領域を削除する処理を実行
            var modificationResult = this.ModifyActivation(target);
            // Same pattern as the failure path: the local count is cleared unless the server call
            // ended in UnknownError.
            if (modificationResult.Status != BusinessStatus.UnknownError)
            {
                ProfileManager.SaveTryCount(this.ClientInfo, string.Empty);
            }

            return modificationResult;
        }

        /// <summary>
        /// アクティベーション時の更新対象情報を作成します。
        /// </summary>
        private BEEInvoiceRegistration CreateActivateTarget(string oneTimeKey)
        {
            var target = this.m_Target.Clone();
            // The activated record gets the encrypted private key, a new key id, the Activated
            // state and a cleared server count.
            target.OneTimeKey = CryptoTool.EncryptOneTimePrivateKey(oneTimeKey);
            target.OneTimeKeyId = Guid.NewGuid();
            target.RegistrationState = BEEInvoiceRegistration.State.Activated;
            target.TryCount = string.Empty;

            return target;
        }

        /// <summary>
        /// アクティベートを実行するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyActivation(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Activation(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// 削除申請を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult Delete()
        {
            // No fields are changed; the same clone is sent in the deletion request and then in
            // the server update.
            var target = this.m_Target.Clone();
            var requestResult = this.m_MailController.ExecuteDeletion(target, this.SerialNo, this.Parent);
            if (requestResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(requestResult);
            }


            //2．申請日時の更新
            //   ModifyDeletionRequest()の実行
            var modificationResult = this.ModifyDeletionRequest(target);
            // If this fails, the deletion request has already been sent and m_Target keeps its
            // previous state.
            if (modificationResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(modificationResult);
            }

            this.m_Target = modificationResult.Target;
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 削除申請を登録するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyDeletionRequest(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_DeletionRequest(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// エクスポート処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult Export(string folderPath, string inputPassWord)
        {
            // Only emptiness is checked here; the password is passed on as given, even if empty.
            if (string.IsNullOrEmpty(folderPath))
            {
                return new EInvoiceBusinessActionResult { ErrorMessage = "出力先パスを指定してください。" };
            }

            var result = ExportAndImportInfoFileHandler.Export(folderPath, inputPassWord, this.m_Target);
            if (result.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(result);
            }

            // The log result is discarded, so a failed log entry does not change the export's
            // outcome.
            this.WriteExportLog();
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// エクスポートのログを登録します。
        /// </summary>
        private EInvoiceBusinessActionResult WriteExportLog()
        {
            // Writes an execution-type operation log entry under the caller id; the result is
            // wrapped for the caller.
            return new EInvoiceBusinessActionResult(
                TORMETO.BaseFramework.ClientProxy.CPOperationLogFactory.Create().Entry(
                                    this.ClientInfo.CallerId,
                                    new BEOperationLog
                                    {
                                        Type = OperationLogType.Execution,
                                        Summary = "デジタルインボイス情報のエクスポートを実行"
                                    }));
        }

        /// <summary>
        /// 一括登録・更新処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult Import(string folderPath, string inputPassword)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return new EInvoiceBusinessActionResult { ErrorMessage = "フォルダを指定してください。" };
            }

            // Passes the product registration number to the handler along with the folder and
            // password; the imported record comes back in Target.
            var importResult = ExportAndImportInfoFileHandler.Import(folderPath, inputPassword, this.ProductRegistrationNumber);
            if (importResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(importResult);
            }

            // The server update uses the imported record with the cached UpdateTime, not the
            // cached record's other fields.
            var importMofificationResult = this.ModifyImport(this.CreateImportTarget(importResult.Target));
            if (importMofificationResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(importMofificationResult);
            }

            this.m_Target = importMofificationResult.Target;
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 一括登録・更新処理時の更新対象情報を作成します。
        /// </summary>
        private BEEInvoiceRegistration CreateImportTarget(BEEInvoiceRegistration importResult)
        {
            var target = importResult.Clone();
            // The update time comes from the cached record, not from the imported data.
            target.UpdateTime = this.m_Target.UpdateTime;

            return target;
        }

        /// <summary>
        /// 一括登録・更新処理を登録するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyImport(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Import(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// 鍵再作成処理を実行します。
        /// </summary>
        public EInvoiceBusinessActionResult ReissueKey()
        {
            // 1.鍵ペアを生成
            var keypair = CryptoTool.CreateRsaKey();

            // 2．アクティベーション情報登録APIの実行
            var target = this.CreateRecreateKeyTarget(keypair.PrivateKey);
            // Same sequence as activation (new key pair, mail request, then server update), but
            // the state and the attempt count are left unchanged.
            var requestResult = this.m_MailController.ExecuteReissuedKey(target, this.SerialNo, CryptoTool.EncordPublicKey(keypair), this.Parent);
            if (requestResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(requestResult);
            }

            // 3．鍵再作成情報登録の実行
            var modificationResult = this.ModifyKey(target);
            if (modificationResult.Status != BusinessStatus.Succeed)
            {
                return new EInvoiceBusinessActionResult(modificationResult);
            }

            this.m_Target = modificationResult.Target;
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 鍵再作成時の更新対象情報を作成します。
        /// </summary>
        private BEEInvoiceRegistration CreateRecreateKeyTarget(string oneTimeKey)
        {
            // Unlike CreateActivateTarget, this leaves RegistrationState and TryCount as they are
            // on the cached record.
            var target = this.m_Target.Clone();
            target.OneTimeKey = CryptoTool.EncryptOneTimePrivateKey(oneTimeKey);
            target.OneTimeKeyId = Guid.NewGuid();

            return target;
        }

        /// <summary>
        /// 鍵再作成処理を登録するAPIです。
        /// </summary>
        private BusinessEntityResult<BEEInvoiceRegistration> ModifyKey(BEEInvoiceRegistration target)
        {
            return CPEInvoiceRegistrationFactory.Create().Modify_Key(this.ClientInfo.CallerId, target: target);
        }

        /// <summary>
        /// 事業者登録番号を検証します。
        /// </summary>
        public EInvoiceBusinessActionResult ValidateNumber()
        {
            // 事業者登録番号が入力されているかを検証する。
            if (string.IsNullOrEmpty(this.ProductRegistrationNumber))
            {
                // Checks run in order and the first failure is returned; an empty registration
                // number stops before the other two checks.
                return new EInvoiceBusinessActionResult { ErrorMessage = "会社基本情報等で事業者登録番号を登録した上で申請・再申請をしてください。" };
            }

            // 法人番号が入力されている場合実施する（不整合チェック）
            if (!string.IsNullOrEmpty(this.ProductLegalNumber)
                    && !StringTool.Equals(this.ProductRegistrationNumber, "T" + this.ProductLegalNumber, DatabaseCollationType.Default))
            {
                return new EInvoiceBusinessActionResult { ErrorMessage = "法人番号は事業者登録番号からTを除いたものと一致していないと申請が通りません。" + Environment.NewLine + "会社基本情報等を変更した上で申請・再申請をしてください。" };
            }

            // 事業者登録番号が未申請以外の状態にある場合実施する（サーバー登録済み登録番号との不整合チェック）
            if (this.m_Target.RegistrationState != BEEInvoiceRegistration.State.Unapplied
                    && !StringTool.Equals(this.ProductRegistrationNumber, m_Target.RegistrationNumber, DatabaseCollationType.Default))
            {
                return new EInvoiceBusinessActionResult { ErrorMessage = "事業者登録番号が申請時と異なります。" + Environment.NewLine + "事業者登録番号が変更となった際には削除申請後に再度申請をする必要があります。" };
            }


            // Success only means all three checks passed; nothing is stored.
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// プロファイルを管理するクラスです。
        /// </summary>
        private static class ProfileManager
        {
            /// <summary>
            /// セクション名。
            /// </summary>
            private const string SectionName = "EInvoice_Registration";

            /// <summary>
            /// 試行回数のキー名。
            /// </summary>
            private const string TryCountKey = "TryCount";

            /// <summary>
            /// 試行回数を読み込みます。
            /// </summary>
            public static string LoadTryCount(ClientProcessInfo clientInfo)
            {
                // Each call opens and disposes its own profile under the client's AppId, so a load
                // and a save never share an instance.
                using (var profile = ProfileSettings.CreateCommonProfile(clientInfo?.AppId))
                {
                    return profile.Sections[SectionName].Entries[TryCountKey].GetString(string.Empty);
                }
            }

            /// <summary>
            /// 試行回数を保存
            /// </summary>
            public static void SaveTryCount(ClientProcessInfo clientInfo, string value)
            {
                using (var profile = ProfileSettings.CreateCommonProfile(clientInfo?.AppId))
                {
                    // Activate and Apply pass an empty string here to clear the stored count.
                    profile.Sections[SectionName].Entries[TryCountKey].SetString(value);
                }
            }
        }

        #endregion
    }
}
