/*
 * Throws TormetoBCException when RetrieveCatalog(true) on the output-design method context finds
 * no catalog; the message carries TargetName and the context's exception error code.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 出力デザインカタログ情報の存在確認するビジネスロジックを実装したクラスです。
    /// </summary>
    internal class OutputDesignExceptionConstraintCatalogExist : IBusinessConstraint
    {
        /// <summary>
        /// 例外用のエラーメッセージを示す書式指定文字列
        /// </summary>
        private const string ErrorMessage = "出力デザインのカタログ情報 '{0}' が存在しませんでした。({1})";


        /// <summary>
        /// 指定された引数が有効か評価します。
        /// 有効でない場合は、TormetoBCException が発生します。
        /// </summary>
        /// <param name="methodContext">チェック対象の BCContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Assumes the context is a BCCommonOutputDesignMethodContext; Get then reads the
            // catalog from its Source.
            var target = methodContext as BCCommonOutputDesignMethodContext;

            // カタログ情報の存在確認を行う
            if (!target.RetrieveCatalog(true))
            {
                // Only the name goes into the message, even though the lookup also uses the
                // program ID.
                var catalogName = target.TargetName;
                throw new TormetoBCException(
                    String.Format(ErrorMessage, catalogName, methodContext.ExceptionErrorCode));
            }
        }
    }
}
