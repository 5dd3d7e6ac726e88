/*
 * The default header list is just the one condition; overrides can adjust it or return more
 * entries for the document header.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 出力する文書の見出し（印刷条件の一覧）を作ります。帳票は条件を出力用に整えてから基底を呼べます。
        /// </summary>
        /// <param name="condition">出力する印刷条件</param>
        protected virtual List<T> SetOutputHeader(T condition)
        {
            return new List<T>() { condition };
        }
    }
}
