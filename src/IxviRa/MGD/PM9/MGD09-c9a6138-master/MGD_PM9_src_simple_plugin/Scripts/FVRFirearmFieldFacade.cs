using FistVR;
using System;
using UnityEngine;

// Class for helping facilitate configuration of FVRFireArms using Unity object references instead of Unity prefab references.
public class FVRFirearmFieldFacade : MonoBehaviour
{
    protected FVRFireArm targetFirearm;

    protected virtual void Awake()
    {
        targetFirearm = GetComponent<FVRFireArm>();
    }

    // FVRFireArm Methods

    public void SetStockActive(Boolean isActive)
    {
        targetFirearm.HasActiveShoulderStock = isActive;
    }
    public void PlayAudioEvent(String audioEvent)
    {
        targetFirearm.PlayAudioEvent((FirearmAudioEventType)Enum.Parse(typeof(FirearmAudioEventType), audioEvent), 1f);
    }
    public void SetQuickbeltSize(String size)
    {
        targetFirearm.Size = (FVRPhysicalObject.FVRPhysicalObjectSize)Enum.Parse(typeof(FVRPhysicalObject.FVRPhysicalObjectSize), size);
    }
}
