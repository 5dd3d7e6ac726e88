/*
 * Groups an item name with a list of KmkId, HojoId and ShoId triples.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
	public class KmkDataInfo
	{
		public KmkDataInfo()
		{
			// The list starts empty, so KmkIdList is non-null after construction unless it is
			// later set to null.
			this.KmkIdList = new List<KmkIdInfo>();
		}

		public List<KmkIdInfo> KmkIdList { get; set; }

		public string ItemName { get; set; }
	}

	public class KmkIdInfo
	{
		public int KmkId { get; set; }

		public int HojoId { get; set; }

		public int ShoId { get; set; }
	}
}
