/*
 * Runs something with any untyped arguments and returns an untyped result.
 */
using System;

namespace Gardetec.Diag.Framework
{
    [Obsolete("use ScriptSharpEx()")]
    public interface IScriptSharp
    {
        object Run(params object[] list);
    }
}
