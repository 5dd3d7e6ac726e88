/*
 * Interface for the business logic that manages users within data areas. It covers creating,
 * editing, disabling, finding and counting users, and rebuilding name and user caches. It also
 * handles users that remain in a data area but no longer exist in the system, and copies users
 * between data areas with plugin extensions. Public operations return BusinessResult-family
 * wrappers, while members ending in _Internal take an explicit data area where needed and return
 * plain values or nothing. FindUsersInDataAreas_Internal works across several data areas at once,
 * optionally filtered by certification type and limited to area administrators.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 利用者情報のビジネスロジック参照インターフェイス。
    /// </summary>
    public interface IBCCommonAreaUser
    {
        #region "初期情報"

        /// <summary>利用者を新規作成します。</summary>
        /// <param name="beAreaUser">登録する利用者情報</param>
        BusinessEntityResult<BECommonAreaUser> Create(BECommonAreaUser beAreaUser);

        /// <summary>データ領域内の利用者情報を作成する</summary>
        /// <param name="beAreaUser">ユーザ情報</param>
        void Create_Internal(string dataArea, BECommonAreaUser beAreaUser);

        /// <summary>データ領域内の管理者情報を有効にする</summary>
        /// <param name="dataArea">データ領域</param>
        /// <param name="beAreaUsers">ユーザ情報</param>
        void CreateAdmins_Internal(string dataArea, List<BECommonAreaUser> beAreaUsers);

        /// <summary>データ領域内の利用者情報を有効にする</summary>
        /// <param name="beAreaUser">ユーザ情報</param>
        void Enable_Internal(string dataArea, BECommonAreaUser beAreaUser);

        /// <summary>利用者情報を編集する</summary>
        /// <param name="beAreaUser">登録する利用者情報</param>
        BusinessEntityResult<BECommonAreaUser> Modify(BECommonAreaUser beAreaUser);

        /// <summary>データ領域内の利用者情報を編集する</summary>
        /// <param name="beAreaUser">ユーザ情報</param>
        void Modify_Internal(string dataArea, BECommonAreaUser beAreaUser);

        /// <summary>全名称キャッシュの更新を行う</summary>
        BusinessResult ModifyAllNameCaches();

        /// <summary>利用者情報を無効にする</summary>
        /// <param name="beAreaUser">利用者情報</param>
        BusinessResult Disable(BECommonAreaUser beAreaUser);

        /// <summary>データ領域内の利用者情報を無効にする</summary>
        /// <param name="beAreaUser">ユーザ情報</param>
        void Disable_Internal(string dataArea, BECommonAreaUser beAreaUser);

        /// <summary>利用者情報を取得する。</summary>
        /// <param name="beCondition">検索条件</param>
        BusinessEntityResult<List<BECommonAreaUser>> Find(BECommonAreaUserCondition beCondition);

        /// <summary>利用者情報を取得する。</summary>
        /// <param name="id">利用者内部ID</param>
        /// <param name="forUpdate">更新用に取得するかどうか</param>
        BusinessEntityWithLockResult<BECommonAreaUser> Get(int id, bool forUpdate);

        /// <summary>利用者の件数を取得する。</summary>
        /// <param name="beCondition">取得条件</param>
        BusinessIntResult GetCount(BECommonAreaUserCondition beCondition);

        /// <summary>利用者情報キャッシュを再構築する。</summary>
        BusinessResult SyncCache();

        /// <summary>ログオン中の利用者情報を取得する。</summary>
        BECommonAreaUser GetLogOnUser_Internal();

        /// <summary>利用者情報を作成できる利用者一覧を取得する。</summary>
        /// <param name="cert">認証種別</param>
        BusinessEntityResult<List<BECommonSystemUser>> FindCreatableUsers(ApplicationCertifyType? cert);

        /// <summary>データ領域中の存在しない利用者情報を削除し、存在する他アプリの利用者情報を作成する。</summary>
        /// <param name="dataArea">利用者情報が存在するデータ領域</param>
        /// <param name="areaAdminUserId">代わりのデータ領域管理者利用者ID(固定の管理者IDが存在しない場合に存在する代わりのID)</param>
        bool CorrectAllUsers_Internal(string dataArea, string areaAdminUserId);

        /// <summary>MISSINGとなった（システムに登録されていない）利用者情報一覧を取得する</summary>
        /// <param name="cert">認証種別</param>
        BusinessEntityResult<List<BECommonMissingAreaUser>> FindMissingUsers(ApplicationCertifyType? cert);

        /// <summary>Missingとなった利用者を削除する</summary>
        /// <param name="dataArea">対象データ領域ID</param>
        /// <param name="id">削除する利用者内部MID</param>
        BusinessResult EraseMissingUser(string dataArea, int id);

        /// <summary>データ領域間利用者共有処理を行う</summary>
        BusinessStringResult CopyUsers(BEAppAreaUserCopyCondition beCondition);

        /// <summary>データ領域間利用者組織IDの割り当て取り込みのプラグイン情報を取得する。</summary>
        BusinessEntityResult<List<BEAppAreaUserCopyExtension>> GetCopyExtensions();

        #endregion
        /// <summary>システム管理基本データベースからデータ領域一覧の情報を取得する。</summary>
        List<BECommonAreaUserWithDataArea> FindUsersInDataAreas_Internal(IEnumerable<string> dataAreas, ApplicationCertifyType? cert, bool areaAdminOnly);
    }
    /// <summary>
    /// Internal extension of the public interface, visible only inside this assembly, that adds a
    /// lookup of a single user by user ID within a given data area; code holding only
    /// IBCCommonAreaUser cannot call it.
    /// </summary>
    internal interface IBCCommonAreaUserInternal : IBCCommonAreaUser
    {

        /// <summary>
        /// Takes the data area and the user ID string, unlike Get, which takes the internal numeric
        /// ID and a for-update flag.
        /// </summary>
        BECommonAreaUser GetByUserId_Internal(string dataArea, string userId);
    }
}
