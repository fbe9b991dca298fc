using UnityEngine;

/// <summary>
/// The player's health, as the dinosaurs find it. It is the FPSPlayer that GameMaster reads, so a
/// bite lowers the hitPoints that the health bar shows.
/// </summary>
public class healthFind : FPSPlayer
{
}
