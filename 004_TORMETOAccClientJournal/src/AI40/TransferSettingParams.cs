/*
 * Carries the settings for creating transfer slips, along with simple date-and-number records kept
 * in a dictionary keyed by int.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal class TransferSettingParams
    {
        public CreateSlipDateType CreateSlipDateType { get; set; }
        public Dictionary<int, DealDataSimple> DealDataSimpleDictinary { get; set; }

        public IntDate DesignatedDay { get; set; }
        
        public AggregateSlipType AggregateSlipType { get; set; }

        public bool IsCheckCreatedSlip { get; set; }

        
        public BEComp Comp { get; set; }
        public BEAreaUser AreaUser { get; set; }

        /// <summary>
        /// The constructor starts with an empty dictionary and IntDate.Empty as the designated day,
        /// so neither one begins null.
        /// </summary>
        public TransferSettingParams()
        {
            this.DealDataSimpleDictinary = new Dictionary<int, DealDataSimple>();
            this.DesignatedDay = IntDate.Empty;
        }
    }

    internal class DealDataSimple
    {
        public IntDate Date { get; set; }

        private string m_number;
        public string Number
        {
            get { return this.m_number; }
            // Assigning null stores an empty string, so Number never returns null.
            set { this.m_number = value ?? string.Empty; }
        }

        public int DealDataIndex { get; set; }
    }
}
