/*
 * Adapts a BES3B00 record for bookmark output by filling a new instance from it through CopyTo and
 * exposing Key1Code and Key1Mei1 as bookmark values.
 */
using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    public class S3B00OutputEntity : BES3B00, IPelrinixBookMarkOutputEntity
    {
        public S3B00OutputEntity(BES3B00 target)
        {
            target.CopyTo(this);
        }
        public string BookMarkCode
        {
            get { return this.Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }

        public string BookMarkMei2
        {
            // No second bookmark value exists for this record, so callers always get an empty
            // string.
            get { return string.Empty; }
        }

        public string RowType { get; set; }
    }
}
