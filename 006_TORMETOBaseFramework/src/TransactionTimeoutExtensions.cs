/*
 * Decides whether an exception, or any exception in its InnerException chain, was caused by a
 * transaction timeout, checking three recognized forms at each level.
 */
using TORMETO.SaasClient2;
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// トランザクションタイムアウトの判定を行います。
    /// </summary>
    public static class TransactionTimeoutExtensions
    {
        /// <summary>
        /// トランザクションタイムアウト発生時の例外を検知します。
        /// </summary>
        /// <param name="exception">例外</param>
        /// <returns>トランザクションタイムアウトを検出したときだけtrue</returns>
        public static bool IsThrownByTransactionTimeout(this Exception exception)
        {
            // Moves down one InnerException at a time and ends with false once the chain runs out.
            for (; exception != null; exception = exception is TormetoSessionNotAvailableException currentException ? currentException.InnerException : exception.InnerException)
            {
                if (exception is TransactionTimeoutedException)
                {
                    // 機能ごとのタイムアウトで発生する例外
                    return true;
                }

                if (exception is CommandCancelledException ccException && ccException.Reason == CommandCancelledReason.TransactionTimeout)
                {
                    // WCF wsHttp Session内で[PerformContext]を用いて機能側でキャンセルした場合
                    return true;
                }

                // Matched by an error code string; other Saas2Exception codes carry on down the
                // chain.
                if (exception is Saas2Exception saas2Exception && saas2Exception.ErrorCode == "26")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
