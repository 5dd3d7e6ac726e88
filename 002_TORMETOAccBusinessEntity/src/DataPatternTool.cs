using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表・決算書パターンの初期データのパターンを扱います。
    /// </summary>
    public static class DataPatternTool
    {
        /// <summary>
        /// 製品が持つ初期データのパターンの一覧です。科目属性グループの表（KmkAttributeGroupTool）が
        /// 持つのはパターン 1 だけなので、その 1 件を持ちます（実施日はどのファイルにもないため空）。
        /// </summary>
        public static readonly List<DataPattern> DataPatternList = new List<DataPattern>()
        {
            new DataPattern() { Pattern = 1, ImplementationDate = string.Empty },
        };
    }
}
