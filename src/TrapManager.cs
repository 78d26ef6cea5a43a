using UnityEngine;

public class TrapManager : Singleton<TrapManager>
{
    // Nothing starts a measurement, so there is nothing to stop.
    public void StopMeasure()
    {
        ExUtils.DebugYellow("TrapManager: StopMeasure");
    }
}
