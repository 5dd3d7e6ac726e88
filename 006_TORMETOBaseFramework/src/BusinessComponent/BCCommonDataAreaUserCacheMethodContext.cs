/*
 * Keeps the per-application data area user cache in step with the user data held in each data
 * area. GetTargetDataAreas picks the data areas to work on and keeps only those whose database
 * state is 0. The synchronize methods delete cache rows, read fresh rows with
 * SelectOriginalInDataAreas, and carry over last access times through SetLastAccessTime, using
 * rows read before the delete. They then insert the fresh rows. Other methods delete rows, rename
 * a program level in the cache, refresh the logon user's own row with the current time, and load
 * and hold the logon user. Application id, logon data area and logon user come from the context
 * captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// <para>データ領域ユーザキャッシュに関する BCXXX.cs 用メソッドコンテキストクラスです。</para>
    /// </summary>
    internal class BCCommonDataAreaUserCacheMethodContext : BCMethodContext, ILogOnUserFinder
    {
        /// <summary>
        /// <para>当クラスで参照するためのコンテキスト引数です。</para>
        /// </summary>
        private readonly BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// <para>当クラスから呼び出すデータアクセスクラスです。</para>
        /// </summary>
        private readonly DACommonDataAreaUserCache m_DataAccess = DACommonFactory.Instance.CreateDACommonDataAreaUserCache();

        /// <summary>
        /// <para>
        /// <c>BCMethodContext</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        public BCCommonDataAreaUserCacheMethodContext()
        {
        }

        /// <summary>
        /// <para>
        /// 指定された業務完了結果を保持する
        /// <c>BCMethodContext</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        /// <param name="result">業務完了結果です。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="result" /> が <c>null</c> です。
        /// </exception>
        public BCCommonDataAreaUserCacheMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// <para>検索条件です。</para>
        /// </summary>
        public new BECommonDataAreaUserCacheCondition Condition
        {
            // The cast throws InvalidCastException if the base condition holds another condition
            // type. Null passes through unchanged.
            get { return (BECommonDataAreaUserCacheCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// <para>指定された条件を比較して満たすエンティティインスタンスを取得して返却します。</para>
        /// </summary>
        /// <returns>取得したデータ領域ユーザキャッシュのリストです。</returns>
        public List<BECommonDataAreaUserCache> Find()
        {
            // The query uses whatever Condition was set on this instance, so callers must assign
            // it first.
            return this.m_DataAccess.Select(this.Condition, false);
        }

        /// <summary>
        /// <para>現在すべてのデータ領域に対応するデータ領域ユーザキャッシュを最新化する処理です。</para>
        /// </summary>
        /// <param name="force">
        /// <para>強制再作成を行うかどうかです。</para>
        /// <para>データ領域が変わっていないときに <c>false</c> を指定すると、処理を終了します。
        /// <c>true</c> を指定すると、既存のデータを削除してから再作成します。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool SynchronizeAll(bool force)
        {
            string appId = this.m_Context.AppId;
            // Starts as the caller's flag. When force is false, it is recomputed from the stored
            // data below.
            bool forcible = force;

            List<BECommonDataArea> beDataAreas = this.GetTargetDataAreas(DataAreaStatus.Available);
            // Existing cache rows for the application across every data area. They are read before
            // any delete so their last access times can be carried over.
            List<BECommonDataAreaUserCache> beCaches = this.m_DataAccess.Select(new BECommonDataAreaUserCacheCondition { AppId = appId }, true);

            IEnumerable<string> dataAreaNames = beDataAreas.Select(x => x.Name);
            IEnumerable<string> cacheDataAreaNames = beCaches.Select(x => x.DataAreaName).Distinct();
            if (!force)
            {
                // A rebuild happens only if some available data area has no cache row at all.
                // Example: available areas {A, B} and cache areas {A} give Except = {B}, so a
                // rebuild runs. Available {A} with cache {A, C} gives nothing, so no rebuild runs;
                // cache rows for areas that are no longer available do not trigger one.
                forcible = dataAreaNames.Except(cacheDataAreaNames).Any();
            }

            if (forcible)
            {
                // すべての領域について更新ありで強制的に再作成する。
                this.m_DataAccess.Delete(appId);

                // Fresh rows are read only for the available areas that passed the database state
                // filter.
                List<BECommonDataAreaUserCache> beLatestCaches = this.m_DataAccess.SelectOriginalInDataAreas(appId, dataAreaNames);

                // beCaches was read before the delete, so it still holds the old access times.
                // Reading it after the delete would set every row to the empty time.
                this.SetLastAccessTime(beLatestCaches, beCaches);

                // When the source has no rows, nothing is inserted and the cache for the
                // application stays as the delete left it.
                if (beLatestCaches.Any())
                {
                    this.m_DataAccess.MultipleInsert(beLatestCaches);
                }
            }
            else
            {
                // 既存のキャッシュを更新はしない(後敗勝ち)。
            }

            // リカバリできない場合を除き、すべて更新済みにしておく。
            return true;
        }

        /// <summary>
        /// <para>データ領域の存在状態ステータスを使用して有効なデータ領域一覧を取得して返します。</para>
        /// </summary>
        /// <returns>取得したデータ領域一覧です。</returns>
        private List<BECommonDataArea> GetTargetDataAreas(DataAreaStatus? status = DataAreaStatus.Available)
        {
            // A null status is passed straight to GetAll_Internal. SynchronizeDataArea uses this
            // when ignoreDataAreaStatus is true.
            List<BECommonDataArea> beDataAreas = BCCommonFactory.Instance.CreateBCCommonDataArea().GetAll_Internal(status);
            Dictionary<string, int> dbStates = BCCommonFactory.Instance.CreateBCDatabaseManagerInternal().GetAllDatabaseStates_Internal();
            // A data area is kept only if its name is a key in the state dictionary with value 0.
            // Areas missing from the dictionary are dropped, whatever their status.
            return beDataAreas.Where(x => dbStates.ContainsKey(x.Name) && dbStates[x.Name] == 0).ToList();
        }

        /// <summary>
        /// <para>
        /// 指定されたデータ領域に対応するデータ領域ユーザキャッシュを最新化する処理です。
        /// </para>
        /// </summary>
        /// <param name="dataAreaName">
        /// <para>最新化すべきデータ領域の名前です。</para>
        /// </param>
        /// <param name="force">
        /// <para>強制再作成を行うかどうかです。</para>
        /// <para>指定されたデータ領域のキャッシュ情報が存在しているときに <c>false</c> を指定すると、処理を終了します。
        /// <c>true</c> を指定すると、既存のデータを削除してから再作成します。</para>
        /// </param>
        /// <param name="ignoreDataAreaStatus">
        /// <para>有効でないデータ領域に対して処理を行うかどうかです。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool SynchronizeDataArea(string dataAreaName, bool force, bool ignoreDataAreaStatus = false)
        {
            // An empty name also throws ArgumentNullException.
            if (string.IsNullOrEmpty(dataAreaName)) throw new ArgumentNullException("dataAreaName");

            string appId = this.m_Context.AppId;
            bool forcible = force;

            // When ignoreDataAreaStatus is true, the status filter is lifted, but the database
            // state check still applies.
            BECommonDataArea beDataArea = this.GetTargetDataAreas(ignoreDataAreaStatus ? null : new Nullable<DataAreaStatus>(DataAreaStatus.Available))
                .FirstOrDefault(area => area.Name == dataAreaName);
            // An unknown or filtered-out area returns true without touching the cache.
            if (beDataArea == null)
            {
                // 対象データ領域がもともと存在しない。
                return true;
            }

            BECommonDataAreaUserCacheCondition condition = new BECommonDataAreaUserCacheCondition { AppId = appId, DataAreaName = beDataArea.Name };
            List<BECommonDataAreaUserCache> beCaches = this.m_DataAccess.Select(condition, true);

            if (!force)
            {
                // The condition already restricts rows to this area, so this amounts to checking
                // whether any cache row came back.
                forcible = !beCaches.Any(cache => cache.DataAreaName == beDataArea.Name);
            }

            if (forcible)
            {
                // Only this area's rows for the application are deleted. Its old rows are already
                // held in beCaches for the time carry-over.
                this.m_DataAccess.DeleteByDataAreaName(appId, beDataArea.Name);

                List<BECommonDataAreaUserCache> beLatestCaches = this.m_DataAccess.SelectOriginalInDataAreas(appId, new string[] { beDataArea.Name });

                this.SetLastAccessTime(beLatestCaches, beCaches);

                if (beLatestCaches.Any())
                {
                    this.m_DataAccess.MultipleInsert(beLatestCaches);
                }
            }
            else
            {
                // 既存のキャッシュを更新はしない(後敗勝ち)。
            }

            // リカバリできない場合を除き、すべて更新済みにしておく。
            return true;
        }

        /// <summary>
        /// <para>指定されたユーザ情報を全データ領域に作成する処理です。</para>
        /// </summary>
        /// <param name="userIds">
        /// <para>ユーザ ID の一覧です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool SynchronizeAreaUsersForAllDataArea(IEnumerable<string> userIds)
        {
            // A null sequence throws. An empty one passes, but the filter in
            // SynchronizeAreaUsersCore then matches no rows and nothing changes.
            if (userIds == null) throw new ArgumentNullException("userIds");

            List<BECommonDataArea> beDataAreas = GetTargetDataAreas(DataAreaStatus.Available);
            // With no usable data area, the method returns true without reading or writing the
            // cache.
            if (!beDataAreas.Any())
            {
                // 対象データ領域がもともと存在しない。
                return true;
            }

            IEnumerable<string> dataAreaNames = beDataAreas.Select(x => x.Name);
            return SynchronizeAreaUsersCore(dataAreaNames, userIds);
        }

        /// <summary>
        /// <para>指定されたユーザ情報をログオンデータ領域に作成する処理です。</para>
        /// <para>ユーザ情報作成時のみに利用されます。更新時は使用しないでください。</para>
        /// </summary>
        /// <param name="userIds">
        /// <para>ユーザ ID の一覧です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool SynchronizeAreaUsersForLogOnDataArea(IEnumerable<string> userIds)
        {
            if (userIds == null) throw new ArgumentNullException("userIds");

            BECommonDataArea beDataArea = GetTargetDataAreas(DataAreaStatus.Available)
                .FirstOrDefault(area => area.Name == m_Context.LogOnDataArea);
            if (beDataArea == null)
            {
                // 対象データ領域がもともと存在しない。
                return true;
            }
            IEnumerable<string> dataAreaNames = new string[] { beDataArea.Name };
            return SynchronizeAreaUsersCore(dataAreaNames, userIds);
        }

        /// <summary>
        /// <para>データ領域ユーザキャッシュ情報を同期させる内部処理です。</para>
        /// </summary>
        /// <param name="dataAreaNames">
        /// <para>データ領域 ID の一覧です。</para>
        /// </param>
        /// <param name="userIds">
        /// <para>ユーザ ID の一覧です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        private bool SynchronizeAreaUsersCore(IEnumerable<string> dataAreaNames, IEnumerable<string> userIds)
        {
            // All source rows of the given areas are read, then filtered in memory to the
            // requested users. userIds is enumerated once per row, so a lazy sequence is
            // re-evaluated each time. Example: users {u1} over areas {A, B} keep only (A, u1) and
            // (B, u1).
            List<BECommonDataAreaUserCache> beLatestCaches = this.m_DataAccess
                .SelectOriginalInDataAreas(this.m_Context.AppId, dataAreaNames)
                .Where(c => userIds.Any(id => id == c.UserId)).ToList();

            // None of the requested users exist in the source, so nothing is deleted or inserted.
            if (!beLatestCaches.Any())
            {
                return true;
            }

            BECommonDataAreaUserCacheCondition condition = new BECommonDataAreaUserCacheCondition { AppId = this.m_Context.AppId };
            // Every cache row of the application is read, then narrowed in memory to the given
            // areas. This must happen before the BatchDelete below, or the old access times would
            // be gone.
            List<BECommonDataAreaUserCache> beCaches = this.m_DataAccess.Select(condition, true)
                .Where(c => dataAreaNames.Any(d => d == c.DataAreaName)).ToList();

            // The fresh rows are passed to BatchDelete, so the delete works from what the source
            // holds now. Cache rows for other users in these areas are left alone.
            this.m_DataAccess.BatchDelete(beLatestCaches);

            this.SetLastAccessTime(beLatestCaches, beCaches);

            this.m_DataAccess.MultipleInsert(beLatestCaches);

            return true;
        }

        /// <summary>
        /// <para>
        /// 業務IDが一致するデータ領域ユーザキャッシュ情報について、
        /// 引数に指定されたデータベースから取得したデータ領域ユーザキャッシュ情報に存在していれば最終アクセスを引き継ぐ.
        /// 存在していなければ未アクセスにする.
        /// </para>
        /// </summary>
        /// <param name="beLatestCaches">設定先となるデータ領域ユーザキャッシュ情報</param>
        /// <param name="beCurrentCaches">設定元となるデータ領域ユーザキャッシュ情報</param>
        private void SetLastAccessTime(IEnumerable<BECommonDataAreaUserCache> beLatestCaches, IEnumerable<BECommonDataAreaUserCache> beCurrentCaches)
        {
            foreach (BECommonDataAreaUserCache beLatest in beLatestCaches)
            {
                // Rows match on data area, application and user. This is a linear search per fresh
                // row, so cost grows with the product of both list sizes.
                BECommonDataAreaUserCache beSameNameCurrent = beCurrentCaches.FirstOrDefault(x =>
                    x.DataAreaName == beLatest.DataAreaName && x.AppId == beLatest.AppId && x.UserId == beLatest.UserId);
                // Example: a fresh row (A, app, u1) with an old row holding 10:00 gets 10:00. A
                // user new to area A gets DateTimeExtension.Empty.
                beLatest.LastAccessTime = beSameNameCurrent != null ? beSameNameCurrent.LastAccessTime : DateTimeExtension.Empty;
            }
        }

        /// <summary>
        /// <para>データ領域ユーザキャッシュを削除する処理です。</para>
        /// </summary>
        /// <param name="dataAreaName">
        /// <para>データ領域 ID です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool Erase(string dataAreaName)
        {
            // Null or empty throws. Any other name is deleted without checking that the area
            // exists.
            if (string.IsNullOrEmpty(dataAreaName)) throw new ArgumentNullException("dataAreaName");

            this.m_DataAccess.DeleteByDataAreaName(this.m_Context.AppId, dataAreaName);

            return true;
        }

        /// <summary>
        /// <para>データ領域ユーザキャッシュを削除する処理です。</para>
        /// </summary>
        /// <param name="dataAreaName">
        /// <para>データ領域 ID です。</para>
        /// </param>
        /// <param name="userId">
        /// <para>ユーザ ID です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool Erase(string dataAreaName, string userId)
        {
            if (string.IsNullOrEmpty(dataAreaName)) throw new ArgumentNullException("dataAreaName");
            // Both keys are required. An empty user id throws ArgumentNullException, just as null
            // does.
            if (string.IsNullOrEmpty(userId)) throw new ArgumentNullException("userId");

            this.m_DataAccess.Delete(this.m_Context.AppId, dataAreaName, userId);

            return true;
        }

        /// <summary>
        /// <para>システム管理者設定機能情報のプログラム段階名の再表示の際にプログラム段階名を変更するための処理です。</para>
        /// </summary>
        /// <param name="programLevel">
        /// <para>プログラム段階です。</para>
        /// </param>
        /// <param name="programLevelName">
        /// <para>プログラム段階名です。</para>
        /// </param>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool ModifyProgramLevelName(short programLevel, string programLevelName)
        {
            // The application id and logon data area come from the context. The arguments are
            // passed through without checks.
            this.m_DataAccess.UpdateProgramLevelNameCache(this.m_Context.AppId, this.m_Context.LogOnDataArea, programLevel, programLevelName);

            return true;
        }

        /// <summary>
        /// <para>
        /// ログオンデータ領域におけるログオンユーザのデータ領域ユーザキャッシュ情報を再作成し、
        /// 最終アクセス日時を現在日時に設定する処理です。
        /// </para>
        /// </summary>
        /// <returns>予期した正常終了の場合は <c>true</c> 、予期した異常終了の場合は <c>false</c> です。
        /// システムエラーの場合はエラー例外が発生します。</returns>
        public bool SynchronizeLogOnUser()
        {
            // Reads the logon user's row from the source data, not from the cache.
            BECommonDataAreaUserCache beCache = this.m_DataAccess.SelectOriginal(
                this.m_Context.AppId,
                this.m_Context.LogOnDataArea,
                this.m_Context.LogOnUserId);

            if (beCache == null)
            {
                // 対象ユーザがもともと存在しない場合は何もしない。
                return true;
            }

            // The row is replaced by a delete followed by an insert, not updated. The new row gets
            // the server's local current time.
            m_DataAccess.Delete(beCache.AppId, beCache.DataAreaName, beCache.UserId);
            beCache.LastAccessTime = DateTime.Now;
            m_DataAccess.MultipleInsert(new BECommonDataAreaUserCache[] { beCache });

            return true;
        }

        /// <summary>
        /// <para>ログオンユーザ情報を取得して保持しておくプロパティです。</para>
        /// </summary>
        public BECommonSystemUser LogOnUser { get; set; }

        /// <summary>
        /// <para>ログオンユーザ情報を取得する処理です。</para>
        /// <para>既に保持している場合は、その情報を使用します。</para>
        /// </summary>
        /// <returns>ログオンユーザを確認できたときは <c>true</c> 、できなかったときは <c>false</c> です。</returns>
        public bool RetrieveLogOnUser()
        {
            // Once set, the user is never re-read during this instance's life. The setter is
            // public, so a caller can also preset it.
            if (LogOnUser != null)
            {
                return true;
            }

            // If no logon user is found, LogOnUser stays null, so a later call tries again.
            LogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();
            return LogOnUser != null;
        }
    }
}
