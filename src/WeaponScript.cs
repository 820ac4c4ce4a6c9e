/*
 * Fires pooled projectiles at a fixed rate: Update counts shootCooldown down, and Attack fires
 * only once it has reached zero or below. It then spawns a shot through PoolBoss and copies
 * damage, miss chance, side and direction onto it.
 */
using UnityEngine;

public class WeaponScript : MonoBehaviour {
	
	public Transform shotPrefab;
	public float shootingRate = 0.25f;
	protected float shootCooldown;
	
	//Weapon attributes
	public float damag = 1.0f;//damage when got unhurt
	public int missChance = 50;//--hit accuracy of main weapon
	
	protected AudioSource shootAudio;
	
	public bool RandomizeShotDirection =true;
	public float angleMax;
	public float angleMin;
	
	void Awake()
	{
		shootCooldown = 0f;
		shootAudio = gameObject.GetComponent<AudioSource> ();
	}
	
	void Update(){
		if(shootCooldown > 0){
			// The value is not clamped, so it can end slightly below zero, which CanAttack still
			// treats as ready.
			shootCooldown -= Time.deltaTime;
		}
	}
	
	public virtual void ResetWeapon()
	{
		// Needs Awake to have cached the AudioSource; pitch is set to the time scale in effect at
		// reset.
		shootAudio.Stop();
		shootAudio.pitch = Time.timeScale;
		shootCooldown = 0;
	}
	
	public virtual void Attack(bool isEnemy)
	{
		if(CanAttack)
		{
			shootAudio.Play();
			
			shootCooldown = shootingRate;		
			// The random z angle is set before spawning, so both the shot's rotation and the
			// direction handed to MoveScript use it.
			if (isEnemy && RandomizeShotDirection) {
				float angle = Random.Range (angleMin, angleMax);		
				gameObject.transform.localEulerAngles = new Vector3 (0,0,angle);
			}
			
			var shotTransform = PoolBoss.SpawnInPool(shotPrefab, transform.position, transform.rotation);
			
			if(shotTransform)
			{
				ShotScript shot = shotTransform.gameObject.GetComponent<ShotScript>();
				if(shot != null)
				{
					shot.damage = damag;
					shot.missChance = missChance;
					shot.isEnemyShot = isEnemy;
					shot.InitShot();
				}
				
				MoveScript move = shotTransform.gameObject.GetComponent<MoveScript>();
				if(move != null)
				{
					move.direction = transform.right;
					move.ResetSpeed();
				}
			}		
		}
	}
	
	public float ShowCooldown{
		get{
			return shootCooldown;
		}
	}
	
	public float GetFullCooldown{
		get{
			return shootingRate;
		}
	}
	
	public virtual bool CanAttack{
		get{
			return shootCooldown <= 0;
		}
	}
}
