/*
 * Holds the fields shared by every notes-and-statements entity here: a row ID, the header ID it
 * belongs to, an update timestamp and an operation flag, each paired with a caption constant that
 * is passed to the checks as the item name. The static Validate methods check one value at a time
 * and can be called on their own; per their doc comments, throwOnError chooses between an
 * exception and a false result. The instance Validate runs all four with throwOnError true,
 * catches each TormetoBEException separately and stores the joined messages, which
 * GetInvalidMessage then returns. A derived entity extends Validate by calling this one first and
 * folding its message into its own.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    ///注記・附属明細情報ヘッダーのエンティティのベースクラス
    /// </summary>
    [Serializable]
    public class BENotesStatementBase : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>ID 項目名。</summary>
        public const string IdCaption = "ID";
        /// <summary>ID</summary>
        private int m_Id;

        /// <summary>注記・附属明細ヘッダーID 項目名。</summary>
        public const string NotesStatementHeaderIdCaption = "注記・附属明細書ヘッダーID";
        /// <summary>注記・附属明細ヘッダーID</summary>
        private int m_NotesStatementHeaderId;

        /// <summary>更新日付時間 項目名。</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>更新日付時間</summary>
        private System.DateTime m_UpdateTime;

        /// <summary>操作フラグ 項目名。</summary>
        public const string OperationTypeCaption = "操作フラグ";
        /// <summary>
        ///ID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        /// <summary>
        ///注記・附属明細ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int NotesStatementHeaderId
        {
            get
            {
                return m_NotesStatementHeaderId;
            }
            set
            {
                m_NotesStatementHeaderId = value;
            }
        }
        /// <summary>
        ///更新日付時間
        /// </summary>
        public System.DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }
        /// <summary>
        ///操作フラグ
        /// </summary>
        public NotesStatementOperationType OperationType
        {
            get;
            set;
        }

        /// <summary>
        /// IDの入力チェックを行います。
        /// </summary>
        /// <param name="id">ID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateId(int id, Boolean throwOnError, object tag)
        {
            // With Id left at its default of 0 the second check fails, so a newly constructed
            // entity does not pass Validate until a positive Id is assigned; if the first check
            // throws, the second never runs.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[ID]が未入力時はエラー。
                EntityValidator.CheckNull(id, IdCaption, tag);
                //2.項目[ID]が0以下の場合はエラー。
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 注記・附属明細ヘッダーIDの入力チェックを行います。
        /// </summary>
        /// <param name="notesStatementHeaderId">注記・附属明細ヘッダーID。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateNotesStatementHeaderId(int notesStatementHeaderId, Boolean throwOnError, object tag)
        {
            // Only the input check is called here and there is no lower bound, so a header ID of 0
            // or below gets no range message from this method.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[注記・附属明細ヘッダーID]が未入力時はエラー。
                EntityValidator.CheckNull(notesStatementHeaderId, NotesStatementHeaderIdCaption, tag);
            }
            );
        }

        /// <summary>
        /// 更新日付時間の入力チェックを行います。
        /// </summary>
        /// <param name="updateTime">更新日付時間。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateUpdateTime(System.DateTime updateTime, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[更新日付時間]が未入力時はエラー。
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            }
            );
        }

        /// <summary>
        /// 操作フラグの入力チェックを行います。
        /// </summary>
        /// <param name="operationType">操作フラグ。</param>
        /// <param name="throwOnError">異常時に例外を送出する場合はtrue、異常時に例外を送出しない場合はfalse。</param>
        /// <param name="tag">検証問題発生時の例外に設定するオブジェクト。</param>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public static Boolean ValidateOperationType(NotesStatementOperationType operationType, Boolean throwOnError, object tag)
        {
            // An enum-typed value can still hold an integer that is not a declared member, for
            // example after a cast; the second check is the only thing here that rejects such a
            // value.
            return ValidateItemHelper(throwOnError, delegate
            {
                //1.項目[操作フラグ]が未入力時はエラー。
                EntityValidator.CheckNull(operationType, OperationTypeCaption, tag);
                //2.項目[操作フラグ]に規定値以外が設定された場合はエラー。
                EntityValidator.CheckEnum(operationType, typeof(NotesStatementOperationType), OperationTypeCaption, tag);
            }
            );
        }



        /// <summary>エラー情報を文字列で取得する。</summary>
        public virtual string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call: empty before any run or after a
            // passing run, otherwise one line per failed field.
            return m_InvalidMessage;
        }


        /// <summary>型宣言に設定した妥当性チェックを行います。</summary>
        /// <returns>エラーが無い場合はtrue、エラーがある場合はfalse。</returns>
        public virtual Boolean Validate()
        {
            StringBuilder invalidMessageBuilder = new StringBuilder();
            // Reset first so that a message from an earlier failed run does not survive a run that
            // passes.
            m_InvalidMessage = string.Empty;

            // Each check sits in its own try block so that one failure does not stop the others;
            // with throwOnError true a failure arrives as the exception caught below, and the
            // value itself is passed as the tag.
            try
            {
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateNotesStatementHeaderId(NotesStatementHeaderId, true, NotesStatementHeaderId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateUpdateTime(UpdateTime, true, UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateOperationType(OperationType, true, OperationType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }

            // A non-empty builder means at least one catch ran; only then is the message kept and
            // false returned.
            if (0 < invalidMessageBuilder.Length)
            {
                m_InvalidMessage = invalidMessageBuilder.ToString();
                return false;
            }

            return true;
        }


        /// <summary>指定したエンティティにプロパティを内容をコピーします。</summary>
        /// <param name="obj">コピー先のエンティティ。(BENotesStatementBase)</param>
        public void CopyTo(BENotesStatementBase obj)
        {
            // The cast selects the BusinessEntityBase overload, so this method adds no copying of
            // its own and everything depends on BusinessEntityBase.CopyTo.
            base.CopyTo((BusinessEntityBase)obj);
        }


        /// <summary>エンティティのクローンを作成します。</summary>
        /// <returns>当該エンティティのクローン。</returns>
        public new BENotesStatementBase Clone()
        {
            // Declared with new, so it hides the inherited Clone only for callers holding this
            // type; the cast succeeds only if base.Clone returns an instance of this class or a
            // subclass, otherwise InvalidCastException is thrown.
            return (BENotesStatementBase)base.Clone();
        }


        /// <summary>
        /// 注記・附属明細情報ヘッダーのエンティティを表示用の文字列に変換する
        /// </summary>
        public virtual string DisplayEntity
        {
            get
            {
                StringBuilder text = new StringBuilder();

                return text.ToString();
            }
        }
        /// <summary>
        /// Private, so a derived class cannot read it directly and has to go through
        /// base.GetInvalidMessage to include these messages.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region コンストラクタ

        /// <summary>標準のコンストラクタ。</summary>
        public BENotesStatementBase()
        {
        }
        #endregion

    }

}
