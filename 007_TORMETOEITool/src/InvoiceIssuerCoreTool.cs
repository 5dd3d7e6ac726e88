/*
 * Queries the invoice issuer publication web API for registration numbers. Search validates the
 * condition, ToBlock splits it into requests of at most ten numbers, InvoiceIssuerUriBuilder turns
 * each block into a GET URI, and SearchCore downloads the XML reply and deserializes it into
 * Announcements, whose lists are joined in block order. GetErrorMessage turns a WebException from
 * such a request into a message for the user.
 */
using TORMETO.BaseFramework;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Xml.Linq;
using System.Xml.Serialization;
namespace TORMETO.EITool
{
	internal static class InvoiceIssuerCoreTool
	{
		internal static List<Announcement> Search (BEInvoiceIssuerCondition condition)
		{
			if (condition == null)
			{
				throw new EInvoiceException ("検索条件指示が空です。");
			}

			//登録番号は１つまたは複数必須
			//RegistrationNumber（単発）、RegistrationNumberCollection（複数）
			if (string.IsNullOrWhiteSpace (condition.RegistrationNumber))
			{
				if (condition.RegistrationNumberCollection == null || condition.RegistrationNumberCollection.Count == 0)
				{
					throw new EInvoiceException ("登録番号は必須です。");
				}
			}

			// Blocks are sent one after another; an exception from any block ends the whole search
			// and results already collected are not returned.
			List<BEInvoiceIssuerCondition> list = ToBlock (condition);

			List<Announcement> results = new List<Announcement> ();
			list.ForEach (item =>
			{
				var uriCreator = new InvoiceIssuerUriBuilder (item);
				results.AddRange (SearchCore (uriCreator.Create ()).AnnouncementList);
			});

			return results;
		}

		/// <summary>
		/// A single RegistrationNumber wins over the collection, and the same condition object is
		/// returned. Otherwise the numbers are cut into consecutive slices of ten, each carrying
		/// the original BaseDate. Example: 23 numbers give slices at 0 (10), 10 (10) and 20 (3); i
		/// = 3 stops because 30 is not below 23.
		/// </summary>
		public static List<BEInvoiceIssuerCondition> ToBlock (BEInvoiceIssuerCondition condition)
		{
			//単発検索の場合
			if (!string.IsNullOrWhiteSpace (condition.RegistrationNumber))
			{
				return new List<BEInvoiceIssuerCondition> () { condition };
			}

			int maxLength = 10;

			List<BEInvoiceIssuerCondition> results = new List<BEInvoiceIssuerCondition> ();
			for (int i = 0; ((i * maxLength) < condition.RegistrationNumberCollection.Count); i++)
			{
				int start = (i * maxLength);
				if ((start + maxLength) <= condition.RegistrationNumberCollection.Count)
				{
					results.Add (new BEInvoiceIssuerCondition ()
					{
						RegistrationNumberCollection = condition.RegistrationNumberCollection.GetRange (start, maxLength),
						BaseDate = condition.BaseDate
					});
				}
				else
				{
					results.Add (new BEInvoiceIssuerCondition ()
					{
						RegistrationNumberCollection = condition.RegistrationNumberCollection.GetRange (start, condition.RegistrationNumberCollection.Count - start),
						BaseDate = condition.BaseDate
					});
				}
			}

			return results;
		}

		private class InvoiceIssuerUriBuilder
		{
			/// <summary>
			/// Evaluated once per process; a non-empty URL from the debug config replaces the
			/// built-in base address.
			/// </summary>
			private static readonly string BaseUrl = string.IsNullOrEmpty (new DebugConfigReader ().GetInvoiceIssuerApiUrl ()) ? "https://web-api.invoice-kohyo.nta.go.jp/1/" : new DebugConfigReader ().GetInvoiceIssuerApiUrl ();
			/// <summary>
			/// An empty query collection whose ToString URL-encodes keys and values when Create
			/// builds the query string.
			/// </summary>
			private NameValueCollection m_Collection = HttpUtility.ParseQueryString (string.Empty);
			private string m_MethodName = null;

			/// <summary>
			/// Query keys are the lowercased property names, for example "number".
			/// </summary>
			public string Number {
				get => m_Collection ["Number".ToLower ()];
				set => m_Collection ["Number".ToLower ()] = value;
			}
			public string History {
				get => m_Collection ["History".ToLower ()];
				set => m_Collection ["History".ToLower ()] = value;
			}
			public string From {
				get => m_Collection ["From".ToLower ()];
				set => m_Collection ["From".ToLower ()] = value;
			}
			public string To {
				get => m_Collection ["To".ToLower ()];
				set => m_Collection ["To".ToLower ()] = value;
			}
			public string Division {
				get => m_Collection ["Division".ToLower ()];
				set => m_Collection ["Division".ToLower ()] = value;
			}
			public string Divide {
				get => m_Collection ["Divide".ToLower ()];
				set => m_Collection ["Divide".ToLower ()] = value;
			}
			public string Day {
				get => m_Collection ["Day".ToLower ()];
				set => m_Collection ["Day".ToLower ()] = value;
			}

			public InvoiceIssuerUriBuilder (BEInvoiceIssuerCondition condition)
			{
				m_Collection ["id"] = InvoiceIssuerConfigTool.GetAppId ();
				// Every request carries the app id and a fixed type value.
				m_Collection ["type"] = "11";

				// Without a base date the "num" endpoint is used. With one, "valid" is used and
				// the date is sent as year-MM-dd, so year 2023, month 1, day 5 becomes
				// "2023-01-05".
				if (condition.BaseDate.IsEmpty ())
				{
					m_MethodName = "num";
				}
				else
				{
					m_MethodName = "valid";
					Day = $"{condition.BaseDate.Year}-{condition.BaseDate.Month.ToString ().PadLeft (2, '0')}-{condition.BaseDate.Day.ToString ().PadLeft (2, '0')}";
				}

				Number = createNumber (condition);
			}

			/// <summary>
			/// Repeats Search's check so that a condition reaching the builder directly fails with
			/// the same message; several numbers are sent comma-separated in list order.
			/// </summary>
			private static string createNumber (BEInvoiceIssuerCondition condition)
			{
				//登録番号は１つまたは複数必須
				//RegistrationNumber（単発）、RegistrationNumberCollection（複数）
				if (string.IsNullOrWhiteSpace (condition.RegistrationNumber))
				{
					if (condition.RegistrationNumberCollection == null || condition.RegistrationNumberCollection.Count == 0)
					{
						throw new EInvoiceException ("登録番号は必須です。");
					}
				}

				if (string.IsNullOrWhiteSpace (condition.RegistrationNumber))
				{
					return string.Join (",", condition.RegistrationNumberCollection);
				}
				else
				{
					return condition.RegistrationNumber;
				}
			}

			public Uri Create ()
			{
				// The method name is appended straight to the base URL, so the base must end with
				// '/' for the endpoint to form its own path segment.
				UriBuilder builder = new UriBuilder (BaseUrl + m_MethodName);
				builder.Query = m_Collection.ToString ();
				return builder.Uri;
			}
		}

		/// <summary>
		/// Sets the process-wide security protocol before connecting. WebClient raises a
		/// WebException when a request fails, and callers can pass it to GetErrorMessage. The body
		/// is read as UTF-8, parsed into an XElement, and its reader feeds the XmlSerializer.
		/// </summary>
		private static Announcements SearchCore (Uri uri)
		{
			ServicePointManagerHelper.InitializeSecurityProtocol ();
			string contents = string.Empty;
			using (WebClient client = new WebClient ())
			{
				client.Headers.Add (HttpRequestHeader.UserAgent, Environment.OSVersion.ToString ());
				using (var stream = client.OpenRead (uri))
				{
					using (StreamReader reader = new StreamReader (stream, Encoding.UTF8))
					{
						contents = reader.ReadToEnd ();
					}
				}
			}

			XElement xElem = XElement.Parse (contents);
			XmlSerializer serializer = new XmlSerializer (typeof (Announcements));
			return (Announcements) serializer.Deserialize (xElem.CreateReader ());
		}

		private static Announcements SearchCore1 (Uri uri)
		{
			string contents = string.Empty;

			HttpClient client = new HttpClient (CreateRetryHandler ());
			using (Stream stream = client.SendAsync (CreateUploadRequest (uri)).Result.Content.ReadAsStreamAsync ().Result)
			{
				using (StreamReader reader = new StreamReader (stream, Encoding.UTF8))
				{
					contents = reader.ReadToEnd ();
				}
			}

			XElement xElem = XElement.Parse (contents);
			XmlSerializer serializer = new XmlSerializer (typeof (Announcements));
			return (Announcements) serializer.Deserialize (xElem.CreateReader ());
		}

		/// <summary>
		/// Builds a handler chain whose per-attempt timeout is 100 seconds and whose gzip
		/// decompression follows the AllowGzip setting; cookies and default credentials are off.
		/// </summary>
		private static InvoiceIssuerHttpRetryHandler CreateRetryHandler ()
		{
			const int timeout = 100000;

			InvoiceIssuerConfig config = InvoiceIssuerConfig.Load ();

			HttpClientHandler handler = new HttpClientHandler
			{
				UseCookies = false,
				UseDefaultCredentials = false,
				AutomaticDecompression = config.AllowGzip ? DecompressionMethods.GZip : DecompressionMethods.None
			};


			return new InvoiceIssuerHttpRetryHandler (handler)
			{
				Timeout = TimeSpan.FromMilliseconds (timeout)
			};
		}

		/// <summary>
		/// A plain GET carrying the OS version string as User-Agent, the same header SearchCore
		/// sends.
		/// </summary>
		private static HttpRequestMessage CreateUploadRequest (Uri uri)
		{
			var req = new HttpRequestMessage (HttpMethod.Get, uri)
			{
				Headers =
				{
					{ "User-Agent", Environment.OSVersion.ToString() }
				}
			};

			return req;
		}

		/// <summary>
		/// Either returns a message or throws. No response means no connection; 400 returns the
		/// server's body text; 403, 404 and 500 map to fixed messages. Any other status, or a
		/// non-protocol error that has a response, becomes an EInvoiceException with the original
		/// message and inner exception.
		/// </summary>
		public static string GetErrorMessage (WebException webEx)
		{
			if (webEx.Response == null)
			{
				var s = new StringBuilder ();
				s.AppendLine ("サーバーに接続できません。");
				s.AppendLine ("インターネットに接続されていないか、事業者情報公表機能がメンテナンス中の可能性があります。");
				s.Append ("インターネットに接続できている場合には、しばらく待ってから操作を実行してください。");
				return s.ToString ();
			}

			if (webEx.Status == WebExceptionStatus.ProtocolError)
			{
				HttpWebResponse httpRes = webEx.Response as HttpWebResponse;
				if (httpRes != null)
				{
					if (httpRes.StatusCode == HttpStatusCode.BadRequest)
					{
						// The response stream is read and disposed here, so the body cannot be
						// read a second time from this exception.
						string response = string.Empty;
						using (Stream stream = webEx.Response.GetResponseStream ())
						{
							using (StreamReader reader = new StreamReader (stream, Encoding.UTF8))
							{
								response = reader.ReadToEnd ();
							}
						}

						return response;
					}
					else if (httpRes.StatusCode == HttpStatusCode.Forbidden)
					{
						return "アプリケーションIDがアクセス制御中です。";
					}
					else if (httpRes.StatusCode == HttpStatusCode.NotFound)
					{
						return "アプリケーションIDが無効または機能が見つかりません。";
					}
					else if (httpRes.StatusCode == HttpStatusCode.InternalServerError)
					{
						return "事業者情報公表機能に障害等が発生しました。しばらく待ってから操作を実行してください。";
					}
				}
			}

			throw new EInvoiceException (webEx.Message, webEx.InnerException);
		}
	}
}
