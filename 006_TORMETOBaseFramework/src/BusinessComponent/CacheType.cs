namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// キャッシュ方法
	/// </summary>
	public enum CacheType
	{
		/// <summary>DBに保存</summary>
		Database,
		/// <summary>メモリ保存</summary>
		Memory,
	}
}
