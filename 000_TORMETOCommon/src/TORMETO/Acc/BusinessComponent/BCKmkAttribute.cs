using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [科目属性] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCKmkAttribute : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAKmkAttribute().SyncCache();
            return result;
        }
    }
}
