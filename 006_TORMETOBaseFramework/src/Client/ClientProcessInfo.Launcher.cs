/*
 * Launcher helpers: bringing the menu forward, checking the logged-on user's program permissions
 * through a client proxy, and checking edition options through an in-process business component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.BaseFramework
{
    public partial class ClientProcessInfo
    {
        /// <summary>ランチャーのメニューを前面に出します。</summary>
        public void ActivateLauncherMenu()
        {
            this.CallReceiver.ActivateLauncherMenu();
        }

        /// <summary>この処理で、ログオン利用者に権限 <paramref name="permType"/> があるかを返します。</summary>
        public bool HasPermission(string permType)
        {
            return HasPermission(permType, this.ProgramId);
        }

        /// <summary>
        /// 処理または機能 <paramref name="programId"/> で、ログオン利用者に権限 <paramref name="permType"/> があるかを返します。
        /// 処理の権限に「禁止」とあれば false、権限を読めないときも false です。
        /// </summary>
        public bool HasPermission(string permType, string programId)
        {
            // Asks for every permission entry of the program under this client's caller ID; a
            // failed status or a null list gives false.
            BusinessEntityResult<List<BECommonProgramLevelPerm>> result = CPCommonProgramLevelFactory.Create().GetProgramPermissons(this.CallerId, programId);
            if (result.Status != BusinessStatus.Success || result.Target == null)
            {
                return false;
            }
            // Only an explicit Denied entry for the type, matched ignoring case, blocks. An empty
            // list, or a "Read" entry alone, gives true for "update".
            return !result.Target.Any(x => string.Equals(x.PermType, permType, StringComparison.OrdinalIgnoreCase) && x.PermValue == PermValueType.Denied);
        }

        /// <summary>アプリケーションのエディションがオプション <paramref name="option"/> を持つかを返します。</summary>
        public bool ContainsAppOption(string option)
        {
            BusinessEntityResult<BECommonPublicSystemInfo> result = Call(() => new BCCommonSystem().GetPublicSystemInfo(this.AppAlias));
            return result.Status == BusinessStatus.Success && result.Target != null && result.Target.ContainsAppOption(option);
        }

        /// <summary>この処理の呼び出し元で業務コンポーネントをプロセス内で呼びます。</summary>
        private T Call<T>(Func<T> call)
        {
            try
            {
                // Sets up the call context for the caller ID before running the call and frees it
                // in the finally block, even when the call throws.
                CallContextAccessor.SetBPContext(new BPContext(), this.CallerId, false);
                return call();
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrows the inner exception so callers see the component's own error rather
                // than the reflection wrapper.
                throw ex.InnerException;
            }
            finally
            {
                CallContextAccessor.FreeBPContext();
            }
        }
    }
}
