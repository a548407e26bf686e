/*
 * Tests the PM9 animation components by building GameObjects by hand, setting their fields
 * directly and driving them. Some tests call Animate, the interaction methods or the area checks.
 * Others send Update or OnDrawGizmos messages, which stand in for Unity's frame loop. Helpers
 * build a part under a fresh parent, a hand placed on a unit circle about x, a slide from the
 * origin towards (0, 0, 1), and a lever turned about x up to 90 degrees. Tests that move per frame
 * first set the static Time.deltaTime to 0.1, so each frame's step is a number that can be traced.
 * Most expected values are checked to three decimal places.
 */
using System.Collections.Generic;
using FistVR;
using UnityEditor;
using UnityEngine;
using Xunit;

public class AnimationTests
{
    /// <summary>
    /// Hangs the new part under its own parent so the values it sets are local ones, then points
    /// the component at that part's transform; the constraint lets the curve component and the
    /// tracker be built the same way as the plain one.
    /// </summary>
    private static T AddAnimated<T>(string name, AnimationType type, AnimationAxis axis, float startValue, float endValue) where T : AnimatedFromValuesComponent, new()
    {
        GameObject part = new GameObject(name);
        part.transform.parent = new GameObject(name + "Parent").transform;
        T animated = part.AddComponent<T>();
        animated.targetTransform = part.transform;
        animated.animationType = type;
        animated.animationAxis = axis;
        animated.startValue = startValue;
        animated.endValue = endValue;
        return animated;
    }

    /// <summary>
    /// Where the hand stands to turn a handle at the origin to the angle about x
    /// </summary>
    private static FVRViveHand HandAt(float angle)
    {
        FVRViveHand hand = new GameObject("Hand").AddComponent<FVRViveHand>();
        // Turning the unit forward vector about x tilts it downward, so 45 gives about (0, -0.707,
        // 0.707), and the handle tests expect that to be read back as 45 degrees.
        hand.transform.position = Quaternion.Euler(angle, 0, 0) * new Vector3(0, 0, 1);
        return hand;
    }

    /// <summary>
    /// A slide on the object that moves its transform from the origin towards (0, 0, 1)
    /// </summary>
    private static AnimatedSlideTowardsTarget AddSlide(GameObject part)
    {
        AnimatedSlideTowardsTarget slide = part.AddComponent<AnimatedSlideTowardsTarget>();
        slide.animationType = AnimationType.translate;
        slide.targetTransform = part.transform;
        // The start stays at the origin and the end is one unit along z, so the slide's position
        // and the part's world z are the same number in the tests that use it.
        slide.startTransform = new GameObject("Start").transform;
        slide.endTransform = new GameObject("End").transform;
        slide.endTransform.position = new Vector3(0, 0, 1);
        // Aiming at the end transform makes the slide head from 0 towards 1.
        slide.animateToTransform = slide.endTransform;
        slide.slideAcceleration = 1;
        return slide;
    }

    /// <summary>
    /// A lever at the origin turned about x from 0 to 90 degrees
    /// </summary>
    private static RotatingAnimationDriver AddHandle()
    {
        GameObject lever = new GameObject("Lever");
        RotatingAnimationDriver handle = lever.AddComponent<RotatingAnimationDriver>();
        handle.rotatingTransform = lever.transform;
        handle.axis = AnimationAxis.x;
        handle.maxAngle = 90;
        return handle;
    }

    /// <summary>
    /// Each row animates to the halfway point: rotate x from 0 to 90 gives 45; rotate y from -60 to
    /// 20 gives -20, which the transform reports as 340 because euler angles read back within 0 to
    /// 360, yet the read-back still gives 0.5; translate y from 1 to 3 gives 2; scale z from 1 to 0
    /// gives 0.5, so the end value may lie below the start.
    /// </summary>
    [Theory]
    [InlineData(AnimationType.rotate, AnimationAxis.x, 0, 90, 45)]
    [InlineData(AnimationType.rotate, AnimationAxis.y, -60, 20, 340)]
    [InlineData(AnimationType.translate, AnimationAxis.y, 1, 3, 2)]
    [InlineData(AnimationType.scale, AnimationAxis.z, 1, 0, 0.5f)]
    public void AnimatesByValuesAndReadsPositionBack(AnimationType type, AnimationAxis axis, float startValue, float endValue, float expected)
    {
        AnimatedFromValuesComponent animated = AddAnimated<AnimatedFromValuesComponent>("Part", type, axis, startValue, endValue);

        animated.Animate(0.5f);

        // The tracked position is the raw value on the axis, while GetAnimationValueFromTransform
        // maps it back into the 0 to 1 range.
        Assert.Equal(expected, animated.GetTrackedTransformAnimationPosition(), 3);
        Assert.Equal(0.5f, animated.GetAnimationValueFromTransform(), 3);
    }

    [Fact]
    public void ClampedPositionStaysWithinZeroAndOne()
    {
        AnimatedFromValuesComponent animated = AddAnimated<AnimatedFromValuesComponent>("Part", AnimationType.translate, AnimationAxis.x, 0, 1);

        // Without clamping, a position past 1 is kept as given.
        animated.Animate(1.5f);
        Assert.Equal(1.5f, animated.currentPosition);

        // With clampPositionValue set, 1.5 is cut to 1 both in currentPosition and on the
        // transform, whose end value is 1.
        animated.clampPositionValue = true;
        animated.Animate(1.5f);
        Assert.Equal(1, animated.currentPosition);
        Assert.Equal(1, animated.targetTransform.localPosition.x);
    }

    [Fact]
    public void AnimatesByCurve()
    {
        AnimatedFromCurveComponent animated = AddAnimated<AnimatedFromCurveComponent>("Part", AnimationType.rotate, AnimationAxis.x, 0, 90);
        // Both keys have flat tangents, so the curve eases in and out: at 0.25 it gives 90 × (3 ×
        // 0.0625 − 2 × 0.015625) = 14.0625, and the test expects that curve value as the x angle
        // rather than a straight 22.5.
        animated.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 90, 0, 0));

        animated.Animate(0.25f);

        Assert.Equal(14.0625f, animated.targetTransform.localEulerAngles.x, 2);
    }

    [Fact]
    public void AnimatesBetweenTransformsAndReadsPositionBack()
    {
        Transform gun = new GameObject("PM9").transform;
        // The parent is moved to (1, 0, 0) and turned 90 degrees about y so local and world space
        // differ; the expected numbers below are blends of the start and end transforms in world
        // space.
        gun.position = new Vector3(1, 0, 0);
        gun.rotation = Quaternion.Euler(0, 90, 0);
        GameObject part = new GameObject("Part");
        part.transform.parent = gun;
        AnimatedFromTransformComponent animated = part.AddComponent<AnimatedFromTransformComponent>();
        animated.animationType = AnimationType.translate;
        animated.targetTransform = part.transform;
        animated.startTransform = new GameObject("Start").transform;
        animated.endTransform = new GameObject("End").transform;
        animated.endTransform.position = new Vector3(0, 0, 2);
        animated.endTransform.rotation = Quaternion.Euler(0, 0, 90);
        animated.endTransform.localScale = new Vector3(3, 3, 3);

        // A quarter of the way from the origin to (0, 0, 2) is world z 0.5.
        animated.Animate(0.25f);
        Assert.Equal(0.5f, part.transform.position.z, 3);
        Assert.Equal(0.25f, animated.GetAnimationValueFromTransform(), 3);

        // The same component is switched between types; at 0.5 the part has turned half of the
        // 90-degree roll of the end transform, 45 degrees away from identity.
        animated.animationType = AnimationType.rotate;
        animated.Animate(0.5f);
        Assert.Equal(45, Quaternion.Angle(part.transform.rotation, Quaternion.Euler(0, 0, 0)), 2);
        Assert.Equal(0.5f, animated.GetAnimationValueFromTransform(), 3);

        // Halfway between scale 1 and scale 3 is 2 on each axis; y is the one checked.
        animated.animationType = AnimationType.scale;
        animated.Animate(0.5f);
        Assert.Equal(2, part.transform.localScale.y, 3);
    }

    [Fact]
    public void SlidesTowardsTargetWithFriction()
    {
        GameObject part = new GameObject("Slide");
        AnimatedSlideTowardsTarget slide = AddSlide(part);
        // With acceleration and friction both 1 and frames of 0.1 s, the first frame takes the
        // slide to 0.1 and the second to 0.28, a step of 0.18 against the first 0.1.
        slide.slideFriction = 1;
        // The frame time is assigned here because frames are sent as messages; every test that
        // moves per frame sets it again before relying on it.
        Time.deltaTime = 0.1f;

        // Runs the components' Update once, as one frame.
        part.SendMessage("Update");
        Assert.Equal(0.1f, part.transform.position.z, 4);

        part.SendMessage("Update");
        Assert.Equal(0.28f, slide.currentPosition, 4);
    }

    [Fact]
    public void TrackerFiresAndAnimatesChildrenWhenTransformMoves()
    {
        // The tracker spans z 0 to 2 and its child spans x 0 to 60 degrees, so moving the tracked
        // part to z 1 is position 0.5, which should turn the child to 30 degrees.
        AnimatedTransformTracker tracker = AddAnimated<AnimatedTransformTracker>("Bolt", AnimationType.translate, AnimationAxis.z, 0, 2);
        AnimatedFromValuesComponent child = AddAnimated<AnimatedFromValuesComponent>("Hammer", AnimationType.rotate, AnimationAxis.x, 0, 60);
        tracker.animatedChildren.Add(child);
        List<float> updates = new List<float>();
        tracker.OnTrackedTransformUpdated.AddListener(updates.Add);

        tracker.targetTransform.localPosition = new Vector3(0, 0, 1);
        // Two Updates but one event: the second sees no movement since the first, and the event is
        // expected only when the transform has moved.
        tracker.gameObject.SendMessage("Update");
        tracker.gameObject.SendMessage("Update");

        Assert.Equal(new[] { 0.5f }, updates);
        Assert.Equal(30, child.targetTransform.localEulerAngles.x, 3);
    }

    [Fact]
    public void DriverMovesByVelocityAndAccelerationAndStopsAtEnds()
    {
        GameObject driverObject = new GameObject("Driver");
        AnimationDriver driver = driverObject.AddComponent<AnimationDriver>();
        AnimatedFromValuesComponent child = AddAnimated<AnimatedFromValuesComponent>("Part", AnimationType.translate, AnimationAxis.x, 0, 1);
        driver.animatedChildren.Add(child);
        Time.deltaTime = 0.1f;

        // The asserted 0.11 matches velocity 1 first growing by 1 × 0.1 to 1.1 and then moving the
        // position by 1.1 × 0.1; the child spans 0 to 1, so it shows the same number.
        driver.SetVelocity(1);
        driver.SetAcceleration(1);
        driverObject.SendMessage("Update");
        Assert.Equal(0.11f, driver.currentPosition, 4);
        Assert.Equal(0.11f, child.currentPosition, 4);

        // From 0.95, one more frame's move carries the position past 1, so the driver stops at 1
        // and zeroes the velocity.
        driver.SetPosition(0.95f);
        driverObject.SendMessage("Update");
        Assert.Equal(1, driver.currentPosition);
        Assert.Equal(0, driver.animationVel);

        driver.SetAcceleration(0);
        // A velocity of -20 would move 2 in a single frame, far past 0; the driver stops at 0,
        // zeroes the velocity and leaves the child at its start.
        driver.SetVelocity(-20);
        driverObject.SendMessage("Update");
        Assert.Equal(0, driver.currentPosition);
        Assert.Equal(0, driver.animationVel);
        Assert.Equal(0, child.targetTransform.localPosition.x);
    }

    [Fact]
    public void GrabAnimatesChildrenToOneAndReleaseBackToZero()
    {
        GameObject handle = new GameObject("Handle");
        // AnimateOnGrab watches the interactive object's IsHeld, which BeginInteraction and
        // EndInteraction set; an Update is sent after each so the component reacts.
        FVRInteractiveObject interactive = handle.AddComponent<FVRInteractiveObject>();
        AnimateOnGrab onGrab = handle.AddComponent<AnimateOnGrab>();
        onGrab.trackedObject = interactive;
        AnimatedFromValuesComponent child = AddAnimated<AnimatedFromValuesComponent>("Part", AnimationType.translate, AnimationAxis.x, 0, 1);
        onGrab.animatedChildren.Add(child);
        FVRViveHand hand = HandAt(0);

        interactive.BeginInteraction(hand);
        handle.SendMessage("Update");
        Assert.Equal(1, child.currentPosition);

        interactive.EndInteraction(hand);
        handle.SendMessage("Update");
        Assert.Equal(0, child.currentPosition);
    }

    [Fact]
    public void BlockerStopsMovementAtNearEdgeAndFiresOnCollide()
    {
        AnimatedFromValuesComponent animated = AddAnimated<AnimatedFromValuesComponent>("Bolt", AnimationType.translate, AnimationAxis.z, 0, 1);
        AnimationBlocker blocker = animated.gameObject.AddComponent<AnimationBlocker>();
        blocker.areaStart = 0.4f;
        blocker.areaEnd = 0.6f;
        animated.animationAreas.Add(blocker);
        List<float> collisions = new List<float>();
        blocker.OnCollide.AddListener(collisions.Add);

        // From 0, the move to 1 would cross the area from 0.4 to 0.6, so the bolt stops at the
        // near edge, 0.4, and OnCollide reports 0.4.
        animated.Animate(1);
        // A move from that edge into the area is stopped at 0.4 again, which gives the second
        // collision.
        animated.Animate(0.5f);

        Assert.Equal(0.4f, animated.currentPosition);
        Assert.Equal(new[] { 0.4f, 0.4f }, collisions);

        // With the area inactive, nothing blocks the move to 1.
        blocker.SetAreaActive(false);
        animated.Animate(1);
        Assert.Equal(1, animated.currentPosition);
    }

    [Fact]
    public void BlockerStopsAtFarEdgeFromAboveOnlyWhileConditionsHold()
    {
        AnimatedFromValuesComponent animated = AddAnimated<AnimatedFromValuesComponent>("Bolt", AnimationType.translate, AnimationAxis.z, 0, 1);
        // Starting at 1 makes the next move come from above, so the blocking edge is the far one,
        // 0.6.
        animated.currentPosition = 1;
        AnimationBlocker blocker = animated.gameObject.AddComponent<AnimationBlocker>();
        blocker.areaStart = 0.4f;
        blocker.areaEnd = 0.6f;
        animated.animationAreas.Add(blocker);
        AnimatedFromValuesComponent safety = AddAnimated<AnimatedFromValuesComponent>("Safety", AnimationType.rotate, AnimationAxis.x, 0, 90);
        // The safety condition compares with Equal against a value left unset; it holds while the
        // safety has not moved, and the blocker only stops the bolt while that holds.
        AnimatedComponentCondition safetyOn = safety.gameObject.AddComponent<AnimatedComponentCondition>();
        safetyOn.animatedComponent = safety;
        safetyOn.condition = ValueConditionOption.Equal;
        blocker.BlockingConditions.Add(safetyOn);

        animated.Animate(0.5f);
        Assert.Equal(0.6f, animated.currentPosition);

        // Moving the safety to 1 breaks the condition, so the bolt passes through the area down to
        // 0.
        safety.Animate(1);
        animated.Animate(0);
        Assert.Equal(0, animated.currentPosition);
    }

    [Fact]
    public void EventAreaFiresOnEnterAndExit()
    {
        AnimationEventArea area = new GameObject("Area").AddComponent<AnimationEventArea>();
        area.areaStart = 0.4f;
        area.areaEnd = 0.6f;
        List<string> events = new List<string>();
        area.OnEnterRange.AddListener(value => events.Add("enter " + value));
        area.OnExitRange.AddListener(value => events.Add("exit " + value));

        // Each call gives the position before and after a move: 0 to 0.5 enters with 0.5, 0.5 to 1
        // exits with 1, and 1 to 0 crosses the whole area, raising enter and then exit, both with
        // the new position 0; once the area is inactive, no event fires.
        area.GetNewPositionInArea(0, 0.5f);
        area.GetNewPositionInArea(0.5f, 1);
        area.GetNewPositionInArea(1, 0);
        area.SetAreaActive(false);
        area.GetNewPositionInArea(0, 0.5f);

        Assert.Equal(new[] { "enter 0.5", "exit 1", "enter 0", "exit 0" }, events);
    }

    /// <summary>
    /// With the area from 0.25 to 0.75, the rows fix the edges: starting on the start edge and
    /// moving in counts as entering, but arriving on it does not; arriving on the end edge is no
    /// exit, but leaving from it is; a move that stays inside is neither.
    /// </summary>
    [Theory]
    [InlineData(0.3f, 0.5f, false, false)]
    [InlineData(0.25f, 0.5f, true, false)]
    [InlineData(0, 0.25f, false, false)]
    [InlineData(0.5f, 0.75f, false, false)]
    [InlineData(0.75f, 1, false, true)]
    public void AreaTellsEnterAndExitAtItsEdges(float valBefore, float valAfter, bool entered, bool exited)
    {
        AnimationArea area = new GameObject("Area").AddComponent<AnimationArea>();
        area.areaStart = 0.25f;
        area.areaEnd = 0.75f;

        Assert.Equal(entered, area.DidEnterRange(valBefore, valAfter));
        Assert.Equal(exited, area.DidExitRange(valBefore, valAfter));
    }

    [Fact]
    public void ConditionsCompareAnimatedPositionAndSeerState()
    {
        AnimatedFromValuesComponent bolt = AddAnimated<AnimatedFromValuesComponent>("Bolt", AnimationType.translate, AnimationAxis.z, 0, 1);
        bolt.Animate(0.5f);
        // The bolt stands at 0.5, which is above 0.4, so this condition holds.
        AnimatedComponentCondition boltBack = bolt.gameObject.AddComponent<AnimatedComponentCondition>();
        boltBack.animatedComponent = bolt;
        boltBack.condition = ValueConditionOption.GreaterThan;
        boltBack.value = 0.4f;
        OpenBoltReceiver receiver = new GameObject("PM9").AddComponent<OpenBoltReceiver>();
        OpenBoltCondition seer = receiver.gameObject.AddComponent<OpenBoltCondition>();
        seer.openBoltReceiver = receiver;

        Assert.True(boltBack.Evaluate());
        // Left at its default option, the seer condition holds while the seer is not engaged; set
        // to SeerEngaged, it holds when the seer is engaged.
        Assert.True(seer.Evaluate());
        receiver.IsSeerEngaged = true;
        Assert.False(seer.Evaluate());
        seer.condition = OpenBoltConditionOption.SeerEngaged;
        Assert.True(seer.Evaluate());
    }

    /// <summary>
    /// Evaluate reads as first value, option, second value, so 0.6 GreaterThan 0.5 is true; each
    /// row gives the results for the first value equal to 0.5, above it and below it.
    /// </summary>
    [Theory]
    [InlineData(ValueConditionOption.Equal, true, false, false)]
    [InlineData(ValueConditionOption.NotEqual, false, true, true)]
    [InlineData(ValueConditionOption.GreaterThan, false, true, false)]
    [InlineData(ValueConditionOption.GreaterThanOrEqual, true, true, false)]
    [InlineData(ValueConditionOption.LessThan, false, false, true)]
    [InlineData(ValueConditionOption.LessThanOrEqual, true, false, true)]
    public void EachValueConditionOptionCompares(ValueConditionOption option, bool whenEqual, bool whenGreater, bool whenLess)
    {
        Assert.Equal(whenEqual, ValueConditionUtility.Evaluate(option, 0.5f, 0.5f));
        Assert.Equal(whenGreater, ValueConditionUtility.Evaluate(option, 0.6f, 0.5f));
        Assert.Equal(whenLess, ValueConditionUtility.Evaluate(option, 0.4f, 0.5f));
    }

    [Fact]
    public void ControllerButtonsFollowTheHandsInputMode()
    {
        ControllerInputInteractable buttons = new GameObject("Buttons").AddComponent<ControllerInputInteractable>();
        List<string> pressed = new List<string>();
        buttons.OnNorthButtonPressed.AddListener(value => pressed.Add("north"));
        buttons.OnSouthButtonPressed.AddListener(value => pressed.Add("south"));
        FVRViveHand hand = HandAt(0);
        // BY and touchpad south stay down from here on; AX is added later.
        hand.Input.BYButtonDown = true;
        hand.Input.TouchpadSouthDown = true;

        buttons.BeginInteraction(hand);
        // Outside streamlined mode the touchpad is read, so only south fires; in streamlined mode
        // BY counts as north; once AX is down as well, both fire, north before south.
        buttons.UpdateInteraction(hand);
        hand.IsInStreamlinedMode = true;
        buttons.UpdateInteraction(hand);
        hand.Input.AXButtonDown = true;
        buttons.UpdateInteraction(hand);

        Assert.Equal(new[] { "south", "north", "north", "south" }, pressed);
    }

    [Fact]
    public void HandTurnsHandleAndAnimatesChildren()
    {
        RotatingAnimationDriver handle = AddHandle();
        GameObject lever = handle.gameObject;
        AnimatedFromValuesComponent child = AddAnimated<AnimatedFromValuesComponent>("Part", AnimationType.rotate, AnimationAxis.z, 0, 30);
        handle.animatedChildren.Add(child);
        List<string> events = new List<string>();
        handle.OnBeginInteraction.AddListener(value => events.Add("begin"));
        // The update event carries the position, shown to two places.
        handle.OnInteractionUpdated.AddListener(value => events.Add("update " + value.ToString("0.00")));
        handle.OnEndInteraction.AddListener(value => events.Add("end"));
        // A hand at 45 degrees on a 90-degree lever gives position 0.5, so the lever turns to 45
        // degrees and the child, which spans 0 to 30 about z, turns to 15.
        FVRViveHand hand = HandAt(45);

        handle.BeginInteraction(hand);
        handle.UpdateInteraction(hand);
        handle.EndInteraction(hand);

        Assert.Equal(new[] { "begin", "update 0.50", "end" }, events);
        Assert.Equal(45, lever.transform.localEulerAngles.x, 2);
        Assert.Equal(15, child.targetTransform.localEulerAngles.z, 2);

        // For a handle about z the hand is placed by turning the up vector, so the angle is taken
        // from up; 45 of 90 degrees is 0.5 again, even though this handle got no BeginInteraction.
        RotatingAnimationDriver rollHandle = AddHandle();
        rollHandle.axis = AnimationAxis.z;
        hand.transform.position = Quaternion.Euler(0, 0, 45) * Vector3.up;
        rollHandle.UpdateInteraction(hand);
        Assert.Equal(0.5f, rollHandle.currentPosition, 3);
        Assert.Equal(45, rollHandle.transform.localEulerAngles.z, 2);
    }

    [Fact]
    public void HandleClampsInvertsAndStopsAtItsAreas()
    {
        RotatingAnimationDriver handle = AddHandle();
        GameObject lever = handle.gameObject;

        // A hand at 120 degrees is past the 90-degree limit, so the angle is clamped to 90 and the
        // position to 1.
        handle.UpdateInteraction(HandAt(120));
        Assert.Equal(90, handle.currentAngle, 2);
        Assert.Equal(1, handle.currentPosition);

        // Inverted, 30 of 90 degrees gives 1 − 30/90 = 2/3, while currentAngle still reports 30.
        handle.invertAnimationValue = true;
        handle.UpdateInteraction(HandAt(30));
        Assert.Equal(30, handle.currentAngle, 2);
        Assert.Equal(2 / 3f, handle.currentPosition, 3);

        AnimationBlocker blocker = lever.AddComponent<AnimationBlocker>();
        blocker.areaStart = 0.2f;
        blocker.areaEnd = 0.4f;
        handle.animationAreas.Add(blocker);
        // A hand at 90 degrees would take the inverted position from 2/3 down to 0, across the
        // blocker from 0.2 to 0.4; coming from above, it stops at 0.4, which maps back to (1 −
        // 0.4) × 90 = 54 degrees on the lever.
        handle.UpdateInteraction(HandAt(90));
        Assert.Equal(0.4f, handle.currentPosition, 3);
        Assert.Equal(54, lever.transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void DynamicMethodLogsOnAwake()
    {
        // Adding the component runs its Awake, which writes the line.
        string log = PluginTests.CaptureLog(() => new GameObject("Caller").AddComponent<DynamicMethodCaller>());

        Assert.Contains("It was called! 0.5", log);
    }

    [Fact]
    public void AreaSelfCheckLogsFourMoves()
    {
        AnimationArea area = new GameObject("Area").AddComponent<AnimationArea>();
        area.areaStart = 0.25f;
        area.areaEnd = 0.75f;

        // Carriage returns and the trailing newline are dropped before splitting, so the line
        // count does not depend on the line ending.
        string[] log = PluginTests.CaptureLog(area.RunTestLogic).Replace("\r", "").TrimEnd().Split('\n');

        // Four scenarios of four lines each, a header and then three results; the ranges take
        // indices 1–3, 9–11 and 13–15, the results of the first, third and fourth scenarios: the
        // first passes through the area, the third only enters it and the fourth only leaves it.
        Assert.Equal(16, log.Length);
        Assert.Equal("Testing Scenario! Before (0), After (0.5)", log[8]);
        Assert.Equal(new[] { "DidEnterRange: True", "DidExitRange: True", "DidPassThroughRange: True" }, log[1..4]);
        Assert.Equal(new[] { "DidEnterRange: True", "DidExitRange: False", "DidPassThroughRange: False" }, log[9..12]);
        Assert.Equal(new[] { "DidEnterRange: False", "DidExitRange: True", "DidPassThroughRange: False" }, log[13..16]);
    }

    [Fact]
    public void EditorPreviewAdvancesOneFrameOutsidePlayMode()
    {
        AnimatedFromValuesComponent animated = AddAnimated<AnimatedFromValuesComponent>("Preview", AnimationType.rotate, AnimationAxis.y, 0, 90);
        GameObject preview = animated.gameObject;
        // The driver, the slide and the area share one object, so a single OnDrawGizmos message
        // reaches all of them.
        AnimationDriver driver = preview.AddComponent<AnimationDriver>();
        driver.SetVelocity(1);
        AnimatedSlideTowardsTarget slide = AddSlide(preview);
        slide.animationAreas.Add(preview.AddComponent<AnimationArea>());
        Time.deltaTime = 0.1f;

        // Outside play mode, OnDrawGizmos advances one frame: the driver's velocity of 1 over 0.1
        // s gives 0.1, and the slide also reaches 0.1.
        preview.SendMessage("OnDrawGizmos");
        Assert.Equal(0.1f, driver.currentPosition, 4);
        Assert.Equal(0.1f, slide.currentPosition, 4);

        // In play mode the preview does not advance; isPlaying is static, so it is set back to
        // false for the tests that follow.
        EditorApplication.isPlaying = true;
        preview.SendMessage("OnDrawGizmos");
        EditorApplication.isPlaying = false;
        Assert.Equal(0.1f, driver.currentPosition, 4);
    }
}
