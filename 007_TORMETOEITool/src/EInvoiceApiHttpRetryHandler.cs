/*
 * Wraps an inner HTTP handler and resends the same request after a one-second pause. It does so
 * when an attempt times out, fails to connect or receive, or, with bad-request checking on,
 * answers 400. Each attempt runs under its own linked token that expires after Timeout, and a
 * cancellation not caused by the caller's token counts as a timeout. Timeouts, other transport
 * failures and 400 responses each have a budget of five retries, so one call can make up to
 * sixteen attempts when the kinds alternate. Failures that are not retried become
 * EInvoiceApiException, while a caller's cancellation and other exceptions propagate as they are.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http.Headers;

using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// HttpRequestMessageに対して、事前に設定したルールに基づき、タイムアウト発生時やエラー発生時に自動再送信を行うHTTPデリゲートハンドラー
    /// </summary>
    internal class EInvoiceApiHttpRetryHandler : DelegatingHandler
    {
        /// <summary>
        /// EInvoiceApiHttpRetryHandler のインスタンスを初期化します。
        /// </summary>
        public EInvoiceApiHttpRetryHandler(HttpMessageHandler innerHandler, bool isNeedCheckBadRequest = true) : base(innerHandler)
        {
            // When false, a 400 response is returned at once like any other status.
            m_IsNeedCheckBadRequest = isNeedCheckBadRequest;
        }

        /// <summary>
        /// 1回の送信のタイムアウト時間
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// HttpClient のタスクを送信します。
        /// </summary>
        /// <param name="request">HttpRequestMessageオブジェクト。</param>
        /// <param name="cancellationToken">CancellationTokenオブジェクト。</param>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Each check below is max < 0 || count < max, so a negative maximum would mean
            // unlimited retries of that kind. With 5, a kind is retried five times, and its sixth
            // failure is not retried.
            int maxTimeoutRetryCount = 5;
            int maxRegularRetryCount = 5;
            int timeoutRetryCount = 0;
            int regularRetryCount = 0;
            int badRequestRetryCount = 0;

            HttpResponseMessage res = null;
            // i counts every attempt across all failure kinds and is used only for the delay check
            // and the attempt number in log messages.
            for (int i = 0; ; ++i)
            {
                try
                {
                    // The pause waits on the caller's token, so cancelling during it raises a
                    // TaskCanceledException. That exception fails the filter on the timeout
                    // handler and is rethrown by the general catch.
                    if (i > 0)
                    {
                        // 再送信の前に 1000 ミリ秒待機する
                        await Task.Delay(Math.Max(1000, 0), cancellationToken).ConfigureAwait(false);
                    }

                    // Each attempt gets a fresh token limited to Timeout, 5 seconds by default.
                    // The caller's token is linked to it, so a caller cancelling stops an attempt
                    // in flight.
                    using (var cancelSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                    {
                        // When this timer fires mid-send, the TaskCanceledException handler below
                        // treats the resulting cancellation as a timeout retry, as long as the
                        // caller's token is still live.
                        cancelSource.CancelAfter(Timeout);
                        res = await base.SendAsync(request, cancelSource.Token).ConfigureAwait(false);

                        // Only 400 is retried; every other status, success or error, is returned
                        // to the caller as is.
                        if (res.StatusCode == HttpStatusCode.BadRequest && m_IsNeedCheckBadRequest)
                        {
                            // Five 400 retries are allowed, so the sixth 400 in one call is logged
                            // and returned rather than thrown.
                            if (badRequestRetryCount < 5)
                            {
                                badRequestRetryCount++;
                                Logger.Error(string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (400 Bad Request) ({0} 回目)", i + 1));
                                // The 400 response is disposed before the next send.
                                res.Dispose();
                                continue;
                            }
                            else
                            {
                                String res_mag = $"HTTPステータスコード 400 Bad Request の応答が最大再試行回数を超えました。";
                                Logger.Error(res_mag);
                            }
                        }
                        return res;
                    }
                }
                catch (HttpRequestException hre)
                {
                    res?.Dispose();
                    // Status is an enum, so this test is true whenever the inner exception is a
                    // WebException; other inner exceptions go on to the IOException check.
                    if ((hre.InnerException as WebException)?.Status != null)
                    {
                        switch (((WebException)hre.InnerException).Status)
                        {
                            // リトライしない
                            case WebExceptionStatus.Success:
                            // These statuses break out of the switch and fall through to the
                            // EInvoiceApiException throw, as does any status the switch does not
                            // list.
                            case WebExceptionStatus.CacheEntryNotFound:
                            case WebExceptionStatus.RequestProhibitedByCachePolicy:
                            case WebExceptionStatus.RequestProhibitedByProxy:
                                break;

                            // These count against the timeout budget shared with the
                            // TaskCanceledException handler, not against the transport budget.
                            case WebExceptionStatus.RequestCanceled:
                            case WebExceptionStatus.KeepAliveFailure:
                            case WebExceptionStatus.Timeout:
                                // 送信に際したタイムアウト
                                if (maxTimeoutRetryCount < 0 || timeoutRetryCount < maxTimeoutRetryCount)
                                {
                                    timeoutRetryCount++;
                                    Logger.Error(hre, string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (Timeout) ({0} 回目)", i + 1));
                                    continue;
                                }
                                break;

                            // Connection-level failures share one transport budget with the
                            // receive and protocol cases below and with the IOException case.
                            case WebExceptionStatus.NameResolutionFailure:
                            case WebExceptionStatus.ConnectFailure:
                            case WebExceptionStatus.SendFailure:
                            case WebExceptionStatus.PipelineFailure:
                            case WebExceptionStatus.ConnectionClosed:
                            case WebExceptionStatus.SecureChannelFailure:
                            case WebExceptionStatus.Pending:
                            case WebExceptionStatus.ProxyNameResolutionFailure:
                            case WebExceptionStatus.MessageLengthLimitExceeded:
                                // 接続失敗の場合は例外終了しない
                                if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
                                {
                                    regularRetryCount++;
                                    Logger.Error(hre, string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (Timeout 以外) ({0} 回目)", i + 1));
                                    continue;
                                }
                                break;

                            // 受信失敗、サーバのプロトコル違反の場合もリトライする
                            case WebExceptionStatus.ReceiveFailure:
                            case WebExceptionStatus.ServerProtocolViolation:
                                if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
                                {
                                    regularRetryCount++;
                                    Logger.Error(hre, string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (Timeout 以外) ({0} 回目)", i + 1));
                                    continue;
                                }
                                break;
                        }
                    }
                    // 通信処理中の IOException の場合もリトライする
                    else if ((hre.InnerException as IOException)?.StackTrace.Contains("System.Net.") == true)
                    {
                        // An IOException whose stack trace mentions "System.Net." uses the same
                        // transport budget; an IOException from anywhere else is not retried.
                        if (maxRegularRetryCount < 0 || regularRetryCount < maxRegularRetryCount)
                        {
                            regularRetryCount++;
                            Logger.Error(hre, string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (Timeout 以外) ({0} 回目)", i + 1));
                            continue;
                        }
                    }

                    // Reached when no retry applies or the relevant budget is spent, with hre kept
                    // as the inner exception.
                    throw new EInvoiceApiException(null, string.Empty, hre.Message, null, hre, true);
                }
                catch (TaskCanceledException tce) when (!cancellationToken.IsCancellationRequested)
                {
                    // 送信に際したタイムアウト
                    if (maxTimeoutRetryCount < 0 || timeoutRetryCount < maxTimeoutRetryCount)
                    {
                        // Taken only while the caller's token is not cancelled, so this
                        // cancellation came from the per-attempt timer; it shares
                        // timeoutRetryCount with the WebException timeout statuses.
                        timeoutRetryCount++;
                        Logger.Error(tce, string.Format("InvoiceIssuerHttpRetryHandler.SendAsync リトライ対象エラー (Timeout) ({0} 回目)", i + 1));
                        continue;
                    }
                    // Once five timeout retries have been used, the next timeout ends the call
                    // with this exception, wrapping the cancellation.
                    throw new EInvoiceApiException(null, string.Empty, "要求のタイムアウト時間中に応答が受信されませんでした。", null, tce, true);
                }
                catch (Exception e)
                {
                    // Everything else is rethrown with its original stack trace, including
                    // cancellation by the caller's token.
                    var errorMessage = e.Message;
                    throw;
                }
            }
        }
        /// EInvoiceLoggerインスタンス。
        private static readonly EInvoiceLogger Logger = EInvoiceLogger.GetInstance();
        /// <summary>
        /// Set once in the constructor, and decides whether 400 responses are retried.
        /// </summary>
        private bool m_IsNeedCheckBadRequest;
    }
}
