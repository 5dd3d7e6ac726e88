/*
 * Separates updating the program itself (0) from updating a package (1).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 更新プログラムの種類です。
    /// </summary>
    public enum UpdateProgramType
    {
        Program = 0,
        Package = 1,
    }
}
