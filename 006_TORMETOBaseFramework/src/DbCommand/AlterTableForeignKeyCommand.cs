/*
 * Holds one foreign-key constraint taken from a constraint element of an alter-table command.
 * Parse first lets the base class read the shared constraint data. Unless the command is a drop,
 * it then reads the on-delete and on-update actions from the constraint element, and the
 * referenced table and columns from its single references child.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// 外部キー制約を作成するコマンドのデータ構造を表します。
	/// </summary>
	internal class AlterTableForeignKeyCommand : AlterTableConstraintCommand
	{
		public AlterTableForeignKeyCommand(string operation, string target)
			: base(operation, target)
		{
			this.ReferenceColumnNames = new List<DdlTableColumnName>();
		}

		public string ReferenceTableName { get; set; }

		/// <summary>
		/// Referenced columns in document order. The list is empty until Parse reads them, and an
		/// element with no column children leaves it empty.
		/// </summary>
		public List<DdlTableColumnName> ReferenceColumnNames { get; private set; }

		public ForeignKeyActionType ReferenceDeletedActionType { get; set; }

		public ForeignKeyActionType ReferenceUpdatedActionType { get; set; }

		public override void Parse(XmlNode node)
		{
			base.Parse(node);
			// A drop needs only what the base class read, so no references child is required for
			// it.
			if (this.Drop)
			{
				return;
			}

			this.ParseCascade(node);
			this.ParseReferences(node);
		}

		private void ParseCascade(XmlNode node)
		{
			Func<string, ForeignKeyActionType> cascadeParser = (attributeName) =>
			{
				ForeignKeyActionType type;
				// The text is matched to ForeignKeyActionType member names ignoring case. A
				// missing, empty or unrecognised value falls back to NoAction instead of failing.
				if (!Enum.TryParse(GetAttributeValue(node, attributeName, "constraint", string.Empty), true, out type))
				{
					type = ForeignKeyActionType.NoAction;
				}

				return type;
			};

			this.ReferenceDeletedActionType = cascadeParser.Invoke("ondelete");
			this.ReferenceUpdatedActionType = cascadeParser.Invoke("onupdate");
		}

		private void ParseReferences(XmlNode node)
		{
			string constraintElementName = "constraint";
			string referencesElementName = "references";

			XmlNodeList referencesNodes = node.SelectNodes(referencesElementName);
			// No references child and several references children raise the same error, so exactly
			// one is required.
			if (referencesNodes.Count != 1)
			{
				throw new TormetoDBException(
					string.Format("{0}要素の子である{1}要素が見つかりません。", constraintElementName, referencesElementName));
			}

			XmlNode referencesNode = referencesNodes[0];
			// The name attribute of references is required, and its absence throws.
			this.ReferenceTableName = GetAttributeValue(referencesNode, "name", referencesElementName);

			XmlNodeList columnsNodes = referencesNode.SelectNodes("column");
			foreach (XmlNode coumnsNode in columnsNodes)
			{
				DdlTableColumnName column = new DdlTableColumnName();
				column.Parse(coumnsNode);
				this.ReferenceColumnNames.Add(column);
			}
		}
	}
}
