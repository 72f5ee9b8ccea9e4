/*
 * Two-state enum for remote mode; Off is 0, the default value.
 */
using System.Collections.Concurrent;

namespace Dradevio.CSLS100P
{
    public enum RemoteMode
    {
        Off,
        On
    }
}
