/*
 * Carries one row of the management-class-name master and checks it before it is stored. The
 * static ValidateId and ValidateName run EntityValidator checks inside ValidateItemHelper.
 * Validate calls both with throwOnError true and catches each TormetoBEException, so a failed Id
 * check does not stop the Name check. The collected messages go into m_InvalidMessage, which
 * GetInvalidMessage returns, so call Validate first; before that it holds the empty string. Clone
 * goes through the serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 管理区分名マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEManageClassName : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ManageClassName";

        /// <summary>マスタ名</summary>
        public const string MasterName = "管理区分名";

        /// <summary>ID の見出し</summary>
        public const string IdCaption = "ID";
        /// <summary>管理区分 の見出し</summary>
        public const string ManageClassCaption = "管理区分";
        /// <summary>管理区分名 の見出し</summary>
        public const string NameCaption = "管理区分名";
        /// <summary>管理区分名 の長さの制限</summary>
        public const int NameLength = 20;
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate, which empties it at the start of each run and then fills it
        /// with one line per failed check.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>管理区分</summary>
        public ManageClass ManageClass { get; set; }

        /// <summary>管理区分名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // The master name, a space, then Name. With the default empty Name, the text ends in
            // that space.
            get { return MasterName + " " + Name; }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // throwOnError is handed to ValidateItemHelper; Validate passes true and relies on a
            // failure arriving as TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>管理区分名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in this order: null, then empty, then the 20-character NameLength
                // limit.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            m_InvalidMessage = string.Empty;
            // Id doubles as the tag. Each try catches only TormetoBEException, so the Name check
            // still runs after an Id failure, and any other exception leaves Validate.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // If both checks fail, the message holds two lines, Id first and then Name, and false
            // is returned. With no failures the field stays empty and true is returned.
            if (error.Length > 0)
            {
                m_InvalidMessage = error.ToString();
                return false;
            }
            return true;
        }

        /// <summary>検証で見つかった誤りを返します。</summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEManageClassName Clone()
        {
            // Returns the CloneBySerializer result cast to this type; new hides the base Clone for
            // callers that hold this type.
            return (BEManageClassName)base.CloneBySerializer();
        }

        /// <summary>
        /// The explicit ICloneable member forwards to the typed Clone, so both paths give the same
        /// kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
