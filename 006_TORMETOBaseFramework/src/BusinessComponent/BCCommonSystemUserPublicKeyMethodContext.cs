/*
 * Method context for system-user public key records. It holds the typed Target, Source and
 * Condition entities and turns them into data-access insert, update, delete and select calls.
 * Retrieve loads an existing record into Source from a three-part key, and SetOpLogDetail then
 * compares Source with a given entity in the current operation log. Unlock releases an
 * exclusive-record lock stored under this context's LockName. The call context, data access and
 * exclusive-record component are each obtained once, when the instance is created.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザー公開鍵のメソッドコンテキストクラスです。
    /// このクラスは外部からの参照を許可していません。
    /// </summary>
    internal class BCCommonSystemUserPublicKeyMethodContext : BCMultipleKeyEntityMethodContext
    {
        /// <summary>
        /// Captured when the instance is created. SetOpLogDetail writes to this context's
        /// CurrentOpLog, not to one fetched later.
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// システムユーザー公開鍵を操作するためのデータアクセスです。
        /// </summary>
        private TORMETO.BaseFramework.DataAccess.DACommonSystemUserPublicKey m_DataAccess
            = TORMETO.BaseFramework.DataAccess.DACommonFactory.Instance.CreateDACommonSystemUserPublicKey();

        /// <summary>
        /// 排他レコードを操作するためのビジネスコンポーネントです。
        /// </summary>
        private IBCExclusiveRecord m_BCExclusiveRecord = BCCommonFactory.Instance.CreateBCExclusiveRecord();

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BCCommonSystemUserPublicKeyMethodContext()
            : base()
        {
        }

        /// <summary>
        /// 結果格納先のBusinessResultオブジェクトを指定するコンストラクタです。
        /// </summary>
        /// <param name="result"></param>
        public BCCommonSystemUserPublicKeyMethodContext(BusinessResult result)
            : base(result)
        {
        }
        #endregion
        #region プロパティ

        /// <summary>
        /// エンティティ名のプロパティです。
        /// </summary>
        public override string EntityName {
            get { return "システムユーザー公開鍵"; }
        }

        /// <summary>
        /// テーブル名を取得します．
        /// </summary>
        public string MasterName { get { return "システムユーザー公開鍵"; } }

        /// <summary>
        /// ロック名のプロパティです。
        /// </summary>
        public override string LockName
        {
            // Unlock stamps this fixed name on the exclusive record it releases.
            get { return ("Common_Global_SystemUserPublicKey"); }
        }

        /// <summary>
        /// 処理対象のシステムユーザー公開鍵を操作するために使われるプロパティです。
        /// </summary>
        public BECommonSystemUserPublicKey Target
        {
            // The typed accessors cast the base properties, so a base value of another entity type
            // throws InvalidCastException on read.
            get { return (BECommonSystemUserPublicKey)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// 処理起点のシステムユーザー公開鍵を操作するために使われるプロパティです。
        /// </summary>
        public BECommonSystemUserPublicKey Source
        {
            get { return (BECommonSystemUserPublicKey)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// システムユーザー公開鍵の検索条件を操作するために使われるプロパティです。
        /// </summary>
        public BECommonSystemUserPublicKeyCondition Condition
        {
            get { return (BECommonSystemUserPublicKeyCondition)base.Condition; }
            set { base.Condition = value; }
        }


        #endregion
        #region メソッド

        /// <summary>
        /// 指定したシステムユーザー公開鍵情報を登録します。
        /// </summary>
        public BECommonSystemUserPublicKey Create()
        {
            // Create, Modify, Erase and Find pass the current Target or Condition straight to the
            // data access, with no checks of their own.
            return m_DataAccess.Insert(Target);
        }

        /// <summary>
        /// 指定したシステムユーザー公開鍵情報を修正します。
        /// </summary>
        public BECommonSystemUserPublicKey Modify()
        {
            return m_DataAccess.Update(Target);
        }

        /// <summary>
        /// 指定したシステムユーザー公開鍵情報を削除します。
        /// </summary>
        public void Erase()
        {
            m_DataAccess.Delete(Target);
        }

        /// <summary>
        /// 指定した検索条件に該当するシステムユーザー公開鍵情報を取得します。
        /// </summary>
        public List<BECommonSystemUserPublicKey> Find()
        {
            return m_DataAccess.Select(Condition);
        }

        /// <summary>
        /// 指定した条件でシステムユーザー公開鍵情報の存在を検証する。
        /// </summary>
        public override bool Retrieve(MultipleKey multipleKey, bool forUpdate)
        {

            BECommonSystemUserPublicKeyCondition beCondition
                = new BECommonSystemUserPublicKeyCondition();
            // Key mapping: StringKey1 is the system user ID, StringKey2 the SID and StringKey3 the
            // computer ID, each matched by equality.
            beCondition.SystemUserId.SetEqual(multipleKey.StringKey1);
            beCondition.Sid.SetEqual(multipleKey.StringKey2);
            beCondition.ComputerId.SetEqual(multipleKey.StringKey3);

            // A null list and an empty list both leave Source null, so Retrieve returns false.
            // With several matches, the first becomes Source.
            Source = m_DataAccess.Select(beCondition)?.FirstOrDefault();

            return (Source != null);
        }

        /// <summary>
        /// システムユーザー公開鍵のロックを解除します。
        /// </summary>
        public BusinessResult Unlock(int id)
        {
            // Only Id and Name are set. For example, id 5 asks to unlock the record with Id 5
            // under the name Common_Global_SystemUserPublicKey.
            BEExclusiveRecord bEExclusiveRecord = new BEExclusiveRecord();
            bEExclusiveRecord.Id = id;
            bEExclusiveRecord.Name = LockName; // ロック名
            return m_BCExclusiveRecord.Unlock(bEExclusiveRecord);
        }
        #endregion
        #region オペレーションログ情報
        /// <summary>
        /// オペレーションログ情報の変更詳細をビジネスエンティティを用いて取得します。
        /// </summary>
        /// <param name="beTarget"></param>
        public void SetOpLogDetail(BECommonSystemUserPublicKey beTarget)
        {
            // When nothing was retrieved, beTarget is compared against a newly created entity
            // instead of a prior record.
            var beSource = Source ?? new BECommonSystemUserPublicKey();
            m_Context.CurrentOpLog.SetDetailsByEntity(beSource, beTarget);
        }
        #endregion
    }
}
