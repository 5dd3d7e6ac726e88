/*
 * Finds the class method that implements a given interface method, so attributes can be read from
 * the implementation rather than from the interface declaration.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;

// My Friends
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.Aspect
{
    [System.Diagnostics.DebuggerStepThrough]
    internal abstract class Tools
    {
        internal static MethodInfo GetImplementMethodInfo(Type targetType, string interfaceName, string methodName, Type[] signature)
        {
            // インタフェースメソッドの場合
            MethodInfo? retMethod = null;

            // The interface is resolved from its type name, and the map pairs each interface
            // method with its implementation on targetType.
            var map = targetType.GetInterfaceMap(Type.GetType(interfaceName)!);
            foreach (var mi in map.TargetMethods)
            {
                // Only the text after the last dot is compared, so an explicit implementation with
                // a qualified name such as IFoo.Run still matches Run.
                var nm = mi.Name.Split('.');
                if (nm[nm.Length - 1] != methodName)
                {
                    continue;
                }

                var blnFindIt = false;
                var prms = mi.GetParameters();
                // Overloads are told apart by parameter count and then by each parameter type's
                // FullName in order; the first full match ends the search.
                if (prms.Length == signature.Length)
                {
                    blnFindIt = true;
                    for (var i = 0; i < prms.Length; i++)
                    {
                        if (prms[i].ParameterType.FullName != signature[i].FullName)
                        {
                            blnFindIt = false;
                            break;
                        }
                    }
                }
                if (blnFindIt)
                {
                    retMethod = mi;
                    break;
                }
            }

            // No match raises TormetoException instead of returning null.
            if (retMethod == null)
            {
                throw new TormetoException("インタフェースメソッドの、実装メソッドのメタ情報の取得に失敗しました。");
            }

            return retMethod;
        }
    }
}
