/*
 * Custom calculation codes 0 to 3, plain values not declared as bit flags.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum FsCustomCalc
    {
        None = 0x0,
        CalcType1 = 0x1,
        CalcType2 = 0x2,
        CalcType3 = 0x3
    }
}
