/*
 * Describes one heading row for notes and supplementary statements: a heading number, trimmed
 * text, a display flag and a KariId. Validate first runs the base class's Validate, then each
 * static Validate* method in its own try/catch with throwOnError set. It gathers every
 * TormetoBEException message into m_InvalidMessage and returns false if any line was added. The
 * static methods can also be called alone to check a single value before it is assigned.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細書の見出し設定エンティティ
    /// </summary>
    [Serializable]
    public class BENotesStatementCaption : BENotesStatementBase
    {
        /// <summary>
        /// These are the bounds handed to CheckGreater and CheckLessThan in ValidateCaptionNumber.
        /// The default m_CaptionNumber of 0 lies below the lower one.
        /// </summary>
        public const int MinimunCaptionNumber = 1;
        public const int MaximumCaptionNumber = 100;
        public const string KariIdCaption = "仮ID";
        /// <summary>
        /// テーブル物理名
        /// </summary>
        public const string PhysicalTableName = "NotesStatementCaption";
        /// <summary>
        /// テーブル論理名
        /// </summary>
        public const string MasterName = "注記・附属明細書の見出し設定";

        /// <summary>
        /// 見出し番号
        /// </summary>
        public const string CaptionNumberCaption = "見出し番号";

        /// <summary>
        /// 仮ID
        /// </summary>
        public int KariId { get; set; }

        /// <summary>
        /// 見出し番号
        /// </summary>
        private int m_CaptionNumber = 0;

        /// <summary>
        /// 見出し
        /// </summary>
        public const string TextCaption = "見出し";
        /// <summary>
        /// The limit passed to CheckLength for Text; the length measured is the value after the
        /// setter's TrimEnd.
        /// </summary>
        public const int TextLength = 100;
        /// <summary>
        /// Set only by Validate. It is cleared at the start of each call and holds the joined
        /// messages when the call returns false.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 見出し
        /// </summary>
        private string m_Text = string.Empty;

        /// <summary>
        /// 表示区分
        /// </summary>
        public const string DisplayModeCaption = "表示区分";

        /// <summary>
        /// 表示区分
        /// </summary>
        private bool m_DisplayMode = false;

        #region バリデート

        /// <summary>
        /// 見出し番号
        /// </summary>
        public static bool ValidateCaptionNumber(int captionNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The range checks against 1 and 100 run inside one lambda, so if the lower-bound
                // check throws, the upper-bound check is skipped.
                EntityValidator.CheckNull(captionNumber, CaptionNumberCaption, tag);
                EntityValidator.CheckGreater(captionNumber, MinimunCaptionNumber, CaptionNumberCaption, tag);
                EntityValidator.CheckLessThan(captionNumber, MaximumCaptionNumber, CaptionNumberCaption, tag);
            });
        }

        /// <summary>
        /// 見出し
        /// </summary>
        public static bool ValidateText(string text, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Text that arrives through the property is never null because the setter turns
                // null into an empty string. The null check matters only for direct calls with a
                // raw string.
                EntityValidator.CheckNull(text, TextCaption, tag);
                EntityValidator.CheckLength(text, TextLength, TextCaption, tag);
            });
        }

        /// <summary>
        /// 表示区分
        /// </summary>
        public static bool ValidateDisplayMode(bool displayMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(displayMode, DisplayModeCaption, tag);
            });
        }

        /// <summary>
        /// 仮ID
        /// </summary>
        public static bool ValidateKariId(int kariId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // KariId has no initializer or setter logic, so it stays 0 unless assigned, and 0
                // is the bound given to CheckGreater.
                EntityValidator.CheckNull(kariId, KariIdCaption, tag);
                EntityValidator.CheckGreater(kariId, 0, KariIdCaption, tag);
            });
        }

        /// <summary>
        /// 不正メッセージを取得します。
        /// </summary>
        /// <returns>不正なメッセージ</returns>
        public override string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// エンティティのフィールドの検証を行います。
        /// </summary>
        /// <returns>検証で問題がなかった場合はtrue、問題があった場合はfalse</returns>
        public override bool Validate()
        {
            StringBuilder probrems = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // The base class's checks run first and their message is appended as one entry, so
            // base problems appear ahead of this class's problems in the result.
            if (!base.Validate())
            {
                probrems.AppendLine(base.GetInvalidMessage());
            }

            try
            {
                // Each field check passes its own value as tag and is caught separately, so a bad
                // CaptionNumber still lets Text, DisplayMode and KariId be checked.
                ValidateCaptionNumber(this.CaptionNumber, true, this.CaptionNumber);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateText(this.Text, true, this.Text);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateDisplayMode(this.DisplayMode, true, this.DisplayMode);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateKariId(this.KariId, true, this.KariId);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            // Returns false if any base or field check added text. Only TormetoBEException is
            // caught above, so other exceptions leave Validate without setting a message.
            if (0 < probrems.Length)
            {
                m_InvalidMessage = probrems.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 見出し番号
        /// </summary>
        public int CaptionNumber
        {
            get { return this.m_CaptionNumber; }
            set { this.m_CaptionNumber = value; }
        }

        /// <summary>
        /// 見出し
        /// </summary>
        public string Text
        {
            get { return this.m_Text; }
            // Null becomes empty and trailing whitespace is removed, so "見出し  " is stored as "見出し"
            // and its length of 3 is what ValidateText measures. Leading spaces are kept.
            set { this.m_Text = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 表示区分
        /// </summary>
        public bool DisplayMode
        {
            get { return this.m_DisplayMode; }
            set { this.m_DisplayMode = value; }
        }
        #endregion

        #region 共通メソッド
        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BENotesStatementCaption obj)
        {
            // All copying is the base class's; no field of this class is handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BENotesStatementCaption Clone()
        {
            // Typed Clone; the cast needs base.Clone to produce a BENotesStatementCaption or a
            // subtype.
            return (BENotesStatementCaption)base.Clone();
        }
        #endregion
    }
}
