using UnityEngine;

/// <summary>
/// The runner scene's state: registers itself with the GameController and shows the continue
/// panel once per crash.
/// </summary>
public class SceneController : MonoBehaviour
{
    public bool isDiedPlayer;
    public bool stopcalling;
    public GameObject continuePanel;

    void Awake()
    {
        Singleton<GameController>.Instance.ref_sceneController = this;
    }

    /// <summary>
    /// Shows the continue panel; later calls do nothing until stopcalling is cleared on respawn.
    /// </summary>
    public void gameOver()
    {
        if (stopcalling)
            return;
        stopcalling = true;
        continuePanel.SetActive(true);
    }
}
