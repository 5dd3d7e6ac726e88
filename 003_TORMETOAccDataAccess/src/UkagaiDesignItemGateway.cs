/*
 * Gives delete access to a table named UkagaiDesignItem, unless a non-empty name is passed to the
 * constructor. Its rows carry a HeaderId plus drawing, area, font and line settings. Keys is
 * empty, and the class offers two deletes, each written as its own SQL against TableForArea: one
 * removes every row, the other removes all rows of one HeaderId.
 */
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// L[ăe[uAANZXł
    /// </summary>
    internal class UkagaiDesignItemGateway : TableGateway
    {
        /// <summary>
        /// Twenty-three columns with no Id column; rows relate to a header only through HeaderId.
        /// </summary>
        private static String[] s_Columns = { "HeaderId", "ItemType", "DrawingOrder", "AreaStartCoordinateH", "AreaStartCoordinateV", "AreaEndCoordinateH", "AreaEndCoordinateV", "LineSpace", "Color", "AlignmentType", "FontName", "FontSize", "FontStyle", "WriteVertically", "AutoResize", "AutoNewLine", "AutoScaleDown", "ManageItem", "OtherType", "OtherText", "FixedText", "LineType", "LineThicknessType" };
		private string m_Table = "UkagaiDesignItem";
		/// <summary>
		/// Ř`}ÎÛÚÚçń[e[uăź§
		/// έΗζσήΧ Ξ[t \¬€ϊήΐ ςΐ¬ ΊΝ
		/// ΟΏαιΜΗȝHnB
		/// </summary>
		protected override String Table
		{
			get { 
				return m_Table;
			}
		}

        public UkagaiDesignItemGateway()
        {
        }

        /// <summary>
        /// wačeeuAΌwθ·éRXgN^
        /// </summary>
        /// <param name="table">eeuAΌ</param>
        public UkagaiDesignItemGateway(string table)
        {
            if (!String.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }
        /// <summary>
        /// vCŚźź§ ČΊ
        /// </summary>
        protected override String[] Columns
        {
            get
            {
                return s_Columns;
            }
        }

		/// <summary>
		/// vC}L[ρ
		/// </summary>
		protected override String[] Keys 
		{
			get 
            {
                return s_Keys;
			}
		}

        /// <summary>
        /// Empty key list: no column identifies a single row, and the deletes below act either on
        /// all rows or on all rows of one HeaderId.
        /// </summary>
        private static String[] s_Keys = { };

        /// <summary>
        /// źéęŤŚÙÚ Sč« I
        /// </summary>
        public virtual int Delete()
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            // There is no WHERE clause, so every row is deleted; the empty parameter list matches
            // a statement with no placeholders.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea);

            return this.ExecuteCommand(query, paramList);
        }

        /// <summary>
        /// źéęŤŚÙÚ Iv Ř`No
        /// </summary>
        /// <param name="headerId">Ř`No</param>
        public virtual int Delete(int headerId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // As in UkagaiDataGateway.Delete, this parameter is created without a DbType.
            paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", headerId));

            // Removes all items of one header at once; a header with no items leaves the table
            // unchanged.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE HeaderId = @HeaderId");

            return this.ExecuteCommand(query, paramList);
        }
	}
}
