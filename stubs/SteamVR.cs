// Stand-in for SteamVR's interaction system: only the event type that MGD_PM9's components use.
using System;
using UnityEngine.Events;

namespace Valve.VR.InteractionSystem.CustomEvents
{
    [Serializable]
    public class UnityEventSingleFloat : UnityEvent<float>
    {
    }
}
