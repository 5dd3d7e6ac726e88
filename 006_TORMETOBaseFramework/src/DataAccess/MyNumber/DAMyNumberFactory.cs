/*
 * Hands out one shared factory that builds MyNumber change-log data access objects through the
 * base class's CreateInstance.
 */
namespace TORMETO.BaseFramework.DataAccess.MyNumber
{
	/// <summary>
	/// データアクセスのインスタンスを提供するファクトリクラスです。
	/// </summary>
	internal class DAMyNumberFactory : DAFactoryBase
	{
        #region 定数

        /// <summary>
        /// Created once when the class is first used; Instance always returns this object.
        /// </summary>
        private static DAMyNumberFactory s_Singleton = new DAMyNumberFactory();

        #endregion

        #region プロパティ

        /// <summary>
		/// データアクセスオブジェクトのファクトリのシングルトンです。
		/// </summary>
		public static DAMyNumberFactory Instance
		{
			get{ return s_Singleton; }
        }

        #endregion

        /// <summary>
        /// マイナンバー履歴ログのデータアクセスクラスを新規作成して返します。
        /// </summary>
        /// <returns>新しく作成された、DAMyNumberChangeLogインスタンス。</returns>
        public virtual DAMyNumberChangeLog CreateDAMyNumberChangeLog()
        {
            // The cast relies on CreateInstance returning an object of the requested type.
            return (DAMyNumberChangeLog)CreateInstance(typeof(DAMyNumberChangeLog));
        }
    }
}
