using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// マルチキーをキーとするエンティティをターゲットとする単票操作メソッドへの情報を格納しBCに渡すためのコンテキストクラスを表します。
    /// </summary>
    [Serializable]
    public abstract class BCMultipleKeyEntityMethodContext : BCMethodContext
    {
        /// <summary>
        /// Starts as Empty rather than null, so the Empty comparison in GetTargetMultipleKey works
        /// on a new context.
        /// </summary>
        private MultipleKey m_TargetMultipleKey = MultipleKey.Empty;

        /// <summary>
        /// <see cref="BCMultipleKeyEntityMethodContext"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        protected BCMultipleKeyEntityMethodContext() { }

        /// <summary>
        /// 指定した BusinessResult オブジェクトを格納するために、<see cref="BCMultipleKeyEntityMethodContext"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">単票操作メソッドの戻り値となる BusinessResult オブジェクトを指定します。</param>
        protected BCMultipleKeyEntityMethodContext(BusinessResult result) : base(result) { }

        /// <summary>
        /// 単票操作対象エンティティを特定するマルチキーを取得または設定します。
        /// </summary>
        public MultipleKey TargetMultipleKey
        {
            get { return m_TargetMultipleKey; }
            set { m_TargetMultipleKey = value; }
        }

        /// <summary>
        /// 呼び出し元でセットされた、マスタ ID の型が IEntityMultipleKey を実装した場合に True が返却されます。
        /// </summary>
        public bool SupportMultipleKey
        {
            get
            {
                // Only the entity's interface is checked. An explicit TargetMultipleKey alone does
                // not enable retrieval.
                if (Target is IEntityMultipleKey)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// TargetMultipleKey プロパティを値を参照する代わりに MultipleKey を返します。
        /// </summary>
        protected internal MultipleKey GetTargetMultipleKey()
        {
            var result = TargetMultipleKey;

            // エンティティ参照 ID (複数キー)(明示的な ID でない場合)
            if(result == MultipleKey.Empty)
            {
                if(Target is IEntityMultipleKey multiKey)
                {
                    result = multiKey.MultipleKey;
                }
            }

            return result;
        }

        /// <summary>
        /// 指定されたマルチキーで特定されたエンティティ・オブジェクトのロードを要請し、実際にロードされた場合は true、それ以外の場合は false を返します。
        /// </summary>
        /// <param name="multipleKey">Source に読み込む対象のエンティティを特定できる MultipleKey。</param>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、ロックを獲得しない場合は false を指定します。</param>
        /// <returns>エンティティ・オブジェクトがロードされた場合は true、それ以外の場合は false。</returns>
        public virtual bool Retrieve(MultipleKey multipleKey, bool forUpdate)
        {
            // The base reports "not loaded"; derived contexts must override it.
            return false;
        }

        /// <summary>
        /// 派生クラスが指定するエンティティの参照を要請し、実際に正しくデータ格納領域からロードされた場合は true、それ以外の場合は false を返します。
        /// </summary>
        /// <param name="forUpdate">Source の読み込みと同時にロックを獲得するには true、それ以外の場合は false を指定します。</param>
        /// <returns>Target に指定されたマルチキーで特定されるエンティティを正しくデータ格納領域からロードできた場合は true。</returns>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            // A preloaded Source short-circuits loading, so no lock is taken even if forUpdate is
            // true.
            if(Source != null)
            {
                return true;
            }

            bool result = false;

            // Without an IEntityMultipleKey target this returns false, even if TargetMultipleKey
            // is set.
            if(SupportMultipleKey)
            {
                var key = GetTargetMultipleKey();
                result = Retrieve(key, forUpdate);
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
        /// 排他レコードを解除します。
        /// </summary>
        public override void Unlock()
        {
            if (LockResult == null || LockResult.Status == BusinessStatus.Fail)
            {
                return;
            }

            // A repeated lock is left in place, because the first lock for this user and program
            // still owns it.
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
