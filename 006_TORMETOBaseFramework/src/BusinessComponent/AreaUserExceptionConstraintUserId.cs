/*
 * Exception-style constraint that formats its message with the context's ExceptionErrorCode. It
 * then delegates the actual check to an ExceptionConstraintCode built with that message.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「ユーザーIDは修正不可」クラスです。
    /// </summary>
    internal class AreaUserExceptionConstraintUserId : IBusinessConstraint
    {
        static readonly string ErrorMessage
            = "修正時にユーザーIDを変更することはできません。({0})";

        public AreaUserExceptionConstraintUserId()
            : base()
        {
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            IBusinessConstraint containedConstraint
                = new ExceptionConstraintCode(
                    string.Format(
                        ErrorMessage
                        , methodContext.ExceptionErrorCode
                        )
                    );
            // A new inner constraint is built on every call because its message depends on the
            // context passed in.
            containedConstraint.Check(methodContext);
        }
    }
}
