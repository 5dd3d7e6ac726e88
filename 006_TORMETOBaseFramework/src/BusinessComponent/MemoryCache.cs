using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
	/// <summary>
	/// メモリーキャッシュヘルパークラス
	/// </summary>
	/// <typeparam name="T">キャッシュするデータの型</typeparam>
	public class MemoryCache<T>
		where T : class
	{
		/// <summary>
		/// キャッシュ更新が必要かどうかを示すフラグ
		/// </summary>
		private bool m_Dirty = true;

		/// <summary>
		/// メモリ上に保持する実体
		/// </summary>
		private T m_Value;

		/// <summary>
		/// 最新のデータ
		/// </summary>
		public T Value
		{
			get
			{
				return this.m_Value;
			}
		}

		/// <summary>
		/// 最新のデータを設定します。
		/// </summary>
		/// <param name="value">最新のデータ</param>
		public void SetValue(T value)
		{
			// Web(IIS) 実行のときはキャッシュ機能を使用しない
			if (ServiceEnvironment.IsWeb)
				return;

			// 最新のデータをセット
			this.m_Value = value;

			// キャッシュ更新しない
			if (this.m_Value != null)
				this.m_Dirty = false;
		}

		/// <summary>
		/// キャッシュを更新が必要な状態にマーキングします。
		/// </summary>
		public void SetDirty()
		{
			// Only sets the flag; the held value is kept until replaced.
			this.m_Dirty = true;
		}

		/// <summary>
		/// データ更新が必要ならtrue
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// A null value always reports dirty, even after SetValue, so callers reload
				// instead of using null.
				if (this.m_Value == null)
					return true;
				return this.m_Dirty;
			}
		}
	}
}
