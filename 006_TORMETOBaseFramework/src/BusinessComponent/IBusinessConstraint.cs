/*
 * Declares a constraint check run against a BCMethodContext; Check returns nothing, so it has no
 * return value to report a failed check.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBusinessConstraint
    {
        /// <summary>
        /// BusinessConstraintのチェックを実行する
        /// </summary>
        /// <param name="methodContext">メソッドの引数</param>
        void Check(BCMethodContext methodContext);
    }
}
