/*
 * Tests the components that link the PM9's parts to the game's firearm classes. Each test builds
 * the weapon objects by hand, calls a facade method or sends an Update message, and then checks
 * the fields and transforms on the game side. The facades take names as strings, such as "Large",
 * "FireSelector" or "Safe", and turn them into the game's enum values. The fire selector switch
 * ends up on the weapon's own interpolation style and axis. The toggle trackers are checked across
 * their threshold in both directions.
 */
using FistVR;
using UnityEngine;
using Xunit;

public class FirearmTests
{
    [Fact]
    public void FirearmFacadeSetsStockAudioAndQuickbeltSize()
    {
        GameObject gun = new GameObject("PM9");
        FVRFireArm firearm = gun.AddComponent<FVRFireArm>();
        FVRFirearmFieldFacade facade = gun.AddComponent<FVRFirearmFieldFacade>();

        // The quickbelt size is given by name and turned into the enum; the audio event is named
        // too, and FVRFireArm's PlayAudioEvent here only logs it, so the log is where the event
        // shows.
        facade.SetStockActive(true);
        facade.SetQuickbeltSize("Large");
        string log = PluginTests.CaptureLog(() => facade.PlayAudioEvent("FireSelector"));

        Assert.True(firearm.HasActiveShoulderStock);
        Assert.Equal(FVRPhysicalObject.FVRPhysicalObjectSize.Large, firearm.Size);
        Assert.Contains("FireSelector", log);
    }

    [Fact]
    public void ClosedBoltFacadeEditsFireModesAndMovesSelector()
    {
        GameObject gun = new GameObject("PM9");
        ClosedBoltWeapon weapon = gun.AddComponent<ClosedBoltWeapon>();
        weapon.FireSelectorSwitch = new GameObject("Selector").transform;
        weapon.FireSelector_InterpStyle = FVRPhysicalObject.InterpStyle.Rotation;
        weapon.FireSelector_Axis = FVRPhysicalObject.Axis.Y;
        weapon.FireSelector_Modes = new[]
        {
            new ClosedBoltWeapon.FireSelectorMode { ModeType = ClosedBoltWeapon.FireSelectorModeType.Safe },
            new ClosedBoltWeapon.FireSelectorMode { ModeType = ClosedBoltWeapon.FireSelectorModeType.Single, SelectorPosition = 45 }
        };
        ClosedBoltFieldFacade facade = gun.AddComponent<ClosedBoltFieldFacade>();

        // Removing Safe leaves Single; the first AddFullAuto adds FullAuto at 90, the second finds
        // one already there and changes nothing, not even its position; Burst is then appended,
        // and selecting FullAuto by name picks index 1 and turns the switch 90 degrees about y.
        facade.RemoveFiringMode("Safe");
        facade.AddFullAuto(90);
        facade.AddFullAuto(120);
        facade.AddFiringMode(ClosedBoltWeapon.FireSelectorModeType.Burst, 60);
        facade.SetFiringMode("FullAuto");

        Assert.Equal(new[] { ClosedBoltWeapon.FireSelectorModeType.Single, ClosedBoltWeapon.FireSelectorModeType.FullAuto, ClosedBoltWeapon.FireSelectorModeType.Burst },
            System.Array.ConvertAll(weapon.FireSelector_Modes, mode => mode.ModeType));
        Assert.Equal(1, weapon.m_fireSelectorMode);
        Assert.Equal(90, weapon.FireSelectorSwitch.localEulerAngles.y, 3);
    }

    [Fact]
    public void OpenBoltFacadeSetsBoltAndMovesSelectorOnItsAxis()
    {
        GameObject gun = new GameObject("PM9");
        OpenBoltReceiver receiver = gun.AddComponent<OpenBoltReceiver>();
        receiver.Bolt = new GameObject("Bolt").AddComponent<OpenBoltReceiverBolt>();
        receiver.FireSelectorSwitch = new GameObject("Selector").transform;
        receiver.FireSelector_Axis = FVRPhysicalObject.Axis.Z;
        receiver.FireSelector_Modes = new[] { new OpenBoltReceiver.FireSelectorMode { ModeType = OpenBoltReceiver.FireSelectorModeType.Safe } };
        OpenBoltFieldFacade facade = gun.AddComponent<OpenBoltFieldFacade>();

        // The bolt values are set as given, the negative speed included.
        facade.SetBoltForwardSpeed(-5);
        facade.SetBoltSpringStiffness(8);
        // Single is added at 0.01 and FullAuto once at 30, because the 60 is ignored as a
        // duplicate; dropping Safe then leaves two modes. The style is still the enum default,
        // Translate, so selecting Single moves the switch 0.01 along z.
        facade.AddFiringMode(OpenBoltReceiver.FireSelectorModeType.Single, 0.01f);
        facade.AddFullAuto(30);
        facade.AddFullAuto(60);
        facade.RemoveFiringMode("Safe");
        facade.SetFiringMode("Single");
        Assert.Equal(0.01f, receiver.FireSelectorSwitch.localPosition.z);

        // Style and axis are read when a mode is selected, so changing them now sends FullAuto,
        // index 1, to a 30-degree turn about x.
        receiver.FireSelector_InterpStyle = FVRPhysicalObject.InterpStyle.Rotation;
        receiver.FireSelector_Axis = FVRPhysicalObject.Axis.X;
        facade.SetFiringMode("FullAuto");

        Assert.Equal(-5, receiver.Bolt.BoltSpeed_Forward);
        Assert.Equal(8, receiver.Bolt.BoltSpringStiffness);
        Assert.Equal(2, receiver.FireSelector_Modes.Length);
        Assert.Equal(1, receiver.m_fireSelectorMode);
        Assert.Equal(30, receiver.FireSelectorSwitch.localEulerAngles.x, 3);
    }

    [Fact]
    public void ClosedBoltChildrenFollowTheBolt()
    {
        GameObject bolt = new GameObject("Bolt");
        // The rear point is the origin and the fore point is (0, 0, 1), so a bolt at z 0.5 stands
        // halfway.
        ClosedBolt closedBolt = bolt.AddComponent<ClosedBolt>();
        closedBolt.RearPoint = new GameObject("Rear").transform;
        closedBolt.ForePoint = new GameObject("Fore").transform;
        closedBolt.ForePoint.position = new Vector3(0, 0, 1);

        AnimatedClosedBoltChild hammer = new GameObject("Hammer").AddComponent<AnimatedClosedBoltChild>();
        hammer.animationType = AnimationType.rotate;
        hammer.rotationAxis = AnimationAxis.z;
        hammer.maxRotation = 90;
        // The cover moves between (0, 0, 1) and (0, 2, 0); at value 1 it stands on the backward
        // position, y 2.
        AnimatedClosedBoltChild cover = new GameObject("Cover").AddComponent<AnimatedClosedBoltChild>();
        cover.animationType = AnimationType.translate;
        cover.forwardPosition = closedBolt.ForePoint;
        cover.backwardPosition = new GameObject("CoverBack").transform;
        cover.backwardPosition.position = new Vector3(0, 2, 0);

        AnimatedClosedBoltComponent follower = bolt.AddComponent<AnimatedClosedBoltComponent>();
        follower.followedBolt = closedBolt;
        follower.childAnimated.Add(hammer);
        follower.childAnimated.Add(cover);

        bolt.transform.position = new Vector3(0, 0, 0.5f);
        // At halfway, the hammer turns 45 of its 90 degrees and the cover stands at y 1.
        bolt.SendMessage("Update");
        Assert.Equal(45, hammer.transform.localEulerAngles.z, 3);
        Assert.Equal(1, cover.transform.position.y, 3);

        // AnimateManually sets the value directly instead of reading the bolt, which is still at
        // 0.5.
        follower.AnimateManually(1);
        Assert.Equal(90, hammer.transform.localEulerAngles.z, 3);
        Assert.Equal(2, cover.transform.position.y, 3);
    }

    [Fact]
    public void EmptyMagazineIsEjectedAtOnceAndStopped()
    {
        GameObject gun = new GameObject("PM9");
        ClosedBoltWeapon weapon = gun.AddComponent<ClosedBoltWeapon>();
        FVRFireArmMagazine magazine = new GameObject("Magazine").AddComponent<FVRFireArmMagazine>();
        magazine.RootRigidbody = magazine.gameObject.AddComponent<Rigidbody>();
        // A nonzero velocity lets the test see it cleared after the ejection.
        magazine.RootRigidbody.velocity = new Vector3(1, -2, 0);
        magazine.m_numRounds = 1;
        weapon.Magazine = magazine;
        gun.AddComponent<ClosedBoltImmediateEjectOnEmpty>().trackedGun = weapon;

        // With one round left, nothing changes.
        gun.SendMessage("Update");
        Assert.Same(magazine, weapon.Magazine);

        // At zero rounds the magazine is ejected, which clears the weapon's Magazine, and the
        // magazine's rigidbody is stopped.
        magazine.m_numRounds = 0;
        gun.SendMessage("Update");
        Assert.Null(weapon.Magazine);
        Assert.Equal(0, magazine.RootRigidbody.velocity.magnitude);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void StockTrackerTogglesAsAngleCrossesValue(bool enableWhenGreater)
    {
        GameObject stockObject = new GameObject("Stock");
        FVRFoldingStockXAxis stock = stockObject.AddComponent<FVRFoldingStockXAxis>();
        GameObject sight = new GameObject("Sight");
        ToggleStockXTracker tracker = stockObject.AddComponent<ToggleStockXTracker>();
        tracker.trackedStock = stock;
        tracker.toggleValue = 45;
        tracker.enableWhenGreater = enableWhenGreater;
        tracker.toggledGameObjects.Add(sight);
        // The two angles lie on either side of the 45-degree toggle value and swap with
        // enableWhenGreater, so each row checks the sight on, off and on again.
        float switchesOff = enableWhenGreater ? 0 : 90;
        float switchesOn = enableWhenGreater ? 90 : 0;

        stock.rotAngle = switchesOn;
        stockObject.SendMessage("Update");
        Assert.True(sight.activeSelf);

        stock.rotAngle = switchesOff;
        stockObject.SendMessage("Update");
        Assert.False(sight.activeSelf);

        stock.rotAngle = switchesOn;
        stockObject.SendMessage("Update");
        Assert.True(sight.activeSelf);
    }

    [Fact]
    public void TransformTrackerTogglesAsPositionCrossesValue()
    {
        GameObject cover = new GameObject("Cover");
        GameObject sight = new GameObject("Sight");
        ToggleTransformTracker tracker = cover.AddComponent<ToggleTransformTracker>();
        tracker.trackedTransform = cover.transform;
        tracker.trackedType = AnimationType.translate;
        tracker.trackedAxis = AnimationAxis.y;
        // enableWhenGreater is left unset; the sight starts active, turns off at y 1, which is
        // above 0.5, and comes back on at 0.
        tracker.toggleValue = 0.5f;
        tracker.toggledGameObjects.Add(sight);

        cover.transform.localPosition = new Vector3(0, 1, 0);
        cover.SendMessage("Update");
        Assert.False(sight.activeSelf);

        cover.transform.localPosition = Vector3.zero;
        cover.SendMessage("Update");
        Assert.True(sight.activeSelf);
    }

    [Theory]
    [InlineData(AnimationType.rotate, AnimationAxis.y, 20)]
    [InlineData(AnimationType.translate, AnimationAxis.z, 3)]
    [InlineData(AnimationType.scale, AnimationAxis.y, 5)]
    [InlineData(AnimationType.none, AnimationAxis.x, 0)]
    public void TransformTrackerReadsTheTrackedAxis(AnimationType type, AnimationAxis axis, float expected)
    {
        // Each channel and axis holds a different number, so reading the wrong one fails: rotate y
        // gives 20, translate z gives 3, scale y gives 5, and type none gives 0.
        Transform tracked = new GameObject("Tracked").transform;
        tracked.localEulerAngles = new Vector3(10, 20, 30);
        tracked.localPosition = new Vector3(1, 2, 3);
        tracked.localScale = new Vector3(4, 5, 6);
        ToggleTransformTracker tracker = tracked.gameObject.AddComponent<ToggleTransformTracker>();
        tracker.trackedTransform = tracked;
        tracker.trackedType = type;
        tracker.trackedAxis = axis;

        Assert.Equal(expected, tracker.GetTrackedValue(), 3);
    }

    [Fact]
    public void TestLoggerLogsTheMessage()
    {
        TestLogger logger = new GameObject("Logger").AddComponent<TestLogger>();

        // Carriage returns are removed so the expected text holds on any line ending; the log is
        // the message followed by one newline.
        Assert.Equal("Bolt released\n", PluginTests.CaptureLog(() => logger.LogTest("Bolt released")).Replace("\r", ""));
    }
}
