/*
 * Calls the invoicing network service's GET endpoints, both to receive documents and to look up
 * participant IDs. Each call first asks CreateKey for a key pair: it checks the stored usage
 * registration, decrypts an access ID and RSA-signs the current local time. The pair goes into a
 * custom authorization header on a request sent through an HttpClient built over a retry handler.
 * A 200 body is read as JSON under a temporarily swapped culture, and the GetErrorData overloads
 * turn other statuses into user messages. Async work is waited on with .Result, so failures arrive
 * wrapped in AggregateException, which the catch blocks unpack.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// Client for the invoicing network service. Every public call returns a result object that
    /// carries a user message for validation failures, HTTP errors and the handled exception types.
    /// Other failures are rethrown as TormetoException.
    /// </summary>
    internal static class EInvoiceApiTool
    {
        /// <summary>
        /// Fetches one received document by ID. A key failure returns its message before any HTTP
        /// work, and isNeedDocument becomes the URI's Payload value.
        /// </summary>
        public static EInvoiceResultEntity<Data> InquireRecieved(string documentId, bool isNeedDocument, string callerId, string registrationNumber)
        {
            var key = CreateKey(callerId, registrationNumber, ApiFunction.Recieved);
            if (key.Status != BusinessStatus.Success)
            {
                return new EInvoiceResultEntity<Data>(key.ErrorMessage);
            }

            try
            {
                string resultText = string.Empty;
                // bool.ToString gives "True" or "False", so ToLower turns it into "true" or
                // "false".
                var uri = new EInvoiceInquireRecievedUriBuilder(documentId)
                {
                    Payload = isNeedDocument.ToString().ToLower()
                }.Create();
                var retryHandler = CreateRetryHandler();
                var request = CreateGetRequest(uri, key.BusinessValue.HashedUserId, key.BusinessValue.OneTimeKey);
                HttpStatusCode statusCode;
                // By default, disposing the client also disposes the handler passed to it, so a
                // new retry handler is built for every call.
                using (var client = new HttpClient(retryHandler))
                using (var result = client.SendAsync(request).Result)
                {
                    statusCode = result.StatusCode;

                    // The body is read whatever the status, because GetErrorData needs the error
                    // JSON for statuses it does not map itself.
                    using (Stream stream = result.Content.ReadAsStreamAsync().Result)
                    using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                    {
                        resultText = sr.ReadToEnd();
                    }
                }

                if (statusCode == HttpStatusCode.OK)
                {
                    // The single object is wrapped in a one-element list by DeserializeJson.
                    return new EInvoiceResultEntity<Data>(DeserializeJson<Data>(resultText));
                }
                else
                {
                    return GetErrorData(statusCode, resultText);
                }
            }
            catch (EInvoiceApiException ex)
            {
                return new EInvoiceResultEntity<Data>(ex.Message);
            }
            catch (AggregateException ex)
            {
                // Flatten lifts exceptions out of nested AggregateExceptions. If both kinds are
                // present, an EInvoiceApiException message takes precedence over a cancellation
                // message.
                var flatternExceptions = ex.Flatten().InnerExceptions;
                if (flatternExceptions.Any(exception => exception is EInvoiceApiException))
                {
                    return new EInvoiceResultEntity<Data>(flatternExceptions.First(exception => exception is EInvoiceApiException).Message);
                }
                else if (flatternExceptions.Any(exception => exception is TaskCanceledException))
                {
                    return new EInvoiceResultEntity<Data>(flatternExceptions.First(exception => exception is TaskCanceledException).Message);
                }
                else
                {
                    // An exception rethrown here is not caught by the catch clause below, so it
                    // leaves as the original AggregateException and is not turned into a
                    // TormetoException.
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are lost.
                throw new TormetoException(ex.Message);
            }
        }

        /// <summary>
        /// Takes the same path as InquireRecieved, with a fixed URI and the Recieved wording for
        /// key errors. The response is a JSON array, so it is read straight into List&lt;Data&gt;
        /// instead of being wrapped.
        /// </summary>
        public static EInvoiceResultEntity<Data> GetUnread(string callerId, string registrationNumber)
        {
            var key = CreateKey(callerId, registrationNumber, ApiFunction.Recieved);
            if (key.Status != BusinessStatus.Success)
            {
                return new EInvoiceResultEntity<Data>(key.ErrorMessage);
            }

            try
            {
                string resultText = string.Empty;
                var uri = new EInvoiceGetUnreadUriBuilder()
                    .Create();
                var retryHandler = CreateRetryHandler();
                var request = CreateGetRequest(uri, key.BusinessValue.HashedUserId, key.BusinessValue.OneTimeKey);
                HttpStatusCode statusCode;
                using (var client = new HttpClient(retryHandler))
                using (var result = client.SendAsync(request).Result)
                {
                    statusCode = result.StatusCode;

                    using (Stream stream = result.Content.ReadAsStreamAsync().Result)
                    using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                    {
                        resultText = sr.ReadToEnd();
                    }
                }

                if (statusCode == HttpStatusCode.OK)
                {
                    return new EInvoiceResultEntity<Data>(DeserializeJsonList<List<Data>>(resultText));
                }
                else
                {
                    return GetErrorData(statusCode, resultText);
                }
            }
            catch (EInvoiceApiException ex)
            {
                return new EInvoiceResultEntity<Data>(ex.Message);
            }
            catch (AggregateException ex)
            {
                var flatternExceptions = ex.Flatten().InnerExceptions;
                if (flatternExceptions.Any(exception => exception is EInvoiceApiException))
                {
                    return new EInvoiceResultEntity<Data>(flatternExceptions.First(exception => exception is EInvoiceApiException).Message);
                }
                else if (flatternExceptions.Any(exception => exception is TaskCanceledException))
                {
                    return new EInvoiceResultEntity<Data>(flatternExceptions.First(exception => exception is TaskCanceledException).Message);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new TormetoException(ex.Message);
            }
        }

        /// <summary>
        /// Tries the lookups in a fixed order. If both numbers are blank, it returns an error
        /// without sending any request. If both are set and registrationNumber contains
        /// corporateNumber (for example "123" and "T123"), a single LookupParticipants call
        /// decides. Otherwise it tries the corporate number first, then the registration number
        /// with a leading T, then without it. An attempt is accepted on Warning, or on Success with
        /// at least one detail.
        /// </summary>
        public static BusinessEntityResult<BEParticipantIdRegistration> ConfirmParticipantIDRegistrationInformation(string corporateNumber, string registrationNumber, string companyRegistrationNumber, BEEInvoiceRegistration eInvoiceRegistration)
        {
            if (string.IsNullOrWhiteSpace(corporateNumber) && string.IsNullOrWhiteSpace(registrationNumber))
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "法人番号と事業者登録番号が空です。"
                };
            }

            try
            {
                if (!string.IsNullOrWhiteSpace(corporateNumber) && !string.IsNullOrWhiteSpace(registrationNumber) && registrationNumber.Contains(corporateNumber))
                {
                    // The .Result waits wrap any exception from the task in an AggregateException,
                    // which is handled below.
                    return LookupParticipants(corporateNumber, registrationNumber, companyRegistrationNumber, eInvoiceRegistration).Result;
                }

                BusinessEntityResult<BEParticipantIdRegistration> result = null;
                if (!string.IsNullOrWhiteSpace(corporateNumber))
                {
                    result = Lookup(corporateNumber, registrationNumber, ParticipantIdType.CorporateNumber, false, companyRegistrationNumber, eInvoiceRegistration).Result;
                    // A Success with zero Details counts as not found and falls through to the
                    // next attempt.
                    if ((result.Status == BusinessStatus.Success && 0 < result.Target.Details.Count) || result.Status == BusinessStatus.Warning)
                    {
                        return result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(registrationNumber))
                {
                    result = Lookup(corporateNumber, registrationNumber, ParticipantIdType.RegistrationNumber, true, companyRegistrationNumber, eInvoiceRegistration).Result;
                    if ((result.Status == BusinessStatus.Success && 0 < result.Target.Details.Count) || result.Status == BusinessStatus.Warning)
                    {
                        return result;
                    }

                    // This last attempt is returned whatever it holds, including an empty result
                    // or an error.
                    return Lookup(corporateNumber, registrationNumber, ParticipantIdType.RegistrationNumber, false, companyRegistrationNumber, eInvoiceRegistration).Result;
                }

                // Reached only when registrationNumber is blank, so the corporate-number result is
                // returned even if it has no details.
                return result;
            }
            catch (EInvoiceApiException ex)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = ex.Message
                };
            }
            catch (AggregateException ex)
            {
                var flatternExceptions = ex.Flatten().InnerExceptions;
                if (flatternExceptions.Any(exception => exception is EInvoiceApiException))
                {
                    string message = flatternExceptions.First(exception => exception is EInvoiceApiException).Message;
                    return new BusinessEntityResult<BEParticipantIdRegistration>()
                    {
                        Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                        ErrorMessage = message
                    };
                }
                else if (flatternExceptions.Any(exception => exception is TaskCanceledException))
                {
                    string message = flatternExceptions.First(exception => exception is TaskCanceledException).Message;
                    return new BusinessEntityResult<BEParticipantIdRegistration>()
                    {
                        Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                        ErrorMessage = message
                    };
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw new TormetoException(ex.Message);
            }
        }

        /// <summary>
        /// Looks up the participant list for one ID. The key comes from the company's own
        /// registration number and usage information, not from the numbers being searched.
        /// </summary>
        private static async Task<BusinessEntityResult<BEParticipantIdRegistration>> LookupParticipants(string corporateNumber, string registrationNumber, string companyRegistrationNumber, BEEInvoiceRegistration eInvoiceRegistration)
        {
            // The 50 ms pause comes first; with ConfigureAwait(false), the rest of the method,
            // including the synchronous HTTP waits, continues on a thread-pool thread rather than
            // in the caller's context.
            await Task.Delay(50).ConfigureAwait(false);
            var key = CreateKey(companyRegistrationNumber, eInvoiceRegistration, ApiFunction.ConfirmParticipantID);
            if (key.Status != BusinessStatus.Success)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = key.ErrorMessage
                };
            }

            // This is corporateNumber when both numbers are set or registrationNumber is blank.
            // Only a blank corporateNumber with a set registrationNumber uses the registration
            // number, with every "T" removed, so "T123" becomes "123". From
            // ConfirmParticipantIDRegistrationInformation both are set, so corporateNumber is
            // used.
            string lookupBy = !string.IsNullOrWhiteSpace(corporateNumber) && !string.IsNullOrWhiteSpace(registrationNumber) || string.IsNullOrWhiteSpace(registrationNumber)
                ? corporateNumber
                : registrationNumber.Replace("T", "");
            string resultText = string.Empty;
            var uri = new LookupParticipantsUriBuilder(lookupBy)
                .Create();

            // Getメソッドのリクエストは一時的なエラーならリトライする。
            var request = CreateGetRequest(uri, key.BusinessValue.HashedUserId, key.BusinessValue.OneTimeKey);
            var retryHandler = CreateRetryHandler();
            HttpStatusCode statusCode;
            using (var client = new HttpClient(retryHandler))
            using (var result = client.SendAsync(request).Result)
            {
                statusCode = result.StatusCode;

                using (Stream stream = result.Content.ReadAsStreamAsync().Result)
                using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                {
                    resultText = sr.ReadToEnd();
                }
            }

            if (statusCode == HttpStatusCode.OK)
            {
                // Uses the Participants of the first list entry, which is null if the body
                // deserializes to null.
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber, DeserializeJson<BEParticipants>(resultText)?.FirstOrDefault()?.Participants)
                };
            }
            else
            {
                return GetErrorData(corporateNumber, registrationNumber, statusCode, resultText);
            }
        }

        /// <summary>
        /// Looks up a single participant by one form of an ID. participantIdType and isIncludeT
        /// choose which form is sent.
        /// </summary>
        private static async Task<BusinessEntityResult<BEParticipantIdRegistration>> Lookup(string corporateNumber, string registrationNumber, ParticipantIdType participantIdType, bool isIncludeT, string companyRegistrationNumber, BEEInvoiceRegistration eInvoiceRegistration)
        {
            await Task.Delay(50).ConfigureAwait(false);
            var key = CreateKey(companyRegistrationNumber, eInvoiceRegistration, ApiFunction.ConfirmParticipantID);
            if (key.Status != BusinessStatus.Success)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = key.ErrorMessage
                };
            }

            // Traces: with CorporateNumber, corporateNumber is sent as is. With isIncludeT, "123"
            // becomes "T123" and "T123" is unchanged. Without it, "T123" becomes "123", since
            // every "T" is removed.
            string lookupBy = participantIdType == ParticipantIdType.CorporateNumber
                ? corporateNumber
                : isIncludeT
                  ? (registrationNumber.Contains("T") ? registrationNumber : "T" + registrationNumber)
                  : (registrationNumber.Contains("T") ? registrationNumber.Replace("T", "") : registrationNumber);
            string resultText = string.Empty;
            var uri = new LookupUriBuilder(lookupBy, participantIdType)
                .Create();

            // Getメソッドのリクエストは一時的なエラーならリトライする。
            var request = CreateGetRequest(uri, key.BusinessValue.HashedUserId, key.BusinessValue.OneTimeKey);
            // Only this lookup passes false, because a 400 here is treated below as "no match"
            // rather than as an error.
            var retryHandler = CreateRetryHandler(false);
            HttpStatusCode statusCode;
            using (var client = new HttpClient(retryHandler))
            using (var result = client.SendAsync(request).Result)
            {
                statusCode = result.StatusCode;

                using (Stream stream = result.Content.ReadAsStreamAsync().Result)
                using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8")))
                {
                    resultText = sr.ReadToEnd();
                }
            }

            if (statusCode == HttpStatusCode.OK)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber, DeserializeJson<BEParticipant>(resultText))
                };
            }
            else if (statusCode == HttpStatusCode.BadRequest)
            {
                // A bad request yields an empty registration with no error message, so the caller
                // moves on to the next form of the number.
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber)
                };
            }
            else
            {
                return GetErrorData(corporateNumber, registrationNumber, statusCode, resultText);
            }
        }

        /// <summary>
        /// Checks in this order: the usage state must be Available, then the given number must
        /// equal the stored RegistrationNumber under KeyAndSearch collation, and only then are the
        /// keys built. The function value only selects the wording of each error message.
        /// </summary>
        private static BusinessResult<KeyManager> CreateKey(string registrationNumber, BEEInvoiceRegistration eInvoiceRegistration, ApiFunction function)
        {
            // 状態確認
            if (eInvoiceRegistration.RegistrationState != BEEInvoiceRegistration.State.Available)
            {
                return new BusinessResult<KeyManager>()
                {
                    ErrorMessage = GetCreateKeyErrorMessageUnregistered(function)
                };
            }

            // 登録番号と利用情報の事業者登録番号が異なる場合
            if (!StringTool.Equals(registrationNumber, eInvoiceRegistration.RegistrationNumber, DatabaseCollationType.KeyAndSearch))
            {
                return new BusinessResult<KeyManager>()
                {
                    ErrorMessage = GetCreateKeyErrorMessageDifferentRegistrationNumber(function)
                };
            }

            // 復号化してキー（2つ）を作成する。
            string hashedUserId = string.Empty;
            string oneTimeKey = string.Empty;
            // The bare catch also covers signing failures inside CreateOneTimeKey, and all of them
            // become the same "failed to generate" message.
            try
            {
                hashedUserId = CryptoTool.DecryptPeppolAccessInfo(eInvoiceRegistration.PeppolAccessInfo);
                oneTimeKey = CreateOneTimeKey(CryptoTool.DecryptOneTimePrivateKey(eInvoiceRegistration.OneTimeKey));
            }
            catch
            {
                return new BusinessResult<KeyManager>()
                {
                    ErrorMessage = GetCreateKeyErrorMessageFailedToGenerate(function)
                };
            }
            return new BusinessResult<KeyManager>()
            {
                BusinessValue = new KeyManager(hashedUserId, oneTimeKey)
            };
        }

        /// <summary>
        /// Loads the usage registration for callerId through the registration factory. A
        /// non-success result returns its message unchanged; otherwise the overload above does the
        /// checks.
        /// </summary>
        private static BusinessResult<KeyManager> CreateKey(string callerId, string registrationNumber, ApiFunction function)
        {
            // デジタルインボイスの利用情報を取得する。
            var result = CPEInvoiceRegistrationFactory.Create().Get(callerId);
            if (result.Status != BusinessStatus.Success)
            {
                return new BusinessResult<KeyManager>()
                {
                    ErrorMessage = result.ErrorMessage
                };
            }

            return CreateKey(registrationNumber, result.Target, function);
        }

        /// <summary>
        /// Each message helper has wording for the two ApiFunction values and throws
        /// EInvoiceException for any other value.
        /// </summary>
        private static string GetCreateKeyErrorMessageUnregistered(ApiFunction function)
        {
            switch (function)
            {
                case ApiFunction.Recieved:
                    return "デジタルインボイスの利用情報が登録されていませんので受信できません。";

                case ApiFunction.ConfirmParticipantID:
                    return "デジタルインボイスの利用情報が登録されていませんので検索できません。";

                default:
                    throw new EInvoiceException("想定外の機能です。");
            }
        }

        /// <summary>
        /// Wording for a number that differs from the registered one, split into receive and
        /// search.
        /// </summary>
        private static string GetCreateKeyErrorMessageDifferentRegistrationNumber(ApiFunction function)
        {
            switch (function)
            {
                case ApiFunction.Recieved:
                    return "デジタルインボイスの利用申請の事業者登録番号と会社基本情報の事業者登録番号が異なるためデジタルインボイスを受信できません。";

                case ApiFunction.ConfirmParticipantID:
                    return "デジタルインボイスの利用申請の事業者登録番号と会社基本情報の事業者登録番号が異なるため検索できません。";

                default:
                    throw new EInvoiceException("想定外の機能です。");
            }
        }

        /// <summary>
        /// Wording for a failure to decrypt or sign, split into receive and search.
        /// </summary>
        private static string GetCreateKeyErrorMessageFailedToGenerate(ApiFunction function)
        {
            switch (function)
            {
                case ApiFunction.Recieved:
                    return "デジタルインボイス利用に必要な情報の生成に失敗したので受信できませんでした。";

                case ApiFunction.ConfirmParticipantID:
                    return "デジタルインボイス利用に必要な情報の生成に失敗したので検索できませんでした。";

                default:
                    throw new EInvoiceException("想定外の機能です。");
            }
        }

        /// <summary>
        /// privateKey is an RSA key in XML form. The UTF-8 bytes of the current local time in
        /// "yyyy-MM-dd HH:mm:ss" are signed with SHA-256 and PKCS#1 v1.5 padding, then
        /// Base64-encoded. That padding is deterministic, so two calls within the same second give
        /// the same key.
        /// </summary>
        private static string CreateOneTimeKey(string privateKey)
        {
            string oneTimeKey = string.Empty;
            using (var rsa = RSA.Create())
            {
                rsa.FromXmlString(privateKey);

                byte[] encting = Encoding.UTF8.GetBytes(DateTimeExtension.ToSeirekiString(DateTime.Now, "yyyy-MM-dd HH:mm:ss"));
                oneTimeKey = Convert.ToBase64String(rsa.SignData(encting, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
            return oneTimeKey;
        }
        /// <summary>
        /// Each call makes a new HttpClientHandler with cookies and default credentials off and
        /// GZip decompression on. The flag is passed through to EInvoiceApiHttpRetryHandler.
        /// </summary>
        private static EInvoiceApiHttpRetryHandler CreateRetryHandler(bool isNeedCheckBadRequest = true)
        {
            return new EInvoiceApiHttpRetryHandler(new HttpClientHandler()
            {
                UseCookies = false,
                UseDefaultCredentials = false,
                AutomaticDecompression = DecompressionMethods.GZip
            }, isNeedCheckBadRequest);
        }

        /// <summary>
        /// The header value has the form "AKEAuth-v1 {userId}:{oneTimeKey}".
        /// </summary>
        private static HttpRequestMessage CreateGetRequest(Uri uri, string userId, string oneTimeKey)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri)
            {
                Headers = { { "X-TORMETO-Authorization", "AKEAuth-v1 " + userId + ":" + oneTimeKey } }
            };
            return request;
        }

        /// <summary>
        /// Always returns a list with exactly one element. That element is null when ReadObject
        /// yields something that is not T, because "as T" gives null.
        /// </summary>
        private static List<T> DeserializeJson<T>(string target) where T : class
        {
            List<T> data = new List<T>();
            // The thread culture is switched to ja-JP with a localized Gregorian calendar only
            // while deserializing, and the finally block restores it even if ReadObject throws.
            CultureInfo tmp = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo culture = new CultureInfo("ja-JP", true);
                culture.DateTimeFormat.Calendar = new GregorianCalendar(GregorianCalendarTypes.Localized);
                Thread.CurrentThread.CurrentCulture = culture;

                var setting = new DataContractJsonSerializerSettings()
                {
                    DateTimeFormat = new DateTimeFormat("yyyy-MM-dd'T'HH:mm:ss.fffzzz")
                };
                var serializer = new DataContractJsonSerializer(typeof(T), setting);
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(target), false))
                {
                    data.Add(serializer.ReadObject(stream) as T);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = tmp;
            }
            return data;
        }

        /// <summary>
        /// Unlike DeserializeJson, T is the collection type itself and is returned without
        /// wrapping, so the result is null when the JSON does not map to T.
        /// </summary>
        private static T DeserializeJsonList<T>(string target) where T : class
        {
            T data;
            CultureInfo tmp = Thread.CurrentThread.CurrentCulture;
            try
            {
                CultureInfo culture = new CultureInfo("ja-JP", true);
                culture.DateTimeFormat.Calendar = new GregorianCalendar(GregorianCalendarTypes.Localized);
                Thread.CurrentThread.CurrentCulture = culture;

                var setting = new DataContractJsonSerializerSettings()
                {
                    DateTimeFormat = new DateTimeFormat("yyyy-MM-dd'T'HH:mm:ss.fffzzz")
                };
                var serializer = new DataContractJsonSerializer(typeof(T), setting);
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(target), false))
                {
                    data = serializer.ReadObject(stream) as T;
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = tmp;
            }
            return data;
        }

        /// <summary>
        /// Maps 400, 404, 500, 503, 504 and 407 to fixed receiving messages. Any other non-200
        /// status reads the body as a single ErrorData in a one-element list.
        /// </summary>
        private static EInvoiceResultEntity<Data> GetErrorData(System.Net.HttpStatusCode statusCode, string resultText)
        {
            if (statusCode == System.Net.HttpStatusCode.BadRequest)
            {
                return new EInvoiceResultEntity<Data>("サーバーに不適切なリクエストが送信されたため受信できなかったデジタルインボイスがあります。");
            }
            else if (statusCode == System.Net.HttpStatusCode.NotFound)
            {
                return new EInvoiceResultEntity<Data>("機能が見つかりません。");
            }
            else if (statusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                return new EInvoiceResultEntity<Data>("デジタルインボイス機能に障害等が発生しました。しばらく待ってから操作を実行してください。");
            }
            else if (statusCode == System.Net.HttpStatusCode.ServiceUnavailable)
            {
                return new EInvoiceResultEntity<Data>("デジタルインボイス機能に障害等が発生しました。しばらく待ってから操作を実行してください。");
            }
            else if (statusCode == System.Net.HttpStatusCode.GatewayTimeout)
            {
                return new EInvoiceResultEntity<Data>("一定時間内に処理を完了できなかったので一部デジタルインボイスの受信に失敗しました。時間をおいて再度受信してください。");
            }
            else if (statusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
            {
                return new EInvoiceResultEntity<Data>("GWの認証に失敗したのでデジタルインボイスの受信ができませんでした。");
            }
            else
            {
                return new EInvoiceResultEntity<Data>(DeserializeJson<ErrorData>(resultText));
            }
        }

        /// <summary>
        /// Has the same status mapping as the overload above, with wording for search, and always
        /// includes an empty registration for the two numbers. Any other status takes the Error of
        /// the first BEParticipantError, or null if the body does not parse into one.
        /// </summary>
        private static BusinessEntityResult<BEParticipantIdRegistration> GetErrorData(string corporateNumber, string registrationNumber, System.Net.HttpStatusCode statusCode, string resultText)
        {
            if (statusCode == System.Net.HttpStatusCode.BadRequest)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "サーバーに不適切なリクエストが送信されたため検索に失敗しました。"
                };
            }
            else if (statusCode == System.Net.HttpStatusCode.NotFound)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "機能が見つかりません。"
                };
            }
            else if (statusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "デジタルインボイス機能に障害等が発生しました。しばらく待ってから操作を実行してください。"
                };
            }
            else if (statusCode == System.Net.HttpStatusCode.ServiceUnavailable)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "デジタルインボイス機能に障害等が発生しました。しばらく待ってから操作を実行してください。"
                };
            }
            else if (statusCode == System.Net.HttpStatusCode.GatewayTimeout)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "一定時間内に処理を完了できなかったので検索に失敗しました。時間をおいて再度実行してください。"
                };
            }
            else if (statusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = "GWの認証に失敗したので検索ができませんでした。"
                };
            }
            else
            {
                return new BusinessEntityResult<BEParticipantIdRegistration>()
                {
                    Target = new BEParticipantIdRegistration(corporateNumber, registrationNumber),
                    ErrorMessage = DeserializeJson<BEParticipantError>(resultText)?.FirstOrDefault()?.Error
                };
            }
        }

        /// <summary>
        /// An immutable pair that is built anew by CreateKey for each request and read only into
        /// the authorization header.
        /// </summary>
        private class KeyManager
        {
            public string HashedUserId { get; }
            public string OneTimeKey { get; }
            public KeyManager(string hashedUserId, string oneTimeKey)
            {
                this.HashedUserId = hashedUserId;
                this.OneTimeKey = oneTimeKey;
            }
        }

        /// <summary>
        /// Selects only the wording of key error messages; GetUnread also uses Recieved.
        /// </summary>
        private enum ApiFunction
        {
            Recieved = 1,
            ConfirmParticipantID,
        }
    }
}
