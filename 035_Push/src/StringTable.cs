/*
 * Looks up localized strings by resource name for the Push classes. Each lookup uses the calling
 * thread's UI culture. Apply sets only its own thread's culture, so text logged from the worker
 * threads running Execute follows those threads' cultures. The Format overloads use the looked-up
 * string as a composite format pattern.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;

using PqResources; // ResManagerEx

namespace Push
{
    class StringTable
    {
        /// <summary>
        /// Static and readonly, so every thread and instance uses one resource manager.
        /// </summary>
        private static readonly ResourceManager resources = new ResManagerEx("Push", @"[Push.dll]/../Shared", "Push.Strings", typeof(StringTable).Assembly);

        public static string GetString(string name)
        {
            return resources.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }

        public static string Format(string name, object param)
        {
            return String.Format(GetString(name), param);
        }
        public static string Format(string name, object param1, object param2)
        {
            return String.Format(GetString(name), param1, param2);
        }
        public static string Format(string name, object[] parameters)
        {
            return String.Format(GetString(name), parameters);
        }
        /// <summary>
        /// Instance access to the same static lookup.
        /// </summary>
        public string this[string name]
        {
            get
            {
                return StringTable.GetString(name);
            }
        }
    }
}
