/*
 * Wraps a BEC4200 record for report output, adding a layout name (RowType), amount and caption
 * properties, and bookmark values taken from the key-1 fields. AnyRowTypes holds extra layout
 * names that the output documents turn into additional copies of the record.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
	public class C4200OutputEntity : BEC4200, IPelrinixBookMarkOutputEntity
	{
		readonly List<string> m_AnyRowTypes = new List<string>();

		/// <summary>
		/// Calls CopyTo on target to fill this instance; the output documents use this constructor
		/// to clone a record under a different RowType.
		/// </summary>
		public C4200OutputEntity(BEC4200 target)
		{
			target.CopyTo(this);
		}

		public string BookMarkCode => this.Key1Code;
		public string BookMarkMei1 => this.Key1Mei1;
		public string BookMarkMei2 => this.Key1Mei2;

		public string Key2Title { get; set; }
		public string Key2KeiCaption { get; set; }
		public string Key1KeiCaption { get; set; }
		public string Key3CodeMei1 { get; set; }
		public string Key3CodeMei2 { get; set; }
		public decimal MitsumoriKingaku { get; set; }
		public decimal JuchuKingaku { get; set; }
		public decimal UriageKingaku { get; set; }
		public decimal HachuKingaku { get; set; }
		public decimal ShireKingaku { get; set; }
		public decimal SabunKingaku { get; set; }
		public decimal Riekiritsu { get; set; }
		public string RowType { get; set; }
		internal List<string> AnyRowTypes { get { return this.m_AnyRowTypes; } }
	}
}
