/*
 * Throws TormetoBCException when RetrieveDesign on the output-design method context finds no
 * design; the message names TargetName and the exception error code.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 出力デザイン情報の存在確認するビジネスロジックを実装したクラスです。
    /// </summary>
    internal class OutputDesignExceptionConstraintDesignExist : IBusinessConstraint
    {
        /// <summary>
        /// 例外用のエラーメッセージを示す書式指定文字列
        /// </summary>
        private const string ErrorMessage = "出力デザイン情報 '{0}' が存在しませんでした。({1})";


        /// <summary>
        /// 指定された引数が有効か評価します。
        /// 有効でない場合は、TormetoBCException が発生します。
        /// </summary>
        /// <param name="methodContext">チェック対象の BCContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Assumes the context is a BCCommonOutputDesignMethodContext; after this check,
            // GetDesign reads the design from its Source.
            var target = methodContext as BCCommonOutputDesignMethodContext;

            // 設計情報の存在確認を行う
            if (!target.RetrieveDesign())
            {
                string name = target.TargetName;
                throw new TormetoBCException(
                    String.Format(ErrorMessage, name, methodContext.ExceptionErrorCode));
            }
        }
    }
}
