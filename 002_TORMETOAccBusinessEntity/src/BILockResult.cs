/*
 * Result types for lock requests. The base carries a list of lock entities, and two derived types
 * add a list of sub-account or main-account entities. Each constructor leaves every list non-null
 * and empty.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ロック取得結果BE
    /// </summary>
    [Serializable()]
    public class BILockResult : BusinessResult
    {
        /// <summary>
        /// ロックエンティティリスト
        /// </summary>
        public List<BELock> BELockList { get; set; }

        public BILockResult()
        {
            this.BELockList = new List<BELock>();
        }
    }

    /// <summary>
    /// 補助ロック取得結果BE
    /// </summary>
    [Serializable()]
    public class BILockHojoResult : BILockResult
    {
        /// <summary>
        /// 補助エンティティリスト
        /// </summary>
        public List<BEHojo> BEHojoList { get; set; }

        public BILockHojoResult()
        {
            // The base constructor has already run and created BELockList, so this line replaces
            // it with another empty list and the outcome is the same. The same holds in
            // BILockKmkResult.
            this.BELockList = new List<BELock>();
            this.BEHojoList = new List<BEHojo>();
        }
    }

    /// <summary>
    /// 科目ロック取得結果BE
    /// </summary>
    [Serializable()]
    public class BILockKmkResult : BILockResult
    {
        /// <summary>
        /// 科目エンティティリスト
        /// </summary>
        public List<BEKmk> BEKmkList { get; set; }

        public BILockKmkResult()
        {
            this.BELockList = new List<BELock>();
            this.BEKmkList = new List<BEKmk>();
        }
    }
}
