/*
 * Small Unity components that drive parts of FistVR firearms from the state of other objects. The
 * bolt animator polls a ClosedBolt's GetBoltLerpBetweenRearAndFore each frame and, only when the
 * value changes, pushes it to child animators that rotate or move their own transform. The two
 * toggle trackers poll a stock angle or a transform value and switch lists of GameObjects on or
 * off when that value crosses a threshold. Another component ejects a magazine as soon as it
 * reports no rounds, and the open-bolt facade edits an OpenBoltReceiver's fire selector list and
 * poses its switch itself.
 */
using FistVR;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Animate handles only rotate and translate, so scale and none leave a child unchanged; scale is
/// read only by ToggleTransformTracker.GetTrackedValue.
/// </summary>
public enum AnimationType
{
    rotate,
    translate,
    scale,
    none
}
public enum AnimationAxis
{
    x,
    y,
    z
}
public class AnimatedClosedBoltChild : MonoBehaviour
{
    [Header("Animation Properties")]
    public AnimationAxis rotationAxis;
    public AnimationType animationType;
    [Header("Rotation Properties")]
    public float minRotation;
    public float maxRotation;
    [Header("Translation Properties")]
    public Transform forwardPosition;
    public Transform backwardPosition;

    /// <summary>
    /// Each rotate branch replaces the whole localRotation, so the other two axes are reset to
    /// zero; with minRotation -10, maxRotation 30 and t 0.5 the part sits at 10 degrees on the
    /// chosen axis. Mathf.Lerp clamps t to 0..1, so values outside that range pin to the limits.
    /// </summary>
    public void Animate(float t)
    {
        if (animationType == AnimationType.rotate)
        {
            if (rotationAxis == AnimationAxis.x)
            {
                transform.localRotation = Quaternion.Euler(Mathf.Lerp(minRotation, maxRotation, t), 0f, 0f);
            }
            if (rotationAxis == AnimationAxis.y)
            {
                transform.localRotation = Quaternion.Euler(0f, Mathf.Lerp(minRotation, maxRotation, t), 0f);
            }
            if (rotationAxis == AnimationAxis.z)
            {
                transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(minRotation, maxRotation, t));
            }
        }
        else if (animationType == AnimationType.translate)
        {
            // Translation is in world space between the two marker transforms, reaching
            // forwardPosition at t 0 and backwardPosition at t 1; both must be assigned or this
            // line throws.
            transform.position = Vector3.Lerp(forwardPosition.position, backwardPosition.position, t);
        }
    }
}
public class AnimatedClosedBoltComponent : MonoBehaviour
{
    public ClosedBolt followedBolt;
    public List<AnimatedClosedBoltChild> childAnimated = new List<AnimatedClosedBoltChild>();
    private float t;
    /// <summary>
    /// prevT starts at 0, so if the bolt already reports 0 on the first frame the children are not
    /// posed until the value first changes.
    /// </summary>
    private float prevT = 0f;
    void Update()
    {
        // followedBolt must be assigned; the value is polled every frame, and children are only
        // updated on frames where it differs from the previous one.
        t = followedBolt.GetBoltLerpBetweenRearAndFore();
        if(t != prevT)
        {
            // animate children
            foreach(AnimatedClosedBoltChild child in childAnimated)
            {
                child.Animate(t);
            }
        }
        prevT = t;
    }

    /// <summary>
    /// Poses the children directly without touching prevT, so the next Update still compares
    /// against the last bolt value and only overrides this pose once the bolt moves.
    /// </summary>
    public void AnimateManually(float t)
    {
        // animate children
        foreach (AnimatedClosedBoltChild child in childAnimated)
        {
            child.Animate(t);
        }
    }
}
public class ClosedBoltImmediateEjectOnEmpty : MonoBehaviour
{
    public FVRFireArm trackedGun;
    void Update()
    {
        // Checked every frame; nothing happens while no magazine is loaded.
        if (trackedGun.Magazine != null)
        {
            if (trackedGun.Magazine.m_numRounds < 1)
            {
                // Immediately eject and remove empty mag
                FVRFireArmMagazine mag = trackedGun.Magazine;
                // The magazine is held in a local before ejecting so the velocity reset below
                // applies to the magazine just released; m_numRounds below 1 covers zero and any
                // negative count.
                trackedGun.EjectMag(false);
                // Zeroing the velocity leaves the ejected magazine starting from rest instead of
                // keeping whatever motion it had.
                mag.RootRigidbody.velocity = Vector3.zero;
            }
        }
    }
}
public class OpenBoltLock : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }
}
public class OpenBoltFieldFacade : FVRFirearmFieldFacade
{
    protected OpenBoltReceiver openBoltWeapon;

    protected override void Awake()
    {
        base.Awake();
        openBoltWeapon = GetComponent<OpenBoltReceiver>();
    }

    // OpenBoltFirearm methods
    public void SetBoltForwardSpeed(float speed)
    {
        // Both bolt setters write straight to the receiver's Bolt, so that reference must be
        // assigned.
        openBoltWeapon.Bolt.BoltSpeed_Forward = speed;
    }
    public void SetBoltSpringStiffness(float stiffness)
    {
        openBoltWeapon.Bolt.BoltSpringStiffness = stiffness;
    }
    public void RemoveFiringMode(string firingMode)
    {
        // Enum.Parse throws for names that are not members of
        // OpenBoltReceiver.FireSelectorModeType, and every mode of the parsed type is dropped from
        // the new array.
        OpenBoltReceiver.FireSelectorModeType removedMode = (OpenBoltReceiver.FireSelectorModeType)Enum.Parse(typeof(OpenBoltReceiver.FireSelectorModeType), firingMode);
        openBoltWeapon.FireSelector_Modes = openBoltWeapon.FireSelector_Modes.Where(o => o.ModeType != removedMode).ToArray();
    }

    // Full auto is a likely firing mode so if it's not present we should add it
    public void AddFullAuto(float modePosition)
    {
        OpenBoltReceiver.FireSelectorMode[] firingModes = openBoltWeapon.FireSelector_Modes;
        if (!firingModes.Any(o => o.ModeType == OpenBoltReceiver.FireSelectorModeType.FullAuto))
        {
            AddFiringMode(OpenBoltReceiver.FireSelectorModeType.FullAuto, modePosition);
        }
    }

    public void AddFiringMode(OpenBoltReceiver.FireSelectorModeType firingMode, float modePosition)
    {
        List<OpenBoltReceiver.FireSelectorMode> openBoltModes = openBoltWeapon.FireSelector_Modes.ToList();
        // Unlike the closed-bolt version, no BurstAmount is set here; the new mode goes after all
        // existing modes.
        openBoltModes.Add(new OpenBoltReceiver.FireSelectorMode
        {
            ModeType = firingMode,
            SelectorPosition = modePosition
        });
        openBoltWeapon.FireSelector_Modes = openBoltModes.ToArray();
    }

    public void SetFiringMode(string firingMode)
    {
        // Matches by enum member name as a string and takes the first hit; with no match FindIndex
        // returns -1 and the array access on the next line throws IndexOutOfRangeException.
        openBoltWeapon.m_fireSelectorMode = openBoltWeapon.FireSelector_Modes.ToList().FindIndex(o => o.ModeType.ToString() == firingMode);
        OpenBoltReceiver.FireSelectorMode fireSelectorMode = openBoltWeapon.FireSelector_Modes[openBoltWeapon.m_fireSelectorMode];
        openBoltWeapon.PlayAudioEvent(FirearmAudioEventType.FireSelector, 1f);
        if (openBoltWeapon.FireSelectorSwitch != null)
        {
            // The switch is posed here directly: the selected axis gets SelectorPosition and the
            // other two are zeroed, so Rotation on Y with a SelectorPosition of 45 ends at local
            // angles (0, 45, 0). An InterpStyle other than Translate or Rotation leaves the switch
            // where it is.
            switch (openBoltWeapon.FireSelector_InterpStyle)
            {
                case OpenBoltReceiver.InterpStyle.Translate:
                    Vector3 localPosition = Vector3.zero;
                    switch (openBoltWeapon.FireSelector_Axis)
                    {
                        case OpenBoltReceiver.Axis.X:
                            localPosition.x = fireSelectorMode.SelectorPosition;
                            break;
                        case OpenBoltReceiver.Axis.Y:
                            localPosition.y = fireSelectorMode.SelectorPosition;
                            break;
                        case OpenBoltReceiver.Axis.Z:
                            localPosition.z = fireSelectorMode.SelectorPosition;
                            break;
                    }
                    openBoltWeapon.FireSelectorSwitch.localPosition = localPosition;
                    break;
                case OpenBoltReceiver.InterpStyle.Rotation:
                    Vector3 localEulerAngles = Vector3.zero;
                    switch (openBoltWeapon.FireSelector_Axis)
                    {
                        case OpenBoltReceiver.Axis.X:
                            localEulerAngles.x = fireSelectorMode.SelectorPosition;
                            break;
                        case OpenBoltReceiver.Axis.Y:
                            localEulerAngles.y = fireSelectorMode.SelectorPosition;
                            break;
                        case OpenBoltReceiver.Axis.Z:
                            localEulerAngles.z = fireSelectorMode.SelectorPosition;
                            break;
                    }
                    openBoltWeapon.FireSelectorSwitch.localEulerAngles = localEulerAngles;
                    break;
            }
        }
    }
}
public class RotatingOpenBoltReceiver : OpenBoltReceiver
{
    public RotatingOpenBoltReceiver() { }
}
public enum OpenBoltConditionOption
{
    SeerReleased,
    SeerEngaged
}
public enum ValueConditionOption
{
    Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual
}
public class ToggleStockXTracker : MonoBehaviour
{
    public FVRFoldingStockXAxis trackedStock;
    [Header("Toggle Values")]
    [Tooltip ("When tracked value greater, component disabled. When value less, component enabled. Inverted when enableWhenGreater is true")]
    public float toggleValue;
    public bool enableWhenGreater;
    [Header("Toggled Children")]
    public List<GameObject> toggledGameObjects = new List<GameObject>();
    /// <summary>
    /// Starts true, so objects that begin inactive while the value is on the enabling side are
    /// never switched on, since only a change of state fires a branch.
    /// </summary>
    private bool prevEnabled = true;

    /// <summary>
    /// prevEnabled holds the last state applied, so SetActive runs only on the frame the angle
    /// crosses the threshold, and a value exactly equal to toggleValue matches no branch. With
    /// toggleValue 90 and enableWhenGreater false, a rotAngle of 100 hides the objects and a later
    /// 80 shows them again.
    /// </summary>
    void Update()
    {
        if(prevEnabled == true && trackedStock.rotAngle > toggleValue && enableWhenGreater == false)
        {
            prevEnabled = false;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(false);
            }
        }
        else if(prevEnabled == false && trackedStock.rotAngle < toggleValue && enableWhenGreater == false)
        {
            prevEnabled = true;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(true);
            }
        }
        else if (prevEnabled == true && trackedStock.rotAngle < toggleValue && enableWhenGreater == true)
        {
            prevEnabled = false;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(false);
            }
        }
        else if (prevEnabled == false && trackedStock.rotAngle > toggleValue && enableWhenGreater == true)
        {
            prevEnabled = true;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(true);
            }
        }
    }
}
public class ToggleTransformTracker : MonoBehaviour
{
    [Header("Tracked Properties")]
    public Transform trackedTransform;
    public AnimationType trackedType;
    public AnimationAxis trackedAxis;

    [Header("Toggle Values")]
    [Tooltip("When tracked value greater, component disabled. When value less, component enabled. Inverted when enableWhenGreater is true")]
    public float toggleValue;
    public bool enableWhenGreater;

    private float trackedValue;

    [Header("Toggled Children")]
    public List<GameObject> toggledGameObjects = new List<GameObject>();
    private bool prevEnabled = true;

    void Update()
    {
        // Same state machine as ToggleStockXTracker, but the value is read from a transform each
        // frame through GetTrackedValue.
        trackedValue = GetTrackedValue();
        if (prevEnabled == true && trackedValue > toggleValue && enableWhenGreater == false)
        {
            prevEnabled = false;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(false);
            }
        }
        else if (prevEnabled == false && trackedValue < toggleValue && enableWhenGreater == false)
        {
            prevEnabled = true;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(true);
            }
        }
        else if (prevEnabled == true && trackedValue < toggleValue && enableWhenGreater == true)
        {
            prevEnabled = false;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(false);
            }
        }
        else if (prevEnabled == false && trackedValue > toggleValue && enableWhenGreater == true)
        {
            prevEnabled = true;
            foreach (GameObject g in toggledGameObjects)
            {
                g.SetActive(true);
            }
        }
    }

    public float GetTrackedValue()
    {
        if(trackedType == AnimationType.rotate)
        {
            if (trackedAxis == AnimationAxis.x)
            {
                // Euler angles from a quaternion come back in 0..360, so a local rotation of -10
                // degrees reads as 350, and toggleValue has to be given in that range.
                return trackedTransform.localRotation.eulerAngles.x;
            }
            if (trackedAxis == AnimationAxis.y)
            {
                return trackedTransform.localRotation.eulerAngles.y;
            }
            if (trackedAxis == AnimationAxis.z)
            {
                return trackedTransform.localRotation.eulerAngles.z;
            }
        }
        else if(trackedType == AnimationType.translate)
        {
            if (trackedAxis == AnimationAxis.x)
            {
                return trackedTransform.localPosition.x;
            }
            if (trackedAxis == AnimationAxis.y)
            {
                return trackedTransform.localPosition.y;
            }
            if (trackedAxis == AnimationAxis.z)
            {
                return trackedTransform.localPosition.z;
            }
        }else if(trackedType == AnimationType.scale)
        {
            if (trackedAxis == AnimationAxis.x)
            {
                return trackedTransform.localScale.x;
            }
            if (trackedAxis == AnimationAxis.y)
            {
                return trackedTransform.localScale.y;
            }
            if (trackedAxis == AnimationAxis.z)
            {
                return trackedTransform.localScale.z;
            }
        }
        // Reached for AnimationType.none, so a none tracker always compares 0 against toggleValue.
        return 0f;
    }

    
}
public class TestLogger : MonoBehaviour
{
    public TestLogger() { }

    public void LogTest(String message)
    {
        Debug.Log(message);
    }
}
