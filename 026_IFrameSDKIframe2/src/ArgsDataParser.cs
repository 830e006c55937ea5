using System;
using System.Collections.Generic;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// Puts each registered switch of the command line into the shared strings: "/DEST:C:\x"
    /// gives stringDictionary["/DEST:"] = "C:\x". Switches match without regard to case.
    /// </summary>
    public class ArgsDataParser
    {
        protected List<string> m_SwitchList = new List<string>();

        public virtual void InitDictionary()
        {
        }

        public virtual bool InitSharedData(SharedData sd)
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                foreach (string sw in m_SwitchList)
                {
                    if (args[i].StartsWith(sw, StringComparison.OrdinalIgnoreCase))
                    {
                        sd.SetString(sw, args[i].Substring(sw.Length));
                    }
                }
            }
            return true;
        }
    }
}
