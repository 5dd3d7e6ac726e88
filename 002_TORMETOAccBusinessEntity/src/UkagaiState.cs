using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書の状態
    /// </summary>
    public enum UkagaiState
    {
        /// <summary>指定なし</summary>
        [EnumFieldText("指定なし")]
        NotSet = 0,

        /// <summary>未承認</summary>
        [EnumFieldText("未承認")]
        NotApproval = 1,

        /// <summary>未施行</summary>
        [EnumFieldText("未施行")]
        NotExecution = 2,

        /// <summary>未振替</summary>
        [EnumFieldText("未振替")]
        NotTrans = 3,

        /// <summary>振替済</summary>
        [EnumFieldText("振替済")]
        Trans = 4,
        /// <summary>未承認（別名）</summary>
        Undecided = NotApproval,
        /// <summary>未施行（別名）</summary>
        Remained = NotExecution,
        /// <summary>未振替（別名）</summary>
        Evidenced = NotTrans,
        /// <summary>振替済（別名）</summary>
        Cancelled = Trans,
    }
}
