/*
 * Supplies the fixed choice lists that the H7A00 balance condition dialog offers for two keys, the
 * sort order and the output range. Everything else comes from BalanceConditionDialogControllerBase
 * through the constructor arguments. Each list is an iterator property, so the sequence is rebuilt
 * every time it is enumerated.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.H7A00
{
    internal class H7A00BalanceConditionDialogController : BalanceConditionDialogControllerBase<H7A00BalanceCondition>
    {
        public H7A00BalanceConditionDialogController(H7A00BalanceCondition condition, BESysInfo sysInfo, IClientProcess clientInfo, KomokuItemImeMode komokuItemImeMode)
            : base(condition, sysInfo, clientInfo, komokuItemImeMode)
        {
        }

        /// <summary>
        /// Key1Items and Key2Items hold the same nine entries in the same order, so a change meant
        /// for both keys must be made in both.
        /// </summary>
        public override IEnumerable<KomokuID> Key1Items
        {
            get
            {
                yield return KomokuID.NONE; //なし
                yield return KomokuID.KamokuName;
                yield return KomokuID.Tantousyamei;
                yield return KomokuID.syohinGrouptyu1;
                yield return KomokuID.SyohinGroup;
                yield return KomokuID.SyohinBunruiGroup;
                yield return KomokuID.Syohincode;
                yield return KomokuID.SyohinMei;
                yield return KomokuID.SyohinMei1;
            }
        }

        public override IEnumerable<KomokuID> Key2Items
        {
            get
            {
                yield return KomokuID.NONE; //なし
                yield return KomokuID.KamokuName;
                yield return KomokuID.Tantousyamei;
                yield return KomokuID.syohinGrouptyu1;
                yield return KomokuID.SyohinGroup;
                yield return KomokuID.SyohinBunruiGroup;
                yield return KomokuID.Syohincode;
                yield return KomokuID.SyohinMei;
                yield return KomokuID.SyohinMei1;
            }
        }

        /// <summary>
        /// OrderItems has no NONE entry, unlike the other three lists.
        /// </summary>
        public override IEnumerable<KomokuID> OrderItems
        {
            get
            {
                yield return KomokuID.KamokuCode;
                yield return KomokuID.TorihikisakiCd;
            }
        }

        /// <summary>
        /// The range list matches the key lists except that it has KamokuCode where they have
        /// KamokuName.
        /// </summary>
        public override IEnumerable<KomokuID> OutputRangeItems
        {
            get
            {
                yield return KomokuID.NONE;
                yield return KomokuID.KamokuCode;
                yield return KomokuID.Tantousyamei;
                yield return KomokuID.syohinGrouptyu1;
                yield return KomokuID.SyohinGroup;
                yield return KomokuID.SyohinBunruiGroup;
                yield return KomokuID.Syohincode;
                yield return KomokuID.SyohinMei;
                yield return KomokuID.SyohinMei1;
            }
        }
    }
}
