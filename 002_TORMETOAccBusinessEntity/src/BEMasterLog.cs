/*
 * Represents one row of the MasterLog table, a record of a change to master data. It holds which
 * master changed (Kind), what kind of update it was (Type), the parent codes, code, name and
 * formal name before and after the change, the changing user's ID and an update time. Every string
 * property turns null into empty and trims trailing whitespace in its setter. Each field has a
 * static validator that runs null, length, enum or greater-than-zero checks through
 * ValidateItemHelper. The instance Validate runs all fourteen and collects the TormetoBEException
 * messages for GetInvalidMessage. The formal-name length limits depend on ApplicationConfig.AppId
 * and are fixed at type initialisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// ビジネスエンティティ：マスター履歴
    /// </summary>
    [global::System.Serializable]
    public class BEMasterLog : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IEntityUpdateTime {

        #region 定数宣言

        /// <summary>
        /// 変更前正式名称列の値文字列の最大長
        /// </summary>
        public static readonly int OldFormalNameLength = ApplicationConfig.AppId == "Psc20" ? 40 : 60;

        /// <summary>
        /// 変更後正式名称列の値文字列の最大長
        /// </summary>
        public static readonly int NewFormalNameLength =  ApplicationConfig.AppId == "Psc20" ? 40 : 60;

        /// <summary>
        /// 変更前正式名称:列名
        /// </summary>
        public const string OldFormalNameCaption = "変更前正式名称";

        /// <summary>
        /// 変更後正式名称:列名
        /// </summary>
        public const string NewFormalNameCaption = "変更後正式名称";

        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = @"MasterLog";

        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "マスター履歴";

        /// <summary>
        /// ID:列名
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// マスター区分:列名
        /// </summary>
        public const string KindCaption = "マスター区分";

        /// <summary>
        /// 更新内容:列名
        /// </summary>
        public const string TypeCaption = "更新内容";

        /// <summary>
        /// 変更前親コード:列名
        /// </summary>
        public const string OldParentCodeCaption = "変更前親コード";

        /// <summary>
        /// 変更前親コードの最大長
        /// </summary>
        public const int OldParentCodeLength = 10;

        /// <summary>
        /// 変更前親コード2:列名
        /// </summary>
        public const string OldParent2CodeCaption = "変更前親コード2";

        /// <summary>
        /// 変更前親コード2の最大長
        /// </summary>
        public const int OldParent2CodeLength = 10;

        /// <summary>
        /// 変更前コード:列名
        /// </summary>
        public const string OldCodeCaption = "変更前コード";

        /// <summary>
        /// 変更前コードの最大長
        /// </summary>
        public const int OldCodeLength = 10;

        /// <summary>
        /// 変更前名称:列名
        /// </summary>
        public const string OldNameCaption = "変更前名称";

        /// <summary>
        /// 変更前名称の最大長
        /// </summary>
        public const int OldNameLength = 40;

        /// <summary>
        /// 変更後親コード:列名
        /// </summary>
        public const string NewParentCodeCaption = "変更後親コード";

        /// <summary>
        /// 変更後親コードの最大長
        /// </summary>
        public const int NewParentCodeLength = 10;

        /// <summary>
        /// 変更後親コード2:列名
        /// </summary>
        public const string NewParent2CodeCaption = "変更後親コード2";

        /// <summary>
        /// 変更後親コード2の最大長
        /// </summary>
        public const int NewParent2CodeLength = 10;

        /// <summary>
        /// 変更後コード:列名
        /// </summary>
        public const string NewCodeCaption = "変更後コード";

        /// <summary>
        /// 変更後コードの最大長
        /// </summary>
        public const int NewCodeLength = 10;

        /// <summary>
        /// 変更後名称:列名
        /// </summary>
        public const string NewNameCaption = "変更後名称";

        /// <summary>
        /// 変更後名称の最大長
        /// </summary>
        public const int NewNameLength = 40;

        /// <summary>
        /// 変更者ID:列名
        /// </summary>
        public const string UserIdCaption = "変更者ID";

        /// <summary>
        /// 更新日付時間:列名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        /// <summary>
        /// Starts as empty, and the setter maps null to empty, so a value assigned through the
        /// property is never null.
        /// </summary>
        private string m_OldFormalName = string.Empty;
        /// <summary>
        /// 変更前正式名称
        /// </summary>
        [ToStringParameter]
        public string OldFormalName
        {
            get { return m_OldFormalName; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // value ?? string.Empty turns null into an empty string before TrimEnd, so
                // assigning null does not throw. TrimEnd drops only trailing whitespace: "AB  "
                // becomes "AB", while " AB" keeps its leading space.
                m_OldFormalName = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// The new formal name gets the same non-null, trailing-trimmed handling as the old one.
        /// </summary>
        private string m_NewFormalName = string.Empty;
        /// <summary>
        /// 変更後正式名称
        /// </summary>
        [ToStringParameter]
        public string NewFormalName
        {
            get { return m_NewFormalName; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // Same rule as OldFormalName: null becomes empty and trailing whitespace is
                // dropped. The trimmed text is what ValidateNewFormalName later measures.
                m_NewFormalName = (value ?? string.Empty).TrimEnd();
            }
        }

        #region 検証
        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateId(Int32 id, bool throwOnError, object tag) {
            // CheckNull and CheckGreater against 0 run in that order within one lambda, so if the
            // first throws, the second is not reached.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="kind">マスター区分</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateKind(MasterLogKind kind, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // CheckEnum receives the value together with typeof(MasterLogKind), the enum type
                // it is checked against, and KindCaption for the message.
                EntityValidator.CheckEnum(kind, typeof(MasterLogKind), KindCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="type">更新内容</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateType(MasterLogType type, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // The same enum check as ValidateKind, applied to the update type against
                // MasterLogType.
                EntityValidator.CheckEnum(type, typeof(MasterLogType), TypeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="oldParentCode">変更前親コード</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateOldParentCode(string oldParentCode, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // Null is checked before length, so if CheckNull throws on null, CheckLength is
                // never reached. The length limit is OldParentCodeLength, which is 10.
                EntityValidator.CheckNull(oldParentCode, OldParentCodeCaption, tag);
                EntityValidator.CheckLength(oldParentCode, OldParentCodeLength, OldParentCodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="oldParentCode2">変更前親コード2</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateOldParent2Code(string oldParentCode2, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // The parameter is named oldParentCode2, but the caption and limit are the
                // OldParent2Code ones, with a limit of 10.
                EntityValidator.CheckNull(oldParentCode2, OldParent2CodeCaption, tag);
                EntityValidator.CheckLength(oldParentCode2, OldParent2CodeLength, OldParent2CodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="oldCode">変更前コード</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateOldCode(string oldCode, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // The old code uses the same null-then-length pair with OldCodeLength, 10.
                EntityValidator.CheckNull(oldCode, OldCodeCaption, tag);
                EntityValidator.CheckLength(oldCode, OldCodeLength, OldCodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="oldName">変更前名称</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateOldName(string oldName, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // Names get a wider limit than codes: OldNameLength is 40.
                EntityValidator.CheckNull(oldName, OldNameCaption, tag);
                EntityValidator.CheckLength(oldName, OldNameLength, OldNameCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="oldFormalName">変更前正式名称</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateOldFormalName(string oldFormalName, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckNull(oldFormalName, OldFormalNameCaption, tag);
                // Here the limit is the static readonly OldFormalNameLength rather than a const.
                // It is 40 when ApplicationConfig.AppId equals "Psc20" and 60 otherwise, and it is
                // computed once at type initialisation, so a later change to AppId does not alter
                // it.
                EntityValidator.CheckLength(oldFormalName, OldFormalNameLength, OldFormalNameCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="newParentCode">変更後親コード</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateNewParentCode(string newParentCode, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // The new-side validators mirror the old-side ones; the parent code uses
                // NewParentCodeLength, 10.
                EntityValidator.CheckNull(newParentCode, NewParentCodeCaption, tag);
                EntityValidator.CheckLength(newParentCode, NewParentCodeLength, NewParentCodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="newParentCode2">変更後親コード2</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateNewParent2Code(string newParentCode2, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // Second parent code after the change, with a limit of 10 and the OldParent2Code
                // pattern of null then length.
                EntityValidator.CheckNull(newParentCode2, NewParent2CodeCaption, tag);
                EntityValidator.CheckLength(newParentCode2, NewParent2CodeLength, NewParent2CodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="newCode">変更後コード</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateNewCode(string newCode, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // New code is checked against NewCodeLength, 10.
                EntityValidator.CheckNull(newCode, NewCodeCaption, tag);
                EntityValidator.CheckLength(newCode, NewCodeLength, NewCodeCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="newName">変更後名称</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateNewName(string newName, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // New name is checked against NewNameLength, 40, the same as the old name.
                EntityValidator.CheckNull(newName, NewNameCaption, tag);
                EntityValidator.CheckLength(newName, NewNameLength, NewNameCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="newFormalName">変更後正式名称</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateNewFormalName(string newFormalName, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // Uses NewFormalNameLength, which follows the same AppId rule as the old formal
                // name: 40 for "Psc20", otherwise 60.
                EntityValidator.CheckNull(newFormalName, NewFormalNameCaption, tag);
                EntityValidator.CheckLength(newFormalName, NewFormalNameLength, NewFormalNameCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="userId">変更者ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateUserId(int userId, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, () => {
                // UserId is an int, so it gets only CheckGreater against 0 and no null check.
                EntityValidator.CheckGreater(userId, 0, UserIdCaption, tag);
            });
        }


        /// <summary>
        /// Message from the latest Validate call; it is empty when that call passed or before any
        /// call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public bool Validate() {
            // One line is added per failing field, in the order Id, Kind, Type, then the old
            // values, the new values and finally UserId.
            StringBuilder invalidMessageBuilder = new StringBuilder();
            // Resetting first keeps a stale message from an earlier failed run out of a later
            // passing one.
            m_InvalidMessage = string.Empty;

            // Each field is checked in its own try, so every failing field gets a line. Only
            // TormetoBEException is caught here.
            try { BEMasterLog.ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            // Kind and Type are boxed into the object tag, so the enum value itself travels with a
            // failure.
            try { BEMasterLog.ValidateKind(this.Kind, true, this.Kind); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateType(this.Type, true, this.Type); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateOldParentCode(this.OldParentCode, true, this.OldParentCode); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateOldParent2Code(this.OldParent2Code, true, this.OldParent2Code); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateOldCode(this.OldCode, true, this.OldCode); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateOldName(this.OldName, true, this.OldName); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            // OldFormalName is read through its getter, so the length measured is that of the
            // already trimmed text.
            try { BEMasterLog.ValidateOldFormalName(this.OldFormalName, true, this.OldFormalName); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateNewParentCode(this.NewParentCode, true, this.NewParentCode); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateNewParent2Code(this.NewParent2Code, true, this.NewParent2Code); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateNewCode(this.NewCode, true, this.NewCode); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateNewName(this.NewName, true, this.NewName); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEMasterLog.ValidateNewFormalName(this.NewFormalName, true, this.NewFormalName); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            // UserId is checked last; UpdateTime is not checked by Validate.
            try { BEMasterLog.ValidateUserId(this.UserId, true, this.UserId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }

            // For example, if the OldCode and UserId checks both throw, the text has two lines
            // with OldCode's first, it is stored, and false is returned.
            if (invalidMessageBuilder.Length > 0) { m_InvalidMessage = invalidMessageBuilder.ToString(); return false; }
            return true;
        }

        #endregion

        /// <summary>
        /// A plain int with no setter rule. Its default of 0 is what ValidateId tests with
        /// CheckGreater against 0.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Unlike Type, Kind carries no ToStringParameter attribute. An unset field holds 0 cast to
        /// MasterLogKind.
        /// </summary>
        private MasterLogKind m_Kind;
        /// <summary>
        /// マスター区分
        /// </summary>
        public MasterLogKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>
        /// The update type is stored as assigned, and the setter does not range-check it;
        /// ValidateType is where a bad value is reported.
        /// </summary>
        private MasterLogType m_Type;
        /// <summary>
        /// 更新内容
        /// </summary>
        [ToStringParameter]
        public MasterLogType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        private string m_OldParentCode = string.Empty;
        /// <summary>
        /// 変更前親コード
        /// </summary>
        [ToStringParameter]
        public string OldParentCode
        {
            get { return m_OldParentCode; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // For example, "A01" followed by seven spaces is stored as "A01", which is length
                // 3 against the limit of 10; null is stored as empty.
                m_OldParentCode = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// OldParent2Code and NewParent2Code are the only code fields without ToStringParameter.
        /// </summary>
        private string m_OldParent2Code = string.Empty;
        /// <summary>
        /// 変更前親コード2
        /// </summary>
        public string OldParent2Code
        {
            get { return m_OldParent2Code; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // Same null-to-empty and trailing-trim handling as OldParentCode.
                m_OldParent2Code = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_OldCode = string.Empty;
        /// <summary>
        /// 変更前コード
        /// </summary>
        [ToStringParameter]
        public string OldCode
        {
            get { return m_OldCode; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // Trimming here means trailing padding never counts toward OldCodeLength in
                // ValidateOldCode.
                m_OldCode = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_OldName = string.Empty;
        /// <summary>
        /// 変更前名称
        /// </summary>
        [ToStringParameter]
        public string OldName
        {
            get { return m_OldName; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // The old name is trimmed the same way before its length is measured against 40.
                m_OldName = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_NewParentCode = string.Empty;
        /// <summary>
        /// 変更後親コード
        /// </summary>
        [ToStringParameter]
        public string NewParentCode
        {
            get { return m_NewParentCode; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // New-side string setters follow the same rule as the old ones, so old and new
                // values are compared and measured in the same trimmed form.
                m_NewParentCode = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_NewParent2Code = string.Empty;
        /// <summary>
        /// 変更後親コード2
        /// </summary>
        public string NewParent2Code
        {
            get { return m_NewParent2Code; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // Trimmed like every other string field of this class.
                m_NewParent2Code = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_NewCode = string.Empty;
        /// <summary>
        /// 変更後コード
        /// </summary>
        [ToStringParameter]
        public string NewCode
        {
            get { return m_NewCode; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // New code is stored trimmed, which is the form ValidateNewCode checks against 10.
                m_NewCode = (value ?? string.Empty).TrimEnd();
            }
        }

        private string m_NewName = string.Empty;
        /// <summary>
        /// 変更後名称
        /// </summary>
        [ToStringParameter]
        public string NewName
        {
            get { return m_NewName; }
            // ローカル変数に格納するときにここで加工します。
            // デフォルトではDBからの取得時の後ろのスペースを削ります。
            set
            {
                // New name is stored trimmed, which is the form ValidateNewName checks against 40.
                m_NewName = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// The changing user's ID, stored without any setter rule; only Validate enforces the bound
        /// of 0.
        /// </summary>
        private int m_UserId;
        /// <summary>
        /// 変更者ID
        /// </summary>
        [ToStringParameter]
        public int UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// The update time is stored as given and is neither validated nor marked
        /// ToStringParameter.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// Returns the text from the most recent Validate call, or empty if there was none or it
        /// passed.
        /// </summary>
        public string GetInvalidMessage() {
            return m_InvalidMessage;
        }

        public void CopyTo(BEMasterLog obj) {
            // Copying is done entirely by BusinessEntityBase.CopyTo; this overload only types the
            // target as BEMasterLog.
            base.CopyTo(obj);
        }

        public new BEMasterLog Clone() {
            // Hides the base Clone for calls through a BEMasterLog reference, and the cast throws
            // InvalidCastException if the base returns another type.
            return (BEMasterLog)base.Clone();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 対象データを表現する文字列
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();

                // Only MasterName is appended, so every instance shows the same text whatever its
                // fields hold.
                returnStr.Append(MasterName);
                return returnStr.ToString();
            }
        }

        #endregion

    }
}
