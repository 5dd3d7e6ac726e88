/*
 * Business entity for a file receive pattern, holding an ID, a type, a name of at most 40
 * characters, an update time and a list of entry objects. Each static Validate method checks one
 * value with EntityValidator inside ValidateItemHelper. The instance Validate calls every one of
 * them with throwOnError true and catches TormetoBEException each time, so every failing field
 * adds its own line. It then stores the text for GetInvalidMessage. Checking the entry list in
 * turn runs each entry's own Validate. UpdateTime is not checked.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// ファイル受入パターンビジネスエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEFileReceivePattern : BusinessEntityBase, IMasterName, ICloneable
    {
        #region 定数、変数

        /// <summary>
        /// テーブル名
        /// </summary>
        public const String PhysicalTableName = "FileReceivePattern";

        /// <summary>
        /// マスタ名
        /// </summary>
        public new const String MasterName = "ファイル受入パターン";

        /// <summary>
        /// ID
        /// </summary>
        public const String IdCaption = "ID";

        private Int32 m_Id;

        /// <summary>
        /// 種類
        /// </summary>
        public const String TypeCaption = "種類";

        /// <summary>
        /// Starts at the enum's zero value until assigned, and ValidateType checks it against the
        /// defined ReceiveType members.
        /// </summary>
        private ReceiveType m_Type;

        /// <summary>
        /// 名称：Max40文字
        /// </summary>
        public const String NameCaption = "名称";

        /// <summary>
        /// 名称の長さ
        /// </summary>
        public const Int32 NameLength = 40;

        /// <summary>
        /// Max40文字
        /// </summary>
        private String m_Name = string.Empty;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public const String UpdateTimeCaption = "更新日付時間";

        private DateTime m_UpdateTime;

        /// <summary>List(BEFileReceivePatternEntry)</summary>
        private List<BEFileReceivePatternEntry> m_FileReceivePatternEntryList = new List<BEFileReceivePatternEntry>();

        /// <summary>
        /// Caption used in the null-check message for the entry list.
        /// </summary>
        public const string FileReceivePatternEntryListCaption = "ファイル受入パターン内容リスト";

        /// <summary>
        /// Invalidメッセージ
        /// </summary>
        private String m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// ファイル受入パターン内容リスト
        /// </summary>
        public List<BEFileReceivePatternEntry> FileReceivePatternEntryList
        {

            get { return this.m_FileReceivePatternEntryList; }
            set { this.m_FileReceivePatternEntryList = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter]
        public Int32 Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// 種類
        /// </summary>
        [ToStringParameter]
        public ReceiveType Type
        {
            get { return this.m_Type; }
            set { this.m_Type = value; }
        }

        /// <summary>
        /// 名称：Max40文字
        /// </summary>
        [ToStringParameter]
        public String Name
        {
            get { return this.m_Name; }
            // Null becomes empty and trailing whitespace is removed. For example, "Abc  " is
            // stored as "Abc" and null is stored as "". Name read through the property is
            // therefore never null.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        #endregion

        #region バリデートメソッド(static)

        /// <summary>
        /// ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateId(Int32 id, bool throwOnError, object tag)
        {
            // Validate passes throwOnError true and catches TormetoBEException, so a failing check
            // inside this lambda is expected to surface as that exception.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<Int32>(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 種類
        /// </summary>
        /// <param name="type">種類</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateType(ReceiveType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The type must be a defined ReceiveType value. The tag is passed through to the
                // validator.
                EntityValidator.CheckEnum(type, typeof(ReceiveType), TypeCaption, tag);
            });
        }

        /// <summary>
        /// 名称：Max40文字
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateName(String name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check comes first so the length and empty checks never receive null.
                // The value is limited to NameLength, which is 40.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// ファイル受入パターン内容リスト
        /// </summary>
        /// <param name="fileReceivePatternEntryList">ファイル受入パターン内容リスト</param>
        /// <param name="throwOnError">エラー時スロー指定</param>
        /// <param name="tag">例外オブジェクト</param>
        /// <returns>True(OK)</returns>
        public static bool ValidateFileReceivePatternEntryList(List<BEFileReceivePatternEntry> fileReceivePatternEntryList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // A null list fails before the loop can dereference it.
                EntityValidator.CheckNull(fileReceivePatternEntryList, FileReceivePatternEntryListCaption, tag);
                for (int i = 0; i < fileReceivePatternEntryList.Count; i++)
                {
                    var entry = fileReceivePatternEntryList[i];
                    // A null element fails here before its own Validate is called on it.
                    EntityValidator.CheckNull(entry, BEFileReceivePatternEntry.MasterName, tag);
                    if (entry.Validate() == false)
                    {
                        // The loop throws on the first entry whose Validate returns false, so
                        // later entries are not examined. The message names only the zero-based
                        // index, such as index 2 for the third entry, and not the entry's own
                        // invalid text.
                        throw new TormetoBEException($"index {i} 番目の{BEFileReceivePatternEntry.MasterName}が不正です。");
                    }
                }
            });
        }

        #endregion

        #region バリデートメソッド

        /// <summary>
        /// インスタンス変数の値が正しいかどうかを検証し、Invalidメッセージへ格納します。
        /// </summary>
        /// <returns>検証結果(True:正しい値／False:正しくない値)</returns>
        public Boolean Validate()
        {
            StringBuilder message = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            // Each check has its own try block, so one failure does not stop the checks that
            // follow. The tag argument is the value being checked.
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine puts each field's message on its own line. The message count equals
                // the number of failing fields.
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateType(this.Type, true, this.Type);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateFileReceivePatternEntryList(this.FileReceivePatternEntryList, true, this.FileReceivePatternEntryList);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            //エラーチェック
            if (0 < message.Length)
            {
                // Stored only on failure. The empty string set at the start remains when
                // everything passed.
                this.m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region Invalidメッセージ取得メソッド

        /// <summary>
        /// Invalidメッセージから取得します。
        /// </summary>
        /// <returns>文字列</returns>
        public new String GetInvalidMessage()
        {
            // Returns the result of the most recent Validate call, empty before any call.
            return this.m_InvalidMessage;
        }
        #endregion

        #region CopyToメソッド

        /// <summary>
        /// 自クラスのインスタンスで持つプロパティを指定されたクラスのインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のクラスのインスタンス</param>
        public new void CopyTo(BEFileReceivePattern obj)
        {
            // Copying is left to the base class implementation. This method only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEFileReceivePattern Clone()
        {
            // The base clone is cast back to this type.
            return (BEFileReceivePattern)base.Clone();
        }
        #endregion

        /// <summary>
        /// 履歴用コンバーターの「デフォルトの履歴」欄表示用プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get {
                // Produces the master name followed by the name in brackets. With the name
                // "Sales", this gives MasterName + " [Sales]".
                StringBuilder buf = new StringBuilder();
                buf.Append(MasterName + " [");
                buf.Append(Name);
                buf.Append("]");
                return buf.ToString();
            }
        }
    }
}
