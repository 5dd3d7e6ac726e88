using System;
using System.Configuration;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアント プロキシ(CP)のファクトリの基底クラス。派生クラスは <see cref="AccessType"/> で作る CP を選びます。
    /// </summary>
    public abstract class CPFactoryBase
    {
        /// <summary>
        /// BC の呼び方。アプリケーション設定 "AccessType" の値(<see cref="RegAccessType"/> の名前)で、ないときは Local です。
        /// </summary>
        public static RegAccessType AccessType
        {
            get
            {
                RegAccessType value;
                return Enum.TryParse(ConfigurationManager.AppSettings["AccessType"], true, out value) ? value : RegAccessType.Local;
            }
        }
    }
}
