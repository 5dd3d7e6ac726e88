/*
 * Checks the system area's common data version against the version-settings file and records error
 * 011 on the context when the check fails. It passes only when the settings file exists, the
 * public system info can be retrieved, and VersionSettings.Compare of the file's version against
 * the system's returns zero or less.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 共通データバージョン拘束クラス。
    /// </summary>
    internal class ConstraintCommonDataVersion : IBusinessConstraint
    {
        /// <summary>
        /// エラーコード。
        /// </summary>
        private const string ErrorCode = "011";

        /// <summary>
        /// エラーメッセージ。
        /// </summary>
        private const string ErrorMessage = "システム領域の共通データバージョン '{0}' は現在のプログラムでは対応できません。システム領域を更新する必要があります。";

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            bool isValid = false;
            VersionSettings versions = null;
            string systemDataVersion = null;

            // With no settings file, versions stays null and the check fails.
            if (VersionSettings.Exists())
            {
                versions = VersionSettings.FromFile();
            }            
            IPublicSystemInfoFinder publicSystemInfoFinder = methodContext as IPublicSystemInfoFinder;
            // Public system info is read through the method context; a failed retrieval also fails
            // the check.
            if (versions != null && publicSystemInfoFinder.RetrievePublicSystemInfo())
            {
                systemDataVersion = publicSystemInfoFinder.PublicSystemInfo.CommonDataVersion;
                if (VersionSettings.Compare(versions.CommonDataVersion, systemDataVersion) <= 0)
                {
                    isValid = true;
                }
            }
            if (!isValid)
            {
                // If the system version was never read, the message shows an unknown placeholder
                // in place of the version.
                string errorMessage = string.Format(ErrorMessage, (systemDataVersion ?? " (不明) "));
                methodContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
    }
}
