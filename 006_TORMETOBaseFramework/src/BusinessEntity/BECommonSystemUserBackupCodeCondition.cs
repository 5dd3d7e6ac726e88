using System;

namespace TORMETO.BaseFramework
{
    /// <summary>システムユーザーのバックアップコードの検索条件です。null の項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserBackupCodeCondition : BusinessEntityBase
    {
        public string SystemUserId { get; set; }
        public string Code { get; set; }
    }
}
