/*
 * Reads every row of a company table whose name is "COMPANY" plus the area number given at
 * construction, so "01" targets "COMPANY01". Keys returns null, and only the full select over the
 * seven listed columns is offered.
 */
using System.Data;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	internal class AccDataAreaGateway : TableGateway
	{
		#region Fields
		private static string[] s_Columns = new string[7] { 
			"CompCode", "CompName", "CompKana", "CompStartDate", "CompEndDate", "CompKisu", "CompDataVersion" };

		#endregion

		#region Constructors
		internal AccDataAreaGateway(string areaNumber)
		{
			AreaNumber = areaNumber;
		}
		#endregion

		#region Properties
		protected string AreaNumber { get; set; }

		protected override string Table
		{
			get
			{
				// A null area number formats as empty text, giving just "COMPANY".
				return string.Format("COMPANY{0}", AreaNumber);
			}
		}

		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		protected override string[] Keys
		{
			get { return null; }
		}

		#endregion

		public virtual IDataReader Select()
		{
			return ExecuteReader(SelectAllQuery);
		}
	}
}
