/*
 * A private nested class of MainForm that holds two independent boolean flags, DrCalc and CrCalc,
 * as a mutable pair.
 */
#region using


using TORMETO.Acc.ClTools;

#endregion

namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region - Private Class  -
        private class PastDataCalcTaxMoneyInfo
        {
            public bool DrCalc { get; set; }

            public bool CrCalc { get; set; }
        }
        #endregion
    }
}
