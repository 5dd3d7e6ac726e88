/*
 * Before an import, checks that the output-design directory can be found and that the catalog file
 * resolves to an existing file, and throws TormetoBCException naming the error code if either is
 * missing.
 */
using System.IO;
using TORMETO.CommonUtility.Framework.Application;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// カタログ設定ファイルの情報漏れをチェックするビジネスロジックを実装したクラスです。
    /// </summary>
    internal class OutputDesignExceptionConstraintCatalogFile : IBusinessConstraint
    {
        /// <summary>
        /// 指定された引数が有効か評価します。
        /// 有効でない場合は、TormetoBCException が発生します。
        /// </summary>
        /// <param name="methodContext">チェック対象の BCContext</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var target = methodContext as BCCommonOutputDesignMethodContext;
            var context = CallContextAccessor.GetBPContext();

            var catalogFile = target.CatalogFile;
            // The directory found here is only tested for being empty; the catalog path is built
            // separately from the context's AppId and the file name.
            var directory = Tool.FindOutputDesignDirectory(null);
            var errCode = methodContext.ExceptionErrorCode;

            if (string.IsNullOrEmpty(directory))
            {
                var message = string.Format("出力デザイン情報を登録するためのパスが見つかりません。({0})", errCode);
                throw new TormetoBCException(message);
            }

            // カタログファイルのパスを作成します。
            var path = BCCommonOutputDesignMethodContext.FindAppCatalogDirectory(null, context.AppId, catalogFile);

            // カタログファイルの存在を確認します。
            if (!File.Exists(path))
            {
                // The message names the fully resolved path rather than the bare file name the
                // caller passed.
                var message = string.Format("出力デザイン情報を登録するためのカタログ設定ファイル '{0}' が見つかりません。({1})", path, errCode);
                throw new TormetoBCException(message);
            }
        }
    }
}
