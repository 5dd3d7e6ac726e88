/*
 * Describes one column definition read from a column element, and reports whether its data type
 * has a fixed size.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Data;
	using System.Xml;

	internal class DdlTableColumn
	{
		public string Name { get; set; }

		public DbType DataType { get; set; }

		public int Length { get; set; }

		public bool Nullable { get; set; }

		public string Default { get; set; }

		public void Parse(XmlNode node)
		{
			string elementName = "column";
			string attributeName = string.Empty;
			// attributeName is set before each read, so a format or parse failure is reported with
			// the attribute that caused it.
			try
			{
				attributeName = "name";
				this.Name = DdlCommand.GetAttributeValue(node, attributeName, elementName);

				attributeName = "datatype";
				// The type name is matched ignoring case, so datatype string gives DbType.String.
				// An unknown name throws and is reported below.
				this.DataType = (DbType)Enum.Parse(this.DataType.GetType(), DdlCommand.GetAttributeValue(node, attributeName, elementName), true);

				attributeName = "length";
				// A missing length becomes 0 and a missing nullable becomes true, so a column
				// allows nulls unless it says otherwise.
				this.Length = int.Parse(DdlCommand.GetAttributeValue(node, attributeName, elementName, "0"));

				attributeName = "nullable";
				this.Nullable = bool.Parse(DdlCommand.GetAttributeValue(node, attributeName, elementName, true.ToString()));

				attributeName = "default";
				this.Default = DdlCommand.GetAttributeValue(node, attributeName, elementName, string.Empty);
			}
			catch (SystemException)
			{
				throw new TormetoDBException(
					string.Format("{0}要素の{1}属性値が正しい書式ではありません。", elementName, attributeName));
			}
		}

		public bool IsFixedLength()
		{
			// The listed DbType values return true. Every other value, such as String or Binary,
			// returns false.
			switch (this.DataType)
			{
				case DbType.Byte:
				case DbType.Boolean:
				case DbType.Currency:
				case DbType.Date:
				case DbType.DateTime:
				case DbType.Decimal:
				case DbType.Double:
				case DbType.Guid:
				case DbType.Int16:
				case DbType.Int32:
				case DbType.Int64:
				case DbType.Single:
				case DbType.Time:
					return true;
				default:
					return false;
			}
		}

		public override string ToString()
		{
			return string.Format("Name={0} DataType={1} Length={2} Nullable={3} Default={4}",
				this.Name, this.DataType, this.Length, this.Nullable, this.Default);
		}
	}
}
