/*
 * Declares the handler signature for select-button change events, carrying plain EventArgs.
 */
using System;

namespace OsaView
{
    public delegate void SelectButtonChangedEventHandler(object sender, EventArgs e);
}
