/*
 * Reads one index element into the data needed to create an index. The name and on attributes are
 * required, the rest is optional, and the key columns are kept in document order.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System.Collections.Generic;
	using System.Xml;

	internal class CreateIndexCommand : DdlCommand
	{
		public CreateIndexCommand(string operation, string target)
			: base(operation, target)
		{
			this.ColumnNames = new List<DdlTableColumnName>();
		}

		public string TableName { get; set; }

		public string IndexName { get; set; }

		public List<DdlTableColumnName> ColumnNames { get; private set; }

		public bool Unique { get; set; }

		public string Filter { get; set; }

		public bool? Clustered { get; set; }

		public override void Parse(XmlNode node)
		{
			string elementName = "index";
			this.IndexName = GetAttributeValue(node, "name", elementName);
			this.TableName = GetAttributeValue(node, "on", elementName);
			this.Filter = GetAttributeValue(node, "filter", elementName, string.Empty);

			bool temp;
			// A missing or non-boolean unique value leaves Unique false.
			if (bool.TryParse(GetAttributeValue(node, "unique", elementName, string.Empty), out temp))
			{
				this.Unique = temp;
			}

			// Clustered stays null unless the attribute parses as true or false, so an unspecified
			// value can be told apart from an explicit false.
			if (bool.TryParse(GetAttributeValue(node, "clustered", elementName, string.Empty), out temp))
			{
				this.Clustered = temp;
			}

			// Each column child is checked by DdlTableColumnName.Parse, which rejects any order
			// other than empty, asc or desc.
			XmlNodeList columnsNodes = node.SelectNodes("column");
			foreach (XmlNode columnsNode in columnsNodes)
			{
				DdlTableColumnName column = new DdlTableColumnName();
				column.Parse(columnsNode);
				this.ColumnNames.Add(column);
			}
		}
	}
}
