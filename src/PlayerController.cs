using UnityEngine;

/// <summary>
/// The player's car: weaponLauncher 0 is the gun and 1 the missile launcher.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public WeaponLauncher[] weaponLauncher;

    /// <summary>
    /// Puts the car back on its wheels where it stands, keeping its heading.
    /// </summary>
    public void RefreshClicked()
    {
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }
}
