/*
 * Keeps the system area's copy of each data area's area users in step. Each of the nine public
 * methods builds a BCCommonDataAreaUserCacheMethodContext around its own result and opens the
 * system session, which begins a transaction for all but Find. Each then sets the method code,
 * adds only the system logon constraint and, if the check is not Error, hands its arguments to one
 * context method. The context does the finding, synchronizing, renaming and erasing; this class
 * only gates each call and packages the result.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BC:データ領域ユーザーキャッシュ（データ領域ごとの領域ユーザーの写しをシステム領域に持ち、同期します）
    /// </summary>
    [ExceptionContext("データ領域ユーザーキャッシュ", "BCDUC", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    public class BCCommonDataAreaUserCache : BusinessComponentBase, IBCCommonDataAreaUserCache, IBCCommonDataAreaUserCacheInternal
    {
        /// <summary>
        /// Error codes are built inline as Code, a suffix and ExpErrCode; for example, Find's is
        /// "BCDUC" + "050" + "900" = "BCDUC050900".
        /// </summary>
        internal const string Code = "BCDUC";

        internal const string ExpErrCode = "900";

        /// <summary>
        /// Each suffix appears twice, in the attribute and in the MethodCode assignment, so
        /// changing only one makes the error code and the method code disagree.
        /// </summary>
        [MethodException(ExceptionVerbType.Find, Subject = "データ領域ユーザーキャッシュ", ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonDataAreaUserCache>> Find(BECommonDataAreaUserCacheCondition beCondition)
        {
            var result = new BusinessEntityResult<List<BECommonDataAreaUserCache>>();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            // Find is the only method here that opens the session without a transaction.
            OpenSystemSession(SessionBehavior.OpenIfNot);
            m.MethodCode = Code + "050";
            m.Condition = beCondition;
            // This and every other method in the class require only system logon, with no admin
            // authority constraint.
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            result.Target = m.Find();
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "すべてのデータ領域ユーザーキャッシュの同期", ErrCode = Code + "310" + ExpErrCode)]
        public BusinessResult SynchronizeAll(bool force)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "310";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // force is passed straight to the context; what it changes is decided there.
            m.SynchronizeAll(force);
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "データ領域ユーザーキャッシュの同期", ErrCode = Code + "320" + ExpErrCode)]
        public BusinessResult SynchronizeDataArea(string dataAreaName, bool force, bool ignoreDataAreaStatus = false)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "320";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // ignoreDataAreaStatus defaults to false, so callers that leave it out get the default
            // handling of the data area's status.
            m.SynchronizeDataArea(dataAreaName, force, ignoreDataAreaStatus);
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "ログオンユーザーのデータ領域ユーザーキャッシュの同期", ErrCode = Code + "330" + ExpErrCode)]
        public BusinessResult SynchronizeLogOnUser()
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "330";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // Which user to sync is left to the context, since the method takes no user argument.
            m.SynchronizeLogOnUser();
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "領域ユーザーのデータ領域ユーザーキャッシュの同期", ErrCode = Code + "340" + ExpErrCode)]
        public BusinessResult SynchronizeAreaUsersForAllDataArea(List<string> userIds)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "340";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // These two methods take the same userIds list. One syncs those users across all data
            // areas, the other only in the logged-on data area.
            m.SynchronizeAreaUsersForAllDataArea(userIds);
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "ログオン領域の領域ユーザーのデータ領域ユーザーキャッシュの同期", ErrCode = Code + "345" + ExpErrCode)]
        public BusinessResult SynchronizeAreaUsersForLogOnDataArea(List<string> userIds)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "345";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            m.SynchronizeAreaUsersForLogOnDataArea(userIds);
            return result;
        }

        [MethodException(ExceptionVerbType.Modify, Subject = "処理レベル名のデータ領域ユーザーキャッシュ", ErrCode = Code + "350" + ExpErrCode)]
        public BusinessResult ModifyByProgramLevelChanged(short programLevel, string programLevelName)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "350";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // Both the program level number and its new name are passed on, so cached rows for
            // that level can be renamed in one transaction.
            m.ModifyProgramLevelName(programLevel, programLevelName);
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, Subject = "データ領域のデータ領域ユーザーキャッシュ", ErrCode = Code + "360" + ExpErrCode)]
        public BusinessResult EraseDataArea_Internal(string dataAreaName)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "360";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // The one-argument Erase removes a whole data area's cache rows.
            // EraseDataAreaUser_Internal below uses the two-argument form to remove just one
            // user's rows.
            m.Erase(dataAreaName);
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, Subject = "領域ユーザーのデータ領域ユーザーキャッシュ", ErrCode = Code + "365" + ExpErrCode)]
        public BusinessResult EraseDataAreaUser_Internal(string dataAreaName, string userId)
        {
            var result = new BusinessResult();
            var m = new BCCommonDataAreaUserCacheMethodContext(result);
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            m.MethodCode = Code + "365";
            m.Constraints.Add(new ExceptionConstraintLoggedOn());
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }
            // Although named _Internal, this method is public and returns a BusinessResult, unlike
            // the _Internal methods of the area user component.
            m.Erase(dataAreaName, userId);
            return result;
        }
    }
}
