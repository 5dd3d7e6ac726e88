/*
 * Holds a memo attached to an account: its own ID, a main account ID, a sub-account ID, the memo
 * text and an update time. Each static Validate* method wraps EntityValidator checks in
 * ValidateItemHelper. Validate calls them for the ID, the main account ID, the sub-account ID and
 * the memo text, with throwOnError set to true. Each call is wrapped in its own catch, so every
 * failing field adds one line to the message returned by GetInvalidMessage, and the method returns
 * false when any failed.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// 科目メモの情報を保持するクラスです。
    /// </summary>
    [Serializable]
    public class BEKmkMemo : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名称</summary>
        public const string PhysicalTableName = "KmkMemo";

        /// <summary>マスタ名称</summary>
        public const string MasterName = "科目メモ";

        /// <summary>科目メモID項目名</summary>
        public const string IdCaption = "科目メモID";
        private int m_Id;
        /// <summary>
        /// ＩＤを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int Id { get => m_Id; set => m_Id = value; }

        /// <summary>主科目ID項目名</summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;
        /// <summary>
        /// 主科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int KmkId { get => m_KmkId; set => m_KmkId = value; }

        /// <summary>補助中小科目ID項目名</summary>
        public const string HojoIdCaption = "補助中小科目ID";
        private int m_HojoId;
        /// <summary>
        /// 補助中小科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int HojoId { get => m_HojoId; set => m_HojoId = value; }

        /// <summary>説明文項目名</summary>
        public const string SummaryCaption = "説明文";
        /// <summary>説明文の桁数</summary>
        public const int SummaryLength = 740;
        private string m_Summary = string.Empty;
        public string Summary
        {
            get => m_Summary;
            // Null becomes empty and trailing whitespace is removed, so a text made only of spaces
            // is stored as empty and later fails the empty check in ValidateSummary.
            set => m_Summary = (value ?? string.Empty).TrimEnd();
        }

        /// <summary>更新日付時刻項目名</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// UpdateTime is carried as data only; Validate does not check it.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間を取得/設定します。
        /// </summary>
        public DateTime UpdateTime { get => m_UpdateTime; set => m_UpdateTime = value; }

        /// <summary>
        /// 「科目メモＩＤ」のバリデーションを行います。
        /// </summary>
        /// <param name="id">科目メモＩＤ</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          // The same greater-than-0 check is used for the memo ID,
                                          // the main account ID and the sub-account ID, so
                                          // Validate rejects an ID of 0 in any of the three.
                                          EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                                      });
        }

        /// <summary>
        /// 「主科目ＩＤ」のバリデーションを行います。
        /// </summary>
        /// <param name="kmkId">主科目ＩＤ</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                                      });
        }

        /// <summary>
        /// 「補助中小科目ＩＤ」のバリデーションを行います。
        /// </summary>
        /// <param name="hojoId">補助中小科目ＩＤ</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                                      });
        }

        /// <summary>
        /// 「説明文」のバリデーションを行います。
        /// </summary>
        /// <param name="summary">説明文</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          // Checks run in order: null, then the 740-character
                                          // limit, then empty. The first one to fail determines
                                          // the single message for this field.
                                          EntityValidator.CheckNull(summary, SummaryCaption, tag);
                                          EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
                                          EntityValidator.CheckEmpty(summary, SummaryCaption, tag);
                                      });
        }

        private string m_InvalidMessage = string.Empty;
        public bool Validate()
        {
            // Every field gets its own try block, so one memo can report all four failures at
            // once, each on its own line.
            StringBuilder builder = new StringBuilder();

            m_InvalidMessage = string.Empty;

            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // The Summary getter never returns null, so from here the null check cannot fail;
                // only the length and empty checks can.
                ValidateSummary(this.Summary, true, this.Summary);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            
            if(0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        /// <param name="obj" >複製先のクラス</param>
        public void CopyTo(BEKmkMemo obj)
        {
            // All copying is done by BusinessEntityBase; this overload only narrows the target
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        public new BEKmkMemo Clone()
        {
            return (BEKmkMemo)base.Clone();
        }

        public string DisplayEntity
        {
            get
            {
                // Produces only the master name, with no memo-specific values.
                StringBuilder builder = new StringBuilder();

                builder.Append(MasterName);

                return builder.ToString();
            }
        }
    }
}
