using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムで設定できる権限の種類 1 つと、その値の形です。
    /// </summary>
    [Serializable]
    public class BECommonProgramPermType : BusinessEntityBase
    {
        public BECommonPermType PermType { get; set; }
        public PermDataType DataType { get; set; }
    }
}
