namespace TORMETO.BaseFramework.DbCommand
{
	/// <summary>
	/// 既定の <see cref="DbCommandFileCatalog"/> を表します。
	/// </summary>
	internal class NullDbCommandFileCatalog : DbCommandFileCatalog
	{
		/// <summary>
		/// <see cref="NullDbCommandFileCatalog"/> の新しいインスタンスを初期化します。
		/// </summary>
		public NullDbCommandFileCatalog()
		{
		}

		/// <summary>
		/// 指定した項目の生成が可能であるかどうかを調べます。
		/// </summary>
		/// <param name="fileName">破壊的コマンド操作を記述したファイルの名前。</param>
		/// <param name="tableName">生成するテーブルの名前。</param>
		/// <param name="operation">生成するコマンドの操作。</param>
		/// <param name="targetName">生成するコマンドの対象。</param>
		/// <returns>指定した項目の生成が可能である場合は true、そうでない場合は false。</returns>
		public override bool CanCreate(string fileName, string tableName, string operation, string targetName)
		{
			// Allows every creation without checking arguments, so names that would throw in the
			// base class pass here.
			return true;
		}
	}
}
