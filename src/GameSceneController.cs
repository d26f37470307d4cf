using UnityEngine;

/// <summary>
/// Per-level race settings, indexed by GameController.SelectedLevel (level 1 is entry 0).
/// </summary>
public class GameSceneController : MonoBehaviour
{
    public int[] targetsPerLevel;
    public float[] timePerLevel;

    public int GetTotalTargetTokill()
    {
        return targetsPerLevel[Singleton<GameController>.Instance.SelectedLevel - 1];
    }

    public float GetTotalTimeTokill()
    {
        return timePerLevel[Singleton<GameController>.Instance.SelectedLevel - 1];
    }
}
