/*
 * Wraps a value together with a display string computed once from it, so the value can sit in a
 * list control that shows items through ToString.
 */
using System;

namespace TORMETO.Pelrinix.UIParts
{
    /// <summary>
    /// 選択肢の一覧に置く項目です。対象の値と、その値から作った表示の文字を持ちます。
    /// </summary>
    /// <typeparam name="T">対象の型</typeparam>
    public class PelrinixControlItem<T>
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="target">対象</param>
        /// <param name="textSelector">対象から表示の文字を作る関数</param>
        public PelrinixControlItem(T target, Func<T, string> textSelector)
        {
            this.Target = target;
            // The text is computed here only once, so later changes to a mutable target are not
            // shown; textSelector must not be null.
            this.Text = textSelector(target);
        }

        /// <summary>対象</summary>
        public T Target { get; private set; }

        /// <summary>表示の文字</summary>
        public string Text { get; private set; }

        /// <summary>表示の文字を返します。</summary>
        public override string ToString()
        {
            // If textSelector returned null, this returns null as well.
            return this.Text;
        }
    }
}
