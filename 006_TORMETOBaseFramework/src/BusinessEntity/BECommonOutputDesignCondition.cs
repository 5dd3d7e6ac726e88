using System;

namespace TORMETO.BaseFramework
{
    /// <summary>出力デザインの目録の検索条件です。null の項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonOutputDesignCondition : BusinessEntityBase
    {
        public string Name { get; set; }
        public string ProgramId { get; set; }
    }
}
