/*
 * Checks an invoice XML string against an ordered list of rule methods, each taking the parsed
 * root element and returning a BusinessResult. ValidateXml parses the text, requires the root's
 * local name to be the Invoice name, then runs the rules in array order and stops at the first
 * result whose Status is not Success. That result is returned with the original text attached. The
 * rules shown find children by expanded names built from the cac and cbc namespace URIs, and
 * report a count violation by throwing XmlException, so ValidateXml exits by exception rather than
 * by a returned result. ValidateEntity instead hands an invoice object to its own Validate method.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        /// <summary>
        /// Hands the whole check to the entity's own Validate; no XML is involved on this path.
        /// </summary>
        private static BaseFramework.BusinessResult ValidateEntity(BEElectronicInvoice target)
        {
            return target.Validate();
        }

        internal static BusinessResult<string> ValidateXml(string target)
        {
            // LoadOptions.SetLineInfo keeps line and position data on each node. Text that is not
            // well-formed XML makes Parse throw XmlException before any rule runs.
            XElement xmlInvoice = XElement.Parse(target, LoadOptions.SetLineInfo);

            // Only the local name is compared, so a root named Invoice in any namespace passes.
            // Any other root throws TormetoArgumentException with a message naming the Invoice
            // element.
            if (xmlInvoice == null || xmlInvoice.Name.LocalName != InvoiceElementNames.Invoice)
            {
                throw new TormetoArgumentException($"{InvoiceElementNames.Invoice}のデータがありません。");
            }

            // Select is lazy, so FirstOrDefault calls the rules one by one and stops at the first
            // non-Success status; later rules are never called. The order of this array is
            // therefore the order in which failures are found. A rule that throws ends the whole
            // call with that exception.
            var result =
            new Func<XElement, BusinessResult<string>>[]
            {
                ValidateBasic00001,
                ValidateBasic00002,
                ValidateBasic00003,
                ValidateBasic00004,
                ValidateBasic00007,
                ValidateBasic00011,
                ValidateBasic00021,
                ValidateBasic00022,
                ValidateBasic00024,
                ValidateBasic00027,
                ValidateBasic00028,
                ValidateBasic00029,
                ValidateBasic00030,
                ValidateBasic00031,
                ValidateBasic00042,
                ValidateBasic00048,
                ValidateBasic00051,
                ValidateBasic00059,
                ValidateBasic00060,
                ValidateBasic00063,
                ValidateBasic00066,
                ValidateBasic00068,
                ValidateBasic00070,
                ValidateBasic00072,
                ValidateBasic00074,
                ValidateBasic00081,
                ValidateBasic00082,
                ValidateBasic00083,
                ValidateBasic00085,
                ValidateBasic00087,
                ValidateBasic00088,
                ValidateBasic00090,
                ValidateBasic00091,
                ValidateBasic00098,
                ValidateBasic00099,
                ValidateBasic00101,
                ValidateBasic00103,
                ValidateBasic00104,
                ValidateBasic00106,
                ValidateBasic00108,
                ValidateBasic00115,
                ValidateBasic00116,
                ValidateBasic00117,
                ValidateBasic00119,
                ValidateBasic00121,
                ValidateBasic00122,
                ValidateBasic00131,
                ValidateBasic00133,
                ValidateBasic00135,
                ValidateBasic00137,
                ValidateBasic00138,
                ValidateBasic00140,
                ValidateBasic00141,
                ValidateBasic00142,
                ValidateBasic00143,
                ValidateBasic00150,
                ValidateBasic00152,
                ValidateBasic00154,
                ValidateBasic00156,
                ValidateBasic00169,
                ValidateBasic00170,
                ValidateBasic00171,
                ValidateBasic00173,
                ValidateBasic00174,
                ValidateBasic00176,
                ValidateBasic00180,
                ValidateBasic00182,
                ValidateBasic00183,
                ValidateBasic00185,
                ValidateBasic00188,
                ValidateBasic00189,
                ValidateBasic00196,
                ValidateBasic00197,
                ValidateBasic00198,
                ValidateBasic00202,
                ValidateBasic00215,
                ValidateBasic00217,
                ValidateBasic00221,
                ValidateBasic00226,
                ValidateBasic00228,
                ValidateBasic00229,
                ValidateBasic00230,
                ValidateBasic00233,
                ValidateBasic00240,
                ValidateBasic00242,
                ValidateBasic00243,
                ValidateBasic00245,
                ValidateBasic00250,
                ValidateBasic00251,
                ValidateBasic00252,
                ValidateBasic00257,
                ValidateBasic00266,
                ValidateBasic00268,
                ValidateBasic00269,
                ValidateBasic00275,
                ValidateBasic00276,
                ValidateBasic00281,
                ValidateBasic00282,
                ValidateBasic00283,
                ValidateBasic00285,
                ValidateBasic00286,
                ValidateBasic00292,
                ValidateBasic00298,
                ValidateBasic00303,
                ValidateBasic00304,
                ValidateBasic00305,
                ValidateBasic00306,
                ValidateBasic00308,
                ValidateBasic00310,
                ValidateBasic00312,
                ValidateBasic00317,
                ValidateBasic00319,
                ValidateBasic00320,
                ValidateBasic00321,
                ValidateBasic00322,
                ValidateBasic00325,
                ValidateBasic00329,
                ValidateBasic00332,
                ValidateBasic00334,
                ValidateBasic00336,
            }.
            Select(item => item(xmlInvoice)).
            FirstOrDefault
            (
                item => item.Status != BusinessStatus.Success
            );

            // A failing result is returned as it is, with BusinessValue set to the input text so
            // the caller gets back what was checked.
            if (result != null)
            {
                result.BusinessValue = target;
                return result;
            }

            // Reached only when every rule returned a Success status. The new result carries the
            // input text, and its status is whatever BusinessResult starts with.
            return new BusinessResult<string>
            {
                BusinessValue = target
            };
        }

        private static string GetElementNameCac(string localName)
        {
            // The '{uri}local' form is the expanded-name syntax that XName's implicit conversion
            // from string parses. Elements therefore matches children in the cac namespace rather
            // than by local name alone.
            return "{" + InvoiceElementNames.NamespaceURIcac + "}" + localName;
        }

        private static string GetElementNameCbc(string localName)
        {
            // Same expanded-name form, built for the cbc namespace.
            return "{" + InvoiceElementNames.NamespaceURIcbc + "}" + localName;
        }

        #region Basic admissibility

        private static BusinessResult<string> ValidateBasic00001(XElement target)
        {
            // Elements looks only at direct children of the root, so a CustomizationID nested
            // deeper is not counted.
            var elements = target.Elements(GetElementNameCbc(ElectronicInvoiceTool.InvoiceElementNames.CustomizationID));
            // Exactly one is required: zero matches and two matches both throw.
            if (elements == null || elements.Count() != 1)
            {
                throw new XmlException($"1 instance(s) of cbc:CustomizationID is mandatory.");
            }

            return new BusinessResult<string>();
        }

        private static BusinessResult<string> ValidateBasic00002(XElement target)
        {
            var elements = target.Elements(GetElementNameCbc(ElectronicInvoiceTool.InvoiceElementNames.ProfileID));
            // Counts from 1 to 3 inclusive pass, while 0 or 4 throws. Count() walks the sequence
            // again each time it is called.
            if (elements == null || elements.Count() < 1 || 3 < elements.Count())
            {
                throw new XmlException("Minimum 1 and maximum 3 instances of cbc:ProfileID are allowed.");
            }

            return new BusinessResult<string>();
        }

        private static BusinessResult<string> ValidateBasic00003(XElement target)
        {
            var elements = target.Elements(GetElementNameCbc(ElectronicInvoiceTool.InvoiceElementNames.ID));
            // The same exactly-one rule as CustomizationID, applied to the cbc:ID child.
            if (elements == null || elements.Count() != 1)
            {
                throw new XmlException($"1 instance(s) of cbc:ID is mandatory.");
            }

            return new BusinessResult<string>();
        }

        #endregion

    }
}
