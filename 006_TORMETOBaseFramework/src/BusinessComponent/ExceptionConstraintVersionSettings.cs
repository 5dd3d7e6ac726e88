/*
 * Throws TormetoBCException naming VersionSettings.VersionFile and the context's
 * ExceptionErrorCode when the version-settings file does not exist.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 開発者のためのバージョン設定ファイル存在拘束であることを示します。
    /// </summary>
    internal class ExceptionConstraintVersionSettings : IBusinessConstraint
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private const string ErrorMessage = "サーバー環境にバージョン設定ファイル '{0}' が見つかりませんでした。({1})";

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Only the file's existence is checked here; its contents are not read.
            if (!VersionSettings.Exists())
            {
                throw new TormetoBCException(string.Format(ErrorMessage, VersionSettings.VersionFile, methodContext.ExceptionErrorCode));
            }
        }
    }
}
