/*
 * Holds a single shared table of integers keyed by string.
 */
using System;
using System.Collections.Generic;
namespace MasonryWall
{
    internal class TimingStore
    {
        internal static Dictionary<String, Int32> Records;
    }
}
