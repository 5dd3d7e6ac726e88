/*
 * Wraps an exception in a layer-specific exception and keeps the original as its inner exception.
 * All four Create methods share one message builder and differ only in the exception type they
 * construct, each returned as TormetoException.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 層ごとに、想定外の例外を包む業務例外を作ります。メッセージは「{対象}の{動作}処理で…（エラーコード）」の形です。
    /// </summary>
    public static class ExceptionFactory
    {
        private static string FormatMessage(Exception exp, string errCode, string subject, ExceptionVerbType verb)
        {
            // Subject "Customer", a verb whose display text is "Update" and code "E01" give the
            // header line, then a newline, then the wrapped message; a null exp leaves that second
            // line empty.
            return string.Format("{0}の{1}処理でエラーが発生しました。(エラーコード: {2})\n{3}",
                subject, Tool.GetEnumFieldText(verb), errCode, exp == null ? string.Empty : exp.Message);
        }

        public static TormetoException CreateBPCritical(Exception exp, string errCode, string subject, ExceptionVerbType verb)
        {
            return new TormetoException(FormatMessage(exp, errCode, subject, verb), exp);
        }

        public static TormetoException CreateBCCritical(Exception exp, string errCode, string subject, ExceptionVerbType verb)
        {
            return new TormetoBCException(FormatMessage(exp, errCode, subject, verb), exp);
        }

        public static TormetoException CreateDACritical(Exception exp, string errCode, string subject, ExceptionVerbType verb)
        {
            return new TormetoDAException(FormatMessage(exp, errCode, subject, verb), exp);
        }

        public static TormetoException CreateDBCritical(Exception exp, string errCode, string subject, ExceptionVerbType verb)
        {
            return new TormetoDBException(FormatMessage(exp, errCode, subject, verb), exp);
        }
    }
}
