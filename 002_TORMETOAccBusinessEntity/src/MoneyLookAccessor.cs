/*
 * Talks to an external web API for account and transaction data. GetAccessToken first obtains an
 * OAuth 1.0 token through an xAuth POST with the stored user name and password, and the caller
 * then passes that token to GetAccount and GetTransactionDetail, which send HMAC-SHA1-signed GET
 * requests and return the response body as a raw string. Requests are built from
 * RequestParameterCollection objects: their key-sorted query feeds the signature, while their
 * insertion-ordered form goes on the wire. Non-200 responses are read as an XML error body, and
 * network failures or timeouts become fixed messages; all of these are carried in
 * ExternalApiResult rather than thrown. When a marker file named Dummy exists in the dummy data
 * folder, the public calls read local files instead of using the network.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部連携機能通信クラス
    /// </summary>
    public class MoneyLookAccessor : IExternalApiAccessor, ICloneable
    {
        /// <summary>
        /// Filled by ParseErrorResponse: all three strings are empty when the body is not XML, and
        /// any one is null when its element is missing.
        /// </summary>
        private struct ErrorStatus
        {
            public string HttpStatus { get; }
            public string ErrorCode { get; }
            public string ErrorMessage { get; }

            public ErrorStatus(string httpStatus, string errorCode, string errorMessage)
            {
                this.HttpStatus = httpStatus;
                this.ErrorCode = errorCode;
                this.ErrorMessage = errorMessage;
            }
        }

        /// <summary>
        /// Keeps parameters in insertion order, which is the order used for form bodies, query
        /// strings and the header; signing uses GetQuery(true) instead.
        /// </summary>
        private class RequestParameterCollection
        {
            private List<RequestParameter> m_Parameters { get; } = new List<RequestParameter>();

            public IEnumerable<KeyValuePair<string, string>> Parameters =>
                m_Parameters.Select(parameter => parameter.Parameter);

            public void Add(RequestParameter parameter)
            {
                m_Parameters.Add(parameter);
            }

            public void AddRange(IEnumerable<RequestParameter> parameters)
            {
                m_Parameters.AddRange(parameters);
            }

            /// <summary>
            /// Copies the other collection's elements into this list, so later Adds to either
            /// collection never reach the other; ExecuteApiRequest relies on this.
            /// </summary>
            public void AddRange(RequestParameterCollection parameters)
            {
                m_Parameters.AddRange(parameters.m_Parameters);
            }

            /// <summary>
            /// Each part is key=escaped value, and the parts are joined with '&amp;'. With forSort
            /// the parts are ordered by key, and OrderBy keeps equal keys in insertion order: b=x y
            /// then a=1 gives a=1&amp;b=x%20y.
            /// </summary>
            public string GetQuery(bool forSort = false)
            {
                if (forSort)
                {
                    return string.Join("&",
                        m_Parameters.OrderBy(parameter => parameter.Key).Select(parameter => parameter.Query).ToArray());
                }
                return string.Join("&", m_Parameters.Select(parameter => parameter.Query).ToArray());
            }

            /// <summary>
            /// Builds the Authorization header value, with each pair written as key="escaped value"
            /// and the pairs joined by commas with no space, e.g.
            /// oauth_nonce="abc",oauth_version="1.0".
            /// </summary>
            public string CreateHeader()
            {
                return string.Join(",",
                    m_Parameters.Select(parameter =>
                        parameter.Key + "=\"" + Uri.EscapeDataString(parameter.Parameter.Value) + "\"").ToArray());
            }
        }

        /// <summary>
        /// Only the value is percent-encoded, both in Query and in the header; keys are written as
        /// given.
        /// </summary>
        private struct RequestParameter
        {
            public KeyValuePair<string, string> Parameter { get; }
            public string Key => Parameter.Key;
            public string Query => Parameter.Key + "=" + Uri.EscapeDataString(Parameter.Value);

            public RequestParameter(string key, string value)
            {
                this.Parameter = new KeyValuePair<string, string>(key, value);
            }
        }

        //接続先URL
        private string m_BaseUrl;

        //applicationKey
        private string m_ConsumerKey;
        //aplicationSecret
        private string m_ConsumerSecret;

        // ユーザーID
        private string m_UserName;

        //認証パスワード
        private string m_Password;

        /// <summary>
        /// Sent as indcd, and mapped back by GetIndustryType.
        /// </summary>
        private const string BankIndustryCode = "01";
        private const string CardIndustryCode = "03";

        /// <summary>
        /// OrdinaryAccountKindCode and CardAccountKindCode share one value, so GetAccountKind maps
        /// that code to Ordinary.
        /// </summary>
        private const string OrdinaryAccountKindCode = "01";
        private const string CheckingAccountKindCode = "09";
        private const string CardAccountKindCode = "01";

        /// <summary>
        /// Stores the base URL and credentials as given; nothing is checked until a request is
        /// built.
        /// </summary>
        public MoneyLookAccessor(string accessPointBase, string consumerKey, string consumerSecret, string userName, string password)
        {
            this.m_BaseUrl = accessPointBase;
            this.m_ConsumerKey = consumerKey;
            this.m_ConsumerSecret = consumerSecret;
            this.m_UserName = userName;
            this.m_Password = password;
        }

        /// <summary>
        /// The five strings are the accessor's only state and each request creates its own
        /// HttpClient, so the copy shares nothing with the original.
        /// </summary>
        public object Clone()
        {
            return new MoneyLookAccessor(m_BaseUrl, m_ConsumerKey, m_ConsumerSecret, m_UserName, m_Password);
        }

        // アクセストークン取得
        public ExternalApiResult<AccessToken> GetAccessToken()
        {
            // Dummy mode sends nothing and returns a token whose token and secret are both empty
            // strings.
            if (UseDummyData)
            {
                return new ExternalApiResult<AccessToken>(new AccessToken(string.Empty, string.Empty));
            }

            try
            {
                using (var client = new HttpClient())
                {
                    var url = CreateUrl(@"/oauth/access_token_xauth");

                    var parameters = CreateAccessTokenParameters(m_ConsumerKey, m_UserName, m_Password);
                    // The signature covers the sorted xAuth parameters with an empty token secret.
                    // It is added only after GetQuery has run, so it is not part of the string it
                    // signs, yet it is sent in the form body with the rest.
                    parameters.Add(CreateSignatureParameter(m_ConsumerSecret, string.Empty, @"POST", url, parameters.GetQuery(true)));

                    // Result blocks the calling thread, so transport failures arrive wrapped in
                    // AggregateException and are handled by the catch below.
                    using (var response = client.PostAsync(new Uri(url), new FormUrlEncodedContent(parameters.Parameters)).Result)
                    {
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            var responseBody = response.Content.ReadAsStringAsync().Result;
                            return new ExternalApiResult<AccessToken>(ParseAccessTokenResponse(responseBody));
                        }

                        // Any status other than 200 is expected to carry an XML error body. A body that is
                        // not XML, or that lacks one of the expected elements, gives the generic message.
                        var error = ParseErrorResponse(response.Content.ReadAsStringAsync().Result);
                        return new ExternalApiResult<AccessToken>() { ErrorMessage = GetErrorMessage(error) };
                    }
                }
            }
            catch (AggregateException ex)
            {
                // Flatten unwraps nested AggregateExceptions. A network failure is checked before
                // a timeout, which HttpClient reports as TaskCanceledException, and any other
                // failure is rethrown unchanged.
                var exceptions = ex.Flatten().InnerExceptions;
                if (exceptions.Any(exception => exception is HttpRequestException))
                {
                    return new ExternalApiResult<AccessToken>() { ErrorMessage = GetNetworkErrorMessage() };
                }
                if (exceptions.Any(exception => exception is TaskCanceledException))
                {
                    return new ExternalApiResult<AccessToken>() { ErrorMessage = GetTimeoutErrorMessage() };
                }
                throw;
            }
        }

        // アクセストークン取得要求パラメーター作成
        private RequestParameterCollection CreateAccessTokenParameters(string consumerKey, string userName, string password)
        {
            var parameters = new RequestParameterCollection();

            parameters.Add(new RequestParameter(@"oauth_consumer_key", consumerKey));

            parameters.Add(new RequestParameter(@"oauth_signature_method", @"HMAC-SHA1"));
            parameters.Add(new RequestParameter(@"oauth_timestamp", GenerateTimeStamp().ToString()));
            parameters.Add(new RequestParameter(@"oauth_nonce", GenerateNonce()));
            parameters.Add(new RequestParameter(@"oauth_version", @"1.0"));

            parameters.Add(new RequestParameter(@"x_auth_mode", @"client_auth"));

            parameters.Add(new RequestParameter(@"x_auth_username", userName));
            parameters.Add(new RequestParameter(@"x_auth_password", password));
            return parameters;
        }

        // アクセストークン取得応答解析
        private AccessToken ParseAccessTokenResponse(string response)
        {
            var result = new Dictionary<string, string>();
            // The body is read as '&'-separated pairs split at the first '=', with no unescaping:
            // oauth_token=t&oauth_token_secret=a=b gives the secret a=b, and an item without '='
            // maps to an empty string.
            var contents = response.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var content in contents)
            {
                if (content.Contains("="))
                {
                    var element = content.Split(new[] { '=' }, 2);
                    result.Add(element[0], element[1]);
                }
                else
                {
                    result.Add(content, string.Empty);
                }
            }
            // A missing oauth_token or oauth_token_secret throws KeyNotFoundException, and a
            // repeated key throws from Dictionary.Add; GetAccessToken catches only
            // AggregateException, so both propagate.
            return new AccessToken(result[@"oauth_token"], result[@"oauth_token_secret"]);
        }

        // 口座情報取得
        public ExternalApiResult<string> GetAccount(AccessToken accessToken, MLIndustryType industryType)
        {
            // In dummy mode the token is ignored; Bank reads the bank account file and any other
            // type reads the card file.
            if (UseDummyData)
            {
                return ReadDummyAccount(industryType);
            }

            // accessToken is used only for signing; indcd and an empty exchc go in the query
            // string.
            var url = CreateUrl(@"/api/ml2/account");
            var parameters = CreateGetAccountParameters(industryType);
            return ExecuteApiRequest(accessToken, url, parameters);
        }

        // 口座一覧取得要求パラメーター作成
        private RequestParameterCollection CreateGetAccountParameters(MLIndustryType industryType)
        {
            var parameters = new RequestParameterCollection();
            parameters.Add(new RequestParameter(@"indcd", GetIndustryCode(industryType)));
            parameters.Add(new RequestParameter(@"exchc", string.Empty));
            return parameters;
        }

        // 口座明細取得
        public ExternalApiResult<string> GetTransactionDetail(AccessToken accessToken, 
            Journal.ReceivedJournal.MLAccountInfo accountInfo, PeriodDate period)
        {
            if (UseDummyData)
            {
                return ReadDummyTransactionDetail(accountInfo.AccountId);
            }

            // Without a period the meisailast endpoint is called with transSid taken from
            // LatestDetailId; with a period the meisai endpoint gets a start and end date instead.
            var url = period != null ? CreateUrl(@"/api/ml2/meisai") : CreateUrl(@"/api/ml2/meisailast");
            var parameters = CreateGetDetailParameters(accountInfo, period);
            return ExecuteApiRequest(accessToken, url, parameters);
        }

        // 明細取得要求パラメーター作成
        private RequestParameterCollection CreateGetDetailParameters(Journal.ReceivedJournal.MLAccountInfo accountInfo,
            PeriodDate period)
        {
            var parameters = new RequestParameterCollection();
            parameters.Add(new RequestParameter(@"indcd", GetIndustryCode(accountInfo.AccountId.IndustryType)));
            // DepositType goes through GetAccountKindCode, so Other is sent as the ordinary code
            // and an undefined value throws before any request is made.
            parameters.Add(new RequestParameter(@"gdscd", GetAccountKindCode(accountInfo.DepositType)));
            parameters.Add(new RequestParameter(@"gdsid", accountInfo.AccountId.SystemId.ToString()));
            if (period != null)
            {
                // Both ends of the period are sent as given, formatted by ToSeirekiString as
                // yyyyMMdd.
                parameters.Add(new RequestParameter(@"startdate", period.DateFrom.ToSeirekiString(@"yyyyMMdd")));
                parameters.Add(new RequestParameter(@"enddate", period.DateTo.ToSeirekiString(@"yyyyMMdd")));
            }
            else
            {
                parameters.Add(new RequestParameter(@"transSid", accountInfo.LatestDetailId.ToString()));
            }
            return parameters;
        }

        // WebAPI 呼び出し
        private ExternalApiResult<string> ExecuteApiRequest(AccessToken accessToken, string url,
            RequestParameterCollection apiParameters)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // Builds the token, a fresh timestamp and nonce; the signature base must cover
                    // these together with the API parameters.
                    var commonParameters = CreateWebApiCommonParameters(m_ConsumerKey, accessToken.Token);
                    // allParameters receives copies of both sets, so the signature added to
                    // commonParameters afterwards stays out of the signed string.
                    var allParameters = new RequestParameterCollection();
                    allParameters.AddRange(commonParameters);
                    allParameters.AddRange(apiParameters);

                    // The signed URL carries no query string; the API parameters enter the
                    // signature only through the sorted parameter string.
                    commonParameters.Add(
                        CreateSignatureParameter(m_ConsumerSecret, accessToken.Secret, @"GET", url, allParameters.GetQuery(true)));
                    // OAuth parameters, including the signature, travel only in the Authorization
                    // header, while the API parameters travel only in the query string, in
                    // insertion order.
                    client.DefaultRequestHeaders.Add(@"Authorization", @"OAuth " + commonParameters.CreateHeader());

                    using (var response = client.GetAsync(new Uri(url + @"?" + apiParameters.GetQuery())).Result)
                    {
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            return new ExternalApiResult<string>(response.Content.ReadAsStringAsync().Result);
                        }

                        var error = ParseErrorResponse(response.Content.ReadAsStringAsync().Result);
                        return new ExternalApiResult<string>() { ErrorMessage = GetErrorMessage(error) };
                    }
                }
            }
            catch (AggregateException ex)
            {
                var exceptions = ex.Flatten().InnerExceptions;
                if (exceptions.Any(exception => exception is HttpRequestException))
                {
                    return new ExternalApiResult<string>() { ErrorMessage = GetNetworkErrorMessage() };
                }
                if (exceptions.Any(exception => exception is TaskCanceledException))
                {
                    return new ExternalApiResult<string>() { ErrorMessage = GetTimeoutErrorMessage() };
                }
                throw;
            }
        }

        // WebAPI 呼び出し用の共通パラメーター作成
        private RequestParameterCollection CreateWebApiCommonParameters(string consumerKey, string token)
        {
            // Each call makes a new timestamp and nonce, so every request carries its own.
            var parameters = new RequestParameterCollection();
            parameters.Add(new RequestParameter(@"oauth_consumer_key", consumerKey));
            parameters.Add(new RequestParameter(@"oauth_token", token));
            parameters.Add(new RequestParameter(@"oauth_signature_method", @"HMAC-SHA1"));
            parameters.Add(new RequestParameter(@"oauth_timestamp", GenerateTimeStamp().ToString()));
            parameters.Add(new RequestParameter(@"oauth_nonce", GenerateNonce()));
            parameters.Add(new RequestParameter(@"oauth_version", @"1.0"));
            return parameters;
        }

        #region ダミーデータ関連
        /// <summary>
        /// Path is the common application data folder, then TORMETO, then ApplicationConfig.AppId,
        /// then the FinTech dummy data folder.
        /// </summary>
        private string DummyDataFolder
        {
            get
            {
                return Path.Combine(
                    Path.Combine(
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TORMETO"),
                        ApplicationConfig.AppId),
                    @"FinTechダミーデータ");
            }
        }

        /// <summary>
        /// Checked on every call, so adding or deleting the marker file switches modes while
        /// running; the marker's contents are never read.
        /// </summary>
        private bool UseDummyData
        {
            get
            {
                return File.Exists(Path.Combine(DummyDataFolder, @"Dummy"));
            }
        }

        // 口座情報ダミーデータ取得
        private ExternalApiResult<string> ReadDummyAccount(MLIndustryType industryType)
        {
            switch (industryType)
            {
                case MLIndustryType.Bank:
                    return ReadDummyFile(@"DummyBankAccount");
                default:
                    return ReadDummyFile(@"DummyCardAccount");
            }
        }

        // 明細ダミーデータ取得
        private ExternalApiResult<string> ReadDummyTransactionDetail(MLIndustryType industryType)
        {
            switch (industryType)
            {
                case MLIndustryType.Bank:
                    return ReadDummyFile(@"DummyBankDetail");
                default:
                    return ReadDummyFile(@"DummyCardDetail");
            }
        }

        /// <summary>
        /// A per-account file, named by the base name followed by SystemId, wins over the shared
        /// one: for a bank account with SystemId 12, DummyBankDetail12 is read if present,
        /// otherwise DummyBankDetail.
        /// </summary>
        private ExternalApiResult<string> ReadDummyTransactionDetail(MLAccountId accountId)
        {
            var fileNameBase = accountId.IndustryType == MLIndustryType.Bank ? @"DummyBankDetail" : @"DummyCardDetail";

            var onlyAccountFileName = fileNameBase + accountId.SystemId.ToString();
            if (File.Exists(Path.Combine(DummyDataFolder, onlyAccountFileName)))
            {
                return ReadDummyFile(onlyAccountFileName);
            }

            var allAccountFileName = fileNameBase;
            return ReadDummyFile(allAccountFileName);
        }

        // ダミーデータファイル読み込み
        private ExternalApiResult<string> ReadDummyFile(string fileName)
        {
            var path = Path.Combine(DummyDataFolder, fileName);
            // A missing file is not an error: the result holds an empty string and its Status is
            // None.
            if (File.Exists(path))
            {
                string result;
                // StreamReader honours a byte-order mark and otherwise reads UTF-8.
                using (var dummyFile = new StreamReader(path))
                {
                    result = dummyFile.ReadToEnd();
                    dummyFile.Close();
                }
                return new ExternalApiResult<string>(result);
            }
            return new ExternalApiResult<string>(string.Empty);
        }
        #endregion

        // url 作成
        private string CreateUrl(string requestUrl)
        {
            // Plain concatenation, so a base ending in '/' gives '//' before the request path.
            return this.m_BaseUrl + requestUrl;
        }

        // タイムスタンプ生成
        private static long GenerateTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC; the cast truncates the fraction.
            return (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
        }

        // nonce 生成
        private static string GenerateNonce()
        {
            // The N format gives 32 hexadecimal digits with no hyphens.
            return Guid.NewGuid().ToString(@"N");
        }

        // 署名生成・パラメーター作成
        private static RequestParameter CreateSignatureParameter(string consumerSecret, string tokenSecret, string method,
            string url, string postData)
        {
            return new RequestParameter(@"oauth_signature",
                CreateSignatureKey(consumerSecret, tokenSecret, method, url, postData));
        }

        // 署名生成
        private static string CreateSignatureKey(string consumerSecret, string tokenSecret, string method, string url,
            string postData)
        {
            var hashKey = CreateSignatureHashKey(consumerSecret, tokenSecret);
            var hashTarget = CreateSignatureHashTarget(method, url, postData);

            // ASCII is enough because both strings consist only of percent-encoded text and '&'
            // separators.
            var keyData = Encoding.ASCII.GetBytes(hashKey);
            var data = Encoding.ASCII.GetBytes(hashTarget);

            // HMAC-SHA1 yields 20 bytes, which Base64 turns into a 28-character signature; Clear
            // releases the algorithm's resources.
            var algo = new HMACSHA1(keyData);
            var computed = algo.ComputeHash(data);
            algo.Clear();
            return Convert.ToBase64String(computed);
        }

        // シグネチャー生成用の HMAC-SHA1 キー文字列作成
        private static string CreateSignatureHashKey(string consumerSecret, string tokenSecret)
        {
            // Only when both secrets are null or empty is the key empty. Otherwise both are
            // escaped and joined by '&', so the consumer secret c s with an empty token secret
            // gives c%20s&.
            if (string.IsNullOrEmpty(consumerSecret) && string.IsNullOrEmpty(tokenSecret))
            {
                return string.Empty;
            }
            return string.Join(@"&", new[] { Uri.EscapeDataString(consumerSecret), Uri.EscapeDataString(tokenSecret) });
        }

        // シグネチャー生成用の HMAC-SHA1 変換対象値作成
        private static string CreateSignatureHashTarget(string method, string url, string postData)
        {
            // Method, URL and the already-encoded parameter string are each escaped again and
            // joined with '&'; this second pass turns the string's '&', '=' and '%' into %26, %3D
            // and %25.
            return string.Join(@"&",
                new[] { Uri.EscapeDataString(method), Uri.EscapeDataString(url), Uri.EscapeDataString(postData) });
        }

        // 取得要求の応答解析
        private static ErrorStatus ParseErrorResponse(string response)
        {
            var xml = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external DTDs or entities.
            xml.XmlResolver = null;
            try
            {
                xml.LoadXml(response);
            }
            catch (XmlException)
            {
                return new ErrorStatus(string.Empty, string.Empty, string.Empty);
            }
            // Only the first element of each name, found anywhere in the document, is read.
            var httpStatus = xml.GetElementsByTagName(@"httpStatus").Item(0)?.InnerText;
            var errorCode = xml.GetElementsByTagName(@"errorCode").Item(0)?.InnerText;
            var errorMessage = xml.GetElementsByTagName(@"errorMessage").Item(0)?.InnerText;
            return new ErrorStatus(httpStatus, errorCode, errorMessage);
        }

        private static string GetErrorMessage(ErrorStatus error)
        {
            var message = new StringBuilder();
            // The test uses the status and code from the XML body, not the response's own status
            // code; only the pair 401 and 73500 selects the wrong-credentials message.
            if (error.HttpStatus == @"401" && error.ErrorCode == @"73500")
            {
                message.AppendLine(@"メールアドレスまたはパスワードが間違っています。");
            }
            else
            {
                message.AppendLine(@"MoneyLookへの接続に失敗しました。");
            }

            message.AppendLine();
            // A blank line always precedes the detail line, and null fields are concatenated as
            // empty, e.g. <ステータスコード:500 エラーコード: エラーメッセージ:>.
            message.AppendLine(@"<ステータスコード:" + error.HttpStatus + @" エラーコード:" + error.ErrorCode + @" エラーメッセージ:" + error.ErrorMessage + @">");
            return message.ToString();
        }

        private static string GetNetworkErrorMessage()
        {
            return @"ネットワークに接続できませんでした。";
        }

        private static string GetTimeoutErrorMessage()
        {
            return @"要求がタイムアウトしました。";
        }

        #region 業種・種別

        // 業種コード取得
        internal static string GetIndustryCode(MLIndustryType industryType)
        {
            // Only Bank and Card have a code; any other value throws.
            switch (industryType)
            {
                case MLIndustryType.Bank:
                    return BankIndustryCode;
                case MLIndustryType.Card:
                    return CardIndustryCode;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(MLIndustryType));
            }
        }

        // 業種種別取得
        internal static MLIndustryType GetIndustryType(string industryCode)
        {
            // Inverse of GetIndustryCode; any other code, including null, throws.
            switch (industryCode)
            {
                case BankIndustryCode:
                    return MLIndustryType.Bank;
                case CardIndustryCode:
                    return MLIndustryType.Card;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(MLIndustryType));
            }
        }

        // 口座種別取得
        internal static string GetAccountKindCode(AccountKind accountKind)
        {
            // Other has no code of its own and is sent as the ordinary code, so
            // GetAccountKind(GetAccountKindCode(Other)) returns Ordinary.
            switch (accountKind)
            {
                case AccountKind.Ordinary:
                    return OrdinaryAccountKindCode;
                case AccountKind.Checking:
                    return CheckingAccountKindCode;
                case AccountKind.Other:
                    return OrdinaryAccountKindCode;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(AccountKind));
            }
        }

        // 口座種別取得
        internal static AccountKind GetAccountKind(string accountKindCode)
        {
            // Only the ordinary and checking codes are accepted; anything else, including null,
            // throws.
            switch (accountKindCode)
            {
                case OrdinaryAccountKindCode:
                    return AccountKind.Ordinary;
                case CheckingAccountKindCode:
                    return AccountKind.Checking;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(AccountKind));
            }
        }

        #endregion
    }
}
