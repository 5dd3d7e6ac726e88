/*
 * Holds one label row that links an Id, a header ID and a label ID with a label string and an
 * update time, and checks those values. Each static Validate* method wraps EntityValidator checks
 * in ValidateItemHelper, so callers can choose between a bool result and an exception. The
 * instance Validate runs the four checks in turn with throwOnError true. It collects every
 * TormetoBEException message instead of stopping at the first, and stores the text for
 * GetInvalidMessage. Copying and cloning are left to BusinessEntityBase, and DisplayEntity exposes
 * the master name constant.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using TORMETO.BaseFramework;
    /// <summary>
    /// 伺書理由を表すエンティティクラスです。
    /// </summary>
    [Serializable]
    public class BEUkagaiLabel : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime
    {
        #region プロパティ

        /// <summary>
        /// データベースの物理テーブル名を設定します。
        /// </summary>
        public new const string PhysicalTableName = "UkagaiLabel";

        /// <summary>
        /// マスタ名称を保持します。
        /// </summary>
        public new const string MasterName = "伺書フセン";

        private int m_Id;

        /// <summary>
        /// 伺書摘要ID名を保持します
        /// </summary>
        public const string IdCaption = "伺書摘要ID";

        /// <summary>
        /// 伺書摘要IDを保持します
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        private int m_UkagaiHeaderId;

        /// <summary>
        /// 伺書ヘッダーID名を保持します
        /// </summary>
        public const string UkagaiHeaderIdCaption = "伺書ヘッダーID";

        /// <summary>
        /// 伺書ヘッダーIDを保持します
        /// </summary>
        [ToStringParameter()]
        public int UkagaiHeaderId
        {
            get { return this.m_UkagaiHeaderId; }
            set { this.m_UkagaiHeaderId = value; }
        }

        private int m_LabelId;

        /// <summary>
        /// フセン名を保持します
        /// </summary>
        public const string LabelIdCaption = "フセン";

        /// <summary>
        /// フセンを保持します
        /// </summary>
        [ToStringParameter()]
        public int LabelId
        {
            get { return this.m_LabelId; }
            set { this.m_LabelId = value; }
        }

        /// <summary>
        /// Starts as empty rather than null, so LabelString returns a non-null string even on a
        /// newly created instance.
        /// </summary>
        private string m_LabelString = string.Empty;

        /// <summary>
        /// フセン文字列名を保持します
        /// </summary>
        public const string LabelStringCaption = "フセン文字列";

        /// <summary>
        /// フセン文字列の桁数を保持します
        /// </summary>
        public const int LabelStringLength = 30;

        /// <summary>
        /// フセン文字列を保持します
        /// </summary>
        public string LabelString
        {
            get
            {
                return this.m_LabelString;
            }
            set
            {
                // Null becomes empty and trailing whitespace is dropped, so "abc  " is stored as
                // "abc" while leading spaces stay; the trimmed text is what ValidateLabelString
                // later measures when Validate runs.
                this.m_LabelString = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 更新日付時間名を保持します
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Left at default(DateTime) until assigned; none of the Validate methods check it.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間を保持します
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        #endregion

        #region Validate

        /// <summary>
        /// Idを確認します
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="throwOnError">不正な場合に例外が発生させる場合はtrue、ない場合はfalse</param>
        /// <param name="tag">エラーを表すオブジェクト</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// <paramref name="id"/>が不正の場合
        /// </exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // With throwOnError false the helper reports failure through the return value;
            // Validate relies on the true case raising TormetoBEException.
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The tag is handed on to EntityValidator to go with the error; Validate
                    // passes the checked value itself as the tag.
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                });
        }

        /// <summary>
        /// UkagaiHeaderIdを確認します
        /// </summary>
        /// <param name="ukagaiHeaderId">UkagaiHeaderId</param>
        /// <param name="throwOnError">不正な場合に例外が発生させる場合はtrue、ない場合はfalse</param>
        /// <param name="tag">エラーを表すオブジェクト</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// <paramref name="ukagaiHeaderId"/>が不正の場合
        /// </exception>
        public static bool ValidateUkagaiHeaderId(int ukagaiHeaderId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Same pattern as ValidateId, using the header ID and its own caption so the
                    // message names that field.
                    EntityValidator.CheckGreater(ukagaiHeaderId, 0, UkagaiHeaderIdCaption, tag);
                });
        }

        /// <summary>
        /// LabelIdを確認します
        /// </summary>
        /// <param name="labelId">LabelId</param>
        /// <param name="throwOnError">不正な場合に例外が発生させる場合はtrue、ない場合はfalse</param>
        /// <param name="tag">エラーを表すオブジェクト</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// <paramref name="labelId"/>が不正の場合
        /// </exception>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Same pattern again for the label ID, reported under LabelIdCaption.
                    EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
                });
        }

        /// <summary>
        /// LabelStringを確認します
        /// </summary>
        /// <param name="labelString">LabelString</param>
        /// <param name="throwOnError">不正な場合に例外が発生させる場合はtrue、ない場合はfalse</param>
        /// <param name="tag">エラーを表すオブジェクト</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// <paramref name="labelString"/>が不正の場合
        /// </exception>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null is checked first, then length against LabelStringLength (30). A value
                    // read from the LabelString property is never null because its setter turns
                    // null into empty, but direct callers of this static method may still pass
                    // null.
                    EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                    EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
                });
        }

        /// <summary>
        /// このエンティティ(オブジェクト)の状態が正しいかどうか検証を行います。
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // Gathers one line per failed check, so several bad fields produce several lines in
            // the stored message.
            var sb = new StringBuilder();

            // Cleared first so that a message from an earlier failed run does not survive a later
            // run that passes.
            m_InvalidMessage = string.Empty;

            // Each check has its own try, so a failure in one field does not skip the checks after
            // it; only TormetoBEException is caught, and any other exception propagates to the
            // caller.
            try
            {
                ValidateId(
                    this.Id,
                    true,
                    this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateUkagaiHeaderId(
                    this.UkagaiHeaderId,
                    true,
                    this.UkagaiHeaderId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateLabelId(
                    this.LabelId,
                    true,
                    this.LabelId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            try
            {
                ValidateLabelString(
                    this.LabelString,
                    true,
                    this.LabelString);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // Example: if the header ID and label string checks fail, sb holds two lines, both are
            // stored and the method returns false; if none fail, sb is empty and the stored
            // message stays empty.
            if (0 < sb.Length)
            {
                // サーバー側で もう一度 Validate するので throw しない
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        #region 編集誘導エラーメッセージ

        /// <summary>
        /// Written only by Validate; until Validate has run, GetInvalidMessage returns an empty
        /// string.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正なデータの内容を返します。
        /// </summary>
        /// <returns>不正なデータメッセージ</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #endregion

        #region メソッド

        /// <summary>このオブジェクトを正確なコピーとして複製します。</summary>
        /// <param name="obj">複製されたインスタンス。</param>
        public void CopyTo(BEUkagaiLabel obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo; this class adds no field copying of
            // its own here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープ コピーを実行します。
        /// </summary>
        /// <returns>ディープ コピーにより作成されたクローン。</returns>
        public BEUkagaiLabel Clone()
        {
            // The object from base.Clone is cast back to BEUkagaiLabel so callers get a typed copy
            // without casting themselves.
            return ((BEUkagaiLabel)(base.Clone()));
        }

        /// <summary>
        /// エンティティに含まれる自分のデータテーブルをサーバーに登録する文字列値
        /// MasterEntity または TransactionEntityの場合 管理対象データテーブルの物理名、名称の順番で 「,」で続けて記述 
        /// DirectoryEntityの場合 「,」は使わないで 「DIRECTORY」と記述する
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Built from MasterName alone, so the property always returns the same text as
                // that constant.
                StringBuilder bld = new StringBuilder();
                bld.Append(MasterName);
                return bld.ToString();
            }
        }
        #endregion
    }
}
