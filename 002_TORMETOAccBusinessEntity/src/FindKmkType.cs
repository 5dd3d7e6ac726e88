namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Kinds of account lookup; All is the last value, 5.
    /// </summary>
    internal enum FindKmkType
    {
        Normal = 0,

        Shikin = 1,

        Shomi = 2,

        Kikin = 3,

        SubKikin = 4,

        All = 5,
    }
}
