/*
 * Player health, damage and death. ApplyDamage lowers health and starts a cooldown during which
 * further hits are ignored; Update publishes health to PixelData, ends the cooldown, and calls Die
 * once health reaches zero. Die sets the dead flag shared with WizardController, may show an ad,
 * slows time and starts Respawn, which restores position, health and time and then saves.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class WizardLife : WizardBehaviour 
{	
	public int health;
	public bool receivedDamage;
	public bool dead;
	
	[Range(0f, 2f)]	
	public float hitCooldown = 1f;	
	[Range(0f, 1f)]	
	public float respawnDelay = 1f;

	public GameObject particlesPrefab;

	public GameObject laugh1;
	public GameObject laugh2;
	public GameObject laugh3;

	public GameObject hurt;
	
	private WizardController m_wizardController;
	private Animator m_animatorController;
	private int m_animatorDeathHash;	
	private int m_animatorHitHash;

	private float m_lastHitT;
	private int m_startHealth;
	
	void Awake()
	{
		laugh1 = GameObject.Find("Laugh1");
		laugh2 = GameObject.Find("Laugh2");
		laugh3 = GameObject.Find("Laugh3");

		hurt = GameObject.Find("Hurt");
	}

	void Start()
	{		
		m_startHealth = health;

		m_wizardController = GetComponent<WizardController>();

		m_animatorController = GetComponent<Animator>();
		m_animatorDeathHash = Animator.StringToHash("Death");
		m_animatorHitHash = Animator.StringToHash("Hit");
	}

	void OnEnable()
	{
		//Register Chartboost methods
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}


	void didDisplayInterstitial(CBLocation location) {
		Debug.Log ("didDisplayInterstitial: " + location);

		// pause the game when an interstitial is shown outside the IAP store
		if (location != CBLocation.IAPStore ){
			
			PixelData.paused = true;

		}

	}

	void OnDisable()
	{
		//Unregister Chartboost methods to handle clean up.
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	}

	void Update()
	{		
		// The dead check makes Die run once per death; health stays at or below zero until Respawn
		// resets it.
		if ( health <= 0 && !dead) { Die(); return; }

		PixelData.wizardHealth = health;

		m_animatorController.SetBool("Death", dead);

		if ( receivedDamage )
		{
			// Example: a hit at 3.0 s with hitCooldown 1 blocks damage until an Update after 4.0
			// s.
			if ( Time.time - m_lastHitT > hitCooldown )
			{
				receivedDamage = false;
			}
		}
	}
	
	public void ApplyDamage()
	{		
		ApplyDamage(1);		
	}

	public void ApplyDamage(int damage)
	{		
		if ( receivedDamage ){ return; }
		m_lastHitT = Time.time;
		health -= damage;
		receivedDamage = true;
		GetHit();
	}

	void GetHit()
	{
		m_animatorController.SetTrigger(m_animatorHitHash);
		// The knockback pushes opposite to facing: Flip negates localScale.x, so facing right with
		// scale 1 pushes by -300 on x.
		rigidbody2D.AddForce (new Vector2 (transform.localScale.x * -300, rigidbody2D.velocity.y + 200));

		if ( !PixelData.muteAudio ) { hurt.audio.Play(); }
	}
	
	public void Die()
	{
		dead = m_wizardController.dead = true;
		m_animatorController.SetTrigger(m_animatorDeathHash);

		//ChartBoost advertysing, changed to every X deaths with a miniumn of 15 deaths so new people don't get advertising
		//Player preference 'payingUser' tells whether a user has paid or not for pro version
		if (PixelData.deaths % 5 == 0 && PixelData.deaths > 15 && PlayerPrefs.GetInt ("payingUser", 0) == 0)
		{
			// deaths is only incremented in Respawn, so this check sees earlier deaths only: 20 or
			// 25 qualify, 15 does not.
			Chartboost.showInterstitial(CBLocation.GameOver);			
		}

		//Play evil laugh here
		int laughSelect = Random.Range (0, 3);

		if ( !PixelData.muteAudio ) 
		{
			// laughSelect comes from the integer Random.Range, whose upper bound is exclusive, so
			// it is 0, 1 or 2.
			switch (laughSelect) 
			{
				case 0:
					laugh1.audio.Play ();
					break;
				case 1:
					laugh2.audio.Play ();
					break;
				case 2:
					laugh3.audio.Play ();
					break;
			}
		}

		//Slow motion dying
		Time.timeScale = 0.5f;			

		GameObject particles = (GameObject) Instantiate(particlesPrefab, transform.position, Quaternion.identity);
		Destroy(particles, particles.GetComponent<ParticleSystem>().duration);

		StartCoroutine( Respawn() );
	}
	
	IEnumerator Respawn()
	{
		// WaitForSeconds runs on scaled time, so at timeScale 0.5 a respawnDelay of 1 lasts about
		// two real seconds.
		yield return new WaitForSeconds(respawnDelay);
		
		Time.timeScale = 1f;

		m_animatorController.SetBool("Death", false);
		// Requires an object named Checkpoint in the scene.
		transform.position = GameObject.Find ("Checkpoint").transform.position;
		dead = m_wizardController.dead = false;

		PixelData.deaths++;

		health = m_startHealth;
		PixelData.Save();
	}
}
