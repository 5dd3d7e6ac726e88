using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳の管理区分
    /// </summary>
    public enum ManageClass
    {
        /// <summary>現金</summary>
        [EnumFieldText("現金")]
        Cash = 0,

        /// <summary>管理区分1</summary>
        [EnumFieldText("管理区分1")]
        ManageClass1 = 1,

        /// <summary>管理区分2</summary>
        [EnumFieldText("管理区分2")]
        ManageClass2 = 2,

        /// <summary>管理区分3</summary>
        [EnumFieldText("管理区分3")]
        ManageClass3 = 3,

        /// <summary>管理区分4</summary>
        [EnumFieldText("管理区分4")]
        ManageClass4 = 4,

        /// <summary>管理区分5</summary>
        [EnumFieldText("管理区分5")]
        ManageClass5 = 5,

        /// <summary>管理区分6</summary>
        [EnumFieldText("管理区分6")]
        ManageClass6 = 6,

        /// <summary>管理区分7</summary>
        [EnumFieldText("管理区分7")]
        ManageClass7 = 7,

        /// <summary>管理区分8</summary>
        [EnumFieldText("管理区分8")]
        ManageClass8 = 8,

        /// <summary>管理区分9</summary>
        [EnumFieldText("管理区分9")]
        ManageClass9 = 9,

        /// <summary>管理区分10</summary>
        [EnumFieldText("管理区分10")]
        ManageClass10 = 10,

        /// <summary>管理区分11</summary>
        [EnumFieldText("管理区分11")]
        ManageClass11 = 11,
    }
}
