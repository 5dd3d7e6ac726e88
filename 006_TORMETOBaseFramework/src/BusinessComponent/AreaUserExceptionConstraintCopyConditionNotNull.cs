/*
 * Exception-style constraint that throws TormetoBCException, instead of recording an error, in two
 * cases: when the method context is not an area-user context, or when it carries no CopyCondition.
 * The message embeds the context's ExceptionErrorCode.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー情報制約 「コピー元アプリケーション情報とコピー先アプリケーション情報が null でない」クラスです。
    /// </summary>
    internal class AreaUserExceptionConstraintCopyConditionNotNull : IBusinessConstraint
    {
        /// <summary>
        /// 制約エラー時のエラーメッセージです。
        /// </summary>
        static readonly string ErrorMessage
            = "指定した領域ユーザー情報のコピー実行条件に 'null' が設定されています。({0})";

        #region コンストラクタ

        /// <summary>
        /// 領域ユーザー情報制約 「コピー元アプリケーション情報とコピー先アプリケーション情報が null でない」クラスのインスタンスを初期化します。
        /// </summary>
        public AreaUserExceptionConstraintCopyConditionNotNull()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// 制約を満たしているかをチェックします。
        /// </summary>
        /// <param name="methodContext">制約違反時にエラー情報を登録するメソッドコンテキストを指定します。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = methodContext as BCCommonAreaUserMethodContext;
            // Both cases are tested with short-circuit evaluation, so CopyCondition is read only
            // on a non-null context.
            if (context == null || context.CopyCondition == null)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }

    }
}
