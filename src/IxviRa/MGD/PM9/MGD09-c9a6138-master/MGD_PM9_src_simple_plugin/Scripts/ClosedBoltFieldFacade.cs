/*
 * Gives string- and float-driven access to the fire selector of the ClosedBoltWeapon found on the
 * same GameObject in Awake. Removing and adding modes each build a new array from the current
 * FireSelector_Modes and assign it back. SetFiringMode looks a mode up by its enum name, selects
 * it, plays the selector sound and poses the switch.
 */
using FistVR;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClosedBoltFieldFacade : FVRFirearmFieldFacade
{
    protected ClosedBoltWeapon closedBoltWeapon;

    public ClosedBoltFieldFacade() { }

    protected override void Awake()
    {
        base.Awake();
        // Resolved once here. Every method below needs it, and it is null when no ClosedBoltWeapon
        // is on this GameObject.
        closedBoltWeapon = GetComponent<ClosedBoltWeapon>();
    }

    // ClosedBoltFirearm methods
    public void RemoveFiringMode(string firingMode)
    {
        ClosedBoltWeapon.FireSelectorModeType removedMode = (ClosedBoltWeapon.FireSelectorModeType)Enum.Parse(typeof(ClosedBoltWeapon.FireSelectorModeType), firingMode);
        // Enum.Parse throws for names that are not members of FireSelectorModeType, and every mode
        // of the parsed type is removed, not just the first.
        closedBoltWeapon.FireSelector_Modes = closedBoltWeapon.FireSelector_Modes.Where(o => o.ModeType != removedMode).ToArray();
    }

    // Full auto is a likely firing mode so if it's not present we should add it
    public void AddFullAuto(float modePosition)
    {
        ClosedBoltWeapon.FireSelectorMode[] firingModes = closedBoltWeapon.FireSelector_Modes;
        if (!firingModes.Any(o => o.ModeType == ClosedBoltWeapon.FireSelectorModeType.FullAuto))
        {
            AddFiringMode(ClosedBoltWeapon.FireSelectorModeType.FullAuto, modePosition);
        }
    }

    public void AddFiringMode(ClosedBoltWeapon.FireSelectorModeType firingMode, float modePosition)
    {
        List<ClosedBoltWeapon.FireSelectorMode> closedBoltModes = closedBoltWeapon.FireSelector_Modes.ToList();
        // The new mode is appended after the existing modes with BurstAmount 3, whatever the mode
        // type.
        closedBoltModes.Add(new ClosedBoltWeapon.FireSelectorMode
        {
            ModeType = firingMode,
            SelectorPosition = modePosition,
            BurstAmount = 3
        });
        closedBoltWeapon.FireSelector_Modes = closedBoltModes.ToArray();
    }

    public void SetFiringMode(string firingMode)
    {
        // Takes the first mode whose enum member name equals the string; with no match FindIndex
        // returns -1 and the array access on the next line throws.
        closedBoltWeapon.m_fireSelectorMode = closedBoltWeapon.FireSelector_Modes.ToList().FindIndex(o => o.ModeType.ToString() == firingMode);
        ClosedBoltWeapon.FireSelectorMode fireSelectorMode = closedBoltWeapon.FireSelector_Modes[closedBoltWeapon.m_fireSelectorMode];
        closedBoltWeapon.PlayAudioEvent(FirearmAudioEventType.FireSelector, 1f);
        if (closedBoltWeapon.FireSelectorSwitch != null)
        {
            closedBoltWeapon.SetAnimatedComponent(closedBoltWeapon.FireSelectorSwitch, fireSelectorMode.SelectorPosition, closedBoltWeapon.FireSelector_InterpStyle, closedBoltWeapon.FireSelector_Axis);
        }
    }
}
