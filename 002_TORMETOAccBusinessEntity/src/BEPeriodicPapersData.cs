/*
 * Holds one detail row of a periodic document. The row is ordered by setting class and line number
 * and refers by MgrId, BuGroupId and BuId to master records. Validate runs all eight field checks
 * with throwOnError true, catches each TormetoBEException on its own and joins the messages.
 * BEPeriodicPapers calls it once per row. The extension class orders row lists by class and line
 * number and fills the Mgr, BuGroup and Bu references from master lists by matching ids. Only the
 * ids are validated, not the references.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <remarks>定期提出書類データ</remarks>
    [Serializable]
    public class BEPeriodicPapersData : BusinessEntityBase, IMasterIntId
    {
        /// <summary>共通</summary>
        public const string Text_Common = "共通";
        /// <summary>操作フラグ</summary>
        public const string OperationTypeCaption = "操作フラグ";
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "PeriodicPapersData";

        /// <summary>マスタ名</summary>
        public const string MasterName = "定期提出書類データ";

        /// <summary>ID</summary>
        public const string IdCaption = "ID";
        private int m_Id = default(int);

        /// <summary>設定区分</summary>
        public const string PeriodicPapersClassCaption = "設定区分";
        /// <summary>
        /// Starts at the enum's zero value. The sort below compares this field's underlying int
        /// first.
        /// </summary>
        private PeriodicPapersClass m_PeriodicPapersClass = default(PeriodicPapersClass);

        /// <summary>行番号</summary>
        public const string LineNumberCaption = "行番号";
        /// <summary>
        /// Second sort key, used only when two rows have the same PeriodicPapersClass.
        /// </summary>
        private int m_LineNumber = default(int);

        /// <summary>事業番号名</summary>
        public const string TextCaption = "事業番号名";

        /// <summary>事業番号名長</summary>
        public const int TextLength = 12;

        /// <summary>会計区分ID</summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary>
        /// MgrId, BuGroupId and BuId are each checked with CheckGreater against 0. The Join
        /// extension resolves them into the Mgr, BuGroup and Bu references.
        /// </summary>
        private int m_MgrId = default(int);

        /// <summary>事業グループID</summary>
        public const string BuGroupIdCaption = "事業グループID";
        private int m_BuGroupId = default(int);

        /// <summary>事業ID</summary>
        public const string BuIdCaption = "事業ID";
        private int m_BuId = default(int);

        /// <summary>
        /// 定期提出書類データを更新する際の操作
        /// </summary>
        public PeriodicPapersOperationType OperationType { get; set; }

        /// <summary>
        /// 会計区分
        /// </summary>
        public BEMgr Mgr { get; set; }

        /// <summary>
        /// 事業グループ
        /// </summary>
        public BEBuGroup BuGroup { get; set; }

        /// <summary>
        /// 事業
        /// </summary>
        public BEBu Bu { get; set; }

        #region バリデーション関連
        
        /// <summary>
        /// 入力チェック : ID
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 設定区分
        /// </summary>
        /// <param name="periodicPapersClass">設定区分</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidatePeriodicPapersClass(PeriodicPapersClass periodicPapersClass, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(periodicPapersClass, typeof(PeriodicPapersClass), PeriodicPapersClassCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 行番号
        /// </summary>
        /// <param name="lineNumber">行番号</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 事業番号名
        /// </summary>
        /// <param name="text">事業番号名</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateText(string text, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Text must pass the null, length (TextLength = 12) and empty checks. The setter
                // already maps null to "" and trims trailing whitespace, so "事業A   " is checked as
                // "事業A", three characters.
                EntityValidator.CheckNull(text, TextCaption, tag);
                EntityValidator.CheckLength(text, TextLength, TextCaption, tag);
                EntityValidator.CheckEmpty(text, TextCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 会計区分ID
        /// </summary>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }
        
        /// <summary>
        /// 入力チェック : Web明細行 事業グループID
        /// </summary>
        /// <param name="buGroupId">事業グループID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 事業ID
        /// </summary>
        /// <param name="buId">事業ID</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }

        /// <summary>
        /// 入力チェック : 操作フラグ
        /// </summary>
        /// <param name="operationType">操作フラグ</param>
        /// <param name="throwOnError">trueなら例外を発生する、falseなら例外は発生せずにバリデートの成否を戻り値で返す</param>
        /// <param name="tag">エラー情報に付与しておく便利オブジェクト</param>
        /// <returns>true:エラー無し、false または TormetoBEExceptionの例外： 入力チェックエラーあり</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">入力が正しくない</exception>
        public static bool ValidateOperationType(PeriodicPapersOperationType operationType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // OperationType is an auto-property with no initializer, so a new row holds the
                // enum's zero value until it is set. CheckEnum runs on whatever value is there.
                EntityValidator.CheckEnum(operationType, typeof(PeriodicPapersOperationType), OperationTypeCaption, tag);
            });
        }

        /// <summary>
        /// <see cref="BEPeriodicPapersData"/>が妥当かどうかを返す
        /// </summary>
        /// <include path='doc/item[@name="Validate"]/*' />
        public bool Validate()
        {
            // Like the header's Validate, this runs every check even after a failure, each in its
            // own try, and joins the messages line by line.
            StringBuilder invalid = new StringBuilder();
            // The message is reset first, so a row that now passes leaves GetInvalidMessage empty.
            m_InvalidMessage = string.Empty;

            // Each property value is passed as tag. Only TormetoBEException is caught, so other
            // exceptions leave Validate.
            try { ValidateId(this.Id, true, this.Id); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidatePeriodicPapersClass(this.PeriodicPapersClass, true, this.PeriodicPapersClass); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateLineNumber(this.LineNumber, true, this.LineNumber); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateText(this.Text, true, this.Text); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }
            
            try { ValidateMgrId(this.MgrId, true, this.MgrId); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }
            
            try { ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }
            
            try { ValidateBuId(this.BuId, true, this.BuId); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            try { ValidateOperationType(this.OperationType, true, this.OperationType); }
            catch (TormetoBEException ex) { invalid.AppendLine(ex.Message); }

            // The joined text is what BEPeriodicPapers.ValidatePeriodicPapersDataList puts into
            // its exception when this method returns false.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }

        #endregion

        #region プロパティ

        /// <summary>I定期提出書類データを取得または設定します</summary>
        [ToStringParameterAttribute]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>設定区分を取得または設定します</summary>
        /// <remarks>設定区分</remarks>
        public PeriodicPapersClass PeriodicPapersClass
        {
            get { return m_PeriodicPapersClass; }
            set { m_PeriodicPapersClass = value; }
        }

        /// <summary>行番号を取得または設定します</summary>
        /// <remarks>行番号</remarks>
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

        /// <summary>事業番号名を取得または設定します</summary>
        /// <remarks>事業番号名</remarks>
        public string Text
        {
            get { return m_Text; }
            // Null becomes "" and trailing whitespace is removed before the value is stored.
            set { m_Text = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// Validate writes this field, and GetInvalidMessage reads it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        private string m_Text = string.Empty;

        /// <summary>会計区分IDを取得または設定します</summary>
        /// <remarks>会計区分ID</remarks>
        [ToStringParameterAttribute]
        public int MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

        /// <summary>事業グループIDを取得または設定します</summary>
        /// <remarks>事業グループID</remarks>
        [ToStringParameterAttribute]
        public int BuGroupId
        {
            get { return m_BuGroupId; }
            set { m_BuGroupId = value; }
        }

        /// <summary>事業IDを取得または設定します</summary>
        /// <remarks>事業ID</remarks>
        [ToStringParameterAttribute]
        public int BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }
        #endregion

        #region メソッド

        /// <include path='doc/item[@name="GetInvalidMessage"]/*' />
        public string GetInvalidMessage()
        {
            // Returns the messages from the last Validate call on this row, or an empty string.
            return m_InvalidMessage;
        }

        /// <include path='doc/item[@name="CopyTo"]/*' />
        public void CopyTo(BEPeriodicPapersData obj)
        {
            // The copying is done entirely by BusinessEntityBase.CopyTo; this overload only
            // narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <include path='doc/item[@name="Clone"]/*' />
        public new BEPeriodicPapersData Clone()
        {
            // Hides the base Clone and returns a typed result. The cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEPeriodicPapersData)base.Clone();
        }
        #endregion

        /// <summary>表示エンティティを取得する</summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder disp = new StringBuilder();
                return disp.ToString();
            }
        }
    }
    
    /// <summary>
    /// Both helpers change the list or its rows in place and return nothing.
    /// </summary>
    public static class BEPeriodicPapersDataExtension
    {
        /// <summary>
        /// 定期提出書類（申告別表を除く）データを並び替えます
        /// </summary>
        public static void SortByClassAndLineNumber(this System.Collections.Generic.List<BEPeriodicPapersData> periodicPapersDataList)
        {
            periodicPapersDataList.Sort(
                delegate(BEPeriodicPapersData x, BEPeriodicPapersData y)
                {
                    // The class decides first; the line number only breaks ties within a class.
                    if (x.PeriodicPapersClass == y.PeriodicPapersClass)
                    {
                        if (x.LineNumber == y.LineNumber)
                            return 0;
                        else 
                            return x.LineNumber - y.LineNumber;
                    }
                    else
                    {
                        // Compares the enums' underlying int values, so the order follows their
                        // numeric values, not the order in which the members are declared.
                        return (int)x.PeriodicPapersClass - (int)y.PeriodicPapersClass;
                    }
                });
        }

        /// <summary>
        /// 申告別表以外の明細行データとマスタを結合します
        /// </summary>
        public static void Join(
            this System.Collections.Generic.List<BEPeriodicPapersData> periodicPapersDataList,
            System.Collections.Generic.List<BEMgr> mgrList,
            System.Collections.Generic.List<BEBuGroup> buGroupList,
            System.Collections.Generic.List<BEBu> buList)
        {
            // Each row's three references are overwritten with whatever BEGetById returns for the
            // row's current ids. A later change to MgrId, BuGroupId or BuId does not update the
            // references until Join runs again. The rows and their order are left as they are.
            foreach (BEPeriodicPapersData data in periodicPapersDataList)
            {
                data.Mgr = mgrList.BEGetById(data.MgrId);
                data.BuGroup = buGroupList.BEGetById(data.BuGroupId);
                data.Bu = buList.BEGetById(data.BuId);
            }
        }
    }
}
