/*
 * Base class for remoting-published objects. Returning no lease means the remoting runtime never
 * expires them, so whoever publishes them ends their life.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// .NET リモート処理で公開するオブジェクトの基底クラスです。リースを期限切れにせず、寿命は公開する側が管理します。
    /// </summary>
    public abstract class ManualSponsoredObject : MarshalByRefObject
    {
        /// <summary>リースを持たない（期限切れにならない）ことを表す null を返します。</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
