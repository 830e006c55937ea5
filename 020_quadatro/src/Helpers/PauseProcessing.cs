/*
 * Blocks the calling thread for a given span while rewriting one console line about once a second
 * with the time still to wait, shown in days, hours, minutes or seconds. Unless VqaExecution is
 * true, the console cursor is hidden during the wait and shown again at the end.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;
using System.Threading;

namespace _quadatro.Helpers
{
    class PauseProcessing
    {
        internal static void Sleep(TimeSpan timeSpan, bool VqaExecution)
        {
            // The cast truncates, so spans under one whole second, such as 0.9 seconds, return at
            // once without output.
            if ((int)timeSpan.TotalSeconds > 0)
            {

                // Keeps the text before the first space of the assembly's full name and drops its
                // trailing comma, so "Name, Version=..." becomes "Name".
                string assemblyName = Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(',');

                DateTime future = DateTime.Now.Add(timeSpan);
                Console.WriteLine("MSG: {0} received request to suspend collection activities. [{1}]", Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(','), DateTime.Now);
               
                if(!VqaExecution)
                    Console.CursorVisible = false;

                // Timing uses the local clock, so changing system time during the wait lengthens
                // or shortens it.
                while (DateTime.Now < future)
                { 
                    
                    // The first branch whose whole-unit count is positive wins; 90 minutes shows
                    // as 1 hour(s) 30 minute(s).
                    TimeSpan interval = future - DateTime.Now;

                    if ((int)interval.TotalDays > 0)
                    {
                        Console.Write("\rMSG: {0} process will continue execution in {1} day(s) {2} hour(s) {3} minute(s) and {4:00} second(s).         ", assemblyName, (int)interval.TotalDays, interval.Hours, interval.Minutes, interval.Seconds);
                        Thread.Sleep(1000);
                    }
                    else if ((int)interval.TotalHours > 0)
                    {
                        Console.Write("\r{0} process will continue execution in {1} hour(s) {2} minute(s) and {3:00} second(s).                         ", assemblyName, (int)interval.TotalHours, interval.Minutes, interval.Seconds);
                        Thread.Sleep(1000);
                    }
                    else if ((int)interval.TotalMinutes >= 1)
                    {
                        Console.Write("\rMSG: {0} process will continue execution in {1} minute(s) and {2:00} second(s).                                ", assemblyName, (int)interval.TotalMinutes, interval.Seconds);
                        Thread.Sleep(1000);
                    }
                    else if (interval.Seconds < 60)
                    {
                        Console.Write("\rMSG: {0} process will continue execution in {1:00} second(s).                                ", assemblyName, interval.Seconds);
                        Thread.Sleep(1000);
                    }


                }

                if (!VqaExecution)
                    Console.CursorVisible = true;

                // Moves past the line that the carriage returns kept overwriting.
                Console.WriteLine();
            }
        }

    }
}
