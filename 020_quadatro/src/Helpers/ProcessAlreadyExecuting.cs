/*
 * Reports true when more than one running process has the entry assembly's file name without
 * extension, a count that includes the current process itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace _quadatro.Helpers
{
	public class ProcessAlreadyExecuting
   {
		public static bool isExecuting()
		{
			
			if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1)
				return true;
			
			return false;
		}
	}
}
