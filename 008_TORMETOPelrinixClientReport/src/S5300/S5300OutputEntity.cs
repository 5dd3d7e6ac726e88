/*
 * Models one report output row as a BES5300 that also carries four label entities and a row-type
 * string; each label can be built from an existing BES5300 by passing the new label to that
 * object's CopyTo.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    internal class S5300OutputEntity : BES5300, IPelrinixOutputEntity
    {
        public S5300OutputEntity()
        {
        }

        /// <summary>
        /// The constructor creates no labels, so each of the four starts null until assigned.
        /// </summary>
        public S5300LabelEntity Label1 { get; set; }
        public S5300LabelEntity Label2 { get; set; }
        public S5300LabelEntity Label3 { get; set; }
        public S5300LabelEntity Label4 { get; set; }

        public string RowType { get; set; }
    }

    internal class S5300LabelEntity : BES5300
    {
        public S5300LabelEntity(BES5300 target)
        {
            target.CopyTo(this);
        }

        public S5300LabelEntity()
        {
        }

        public string Mei1 { get; set; }

        public string Mei2 { get; set; }

        public string Mei3 { get; set; }
    }
}
