/*
 * Loads .dbcommand script files into an ordered list of NamedDbCommandFile and answers whether a
 * create command in one file stays in effect, meaning no later file in the list drops the same
 * item. The list order follows the order of the given conditions, so that order decides which file
 * counts as later. NullDbCommandFileCatalog, exposed as Null, overrides CanCreate to always answer
 * true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORMETO.BaseFramework.DbCommand
{
	/// <summary>
	/// 複数の <see cref="DbCommandFile"/> の集合管理を行います。
	/// </summary>
	internal class DbCommandFileCatalog
	{
		/// <summary>
		/// 既定のカタログを示します。
		/// </summary>
		public static readonly DbCommandFileCatalog Null = new NullDbCommandFileCatalog();

		/// <summary>
		/// カタログに含まれる <see cref="NamedDbCommandFile"/> のコレクションを取得します。
		/// </summary>
		public List<NamedDbCommandFile> DbCommandFiles { get; } = new List<NamedDbCommandFile>();

		/// <summary>
		/// <see cref="DbCommandFileCatalog"/> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="baseDirectory">スキーマ生成スクリプトが存在する既定のディレクトリ。</param>
		/// <param name="beScriptConditions">カタログに加えるスクリプトファイルの条件。</param>
		public DbCommandFileCatalog(string baseDirectory, IEnumerable<BEDatabaseScriptCondition> beScriptConditions)
		{
			#region エラーチェック

			// An empty string is rejected with ArgumentNullException, the same as null.
			if (string.IsNullOrEmpty(baseDirectory)) throw new ArgumentNullException("baseDirectory");

			if (!Directory.Exists(baseDirectory)) throw new ArgumentException("スクリプトファイルへの起点となるディレクトリ '" + baseDirectory + "' が存在しません。", "baseDirectory");

			if (beScriptConditions == null) throw new ArgumentNullException("beScriptConditions");

			#endregion

			// Conditions whose file is absent or lacks the .dbcommand extension are skipped
			// without error; the remaining ones keep their input order, which CanCreate relies on.
			foreach (BEDatabaseScriptCondition beScriptCondition in beScriptConditions.Select(beScriptCondition => new
			{
				beScriptCondition,
				scriptFilePath = Path.Combine(baseDirectory, beScriptCondition.FileName),
			}).Where(c => File.Exists(c.scriptFilePath) && IsDbCommandFile(c.scriptFilePath)).Select(c => c.beScriptCondition))
			{
				var dbCommandFile = new DbCommandFile();
				var fileName = beScriptCondition.FileName;
				dbCommandFile.Load(Path.Combine(baseDirectory, fileName));
				// The key stored is the file name as given in the condition, not the combined
				// path, and CanCreate looks files up by this exact string.
				this.DbCommandFiles.Add(new NamedDbCommandFile(fileName, dbCommandFile));
			}
		}

		/// <summary>
		/// <see cref="DbCommandFileCatalog"/> の新しいインスタンスを初期化します。
		/// </summary>
		protected DbCommandFileCatalog()
		{
		}

		/// <summary>
		/// Takes already loaded files as they are and keeps their order; no existence or extension
		/// check is made here.
		/// </summary>
		internal DbCommandFileCatalog(IEnumerable<NamedDbCommandFile> dbCommandFiles)
		{
			if (dbCommandFiles == null) throw new ArgumentNullException("dbCommandFiles");

			this.DbCommandFiles.AddRange(dbCommandFiles);
		}

		/// <summary>
		/// 指定した項目の生成が可能であるかどうかを調べます。
		/// </summary>
		/// <param name="fileName">破壊的コマンド操作を記述したファイルの名前。</param>
		/// <param name="tableName">生成するテーブルの名前。</param>
		/// <param name="operation">生成するコマンドの操作。</param>
		/// <param name="targetName">生成するコマンドの対象。</param>
		/// <returns>指定した項目の生成が可能である場合は true、そうでない場合は false。</returns>
		public virtual bool CanCreate(string fileName, string tableName, string operation, string targetName)
		{
			#region エラーチェック

			if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			if (String.IsNullOrEmpty(tableName)) throw new ArgumentNullException("tableName");
			if (String.IsNullOrEmpty(operation)) throw new ArgumentNullException("operation");
			if (String.IsNullOrEmpty(targetName)) throw new ArgumentNullException("targetName");

			#endregion

			// First throws InvalidOperationException when no file has this name, so fileName must
			// be one already registered in the catalog.
			var dbCommandFile = this.DbCommandFiles.First(x => x.FileName == fileName);
			// Example: files A, B, C in that order; A creates index IX on table T and C drops IX
			// on T, so CanCreate("A", "T", "index", "IX") returns false. If A holds no create
			// command for the item, the loop is skipped and the result is true.
			if (dbCommandFile.ExistsCommand(tableName, operation, targetName, DdlCommandLifeCycle.Create))
			{
				// 生成したファイルより後のファイルに Drop の記述はないか?
				for (var i = (this.DbCommandFiles.IndexOf(dbCommandFile) + 1); i < this.DbCommandFiles.Count; i++)
				{
					if (this.DbCommandFiles[i].ExistsCommand(tableName, operation, targetName, DdlCommandLifeCycle.Drop))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 指定されたパスがスキーマ生成スクリプトファイルのパスであるかどうかを調べます。
		/// </summary>
		/// <param name="filePath">調べるパス。</param>
		/// <returns>スキーマ生成スクリプトファイルのパスならば true、そうでなければ false。</returns>
		/// <exception cref="System.ArgumentNullException"><c>filePath</c> が null です。</exception>
		public static bool IsDbCommandFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath)) throw new ArgumentNullException("filePath");

			// "x.DBCOMMAND" matches; "x.dbcommand.bak" does not, since GetExtension returns
			// ".bak".
			return String.Compare(Path.GetExtension(filePath), ".dbcommand", StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}
