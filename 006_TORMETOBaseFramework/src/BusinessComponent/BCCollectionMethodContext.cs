/*
 * Carries a list of entities or keys for a multi-record business operation, loads the matching
 * records, and takes or releases one batch lock over them. The caller fills Targets or TargetKeys.
 * RetrieveHelper and GetLockTargetKeys both give TargetKeys priority and otherwise convert each
 * entry of Targets, throwing InvalidOperationException when both are empty. Conversions that
 * cannot be inferred from IMasterIntId, IMasterStringId or IEntityMultipleKey are left to derived
 * classes through the virtual ConvertToKey and ConvertToMultipleKey overloads. BatchLock stores
 * its outcome in the inherited LockResult, which ExclusiveRecords, ExpandExclusiveRecords and
 * BatchUnlock read afterwards, so they only report records after a BatchLock that locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 複数件処理メソッドへの情報を格納し単票処理メソッドに渡すためのコンテキストクラスを表します。
    /// </summary>
    [Serializable]
    public class BCCollectionMethodContext<TEntity, TKey> : BCMethodContext
        , ICollectionMethodContext<TEntity, TKey>, ICollectionMethodContext<TEntity>, IBatchLockMethodContext, ISupportBatchLock
    {
        /// <summary>
        /// BCExclusiveRecordオブジェクトを取得します。
        /// </summary>
        private IBCExclusiveRecord BCExclusiveRecord { get; }

        /// <summary>
        /// <see cref="BCCollectionMethodContext&lt;TEntity, TKey&gt;"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BCCollectionMethodContext()
            : this(new BusinessResult()) { }

        /// <summary>
        /// 指定した BusinessResult オブジェクトを格納するために、<see cref="BCCollectionMethodContext&lt;TEntity, TKey&gt;"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">単票処理メソッドの戻り値となる BusinessResult オブジェクトを指定します。</param>
        public BCCollectionMethodContext(BusinessResult result)
            : this(result, null) { }

        /// <summary>
        /// Takes an exclusive-record component to use for locking. When bcExclusiveRecord is null,
        /// BatchLock and BatchUnlock each create a fresh one from BCCommonFactory at call time
        /// instead.
        /// </summary>
        public BCCollectionMethodContext(BusinessResult result, IBCExclusiveRecord bcExclusiveRecord) : base(result)
        {
            BCExclusiveRecord = bcExclusiveRecord;
        }

        /// <summary>
        /// 呼び出し元にて入力された単票操作メソッド対象のBPEntityオブジェクトの一覧を取得または設定します。
        /// </summary>
        public List<TEntity> Targets { get; set; }

        /// <summary>
        /// 呼び出し元にて入力された単票操作メソッド対象のBEEntityオブジェクトの一覧を取得または設定します。
        /// </summary>
        public List<TEntity> Sources { get; set; }

        /// <summary>
        /// 呼び出し元にて入力された単票操作対象エンティティのキー値の一覧を取得または設定します。
        /// </summary>
        public List<TKey> TargetKeys { get; set; }

        /// <summary>
        /// 目的の TEntity 型の複数件のオブジェクトのロードを要請し、実際にデータ格納領域からロードされた場合は true、それ以外の場合は false を返します。
        /// TargetKeys または Targets の情報に基づいて Sources の情報を読み込みます。
        /// </summary>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、それ以外の場合は false を指定します。</param>
        /// <returns>目的の TEntity 型の複数件のオブジェクトが正しくロードされた場合は true、それ以外の場合は false。</returns>
        public virtual bool Retrieve(List<TKey> keys, bool forUpdate)
        {
            // The base version loads nothing and reports failure, so RetrieveHelper yields false
            // unless a derived class overrides this to fill Sources from the given keys.
            return false;
        }

        /// <summary>
        /// 目的の TEntity 型の複数件のオブジェクトのロードを要請し、実際にデータ格納領域からロードされた場合は true、それ以外の場合は false を返します。
        /// TargetKeys または Targets の情報に基づいて Sources の情報を読み込みます。
        /// サポートされないメソッドの場合は、単に true を返却するのみです。
        /// </summary>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、それ以外の場合は false を指定します。</param>
        /// <returns>目的の TEntity 型の複数件のオブジェクトが正しくロードされた場合は true、それ以外の場合は false。</returns>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            // MEMO: ブロック対象がエンティティかキーかの違いだけであり、本質的な違いはない。

            if (Sources != null)
            {
                // A non-null Sources, even an empty list, counts as already loaded. In that case
                // Retrieve is not called, so nothing is requested with forUpdate either.
                return true;
            }

            // 初期入力がエンティティかキーかを判定する
            int targetKeysCount = TargetKeys?.Count ?? 0;
            int targetCount = Targets?.Count ?? 0;

            // Null and empty lists are treated alike. With neither keys nor entities there is
            // nothing to load, and this is reported as a caller error rather than as false.
            if (targetKeysCount <= 0 && targetCount <= 0)
            {
                throw new InvalidOperationException(
                    "呼び出し元によって業務エンティティまたはそのキーの一覧が入力されていません。"
                );
            }

            // 初期入力がエンティティ一覧だった場合は、エンティティ一覧をもとにキーの一覧を作成する。
            // 初期入力がキーの一覧だった場合は、MEMO を参照のこと。
            // MEMO: 明示的に TargetKeys を利用する機会はあまり無いかもしれないが、明示できるようにしておく。
            List<TKey> keys;
            // TargetKeys wins whenever it has entries and Targets is then ignored. For example, 3
            // keys plus 5 entities loads only the 3 keys.
            if (0 < targetKeysCount)
            {
                keys = TargetKeys;
            }
            else
            {
                // Keys are built in Targets order, one per entity, so duplicate entities give
                // duplicate keys. An exception from ConvertToKey propagates and aborts the load.
                keys = new List<TKey>(targetCount);
                foreach (var selector in Targets)
                {
                    keys.Add(ConvertToKey(selector));
                }
            }

            return Retrieve(keys, forUpdate);
        }

        /// <summary>
        /// エンティティからキーに変換するメソッドです。
        /// IMasterIntId、IMasterStringId、IEntityMultipleKeyは変換方法が自明です。
        /// それ以外の場合は、継承側で override してください。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual TKey ConvertToKey(TEntity entity)
        {
            object id = null;
            // The checks run in this order, so an entity implementing both IMasterIntId and
            // IMasterStringId yields its int Id.
            if (entity is IMasterIntId intId)
            {
                id = intId.Id;
            }
            else if (entity is IMasterStringId stringId)
            {
                id = stringId.Id;
            }
            else if (entity is IEntityMultipleKey multierkey)
            {
                id = multierkey.MultipleKey;
            }
            // When no interface matched, or the chosen Id is null, control falls through to the
            // NotImplementedException below.
            if (id != null)
            {
                // The cast succeeds only when TKey matches the runtime type of id or is a base of
                // it. An int Id with TKey of long throws InvalidCastException.
                return (TKey)id;
            }

            // 上記の以外の場合はキーへの変換方法が自明ではないので、継承側で override してもらう。
            throw new NotImplementedException("TEntity 型から TKey 型への変換方法が不明です。");
        }

        /// <summary>
        /// この単票操作にて取得した排他レコードリストを取得します。
        ///  PermitLock メソッドの呼び出し後に本オブジェクトを参照する事を想定しています。
        /// </summary>
        /// <returns>ロックを獲得していない場合は null。</returns>
        public virtual List<BEExclusiveRecord> ExclusiveRecords
        {
            get
            {
                // A missing, failed or non-locking outcome all return null, so null alone does not
                // tell whether BatchLock was ever called.
                if ((LockResult == null) || (LockResult.Status == BusinessStatus.Fail))
                {
                    return null;
                }

                if (!LockResult.IsLocked)
                {
                    return null;
                }
                return LockResult.LockedRecords;
            }
        }

        /// <summary>
        /// この単票操作にて取得した展開排他レコードリストを取得します。
        ///  PermitLock メソッドの呼び出し後に本オブジェクトを参照する事を想定しています。
        /// </summary>
        /// <returns>ロックを獲得していない場合は null。</returns>
        public virtual List<BEExclusiveRecord> ExpandExclusiveRecords
        {
            get
            {
                if ((LockResult == null) || (LockResult.Status == BusinessStatus.Fail))
                {
                    return null;
                }

                if (!LockResult.IsLocked)
                {
                    return null;
                }
                // Even after a successful lock this list can be null. BatchUnlock checks for that
                // before adding it.
                return LockResult.ExpandLockedRecords;
            }
        }

        /// <summary>
        /// 排他制御対象のキー値を取得します。
        /// </summary>
        /// <returns></returns>
        public virtual List<MultipleKey> GetLockTargetKeys()
        {
            // MEMO: 現状は TargetKeys で統一しても問題ない。

            // 初期入力がエンティティかキーかを判定する
            int targetKeysCount = TargetKeys?.Count ?? 0;
            int targetCount = Targets?.Count ?? 0;

            // Same input rule and priority as RetrieveHelper: TargetKeys first, then Targets, and
            // neither means InvalidOperationException.
            if (targetKeysCount <= 0 && targetCount <= 0)
            {
                throw new InvalidOperationException(
                    "呼び出し元によって業務エンティティまたはそのキーの一覧が入力されていません。"
                );
            }

            List<MultipleKey> lockTargetKeys;
            if (0 < targetKeysCount)
            {
                lockTargetKeys = new List<MultipleKey>(targetKeysCount);
                foreach (var key in TargetKeys)
                {
                    // The key's runtime type decides the conversion. An int or string maps
                    // straight to a MultipleKey, and a short is widened to int (7 becomes the int
                    // key 7). Any other type goes to the TKey overload of ConvertToMultipleKey,
                    // which throws unless overridden.
                    if (key is int)
                    {
                        lockTargetKeys.Add(new MultipleKey(Convert.ToInt32(key)));
                    }
                    else if (key is short)
                    {
                        lockTargetKeys.Add(new MultipleKey((int)Convert.ToInt16(key)));
                    }
                    else if (key is string)
                    {
                        lockTargetKeys.Add(new MultipleKey(Convert.ToString(key)));
                    }
                    else
                    {
                        lockTargetKeys.Add(ConvertToMultipleKey(key));
                    }
                }
            }
            else
            {
                lockTargetKeys = new List<MultipleKey>(targetCount);
                foreach (var entity in Targets)
                {
                    // For entities, IMasterIntId is checked before IMasterStringId. Entities with
                    // neither reach the TEntity overload, which accepts IEntityMultipleKey and
                    // otherwise throws.
                    if (entity is IMasterIntId intId)
                    {
                        lockTargetKeys.Add(new MultipleKey(intId.Id));
                    }
                    else if (entity is IMasterStringId stringId)
                    {
                        lockTargetKeys.Add(new MultipleKey(stringId.Id));
                    }
                    else
                    {
                        lockTargetKeys.Add(ConvertToMultipleKey(entity));
                    }
                }
            }
            return lockTargetKeys;
        }

        /// <summary>
        /// キーからMultipleKeyに変換するメソッドです。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected virtual MultipleKey ConvertToMultipleKey(TKey key)
        {
            // マルチキーへの変換方法が自明ではないので、継承側で override してもらう。
            throw new NotImplementedException("TKey 型から MultipleKey 型への変換方法が不明です。");
        }

        /// <summary>
        /// エンティティからキーに変換するメソッドです。
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual MultipleKey ConvertToMultipleKey(TEntity entity)
        {
            if (!(entity is IEntityMultipleKey multierkey))
            {
                // マルチキーへの変換方法が自明ではないので、継承側で override してもらう。
                throw new NotImplementedException("TEntity 型から MultipleKey 型への変換方法が不明です。");
            }
            return multierkey.MultipleKey;
        }

        /// <summary>
        /// The base returns null, and BatchLock passes that value unchanged to BatchLock3. Derived
        /// classes can override this to supply detail strings.
        /// </summary>
        public virtual List<string> GetLockDetailsList() => null;

        /// <summary>
        /// 指定したMultipleKeyで排他ロックを行うメソッド。
        /// </summary>
        /// <param name="targetKeys"></param>
        /// <returns></returns>
        public virtual bool BatchLock(List<MultipleKey> targetKeys, BatchLockBehavior behavior)
        {
            // An empty list is not rejected and is handed to BatchLock3 as is.
            if (targetKeys == null)
            {
                throw new ArgumentNullException(nameof(targetKeys));
            }

            BEExclusiveRecord beExclusiveRecord = new BEExclusiveRecord();
            beExclusiveRecord.Name = LockName;
            List<string> lockDetailsList = GetLockDetailsList();
            // The component given to the constructor is preferred. Otherwise a new one is created
            // for this call only.
            IBCExclusiveRecord bcExclusiveRecord = BCExclusiveRecord ?? BCCommonFactory.Instance.CreateBCExclusiveRecord();
            // LockResult is overwritten, so a second BatchLock replaces the earlier outcome and
            // BatchUnlock then only knows the latest one.
            LockResult = bcExclusiveRecord.BatchLock3(beExclusiveRecord, targetKeys, lockDetailsList, behavior);

            // Success alone is not enough: a successful call whose IsLocked is false also returns
            // false.
            if (LockResult.Status == BusinessStatus.Success && LockResult.IsLocked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 一括ロックを解除するメソッド。BatchLockを使わずに取得した一括ロックに対して使用することはできない。
        /// </summary>
        public virtual void BatchUnlock()
        {
            // Nothing is released when no lock was requested, the request failed, or it ended
            // without a lock.
            if (LockResult == null || LockResult.Status == BusinessStatus.Fail)
            {
                return;
            }

            if (!LockResult.IsLocked)
            {
                return;
            }

            List<BEExclusiveRecord> beExclusiveRecords = new List<BEExclusiveRecord>();

            // 再ロックの場合は最初にロックしたので、解除対象に含めない。
            if (!LockResult.IsRepeatedLock)
            {
                // 同一ユーザ、かつ、同一プログラムで２回目のロックを行う場合、再ロックとして扱う。
                // そのため、２回目のロックの場合は解除対象にしない。
                beExclusiveRecords.AddRange(LockResult.LockedRecords);
            }

            // Expanded records are released even when the main records were a repeated lock and
            // were skipped above.
            if (LockResult.ExpandLockedRecords != null)
            {
                beExclusiveRecords.AddRange(LockResult.ExpandLockedRecords);
            }

            // The unlock call is skipped when there is nothing to release, for example a repeated
            // lock with no expanded records.
            if (beExclusiveRecords.Any())
            {
                IBCExclusiveRecord bcExclusiveRecord = BCExclusiveRecord ?? BCCommonFactory.Instance.CreateBCExclusiveRecord();
                bcExclusiveRecord.BatchUnlock(beExclusiveRecords);
            }
        }
    }
}
