/*
 * Holds one row of the UkagaiReplaceClass table: an id, a header id, a boolean flag and an update
 * time. Only the two ids are validated; Validate runs both checks, collects the failures line by
 * line and keeps the text for GetInvalidMessage. Copying and cloning go to BusinessEntityBase, and
 * DisplayEntity returns MasterName.
 */
using System;
using TORMETO.BaseFramework;
using System.Text;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書読み替え区分を格納
    /// </summary>
    [Serializable]
    public class BEUkagaiReplaceClass : BusinessEntityBase, ICloneable, IMasterEntity
    {

        #region メンバー定数
        public const string PhysicalTableName = "UkagaiReplaceClass";
        public const string MasterName = "伺書読み替え区分";
        #endregion

        #region メンバー
        public const string IdCaption = "伺書ID";
        private int m_Id = 0;
        public const string UkagaiHeaderIdCaption = "伺書ヘッダーID";
        private int m_UkagaiHeaderId = 0;
        public const string ReplaceClassCaption = "読替え区分";
        /// <summary>
        /// Defaults to false, and no validator covers it, so either value passes.
        /// </summary>
        private bool m_ReplaceClass = false;
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// new DateTime() is DateTime.MinValue; this field is not validated either.
        /// </summary>
        private DateTime m_UpdateTime = new DateTime();

        private string m_InvalidMessage = string.Empty;

        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The threshold passed here is 1, unlike the 0 that BEUkagaiRem passes for its
                // ids.
                EntityValidator.CheckGreater(id, 1, IdCaption, tag);
            });
        }

        public static bool ValidateUkagaiHeaderId(int ukagaiHeaderId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(ukagaiHeaderId, 1, UkagaiHeaderIdCaption, tag);
            });
        }

        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Cleared first so that a passing run drops an earlier run's messages.
            m_InvalidMessage = string.Empty;
            try
            {
                // Separate try blocks mean UkagaiHeaderId is still checked when Id fails; messages
                // keep the order Id, then UkagaiHeaderId.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateUkagaiHeaderId(UkagaiHeaderId, true, UkagaiHeaderId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            
            // Any caught failure makes the builder non-empty, so the result is false with the
            // collected lines stored.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return (false);
            }
            return (true);
        }
        #endregion

        #region プロパティ
        [ToStringParameter]
        public int Id
        {
            set { m_Id = value; }
            get { return m_Id; }
        }

        [ToStringParameter]
        public int UkagaiHeaderId
        {
            set { m_UkagaiHeaderId = value; }
            get { return m_UkagaiHeaderId; }
        }


        public bool ReplaceClass
        {
            set { m_ReplaceClass = value; }
            get { return m_ReplaceClass; }
        }

        public DateTime UpdateTime
        {
            set { m_UpdateTime = value; }
            get { return m_UpdateTime; }
        }

        /// <summary>
        /// 検証エラーメッセージを取得する
        /// </summary>
        /// <returns>検証エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text from the last Validate(): empty after a passing run or before any
			// run.
			return m_InvalidMessage;
		}

        #endregion

        #region メソッド

        /// <summary>
		/// プロパティのCopyTo
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEUkagaiReplaceClass obj)
		{
			// Delegates entirely to BusinessEntityBase; no field is copied here.
			base.CopyTo(obj);
		}

        /// <summary>
		/// Clone メソッド
		/// </summary>
		/// <returns>クローンしたオブジェクト</returns>
		public new BEUkagaiReplaceClass Clone()
		{
			// new hides the base Clone; the cast throws InvalidCastException if the base returns
			// another type.
			return (BEUkagaiReplaceClass)base.Clone();
		}

        #endregion

        #region   メンバー

        /// <summary>
		/// 表示名を取得する
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				System.Text.StringBuilder display = new System.Text.StringBuilder();
				// The result is MasterName alone, the same for every instance.
				display.Append(MasterName);
				return display.ToString();
			}
		}

		#endregion

    }
}
