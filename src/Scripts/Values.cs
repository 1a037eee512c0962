using UnityEngine;

public class Values : MonoBehaviour 
{
	//TEMPO QUE O NOVO VAGÃO FICA DESTRUIDO
	[SerializeField]
	float timeToDestroyNewWagon = 10F;
	public float TimeToDestroyNewWagon
	{
		set
		{
			timeToDestroyNewWagon = value;
		}
		get
		{
			return timeToDestroyNewWagon;
		}
	}

	//TEMPO QUE O TREM DE DEMENTADORES FICA DESTRUIDO
	[SerializeField]
	float timeAfterDementorTrainDead = 15F;
	public float TimeAfterDementorTrainDead
	{
		set
		{
			timeAfterDementorTrainDead = value;
		}
		get
		{
			return timeAfterDementorTrainDead;
		}
	}

	//QUANTO ELE VAI DEIXANDO EVIDENTE QUE O VAGAO ESTA DANIFICADO - + ALTO = + B/W
	[SerializeField]
	float rateDecreaseNewWagon = 1F;
	public float RateDecreaseNewWagon
	{
		set
		{
			rateDecreaseNewWagon = value;
		}
		get
		{
			return rateDecreaseNewWagon;
		}
	}

	//QUANTO ELE VAI DEIXANDO EVIDENTE QUE A CABINE FOI DESTRUIDA - + ALTO = + B/W
	[SerializeField]
	float rateDecreaseNewCabin = 1F;
	public float RateDecreaseNewCabin
	{
		set
		{
			rateDecreaseNewCabin = value;
		}
		get
		{
			return rateDecreaseNewCabin;
		}
	}

	//QUANTO ELE VAI DEIXANDO EVIDENTE QUE O TREM DE DEMENTADORES FOI DESTRUIDO - + ALTO = + B/W
	[SerializeField]
	float rateDecreaseNewDementor = 1F;
	public float RateDecreaseNewDementor
	{
		set
		{
			rateDecreaseNewDementor = value;
		}
		get
		{
			return rateDecreaseNewDementor;
		}
	}

	[SerializeField]
	float timeToBrokeCabin = 10F;
	public float TimeToBrokeCabin
	{
		set
		{
			timeToBrokeCabin = value;
		}
		get
		{
			return timeToBrokeCabin;
		}
	}

	[SerializeField]
	float playerSpeed = 0.3F;
	public float PlayerSpeed
	{
		set
		{
			playerSpeed = value;
		}
		get
		{
			return playerSpeed;
		}
	}

	[SerializeField]
	float locomotiveSpeed = 20f;
	public float LocomotiveSpeed
	{
		set
		{
			locomotiveSpeed = value;
		}
		get
		{
			return locomotiveSpeed;
		}
	}

	[SerializeField]
	float bonusVelocityPlayer = 0.13f;
	public float BonusVelocityPlayer
	{
		set
		{
			bonusVelocityPlayer = value;
		}
		get
		{
			return bonusVelocityPlayer;
		}
	}

	[SerializeField]
	float bonusVelocityLocomotive = 28f;
	public float BonusVelocityLocomotive
	{
		set
		{
			bonusVelocityLocomotive = value;
		}
		get
		{
			return bonusVelocityLocomotive;
		}
	}

	[SerializeField]
	float speedObjects = 8f;
	public float SpeedObjects
	{
		set
		{
			speedObjects = value;
		}
		get
		{
			return speedObjects;
		}
	}

	[SerializeField]
	float increaseSpeedObjects = 0.005F;

	public float IncreaseSpeedObjects
	{
		set
		{
			increaseSpeedObjects = value;
		}
		get
		{
			return increaseSpeedObjects;
		}
	}

	[SerializeField]
	float bonusVelocityObjects = 0.005f;
	public float BonusVelocityObjects
	{
		set
		{
			bonusVelocityObjects = value;
		}
		get
		{
			return bonusVelocityObjects;
		}
	}

	//RATE QUE SPAWNA O PROXIMO TREM SE O TREM DEMENTOR ANTERIOR NÃO TIVER SIDO DESTRUIDO;
	[SerializeField]
	int rateBoss = 3;
	public int RateBoss
	{
		set
		{
			rateBoss = value;
		}
		get
		{
			return rateBoss;
		}
	}

	//VELOCIDADE QUE O TREM SOBE E DESCE EM Y;
	[SerializeField]
	float bosslerpSpeedY = 5F;
	public float BosslerpSpeedY
	{
		set
		{
			bosslerpSpeedY = value;
		}
		get
		{
			return bosslerpSpeedY;
		}
	}

	// QUANTO TEMPO DEMORA O TREM DEMENTOR QUANDO SPAWNA A PRIMEIRA VEZ
	[SerializeField]
	float bossTimeToStartFollowY = 2F;
	public float BossTimeToStartFollowY
	{
		set
		{
			bossTimeToStartFollowY = value;
		}
		get
		{
			return bossTimeToStartFollowY;
		}
	}

	// QUANTO TEMPO DEMORA O TREM DEMENTOR PARA SUBIR OU DESCER, PEGANDO UMA NOVA POSIÇÃO
	[SerializeField]
	float bossTimeToNewFollowY = 2F;
	public float BossTimeToNewFollowY
	{
		set
		{
			bossTimeToNewFollowY = value;
		}
		get
		{
			return bossTimeToNewFollowY;
		}
	}
		
	//VELOCIDADE COM O TRÊM DEMENTOR SOBE E DESCE;
	[SerializeField]
	float bossRateNewFollowY = 0.3F;
	public float BossRateNewFollowY
	{
		set
		{
			bossRateNewFollowY = value;
		}
		get
		{
			return bossRateNewFollowY;
		}
	}

	[SerializeField]
	float bossHeatlth = 5F;
	public float BossHeatlth
	{
		set
		{
			bossHeatlth = value;
		}
		get
		{
			return bossHeatlth;
		}
	}
}
