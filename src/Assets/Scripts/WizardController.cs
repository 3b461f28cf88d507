using UnityEngine;

/// <summary>
/// Player movement, jumping, shooting and facing; the last one to wake is reachable through
/// instance.
/// </summary>
public class WizardController : WizardBehaviour 
{	
	public static WizardController instance;
	//Speed factors	
	public float maxSpeed;
	//Movement controls
	public bool doubleJump;
	//Jump strength factor
	public float jumpForce;
	
	//Projectile prefab
	public GameObject projectile;
	
	//Layer mask that contains ground tag
	public LayerMask groundLayers, doorLayers;
		
	public bool dead;

	public GameObject jumpSound;		
	public GameObject shootSound;
	
	private Animator m_animatorController;
	private int m_animatorSpeedHash;
	
	private float m_horizontal;
	
	[HideInInspector]
	public Door m_closestDoor;	
	private bool m_grounded; //Flag for grounded status
	[HideInInspector]
	public bool m_facingRight = true; //Flag for player orientation	

	private bool[] m_objectInFront = new bool[2];

	private int m_jumps;
	public float projectileOffset;

	void Awake()
	{
		instance = this;
		
		m_animatorController = animator;
		m_animatorSpeedHash = Animator.StringToHash("Speed");

		shootSound = GameObject.Find("Shoot");
		jumpSound = GameObject.Find("Jump");
		// Pool of 50 projectiles that Shoot draws from by prefab name.
		new Pool(projectile, 50);
	}

	void FixedUpdate()
	{ 
		// Tests a 0.2 radius circle at the sprite's bottom edge against groundLayers.
		m_grounded = Physics2D.OverlapCircle(		 
			new Vector2(
				transform.position.x, 
				transform.position.y - renderer.bounds.extents.y), 
				0.2f, (int)groundLayers);


		
		// Set animator flags accordingly
		m_animatorController.SetBool("Jump", !m_grounded);
		
		// Two probes a quarter of the sprite width ahead, a quarter of its height below and above
		// centre.
		if ( m_facingRight )
		{
			m_objectInFront[0] = Physics2D.OverlapCircle(
				new Vector2(
						transform.position.x + (renderer.bounds.extents.x / 2),				
						transform.position.y - (renderer.bounds.extents.y / 2)),				
						0.1f, (int)groundLayers);

			m_objectInFront[1] = Physics2D.OverlapCircle(
				new Vector2(
					transform.position.x + (renderer.bounds.extents.x / 2),				
					transform.position.y + (renderer.bounds.extents.y / 2)),											 
					0.1f, (int)groundLayers);
		}
		else
		{
			m_objectInFront[0] = Physics2D.OverlapCircle(
				new Vector2(
					transform.position.x - (renderer.bounds.extents.x / 2),				
					transform.position.y - (renderer.bounds.extents.y / 2)),				
					0.1f, (int)groundLayers);

			m_objectInFront[1] = Physics2D.OverlapCircle(
				new Vector2(
					transform.position.x - (renderer.bounds.extents.x / 2),				
					transform.position.y + (renderer.bounds.extents.y / 2)),						
					0.1f, (int)groundLayers);
		}

		// Input moves the player only when neither probe touches groundLayers, so the player stops
		// at walls; vertical speed is kept.
		if (!m_objectInFront[0] && !m_objectInFront[1] && !dead)
		{
			rigidbody2D.velocity = new Vector2 (m_horizontal * maxSpeed, rigidbody2D.velocity.y);
			m_animatorController.SetFloat(m_animatorSpeedHash, Mathf.Abs(m_horizontal));
		}
		else
		{
			m_animatorController.SetFloat(m_animatorSpeedHash, 0f);
		}

		//If the input is moving the player right and the player is facing left...
		if( m_horizontal > 0 && !m_facingRight) 
		{ 
			// Facing follows the input sign; zero input keeps the current facing.
			Flip(); 			
		}
		
		//If the input is moving the player left and the player is facing right...
		else if(m_horizontal < 0 && m_facingRight)
		{
			Flip(); 			
		}
	}
	
	void Update()
	{

		if ( Input.GetKeyDown (KeyCode.Escape ) )
		{
			PixelData.paused = !PixelData.paused;
		}

		// Clearing input makes FixedUpdate set horizontal speed to zero while paused or dead.
		if ( PixelData.paused || dead )
		{
			SetMovement( Vector2.zero );
			return;
		}
		
		if (m_grounded)
		{			
			// Resets only while not rising, so a jump just started is not cleared before the
			// player leaves the ground.
			if ( rigidbody2D.velocity.y <= 0 ){ m_jumps = 0; }
		}

		// Jump
		if ( Input.GetKeyDown (KeyCode.W) )
		{			
			Jump();
		}

		// Shoot
		if ( Input.GetKeyDown (KeyCode.Space) )
		{
			Shoot();
		}
	}
	
	/*! \brief Set horizontal movement of the player
		\param vector A Vector2 
	*/
	public void SetMovement( Vector2 vector )
	{
		m_horizontal = vector.x;
	}
	
	/*! \brief Player shoots */
	public void Shoot()
	{		
		if (PixelData.paused || dead) { return;	}

		int shootOrientation = m_facingRight ? 1 : -1;		
		
		if ( !PixelData.muteAudio ) { shootSound.audio.Play(); }
		
		Vector3 projectileSpawn = new Vector3(transform.position.x, transform.position.y - projectileOffset, transform.position.z);
		// Spawns half a unit ahead in the facing direction, projectileOffset below centre.
		PoolManager.GetInstance(projectile.name, projectileSpawn + Vector3.right * shootOrientation / 2);
	}

	/*! \brief Player opens door */
	public void OpenDoor()
	{
		if ( m_closestDoor != null )
		{
			m_closestDoor.Open();		
		}
	}

	/*! \brief Player jumps */
	public void Jump()
	{
		if (PixelData.paused || dead) { return; }

		if ( m_grounded )
		{
			// Cleared at once so a press before the next FixedUpdate counts as an air jump and
			// m_jumps is not reset.
			m_grounded = false;		
			if ( !PixelData.muteAudio ) { jumpSound.audio.Play(); }
			// Zeroing vertical speed first gives each jump the same force whether falling or
			// rising.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0f); //Counts when player doesnt jump all the way
			rigidbody2D.AddForce (new Vector2 (0, jumpForce));
			m_jumps++;
		}
		else if ( doubleJump && m_jumps < 2 )
		{
			// Air jumps continue while m_jumps is below 2: one after a ground jump, two after
			// walking off a ledge.
			m_grounded = false;
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0f); //Counts when player doesnt jump all the way
			rigidbody2D.AddForce (new Vector2 (0, jumpForce));
			m_jumps++;												
		}
	}
	
	/*! \brief Flip player orientation and localscale*/
	void Flip()
	{
		//Switch the way the player is labelled as facing
		m_facingRight = !m_facingRight;
		
		//Multiply the player's x local scale by -1		
		Vector3 theScale = transform.localScale;
		// Negating x mirrors the sprite; WizardLife's knockback uses this sign.
		theScale.x *= -1;
		transform.localScale = theScale;			
	}
}
