/*
 * Holds a named group of account items as a serializable entity with an integer ID, a name and the
 * IDs of the member accounts. The constructor starts the name and the ID list empty rather than
 * null, so callers can read Name or add to KmkIdList straight away.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目グループ（名前を付けた勘定科目の集まり）です。
    /// </summary>
    [Serializable]
    public class BEKmkGroup : BusinessEntityBase
    {
        public BEKmkGroup()
        {
            this.Name = string.Empty;
            this.KmkIdList = new List<int>();
        }

        /// <summary>ID</summary>
        public int Id { get; set; }

        /// <summary>名称</summary>
        public string Name { get; set; }

        /// <summary>グループに含まれる勘定科目の ID</summary>
        public List<int> KmkIdList { get; set; }
    }
}
