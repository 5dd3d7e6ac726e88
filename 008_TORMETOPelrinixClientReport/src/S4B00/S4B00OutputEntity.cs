/*
 * Report output row that extends the BES4B00 business entity with decimal purchase amounts, code
 * names, a row type and total captions, and implements IPelrinixOutputEntity. The constructor
 * starts from an existing BES4B00 and hands the new instance to its CopyTo.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    class S4B00OutputEntity : TORMETO.Pelrinix.BusinessEntity.BES4B00,  TORMETO.Pelrinix.Common.IPelrinixOutputEntity
    {
        public decimal ShireShiresaki { get; set; }

        public decimal ShireSyohin { get; set; }

        public decimal Henpin { get; set; }

        public decimal TeiseiNebiki { get; set; }

        public decimal ZatsuShire{ get; set; }

        public decimal JunShire { get; set; }

        public decimal Syozapi { get; set; }

        public decimal TorihikiGokei { get; set; }

        public decimal HeikinTanka { get; set; }

        public string Key3CodeMei1 { get; set; }

        public string Key3CodeMei2 { get; set; }

        public string RowType { get; set; }

        /// <summary>
        /// Readonly and created with the object, so callers add row types to this one list and
        /// cannot replace it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        public List<string> AnyRowTypes
        {
            get { return m_AnyRowTypes; }
        }

        public string Key2TotalCaption { get; set; }

        public string Key1TotalCaption { get; set; }

        public S4B00OutputEntity(TORMETO.Pelrinix.BusinessEntity.BES4B00 target)
       {
           // Passes the new instance to CopyTo on the given entity.
           target.CopyTo(this);
       }

    }
}
