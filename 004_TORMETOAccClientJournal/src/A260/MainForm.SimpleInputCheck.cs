/*
 * Decides whether a BEAuto entry qualifies for simple input by checking its lock types, its data
 * row count and its MgrId against the controller's.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;


namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
    {
        #region Helpers

        private bool IsSimpleInputAvailable(TORMETO.Acc.BusinessEntity.BEAuto auto)
        {
            // True only when all three lock types are None, DataList has exactly one item, and
            // MgrId matches or either side is 0; for example, an auto MgrId of 5 with a controller
            // MgrId of 0 passes.
            return (auto.MgrLockType == MasterLockType.None &&
                auto.BuLockType == MasterLockType.None &&
                auto.KmkLockType == MasterLockType.None &&
                auto.DataList.Count == 1 &&
                (auto.MgrId == 0 || Controller.MgrId == 0 ||
                 auto.MgrId == Controller.MgrId));
        }

        #endregion
    }
}
