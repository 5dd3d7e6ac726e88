using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 帳票別集計科目情報の結果
	/// </summary>
	public class BEReportKmkInformationResult
	{

		#region 処理ID

		/// <summary>
		/// 処理ID
		/// </summary>
		public const string ProgramIdCaption = "処理ID";

		/// <summary>
		/// 処理ID
		/// </summary>
		public const int ProgramIdLength = 4;

		#region ProgramId
		/// <summary>
		/// ProgramId
		/// </summary>
		private string m_ProgramId = string.Empty;	
		#endregion

		#endregion

		#region 帳票種類

		/// <summary>
		/// 帳票種類
		/// </summary>
		public const string ReportKindCaption = "帳票種類";

		#region ReportKind
		/// <summary>
		/// ReportKind
		/// </summary>
		private Int32 m_ReportKind;	
		#endregion

		#endregion

		#region 帳票項目

		/// <summary>
		/// 帳票項目
		/// </summary>
		public const string ReportItemCaption = "帳票項目";

		#region ReportItem
		/// <summary>
		/// ReportItem
		/// </summary>
		private ReportItem m_ReportItem;	
		#endregion

		#endregion

		#region 主科目ID

		/// <summary>
		/// 主科目ID
		/// </summary>
		public const string KmkIdCaptiion = "主科目ID";

		/// <summary>
		/// 科目ID
		/// </summary>
		private Int32 m_KmkId;	

		#endregion

		#region 補助中科目ID

		/// <summary>
		/// 補助中科目ID
		/// </summary>
		public const string HojoIdCaption = "補助中科目ID";

		/// <summary>
		/// 補助科目ID
		/// </summary>
		private Int32 m_HojoId;	

		#endregion

		#region 小科目ID

		/// <summary>
		/// 小科目ID
		/// </summary>
		public const string ShoIdCaption = "小科目ID";

		/// <summary>
		/// 小科目ID
		/// </summary>
		private Int32 m_ShoId;	

		#endregion



		#region プロパティ

		/// <summary>
		/// 処理ID
		/// </summary>
		[ToStringParameter]
		public string ProgramId
		{
			get { return this.m_ProgramId; }
			// Null becomes empty and trailing spaces are dropped, the same as the entity's setter.
			// This class has no Validate, so nothing enforces ProgramIdLength here.
			set { this.m_ProgramId = (value ?? string.Empty).TrimEnd(); }
		}

		/// <summary>
		/// ReportKind
		/// </summary>
		public Int32 ReportKind
		{
			get { return this.m_ReportKind; }
			set { this.m_ReportKind = value; }
		}

		/// <summary>
		/// ReportItem
		/// </summary>
		public ReportItem ReportItem
		{
			get { return this.m_ReportItem; }
			set { this.m_ReportItem = value; }
		}

		/// <summary>
		/// 主科目ID
		/// </summary>
		public Int32 KmkId
		{
			get { return this.m_KmkId; }
			// A plain ID holder. 0 is the default, and nothing here forbids it.
			set { this.m_KmkId = value; }
		}

		/// <summary>
		/// 補助中科目ID
		/// </summary>
		public Int32 HojoId
		{
			get { return this.m_HojoId; }
			set { this.m_HojoId = value; }
		}

		/// <summary>
		/// 小科目ID
		/// </summary>
		public Int32 ShoId
		{
			get { return this.m_ShoId; }
			set { this.m_ShoId = value; }
		}


		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEReportKmkInformationResult()
		{

		}

		#endregion

	}
}
