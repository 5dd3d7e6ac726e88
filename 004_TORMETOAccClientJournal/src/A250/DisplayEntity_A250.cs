/*
 * Holds the values shown for one journal entry as a plain settable record, split into a main side
 * and a match side that each carry their own ids, tax calculation mode, stamp, reserve values and
 * manual-setting flag. The constructor only sets initial values. No member checks or links the
 * fields, so keeping them consistent is left to the code that fills them.
 */
using System;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 表示部データ
    /// </summary>
    [Serializable]
    internal class DisplayEntity_A250
    {
        /// <summary>
        /// Getter-only and created per instance, so each entity owns its own InTranSetting. The
        /// reference can't be replaced, only its contents changed.
        /// </summary>
        public InTranSetting InTranSetting { get; } = new InTranSetting();

        public DisplayEntity_A250()
        {
            SlipState = SlipState.Modifiable | SlipState.Modifiable | SlipState.Modifiable;
            // Text fields start as empty strings rather than null, so reading them right after
            // construction never yields null.
            Summary = string.Empty;
            Number1 = string.Empty;
            Number2 = string.Empty;
            LabelString = string.Empty;
            // Both manual-setting flags start false, meaning the tax calculation modes are treated
            // as not changed by hand until a caller sets them.
            IsTaxCalcModeManualSetting_Main = false;
            IsTaxCalcModeManualSetting_Match = false;
        }

        /// <summary>
        /// Id, number and enum properties not set in the constructor keep their type defaults, for
        /// example 0 for each int id.
        /// </summary>
        public int JournalHeaderId { get; set; }
        public SlipState SlipState { get; set; }
        public IntDate Date { get; set; }
        public int JournalNumber { get; set; }
        public DrCrMode MainDrCrMode { get; set; }
        public int MgrId { get; set; }
        public int MainKmkId { get; set; }
        public int MainHojoId { get; set; }
        public int MainBuId { get; set; }
        public int MainTaxClassId { get; set; }
        public TaxCalcMode MainTaxCalcMode { get; set; }
        public int MatchKmkId { get; set; }
        public int MatchHojoId { get; set; }
        public int MatchShoId { get; set; }
        public int MatchBuId { get; set; }
        public int MatchTaxClassId { get; set; }
        public TaxCalcMode MatchTaxCalcMode { get; set; }
        public string Summary { get; set; }
        public string Number1 { get; set; }
        public string Number2 { get; set; }
        public int LabelId { get; set; }
        public string LabelString { get; set; }
        public InTranType InTranType { get; set; }
        public TaxCalcMode TaxCalcMode { get; set; }

        /// <summary>
        /// Amounts start at 0 because the constructor does not set them.
        /// </summary>
        public Decimal Money { get; set; }
        public Decimal TaxMoney { get; set; }
        public Decimal TaxOrgMoney { get; set; }
        public StampMode MainStamp { get; set; }
        public StampMode MatchStamp { get; set; }

        public int MainReserve1 { get; set; }
        public int MainReserve2 { get; set; }
        public int MainReserve3 { get; set; }
        public int MatchReserve1 { get; set; }
        public int MatchReserve2 { get; set; }
        public int MatchReserve3 { get; set; }

        public int RemId { get; set; }

        /// <summary>
        /// 手動変更した場合にTrue
        /// </summary>
        public bool IsTaxCalcModeManualSetting_Main { get; set; }

        /// <summary>
        /// 手動変更した場合にTrue
        /// </summary>
        public bool IsTaxCalcModeManualSetting_Match { get; set; }
    }
}
