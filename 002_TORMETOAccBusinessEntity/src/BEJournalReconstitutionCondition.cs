using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳振替伝票変換検索条件
	/// </summary>
	public class BEJournalReconstitutionCondition : BusinessEntityBase, IBusinessEntityBase
	{
		#region Constants
		private const string BlockCountCaption = "ブロック件数";
		#endregion

        #region プロパティ
        /// <summary>
        /// 期間FROM
        /// </summary>
        public IntDate FromDate { set; get; }
        /// <summary>
        /// 期間TO
        /// </summary>
        public IntDate ToDate { set; get; }
        /// <summary>
        /// 出金伝票・入金伝票対象フラグ
        /// </summary>
        public bool IsShikin { set; get; }
        /// <summary>
        /// 現金過不足対象フラグ
        /// </summary>
        public bool IsCf { set; get; }
        /// <summary>
        /// 諸口部分品の変換対象フラグ
        /// </summary>
        public bool IsShomi { set; get; }
		/// <summary>
		/// 機械化部分品の変換対象フラグ
		/// </summary>
		public bool IsKikin { set; get; }
		/// <summary>
		/// ブロック件数
		/// </summary>
		public int BlockCount { set; get; }
		#endregion

		#region Validate
		/// <summary>
		/// ブロック件数のバリデートを行います。
		/// </summary>
		/// <param name="blockCount">ブロック件数</param>
		/// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
		/// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		public static bool ValidateBlockCount(int blockCount, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// BlockCount is compared against 0 through CheckGreater, so a default-constructed
				// condition with 0 is checked against that bound.
				EntityValidator.CheckGreater(blockCount, 0, BlockCountCaption, tag);
			});
		}
		/// <summary>
		/// バリデートを行います。
		/// </summary>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		public bool Validate()
		{
			// BlockCount is the only value checked here; the dates and flags are not validated.
			System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;

			// Catching the exception turns a validation failure into one line of the stored
			// message instead of ending Validate with an exception.
			try
			{
               ValidateBlockCount(this.BlockCount, true, this.BlockCount);
			}
			catch (TormetoBEException ex)
			{
				resultMessage.AppendLine(ex.Message);
			}

			// A non-empty builder means BlockCount failed; the text is kept and false is returned.
			if (0 < resultMessage.Length)
			{
				m_InvalidMessage = resultMessage.ToString();
				return false;
			}
			return true;
		}
		/// <summary>
		/// エラーメッセージを取得します。
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		#endregion

		#region メンバ        
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		string m_InvalidMessage = string.Empty;
		#endregion
	}

    /// <summary>
    /// 件数格納クラス(仕訳＋伺)
    /// </summary>
    public class ReconstitutionCount
    {
        /// <summary>
        /// 件数
        /// </summary>
        public int JournalCount { set; get; }
        /// <summary>
        /// 件数
        /// </summary>
        public int UkagaiCount { set; get; }
    }
}
