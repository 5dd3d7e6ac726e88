/*
 * Returns a date's era code by casting it to IntDate and keeping only the era output of
 * Tool.ConvertToWareki.
 */
using System;

namespace TORMETO.BaseFramework
{
    public sealed partial class WarekiDateInfo
    {
        /// <summary>
        /// 日付の元号コード（<see cref="Tool.ConvertToWareki"/> と同じ 1 始まり）を返します。同じ元号の日付は同じコードになります。
        /// </summary>
        public int GetIndex(DateTime date)
        {
            int era;
            Tool.ConvertToWareki((IntDate)date, out era);
            return era;
        }
    }
}
