/*
 * Reads, through client proxies, the data area's storage destination and a program's upload
 * setting. Both methods turn an Error status into a TormetoException, so callers get either a
 * usable result or an exception.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 帳票の PDF を電子保存（eDOC）に連携するときの、データ領域の保存先とプログラムの連携の設定を読みます（帳票のコントローラーの基底が使います）。
    /// </summary>
    internal static class EDocReportSetting
    {
        /// <summary>データ領域の電子保存（eDOC）の保存先を読みます（なければ空の保存先）。読めなければ例外です。</summary>
        public static BEEDocUploadDataArea ReadUploadDataArea(string callerId)
        {
            // callerId is passed through unchanged to identify the requester to the proxy.
            BusinessEntityResult<BEEDocUploadDataArea> result = CPEDocUploadDataAreaFactory.Create().Get(callerId);
            if (result.Status == BusinessStatus.Error)
            {
                throw new TormetoException(result.ErrorMessage);
            }
            // A missing record gives a default instance (Enabled false, empty Url), so callers
            // need no null check.
            return result.Target ?? new BEEDocUploadDataArea();
        }

        /// <summary>プログラムの電子保存（eDOC）の連携の設定を読みます（なければ null）。読めなければ例外です。</summary>
        public static BEEDocUploadSetting ReadUploadSetting(string callerId, string programId)
        {
            BusinessEntityResult<List<BEEDocUploadSetting>> result = CPEDocUploadSettingFactory.Create().Find(
                callerId, new BEEDocUploadSettingCondition { ProgramId = programId });
            if (result.Status == BusinessStatus.Error)
            {
                throw new TormetoException(result.ErrorMessage);
            }
            // No match gives null. SingleOrDefault throws if more than one setting matches the
            // program ID.
            return result.Target.SingleOrDefault();
        }
    }
}
