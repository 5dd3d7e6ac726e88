/*
 * Supplies the S7B00 condition dialog with the item choices it may offer: the same nine entries
 * for key 1 and key 2, two sort items, and nine output-range items. Everything else comes from the
 * generic base dialog controller.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.BusinessEntity;
using TormetoFramework = TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S7B00
{
    class S7B00BalanceConditionDialogController : BalanceConditionDialogControllerBase<S7B00BalanceCondition>
    {
        public S7B00BalanceConditionDialogController(S7B00BalanceCondition condition, BESysInfo sysInfo, TormetoFramework.IClientProcess clientInfo, KomokuItemImeMode komokuItemImeMode)
            : base(condition, sysInfo, clientInfo, komokuItemImeMode)
        { }

        /// <summary>
        /// Each enumeration yields the entries in this fixed order, starting with KomokuID.None.
        /// </summary>
        public override IEnumerable<KomokuID> Key1Items
        {
            get
            {
                yield return KomokuID.None;
                yield return KomokuID.SyohinKubun;
                yield return KomokuID.TantoshaKubun;
                yield return KomokuID.DepartmentKubun;
                yield return KomokuID.Reserves1;
                yield return KomokuID.Reserves2;
                yield return KomokuID.Reserves3;
                yield return KomokuID.Reserves4;
                yield return KomokuID.Reserves5;
            }
        }

        /// <summary>
        /// Same entries as Key1Items but kept as a separate list, so a change to one does not
        /// affect the other.
        /// </summary>
        public override IEnumerable<KomokuID> Key2Items
        {
            get
            {
                yield return KomokuID.None;
                yield return KomokuID.SyohinKubun;
                yield return KomokuID.TantoshaKubun;
                yield return KomokuID.DepartmentKubun;
                yield return KomokuID.Reserves1;
                yield return KomokuID.Reserves2;
                yield return KomokuID.Reserves3;
                yield return KomokuID.Reserves4;
                yield return KomokuID.Reserves5;
            }
        }

        public override IEnumerable<KomokuID> OrderItems
        {
            // Only TorihikisakiCode and SeikyuKubun are offered for ordering, in that order.
            get { yield return KomokuID.TorihikisakiCode;  yield return KomokuID.SeikyuKubun; }
        }

        public override IEnumerable<KomokuID> OutputRangeItems
        {
            get
            {
                // Differs from the key lists only in offering TorihikisakiCode where they offer
                // SyohinKubun.
                yield return KomokuID.None;
                yield return KomokuID.TorihikisakiCode;
                yield return KomokuID.TantoshaKubun;
                yield return KomokuID.DepartmentKubun;
                yield return KomokuID.Reserves1;
                yield return KomokuID.Reserves2;
                yield return KomokuID.Reserves3;
                yield return KomokuID.Reserves4;
                yield return KomokuID.Reserves5;
            }
        }

    }
}
