/*
 * Defines string constants for UBL invoice element names, attribute names, namespace URIs and
 * prefixes, nested to follow the invoice tree, and a set of checks on invoice lines. Each
 * ValidateBasic method runs the same way. It takes every cac InvoiceLine child of the target and
 * goes down to the line's first Item or Price. It then checks that each repeating child holds
 * exactly one required element or carries an attribute. The first rule that fails throws an
 * XmlException and stops the whole check. If every line passes, the method returns a new, empty
 * BusinessResult<string>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace TORMETO.EITool
{
	/// <summary>
	/// ElectronicInvoiceTool の概要の説明です。
	/// </summary>
	public partial class ElectronicInvoiceTool
	{
		/// <summary>
		/// Filter.xsl内で定義している要素名と対応している定数クラスです
		/// </summary>
		internal static partial class InvoiceElementNames {
			/// <summary>
			/// Each constant is the local part of a name only, with no namespace or prefix. The
			/// fields are static but not readonly, so they get their values once, when the class is
			/// first initialized.
			/// </summary>
			public static string StandardBusinessDocument = "StandardBusinessDocument";
			/// <summary>
			/// These are the OASIS UBL 2 namespaces for the Invoice root, for aggregate (cac)
			/// elements and for basic (cbc) elements. The Local and Prefix fields below give the
			/// matching short prefixes ubl, cac and cbc.
			/// </summary>
			public static string NamespaceURIubl = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
			public static string NamespaceURIcac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
			public static string NamespaceURIcbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
			public static string LocalNameubl = "ubl";
			public static string LocalNamecac = "cac";
			public static string LocalNamecbc = "cbc";
			/// <summary>
			/// Static field initializers run in textual order, so each Prefix is built after its
			/// LocalName has been set, giving for example "ubl" + ":" = "ubl:". If these lines were
			/// moved above the LocalName lines, LocalNameubl would still be null and Prefixubl
			/// would become just ":". Reassigning a LocalName later does not change its Prefix.
			/// </summary>
			public static string Prefixubl    = LocalNameubl + ":";
			public static string Prefixcac    = LocalNamecac + ":";
			public static string Prefixcbc    = LocalNamecbc + ":";

			/// <summary>
			/// From here on, the names are children of the Invoice root, in the order the nesting
			/// suggests. Each nested class holds the names found inside the element it is named
			/// after.
			/// </summary>
			public static string Invoice                             = "Invoice";
			 public static string CustomizationID                     = "CustomizationID";
			 public static string ProfileID                           = "ProfileID";
			 public static string ID                                  = "ID";
			 public static string IssueDate                           = "IssueDate";
			 public static string IssueTime                           = "IssueTime";
			 public static string DueDate                             = "DueDate";
			 public static string InvoiceTypeCode                     = "InvoiceTypeCode";
			 public static string Note                                = "Note";
			 public static string TaxPointDate                        = "TaxPointDate";
			 public static string DocumentCurrencyCode                = "DocumentCurrencyCode";
			 public static string TaxCurrencyCode                     = "TaxCurrencyCode";
			 public static string AccountingCost                      = "AccountingCost";
			 public static string BuyerReference                      = "BuyerReference";
			 /// <summary>
			 /// The nested classes mirror the element path, which is why several of them declare
			 /// their own ID. All of these ID constants hold the same text, so the path used to
			 /// reach a constant tells where the element sits, not how it matches.
			 /// </summary>
			 public static class InvoicePeriodNames {
				 public static string InvoicePeriod       = "InvoicePeriod";
				 public static string StartDate           = "StartDate";
				 public static string EndDate             = "EndDate";
				 public static string DescriptionCode     = "DescriptionCode";
			 }
			 public static class OrderReferenceNames {
				 public static string OrderReference                                    = "OrderReference";
				 public static string ID                                                = "ID";
				 public static string SalesOrderID                                      = "SalesOrderID";
			 }
			 public static class BillingReferenceNames {
				 public static string BillingReference                                  = "BillingReference";
				 public static class InvoiceDocumentReferenceNames {
					 public static string InvoiceDocumentReference                          = "InvoiceDocumentReference";
					 public static string ID                                                = "ID";
					 public static string IssueDate                                         = "IssueDate";
				 }
			 }
			 public static class DespatchDocumentReferenceNames {
				 public static string DespatchDocumentReference                         = "DespatchDocumentReference";
				 public static string ID                                                = "ID";
			 }
			 public static class ReceiptDocumentReferenceNames {
				 public static string ReceiptDocumentReference                          = "ReceiptDocumentReference";
				 public static string ID                                                = "ID";
			 }
			 public static class OriginatorDocumentReferenceNames {
				 public static string OriginatorDocumentReference                       = "OriginatorDocumentReference";
				 public static string ID                                                = "ID";
			 }
			 public static class ContractDocumentReferenceNames {
				 public static string ContractDocumentReference                         = "ContractDocumentReference";
				 public static string ID                                                = "ID";
			 }
			 public static class AdditionalDocumentReferenceNames {
				 public static string AdditionalDocumentReference                       = "AdditionalDocumentReference";
				 public static string DocumentTypeCode                                  = "DocumentTypeCode";
				 public static string ID                                                = "ID";
				 /// <summary>
				 /// This is the name of an attribute on the ID element, not of a child element. The
				 /// same holds for mimeCode and filename below, which belong to
				 /// EmbeddedDocumentBinaryObject.
				 /// </summary>
				 public static string IDAttributeSchemeID                               = "schemeID";
				 public static string DocumentDescription                               = "DocumentDescription";
				 public static class AttachmentNames {
					 public static string Attachment                                        = "Attachment";
					 public static string EmbeddedDocumentBinaryObject                      = "EmbeddedDocumentBinaryObject";
					 public static string EmbeddedDocumentBinaryObjectAttributeMimeCode     = "mimeCode";
					 public static string EmbeddedDocumentBinaryObjectAttributeFilename     = "filename";
					 public static class ExternalReferenceNames {
						 public static string ExternalReference                                 = "ExternalReference";
						 public static string URI                                               = "URI";
					 }
				 }
			 }
			 public static class ProjectReferenceNames {
				 public static string ProjectReference                                  = "ProjectReference";
				 public static string ID                                                = "ID";
			 }
			 public static partial class AccountingSupplierPartyNames {
				 /// <summary>
				 /// The supplier party nests as AccountingSupplierParty, then Party, then
				 /// identification, name and address groups. Its classes are declared partial, so
				 /// more members can be added in other declarations of the same class.
				 /// </summary>
				 public static string AccountingSupplierParty                           = "AccountingSupplierParty";
				 public static partial class PartyNames {
					 public static string Party                                             = "Party";
					 public static string EndpointID                                        = "EndpointID";
					 public static string EndpointIDAttributeSchemeID                       = "schemeID";
					 public static class PartyIdentificationNames {
						 public static string PartyIdentification                               = "PartyIdentification";
						 public static string ID                                                = "ID";
						 public static string IDAttributeSchemeID                               = "schemeID";
					 }
					 public static class PartyNameNames {
						 public static string PartyName                                         = "PartyName";
						 public static string Name                                              = "Name";
					 }
					 public static partial class PostalAddressNames {
						 public static string PostalAddress                                     = "PostalAddress";
						 public static string StreetName                                        = "StreetName";
						 public static string AdditionalStreetName                              = "AdditionalStreetName";
						 public static string CityName                                          = "CityName";
						 public static string PostalZone                                        = "PostalZone";
						 public static string CountrySubentity                                  = "CountrySubentity";
						 /// <summary>
						 /// AddressLine is a wrapper element that holds one or more Line children,
						 /// so a check on it must go one level deeper than the other address
						 /// fields.
						 /// </summary>
						 public static class AddressLineNames {
							 public static string AddressLine                                       = "AddressLine";
							 public static string Line                                              = "Line";
						 }
					 }
				 }
			 }
		}

		/// <summary>
		/// Validate-Basic_00304.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00304(XElement target)
		{
			// ToList runs the query once so that ForEach can be used. An invoice with no
			// InvoiceLine gives an empty list and passes without any check.
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// Only the first cac Item of each line is examined, and further Item elements
					// are ignored. If a line has no Item at all, First() throws
					// InvalidOperationException instead of the XmlException that the rule itself
					// raises.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.BuyersItemIdentificationNames.BuyersItemIdentification)).ToList();
					nodes2.ForEach(
						buyersItemIdentification => {
							IEnumerable<XElement> nodes3 = buyersItemIdentification.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.BuyersItemIdentificationNames.ID));
							// The count must be exactly one. For example, a
							// BuyersItemIdentification with two cbc:ID children counts 2 and
							// throws, and one with none counts 0 and also throws. An Item without
							// any BuyersItemIdentification passes, because ForEach over an empty
							// list does nothing.
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
							}
						}
					);
				}
			);
			// Success is shown only by returning normally. The result is created empty, and
			// nothing from the walk is stored in it.
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00305.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00305(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// This follows the same steps as the BuyersItemIdentification check, but on
					// each SellersItemIdentification of the first Item. Again, an Item without
					// such elements passes.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.SellersItemIdentificationNames.SellersItemIdentification)).ToList();
					nodes2.ForEach(
						sellersItemIdentification => {
							IEnumerable<XElement> nodes3 = sellersItemIdentification.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.SellersItemIdentificationNames.ID));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00306.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00306(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// This is the same pattern for StandardItemIdentification, with each one
					// needing exactly one cbc:ID.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.StandardItemIdentification)).ToList();
					nodes2.ForEach(
						standardItemIdentification => {
							IEnumerable<XElement> nodes3 = standardItemIdentification.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.ID));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00308.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00308(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// Each OriginCountry under the first Item must hold exactly one
					// cbc:IdentificationCode. Zero OriginCountry elements is allowed.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.OriginCountryNames.OriginCountry)).ToList();
					nodes2.ForEach(
						originCountry => {
							IEnumerable<XElement> nodes3 = originCountry.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.OriginCountryNames.IdentificationCode));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:IdentificationCode is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00310.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00310(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// Each CommodityClassification must hold exactly one
					// cbc:ItemClassificationCode. A classification with two codes fails just as
					// one with none does.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.CommodityClassification)).ToList();
					nodes2.ForEach(
						commodityClassification => {
							IEnumerable<XElement> nodes3 = commodityClassification.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.ItemClassificationCode));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ItemClassificationCode is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00312.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00312(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// Each ClassifiedTaxCategory of the first Item must hold exactly one cbc:ID.
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory)).ToList();
					nodes2.ForEach(
						classifiedTaxCategory => {
							IEnumerable<XElement> nodes3 = classifiedTaxCategory.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ID));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00317.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00317(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory)).ToList();
					nodes2.ForEach(
						classifiedTaxCategory => {
							// Unlike the checks above, this child is looked up with the cac
							// prefix, because TaxScheme is an aggregate element. Each
							// ClassifiedTaxCategory must contain exactly one TaxScheme.
							IEnumerable<XElement> nodes3 = classifiedTaxCategory.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.TaxScheme));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cac:TaxScheme is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00319.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00319(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory)).ToList();
					nodes2.ForEach(
						classifiedTaxCategory => {
							// This goes through the first TaxScheme of each category to count its
							// cbc:ID children. A category with no TaxScheme makes First() throw
							// InvalidOperationException here, so the exactly-one-ID rule can only
							// be reached when a TaxScheme is present.
							IEnumerable<XElement> nodes3 = classifiedTaxCategory.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.TaxScheme)).First().Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.ID));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00320.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00320(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty)).ToList();
					nodes2.ForEach(
						additionalItemProperty => {
							IEnumerable<XElement> nodes3 = additionalItemProperty.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.Name));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:Name is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00321.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00321(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty)).ToList();
					nodes2.ForEach(
						additionalItemProperty => {
							IEnumerable<XElement> nodes3 = additionalItemProperty.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.Value));
							if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
								throw new XmlException("1 instance(s) of cbc:Value is mandatory.");
							}
						}
					);
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00322.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00322(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// The Price element is required here, with no empty-list guard: a line without
					// cac:Price throws InvalidOperationException from First(). Only the first
					// Price is read, and it must hold exactly one cbc:PriceAmount.
					IEnumerable<XElement> nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price)).First().Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmount));
					if ((nodes2 == null) || (nodes2.Count<XElement>() != 1)) {
						throw new XmlException("1 instance(s) of cbc:PriceAmount is mandatory.");
					}
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00325.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00325(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					// The test is HasAttributes, so any attribute on the first PriceAmount
					// satisfies it, whatever its name. In LINQ to XML a namespace declaration
					// written on that element is also an attribute. A missing PriceAmount throws
					// InvalidOperationException from First() before the attribute test runs.
					if (invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price)).First().Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmount)).First().HasAttributes == false) {
						throw new XmlException("Attribute currencyID is mandatory.");
					}
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00329.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00329(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge)).ToList();
					// A list built by ToList is never null, so in practice only the count matters.
					// A line whose Price has no AllowanceCharge is skipped, and each
					// AllowanceCharge present must hold exactly one cbc:Amount.
					if ((nodes2 != null) && (nodes2.Count != 0)) {
						nodes2.ForEach(
							allowanceCharge => {
								IEnumerable<XElement> nodes3 = allowanceCharge.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.Amount));
								if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
									throw new XmlException("1 instance(s) of cbc:Amount is mandatory.");
								}
							}
						);
					}
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00332.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00332(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge)).ToList();
					if ((nodes2 != null) && (nodes2.Count != 0)) {
						nodes2.ForEach(
							allowanceCharge => {
								// As with PriceAmount, any attribute on the first cbc:Amount
								// passes. An AllowanceCharge with no Amount makes First() throw
								// InvalidOperationException.
								if (allowanceCharge.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.Amount)).First().HasAttributes == false) {
									throw new XmlException("Attribute currencyID is mandatory.");
								}
							}
						);
					}
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00334.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00334(XElement target)
		{
			var nodes = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
			nodes.ForEach(
				invoiceLine => {
					var nodes2 = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price)).First().Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge)).ToList();
					if ((nodes2 != null) && (nodes2.Count != 0)) {
						nodes2.ForEach(
							allowanceCharge => {
								// The count is taken on cbc:BaseAmount. Each AllowanceCharge
								// present must have exactly one of them, so one that leaves out
								// BaseAmount, or repeats it, throws.
								IEnumerable<XElement> nodes3 = allowanceCharge.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.BaseAmount));
								if ((nodes3 == null) || (nodes3.Count<XElement>() != 1)) {
									throw new XmlException("Attribute currencyID is mandatory.");
								}
							}
						);
					}
				}
			);
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		/// <summary>
		/// Validate-Basic_00336.xsl要素の実装
		/// </summary>
		private static TORMETO.BaseFramework.BusinessResult<string> ValidateBasic00336(XElement target)
		{
			return new TORMETO.BaseFramework.BusinessResult<string>();
		}

		private static IEnumerable<XElement> GetElements(XElement target, string name)
		{
			// The name converts implicitly from string to XName, and a string without a namespace
			// matches only elements with no namespace. Passing "ID" therefore would not find
			// cbc:ID. The identity Select gives a lazy sequence that runs the lookup again each
			// time it is enumerated.
			return target.Elements(name).Select<XElement, XElement>((XElement item) => item);
		}
	}
}
