/*
 * Reads one column reference, used for index keys and referenced foreign-key columns. It holds a
 * required name and an optional sort order.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Xml;

	internal class DdlTableColumnName
	{
		public string Name { get; set; }

		public string Order { get; set; }

		public void Parse(XmlNode node)
		{
			string elementName = "column";

			string attributeName = string.Empty;
			try
			{
				attributeName = "name";
				this.Name = DdlCommand.GetAttributeValue(node, attributeName, elementName);

				attributeName = "order";
				this.Order = DdlCommand.GetAttributeValue(node, attributeName, elementName, string.Empty);
			}
			catch (SystemException)
			{
				throw new TormetoDBException(
					string.Format("{0}要素の{1}属性値が正しい書式ではありません。", elementName, attributeName));
			}

			// This check runs after the try block, so an empty, asc or desc value in any case
			// passes. Anything else, such as descending, throws.
			if (!DdlCommand.MatchAny(this.Order, string.Empty, "asc", "desc"))
			{
				throw new TormetoDBException(
					string.Format("{0}要素の{1}属性値が正しい指定ではありません。", elementName, "order"));
			}
		}

		public override string ToString()
		{
			return string.Format("Name={0} Order={1}", this.Name, this.Order);
		}
	}
}
