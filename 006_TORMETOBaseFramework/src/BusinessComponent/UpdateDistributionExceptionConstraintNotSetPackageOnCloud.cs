/*
 * Exception-style constraint that throws TormetoBCException when running as SaaS and the target
 * update distribution has a package file path set. Outside SaaS it always passes.
 */
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新プログラム配布情報制約の「クラウド時にはパッケージ設定不可」のクラスです。
    /// </summary>
    internal class UpdateDistributionExceptionConstraintNotSetPackageOnCloud : IBusinessConstraint
    {
        /// <summary>
        /// Fixed at construction: the default constructor reads ServiceHelper.IsSaaS, and the other
        /// takes the flag directly.
        /// </summary>
        private bool IsSaaS { get; }

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public UpdateDistributionExceptionConstraintNotSetPackageOnCloud()
            : this(ServiceHelper.IsSaaS)
        {
        }

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        /// <param name="isSaaS"></param>
        public UpdateDistributionExceptionConstraintNotSetPackageOnCloud(bool isSaaS)
        {
            IsSaaS = isSaaS;
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            if (!IsSaaS)
            {
                return;
            }

            BCCommonUpdateDistributionMethodContext context = methodContext as BCCommonUpdateDistributionMethodContext;
            // A null or empty PackageFilePath passes even on SaaS.
            if (!string.IsNullOrEmpty(context.Target.PackageFilePath))
            {
                throw new TormetoBCException("クラウド版では更新プログラムパッケージの登録を行うことはできません。");
            }
        }
    }
}
