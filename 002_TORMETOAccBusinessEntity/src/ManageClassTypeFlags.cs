using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力する管理区分（複数選択）です。
    /// </summary>
    [Flags]
    public enum ManageClassTypeFlags
    {
        /// <summary>指定なし</summary>
        NoCondition = 0,
        ManageClass1 = 0x0001,
        ManageClass2 = 0x0002,
        ManageClass3 = 0x0004,
        ManageClass4 = 0x0008,
        ManageClass5 = 0x0010,
        ManageClass6 = 0x0020,
        ManageClass7 = 0x0040,
        ManageClass8 = 0x0080,
        ManageClass9 = 0x0100,
        ManageClass10 = 0x0200,
        ManageClass11 = 0x0400,
    }
}
