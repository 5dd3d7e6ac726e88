using System.Collections.Generic;
using System.Xml;

namespace TORMETO.BaseFramework.DbCommand
{
	/// <summary>
	/// Alter Table コマンドの中の最小の要素を表します。
	/// </summary>
	internal class AlterTableColumnCommand : DdlCommand
	{
		/// <summary>
		/// <see cref="AlterTableColumnCommand"/> の新しいインスタンスを初期化します。
		/// </summary>
		public AlterTableColumnCommand(string operation, string target) : base(operation, target)
		{
			this.Columns = new List<DdlTableColumn>();
		}

		/// <summary>
		/// Alter Table の対象テーブルの名前を取得／設定します。
		/// </summary>
		public string TableName
		{
			get;
			set;
		}

		/// <summary>
		/// alter コマンドの種別を示す literal "add" or "drop" の値を取得／設定します。
		/// </summary>
		public string Verb
		{
			get;
			set;
		}

		/// <summary>
		/// Alter Table の対象テーブルのフィールドの定義コレクションを取得します。
		/// </summary>
		public List<DdlTableColumn> Columns
		{
			get;
			private set;
		}

		/// <summary>
		/// <see cref="DdlCommand"/> を解析します。
		/// </summary>
		/// <param name="node"><see cref="DdlCommand"/> を表す XML ノード。</param>
		public override void Parse(XmlNode node)
		{
			// Verb is read before parsing, so it must be set beforehand for the error message to
			// name the element.
			string commandName = this.Verb;
			string tagName = "table";
			if (node.ParentNode == null)
			{
				throw new TormetoDBException(string.Format("{0}要素の親である{1}要素が見つかりません。", commandName, tagName));
			}

			// The table name comes from the parent element's name attribute, not from this node.
			this.TableName = GetAttributeValue(node.ParentNode, "name", tagName);
			foreach (XmlNode n in node.SelectNodes("column"))
			{
				DdlTableColumn column = new DdlTableColumn();
				column.Parse(n);
				this.Columns.Add(column);
			}
		}
	}
}
