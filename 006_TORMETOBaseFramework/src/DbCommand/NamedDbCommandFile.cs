/*
 * Pairs a loaded DbCommandFile with its file name and answers whether that file holds a create or
 * a drop command for a given constraint, foreign key or index. ExistsCommand picks the lookup from
 * the operation string, and each lookup takes the first matching entry and compares its kind with
 * the requested DdlCommandLifeCycle. DbCommandFileCatalog.CanCreate calls ExistsCommand on the
 * named file and then on every file after it.
 */
using System;
using System.Linq;

namespace TORMETO.BaseFramework.DbCommand
{
	/// <summary>
	/// ファイル名付き <see cref="DbCommandFile"/> を表します。
	/// </summary>
	internal class NamedDbCommandFile
	{
		/// <summary>
		/// <see cref="NamedDbCommandFile"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="fileName">ファイル名。</param>
		/// <param name="dbCommandFile"><see cref="DbCommandFile"/>。</param>
		public NamedDbCommandFile(string fileName, DbCommandFile dbCommandFile)
		{
			#region エラーチェック

			if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			if (dbCommandFile == null) throw new ArgumentNullException("dbCommandFile");

			#endregion

			this.FileName = fileName;
			this.DbCommandFile = dbCommandFile;
		}

		/// <summary>
		/// ファイル名を取得します。
		/// </summary>
		public string FileName { get; private set; }

		/// <summary>
		/// <see cref="DbCommandFile"/> を取得します。
		/// </summary>
		public DbCommandFile DbCommandFile { get; private set; }

		/// <summary>
		/// 指定した項目のコマンドが存在するかどうかを調べます。
		/// </summary>
		/// <param name="tableName">テーブルの名前。</param>
		/// <param name="operation">コマンドの操作。</param>
		/// <param name="targetName">コマンドの対象。</param>
		/// <param name="lifeCycle">コマンドの使われ方。</param>
		/// <returns>該当するコマンドが存在する場合は true、そうでない場合は false。</returns>
		public bool ExistsCommand(string tableName, string operation, string targetName, DdlCommandLifeCycle lifeCycle)
		{
			#region エラーチェック

			if (String.IsNullOrEmpty(tableName)) throw new ArgumentNullException("tableName");
			if (String.IsNullOrEmpty(operation)) throw new ArgumentNullException("operation");
			if (String.IsNullOrEmpty(targetName)) throw new ArgumentNullException("targetName");

			#endregion
			
			// Both "primary key" and "unique" go to ExistsConstraint with the operation passed on
			// as the constraint type, so a unique constraint and a primary key of the same name
			// are told apart.
			if (DdlCommand.MatchAny(operation, new[] { "primary key", "unique" }))
			{
				return this.ExistsConstraint(tableName, operation, targetName, lifeCycle);
			}
			
			if (DdlCommand.MatchAny(operation, new[] { "foreign key" }))
			{
				return this.ExistsForeignKey(tableName, targetName, lifeCycle);
			}
			
			if (DdlCommand.MatchAny(operation, new[] { "index" }))
			{
				return this.ExistsIndex(tableName, targetName, lifeCycle);
			}

			// Any operation other than the four strings above ends here, so callers must pass one
			// of them.
			throw new InvalidOperationException("不明なコマンド操作 '" + operation + "' が指定されました。");
		}

		/// <summary>
		/// StepSchemaScript Alter Table ~ Add 要素：制約エントリを生成するための記述が存在するかどうかを調べます。
		/// </summary>
		/// <param name="tableName">StepSchemaScript Alter Table：対象テーブルを示すエントリのテーブル名。</param>
		/// <param name="constraintType">制約の種別。</param>
		/// <param name="constraintName">制約のエントリ名。</param>
		/// <param name="lifeCycle">コマンドの使われ方。</param>
		/// <returns>対象の制約エントリを生成するための記述が存在する場合は true、そうでない場合は false。</returns>
		private bool ExistsConstraint(string tableName, string constraintType, string constraintName, DdlCommandLifeCycle lifeCycle)
		{
			// Only the first entry with matching table, name and type counts; a later entry for
			// the same constraint in this file does not change the answer.
			var foundConstraint = (from x in this.DbCommandFile.AlterTableCosntraintCommands
								   where x.TableName == tableName
								   && x.ConstraintName == constraintName
								   && DdlCommand.MatchAny(x.ConstraintType, new[] { constraintType })
								   select x).FirstOrDefault();
			if (foundConstraint == null) return false;
			// True only when the entry's kind matches the request: a drop entry asked with Create
			// gives false, and a create entry asked with Drop also gives false.
			return foundConstraint.Drop == (lifeCycle == DdlCommandLifeCycle.Drop);
		}

		/// <summary>
		/// StepSchemaScript Alter Table ~ Add 要素：外部キー制約エントリを生成するための記述が存在するかどうかを調べます。
		/// </summary>
		/// <param name="tableName">StepSchemaScript Alter Table：対象テーブルを示すエントリのテーブル名。</param>
		/// <param name="constraintName">外部キー制約のエントリ名。</param>
		/// <param name="lifeCycle">コマンドの使われ方。</param>
		/// <returns>対象の外部キー制約エントリを生成するための記述が存在する場合は true、そうでない場合は false。</returns>
		private bool ExistsForeignKey(string tableName, string constraintName, DdlCommandLifeCycle lifeCycle)
		{
			// Searches the separate foreign key command list with the type fixed to "foreign key";
			// the Drop flag is compared the same way as in ExistsConstraint.
			var foundForeignKey = (from x in this.DbCommandFile.AlterTableForeignKeyCommands
								   where x.TableName == tableName
								   && x.ConstraintName == constraintName
								   && DdlCommand.MatchAny(x.ConstraintType, new[] { "foreign key" })
								   select x).FirstOrDefault();
			if (foundForeignKey == null) return false;
			return foundForeignKey.Drop == (lifeCycle == DdlCommandLifeCycle.Drop);
		}

		/// <summary>
		/// StepSchemaScript Create Index ~ を生成するための記述が存在するかどうかを調べます。
		/// </summary>
		/// <param name="tableName">テーブル名。</param>
		/// <param name="indexName">Create Index：生成するインデックスのキー名。</param>
		/// <param name="lifeCycle">コマンドの使われ方(破壊的か否か)。</param>
		/// <returns>該当する記述が存在する場合は true、そうでない場合は false。</returns>
		private bool ExistsIndex(string tableName, string indexName, DdlCommandLifeCycle lifeCycle)
		{
			DdlCommand foundIndex = null;
			// Create and drop index commands are checked together in file order, and whichever
			// appears first for this table and index name decides the result.
			foreach (var command in this.DbCommandFile.AllCommands)
			{
				var createCommand = command as CreateIndexCommand;
				if (createCommand != null && createCommand.TableName == tableName && createCommand.IndexName == indexName)
				{
					foundIndex = createCommand;
					break;
				}

				var dropCommand = command as DropIndexCommand;
				if (dropCommand != null && dropCommand.TableName == tableName && dropCommand.IndexName == indexName)
				{
					foundIndex = dropCommand;
					break;
				}
			}
			if (foundIndex == null) return false;
			// Example: a file that drops IX and then creates it again stops at the drop, so asking
			// with Drop gives true and asking with Create gives false.
			return (foundIndex is DropIndexCommand) == (lifeCycle == DdlCommandLifeCycle.Drop);
		}
	}
}
