/*
 * Starts SRDCreator.exe from the folder holding this launcher, then exits; if the file is missing,
 * it exits without doing anything.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace SRDCreatorLauncher
{
	internal class Program
	{
		private const string SRDCreatorEXEName = "SRDCreator.exe";
		private static void Main(string[] args)
		{
			try
			{
				// The path is built from this assembly's folder, not the working directory, so the
				// launcher works from any shortcut.
				string srdCreatorPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SRDCreatorEXEName);
				if (!File.Exists(srdCreatorPath))
				{
					return;
				}
				// Disposing only releases the handle; the started program keeps running after the
				// launcher exits.
				using (Process process = new Process())
				{
					using (Process process2 = new Process())
					{
						process.StartInfo.FileName = srdCreatorPath;
						process2.StartInfo.CreateNoWindow = true;
						process.Start();
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
