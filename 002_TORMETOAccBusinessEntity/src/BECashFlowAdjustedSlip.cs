/*
 * Groups one cash-flow adjusted journal slip: a header, its data lines and a slip state. Validate
 * checks the header and then the lines and keeps only the first failure's message, while
 * SetDataLineNumber renumbers the lines by their list position.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	[Serializable]
    public class BECashFlowAdjustedSlip : BusinessEntityBase, ICloneable
	{
        public const string PhysicalTableName = "CashFlowAdjustedSlip";
        public const string MasterName = "キャッシュ・フロー調整仕訳伝票";

        private string m_InvalidMessage = String.Empty;
        public SlipState SlipState { get; set; }
        public BECashFlowAdjustedSlipHeader Header { get; set; }
        [CustomClonableEntityItems(typeof(ICustomClonable))]
        private List<BECashFlowAdjustedSlipData> m_DataList = new List<BECashFlowAdjustedSlipData>();
        public List<BECashFlowAdjustedSlipData> DataList
        {
            get { return m_DataList; }
            set { m_DataList = value; }
        }

        /// <summary>
        /// A new slip has a header object and starts in the Modifiable state; DataList starts
        /// empty.
        /// </summary>
        public BECashFlowAdjustedSlip()
        {
            Header = new BECashFlowAdjustedSlipHeader();
            this.SlipState = SlipState.Modifiable;
        }

        public bool Validate()
        {
            m_InvalidMessage = String.Empty;
            // The header is checked first; if it fails, no data line is validated and only the
            // header's message is kept.
            if (!Header.Validate())
            {
                m_InvalidMessage = Header.GetInvalidMessage();
                return false;
            }

            // Find stops at the first line whose Validate returns false, so later lines go
            // unchecked and at most one message is reported.
            BECashFlowAdjustedSlipData resultData = DataList.Find((inputSlipData) =>
            {
                return !inputSlipData.Validate();
            });
            // The message is cleared at the start, so after passing, GetInvalidMessage returns
            // an empty string.
            if (null != resultData)
            {
                m_InvalidMessage = resultData.GetInvalidMessage();
                return false;
            }
            return true;
        }

        public void SetDataLineNumber()
        {
            // Numbers follow list order from 1, so a three-line slip gets 1, 2 and 3, whatever
            // values the lines held before.
            int dataLineNumber = 1;
            DataList.ForEach(data =>
            {
                data.LineNumber = dataLineNumber;
                dataLineNumber++;
            });
        }

        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        public void CopyTo(BECashFlowAdjustedSlip obj)
        {
            base.CopyTo(obj);
        }
        public new BECashFlowAdjustedSlip Clone()
        {
            return (BECashFlowAdjustedSlip)base.Clone();
        }
    }
}
