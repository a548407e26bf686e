// Stand-in for H3VR (namespace FistVR), the game: only the members that MGD_PM9's scripts use, written from
// those callers. The game is not rebuilt: no physics, audio or input device, just the state the scripts read and set.
using System;
using UnityEngine;

namespace FistVR
{
    public struct HandInput
    {
        public bool BYButtonDown;
        public bool AXButtonDown;
        public bool TouchpadNorthDown;
        public bool TouchpadSouthDown;
    }

    public class FVRViveHand : MonoBehaviour
    {
        public bool IsInStreamlinedMode;
        public HandInput Input;
    }

    public class FVRInteractiveObject : MonoBehaviour
    {
        public bool IsHeld { get; private set; }

        public virtual void BeginInteraction(FVRViveHand hand)
        {
            IsHeld = true;
        }

        public virtual void UpdateInteraction(FVRViveHand hand)
        {
        }

        public virtual void EndInteraction(FVRViveHand hand)
        {
            IsHeld = false;
        }
    }

    public class FVRPhysicalObject : FVRInteractiveObject
    {
        public enum FVRPhysicalObjectSize
        {
            Small,
            Medium,
            Large
        }

        public enum InterpStyle
        {
            Translate,
            Rotation
        }

        public enum Axis
        {
            X,
            Y,
            Z
        }

        public FVRPhysicalObjectSize Size;
        public Rigidbody RootRigidbody;
    }

    public enum FirearmAudioEventType
    {
        Shots,
        MagazineIn,
        MagazineOut,
        FireSelector
    }

    public class FVRFireArmMagazine : FVRPhysicalObject
    {
        public int m_numRounds;
    }

    public class FVRFireArm : FVRPhysicalObject
    {
        public bool HasActiveShoulderStock;
        public FVRFireArmMagazine Magazine;

        /// <summary>
        /// Audio is a device: the event is only logged
        /// </summary>
        public void PlayAudioEvent(FirearmAudioEventType eventType, float volume)
        {
            Debug.Log($"Audio event {eventType} at volume {volume}");
        }

        public void EjectMag(bool physicalRelease)
        {
            Magazine = null;
        }

        /// <summary>
        /// Puts the value on one axis of the transform's local position or local euler angles, the other axes 0
        /// </summary>
        public void SetAnimatedComponent(Transform t, float val, InterpStyle interp, Axis axis)
        {
            Vector3 vector = new Vector3(axis == Axis.X ? val : 0f, axis == Axis.Y ? val : 0f, axis == Axis.Z ? val : 0f);
            if (interp == InterpStyle.Translate)
            {
                t.localPosition = vector;
            }
            else
            {
                t.localEulerAngles = vector;
            }
        }
    }

    public class ClosedBoltWeapon : FVRFireArm
    {
        public enum FireSelectorModeType
        {
            Safe,
            Single,
            Burst,
            FullAuto
        }

        [Serializable]
        public class FireSelectorMode
        {
            public FireSelectorModeType ModeType;
            public float SelectorPosition;
            public int BurstAmount;
        }

        public FireSelectorMode[] FireSelector_Modes;
        public int m_fireSelectorMode;
        public Transform FireSelectorSwitch;
        public InterpStyle FireSelector_InterpStyle;
        public Axis FireSelector_Axis;
    }

    public class ClosedBolt : MonoBehaviour
    {
        public Transform RearPoint;
        public Transform ForePoint;

        /// <summary>
        /// Where the bolt stands between its rear point (0) and its fore point (1)
        /// </summary>
        public float GetBoltLerpBetweenRearAndFore()
        {
            Vector3 rearToFore = ForePoint.position - RearPoint.position;
            return Mathf.Clamp01(Vector3.Dot(transform.position - RearPoint.position, rearToFore) / Vector3.Dot(rearToFore, rearToFore));
        }
    }

    public class OpenBoltReceiverBolt : MonoBehaviour
    {
        public float BoltSpeed_Forward;
        public float BoltSpringStiffness;
    }

    public class OpenBoltReceiver : FVRFireArm
    {
        public enum FireSelectorModeType
        {
            Safe,
            Single,
            FullAuto
        }

        [Serializable]
        public class FireSelectorMode
        {
            public FireSelectorModeType ModeType;
            public float SelectorPosition;
        }

        public FireSelectorMode[] FireSelector_Modes;
        public int m_fireSelectorMode;
        public Transform FireSelectorSwitch;
        public InterpStyle FireSelector_InterpStyle;
        public Axis FireSelector_Axis;
        public OpenBoltReceiverBolt Bolt;
        public bool IsSeerEngaged;
    }

    public class FVRFoldingStockXAxis : MonoBehaviour
    {
        public float rotAngle;
    }
}
