/*
 * Throws TormetoBCException when the context's TargetName is null or empty; only the error code is
 * placed in the message.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 出力デザイン名称の Null, 空文字列をチェックするビジネスロジックを実装したクラスです。
    /// </summary>
    internal class OutputDesignExceptionConstraintNameNotNull : IBusinessConstraint
    {
        /// <summary>
        /// 例外用のエラーメッセージを示す書式指定文字列
        /// </summary>
        private const string ErrorMessage = "出力デザインの名前に null または空の文字列が設定されています。({0})";

        /// <summary>
        /// 指定された引数が有効か評価します。
        /// 有効でない場合は、TormetoBCException が発生します。
        /// </summary>
        /// <param name="methodContext">チェック対象の BCContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var target = methodContext as BCCommonOutputDesignMethodContext;
            // Both null and "" fail this check, while a whitespace-only name passes.
            if (String.IsNullOrEmpty(target.TargetName))
            {
                throw new TormetoBCException(
                    String.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
