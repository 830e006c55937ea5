/*
 * Exposes read-only language, machine, session, version and product identifiers alongside a
 * settable error, module, parameter list and first-occurrence flag.
 */
using System.Collections.Generic;

namespace Gardetec.Help
{
    public interface IPing
    {
        string Language { get; }
        string MachineId { get; }
        string SessionId { get; }
        string Version { get; }
        string Product { get; }
        string Error { get; set; }
        string Module { get; set; }
        List<Gardetec.Diag.Framework.Parameter> ParameterList { get; set; }
        bool ReplaceFirstOccurrence { get; set; }
    }
}
