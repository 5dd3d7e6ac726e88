using System.Collections.Generic;
using System.Xml;

namespace TORMETO.BaseFramework.DbCommand
{
	/// <summary>
	/// Alter Table コマンドの 制約エントリを生成するための記述を表現します。
	/// </summary>
	internal class AlterTableConstraintCommand : DdlCommand
	{
		/// <summary>
		/// <see cref="AlterTableConstraintCommand"/> の新しいインスタンスを初期化します。
		/// </summary>
		public AlterTableConstraintCommand(string operation, string target)
			: base(operation, target)
		{
			this.ColumnNames = new List<DdlTableColumnName>();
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
		/// 制約のエントリ名を取得／設定します。
		/// </summary>
		public string ConstraintName
		{
			get;
			set;
		}

		/// <summary>
		/// 制約の種別を取得／設定します。
		/// </summary>
		public string ConstraintType
		{
			get;
			set;
		}

		/// <summary>
		/// 制約の対象となっているフィールド名の定義コレクションを取得します。
		/// </summary>
		public List<DdlTableColumnName> ColumnNames
		{
			get;
			private set;
		}

		/// <summary>
		/// インデックスの作成方法を取得／設定します。null の場合は指定なしとなります。
		/// </summary>
		public bool? Clustered { get; set; }

		/// <summary>
		/// 制約を削除するとき true を設定します。false の場合は通常の生成コマンドとみなされます。
		/// </summary>
		public bool Drop { get; set; }

		/// <summary>
		/// <see cref="DdlCommand"/> を解析します。
		/// </summary>
		/// <param name="node"><see cref="DdlCommand"/> を表す XML ノード。</param>
		public override void Parse(XmlNode node)
		{
			string commandName = "constraint";
			string tagName = "table";
			if (node.ParentNode == null)
			{
				throw new TormetoDBException(string.Format("{0}要素の親である{1}要素が見つかりません。", commandName, tagName));
			}

			this.TableName = GetAttributeValue(node.ParentNode, "name", tagName);
			this.ConstraintName = GetAttributeValue(node, "name", commandName);
			this.ConstraintType = GetAttributeValue(node, "type", commandName);
			
			// クラスタ化の指定がある場合
			bool tryParsedClustered;
			// A missing or non-boolean clustered attribute leaves Clustered null, meaning no
			// preference.
			var tryParsedString = GetAttributeValue(node, "clustered", commandName, string.Empty);
			if (bool.TryParse(tryParsedString, out tryParsedClustered)) this.Clustered = tryParsedClustered;

			// 削除フラグの場合は指定があった場合しか値を格納しない(drop属性は省略可能)
			tryParsedString = GetAttributeValue(node, "drop", commandName, string.Empty);
			// Drop stays false unless the attribute parses as a boolean, so a value that is not
			// true or false is treated as a create.
			if (bool.TryParse(tryParsedString, out tryParsedClustered)) this.Drop = tryParsedClustered;

			// 制約の種別を検証
			if (!DdlCommand.MatchAny(this.ConstraintType, new[] { "primary key", "unique", "foreign key" }))
			{
				// The type is checked only after the names are read, so a missing name attribute
				// is reported before a bad type.
				throw new TormetoDBException(string.Format("{0}要素の{1}属性値が正しい指定ではありません。", commandName, "type"));
			}

			// 削除ならcolumnは不要
			if (this.Drop) { return; }

			// カラム指定を追加(削除指定時は不要)
			foreach (XmlNode n in node.SelectNodes("column"))
			{
				DdlTableColumnName column = new DdlTableColumnName();
				column.Parse(n);
				this.ColumnNames.Add(column);
			}
		}
	}
}
