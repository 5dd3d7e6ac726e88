/*
 * Method context for the mail account component: it carries the target, condition and source
 * entities for one call and does the data work through a data access object and an exclusive
 * record component, both obtained from factories when the context is constructed. The business
 * component sets Target, Condition or TargetId and then calls Create, Modify, Erase or Find, which
 * pass those values straight to Insert, Update, Delete or Select. Retrieve loads a single record
 * by id into Source. Unlock(int id) passes an exclusive record made of that id and the fixed lock
 * name to the exclusive record component.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /*
     * ==========================================================================
     * システムユーザーメールアカウントマスタのビジネスロジック作成メソッドコンテキストを管理するクラス
     * ==========================================================================
     */
    internal class BCCommonSystemUserMailAccountMethodContext : BCMasterMethodContext, ICollectionMethodContext<BECommonSystemUserMailAccount>
    {
        #region プロパティ定義

        // コンテキストへの参照
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        // データアクセスレイヤへの参照
        private DACommonSystemUserMailAccount m_DataAccess = DACommonFactory.Instance.CreateDACommonSystemUserMailAccount();

        // 他BCへの参照
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BCCommonSystemUserMailAccountMethodContext()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ。戻り値領域を指定します。
        /// </summary>
        /// <param name="result">戻り値領域</param>
        public BCCommonSystemUserMailAccountMethodContext(BusinessResult result)
            : base(result)
        {
        }

        #endregion

        #region オーバーライド

        #region EntityName

        // エンティティ名（エラーメッセージ用）
        public override string EntityName
        {
            get
            {
                // Same text as the Name constant in BCCommonSystemUserMailAccount; changing one
                // without the other makes the two differ.
                return "システムユーザーメールアカウント";
            }
        }

        #endregion

        #region LockName

        // ロック名
        public override string LockName
        {
            get
            {
                // The lock name is a single constant, so SyncronizeProcess in every write method
                // of the component uses the same name whichever record is touched, and Unlock(int
                // id) pairs it with the record id.
                return "Common_Global_SystemUserMailAccount";
            }
        }

        #endregion

        #endregion

        #region 単一エンティティ(Business Entity)

        #region Target

        // 登録・修正・削除対象となる値（登録・修正・削除メソッドにおいてのみ使用可能）
        public new BECommonSystemUserMailAccount Target
        {
            get
            {
                // The cast expects base.Target to hold a BECommonSystemUserMailAccount or null;
                // any other type makes the getter throw InvalidCastException.
                return (BECommonSystemUserMailAccount)base.Target;
            }
            set
            {
                base.Target = value;
            }
        }

        #endregion

        #endregion

        #region エンティティクラス コレクション(BECollection)

        #region Targets

        // 複数件更新対象となる値（複数件登録・修正・削除メソッドにおいてのみ使用可能）
        public List<BECommonSystemUserMailAccount> Targets { get; set; }

        #endregion

        #endregion

        #region 単一エンティティ(Business Entity)

        #region Source

        // Sql Serverから取得した値（取得メソッドにおいてのみ使用可能）
        public new BECommonSystemUserMailAccount Source
        {
            get
            {
                return (BECommonSystemUserMailAccount)base.Source;
            }
            set
            {
                base.Source = value;
            }
        }

        #endregion

        #endregion

        #region エンティティクラス 検索条件(BECondition)

        #region Condition

        // 検索条件
        public new BECommonSystemUserMailAccountCondition Condition
        {
            get
            {
                return (BECommonSystemUserMailAccountCondition)base.Condition;
            }
            set
            {
                base.Condition = value;
            }
        }

        #endregion

        #endregion

        #region 動作制御

        #region Retrieve<BECommonSystemUserMailAccount>(int id, bool forUpdate)

        /// <summary>
        /// 要素を取得する
        /// </summary>
        /// <param name="id">取得の処理キー</param>
        /// <param name="forUpdate">行ロックをかける場合はtrue</param>
        /// <returns>処理が成功すれば、trueを返す。</returns>
        public override bool Retrieve(int id, bool forUpdate)
        {
            // A fresh condition with only Id set makes the select filter on the key alone.
            BECommonSystemUserMailAccountCondition condition = new BECommonSystemUserMailAccountCondition();
            condition.Id.SetEqual(id);
            // FirstOrDefault gives null when the select returns no rows and the first element when
            // it returns one or more.
            Source = m_DataAccess.Select(condition).FirstOrDefault();
            // Source is overwritten either way, so a miss leaves it null and the method returns
            // false.
            return (Source != null);
        }

        #endregion

        #region Create()

        /// <summary>
        /// システムユーザーメールアカウントを登録する
        /// </summary>
        /// <returns>登録されたシステムユーザーメールアカウント</returns>
        public BECommonSystemUserMailAccount Create()
        {
            // The entity returned by Insert, not Target itself, is what the business component
            // receives.
            return m_DataAccess.Insert(Target);
        }

        #endregion

        #region Modify()

        /// <summary>
        /// システムユーザーメールアカウントを修正する
        /// </summary>
        /// <returns>修正されたシステムユーザーメールアカウント</returns>
        public BECommonSystemUserMailAccount Modify()
        {
            // Update receives Target directly, that is, the caller's entity set by Modify.
            return m_DataAccess.Update(Target);
        }

        #endregion

        #region Erase()

        /// <summary>
        /// システムユーザーメールアカウントを削除する
        /// </summary>
        public void Erase()
        {
            // Keyでの削除
            m_DataAccess.Delete(Target);
        }


        #endregion

        #region Find()

        /// <summary>
        /// 検索条件に一致する値を取得する
        /// </summary>
        /// <returns>検索条件に一致したシステムユーザーメールアカウント</returns>
        public List<BECommonSystemUserMailAccount> Find()
        {
            // 条件検索をする
            return m_DataAccess.Select(Condition);
        }

        #endregion

        #region Unlock(int id)

        /// <summary>
        /// 排他解除する
        /// </summary>
        /// <param name="id">取得するシステムユーザーメールアカウントのキー</param>
        public BusinessResult Unlock(int id)
        {
            // ロック情報を使用して、ロック解除
            BEExclusiveRecord beExclusiveRecord = new BEExclusiveRecord();
            // The record passed on carries only the id and this context's fixed lock name; no
            // other field is set.
            beExclusiveRecord.Id = id;
            beExclusiveRecord.Name = this.LockName;

            // The exclusive record component's result is returned unchanged.
            return m_BCExclusiveRecord.Unlock(beExclusiveRecord);
        }

        #endregion

        #region SetOpLogDetail(BECommonSystemUserMailAccount beTarget)

        /// <summary>
        /// デフォルトの操作ログの詳細情報を設定する
        /// </summary>
        /// <param name="beTarget">取得・作成したシステムユーザーメールアカウント</param>
        public void SetOpLogDetail(BECommonSystemUserMailAccount beTarget)
        {
            // When Source is null a new empty entity stands in, so SetDetailsByEntity never
            // receives null as its first argument.
            BECommonSystemUserMailAccount beSource = (Source != null) ? Source : new BECommonSystemUserMailAccount();

            // 操作ログの詳細ユーザーエンティティを設定
            m_Context.CurrentOpLog.SetDetailsByEntity(beSource, beTarget);
        }

        #endregion

        #endregion
    }
}
