/*
 * Builds REST request URIs for the e-invoice gateway. Each subclass constructor picks a base
 * address from the access point kind read through DebugConfigReader, and the base constructor
 * stores a method name that is appended to that address. Optional query parameters accumulate in
 * Collection. Create joins BaseUrl and MethodName and serializes Collection as the encoded query
 * string, so BaseUrl must be set and parameters added before Create is called.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// このクラスはRestのuriを生成する基底クラスです。
    /// </summary>
    class EInvoiceUriBuilder
    {
        /// <summary>接続先Url</summary>
        protected string BaseUrl;
        /// <summary>メソッド名</summary>
        protected string MethodName;
        /// <summary>デバッグ用コンフィグ情報</summary>
        protected DebugConfigReader DebugConfigReader { get; }
        /// <summary>クエリ文字列部分のKey-Value</summary>
        protected NameValueCollection Collection = HttpUtility.ParseQueryString(string.Empty);

        /// <summary>
        /// EInvoiceUriBuilderのインスタンスを生成します。
        /// </summary>
        /// <param name="methodName">メソッド名</param>
        public EInvoiceUriBuilder(string methodName)
        {
            this.MethodName = methodName;
            this.DebugConfigReader = new DebugConfigReader();
        }

        /// <summary>
        /// 指定した日付から日付文字列を生成します。
        /// </summary>
        /// <param name="target">日付</param>
        protected static string GetTimeText(IntDate target)
        {
            // The year is written unpadded while month and day are left-padded to two digits, so
            // month 3 and day 5 become "03" and "05" in a year-month-day string.
            return string.Format(@"{0}-{1}-{2}", target.Year, target.Month.ToString().PadLeft(2, '0'), target.Day.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// boolの文字列表現を生成します。
        /// </summary>
        protected static string GetBoolText(bool target)
        {
            // bool.ToString gives "True" or "False"; lowering it yields "true" or "false" for use
            // in the query string.
            return target.ToString().ToLower();
        }

        /// <summary>
        /// uri文字列を生成します。
        /// </summary>
        public Uri Create()
        {
            // This is plain string concatenation: each base address already ends where the method
            // name should start, so MethodName is appended directly. The collection's ToString
            // produces URL-encoded key=value pairs joined by '&', and an empty string when no
            // parameters were set.
            var builder = new UriBuilder(this.BaseUrl + this.MethodName)
            {
                Query = this.Collection.ToString()
            };
            return builder.Uri;
        }
    }

    /// <summary>
    /// このクラスは受信を行うためのRestのUriを生成するクラスです。
    /// </summary>
    class EInvoiceInquireRecievedUriBuilder : EInvoiceUriBuilder
    {
        /// <summary>
        /// EInvoiceInquireRecievedUriBuilderのインスタンスを生成します。
        /// </summary>
        /// <param name="id">id</param>
        public EInvoiceInquireRecievedUriBuilder(string id) : base(id)
        {
            // The base constructor has already run, so DebugConfigReader is available here. The id
            // becomes MethodName and follows the inbound base address. For a kind that matches
            // none of the three cases, BaseUrl stays unset.
            switch (this.DebugConfigReader.GetRecievedAccessPoint())
            {
                case DebugConfigReader.AccessPointKind.Prerelease:
                    this.BaseUrl = @"https://gateway.prerelease.accesspoint.example/tormeto/api/v1.0/document/inbound/";
                    break;

                case DebugConfigReader.AccessPointKind.Production:
                    this.BaseUrl = @"https://gateway.accesspoint.example/tormeto/api/v1.0/document/inbound/";
                    break;

                case DebugConfigReader.AccessPointKind.Local:
                    this.BaseUrl = this.DebugConfigReader.GetLocalAccessPointUrl() + @"tormeto/api/v1.0/document/inbound/";
                    break;
            }
        }

        /// <summary>
        /// Payloadを取得/設定します。
        /// </summary>
        public string Payload
        {
            get
            {
                // The key is stored lowercased, so it appears as "payload" in the query string
                // built by Create.
                return this.Collection["Payload".ToLower()];
            }

            set
            {
                this.Collection["Payload".ToLower()] = value;
            }
        }
    }

    /// <summary>
    /// このクラスは未読取得用のUriを生成するクラスです。
    /// </summary>
    class EInvoiceGetUnreadUriBuilder : EInvoiceUriBuilder
    {
        /// <summary>
        /// EInvoiceGetUnreadUriBuilderのインスタンスを生成します。
        /// </summary>
        public EInvoiceGetUnreadUriBuilder() : base(string.Empty)
        {
            // MethodName is empty, so the URI is the unread base address alone plus any query
            // parameters.
            switch (this.DebugConfigReader.GetRecievedAccessPoint())
            {
                case DebugConfigReader.AccessPointKind.Prerelease:
                    this.BaseUrl = @"https://gateway.prerelease.accesspoint.example/tormeto/api/v1.0/document/inbound/unread";
                    break;

                case DebugConfigReader.AccessPointKind.Production:
                    this.BaseUrl = @"https://gateway.accesspoint.example/tormeto/api/v1.0/document/inbound/unread";
                    break;

                case DebugConfigReader.AccessPointKind.Local:
                    this.BaseUrl = this.DebugConfigReader.GetLocalAccessPointUrl() + @"tormeto/api/v1.0/document/inbound/unread";
                    break;
            }
        }
    }
}
