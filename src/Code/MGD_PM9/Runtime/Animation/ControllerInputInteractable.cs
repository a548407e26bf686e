/*
 * Turns face-button presses from the interacting hand into events. After the base interaction
 * update, it checks the hand's control mode. In streamlined mode the BY button maps to north and
 * AX to south; in classic mode the touchpad's north and south presses are used. Both events carry
 * a fixed value of 1.0.
 */
using FistVR;
using UnityEngine;
using Valve.VR.InteractionSystem.CustomEvents;

public class ControllerInputInteractable : FVRInteractiveObject
{
    public UnityEventSingleFloat OnNorthButtonPressed;
    public UnityEventSingleFloat OnSouthButtonPressed;

    public override void UpdateInteraction(FVRViveHand hand)
    {
        base.UpdateInteraction(hand);

        UpdateInputEvents(hand);
    }

    private void UpdateInputEvents(FVRViveHand hand)
    {
        if (hand.IsInStreamlinedMode)
        {

            UpdateInputEventsStreamlined(hand);

        }
        else
        {

            UpdateInputEventsClassic(hand);

        }
    }

    private void UpdateInputEventsStreamlined(FVRViveHand hand)
    {
        if (hand.Input.BYButtonDown)
        {
            OnNorthButtonPressed.Invoke(1.0f);
        }
        if (hand.Input.AXButtonDown)
        {
            OnSouthButtonPressed.Invoke(1.0f);
        }
    }

    private void UpdateInputEventsClassic(FVRViveHand hand)
    {
        if (hand.Input.TouchpadNorthDown)
        {
            OnNorthButtonPressed.Invoke(1.0f);
        }
        if (hand.Input.TouchpadSouthDown)
        {
            OnSouthButtonPressed.Invoke(1.0f);
        }
    }


}
