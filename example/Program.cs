// The host's part: BepInEx adds the plugin, which has OtherLoader load the pm9 bundle; then the game builds one
// part of the PM9 as its prefab holds it, a lever turned by the hand that rotates a part and is stopped by a
// blocker, and runs a few frames of the hand turning it.
using System;
using FistVR;
using Pellelia.MGD_PM9;
using UnityEngine;

new GameObject("BepInEx_Manager").AddComponent<MGD_PM9Plugin>();
foreach ((string guid, string path) in OtherLoader.OtherLoader.LoadedBundles)
{
    Console.WriteLine($"Recorded bundle: {guid} {path}");
}

GameObject pm9 = new GameObject("PM9");
GameObject lever = new GameObject("Lever");
lever.transform.parent = pm9.transform;
GameObject part = new GameObject("Part");
part.transform.parent = pm9.transform;

AnimatedFromValuesComponent partAnimation = part.AddComponent<AnimatedFromValuesComponent>();
partAnimation.targetTransform = part.transform;
partAnimation.animationType = AnimationType.rotate;
partAnimation.animationAxis = AnimationAxis.z;
partAnimation.endValue = 30;

AnimationBlocker blocker = lever.AddComponent<AnimationBlocker>();
blocker.areaStart = 0.7f;
blocker.areaEnd = 1;
blocker.OnCollide.AddListener(position => Console.WriteLine($"  blocked at {position}"));

RotatingAnimationDriver handle = lever.AddComponent<RotatingAnimationDriver>();
handle.rotatingTransform = lever.transform;
handle.axis = AnimationAxis.x;
handle.maxAngle = 90;
handle.animatedChildren.Add(partAnimation);
handle.animationAreas.Add(blocker);

FVRViveHand hand = new GameObject("Hand").AddComponent<FVRViveHand>();
handle.BeginInteraction(hand);
for (int frame = 1; frame <= 5; frame++)
{
    hand.transform.position = Quaternion.Euler(frame * 20, 0, 0) * new Vector3(0, 0, 1);
    handle.UpdateInteraction(hand);
    Console.WriteLine($"Frame {frame}: hand at {frame * 20} degrees, handle position {handle.currentPosition:0.00}, part rotation z {part.transform.localEulerAngles.z:0.0}");
}
handle.EndInteraction(hand);
