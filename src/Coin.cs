/*
 * A pooled pickup that adds to the current run's coin total when its trigger is entered, doubled
 * when the inventory has double coins, and then pushes a coin-pick event. While the game is
 * running or dying, a magnetic player can make the coin chase the player, speeding up every frame.
 * The coin collects itself once it is close enough in x and z. Its model spins continuously, and
 * StartRotation sets the starting yaw.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Coin : MonoBehaviour
{
	public GameObject	model;
	public int			amount	= 1;

	private bool		followPlayer;
	private float		followSpeed;
	private Transform	player;

	void Start()
	{
		gameObject.layer	= LayerMask.NameToLayer("Powerup");
		player				= Game.GetGame().player.transform;
	}

	/// <summary>
	/// Runs each time the pool reactivates the object, so a reused coin never keeps chasing from
	/// its previous life.
	/// </summary>
	void OnEnable()
	{
		transform.position	= Vector3.zero;
		followPlayer		= false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		Pool.DropObject(gameObject);

		// With amount 1 and double coins, the run gains 2.
		Game.GetGame().GetRun().coins += amount * (BaseData.inventory.HasDoubleCoins () ? 2 : 1);

		InstanceEvents.PushEvent(InstanceEvents.coinPickEvent.Setup(amount));
	}
	
	void LateUpdate()
	{
		Core.States state = Game.GetGame().GetState();
		bool doUpdate = state == Core.States.Running || state == Core.States.Dying;
		
		if(doUpdate)
		{
			if(followPlayer)
			{
				transform.position	= Vector3.MoveTowards(transform.position, player.position + Vector3.up, followSpeed);

				float zObj			= transform.position.z;
				float zPlayer		= player.position.z;

				// The z pre-check skips the full test while the coin is more than 1.5 away along
				// z.
				if (Mathf.Abs (zObj - zPlayer) <= 1.5f)
				{
					float xPlayer	= player.position.x;
					float xObject	= transform.position.x;
					float xMax		= Mathf.Max (xObject, xPlayer);
					float xMin		= Mathf.Min (xObject, xPlayer);
					float zMax		= Mathf.Max (zObj, zPlayer);
					float zMin		= Mathf.Min (zObj, zPlayer);

					// Collects when the x gap plus the z gap is under 1.5. For example, an x gap
					// of 0.5 and a z gap of 0.8 sum to 1.3, which triggers the pickup.
					if ((xMax - xMin) + (zMax - zMin) < 1.5f)
						OnTriggerEnter (Game.GetGame().player.GetBoxCollider());
				}

				// The step per frame grows each frame, so the chase accelerates until pickup.
				followSpeed		+= 1f * Time.deltaTime;	// cte
			}
			else if(Game.GetGame().player.WithMagnetic())
			{
				// Until a chase starts, the speed is re-seeded every frame. A chase starts only
				// for a coin within 20 units and ahead of the player in z.
				followSpeed			= 5f * Time.deltaTime;	// cte
				followPlayer		= Vector3.Distance(transform.position, player.position) < 20f && transform.position.z > player.position.z;	// cte
			}
		}
	}
	
	void FixedUpdate()
	{
		if(enabled)
			model.transform.Rotate(Vector3.up, 70f * Time.deltaTime);
	}

	public void StartRotation(float rotation)
	{
		model.transform.rotation = Quaternion.Euler (new Vector3 (0f, rotation, 0f));
	}
}
