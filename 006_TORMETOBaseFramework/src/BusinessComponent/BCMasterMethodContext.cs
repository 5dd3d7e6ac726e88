using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// マスタエンティティをターゲットとする単票操作メソッドへの情報を格納し BC に渡すためのコンテキストクラスの派生クラスが実装するインターフェイスを表します。
    /// </summary>
    [Serializable]
    public abstract class BCMasterMethodContext : BCMethodContext
    {
        /// <summary>
        ///  <see cref="BCMasterMethodContext"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        protected BCMasterMethodContext() { }

        /// <summary>
        /// 指定した BusinessResult オブジェクトを格納するために、<see cref="BCMasterMethodContext"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">単票操作メソッドの戻り値となる BusinessResult オブジェクトを指定します。</param>
        protected BCMasterMethodContext(BusinessResult result) : base(result) { }

        /// <summary>
        /// Null until a caller sets it. An empty string is treated the same as null by every check
        /// in this class.
        /// </summary>
        private string m_TargetStringId;

        /// <summary>
        /// 呼び出し元にて入力された単票操作対象エンティティの参照 ID を取得または設定します。
        /// </summary>
        public virtual string TargetStringId
        {
            get { return m_TargetStringId; }
            set { m_TargetStringId = value; }
        }

        #region Helper Method

        /// <summary>
        /// エンティティ参照 ID が格納されているかどうかを示す値を取得します。
        /// TargetId と TargetStringId のどちらかに値を持っているか確認します。
        /// </summary>
        public bool IsTargetIdExist
        {
            get
            {
                // Only a positive TargetId counts, so zero or a negative id with an empty
                // TargetStringId means no explicit id.
                return 0 < TargetId || !string.IsNullOrEmpty(TargetStringId);
            }
        }

        /// <summary>
        /// 呼び出し元でセットされた、マスタ ID の型が IMasterIntId を実装した場合に True が返却されます。
        /// </summary>
        public bool SupportIntId
        {
            get
            {
                // A positive explicit id decides the int path even if Target carries a string id.
                if (0 < TargetId)
                {
                    return true;
                }

                // Without an explicit id, the int path is chosen only when the Target entity
                // itself implements IMasterIntId.
                if (Target is IMasterIntId)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 呼び出し元でセットされた、マスタ ID の型が IMasterStringId を実装した場合に True が返却されます。
        /// </summary>
        public bool SupportStringId
        {
            get
            {
                // The string path is only considered by callers after SupportIntId is false, so a
                // string id is ignored whenever an int id is available.
                if (!string.IsNullOrEmpty(TargetStringId))
                {
                    return true;
                }

                if (Target is IMasterStringId)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        /// <summary>
        /// 目的のマスタ エンティティのオブジェクトの名前を取得します。
        /// </summary>
        public virtual string MasterName
        {
            get
            {
                return EntityName;
            }
        }

        /// <summary>
        /// 目的の文字型の参照 ID で特定されたマスタ エンティティのオブジェクトのロードを要請し、実際にロードされた場合は true、それ以外の場合は false を返します。
        /// </summary>
        /// <param name="id">Source に読み込む対象のマスタを特定できる文字列型 ID。Id プロパティの値が指定されます。</param>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、ロックを獲得しない場合は false を指定します。</param>
        /// <returns>マスタ エンティティのオブジェクトがロードされた場合は true、それ以外の場合は false。</returns>
        public virtual bool Retrieve(string id, bool forUpdate)
        {
            // The base reports "not loaded"; a derived master context must override it before
            // string-id loading can succeed.
            return false;
        }

        /// <summary>
        /// TargetId プロパティを値を参照する代わりに ID を返すメソッド。
        /// 呼び出し元の開発者がこのメソッドをオーバーライドすることで、
        /// TargetId プロパティに依存せずに TargetId として返す値を自由に制御することができる。
        /// このメソッドはフレームワーク内部で利用されるメソッドのため、開発者は特別な理由がない限り使用を控えるべき。
        /// また、このメソッドが必要となる処理がフレームワーク内部に存在しないため、フレームワーク側でオーバーライドする箇所は存在しない。
        /// </summary>
        /// <returns></returns>
        protected internal override int GetTargetId()
        {
            // A positive TargetId is returned unchanged; only zero or a negative value falls back
            // to the entity id.
            var id = TargetId;

            // エンティティ参照 ID (明示的な ID でない場合)
            if (id <= 0)
            {
                if (Target is IMasterIntId intId)
                {
                    // A Target without IMasterIntId leaves the non-positive TargetId as the
                    // result.
                    id = intId.Id;
                }
            }

            return id;
        }

        /// <summary>
        /// TargetStringId プロパティの値を参照する代わりに ID を返すメソッド。
        /// 呼び出し元の開発者がこのメソッドをオーバーライドすることで、
        /// TargetStringId プロパティに依存せずに TargetStringId として返す値を自由に制御することができる。
        /// このメソッドはフレームワーク内部で利用されるメソッドのため、開発者は特別な理由がない限り使用を控えるべき。
        /// また、このメソッドが必要となる処理がフレームワーク内部に存在しないため、フレームワーク側でオーバーライドする箇所は存在しない。
        /// </summary>
        /// <returns></returns>
        protected internal virtual string GetTargetStringId()
        {
            // An explicit string id is used only when it is non-empty; otherwise the id comes from
            // Target.
            var id = TargetStringId;

            // エンティティ参照 ID (明示的な ID でない場合)
            if (string.IsNullOrEmpty(id))
            {
                if (Target is IMasterStringId stringId)
                {
                    // This may still be null or empty if Target has no string id, and callers
                    // receive that value unchanged.
                    id = stringId.Id;
                }
            }

            return id;
        }

        /// <summary>
        /// マスタの参照を要請し、実際に正しくデータ格納領域からロードされた場合は true、それ以外の場合は false を返します。
        /// エンティティ参照 ID に基づいて Source の情報を読み込みます。
        /// サポートされないメソッドの場合は、単に true を返却するのみです。
        /// </summary>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、それ以外の場合は false を指定します。</param>
        /// <returns>Target に指定されたマスタ エンティティを正しくデータ格納領域からロードできた場合は true。</returns>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            // A preloaded Source short-circuits loading, so no lock is taken even if forUpdate is
            // true.
            if (Source != null)
            {
                return true;
            }

            // When neither id kind is available the result stays false, meaning nothing was
            // loaded.
            bool result = false;

            // The int id wins when both kinds are available, matching SupportIntId's order.
            if (SupportIntId)
            {
                var id = GetTargetId();
                result = Retrieve(id, forUpdate);
            }
            else if (SupportStringId)
            {
                var id = GetTargetStringId();
                result = Retrieve(id, forUpdate);
            }

            return result;
        }

        /// <summary>
        /// 排他制御対象のマスタ ID を取得します。
        /// TargetId にセットされている場合は、TargetId の値を返します。
        /// TargetStringId にセットされている場合は、TargetStringId から Crc32 ID を自動生成して返します。
        /// TargetStringId が空欄の場合は、Target の特定メソッドを呼び出し、返却された値を返します。
        /// </summary>
        protected internal virtual int GetLockTargetId()
        {
            // Zero is returned when there is no usable id of either kind.
            int result = 0;

            // 排他制御対象のエンティティ ID を決定
            if (SupportIntId)
            {
                result = GetTargetId();
            }
            else if (SupportStringId)
            {
                // The string id is folded into an int with a CRC32 checksum, so two different
                // strings can map to the same lock id.
                result = Tool.ComputeCrc32Checksum(GetTargetStringId());
            }

            return result;
        }

        /// <summary>
        /// 排他制御対象のマスタのMultipleKey を取得します。
        /// TargetId にセットされている場合は、TargetId の値を返します。
        /// TargetStringId にセットされている場合は、TargetStringId の値を返します。
        /// TargetId、TargetStringId が空欄の場合は、Target の特定メソッドを呼び出し、返却された値を返します。
        /// </summary>
        protected internal virtual MultipleKey GetLockTargetKey()
        {
            MultipleKey result;

            if (SupportIntId)
            {
                // The int key goes through GetLockTargetId, so an override of that method also
                // changes the multiple key.
                result = new MultipleKey(GetLockTargetId());
            }
            else if (SupportStringId)
            {
                // The string key keeps the raw string rather than its checksum, unlike
                // GetLockTargetId.
                result = new MultipleKey(GetTargetStringId());
            }
            else
            {
                // With no usable id the key is MultipleKey.Empty rather than null.
                result = MultipleKey.Empty;
            }

            return result;
        }

        /// <summary>
        /// 指定された文字列型のコードに対して、格納されているかを取得します。
        /// </summary>
        /// <param name="code">格納対象を特定できる文字列型 ID。</param>
        /// <returns>エンティティが見つかった場合は true、見つからなかった場合は false。</returns>
        public virtual bool ExistByCode(string code)
        {
            // The base always reports "not found"; derived contexts override it.
            return false;
        }

        #region Lock & Unlock

        /// <summary>
        /// 排他レコードに記録するロック対象の詳細情報を取得します。
        /// </summary>
        /// <returns>ロック対象の詳細情報を表す文字列。</returns>
        public override string GetLockDetails()
        {
            // The entity's display text takes priority over the string id as the lock detail.
            if (Target is IMasterEntity entity)
            {
                return string.Format("{0}", entity.DisplayEntity);
            }

            // Without a master entity, the string id is used as the detail when one is available.
            if (SupportStringId)
            {
                return GetTargetStringId();
            }

            return base.GetLockDetails();
        }

        /// <summary>
        /// 排他レコードを解除します。
        /// </summary>
        public override void Unlock()
        {
            // Nothing is released when no lock was requested or the request failed.
            if (LockResult == null || LockResult.Status == BusinessStatus.Fail)
            {
                return;
            }

            // A repeated lock is left in place, because the first lock for this user and program
            // still owns it, unlike in the base Unlock.
            if (!LockResult.IsLocked || LockResult.IsRepeatedLock)
            {
                return;
            }

            // ロックを解除する対象の排他レコード ID を作成
            BEExclusiveRecord target = new BEExclusiveRecord();
            // Only the record Id is needed to identify the lock being released.
            target.Id = LockResult.LockedRecord.Id;

            // ロックの解除要求
            BCCommonFactory.Instance.CreateBCExclusiveRecord().Unlock(target);
        }
        #endregion
    }
}
