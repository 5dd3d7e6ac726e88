using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他制御レコードの検索条件です。指定しない項目は絞り込みません。
    /// </summary>
    [Serializable]
    public class BEExclusiveRecordCondition : BusinessEntityBase
    {
        public BEExclusiveRecordCondition()
        {
            this.TargetMultipleKeyList = new List<MultipleKey>();
        }

        public string Name { get; set; }
        public string UserId { get; set; }

        /// <summary>このキーと完全に一致するロック。null なら絞り込みません。</summary>
        public MultipleKey TargetMultipleKey { get; set; }

        /// <summary>このいずれかのキーのロック。空なら絞り込みません。</summary>
        public List<MultipleKey> TargetMultipleKeyList { get; set; }

        /// <summary>一般の利用者にも他の利用者のロックを見せるとき true。</summary>
        public bool OtherVisibleForNormalUser { get; set; }

        /// <summary>ロックしている利用者の名前を付けるとき true。</summary>
        public bool WithUserName { get; set; }

        /// <summary>利用者名を付けるときに使う、取得済みのシステムユーザー。</summary>
        public List<BECommonSystemUser> SystemUsersCache { get; set; }
        public int AppId { get; set; }
        public int Id { get; set; }
    }
}
