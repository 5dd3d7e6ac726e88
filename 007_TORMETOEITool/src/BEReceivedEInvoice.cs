/*
 * Holds one received digital invoice record. The constructor parses the incoming invoice XML with
 * ElectronicInvoiceTool.ConvertToEntity and copies header values (sender, claim date, totals,
 * currency) into properties. If parsing fails, it stores the raw XML with blank values and an
 * unavailable status instead. Before storing parsed XML, AdjustDigitalInvoiceData unwraps an
 * enclosing StandardBusinessDocument. Setters clamp amounts and shorten the sender name, and
 * Validate runs the per-field static validators, gathering their messages for GetInvalidMessage.
 */
namespace TORMETO.EITool
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;

    [Serializable]
    public class BEReceivedEInvoice : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        // Methods
        public BEReceivedEInvoice()
        {
        }

        /// <summary>
        /// isConfirmed picks the Confirmed or Unconfirmed usage status, but only when parsing
        /// succeeds. isNewReceive picks which sender registration number accessor is read from the
        /// parsed invoice.
        /// </summary>
        public BEReceivedEInvoice(string xml, bool isConfirmed, bool isNewReceive = true)
        {
            // The XML is parsed once here, and the result decides which of the two branches fills
            // every property.
            BusinessResult<BEElectronicInvoice> result = ElectronicInvoiceTool.ConvertToEntity(xml);
            if (result.Status == BusinessStatus.Success)
            {
                BEElectronicInvoice businessValue = result.BusinessValue;
                this.AccessPointId = Guid.Empty;
                // The stored text is the unwrapped Invoice XML when a StandardBusinessDocument
                // wrapper is found, and otherwise the input unchanged.
                this.DigitalInvoiceData = AdjustDigitalInvoiceData(xml);
                // Only a SelfBilling invoice type maps to Type.SelfBilling; every other parsed
                // type is stored as Type.Invoice.
                this.DataType = (businessValue.InvoiceType == InvoiceType.SelfBilling) ? Type.SelfBilling : Type.Invoice;
                this.UsageStatus = isConfirmed ? Usage.Confirmed : Usage.Unconfirmed;
                this.ClaimDate = businessValue.GetClaimDate();
                // DateTime.Now is local time, so ReceivedTime carries the machine's local clock
                // rather than UTC.
                this.ReceivedTime = DateTime.Now;
                this.InvoiceNumber = businessValue.InvoiceNumber;
                // With isNewReceive false, the import variant of the registration number accessor
                // is used instead of the receive one.
                this.SenderBusinessRegistrationNumber = isNewReceive ? businessValue.GetSenderBusinessRegistrationNumber() : businessValue.GetSenderBusinessRegistrationNumberForImport();
                this.SenderBusinessRegistrationName = businessValue.GetSenderName();
                // Both totals pass through the clamping setters, so a parsed value outside the
                // stored range is pinned to the nearest bound.
                this.AmountWithTax = businessValue.DocumentTotal.InvoiceTotalAmountWithTAX;
                this.AmountWithoutTax = businessValue.DocumentTotal.InvoiceTotalAmountWithoutTAX;
                this.InvoiceCurrency = businessValue.InvoiceCurrencyCode;
                this.IsDeleted = false;
            }
            else
            {
                // Failure branch: the raw XML is kept as received, without unwrapping, so it can
                // still be inspected. The record is marked Unavailable with empty or zero values
                // and a fixed message in Comment.
                this.AccessPointId = Guid.Empty;
                this.DigitalInvoiceData = xml;
                this.DataType = Type.Invoice;
                this.UsageStatus = Usage.Unavailable;
                this.ClaimDate = IntDate.Empty;
                this.ReceivedTime = DateTime.Now;
                this.InvoiceNumber = string.Empty;
                this.SenderBusinessRegistrationNumber = string.Empty;
                this.SenderBusinessRegistrationName = string.Empty;
                this.AmountWithTax = decimal.Zero;
                this.AmountWithoutTax = decimal.Zero;
                this.InvoiceCurrency = string.Empty;
                this.IsDeleted = false;
                this.Comment = "デジタルインボイスデータの変換に失敗しました。";
            }
        }

        /// <summary>
        /// Returns the Invoice element from inside a StandardBusinessDocument root, keeping the
        /// original XML declaration when there is one. Every case it cannot handle returns the
        /// input text untouched.
        /// </summary>
        private static string AdjustDigitalInvoiceData(string xml)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // A null XmlResolver stops XmlDocument from fetching external resources, such as DTDs,
            // referenced by the received XML.
            xmlDocument.XmlResolver = null;
            try
            {
                // Malformed XML is not an error at this point; the catch below simply hands the
                // original text back.
                xmlDocument.LoadXml(xml);
            }
            catch (Exception)
            {
                return xml;
            }
            if (xmlDocument == null)
            {
                return xml;
            }
            if (xmlDocument.LocalName == ElectronicInvoiceTool.InvoiceElementNames.Invoice)
            {
                return xml;
            }
            string text = null;
            XmlDeclaration xmlDeclaration = null;
            // Only top-level nodes are scanned. The Invoice is looked for among the direct
            // children of a StandardBusinessDocument element, and the declaration among the
            // document's own children.
            foreach (XmlNode item in xmlDocument.ChildNodes)
            {
                if (item.LocalName == ElectronicInvoiceTool.InvoiceElementNames.StandardBusinessDocument)
                {
                    foreach (XmlNode item2 in item.ChildNodes)
                    {
                        if (item2.LocalName == ElectronicInvoiceTool.InvoiceElementNames.Invoice)
                        {
                            // No break follows, so if the wrapper holds several Invoice children,
                            // the last one's OuterXml wins.
                            text = item2.OuterXml;
                        }
                    }
                }
                else if (item.NodeType == XmlNodeType.XmlDeclaration)
                {
                    xmlDeclaration = (item as XmlDeclaration);
                }
            }
            // With no wrapper, or a wrapper without an Invoice child, the input is returned as is.
            if (string.IsNullOrWhiteSpace(text))
            {
                return xml;
            }
            if (xmlDeclaration == null)
            {
                // Without a declaration, the bare Invoice element's markup is returned.
                return text;
            }
            XmlDocument xmlDocument2 = new XmlDocument();
            // The declaration is rebuilt with the same version, encoding and standalone values and
            // then prefixed to the invoice markup. Reloading that text yields a single document
            // whose OuterXml starts with the declaration.
            XmlDeclaration xmlDeclaration2 = xmlDocument2.CreateXmlDeclaration(xmlDeclaration.Version, xmlDeclaration.Encoding, xmlDeclaration.Standalone);
            xmlDocument2.LoadXml(xmlDeclaration2.OuterXml + text);
            return xmlDocument2.OuterXml;
        }

        public BEReceivedEInvoice Clone()
        {
            // The object returned by the base Clone is cast back to this type.
            return (BEReceivedEInvoice)base.Clone();
        }

        public void CopyTo(BEReceivedEInvoice obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Returns the text gathered by the latest Validate call. It is empty before any call and
        /// after a successful one.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// Runs every field check even after one fails, collecting each TormetoBEException message
        /// on its own line; other exception types propagate. Returns false with the text available
        /// from GetInvalidMessage.
        /// </summary>
        public bool Validate()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Clearing the message first means a passing Validate never leaves text from an
            // earlier failed run.
            this.m_InvalidMessage = string.Empty;
            // Each validator gets throwOnError true and the field's own value as the tag. Failures
            // therefore arrive here as exceptions, one message line per failing field, listed in
            // this order.
            List<Func<bool>> list = new List<Func<bool>>
            {
                () => ValidateId(this.Id, true, this.Id),
                () => ValidateAccessPointId(this.AccessPointId, true, this.AccessPointId),
                () => ValidateDigitalInvoiceData(this.DigitalInvoiceData, true, this.DigitalInvoiceData),
                () => ValidateDataType(this.DataType, true, this.DataType),
                () => ValidateUsageStatus(this.UsageStatus, true, this.UsageStatus),
                () => ValidateClaimDate(this.ClaimDate, true, this.ClaimDate),
                () => ValidateReceivedTime(this.ReceivedTime, true, this.ReceivedTime),
                () => ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime),
                () => ValidateReceivedUserId(this.ReceivedUserId, true, this.ReceivedUserId),
                () => ValidateUpdateUserId(this.UpdateUserId, true, this.UpdateUserId),
                () => ValidateSenderInvoiceNumber(this.InvoiceNumber, true, this.InvoiceNumber),
                () => ValidateSenderBusinessRegistrationNumber(this.SenderBusinessRegistrationNumber, true, this.SenderBusinessRegistrationNumber),
                () => ValidateSenderBusinessRegistrationName(this.SenderBusinessRegistrationName, true, this.SenderBusinessRegistrationName),
                () => ValidateAmountWithTax(this.AmountWithTax, true, this.AmountWithTax),
                () => ValidateAmountWithoutTax(this.AmountWithoutTax, true, this.AmountWithoutTax),
                () => ValidateIsDeleted(this.IsDeleted, true, this.IsDeleted),
                () => ValidateInvoiceCurrency(this.InvoiceCurrency, true, this.InvoiceCurrency),
                () => ValidateMemo(this.Comment, true, this.Comment)
            };
            foreach (Func<bool> current in list)
            {
                try
                {
                    current();
                }
                catch (TormetoBEException ex)
                {
                    stringBuilder.AppendLine(ex.Message);
                }
            }
            if (stringBuilder.Length > 0)
            {
                this.m_InvalidMessage = stringBuilder.ToString();
                return false;
            }
            return true;
        }

        public static bool ValidateAccessPointId(Guid accessPointId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateAmountWithoutTax(decimal amountWithoutTax, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateAmountWithTax(decimal amountWithTax, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateClaimDate(IntDate claimDate, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateDataType(Type dataType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Rejects a DataType value that is not one of the defined Type members, such as a
                // value cast from an out-of-range integer.
                EntityValidator.CheckEnum(dataType, typeof(Type), "DataType", tag);
            });
        }

        public static bool ValidateDigitalInvoiceData(string digitalInvoiceData, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        private bool ValidateSenderInvoiceNumber(string invoiceNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Compares Id with 0 through CheckGreater, passing "ID" as the field name for the
                // message.
                EntityValidator.CheckGreater<int>(id, 0, "ID", tag);
            });
        }

        public static bool ValidateIsDeleted(bool isDeleted, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateInvoiceCurrency(string invoiceCurrency, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The limit of 3 matches InvoiceCurrencyLength. Note that the InvoiceCurrency
                // getter returns the trimmed value, so trailing spaces are not counted here.
                EntityValidator.CheckLength(invoiceCurrency, 3, "InvoiceCurrency", tag);
            });
        }

        public static bool ValidateMemo(string memo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The 512 limit here equals CommentLength (0x200), which applies to the Comment
                // property passed in by Validate.
                EntityValidator.CheckLength(memo, 512, "Memo", tag);
            });
        }

        public static bool ValidateReceivedTime(DateTime receivedTime, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateReceivedUserId(int receivedUserId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // ReceivedUserId is checked against 0 in the same way as Id, with "ReceivedUserId"
                // as the field name.
                EntityValidator.CheckGreater<int>(receivedUserId, 0, "ReceivedUserId", tag);
            });
        }

        public static bool ValidateSenderBusinessRegistrationName(string senderBusinessRegistrationName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Because the SenderBusinessRegistrationName setter already shortens values to 40,
                // a value assigned through the property should reach this check within the limit.
                EntityValidator.CheckLength(senderBusinessRegistrationName, 40, "SenderBusinessRegistrationName", tag);
            });
        }

        public static bool ValidateSenderBusinessRegistrationNumber(string senderBusinessRegistrationNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The limit of 14 equals SenderBusinessRegistrationNumberLength. Unlike the name,
                // this property has no truncating setter, so longer values reach this check
                // unchanged.
                EntityValidator.CheckLength(senderBusinessRegistrationNumber, 14, "SenderBusinessRegistrationNumber", tag);
            });
        }

        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateUpdateUserId(int updateUserId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
            });
        }

        public static bool ValidateUsageStatus(Usage usageStatus, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Only defined Usage members pass; an undefined numeric value fails with
                // "UsageStatus" as the field name.
                EntityValidator.CheckEnum(usageStatus, typeof(Usage), "UsageStatus", tag);
            });
        }

        // Properties
        public Guid AccessPointId { get; set; }

        public decimal AmountWithoutTax
        {
            get
            {
                return this.m_AmountWithoutTax;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected, so assignment never fails.
                // For example, 1e16 is stored as m_MaxAmount.
                if (value > this.m_MaxAmount)
                {
                    this.m_AmountWithoutTax = this.m_MaxAmount;
                }
                else if (value < this.m_MinAmount)
                {
                    this.m_AmountWithoutTax = this.m_MinAmount;
                }
                else
                {
                    this.m_AmountWithoutTax = value;
                }
            }
        }

        public decimal AmountWithTax
        {
            get
            {
                return this.m_AmountWithTax;
            }
            set
            {
                // Uses the same clamping rule as AmountWithoutTax, with the shared m_MinAmount and
                // m_MaxAmount bounds.
                if (value > this.m_MaxAmount)
                {
                    this.m_AmountWithTax = this.m_MaxAmount;
                }
                else if (value < this.m_MinAmount)
                {
                    this.m_AmountWithTax = this.m_MinAmount;
                }
                else
                {
                    this.m_AmountWithTax = value;
                }
            }
        }

        public IntDate ClaimDate { get; set; }

        public string Comment { get; set; }

        public Type DataType { get; set; }

        public string DigitalInvoiceData { get; set; }

        public string GetLogSummary
        {
            get
            {
                // An empty ClaimDate becomes an empty segment, which leaves two spaces between the
                // number and the amount in the summary.
                string text = this.ClaimDate.IsEmpty() ? string.Empty : this.ClaimDate.ToSeirekiString("yyyy/MM/dd");
                // N0 rounds to whole units with group separators from the current culture. For
                // example, 12345.6 becomes "12,346" under an English culture.
                return $"{this.SenderBusinessRegistrationNumber} {text} {this.AmountWithTax.ToString("N0")}";
            }
        }

        public int Id { get; set; }

        public string InvoiceCurrency
        {
            get
            {
                // The stored value keeps any padding and only the getter trims it. A null
                // assignment reads back as null, not as an empty string.
                return this.m_InvoiceCurrency?.Trim();
            }
            set
            {
                this.m_InvoiceCurrency = value;
            }
        }

        public string InvoiceNumber
        {
            get
            {
                // Like InvoiceCurrency, the raw value is kept and trimmed only on read, and null
                // stays null.
                return this.m_InvoiceNumber?.Trim();
            }
            set
            {
                this.m_InvoiceNumber = value;
            }
        }

        public bool IsConvertible
        {
            get
            {
                // Parses DigitalInvoiceData again on every read, so this getter costs a full
                // conversion each time it is used.
                BusinessResult<BEElectronicInvoice> result = ElectronicInvoiceTool.ConvertToEntity(this.DigitalInvoiceData);
                return result.Status == BusinessStatus.Success;
            }
        }

        public bool IsDeleted { get; set; }

        public DateTime ReceivedTime { get; set; }

        public int ReceivedUserId { get; set; }

        public string SenderBusinessRegistrationName
        {
            get
            {
                return this.m_SenderBusinessRegistrationName;
            }
            set
            {
                this.m_SenderBusinessRegistrationName = value;
                // Length is measured by StringTool.GetStringLength, and the value is cut with
                // GetStartSubString to the 40 units it counts. The limit matches
                // SenderBusinessRegistrationNameLength.
                if (StringTool.GetStringLength(this.m_SenderBusinessRegistrationName) > 40)
                {
                    this.m_SenderBusinessRegistrationName = StringTool.GetStartSubString(this.m_SenderBusinessRegistrationName, 40);
                }
            }
        }

        public string SenderBusinessRegistrationNumber { get; set; }

        public DateTime UpdateTime { get; set; }

        public int UpdateUserId { get; set; }

        public Usage UsageStatus { get; set; }

        // Nested Types
        public enum Type
        {
            Invoice,
            SelfBilling
        }

        public enum Usage
        {
            Unconfirmed,
            Confirmed,
            /// <summary>
            /// The constructor assigns this status when conversion of the received XML fails.
            /// </summary>
            Unavailable,
            Used
        }

        // Fields
        public const string PhysicalTableName = "ReceivedEInvoice";

        public const string MasterName = "受信デジタルインボイス";

        /// <summary>
        /// 0x200 is 512.
        /// </summary>
        public const int InvoiceNumberLength = 0x200;

        public const int SenderBusinessRegistrationNumberLength = 14;

        public const int SenderBusinessRegistrationNameLength = 40;

        public const int InvoiceCurrencyLength = 3;

        public const int CommentLength = 0x200;

        private decimal m_AmountWithoutTax;

        private decimal m_AmountWithTax;

        /// <summary>
        /// Written only by Validate and read by GetInvalidMessage.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        private string m_InvoiceCurrency = string.Empty;

        private string m_InvoiceNumber = string.Empty;

        /// <summary>
        /// Upper bound used by both amount setters for clamping.
        /// </summary>
        private readonly decimal m_MaxAmount = 922337203685477.5807M;

        /// <summary>
        /// Lower bound used by both amount setters for clamping.
        /// </summary>
        private readonly decimal m_MinAmount = -922337203685477.5808M;

        private string m_SenderBusinessRegistrationName = string.Empty;
    }
}
