/*
 * Several names share a value: Available, Opened, Healthy, Regular, OK and Running all equal Valid
 * (0), Locked equals Lock, and Removing equals Erasing.
 */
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
        // 正常運用状態（作成完了・ロック解除・コンバート後）
        Running = Valid,
        Creating = 1,
        Converting = 2,
        Lock = 3,
        Locked = Lock,
        Erasing = 4,
        Removing = Erasing,
        Other = 5,
    }
}
