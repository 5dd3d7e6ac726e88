/*
 * Units that split the roaming profile files. Aliases share the values 0 to 3, so any name picks
 * the same file.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 利用者プロファイルを分けて保存する単位
    /// </summary>
    public enum ProfileStorageUnit
    {
        /// <summary>利用者ごと</summary>
        User = 0,
        /// <summary>
        /// Both aliases give the plain per-user file.
        /// </summary>
        PerLogOnUser = User,
        MachineUserProfile = User,
        /// <summary>利用者・会社(データ領域)ごと</summary>
        Company = 1,
        /// <summary>
        /// These aliases all select the Company-level file.
        /// </summary>
        Area = Company,
        LoginUserCompany = Company,
        Workplace = Company,
        /// <summary>利用者・データ領域の区分ごと</summary>
        CategoryArea = 2,
        /// <summary>利用者・プログラムごと</summary>
        Program = 3,
        /// <summary>
        /// PerCaller is Program, which adds the caller's ProgramId to the file name.
        /// </summary>
        PerCaller = Program,
    }
}
