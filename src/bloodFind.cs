using UnityEngine;

/// <summary>
/// Marks the blood overlay whose Animation a dinosaur's bite plays.
/// </summary>
public class bloodFind : MonoBehaviour
{
}
