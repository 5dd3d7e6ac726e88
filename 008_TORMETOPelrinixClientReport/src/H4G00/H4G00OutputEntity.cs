/*
 * Wraps a BEH4G00 record copied in the constructor and adds layout state set by the document:
 * RowType, the AnyRowTypes list, and bookmark values taken from Key1.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
	public class H4G00OutputEntity : BEH4G00, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
	{
		/// <summary>
		/// The list instance lives with the entity, and callers change its contents in place.
		/// </summary>
		private readonly List<string> m_AnyRowTypes = new List<string>();

		public string Key2Title { get; set; }

		public string Code_Mei1 { get; set; }

		public string Mei2 { get; set; }

		public string RowType { get; set; }

		public List<string> AnyRowTypes
		{
			get
			{
				return m_AnyRowTypes;
			}
		}

		public string BookMarkCode
		{
			get
			{
				return base.Key1Code;
			}
		}

		public string BookMarkMei1
		{
			get
			{
				return base.Key1Mei1;
			}
		}

		public string BookMarkMei2
		{
			get
			{
				// There is no second bookmark name.
				return null;
			}
		}

		public H4G00OutputEntity(BEH4G00 target)
		{
			target.CopyTo(this);
		}
	}
}
