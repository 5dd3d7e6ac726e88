/*
 * Plain serializable holder for one past-year result row, with no validation, cloning or base
 * class: each property only reads or writes its backing field. Unlike BEPastZan, it carries an Id,
 * stores Month as an IntDate, adds MonthClass and UpdateTime, and keeps debit and credit amounts
 * and tax amounts in four separate decimals instead of one amount with a DrCrMode. Having no
 * access modifier, the class is internal to its assembly.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 過年度実績データに対応するビジネスエンティティクラス。
	/// </summary>
	[Serializable]
	class BEPastZanCore
	{
		#region 定数、フィールド
		/// <summary>
		/// Every field starts at its default: zero IDs and amounts, the zero value of each enum,
		/// and DateTime.MinValue for UpdateTime.
		/// </summary>
		private int m_Id;
		private YearBefore m_YearBefore;
		private IntDate m_Month;
		private JournalClass m_JournalClass;
		private int m_MonthClass;
		private TaxCalcMode m_TaxCalcMode;
		private int m_MgrId;
		private int m_BuId;
		private int m_KmkId;
		private int m_HojoId;
		private int m_ShoId;
		/// <summary>
		/// Debit and credit are separate fields, so one row can hold both sides at once; nothing
		/// here requires either one to be zero.
		/// </summary>
		private decimal m_DrMoney;
		private decimal m_CrMoney;
		private decimal m_DrTaxMoney;
		private decimal m_CrTaxMoney;
		private DateTime m_UpdateTime;
		#endregion

		#region Id
		/// <summary>
		/// Idを取得・変更します。
		/// </summary>
		[ToStringParameterAttribute()]
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		#endregion

		#region YearBefore
		/// <summary>
		/// 前年・当年・元号を取得します。
		/// </summary>
		public YearBefore YearBefore
		{
			get { return m_YearBefore; }
			set { m_YearBefore = value; }
		}
		#endregion

		#region Month
		/// <summary>
		/// 会計及び年次集計において当年・前年の1年内の期間を月度で表し、識別するためのキーとなるデータを取得・設定します。
		/// </summary>
		public IntDate Month
		{
			// An IntDate here, whereas BEPastZan.Month is an int period number; this class does no
			// conversion between the two.
			get { return m_Month; }
			set { m_Month = value; }
		}
		#endregion
		#region JournalClass
		/// <summary>
		/// 仕訳区分を取得・設定します。
		/// </summary>
		public JournalClass JournalClass
		{
			get { return m_JournalClass; }
			set { m_JournalClass = value; }
		}
		#endregion

		#region MonthClass
		/// <summary>
		/// 経過月区分を取得・設定します。
		/// </summary>
		public Int32 MonthClass
		{
			// A plain Int32 with no range check in this class.
			get { return m_MonthClass; }
			set { m_MonthClass = value; }
		}
		#endregion
		#region TaxCalcMode
		/// <summary>
		/// 税計算モードを取得・設定します。
		/// </summary>
		public TaxCalcMode TaxCalcMode
		{
			get { return m_TaxCalcMode; }
			set { m_TaxCalcMode = value; }
		}
		#endregion

		#region MgrId
		[ToStringParameterAttribute()]
		/// <summary>
		/// 管理IDを取得・設定します。
		/// </summary>
		public int MgrId
		{
			get { return m_MgrId; }
			set { m_MgrId = value; }
		}
		#endregion
		#region BuId
		[ToStringParameterAttribute()]
		/// <summary>
		/// 部門IDを取得・設定します。
		/// </summary>
		public int BuId
		{
			get { return m_BuId; }
			set { m_BuId = value; }
		}
		#endregion
		#region KmkId
		[ToStringParameterAttribute()]
		/// <summary>
		/// 科目IDを取得・設定します。
		/// </summary>
		public int KmkId
		{
			get { return m_KmkId; }
			set { m_KmkId = value; }
		}
		#endregion
		#region HojoId
		[ToStringParameterAttribute()]
		/// <summary>
		/// 補助中科目IDを取得・設定します。
		/// </summary>
		public int HojoId
		{
			get { return m_HojoId; }
			set { m_HojoId = value; }
		}
		#endregion
		#region ShoId
		[ToStringParameterAttribute()]
		/// <summary>
		/// 小科目IDを取得・設定します。
		/// </summary>
		public int ShoId
		{
			get { return m_ShoId; }
			set { m_ShoId = value; }
		}
		#endregion
		#region DrMoney
		/// <summary>
		/// 借方金額を取得・設定します。
		/// </summary>
		public decimal DrMoney
		{
			get { return m_DrMoney; }
			set { m_DrMoney = value; }
		}
		#endregion
		#region CrMoney
		/// <summary>
		/// 貸方金額を取得・設定します。
		/// </summary>
		public decimal CrMoney
		{
			get { return m_CrMoney; }
			set { m_CrMoney = value; }
		}
		#endregion
		#region DrTaxMoney
		/// <summary>
		/// 借方消費税金額を取得・設定します。
		/// </summary>
		public decimal DrTaxMoney
		{
			get { return m_DrTaxMoney; }
			set { m_DrTaxMoney = value; }
		}
		#endregion
		#region CrTaxMoney
		/// <summary>
		/// 貸方消費税金額を取得・設定します。
		/// </summary>
		public decimal CrTaxMoney
		{
			get { return m_CrTaxMoney; }
			set { m_CrTaxMoney = value; }
		}
		#endregion

		#region UpdateTime
		/// <summary>
		/// 更新日時を取得・設定します。
		/// </summary>
		public DateTime UpdateTime
		{
			// Changes only through this setter; no other member here touches it when the other
			// fields change.
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion
	}
}
