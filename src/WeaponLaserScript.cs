/*
 * Drives a beam weapon built from three sprite objects: a start piece, a stretched middle and an
 * end piece at the hit point. Attack opens a firing window of laserFireTime seconds; Update counts
 * it down, then runs a Cooldown period, and CanAttack holds only when both timers are at zero.
 * While the laser is on, Update parents the sprites to this object, raycasts along transform.right
 * up to maxLaserSize and stretches the middle to the hit distance; when it is off, all three are
 * hidden.
 */
using UnityEngine;

public class WeaponLaserScript : MonoBehaviour
{
	public GameObject start;
	public GameObject middle;
	public GameObject end;
	bool isLaserOn;
	public bool isLittleLaser;
	float startSpriteTrueWidth;
	float attackCooldown;
	public LayerMask layerMask;

//	Laser
	float maxLaserSize = 20;
	public float Cooldown = 1.0f;
	public float damage = 1.0f;
	public float laserFireTime = 4.0f;
	Color[] upgradeColors;
	float laserTimer;		// > 0 mean lsaer fire now
	
	public bool IsLaserOn{
		get{ return isLaserOn; }
		set{ isLaserOn = value; }
	}

	/// <summary>
	/// Example: Cooldown 1 and laserFireTime 4 give 5 seconds from firing to the next possible
	/// attack.
	/// </summary>
	public float GetFullCooldown{
		get {return Cooldown + laserFireTime;}
	}

	void Start()
	{
		upgradeColors = new Color[10];
		upgradeColors[0] = new Color(0.412f, 0.816f, 1.0f, 1.0f);
		upgradeColors[1] = Color.blue;
		upgradeColors[2] = Color.magenta;
		upgradeColors[3] = Color.green;
		upgradeColors[4] = Color.grey;
		upgradeColors[5] = Color.cyan;
		upgradeColors[6] = Color.red;
		upgradeColors[7] = Color.yellow;
		upgradeColors[8] = Color.black;
		upgradeColors[9] = Color.white;
	}

	/// <summary>
	/// Start must already have filled upgradeColors, and the stored index must lie within 0 to 9,
	/// the size of that array; with no stored key the first colour is used.
	/// </summary>
	public void LoadLaserColor()
	{
		int index = 0;
		if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("CurrentLittleLaserPowerColor")) {
			index = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("CurrentLittleLaserPowerColor");
		}
		start.GetComponent<SpriteRenderer>().color = upgradeColors[index];
		middle.GetComponent<SpriteRenderer>().color = upgradeColors[index];
		end.GetComponent<SpriteRenderer>().color = upgradeColors[index];
	}
	
	public float ShowCooldown
	{ 
		get
		{
			float cooldown = 0;
			if(laserTimer > 0){
				// While firing, this reports the rest of the firing time plus the cooldown still
				// to come, e.g. 2.5 s left with Cooldown 1 gives 3.5.
				cooldown = laserTimer + Cooldown;
			}
			else
			{
				cooldown = attackCooldown;
			}
			return cooldown; 
		}
	}
	
	public bool CanAttack{
		get{
			return attackCooldown <= 0 && laserTimer <= 0;
		}
	}
	
	public void Attack()
	{
		if(CanAttack)
		{
			AudioSource audioSource = gameObject.GetComponent<AudioSource> ();
			audioSource.Play();
			
			isLaserOn = true;
			laserTimer = laserFireTime;
		}
	}

	public void StopShooting()
	{
		// Clears the firing timer without starting attackCooldown, so unless a cooldown is already
		// running CanAttack is true again at once.
		laserTimer = 0f;
		isLaserOn = false;
	}

	void Update()
	{
		if(laserTimer > 0)
		{
			laserTimer -= Time.deltaTime;
			if(laserTimer <= 0)
			{
				laserTimer = 0;
				isLaserOn = false;
				// The cooldown starts only when the firing window runs out, which is why
				// GetFullCooldown is the sum of both times.
				attackCooldown = Cooldown;
			}
		}
		
		if(attackCooldown > 0){
			attackCooldown -= Time.deltaTime;
			if(attackCooldown <= 0)
			{
				attackCooldown = 0;
			}
		}
		
		if (isLaserOn)
		{
			if(!start.activeSelf)
			{
				start.transform.parent = transform;
				start.transform.localPosition = Vector2.zero;			
				start.transform.localScale = new Vector3(1,1,0);
				
				// Turned on before the width is read, as an inactive renderer's bounds are empty.
				start.SetActive(true);
				startSpriteTrueWidth = start.GetComponent<Renderer>().bounds.size.x;
				
				start.transform.rotation = gameObject.transform.rotation;
			}
			if(!middle.activeSelf)
			{
				middle.transform.parent = transform;
				middle.transform.localPosition = Vector2.zero;
				middle.transform.localScale = new Vector3(1,1,0);
				
				middle.transform.rotation = gameObject.transform.rotation;
				
				middle.SetActive(true);
			}
			
			// Raycast
			float laserSize = maxLaserSize;
			Vector2 direction = transform.right;			
			RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, maxLaserSize, layerMask.value);
			if(hit.collider != null)
			{
				// Distance is measured from the start sprite, which sits at this object's origin,
				// and the end sprite is then placed that far along local x.
				laserSize = Vector2.Distance(hit.point, start.transform.position);
				
				if(!end.activeSelf)
				{
					end.transform.parent = transform;
					end.transform.localPosition = Vector2.zero;
					end.transform.localScale = new Vector3(1,1,0);
					
					end.transform.rotation = gameObject.transform.rotation;
					
					end.SetActive(true);
				}
			}
			else if(end.activeSelf)
			{
				// With nothing hit, the beam keeps the full maxLaserSize length and shows no end
				// piece.
				end.SetActive(false);
			}
			
			if(end.activeSelf){
				end.transform.localPosition = new Vector2(laserSize,0);
			}
			
			float realSize = laserSize;
			
			if(isLittleLaser)
			{
				realSize = realSize * 4;
			}
			else
			{
				// Example: a hit at distance 10 with a start sprite 1 wide scales the middle to 9
				// on x and centres it at 5.
				realSize = realSize - startSpriteTrueWidth;                
			}
			
			middle.transform.localScale = new Vector3(realSize, middle.transform.localScale.y, middle.transform.localScale.z);
			middle.transform.localPosition = new Vector2(laserSize/2,0);
		}
		else
		{
			if(start.activeSelf)
			{
				start.SetActive(false);
			}
			if (middle.activeSelf)
			{
				middle.SetActive(false);
			}
			if (end.activeSelf)
			{
				end.SetActive(false);
			}
		}
	}
}
