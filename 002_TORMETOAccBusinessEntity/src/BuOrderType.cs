using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替差損益の仕訳に付ける事業の指定方法
    /// </summary>
    public enum BuOrderType
    {
        /// <summary>元の仕訳の事業</summary>
        [EnumFieldText("元の仕訳の事業")]
        Source = 0,

        /// <summary>指定した事業</summary>
        [EnumFieldText("指定した事業")]
        Specified = 1,
    }
}
