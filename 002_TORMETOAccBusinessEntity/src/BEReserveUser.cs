/*
 * Holds the link between a reserve slip and one user to be notified, as a pair of integer IDs.
 * Each ID has a static validator that runs CheckNull and then CheckGreater against 0 inside
 * ValidateItemHelper. The instance Validate runs both validators with throwOnError true, keeps the
 * caught messages for GetInvalidMessage and returns false if any check failed.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>	<para>予約伝票ユーザーのデータを扱います</para></summary>
	[Serializable()]
	public class BEReserveUser : BusinessEntityBase, IMasterEntity
	{
		#region Constant

		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName	= "ReserveUser";
		/// <summary>エンティティ名</summary>
		public const string MasterName			= "予約伝票通知ユーザー";

		/// <summary>予約伝票IDフィールド名</summary>
		public const string ReserveIdCaption		= "予約伝票ID";
		/// <summary>ユーザーIDフィールド名</summary>
		public const string AreaUserIdCaption		= "通知ユーザーID";
		#endregion

        #region Field
        /// <summary>
        /// Cleared at the start of each Validate call and set only when a check fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        private int m_ReserveId;
        private int m_AreaUserId;

        #endregion

        #region Validate

        /// <summary>
        /// 予約伝票IDのValidate
        /// </summary>
        /// <param name="reserveId">入力データ</param>
        /// <param name="throwOnError">エラー時のthrow制御</param>
        /// <param name="tag">エラー時の付加情報</param>
        /// <returns>エラーメッセージ</returns>
        public static bool ValidateReserveId(int reserveId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      delegate
                                      {
                                          // CheckNull is given an int, then CheckGreater compares
                                          // the same value with 0. If the first check throws, the
                                          // second is skipped.
                                          EntityValidator.CheckNull(reserveId, ReserveIdCaption, tag);
                                          EntityValidator.CheckGreater(reserveId, 0, ReserveIdCaption, tag);
                                      }
                );
        }

		/// <summary>
		/// ユーザーIDのValidate
		/// </summary>
		/// <param name="areaUserId">入力データ</param>
		/// <param name="throwOnError">エラー時のthrow制御</param>
		/// <param name="tag">エラー時の付加情報</param>
		/// <returns>エラーメッセージ</returns>
		public static bool ValidateAreaUserId(int areaUserId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, 
				delegate
				{
                    EntityValidator.CheckNull(areaUserId, AreaUserIdCaption, tag);
					// The notified user ID is checked the same way as the reserve ID, labelled
					// with AreaUserIdCaption.
					EntityValidator.CheckGreater(areaUserId, 0, AreaUserIdCaption, tag);
				}
			);
		}

        /// <summary>
        /// プロパティの妥当性チェック
        /// </summary>
        /// <returns>妥当であるか？</returns>
        public bool Validate()
        {
            var invalidMsg = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // 伝票ID
            try
            {
                // Each ID is checked in its own try/catch, so a bad reserve ID does not stop the
                // user ID from being checked too.
                ValidateReserveId(ReserveId, true, ReserveId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // ユーザーID
            try
            {
                ValidateAreaUserId(AreaUserId, true, AreaUserId);
            }
            catch (TormetoBEException ex)
            {
                invalidMsg.AppendLine(ex.Message);
            }

            // One message line per failing ID; both IDs failing gives two lines.
            if (0 < invalidMsg.Length)
            {
                m_InvalidMessage = invalidMsg.ToString();
                return false;
            }

            return true;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 予約伝票ID
        /// </summary>
        [ToStringParameter()]
        public int ReserveId
        {
            get { return m_ReserveId; }
            set { m_ReserveId = value; }
        }

        /// <summary>
		/// 通知ユーザーID
		/// </summary>
        [ToStringParameter()]
		public int AreaUserId
		{
			get { return m_AreaUserId; }
			set { m_AreaUserId = value; }
		}
		#endregion

		#region 固有メソッド

		/// <summary>
		/// レコードの妥当性を示すメッセージを取得<br />
		/// Validateメソッドの結果がfalseの場合、このメソッドでエラー原因を知ることができる。<br />
		/// エラーがない場合にこのメソッドを呼ぶと、EmptyString(リソース文字列)を返す。
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

        /// <summary>
        /// 引数のBEReserveUserクラスに値をセットする（汎用クラスで使用）
        /// </summary>
        public void CopyTo(BEReserveUser obj)
        {
            // All copying happens in BusinessEntityBase.CopyTo; this overload only fixes the
            // parameter type.
            base.CopyTo(obj);
        }
		/// <summary>
		/// オブジェクトの複製
		/// </summary>
        new public BEReserveUser Clone()
		{
            // Hides the base Clone and casts its result, which throws if the base returns another
            // type.
            return (BEReserveUser)base.Clone();
		}
		#endregion

		#region IMasterEntity メンバ

		/// <summary>
		/// このマスターデータの名称
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Only MasterName is appended, so the result equals it.
				var sb = new StringBuilder();

				sb.Append(MasterName);

				return sb.ToString();
			}
		}

		#endregion
	}
}
