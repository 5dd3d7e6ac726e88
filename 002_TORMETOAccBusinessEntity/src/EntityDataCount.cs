/*
 * Pairs a header count with a data count; nothing ties the two together.
 */
namespace TORMETO.Acc.BusinessEntity
{
	public class EntityDataCount
	{
		/// <summary>ヘッダー件数</summary>
		public int HeaderCount { get; set; }
		/// <summary>データ件数</summary>
		public int DataCount { get; set; }

	}
}
