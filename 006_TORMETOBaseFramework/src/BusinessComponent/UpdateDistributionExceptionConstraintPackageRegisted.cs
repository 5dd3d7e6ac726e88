/*
 * Exception-style constraint that throws TormetoBCException when the target update distribution
 * reports IsPackageRegisted as false.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新プログラム配布情報制約の「パッケージ登録済み」クラスです。
    /// </summary>
    internal class UpdateDistributionExceptionConstraintPackageRegisted : IBusinessConstraint
    {
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Requires an update-distribution method context with a non-null Target; otherwise the
            // next line throws NullReferenceException.
            BCCommonUpdateDistributionMethodContext context = methodContext as BCCommonUpdateDistributionMethodContext;
            if (!context.Target.IsPackageRegisted)
            {
                throw new TormetoBCException("更新プログラムが未登録です。");
            }
        }
    }
}
