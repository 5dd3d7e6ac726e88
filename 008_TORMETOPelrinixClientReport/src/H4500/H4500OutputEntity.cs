/*
 * Holds row data for the H4500 report. H4500OutputEntity groups up to four H4500LabelEntity
 * objects with a RowType string. H4500LabelEntity and H4500ExcelOutputEntity can both be filled
 * from an existing BEH4500 through CopyTo. H4500ExcelOutputEntity also exposes some inherited
 * fields under other names as read-only properties.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal class H4500OutputEntity : BEH4500, IPelrinixOutputEntity
    {
        public H4500OutputEntity()
        {
        }

        /// <summary>
        /// The four label slots are independent and start null, so a row may carry any number of
        /// them from zero to four.
        /// </summary>
        public H4500LabelEntity Label1
        {
            get;
            set;
        }

        public H4500LabelEntity Label2
        {
            get;
            set;
        }

        public H4500LabelEntity Label3
        {
            get;
            set;
        }

        public H4500LabelEntity Label4
        {
            get;
            set;
        }

        /// <summary>
        /// RowType is not checked or interpreted in this class.
        /// </summary>
        public string RowType
        {
            get;
            set;
        }
    }

    internal class H4500LabelEntity : BEH4500
    {
        /// <summary>
        /// The new label starts with the values that target.CopyTo writes into it, and Mei1 to Mei3
        /// stay null until set.
        /// </summary>
        public H4500LabelEntity(BEH4500 target)
        {
            target.CopyTo(this);
        }

        /// <summary>
        /// Leaves every inherited value at its default.
        /// </summary>
        public H4500LabelEntity()
        {
        }

        public string Mei1
        {
            get;
            set;
        }

        public string Mei2
        {
            get;
            set;
        }

        public string Mei3
        {
            get;
            set;
        }
    }

    internal class H4500ExcelOutputEntity : BEH4500
    {
        public H4500ExcelOutputEntity(BEH4500 entity)
        {
            entity.CopyTo(this);
        }

        /// <summary>敬称</summary>
        public string AitesakiKeisyo
        {
            // Each getter reads its base property at call time, so later changes to the copied
            // values show through.
            get
            {
                return Keisyo;
            }
        }

        public string AitesakiTelNo
        {
            get
            {
                return TelNo;
            }
        }

        public string AitesakiFaxNo
        {
            get
            {
                return FaxNo;
            }
        }

        public string Tekiyo
        {
            get
            {
                return TekiyoMei;
            }
        }

        /// <summary>
        /// Returns ZeinukiKingaku as it stands, with no summing done here.
        /// </summary>
        public decimal ZeinukiGokei
        {
            get
            {
                return ZeinukiKingaku;
            }
        }

        public decimal ZeikomiGokei
        {
            get
            {
                return ZeikomiKingaku;
            }
        }

        /// <summary>敬称</summary>
        public string SenpoTantosyaKeisyo
        {
            get
            {
                // Reads Keisyo2, a separate value from the Keisyo returned by AitesakiKeisyo.
                return Keisyo2;
            }
        }

        public string SenpoTantosyaMailAddress
        {
            get
            {
                return TantoMailAddress;
            }
        }
    }
}
