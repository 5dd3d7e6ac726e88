/*
 * Wraps a copied BES6400 record as report output, using Key1Code and Key1Mei1 as bookmark code and
 * first name; the second name is always empty.
 */
namespace TORMETO.Pelrinix.Client.Report.S6400 {
	using System;
	using TORMETO.Pelrinix.Common;
	using TORMETO.Pelrinix.BusinessEntity;

	internal class S6400OutputEntity : BES6400, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity {

		public S6400OutputEntity( BES6400 s6400 ) {
			s6400.CopyTo( this );
		}

		#region IPelrinixBookMarkOutputEntity メンバ

		public string BookMarkCode => Key1Code;
		public string BookMarkMei1 => Key1Mei1;
		public string BookMarkMei2 => string.Empty;

		#endregion

		/// <summary>
		/// The constructor leaves this unset, so it stays null until a caller assigns it.
		/// </summary>
		public string RowType { get; set; }
	}
}
