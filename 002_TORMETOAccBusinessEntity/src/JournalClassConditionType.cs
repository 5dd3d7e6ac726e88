using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳区分条件接頭語区分
    /// </summary>
    public enum JournalClassConditionType
    {
        /// <summary>全て</summary>
        [EnumFieldText("0:全て")]
        All = 0,
        /// <summary>月初</summary>
        [EnumFieldText("1:月初")]
        Begin = 1,
        /// <summary>月次</summary>
        [EnumFieldText("2:月次")]
        Normal = 2,
        /// <summary>決算1次</summary>
        [EnumFieldText("3:決算1次")]
        Close1 = 3,
        /// <summary>決算2次</summary>
        [EnumFieldText("4:決算2次")]
        Close2 = 4,
        /// <summary>決算3次</summary>
        [EnumFieldText("5:決算3次")]
        Close3 = 5
    }
}
