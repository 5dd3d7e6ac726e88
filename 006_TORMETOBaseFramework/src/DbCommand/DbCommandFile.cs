/*
 * Loads a database command XML file and turns each dbcommand element inside a dbcommands element
 * into typed command objects. Load reads the operation and target attributes to pick one of four
 * parsers. Every parser adds each command it builds both to AllCommands and to the list for its
 * kind. CollectColumnDefines later uses those lists to work out the columns of one table. The
 * lists are created once in the constructor and only grow, so a second Load adds to what is
 * already held.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// DBコマンドファイルです。
	/// </summary>
	internal class DbCommandFile
	{
		/// <summary>
		/// <see cref="TORMETO.BaseFramework.DbCommand.DbCommandFile"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public DbCommandFile()
		{
			this.AllCommands = new List<DdlCommand>();
			this.CreateTableCommands = new List<CreateTableCommand>();
			this.AlterTableCosntraintCommands = new List<AlterTableConstraintCommand>();
			this.AlterTableForeignKeyCommands = new List<AlterTableForeignKeyCommand>();
			this.AlterTableColumnCommands = new List<AlterTableColumnCommand>();
			this.CreateIndexCommands = new List<CreateIndexCommand>();
			this.DropIndexCommands = new List<DropIndexCommand>();
		}

		/// <summary>
		/// Every parsed command in the order it was added. Each one also sits in exactly one of the
		/// lists for its kind.
		/// </summary>
		public List<DdlCommand> AllCommands { get; private set; }

		public List<CreateTableCommand> CreateTableCommands { get; private set; }

		/// <summary>
		/// Holds only constraints whose type is not foreign key; foreign keys go to the list below.
		/// </summary>
		public List<AlterTableConstraintCommand> AlterTableCosntraintCommands { get; private set; }

		public List<AlterTableForeignKeyCommand> AlterTableForeignKeyCommands { get; private set; }

		public List<AlterTableColumnCommand> AlterTableColumnCommands { get; private set; }

		public List<CreateIndexCommand> CreateIndexCommands { get; private set; }

		public List<DropIndexCommand> DropIndexCommands { get; private set; }

		public void Load(string filePath)
		{
			XmlDocument document = new XmlDocument();
			document.Load(filePath);

			// The leading // finds dbcommands elements at any depth. A file with none loads
			// nothing and raises no error.
			XmlNodeList commandNodes = document.SelectNodes("//dbcommands/dbcommand");
			foreach (XmlNode commandNode in commandNodes)
			{
				string operation;
				string target;
				// An operation and target pair outside the four handled combinations throws here,
				// so every value reaching the switch is one of its four cases.
				DbCommandType commandType = GetDbCommandType(commandNode, out operation, out target);

				switch (commandType)
				{
					case DbCommandType.CreateTable:
						this.ParseCreateTableCommand(commandNode, operation, target);
						break;
					case DbCommandType.AlterTable:
						this.ParseAlterTableCommand(commandNode, operation, target);
						break;
					case DbCommandType.CreateIndex:
						this.ParseCreateIndexCommand(commandNode, operation, target);
						break;
					case DbCommandType.DropIndex:
						this.ParseDropIndexCommand(commandNode, operation, target);
						break;
				}
			}
		}

		private void ParseCreateTableCommand(XmlNode commandNode, string operation, string target)
		{
			// One dbcommand element may carry several table children. Each becomes its own command
			// sharing that element's operation and target.
			XmlNodeList tableNodes = commandNode.SelectNodes("table");
			foreach (XmlNode tableNode in tableNodes)
			{
				CreateTableCommand command = new CreateTableCommand(operation, target);
				command.Parse(tableNode);
				this.AllCommands.Add(command);
				this.CreateTableCommands.Add(command);
			}
		}

		private void ParseAlterTableCommand(XmlNode commandNode, string operation, string target)
		{
			// ALTERカラム
			if (commandNode.SelectNodes("table/add") != null ||
				commandNode.SelectNodes("table/alter") != null)
			{
				// Column changes are parsed before constraints, so within one dbcommand they come
				// before its constraints in AllCommands.
				this.ParseAlterTableColumnCommand(commandNode, operation, target);
			}

			// ALTER制約
			if (commandNode.SelectNodes("table/constraint") != null)
			{
				this.ParseAlterTableConstraintCommand(commandNode, operation, target);
			}
		}

		private void ParseAlterTableConstraintCommand(XmlNode commandNode, string operation, string target)
		{
			// The type attribute is required on every constraint element. Only the value foreign
			// key, in any case, goes to the foreign-key class; any other value goes to the general
			// constraint class.
			XmlNodeList constraintNodes = commandNode.SelectNodes("table/constraint");
			foreach (XmlNode constraintNode in constraintNodes)
			{
				// 外部キー制約の場合
				if (DdlCommand.MatchAny(DdlCommand.GetAttributeValue(constraintNode, "type", "constraint"), "foreign key"))
				{
					AlterTableForeignKeyCommand command = new AlterTableForeignKeyCommand(operation, target);
					command.Parse(constraintNode);

					this.AllCommands.Add(command);
					this.AlterTableForeignKeyCommands.Add(command);
				}
				else
				{
					// 外部キー制約以外の場合
					AlterTableConstraintCommand command = new AlterTableConstraintCommand(operation, target);
					command.Parse(constraintNode);

					this.AllCommands.Add(command);
					this.AlterTableCosntraintCommands.Add(command);
				}
			}
		}

		private void ParseAlterTableColumnCommand(XmlNode commandNode, string operation, string target)
		{
			// ALTER ADDカラム
			XmlNodeList addNodes = commandNode.SelectNodes("table/add");
			// All add children are handled before any alter child, so AllCommands lists them in
			// that order however they are mixed in the file.
			foreach (XmlNode addNode in addNodes)
			{
				AlterTableColumnCommand command = new AlterTableColumnCommand(operation, target);
				// Verb is what CollectColumnDefines later checks to tell added columns from
				// altered ones.
				command.Verb = "add";
				command.Parse(addNode);

				this.AllCommands.Add(command);
				this.AlterTableColumnCommands.Add(command);
			}

			// ALTER ALTERカラム
			XmlNodeList alterNodes = commandNode.SelectNodes("table/alter");
			foreach (XmlNode alterNode in alterNodes)
			{
				AlterTableColumnCommand command = new AlterTableColumnCommand(operation, target);
				command.Verb = "alter";
				command.Parse(alterNode);

				this.AllCommands.Add(command);
				this.AlterTableColumnCommands.Add(command);
			}
		}

		private void ParseCreateIndexCommand(XmlNode commandNode, string operation, string target)
		{
			// Unlike table commands, index elements sit directly under the dbcommand element.
			// Create and drop both read them this way.
			XmlNodeList indexNodes = commandNode.SelectNodes("index");
			foreach (XmlNode indexNode in indexNodes)
			{
				CreateIndexCommand command = new CreateIndexCommand(operation, target);
				command.Parse(indexNode);

				this.AllCommands.Add(command);
				this.CreateIndexCommands.Add(command);
			}
		}

		private void ParseDropIndexCommand(XmlNode commandNode, string operation, string target)
		{
			XmlNodeList indexNodes = commandNode.SelectNodes("index");
			foreach (XmlNode indexNode in indexNodes)
			{
				DropIndexCommand command = new DropIndexCommand(operation, target);
				command.Parse(indexNode);

				this.AllCommands.Add(command);
				this.DropIndexCommands.Add(command);
			}
		}

		private static DbCommandType GetDbCommandType(XmlNode node, out string operation, out string target)
		{
			string elementName = "dbcommand";
			// Both attributes are required, and matching ignores case. For example, operation
			// ALTER with target Table gives AlterTable, while operation drop with target table
			// throws.
			operation = DdlCommand.GetAttributeValue(node, "operation", elementName);
			target = DdlCommand.GetAttributeValue(node, "target", elementName);

			if (DdlCommand.MatchAny(operation, "create") && DdlCommand.MatchAny(target, "table"))
			{
				return DbCommandType.CreateTable;
			}
			else if (DdlCommand.MatchAny(operation, "alter") && DdlCommand.MatchAny(target, "table"))
			{
				return DbCommandType.AlterTable;
			}
			else if (DdlCommand.MatchAny(operation, "create") && DdlCommand.MatchAny(target, "index"))
			{
				return DbCommandType.CreateIndex;
			}
			else if (DdlCommand.MatchAny(operation, "drop") && DdlCommand.MatchAny(target, "index"))
			{
				return DbCommandType.DropIndex;
			}
			else
			{
				throw new TormetoDBException(
					string.Format("{0}要素の属性値が正しい指定ではありません。", elementName));
			}
		}

		/// <summary>
		/// 指定したテーブル名のDDLコマンドに含まれるカラム定義を収集します。
		/// </summary>
		/// <param name="tableName">テーブル名</param>
		/// <param name="ddlColumns">カラムのリストを収めるコレクション</param>
		public void CollectColumnDefines(string tableName, List<DdlTableColumn> ddlColumns)
		{
			// If a create-table command exists for the name, only its columns are returned and
			// alter commands for that table are ignored. Names compare exactly, so a difference in
			// case finds nothing, and only the first matching create command is used.
			CreateTableCommand command = this.CreateTableCommands.Find(c => c.TableName == tableName);
			if (command != null)
			{
				ddlColumns.AddRange(command.Columns);
			}
			else
			{
				// Without a create command, add and alter commands are applied in stored order.
				// Adds append their columns. Alters overwrite the type, length and nullability of
				// a column already in ddlColumns, which may include columns the caller put there
				// beforehand.
				var columnCommands = this.AlterTableColumnCommands.FindAll(c => c.TableName == tableName);
				foreach (AlterTableColumnCommand cmd in columnCommands)
				{
					if (DdlCommand.MatchAny(cmd.Verb, "add"))
					{
						ddlColumns.AddRange(cmd.Columns);
					}
					else if (DdlCommand.MatchAny(cmd.Verb, "alter"))
					{
						foreach (DdlTableColumn columnCommand in cmd.Columns)
						{
							// An alter for a column not yet in the list is skipped, and the
							// default value is never changed. The columns are shared by reference,
							// so the alter also changes the object held by the add command or by
							// the caller. For example, Code with length 10 followed by an alter to
							// 20 leaves Code at 20 in both places.
							DdlTableColumn column = ddlColumns.Find(c => c.Name == columnCommand.Name);
							if (column != null)
							{
								column.DataType = columnCommand.DataType;
								column.Length = columnCommand.Length;
								column.Nullable = columnCommand.Nullable;
							}
						}
					}
				}
			}
		}

		#region DbCommandType列挙体
		/// <summary>
		/// DBコマンドの種別を表します。
		/// </summary>
		private enum DbCommandType
		{
			/// <summary>
			/// テーブル作成
			/// </summary>
			CreateTable,
			/// <summary>
			/// テーブル修正
			/// </summary>
			AlterTable,
			/// <summary>
			/// 索引作成
			/// </summary>
			CreateIndex,
			/// <summary>
			/// 索引削除
			/// </summary>
			DropIndex,
		}
		#endregion
	}
}
