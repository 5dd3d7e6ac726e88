using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 取得した業務エンティティと、取得時に取った排他レコードを返すビジネス結果です。
    /// </summary>
    [Serializable]
    public class BusinessEntityWithLockResult<T> : BusinessEntityResult<T>
    {
        /// <summary>取得時に取った排他レコード。ロックしなかったときは null。</summary>
        public BEExclusiveRecord ExclusiveRecord { get; set; }

        /// <summary>同じ利用者が既に持っていたロックを取り直したとき true。</summary>
        public bool IsRepeatedLock { get; set; }
    }
}
