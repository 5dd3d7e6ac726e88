/*
 * Reads the AI40_Tax root of a program configuration into a display flag and a list of repaired
 * slips, and builds a new XML document from them for saving. The constructor parses and
 * CreateConfigurationDocument writes, and both use the same element and attribute names, so
 * renaming one side without the other breaks reading back what was saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// プログラム構成 AI40_Tax（領域の更新で仕訳データの税計算モードを修復した結果）の内容です。
    /// 形式: &lt;AI40_Tax IsDisplay="true"&gt;&lt;Element State="..." Date="..." Number="..." /&gt;...&lt;/AI40_Tax&gt;
    /// </summary>
    [Serializable]
    public class BEAI40TaxCalcModeModifyConfiguration : BusinessEntityBase
    {
        private const string RootName = "AI40_Tax";

        public BEAI40TaxCalcModeModifyConfiguration(BEProgramConfiguration beProgramConfiguration)
        {
            // A missing configuration document or root element leaves IsDisplay false and Element
            // empty instead of throwing.
            XElement root = beProgramConfiguration.Configuration?.Root;
            if (root == null)
            {
                return;
            }
            // The bool? conversion gives null when the attribute is absent, so IsDisplay falls
            // back to false; a present value that is not a valid XML boolean throws
            // FormatException.
            this.IsDisplay = (bool?)root.Attribute("IsDisplay") ?? false;
            // Each Element child becomes one entry, and any missing State, Date or Number
            // attribute becomes a null string through the explicit string conversion.
            this.Element.AddRange(root.Elements("Element")
                .Select(element => new BEAI40TaxCalcModeModifyElement
                {
                    State = (string)element.Attribute("State"),
                    Date = (string)element.Attribute("Date"),
                    Number = (string)element.Attribute("Number"),
                }));
        }

        /// <summary>修復結果のメッセージを表示するとき true</summary>
        public bool IsDisplay { get; set; }

        /// <summary>修復した伝票</summary>
        public List<BEAI40TaxCalcModeModifyElement> Element { get; } = new List<BEAI40TaxCalcModeModifyElement>();

        /// <summary>プログラム構成に保存する XML 文書を作成します。</summary>
        public XDocument CreateConfigurationDocument()
        {
            // Null values are written as empty attributes, so an entry that had a null Date is
            // read back with Date equal to "".
            return new XDocument(new XElement(RootName,
                new XAttribute("IsDisplay", this.IsDisplay),
                this.Element.Select(element => new XElement("Element",
                    new XAttribute("State", element.State ?? string.Empty),
                    new XAttribute("Date", element.Date ?? string.Empty),
                    new XAttribute("Number", element.Number ?? string.Empty)))));
        }
    }
}
