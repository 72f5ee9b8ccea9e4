/*
 * Two-state enum for this menu; Invalid is 0, the default value.
 */
using System.Collections.Concurrent;

namespace Dradevio
{
    public enum LuminanceUnitMenuEnable
    {
        Invalid,
        Valid
    }
}
