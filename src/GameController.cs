using UnityEngine;

/// <summary>
/// Singleton that holds selection state across scenes (vehicle, mission, level), the shared sound
/// controller, and the run-completion flag. Level progress for each mission is stored under the
/// mission number followed by "_", so mission 2 uses the key "2_".
/// </summary>
public class GameController : Singleton<GameController>
{

    public int SelectedVehicle;    
    public int SelectedMission=1;
    public int SelectedLevel=1;
    public SoundController soundController;
    public bool isGameCompleted;
    public SceneController ref_sceneController;
    public Traffic_Handler ref_traffic;
    //Mission 1 refer code
    #region Mission One

    public void MissionUnLock()
    {
        // Only missions 1 and 2 have a key here; any other SelectedMission writes nothing.
        if (Singleton<GameController>.Instance.SelectedMission == 1)
        {
            PlayerPrefs.SetInt("Mission_1", 0);
        }
        else if (Singleton<GameController>.Instance.SelectedMission == 2)
        {
            PlayerPrefs.SetInt("Mission_2", 0);
        }
    }

    public int GetUnlockLevels()
    {
        // Defaults to 1 so that the first level of a mission is always open.
        return PlayerPrefs.GetInt(SelectedMission+"_", 1);
    }
    public void SetUnlockLevels()
    {
        // Unlocking advances only when the finished level is the highest one unlocked, and stops
        // at 10. With 3 unlocked, finishing level 3 stores 4, while replaying level 2 changes
        // nothing.
        if (SelectedLevel == GetUnlockLevels())
        {
            int lvl = GetUnlockLevels();
            if (lvl != 10)
            {
                lvl++;
                PlayerPrefs.SetInt(SelectedMission + "_", lvl);    
                print("Total Levels Unlock = " + GetUnlockLevels());
            }
        }
    }
    #endregion

}
