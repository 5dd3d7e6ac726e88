/*
 * Flat transfer form of a tax class for integration, serialized under the XML type name
 * BETaxClass. SetEntity copies an entity's fields in and stamps the newest API version;
 * ConvertEntity builds a new BETaxClass from the stored values. Dates travel as int through
 * explicit IntDate casts. TargetKmkAttributeId, RefGroupType, DrCrMode, TaxCalcOrderNumber and
 * UpdateTime are not carried, so after a round trip they hold the entity's defaults.
 */
using System;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 役割　：
	/// 引数　：
	/// 備考　：
	/// </summary>
	[Serializable, XmlType("BETaxClass")]
	public class BETaxClassForApi : IEntityConversionForIntegration<BETaxClass>
	{
		#region プロパティ
		/// <summary>
		/// Written by SetEntity but not read by ConvertEntity.
		/// </summary>
		public int BEVersion { get; set; }
		public int Id { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public string Caption { get; set; }
		public decimal Rate { get; set; }
		public int StartDate { get; set; }
		public int EndDate { get; set; }
		public int RevisedId { get; set; }
		public bool DisplayMode { get; set; }
		public bool ItemizedDisplayMode { get; set; }
		public int PriorId { get; set; }
		public bool ReducedTaxRateMode { get; set; }
		public int StandardTaxRateId { get; set; }
		public int InvoiceEligibleId { get; set; }
		public int InvoiceIneligibleTransitionalNotApplicableId { get; set; }
		public int InvoiceIneligibleTransitionalApplicableId { get; set; }
		public int InvoiceTransitionalApplicableStartDate { get; set; }
		public decimal InvoiceTransitionalApplicableDeductionRate { get; set; }
		#endregion

		#region 変換
		/// <summary>
		/// エンティティからセット
		/// </summary>
		public void SetEntity(BETaxClass entity)
		{
			// Always set to the newest version, whatever the source entity holds.
			this.BEVersion = ApiBEVersion.BETaxClass.Newest;
			this.Id = entity.Id;
			this.Code = entity.Code;
			this.Name = entity.Name;
			this.Caption = entity.Caption;
			this.Rate = entity.Rate;
			// The explicit cast turns IntDate into a plain int so the value can travel in the
			// payload; ConvertEntity casts it back.
			this.StartDate = (int)entity.StartDate;
            this.EndDate = (int)entity.EndDate;
			this.RevisedId = entity.RevisedId;
			this.DisplayMode = entity.DisplayMode;
			this.ItemizedDisplayMode = entity.ItemizedDisplayMode;
			this.PriorId = entity.PriorId;
			this.ReducedTaxRateMode = entity.ReducedTaxRateMode;
			this.StandardTaxRateId = entity.StandardTaxRateId;
			this.InvoiceEligibleId = entity.InvoiceEligibleId;
			this.InvoiceIneligibleTransitionalNotApplicableId = entity.InvoiceIneligibleTransitionalNotApplicableId;
			this.InvoiceIneligibleTransitionalApplicableId = entity.InvoiceIneligibleTransitionalApplicableId;
			this.InvoiceTransitionalApplicableStartDate = (int)entity.InvoiceTransitionalApplicableStartDate;
			this.InvoiceTransitionalApplicableDeductionRate = entity.InvoiceTransitionalApplicableDeductionRate;
		}

		/// <summary>
		/// エンティティへ変換
		/// </summary>
		public BETaxClass ConvertEntity()
		{
			// Assigning through BETaxClass setters normalizes the strings: a null Code in the
			// payload becomes an empty string, and trailing spaces are trimmed. Fields not listed
			// here keep the constructor defaults.
			return new BETaxClass
			{
				Id = this.Id,
				Code = this.Code,
				Name = this.Name,
				Caption = this.Caption,
				Rate = this.Rate,
				StartDate = (IntDate)this.StartDate,
				EndDate = (IntDate)this.EndDate,
				RevisedId = this.RevisedId,
				DisplayMode = this.DisplayMode,
				ItemizedDisplayMode = this.ItemizedDisplayMode,
				PriorId = this.PriorId,
				ReducedTaxRateMode = this.ReducedTaxRateMode,
				StandardTaxRateId = this.StandardTaxRateId,
				InvoiceEligibleId = this.InvoiceEligibleId,
				InvoiceIneligibleTransitionalNotApplicableId = this.InvoiceIneligibleTransitionalNotApplicableId,
				InvoiceIneligibleTransitionalApplicableId = this.InvoiceIneligibleTransitionalApplicableId,
				InvoiceTransitionalApplicableStartDate = (IntDate)this.InvoiceTransitionalApplicableStartDate,
				InvoiceTransitionalApplicableDeductionRate = this.InvoiceTransitionalApplicableDeductionRate,
			};
		}
		#endregion
	}
}
