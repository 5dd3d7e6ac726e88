using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 管理区分の指定(複数選択)
    /// </summary>
    [Flags]
    public enum ManageClassTypeFlags
    {
        /// <summary>条件なし</summary>
        NoCondition = 0x0,

        /// <summary>管理区分1</summary>
        [EnumFieldText("管理区分1")]
        ManageClass1 = 0x1,

        /// <summary>管理区分2</summary>
        [EnumFieldText("管理区分2")]
        ManageClass2 = 0x2,

        /// <summary>管理区分3</summary>
        [EnumFieldText("管理区分3")]
        ManageClass3 = 0x4,

        /// <summary>管理区分4</summary>
        [EnumFieldText("管理区分4")]
        ManageClass4 = 0x8,

        /// <summary>管理区分5</summary>
        [EnumFieldText("管理区分5")]
        ManageClass5 = 0x10,

        /// <summary>管理区分6</summary>
        [EnumFieldText("管理区分6")]
        ManageClass6 = 0x20,

        /// <summary>管理区分7</summary>
        [EnumFieldText("管理区分7")]
        ManageClass7 = 0x40,

        /// <summary>管理区分8</summary>
        [EnumFieldText("管理区分8")]
        ManageClass8 = 0x80,

        /// <summary>管理区分9</summary>
        [EnumFieldText("管理区分9")]
        ManageClass9 = 0x100,

        /// <summary>管理区分10</summary>
        [EnumFieldText("管理区分10")]
        ManageClass10 = 0x200,

        /// <summary>管理区分11</summary>
        [EnumFieldText("管理区分11")]
        ManageClass11 = 0x400,

        /// <summary>資金繰り表で集計する管理区分(すべて)</summary>
        FundsReport = 0x7FF,
    }
}
