using UnityEngine;

/// <summary>
/// Holds the world-cup goal window; a ball leaving the screen closes it.
/// </summary>
public class WorldCupEvent : MonoBehaviour
{
    public bool GoalTime;
}
