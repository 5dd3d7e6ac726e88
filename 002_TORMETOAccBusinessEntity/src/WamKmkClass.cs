/*
 * Classifies WAM accounts into three values from 1; default 0 matches none.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// WAM科目の分類
    /// </summary>
    public enum WamKmkClass
    {
        分類１ = 1,

        分類２ = 2,

        分類３ = 3,
    }
}
