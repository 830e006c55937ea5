/*
 * Gives the signature that handlers of RestoreEvent.Changed must match.
 */
using System;

namespace RestoreEventsLibrary
{
    public delegate void RestoreEventHandlerDelegate(object sender, EventArgs e);
}
