/*
 * Lists Windows domains, finds a domain's controller, and lists or looks up users, through
 * netapi32.dll calls and the WinNT directory provider. Each public method runs its native work
 * inside Call. Call turns a missing DLL, a missing entry point or a COM failure into
 * NetNativeException. Each status code goes through Check, which throws NetNativeException with
 * the Win32 message for anything but NERR_Success. Buffers the API allocates are read entry by
 * entry at a fixed stride with Marshal.PtrToStructure and freed with NetApiBufferFree in a finally
 * block. Results go into collections the lambdas capture, and each method returns its collection
 * after Call completes.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Runtime.InteropServices;

namespace TORMETO.BaseFramework.PInvoke
{
    /// <summary>
    /// Windows のネットワーク API（netapi32.dll）でドメイン・ドメインコントローラー・ユーザーを調べます。
    /// API が使えない環境（Windows 以外）では <see cref="NetNativeException"/> になります。
    /// </summary>
    internal static class NetNative
    {
        private const int NERR_Success = 0;
        /// <summary>
        /// NetUserEnum returns this when more entries remain, so GetWindowsUsers calls it again
        /// with the updated resume handle.
        /// </summary>
        private const int ERROR_MORE_DATA = 234;
        /// <summary>
        /// Passing -1 as the preferred length lets the API allocate as much buffer as the data
        /// needs.
        /// </summary>
        private const int MAX_PREFERRED_LENGTH = -1;
        /// <summary>
        /// Asks NetServerEnum for domains instead of servers.
        /// </summary>
        private const uint SV_TYPE_DOMAIN_ENUM = 0x80000000;
        /// <summary>
        /// Limits NetUserEnum to normal user accounts.
        /// </summary>
        private const int FILTER_NORMAL_ACCOUNT = 0x0002;

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetServerEnum(string serverName, int level, out IntPtr bufPtr, int prefMaxLen, out int entriesRead, out int totalEntries, uint serverType, string domain, IntPtr resumeHandle);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetGetDCName(string serverName, string domainName, out IntPtr buffer);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetUserEnum(string serverName, int level, int filter, out IntPtr bufPtr, int prefMaxLen, out int entriesRead, out int totalEntries, ref int resumeHandle);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetUserGetInfo(string serverName, string userName, int level, out IntPtr bufPtr);

        /// <summary>
        /// Frees the buffers that NetServerEnum, NetGetDCName, NetUserEnum and NetUserGetInfo
        /// allocate.
        /// </summary>
        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>
        /// The layout must match the native level-100 server record: a platform id followed by a
        /// Unicode name pointer, which the marshaler reads as a string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SERVER_INFO_100
        {
            public int sv100_platform_id;
            public string sv100_name;
        }

        /// <summary>
        /// The level-0 user record holds only the account name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct USER_INFO_0
        {
            public string usri0_name;
        }

        /// <summary>ネットワーク上のドメインを NetServerEnum で列挙します。</summary>
        public static BEWindowsDomainCollection GetDomains()
        {
            var domains = new BEWindowsDomainCollection();
            Call(() =>
            {
                IntPtr buffer;
                int read, total;
                // A null server name queries the local computer, and level 100 fills the buffer
                // with SERVER_INFO_100 entries.
                int status = NetServerEnum(null, 100, out buffer, MAX_PREFERRED_LENGTH, out read, out total, SV_TYPE_DOMAIN_ENUM, null, IntPtr.Zero);
                try
                {
                    // Check runs inside the try, so the buffer is freed even when the status makes
                    // it throw.
                    Check(status);
                    int size = Marshal.SizeOf(typeof(SERVER_INFO_100));
                    for (int i = 0; i < read; i++)
                    {
                        // Entry i starts at buffer plus i times the struct size; with a 16-byte
                        // struct, entry 2 starts 32 bytes in.
                        var info = (SERVER_INFO_100)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(SERVER_INFO_100));
                        domains.Add(new BEWindowsDomain(WindowsDomainType.Domain, info.sv100_name));
                    }
                }
                finally
                {
                    NetApiBufferFree(buffer);
                }
            });
            return domains;
        }

        /// <summary>ネットワーク上のドメインを WinNT プロバイダー（ディレクトリサービス）で列挙します。</summary>
        public static BEWindowsDomainCollection GetDomains2()
        {
            var domains = new BEWindowsDomainCollection();
            Call(() =>
            {
                // Only children of the WinNT: root whose schema class is Domain are kept.
                using (var root = new DirectoryEntry("WinNT:"))
                {
                    foreach (DirectoryEntry entry in root.Children)
                    {
                        // Each child entry is disposed once its schema class and name have been
                        // read.
                        using (entry)
                        {
                            if (entry.SchemaClassName == "Domain")
                            {
                                domains.Add(new BEWindowsDomain(WindowsDomainType.Domain, entry.Name));
                            }
                        }
                    }
                }
            });
            return domains;
        }

        /// <summary>ドメインのプライマリドメインコントローラーの名前（先頭の \\ を除く）を返します。</summary>
        public static string GetDomainControllerName(string domainName)
        {
            string name = null;
            Call(() =>
            {
                IntPtr buffer;
                int status = NetGetDCName(null, domainName, out buffer);
                try
                {
                    Check(status);
                    // The API returns the name with leading backslashes, so \\dc becomes dc.
                    name = Marshal.PtrToStringUni(buffer).TrimStart('\\');
                }
                finally
                {
                    NetApiBufferFree(buffer);
                }
            });
            return name;
        }

        /// <summary>コンピューター（ドメインコントローラー）のユーザーを返します。<paramref name="userName"/> を指定するとそのユーザーだけ。</summary>
        public static BEWindowsUserCollection GetWindowsUsers(string serverName, string userName)
        {
            var users = new BEWindowsUserCollection();
            Call(() =>
            {
                IntPtr buffer;
                // A non-empty userName takes the single-user path through NetUserGetInfo and
                // returns early. A null or empty userName lists all normal accounts.
                if (!string.IsNullOrEmpty(userName))
                {
                    int status = NetUserGetInfo(serverName, userName, 0, out buffer);
                    try
                    {
                        Check(status);
                        var info = (USER_INFO_0)Marshal.PtrToStructure(buffer, typeof(USER_INFO_0));
                        users.Add(new BEWindowsUser(info.usri0_name));
                    }
                    finally
                    {
                        NetApiBufferFree(buffer);
                    }
                    return;
                }
                // resume starts at 0, and NetUserEnum updates it through ref, so each pass
                // continues where the last one stopped.
                int resume = 0;
                int result;
                do
                {
                    int read, total;
                    result = NetUserEnum(serverName, 0, FILTER_NORMAL_ACCOUNT, out buffer, MAX_PREFERRED_LENGTH, out read, out total, ref resume);
                    try
                    {
                        // ERROR_MORE_DATA is not treated as an error here: the entries already
                        // read are valid, and the loop calls again.
                        if (result != ERROR_MORE_DATA)
                        {
                            Check(result);
                        }
                        int size = Marshal.SizeOf(typeof(USER_INFO_0));
                        for (int i = 0; i < read; i++)
                        {
                            var info = (USER_INFO_0)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(USER_INFO_0));
                            users.Add(new BEWindowsUser(info.usri0_name));
                        }
                    }
                    finally
                    {
                        // Each pass frees its buffer before the next call writes a new pointer
                        // into buffer.
                        NetApiBufferFree(buffer);
                    }
                } while (result == ERROR_MORE_DATA);
            });
            return users;
        }

        private static void Check(int status)
        {
            // Any nonzero status becomes a NetNativeException whose message is the system text for
            // that Win32 code.
            if (status != NERR_Success)
            {
                throw new NetNativeException(new Win32Exception(status).Message);
            }
        }

        /// <summary>API が使えない（DLL や関数がない）ときは NetNativeException にします。</summary>
        private static void Call(Action action)
        {
            try
            {
                // A NetNativeException thrown by Check passes through unchanged. A missing DLL or
                // entry point, as off Windows, and COM errors from DirectoryEntry are rethrown
                // with the original as the inner exception.
                action();
            }
            catch (DllNotFoundException ex)
            {
                throw new NetNativeException("この環境では Windows のネットワーク API を使えません。", ex);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new NetNativeException("この環境では Windows のネットワーク API を使えません。", ex);
            }
            catch (COMException ex)
            {
                throw new NetNativeException(ex.Message, ex);
            }
        }
    }
}
