/*
 * Holds filter conditions for a query on four integer keys: Header, Dr, Cr and Rem. Each key has a
 * single value, a list of values and a WhereQueryOperator. Setting the value sets the operator to
 * Equal, and setting the list sets it to In, but only while the operator is still None, so
 * whichever of those two setters runs first decides it. The operator setters assign it outright.
 * Validate writes its result text to m_InvalidMessage, which GetInvalidMessage returns later, and
 * CopyTo and Clone leave the copying to BusinessEntityBase.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// BEInputRequestDataCondition の概要の説明です
    /// </summary>
    [Serializable()]
    public class BEInputRequestDataCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 公開メソッド

        /// <summary>
        /// 検証を行う
        /// </summary>
        public bool Validate()
        {

            // Any messages appended here would be joined into m_InvalidMessage. Nothing is
            // appended, so the builder stays empty and the method returns true.
            StringBuilder messageList = new StringBuilder();
            // This is reset first so that a message from an earlier call does not remain after a
            // passing run.
            m_InvalidMessage = string.Empty;

            if (0 < messageList.Length)
            {
                m_InvalidMessage = messageList.ToString();
                return false;
            }

            return true;
        }

        #endregion

        #region プライベート メンバ変数

		private int m_HeaderId;
		/// <summary>
		/// This starts as an empty list rather than null, so callers can enumerate it before any
		/// setter runs. The setter stores whatever reference it is given, including null.
		/// </summary>
		private List<int> m_HeaderIdCollection = new List<int>();
		private WhereQueryOperator m_HeaderIdOperator;
		private int m_DrId;
		private List<int> m_DrIdCollection = new List<int>();
		private WhereQueryOperator m_DrIdOperator;
		private int m_CrId;
		private List<int> m_CrIdCollection = new List<int>();
		private WhereQueryOperator m_CrIdOperator;
		private int m_RemId;
		private List<int> m_RemIdCollection = new List<int>();
		private WhereQueryOperator m_RemIdOperator;

		private string m_InvalidMessage = string.Empty;

        #endregion

        #region コンストラクタ

        public BEInputRequestDataCondition()
        {
        }

        #endregion

        #region 公開プロパティ

        public int HeaderId
        {
            set
            {
                m_HeaderId = value;
                // Only a None operator is replaced. If HeaderIdCollection was set first, the
                // operator stays In, and an operator assigned earlier through HeaderIdOperator is
                // kept.
                if (m_HeaderIdOperator == WhereQueryOperator.None ) {
                    m_HeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_HeaderId; }
        }
        public List<int> HeaderIdCollection
        {
            set
            {
                // The caller's list reference is stored, not copied, so later changes the caller
                // makes to it show through this property.
                m_HeaderIdCollection = value;
                if ( m_HeaderIdOperator == WhereQueryOperator.None )
                {
                    m_HeaderIdOperator = WhereQueryOperator.In;
                }

            }
            get { return m_HeaderIdCollection; }
        }
        public WhereQueryOperator HeaderIdOperator
        {
            // Assigning the operator here overrides the Equal or In default from HeaderId or
            // HeaderIdCollection. A later call to those setters does not change it back unless it
            // is None.
            set { m_HeaderIdOperator = value; }
            get { return m_HeaderIdOperator; }
        }
        public int DrId
        {
            set
            {
                m_DrId = value;
                if (m_DrIdOperator == WhereQueryOperator.None ) {
                    m_DrIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_DrId; }
        }
        public List<int> DrIdCollection
        {
            set
            {
                m_DrIdCollection = value;
                if ( m_DrIdOperator == WhereQueryOperator.None )
                {
                    m_DrIdOperator = WhereQueryOperator.In;
                }

            }
            get { return m_DrIdCollection; }
        }
        public WhereQueryOperator DrIdOperator
        {
            set { m_DrIdOperator = value; }
            get { return m_DrIdOperator; }
        }
        public int CrId
        {
            set
            {
                m_CrId = value;
                if (m_CrIdOperator == WhereQueryOperator.None ) {
                    m_CrIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_CrId; }
        }
        public List<int> CrIdCollection
        {
            set
            {
                m_CrIdCollection = value;
                if ( m_CrIdOperator == WhereQueryOperator.None )
                {
                    m_CrIdOperator = WhereQueryOperator.In;
                }

            }
            get { return m_CrIdCollection; }
        }
        public WhereQueryOperator CrIdOperator
        {
            set { m_CrIdOperator = value; }
            get { return m_CrIdOperator; }
        }
        public int RemId
        {
            set
            {
                m_RemId = value;
                if (m_RemIdOperator == WhereQueryOperator.None ) {
                    m_RemIdOperator = WhereQueryOperator.Equal;
                }
            }
            get { return m_RemId; }
        }
        public List<int> RemIdCollection
        {
            set
            {
                m_RemIdCollection = value;
                if ( m_RemIdOperator == WhereQueryOperator.None )
                {
                    m_RemIdOperator = WhereQueryOperator.In;
                }

            }
            get { return m_RemIdCollection; }
        }
        public WhereQueryOperator RemIdOperator
        {
            set { m_RemIdOperator = value; }
            get { return m_RemIdOperator; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// This returns only the result of the latest Validate call, and it is empty before the
        /// first call.
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public void CopyTo( BEInputRequestDataCondition obj )
        {
            // This typed overload passes straight to the base copy, and no fields are handled
            // here.
            base.CopyTo( obj );
        }

		/// <summary>
		/// This hides the base Clone with a typed version that casts the base result to this class.
		/// </summary>
		public new BEInputRequestDataCondition Clone()
		{
			return (BEInputRequestDataCondition)base.Clone();
		}

		#endregion
	}

}

#pragma warning restore 1591
