/*
 * Wraps an inner HTTP handler and resends the same request until it gets a usable reply or a retry
 * limit is reached. Settings are loaded once per handler instance. Each attempt gets its own
 * timeout linked to the caller's token, and every retry first waits RetryInterval milliseconds.
 * Timeouts, transport failures, 502 replies and 403 replies have separate counters, and any reply
 * other than 502 or 403, including other error statuses, is returned to the caller.
 */
using TORMETO.BaseFramework;

using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TORMETO.EITool
{
	internal class InvoiceIssuerHttpRetryHandler : DelegatingHandler
	{
		private static readonly EInvoiceLogger Logger = EInvoiceLogger.GetInstance ();
		private InvoiceIssuerConfig m_Config = InvoiceIssuerConfig.Load ();

		/// <summary>
		/// Limit for a single attempt; the caller's token can still cancel sooner.
		/// </summary>
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds (100d);

		public InvoiceIssuerHttpRetryHandler (HttpMessageHandler innerHandler)
			: base (innerHandler)
		{
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			if (request == null)
			{
				throw new ArgumentNullException ("request");
			}

			HttpResponseMessage result;

			var config = m_Config;
			var maxTimeoutRetryCount = config.MaxTimeoutRetryCount;
			var maxRegularRetryCount = config.MaxRegularRetryCount;
			// Each counter limits only its own kind of failure, and all transport failures other
			// than timeouts share regularRetryCount.
			var timeoutRetryCount = 0;
			var regularRetryCount = 0;
			var badGatewayRetryCount = 0;
			var forbiddenRetryCount = 0;
			HttpResponseMessage res = null;

			// Counts every attempt and is raised in finally, so it grows on continue and on the
			// 502 and 403 paths too; the log lines use it as the attempt number.
			int retryCount = 0;

			while (true)
			{
				try
				{
					if (retryCount > 0)
					{
						// A negative RetryInterval means no wait. If the caller cancels during the
						// wait, the TaskCanceledException fails the filter below and propagates.
						await Task.Delay (Math.Max (m_Config.RetryInterval, 0), cancellationToken).ConfigureAwait (false);
					}

					using (var cancelSource = CancellationTokenSource.CreateLinkedTokenSource (cancellationToken))
					{
						// Cancelling the linked source aborts only this attempt, which lets the
						// TaskCanceledException filter tell an attempt timeout from caller
						// cancellation.
						cancelSource.CancelAfter (this.Timeout);
						res = await base.SendAsync (request, cancelSource.Token)
							.ConfigureAwait (false);
					}

					if (res.StatusCode == HttpStatusCode.BadGateway)
					{
						// 502 is retried up to 5 times, after which it throws. The response is
						// disposed before the resend or the throw.
						res.Dispose ();
						if (badGatewayRetryCount < 5)
						{
							badGatewayRetryCount++;
							Logger.Error ($"{nameof (InvoiceIssuerHttpRetryHandler)}.{nameof (SendAsync)} リトライ対象エラー (502 Bad Gateway) ({retryCount + 1} 回目)");
						}
						else
						{
							string msg = "HTTPステータスコード 502 Bad Gateway の応答が最大再試行回数を超えました。";
							Logger.Error (msg);
							throw new EInvoiceApiException (msg);
						}
					}
					else if (res.StatusCode == HttpStatusCode.Forbidden)
					{
						res.Dispose ();
						// 403 follows the same rule as 502: five resends on its own counter, then
						// an EInvoiceApiException.
						if (forbiddenRetryCount < 5)
						{
							forbiddenRetryCount++;
							Thread.Sleep (10 * 1000);
							Logger.Error ($"{nameof (InvoiceIssuerHttpRetryHandler)}.{nameof (SendAsync)} リトライ対象エラー (403 Forbidden) ({retryCount + 1} 回目)");
						}
						else
						{
							string msg = "HTTPステータスコード 403 Forbidden の応答が最大再試行回数を超えました。";
							Logger.Error (msg);
							throw new EInvoiceApiException (msg);
						}
					}
					else
					{
						result = res;
						break;
					}
				}
				catch (HttpRequestException ex)
				{
					res?.Dispose ();

					// A null status, when the inner exception is not a WebException, matches no
					// case and falls through to the IOException check.
					switch ((ex.InnerException as WebException)?.Status)
					{
						case WebExceptionStatus.Success:
						case WebExceptionStatus.CacheEntryNotFound:
						case WebExceptionStatus.RequestProhibitedByCachePolicy:
						case WebExceptionStatus.RequestProhibitedByProxy:
							// Don't handle
							break;
						case WebExceptionStatus.RequestCanceled:
						case WebExceptionStatus.KeepAliveFailure:
						case WebExceptionStatus.Timeout:
							// A negative limit means no limit; with the default
							// MaxTimeoutRetryCount of -1, timeouts are retried until the caller
							// cancels.
							if (maxTimeoutRetryCount < 0 || timeoutRetryCount < maxTimeoutRetryCount)
							{
								timeoutRetryCount++;
								Logger.Error (ex, $"{nameof(InvoiceIssuerHttpRetryHandler)}.{nameof(SendAsync)} リトライ対象エラー (Timeout) ({retryCount + 1} 回目)");
								continue;
							}

							break;
						case WebExceptionStatus.NameResolutionFailure:
						case WebExceptionStatus.ConnectFailure:
						case WebExceptionStatus.SendFailure:
						case WebExceptionStatus.PipelineFailure:
						case WebExceptionStatus.ConnectionClosed:
						case WebExceptionStatus.SecureChannelFailure:
						case WebExceptionStatus.Pending:
						case WebExceptionStatus.ProxyNameResolutionFailure:
						case WebExceptionStatus.MessageLengthLimitExceeded:
							// With the default MaxRegularRetryCount of 5, failures one to five are
							// retried and the sixth goes on to the throw below.
							if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
							{
								regularRetryCount++;
								Logger.Error (ex, $"{nameof(InvoiceIssuerHttpRetryHandler)}.{nameof(SendAsync)} リトライ対象エラー (Timeout 以外) ({retryCount + 1} 回目)");
								continue;
							}

							break;
						case WebExceptionStatus.ReceiveFailure:
						case WebExceptionStatus.ServerProtocolViolation:
							if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
							{
								regularRetryCount++;
								Logger.Error (ex, $"{nameof(InvoiceIssuerHttpRetryHandler)}.{nameof(SendAsync)} リトライ対象エラー (Timeout 以外) ({retryCount + 1} 回目)");
								continue;
							}

							break;
					}

					// An IOException raised from System.Net code is retried under the regular
					// limit, which also covers a status that matched no case or ran out of timeout
					// retries.
					if ((ex.InnerException as IOException)?.StackTrace.Contains ("System.Net.") == true)
					{
						if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
						{
							regularRetryCount++;
							Logger.Error (ex, $"{nameof(InvoiceIssuerHttpRetryHandler)}.{nameof(SendAsync)} リトライ対象エラー (Timeout 以外) ({retryCount + 1} 回目)");
							continue;
						}
					}

					throw new EInvoiceApiException (statusCode: null, errorCode: string.Empty, message: ex.Message, innerException: ex);
				}
				catch (TaskCanceledException ex) when (!cancellationToken.IsCancellationRequested)
				{
					if (maxTimeoutRetryCount < 0 || timeoutRetryCount < maxTimeoutRetryCount)
					{
						timeoutRetryCount++;
						Logger.Error (ex, $"{nameof(InvoiceIssuerHttpRetryHandler)}.{nameof(SendAsync)} リトライ対象エラー (Timeout) ({retryCount + 1} 回目)");
						continue;
					}

					throw new EInvoiceApiException (statusCode: null, errorCode: string.Empty, message: "要求のタイムアウト時間中に応答が受信されませんでした。", innerException: ex);
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					retryCount++;
				}
			}

			return result;
		}
	}
}
