/*
 * Holds one beginning-balance record as plain get/set properties: an Id, a date, journal and date
 * classes, MgrId, BuId, a single KmkId/HojoId/ShoId set with a tax class, debit and credit amounts
 * with their tax amounts, a combination mode and an update time. No property validates, normalises
 * or derives anything, so every value is stored exactly as assigned.
 */
using System;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    #region BEBeginningBalance

    #region BEBeginningBalanceCore
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly; the
    /// Serializable attribute makes all of its fields part of the serialized state.
    /// </summary>
    [Serializable]
    class BEBeginningBalanceCore
    {
        #region Id
        /// <summary>[Id]</summary>
        private int m_Id;

        [ToStringParameter()]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        #region Date
        /// <summary>[Date]</summary>
        private IntDate m_Date;

        /// <summary>
        /// Date has no field initializer, so it holds default(IntDate) until it is assigned.
        /// </summary>
        public IntDate Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }
        #endregion

        #region JournalClass
        /// <summary>[JournalClass]</summary>
        private JournalClass m_JournalClass;

        public JournalClass JournalClass
        {
            get { return m_JournalClass; }
            set { m_JournalClass = value; }
        }
        #endregion
        
        #region DateClass
        /// <summary>[DateClass]</summary>
        private int m_DateClass;

        public int DateClass
        {
            get { return m_DateClass; }
            set { m_DateClass = value; }
        }
        #endregion

        #region MgrId
        /// <summary>[MgrId]</summary>
        private int m_MgrId;

        [ToStringParameter()]
        public int MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }
        #endregion

        #region BuId
        /// <summary>[BuId]</summary>
        private int m_BuId;

        [ToStringParameter()]
        public int BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }
        #endregion

        #region KmkId
        /// <summary>[KmkId]</summary>
        private int m_KmkId;

        /// <summary>
        /// One account ID set serves both amounts, which are split into DrMoney and CrMoney, unlike
        /// BEAutoEntry, which keeps separate Dr and Cr IDs.
        /// </summary>
        [ToStringParameter()]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }
        #endregion

        #region HojoId
        /// <summary>[HojoId]</summary>
        private int m_HojoId;

        [ToStringParameter()]
        public int HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }
        #endregion

        #region ShoId
        /// <summary>[ShoId]</summary>
        private int m_ShoId;

        [ToStringParameter()]
        public int ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }
        #endregion

        #region TaxClassId
        /// <summary>[TaxClassId]</summary>
        private int m_TaxClassId;

        public int TaxClassId
        {
            get { return m_TaxClassId; }
            set { m_TaxClassId = value; }
        }
        #endregion

        #region DrMoney
        /// <summary>[DrMoney]</summary>
        private decimal m_DrMoney;

        public decimal DrMoney
        {
            get { return m_DrMoney; }
            set { m_DrMoney = value; }
        }
        #endregion

        #region CrMoney
        /// <summary>[CrMoney]</summary>
        private decimal m_CrMoney;

        public decimal CrMoney
        {
            get { return m_CrMoney; }
            set { m_CrMoney = value; }
        }
        #endregion

        #region DrTaxMoney
        /// <summary>[DrTaxMoney]</summary>
        private decimal m_DrTaxMoney;

        /// <summary>
        /// Tax amounts are stored beside the amounts; this class does not compute them from the
        /// amounts or from TaxClassId.
        /// </summary>
        public decimal DrTaxMoney
        {
            get { return m_DrTaxMoney; }
            set { m_DrTaxMoney = value; }
        }
        #endregion

        #region CrTaxMoney
        /// <summary>[CrTaxMoney]</summary>
        private decimal m_CrTaxMoney;

        public decimal CrTaxMoney
        {
            get { return m_CrTaxMoney; }
            set { m_CrTaxMoney = value; }
        }
        #endregion

        #region CombinationMode
        /// <summary>[CombinationMode]</summary>
        private CombinationMode m_CombinationMode;

        public CombinationMode CombinationMode
        {
            get { return m_CombinationMode; }
            set { m_CombinationMode = value; }
        }
        #endregion

        #region UpdateTime
        /// <summary>[UpdateTime]</summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// A plain DateTime that nothing in this class sets automatically; it stays at
        /// default(DateTime) until assigned.
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion

    }
    #endregion
    #endregion
}
