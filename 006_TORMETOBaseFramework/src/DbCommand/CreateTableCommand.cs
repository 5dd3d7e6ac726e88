/*
 * Reads one table element into a required table name and a list of column definitions in document
 * order, each parsed and validated by DdlTableColumn.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// テーブル作成コマンドのデータ構造を表します。
	/// </summary>
	internal class CreateTableCommand : DdlCommand
	{
		/// <summary>
		/// <see cref="TORMETO.BaseFramework.DbCommand.CreateTableCommand"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="operation">操作名</param>
		/// <param name="target">操作対象</param>
		public CreateTableCommand(string operation, string target)
			: base(operation, target)
		{
			this.Columns = new List<DdlTableColumn>();
		}

		public string TableName { get; set; }

		public List<DdlTableColumn> Columns { get; private set; }

		public override void Parse(XmlNode node)
		{
			this.TableName = DdlCommand.GetAttributeValue(node, "name", "table");

			// A table element with no column children parses without error and leaves Columns
			// empty.
			XmlNodeList xmlNodes = node.SelectNodes("column");
			foreach (XmlNode xmlNode in xmlNodes)
			{
				DdlTableColumn column = new DdlTableColumn();
				column.Parse(xmlNode);
				this.Columns.Add(column);
			}
		}
	}
}
