using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region 法人口座関連科目エンティティクラス

    /// <summary>
    /// 法人口座関連科目エンティティクラス。
    /// </summary>
    [Serializable]
    public class BEBankAccountConnectionKmk : BusinessEntityBase, IKmkMasterLock
    {
    #region 内部変数定義

        /// <summary> 不正メッセージ</summary>
        private string m_InvalidMessage = string.Empty;

    #endregion

    #region 定数定義

        /// <summary> 物理テーブル名</summary>
        public const string PhysicalTableName = "BankAccountConnectionKmk";
        /// <summary> マスタ名</summary>
        public const string MasterName = "法人口座関連科目";

        /// <summary> ID の項目名</summary>
        public const string IdCaption = "ID";
        /// <summary> 口座ID の項目名</summary>
        public const string BankAccountIdCaption = "口座ID";
        /// <summary> 法人口座主科目ID の項目名</summary>
        public const string BankAccountKmkIdCaption = "法人口座主科目ID";
        /// <summary> 手数料主科目ID の項目名</summary>
        public const string CommissionKmkIdCaption = "手数料主科目ID";
        /// <summary> 支払手数料主科目ID の項目名</summary>
        public const string CommissionPaidKmkIdCaption = "支払手数料主科目ID";
        /// <summary> 雑収入主科目ID の項目名</summary>
        public const string MiscellaneousIncomeKmkIdCaption = "雑収入主科目ID";
        /// <summary> 法人口座補助科目ID の項目名</summary>
        public const string BankAccountHojoIdCaption = "法人口座補助科目ID";
        /// <summary> 手数料補助・中科目ID の項目名</summary>
        public const string CommissionHojoIdCaption = "手数料補助・中科目ID";
        /// <summary> 支払手数料補助・中科目ID の項目名</summary>
        public const string CommissionPaidHojoIdCaption = "支払手数料補助・中科目ID";
        /// <summary> 雑収入補助・中科目ID の項目名</summary>
        public const string MiscellaneousIncomeHojoIdCaption = "雑収入補助・中科目ID";
        /// <summary> 手数料小科目ID の項目名</summary>
        public const string CommissionShoIdCaption = "手数料小科目ID";
        /// <summary> 支払手数料小科目ID の項目名</summary>
        public const string CommissionPaidShoIdCaption = "支払手数料小科目ID";
        /// <summary> 雑収入小科目ID の項目名</summary>
        public const string MiscellaneousIncomeShoIdCaption = "雑収入小科目ID";
        /// <summary> 手数料支払方法 の項目名</summary>
        public const string CommissionPaidTypeCaption = "手数料支払方法";

    #endregion

    #region	検証メソッド

        /// <summary>
        /// ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateId(Int32 id, bool throwOnError, object tag)
        {
            // ValidateItemHelper runs the check below. When throwOnError is false, a failure comes
            // back as a false result instead of a thrown exception.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // ID
                EntityValidator.CheckGreater<Int32>(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 口座ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="bankAccountId">口座ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateBankAccountId(Int32 bankAccountId, bool throwOnError, object tag)
        {
            // The lower bound for 口座ID is 1, while every other ID in this class uses 0. The search
            // condition class runs this same check on its values, so changing the bound also
            // changes which search values are accepted.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 口座ID
                EntityValidator.CheckGreater<Int32>(bankAccountId, 1, BankAccountIdCaption, tag);
            });
        }

        /// <summary>
        /// 法人口座主科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="bankAccountKmkId">法人口座主科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateBankAccountKmkId(Int32 bankAccountKmkId, bool throwOnError, object tag)
        {
            // This ID and the ones below all share the bound of 0. Keep them in step with
            // ValidateId if the rule for an unset ID changes.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 法人口座主科目ID
                EntityValidator.CheckGreater<Int32>(bankAccountKmkId, 0, BankAccountKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 手数料主科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionKmkId">手数料主科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionKmkId(Int32 commissionKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 手数料主科目ID
                EntityValidator.CheckGreater<Int32>(commissionKmkId, 0, CommissionKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 支払手数料主科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionPaidKmkId">支払手数料主科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionPaidKmkId(Int32 commissionPaidKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 支払手数料主科目ID
                EntityValidator.CheckGreater<Int32>(commissionPaidKmkId, 0, CommissionPaidKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 雑収入主科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="miscellaneousIncomeKmkId">雑収入主科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateMiscellaneousIncomeKmkId(Int32 miscellaneousIncomeKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 雑収入主科目ID
                EntityValidator.CheckGreater<Int32>(miscellaneousIncomeKmkId, 0, MiscellaneousIncomeKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 法人口座補助科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="bankAccountHojoId">法人口座補助科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateBankAccountHojoId(Int32 bankAccountHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 法人口座補助科目ID
                EntityValidator.CheckGreater<Int32>(bankAccountHojoId, 0, BankAccountHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 手数料補助・中科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionHojoId">手数料補助・中科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionHojoId(Int32 commissionHojoId, bool throwOnError, object tag)
        {
            // 補助・中科目 IDs use the same bound as 主科目 IDs. There is no rule here tying a sub ID to
            // its main ID.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 手数料補助・中科目ID
                EntityValidator.CheckGreater<Int32>(commissionHojoId, 0, CommissionHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 支払手数料補助・中科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionPaidHojoId">支払手数料補助・中科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionPaidHojoId(Int32 commissionPaidHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 支払手数料補助・中科目ID
                EntityValidator.CheckGreater<Int32>(commissionPaidHojoId, 0, CommissionPaidHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 雑収入補助・中科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="miscellaneousIncomeHojoId">雑収入補助・中科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateMiscellaneousIncomeHojoId(Int32 miscellaneousIncomeHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 雑収入補助・中科目ID
                EntityValidator.CheckGreater<Int32>(miscellaneousIncomeHojoId, 0, MiscellaneousIncomeHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 手数料小科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionShoId">手数料小科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionShoId(Int32 commissionShoId, bool throwOnError, object tag)
        {
            // 小科目 IDs exist only for the fee, fee paid and sundry income accounts. The bank
            // account itself has no detail level, so there is no matching check for it.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 手数料小科目ID
                EntityValidator.CheckGreater<Int32>(commissionShoId, 0, CommissionShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 支払手数料小科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="commissionPaidShoId">支払手数料小科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionPaidShoId(Int32 commissionPaidShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 支払手数料小科目ID
                EntityValidator.CheckGreater<Int32>(commissionPaidShoId, 0, CommissionPaidShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 雑収入小科目ID の値が下限値を満たしているかをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="miscellaneousIncomeShoId">雑収入小科目ID</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateMiscellaneousIncomeShoId(Int32 miscellaneousIncomeShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 雑収入小科目ID
                EntityValidator.CheckGreater<Int32>(miscellaneousIncomeShoId, 0, MiscellaneousIncomeShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 手数料支払方法 の値が列挙型の定義内かをチェックし、
        /// 異常があればメッセージを返します。
        /// </summary>
        /// <param name="type">手数料支払方法</param>
        /// <param name="throwOnError">falseのとき、例外PcaBEExceptionをスローしない</param>
        /// <param name="tag"></param>
        /// <returns>チェック結果。正常時true</returns>
        public static bool ValidateCommissionPaidType(CommissionPaidType type, bool throwOnError, object tag)
        {
            // The value is compared against the values defined in the CommissionPaidType enum. An
            // integer cast to the enum that matches no defined member is reported here, not when
            // it is assigned.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 手数料支払方法
                EntityValidator.CheckEnum(type, typeof(CommissionPaidType), CommissionPaidTypeCaption, tag);
            });
        }

        /// <summary>
		/// 値の正当性を検証 (陳腐化しています。EntityValidatorクラスの各メソッドを利用してください)。
		/// </summary>
		/// <returns></returns>
        public bool Validate()
        {
            // Messages from every field are gathered here, so one call reports all failures
            // instead of stopping at the first.
            StringBuilder msgSb = new StringBuilder();
            // The previous result is cleared first, so GetInvalidMessage never returns stale text
            // after a run that passes.
            m_InvalidMessage = string.Empty;

            // ID
            try { ValidateId(Id, true, Id); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }

            // 口座ID
            try { ValidateBankAccountId(BankAccountId, true, BankAccountId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 法人口座主科目ID
            try { ValidateBankAccountKmkId(BankAccountKmkId, true, BankAccountKmkId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 手数料主科目ID
            try { ValidateCommissionKmkId(CommissionKmkId, true, CommissionKmkId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 支払手数料主科目ID
            try { ValidateCommissionPaidKmkId(CommissionPaidKmkId, true, CommissionPaidKmkId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 雑収入主科目ID
            try { ValidateMiscellaneousIncomeKmkId(MiscellaneousIncomeKmkId, true, MiscellaneousIncomeKmkId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 法人口座補助科目ID
            try { ValidateBankAccountHojoId(BankAccountHojoId, true, BankAccountHojoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 手数料補助・中科目ID
            try { ValidateCommissionHojoId(CommissionHojoId, true, CommissionHojoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 支払手数料補助・中科目ID
            try { ValidateCommissionPaidHojoId(CommissionPaidHojoId, true, CommissionPaidHojoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 雑収入補助・中科目ID
            try { ValidateMiscellaneousIncomeHojoId(MiscellaneousIncomeHojoId, true, MiscellaneousIncomeHojoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 手数料小科目ID
            try { ValidateCommissionShoId(CommissionShoId, true, CommissionShoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 支払手数料小科目ID
            try { ValidateCommissionPaidShoId(CommissionPaidShoId, true, CommissionPaidShoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 雑収入小科目ID
            try { ValidateMiscellaneousIncomeShoId(MiscellaneousIncomeShoId, true, MiscellaneousIncomeShoId); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // 手数料支払方法
            try { ValidateCommissionPaidType(this.CommissionPaidType, true, this.CommissionPaidType); }
            catch (TormetoBEException ex) { msgSb.AppendLine(ex.Message); }
            
            // Any text at all means at least one check failed. Each failure adds one line through
            // AppendLine.
            if (0 < msgSb.Length)
            {
                // The joined text is kept for GetInvalidMessage, and the bool result alone carries
                // no details. Only TormetoBEException is caught above; any other exception leaves
                // this method and no message is stored.
                m_InvalidMessage = msgSb.ToString();
                return false;
            }

            // KmkLockType is not checked here, so any lock state passes validation.
            return true;
        }
    #endregion


        /// <summary>
        /// ロック状態を返す、または設定する
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

    #region プロパティ

        #region 物理テーブル項目
        
        /// <summary>
        /// ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 Id
        {
            // The plain get and set accessors apply no check. Values are validated only when
            // Validate or a static Validate method is called.
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 口座ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 BankAccountId
        {
            get { return m_BankAccountId; }
            set { m_BankAccountId = value; }
        }
        /// <summary>
        /// 法人口座主科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 BankAccountKmkId
        {
            get { return m_BankAccountKmkId; }
            set { m_BankAccountKmkId = value; }
        }
        /// <summary>
        /// 手数料主科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionKmkId
        {
            get { return m_CommissionKmkId; }
            set { m_CommissionKmkId = value; }
        }
        /// <summary>
        /// 支払手数料主科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionPaidKmkId
        {
            get { return m_CommissionPaidKmkId; }
            set { m_CommissionPaidKmkId = value; }
        }
        /// <summary>
        /// 雑収入主科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 MiscellaneousIncomeKmkId
        {
            get { return m_MiscellaneousIncomeKmkId; }
            set { m_MiscellaneousIncomeKmkId = value; }
        }
        /// <summary>
        /// 法人口座補助科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 BankAccountHojoId
        {
            get { return m_BankAccountHojoId; }
            set { m_BankAccountHojoId = value; }
        }
        /// <summary>
        /// 手数料補助・中科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionHojoId
        {
            get { return m_CommissionHojoId; }
            set { m_CommissionHojoId = value; }
        }
        /// <summary>
        /// 支払手数料補助・中科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionPaidHojoId
        {
            get { return m_CommissionPaidHojoId; }
            set { m_CommissionPaidHojoId = value; }
        }
        /// <summary>
        /// 雑収入補助・中科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 MiscellaneousIncomeHojoId
        {
            get { return m_MiscellaneousIncomeHojoId; }
            set { m_MiscellaneousIncomeHojoId = value; }
        }
        /// <summary>
        /// 手数料小科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionShoId
        {
            get { return m_CommissionShoId; }
            set { m_CommissionShoId = value; }
        }
        /// <summary>
        /// 支払手数料小科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 CommissionPaidShoId
        {
            get { return m_CommissionPaidShoId; }
            set { m_CommissionPaidShoId = value; }
        }
        /// <summary>
        /// 雑収入小科目ID をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public Int32 MiscellaneousIncomeShoId
        {
            get { return m_MiscellaneousIncomeShoId; }
            set { m_MiscellaneousIncomeShoId = value; }
        }
        /// <summary>
        /// 手数料支払方法 をプロパティに格納
        /// </summary>
        [ToStringParameter()]
        public CommissionPaidType CommissionPaidType
        {
            // The field starts at the enum's zero value until it is set, and
            // ValidateCommissionPaidType decides whether that value is allowed.
            get { return m_CommissionPaidType; }
            set { m_CommissionPaidType = value; }
        }

        #region 内部変数
        /// <summary> ID に対応する内部変数</summary>
        private Int32 m_Id;
        /// <summary> 口座ID に対応する内部変数</summary>
        private Int32 m_BankAccountId;
        /// <summary> 法人口座主科目ID に対応する内部変数</summary>
        private Int32 m_BankAccountKmkId;
        /// <summary> 手数料主科目ID に対応する内部変数</summary>
        private Int32 m_CommissionKmkId;
        /// <summary> 支払手数料主科目ID に対応する内部変数</summary>
        private Int32 m_CommissionPaidKmkId;
        /// <summary> 雑収入主科目ID に対応する内部変数</summary>
        private Int32 m_MiscellaneousIncomeKmkId;
        /// <summary> 法人口座補助科目ID に対応する内部変数</summary>
        private Int32 m_BankAccountHojoId;
        /// <summary> 手数料補助・中科目ID に対応する内部変数</summary>
        private Int32 m_CommissionHojoId;
        /// <summary> 支払手数料補助・中科目ID に対応する内部変数</summary>
        private Int32 m_CommissionPaidHojoId;
        /// <summary> 雑収入補助・中科目ID に対応する内部変数</summary>
        private Int32 m_MiscellaneousIncomeHojoId;
        /// <summary> 手数料小科目ID に対応する内部変数</summary>
        private Int32 m_CommissionShoId;
        /// <summary> 支払手数料小科目ID に対応する内部変数</summary>
        private Int32 m_CommissionPaidShoId;
        /// <summary> 雑収入小科目ID に対応する内部変数</summary>
        private Int32 m_MiscellaneousIncomeShoId;
        /// <summary> 手数料支払方法 に対応する内部変数</summary>
        private CommissionPaidType m_CommissionPaidType;
        #endregion

        #endregion

    #endregion

    #region 不正メッセージ

        /// <summary>
        /// 不正メッセージを取得します。
        /// </summary>
        /// <returns>不正メッセージ</returns>
        public string GetInvalidMessage()
        {
            // This is empty until Validate has run and failed. It is reset at the start of each
            // Validate call.
            return this.m_InvalidMessage;
        }
    #endregion

        #region ICloneable メンバ

        /// <overloads>
        /// <summary>
        /// このインスタンスと同じプロパティ値を持つコピーの作成。
        /// </summary>
        /// <param name="obj"></param>
        /// </overloads>
        /// <summary>
        /// このインスタンスと同じプロパティ値を持つコピーを作成します。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト。</param>
        public void CopyTo(BEBankAccountConnectionKmk obj)
        {
            // Nothing type-specific is copied here, so all fields above rely on the base copy to
            // reach obj.
            base.CopyTo(obj);
        }

        /// <summary>
		/// このインスタンスと同じプロパティ値を持つコピー(クローン)を作成します。
		/// </summary>
		/// <returns>生成されたクローン。</returns>
        public new BEBankAccountConnectionKmk Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object that is not a
            // BEBankAccountConnectionKmk. The new modifier hides the base method only when the
            // call is made through this type.
            return (BEBankAccountConnectionKmk)base.Clone();
        }

        #endregion

                /// <summary>
		/// 画面表示用の文字列
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// 参照用の文字列を作成
				StringBuilder work = new StringBuilder();
                // Only the master name is appended, so every instance shows the same text whatever
                // its IDs.
                work.Append(MasterName);

				return work.ToString();
			}
		}
}
    #endregion
}
