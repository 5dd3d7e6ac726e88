/*
 * Static tracing entry points for start, lap and end messages. Every method, including the static
 * constructor and the exit handler, has an empty body, so calls record nothing and have no effect.
 */
namespace TORMETO.Acc
{
    using System;

    public static class AccLog
    {
        static AccLog()
        {
        }

        private static void Application_ApplicationExit(Object sender, EventArgs e)
        {
        }

        public static void Start(String traceName, String className, String methodName, String message)
        {
        }

        public static void Lap(String message)
        {
        }

        public static void Lap(String methodName, String message)
        {
        }

        public static void Lap(String className, String methodName, String message)
        {
        }

        public static void End(String className, String methodName, String message)
        {
        }
    }
}
