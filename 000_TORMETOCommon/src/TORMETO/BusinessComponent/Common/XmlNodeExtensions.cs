/*
 * Extension that reads one attribute of an XmlNode and returns null, rather than throwing, when
 * there is nothing to read.
 */
using System.Xml;

namespace TORMETO.BusinessComponent.Common
{
    /// <summary>
    /// XML ノードの属性を読みます。
    /// </summary>
    public static class XmlNodeExtensions
    {
        /// <summary>属性 <paramref name="name"/> の値を返します。属性がなければ null。</summary>
        public static string GetAttributeValue(this XmlNode node, string name)
        {
            // Non-element nodes such as text nodes have a null Attributes collection. The indexer
            // also yields null for an absent name.
            XmlAttribute attribute = (node == null || node.Attributes == null) ? null : node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }
    }
}
