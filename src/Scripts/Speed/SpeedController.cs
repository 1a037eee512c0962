/*
 * Shifts the shared Values speeds one bonus step up or down. Player and object speeds move
 * together, and locomotive speed moves the opposite way.
 */
using UnityEngine;

public class SpeedController : MonoBehaviour {

	public Values values;

	public void IncreasePlayerSpeed(bool isIncrease)
	{
		if (isIncrease) 
		{
			values.PlayerSpeed += values.BonusVelocityPlayer;
			values.LocomotiveSpeed -= values.BonusVelocityLocomotive;
			values.SpeedObjects += values.BonusVelocityObjects;
		} 
		else if ((values.PlayerSpeed - values.BonusVelocityPlayer) > 0) 
		{
			values.PlayerSpeed -= values.BonusVelocityPlayer;
			values.LocomotiveSpeed += values.BonusVelocityLocomotive;
			values.SpeedObjects -= values.BonusVelocityObjects;
		}
	}
}
