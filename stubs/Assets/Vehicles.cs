// Plain replacements for the car-physics package (RCCCarControllerV2, RCCCarCamera), the curved
// world shader's globals (CurvedWorld_GlobalController) and the weapon kit's WeaponLauncher.
// The car physics and the shader are not rebuilt: they hold the fields the game sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer, steeringWheelControl;
    public float gyroTiltMultiplier = 2;
}

public class RCCCarCamera : MonoBehaviour { }

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_GlobalController : MonoBehaviour
    {
        public float _V_CW_X_Bend_Size_GLOBAL, _V_CW_Y_Bend_Size_GLOBAL;
    }
}

/// <summary>Fires one copy of its projectile prefab from where the launcher stands.</summary>
public class WeaponLauncher : MonoBehaviour
{
    public GameObject projectile;

    public void Shoot()
    {
        GameObject shot = Instantiate(projectile);
        shot.transform.position = transform.position;
        shot.transform.localRotation = transform.rotation;
        Debug.Log(name + " fires " + projectile.name);
    }
}
