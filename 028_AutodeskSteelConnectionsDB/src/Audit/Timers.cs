/*
 * Keeps named running totals of time in one shared instance: AddTime adds to a name's total,
 * ResetTime drops the name, and GetTime reads the total back.
 */
namespace Autodesk.SteelConnectionsDB.Audit;

using System.Collections.Generic;

internal class Timers
{
    internal static Timers Instance { get; } = new Timers();

    internal void AddTime(string strTimer, long nTime)
    {
        _timers.TryGetValue(strTimer, out long nOldTime);
        // A name not yet present reads as 0 from TryGetValue, so the first AddTime stores nTime
        // itself; adding 5 and then 7 leaves 12.
        _timers[strTimer] = nOldTime + nTime;
    }
        
    internal void ResetTime(string strTimer)
    {
        _timers.Remove(strTimer);
    }
        
    internal long GetTime(string strTimer)
    {
        long nTime = -1;
        _timers.TryGetValue(strTimer, out nTime);
        return nTime;
    }
        
    private Dictionary<string, long> _timers = new Dictionary<string, long>();
}
