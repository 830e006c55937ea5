/*
 * Holds a computer's volume names and policy lists, matched by position, plus the chosen most
 * severe violated policy and its volume name.
 */
using System;
using VProObj;
using VProAuto;

namespace ProtectionServiceHelper
{
    public class ProtectionData
    {
        public Array Volumes { get; set; }
        public Array Policies { get; set; }
        [CLSCompliant(false)]
        public IAlertPolicy ComputerPolicy { get; set; }
        public string ProblemVolumes { get; set; }
    }
}
