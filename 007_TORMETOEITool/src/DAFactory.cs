using System.Diagnostics;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.EITool
{
	/// <summary>
	/// This class provide the way of performing the sub class instance of
	/// the data access base class.
	/// </summary>
	[DebuggerStepThrough]
	class DAFactory : DAFactoryBase
	{	
		#region Singleton

		/// <summary>
		/// Hold singleton instance.
		/// </summary>
		private static DAFactory s_Singleton = new DAFactory();

		/// <summary>
		/// Provide singleton instance.
		/// </summary>
		public static DAFactory Instance
		{
			get
			{
				return s_Singleton;
			}
		}
		#endregion

		#region Creation and disposal
		/// <summary>
		/// The constructor is private, so all callers go through Instance.
		/// </summary>
		private DAFactory()
		{
			// Reading ServerType during construction makes it resolve once, when the singleton is
			// first created. The value itself is not used here.
			DatabaseServerType serverType = ServerType;
		}
		#endregion

		#region Business logic layer methods
		/// <summary>
		/// Create DAEInvoiceRegistration object.
		/// </summary>
		public virtual DAEInvoiceRegistration CreateDAEInvoiceRegistration() 
		{ 
			// Make instance of the appropriate subclass.
			return new DAEInvoiceRegistration();
		}

        /// <summary>
        /// A new instance is returned each time, with no caching.
        /// </summary>
        public virtual DAReceivedEInvoice CreateDAReceivedEInvoice()
        {
            // Make instance of the appropriate subclass.
            return new DAReceivedEInvoice();
        }
        public virtual DAReceivedEInvoiceTarget CreateDAReceivedEInvoiceTarget()
        {
            // Make instance of the appropriate subclass.
            return new DAReceivedEInvoiceTarget();
        }

        /// <summary>
        /// A new data-access object is returned on every call and is not shared.
        /// </summary>
        public virtual DAEInvoiceEDocLink CreateDAEDocLink()
        {
            return new DAEInvoiceEDocLink();
        }
		#endregion
	}
}
