namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域の状態です。
    /// </summary>
    public enum DataAreaStatus
    {
        Valid = 0,
        Available = Valid,
        Opened = Valid,
        Healthy = Valid,
        Regular = Valid,
        OK = Valid,
        Creating = 1,
        Running = 2,
        Converting = Running,
        Lock = 3,
        Locked = Lock,
        Erasing = 4,
        Removing = Erasing,
        Other = 5,
    }
}
