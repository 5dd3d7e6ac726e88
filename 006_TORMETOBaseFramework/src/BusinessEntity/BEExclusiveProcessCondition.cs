using System;

namespace TORMETO.BaseFramework
{
    /// <summary>排他制御プロセスの検索条件です。null の項目は絞り込みません。</summary>
    [Serializable]
    public class BEExclusiveProcessCondition : BusinessEntityBase
    {
        public int? Id { get; set; }
        public string AppId { get; set; }
        public string ProgramId { get; set; }
        public string UserId { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }

        /// <summary>どの項目も指定がないとき true。</summary>
        public bool IsEmpty()
        {
            return !this.Id.HasValue && string.IsNullOrEmpty(this.AppId) && string.IsNullOrEmpty(this.ProgramId)
                && string.IsNullOrEmpty(this.UserId) && string.IsNullOrEmpty(this.ComputerName) && string.IsNullOrEmpty(this.DataArea);
        }
        public bool OtherVisibleForNormalUser { get; set; }
        public string SystemUsersCache { get; set; }
        public bool WithUserName { get; set; }
    }
}
