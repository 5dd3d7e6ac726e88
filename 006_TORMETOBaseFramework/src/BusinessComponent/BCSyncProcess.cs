/*
 * Uses rows in a lock table to keep several machines from running the same work at once. Each key
 * is a row that is selected with a lock through the data-access object, inside the transaction
 * that each public method requires. When a key's row is missing, the methods first lock the shared
 * "SyncLock" row so that only one caller at a time creates key rows. They then check again and
 * insert only the rows that are still missing. CreateInitialData inserts the shared row when it is
 * absent, and the lock-before-insert step relies on that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 複数マシンの同時実行排除のための排他ロック管理の business component。
    /// </summary>
    [ExceptionContext(Subject, Code, ServerLayerType.BusinessComponent)]
    [LoggingContext, SessionContext(SessionMode.FullAuto)]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class BCSyncProcess : ContextBoundObject, IBCSyncProcess, IBCSyncProcessInternal
    {
        #region - Fields -

        /// <summary>
        /// この BusinessComponent の件名を表わす定数。
        /// </summary>
        internal const string Subject = "トランザクション同期実行";

        /// <summary>
        /// この BusinessComponent の識別コードを表わす定数。
        /// </summary>
        internal const string Code = "BCSYN";

        /// <summary>
        /// 共通ロックを扱うロック名。
        /// </summary>
        private const string CommonLockName = "SyncLock";

        #endregion - Fields -

        #region - Constructors -

        /// <summary>
        /// コンストラクター
        /// </summary>
        public BCSyncProcess() { }

        #endregion - Constructors -

        #region - Methods -

        /// <summary>
        /// 指定したロックキーを使って同期用ロックを取得する。
        /// </summary>
        /// <param name="key">ロックキー</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public void Lock(string key)
        {
            // SelectWithLock returns a count, and zero means the key's row could not be locked.
            // The second select after the common lock covers another caller that inserted the same
            // key between the first check and the common lock. Without it, both callers could
            // insert the key.
            DASyncProcess da = DACommonFactory.Instance.CreateDASyncProcess();

            // 片ロック（ReadLock）用の行が取得できたなら、ロックキーを作成する必要なし
            if (da.SelectWithLock(key) == 0)
            {
                // 共通ロックを取得して、競合が発生しない状態にする
                da.SelectWithLock(CommonLockName);
                // 片ロックの取得を２回試みる
                if (da.SelectWithLock(key) == 0)
                {
                    // ロックキーを作成する
                    da.Insert(key);
                }
            }
        }

        /// <summary>
        /// 指定したロックキー群を使って同期用ロックを取得する。
        /// </summary>
        /// <param name="keys">ロックキー群</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public void BatchLock(List<string> keys)
        {
            // SelectWithLocks returns the names it locked. Example: for keys [A, B, C] with rows
            // only for A and C, it returns [A, C], and 2 < 3 starts the recovery path. After the
            // common lock and a second select, only B is inserted.
            DASyncProcess da = DACommonFactory.Instance.CreateDASyncProcess();
            // ロックキー群のロックを取得
            List<string> lockNames = da.SelectWithLocks(keys);
            // 全てのロックキーのロックが取得できなかったなら復帰処理を行なう
            if (lockNames.Count < keys.Count)
            {
                // 共通ロックを取得して、ロックキーの作成中に競合しない状態にする
                da.SelectWithLock(CommonLockName);
                // ロックキー群のロックを再度取得する
                lockNames = da.SelectWithLocks(keys);
                // 全てのロックキーのロックが取れていないかどうか確認する
                if (lockNames.Count < keys.Count)
                {
                    // ロックできていない各ロックキーのレコードを作成する
                    foreach (string key in keys.Where(x => !lockNames.Any(y => x == y)))
                    {
                        // A key is inserted only when no returned name equals it by string
                        // equality.
                        da.Insert(key);
                    }
                }
            }
        }

        /// <summary>
        /// 共通ロックキーのレコードを作成する。
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public void CreateInitialData()
        {
            // The Exists check means repeated calls insert nothing after the first.
            DASyncProcess da = DACommonFactory.Instance.CreateDASyncProcess();
            if (!da.Exists(CommonLockName))
            {
                da.Insert(CommonLockName);
            }
        }

        #endregion - Methods -
    }
}
