/*
 * Builds the merged user list that the other partial parts of BCAreaUser read through Find, and
 * forwards cache synchronisation to DAAccAreaUser.
 */
using TORMETO.BaseFramework.DataAccess;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [領域ユーザー] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCAreaUser : BusinessComponentBase
    {
        /// <summary>ローカル キャッシュを同期し、同期した件数を返します。</summary>
        public virtual BusinessIntResult SyncCache()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DAAccAreaUser().SyncCache();
            return result;
        }
    
        /// <summary>条件に合うデータ領域のユーザー（共通のユーザー情報と会計の権限）を返します。</summary>
        public virtual BusinessEntityResult<List<BEAreaUser>> Find(BEAreaUserCondition condition)
        {
            var result = new BusinessEntityResult<List<BEAreaUser>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A null condition reads every user without the cache; an empty UserId and an Id of 0
            // both mean no filter on that field.
            var commonCondition = new BECommonAreaUserCondition { ByCache = condition != null && condition.ByCache };
            if (condition != null && !string.IsNullOrEmpty(condition.UserId))
            {
                commonCondition.UserId = condition.UserId;
            }
            if (condition != null && condition.Id != 0)
            {
                commonCondition.IdList = new List<int> { condition.Id };
            }
            // All accounting users are loaded whatever the condition; ToDictionary throws if two
            // share an Id.
            Dictionary<int, BEAccAreaUser> accUsers = new DAAccAreaUser().SelectWrapper(new BEAccAreaUserCondition()).ToDictionary(user => user.Id);
            // Only common users that also have an accounting row are kept: common Ids 1, 2, 3 with
            // accounting Ids 2, 3, 4 give users 2 and 3.
            result.Target = new DACommonAreaUser().Select(commonCondition, false)
                .Where(user => accUsers.ContainsKey(user.Id))
                .Select(user => BEAreaUser.CreateBEAreaUser(user, accUsers[user.Id]))
                .ToList();
            return result;
        }

}
}
