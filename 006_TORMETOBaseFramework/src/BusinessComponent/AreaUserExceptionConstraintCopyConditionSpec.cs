/*
 * Exception-style constraint that asks the area-user copy condition to validate itself and throws
 * TormetoBCException when Validate returns false. A null context or a null CopyCondition passes
 * silently here; AreaUserExceptionConstraintCopyConditionNotNull is the class that throws for
 * those cases.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー情報制約 「コピー先データ領域はコピー元データ領域より後に作成された領域であること」クラスです。
    /// </summary>
    internal class AreaUserExceptionConstraintCopyConditionSpec : IBusinessConstraint
    {
        /// <summary>
        /// 制約エラー時のエラーメッセージです。
        /// </summary>
        static readonly string ErrorMessage
            = "指定した領域ユーザー情報のコピー実行条件に誤りがあります。({0})";

        /// <summary>
        /// 領域ユーザー情報制約 「コピー先データ領域はコピー元データ領域より後に作成された領域であること」クラスのインスタンスを初期化します。
        /// </summary>
        public AreaUserExceptionConstraintCopyConditionSpec()
            : base()
        {
        }

        /// <summary>
        /// 制約を満たしているかをチェックします。
        /// </summary>
        /// <param name="methodContext">制約違反時にエラー情報を登録するメソッドコンテキストを指定します。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = methodContext as BCCommonAreaUserMethodContext;
            if (context != null)
            {
                BEAppAreaUserCopyCondition beCondition = context.CopyCondition;
                if (beCondition != null)
                {
                    if (!beCondition.Validate())
                    {
                        //プロパティに設定された値が異常
                        System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
                        // The message is the header formatted with ExceptionErrorCode, then a line
                        // break, then the condition's own text from GetInvalidMessage on the next
                        // line.
                        errorMessage.AppendFormat(ErrorMessage, methodContext.ExceptionErrorCode);
                        errorMessage.AppendLine();
                        errorMessage.Append(beCondition.GetInvalidMessage());

                        throw new TormetoBCException(errorMessage.ToString());
                    }
                }
            }
        }

    }
}
