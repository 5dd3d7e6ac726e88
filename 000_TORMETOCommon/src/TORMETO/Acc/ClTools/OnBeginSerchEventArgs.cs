using System;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 検索ダイアログが検索を始めるときに、入力された検索条件を渡します。受け取った側が検索して結果を一覧に足します。
    /// </summary>
    public class OnBeginSerchEventArgs : EventArgs
    {
        /// <summary>入力された検索条件</summary>
        public FindConditionEx FindCondition { get; set; }
    }
}
