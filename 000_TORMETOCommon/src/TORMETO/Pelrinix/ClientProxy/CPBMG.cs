/*
 * Looks up department groups through the reference proxy's group list, the one the lookup screen
 * uses. It converts the result to BEBMG and copies over the status and any error.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門グループ（BMG）のクライアントプロキシです。参照画面と同じ部門グループの一覧から探します。
    /// </summary>
    public class CPBMG
    {
        /// <summary>
        /// 条件の ID かコードに等しい部門グループを探します（ID を先に見ます）。
        /// </summary>
        public virtual BusinessEntityResult<List<BEBMG>> Find(string callerId, BEBMGCondition condition)
        {
            // A non-zero ID takes priority. For example, ID 5 with code "A" searches by ID only.
            bool byId = condition.bmg_id != 0;
            // Passes a null code when searching by ID or when the code is empty, and ID 0 when
            // searching by code.
            BusinessEntityResult<List<BESakuinBmg>> found = CPPelrinixRefFactory.Create().GetBmgList(callerId,
                byId || string.IsNullOrEmpty(condition.bmg_code) ? null : condition.bmg_code, byId ? condition.bmg_id : 0);
            // The status is copied and Target starts as an empty list, so callers get a list even
            // on error.
            BusinessEntityResult<List<BEBMG>> result = new BusinessEntityResult<List<BEBMG>>() { Status = found.Status, Target = new List<BEBMG>() };
            if (found.Status == BusinessStatus.Error)
            {
                // On error the code and message are carried over and no rows are added.
                result.SetErrorInfo(found.ErrorCode, found.ErrorMessage);
                return result;
            }
            // A null result list adds nothing. Cast throws if an item is not a BEBMG.
            result.Target.AddRange((found.Target ?? new List<BESakuinBmg>()).Cast<BEBMG>());
            return result;
        }
    }
}
