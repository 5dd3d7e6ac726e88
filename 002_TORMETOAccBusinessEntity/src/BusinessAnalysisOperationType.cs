using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 事業分析操作種別
    /// </summary>
    public enum BusinessAnalysisOperationType {
        /// <summary>無指定</summary>
        [EnumFieldText("無指定")]
        None = 0,
        /// <summary>作成</summary>
        [EnumFieldText("作成")]
        Create = 1,
        /// <summary>修正</summary>
        [EnumFieldText("修正")]
        Modify = 2,
        /// <summary>削除</summary>
        [EnumFieldText("削除")]
        Erase = 3,
    }
}
