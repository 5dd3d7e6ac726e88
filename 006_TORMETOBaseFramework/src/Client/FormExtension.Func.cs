/*
 * Runs a value-returning function under the wait cursor by capturing its result inside the Action
 * overload; any exception from func passes through unchanged.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public static partial class FormExtension
    {
        /// <summary>処理の間だけ砂時計のカーソルにし、処理の結果を返します。</summary>
        public static T WaitCursorScope<T>(this Form form, Func<T> func)
        {
            T result = default(T);
            form.WaitCursorScope(() => { result = func(); });
            return result;
        }
    }
}
