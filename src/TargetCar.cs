using UnityEngine;

/// <summary>
/// A car to destroy in the race: a shot from the player's gun or missile launcher counts it once
/// as a target, adds its cash, and the last target of the level completes it.
/// </summary>
public class TargetCar : MonoBehaviour
{
    public int cash;
    bool isDestroyed;
    UIManager uiManager;
    GameSceneController gameSceneController;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        gameSceneController = FindObjectOfType<GameSceneController>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (isDestroyed || !IsShot(collision.gameObject))
            return;
        isDestroyed = true;
        uiManager.UITargetStatus(1);
        uiManager.TotalCashEarn += cash;
        uiManager.UICollectCash();
        uiManager.CoinParticle();
        if (uiManager.TotalTargetKill == gameSceneController.GetTotalTargetTokill())
        {
            uiManager.GameCompleted();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// A shot is a copy of one of the player's launchers' projectiles.
    /// </summary>
    bool IsShot(GameObject other)
    {
        foreach (WeaponLauncher launcher in uiManager.playerController.weaponLauncher)
        {
            if (other.name == launcher.projectile.name + "(Clone)")
                return true;
        }
        return false;
    }
}
