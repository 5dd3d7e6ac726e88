/*
 * Returns the report titles registered for one program ID through DAPaperTitle, optionally reading
 * them under an update lock. The cache synchronization of the same partial class sits in
 * BCPaperTitle.SyncCache.cs.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [帳票タイトル] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCPaperTitle : BusinessComponentBase
    {
        /// <summary>処理の帳票タイトルを返します。</summary>
        public virtual BusinessEntityResult<List<BEPaperTitle>> Get(string programId, bool withUpdlock)
        {
            var result = new BusinessEntityResult<List<BEPaperTitle>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The third Select argument is always passed as false here.
            result.Target = new DAPaperTitle().Select(programId, withUpdlock, false);
            return result;
        }
    }
}
