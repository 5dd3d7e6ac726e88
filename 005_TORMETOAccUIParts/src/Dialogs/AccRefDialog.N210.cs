using System;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccRefDialog<T>
    {
        /// <summary>
        /// 拡張の一覧に出す項目の条件です（科目と税区分の組み合わせが使えるものだけを出すときなど）。null なら絞り込みません。
        /// </summary>
        public Predicate<T> PredicateItems { get; set; }
    }
}
