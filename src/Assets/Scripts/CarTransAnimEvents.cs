/*
 * Relays animation events to PlayerControll, so animation frames can show or hide the character
 * and launch a repair shot.
 */
using UnityEngine;

public class CarTransAnimEvents : MonoBehaviour {

    public PlayerControll playerControll;

    public void ActiveHarry()
    {
        playerControll.ActiveHarry();
    }

    public void DisableHarry()
    {
        playerControll.DisableHarry();
    }

    public void ShootFireRepair()
    {
        playerControll.FireRepair();
    }
}
