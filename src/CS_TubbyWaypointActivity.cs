/*
 * Walks an intro character around a ring of waypoints and keeps a decal shadow under it.
 * SetStartingWP places it on the first child of one of three waypoint parents. After that, Update
 * moves it each frame toward the current child and steps to the next sibling, forwards in Idling01
 * and backwards in Idling02. Random idle timers pick a new direction from time to time. The
 * animation fields let a Waving request play Idle2, then Waving, then fall back to Walking.
 * PlayTubbyCustardClip is the touch reaction, and it is skipped while the audio source is busy.
 */
using UnityEngine;

public class CS_TubbyWaypointActivity : MonoBehaviour
{
	// Editor
	public GameObject decalShadow;
	public Transform shadowHelper;
	public GameObject wayPointStart1;
	public GameObject wayPointStart2;
	public GameObject wayPointStart3;
	public Transform thisBowlFull;
	public Transform thisBowlDrink;
	public AudioClip clipEhOh;
	public AudioClip clipTubbyCustard;

	// Private
	private bool bTubbyClipActive;
	
	/// <summary>
	/// The shadow decal, taken from the editor field in Awake and moved by UpdateShadow every
	/// frame.
	/// </summary>
	private GameObject thisShadow;
	/// <summary>
	/// Furthest distance the ground ray looks below shadowHelper.
	/// </summary>
	private float fShadowGroundOffset;
	private bool bJustMoved;

	//////
	// movement parameters
	private float d_player_walkspeed;
	private float d_player_runspeed;
	private float d_player_walkrot_speed;
	private float d_player_runrot_speed;
	private float d_idle_time_min;
	private float d_idle_time_max;
	
	// internal params
	private float cur_move_speed;
	private float cur_rot_speed;
	/// <summary>
	/// Target speed that UpdateMovementSpeed eases cur_move_speed toward; cur_move_speed starts at
	/// zero, so the walker stands still until UpdateIdling first sets this to walk speed.
	/// </summary>
	private float dest_move_speed;
	private float dest_rot_speed;
	
	// stand still
	private CS_TubbyWaypointActivity.AIState cur_aistate;
	private CS_TubbyWaypointActivity.AIState next_aistate;
	private float cur_idletimer;
	
	// wave to player
	private float cur_wavetimer;
	private float cur_wavemode;

	// animation
	private CS_TubbyWaypointActivity.AnimState cur_animstate;
	/// <summary>
	/// Animation to move to next; whenever it differs from cur_animstate, UpdateAnimation queues
	/// it.
	/// </summary>
	private CS_TubbyWaypointActivity.AnimState dest_animstate;
	/// <summary>
	/// True while a Waving request is pending, so UpdateAnimation switches to Walking once no clip
	/// is playing.
	/// </summary>
	private bool switch_anim_state;

	private GameObject cur_wp;

	// Enums
	public enum AnimState
	{
		Empty,
		Idle1,
		Idle2,
		JumpUp,
		Walking,
		Running,
		Turn,
		Waving,
	}
	
	public enum AIState
	{
		Idling01,
		Idling02,
		Walking,
		Running,
		MovingWPBackward,
		Turning,
		MovingToNextSet,
		AtMeetingWP,
		Jumping,
		WavingToPlayer
	}
	
	public enum WayPointSet
	{
		WP1,
		WP2,
		WP3
	}

	// -------------------------------------------------------------------
	// Methods
	// -------------------------------------------------------------------
	public AIState NextState
	{
		set { next_aistate = value; }
	}

	public void Awake()
	{
		d_player_walkspeed = 1.0f;
		d_player_runspeed = 2.0f;
		d_player_walkrot_speed = 90.0f;
		d_player_runrot_speed = 180.0f;
		d_idle_time_min = 2.0f;
		d_idle_time_max = 5.0f;
		thisShadow = decalShadow;
		fShadowGroundOffset = 2.0f;
	}

	public void  SetActive(bool bIsActive)
	{
		gameObject.SetActive(bIsActive);
		thisShadow.SetActive(bIsActive);
	}

	public void  PlayTubbyCustardClip()
	{
		AudioSource source = GetComponent<AudioSource>();
		// If a clip is already playing the request is dropped, so repeated taps neither restart
		// the line nor the wave.
		bTubbyClipActive = source.isPlaying;
		if (bTubbyClipActive)
			return;
		source.clip = clipTubbyCustard;
		source.Play();
		StartAnimation(AnimState.Waving);
	}
	
	public void  SetStartingWP(WayPointSet wp)
	{
		GameObject wpSet = wp == WayPointSet.WP1 ? wayPointStart1 : wp == WayPointSet.WP2 ? wayPointStart2 : wayPointStart3;
		// Starts on the first child of the chosen set and snaps there at once; UpdateFollowWP then
		// walks that set's children in turn.
		cur_wp = wpSet.transform.GetChild(0).gameObject;
		transform.position = cur_wp.transform.position;
	}

    public void Start()
    {
		ChangeState(AIState.Idling01);
	}

    public void StartAnimation(AnimState animtype)
	{
	   // Waving plays Idle2 now and leaves Waving as the destination, so UpdateAnimation queues
	   // Waving behind Idle2 and, once nothing plays, switches to Walking.
	   if (animtype == AnimState.Waving)
        {
            GetComponent<Animation>().Play(AnimState.Idle2.ToString());
            cur_animstate = AnimState.Idle2;
            dest_animstate = animtype;
            switch_anim_state = true;
        }
        else
        {
            GetComponent<Animation>().Play (animtype.ToString());
            cur_animstate = animtype;
            dest_animstate = animtype;
            switch_anim_state = false;
        }
    }
    
	public  void  ChangeState(AIState aiType)
	{
		// general procedure for state switching
		cur_aistate = aiType;
		// Blends the clip named by cur_animstate to full weight over half a second before the
		// switch below replaces the animation.
		GetComponent<Animation>().Blend(cur_animstate.ToString(), 1.0f, 0.5f);
		if (aiType == AIState.WavingToPlayer)
			GetComponent<AudioSource>().PlayOneShot(clipEhOh);
		
		switch (cur_aistate)
		{
		    case AIState.Idling01:
	        case AIState.Idling02:
		    	// Time until the next wave, drawn between 2 and 5 seconds.
		    	cur_idletimer = Random.Range (d_idle_time_min, d_idle_time_max);
		    	cur_animstate = dest_animstate = AnimState.Walking;
	    		StartAnimation(cur_animstate);	// hack
		    	break;
		    case AIState.WavingToPlayer:
		    	// Half a second of countdown in UpdateWavingToPlayer before a new idle direction
		    	// is chosen.
		    	cur_wavetimer = 0.5f;
		        cur_animstate = dest_animstate = AnimState.Idle1;
			    StartAnimation(cur_animstate);	// hack
			    break;
		}
	}
	
	public void Update()
	{
		// Moves the walker every frame whatever the state; only Idling02 follows the ring
		// backwards (followdir -1), every other state forwards.
		UpdateFollowWP(Time.deltaTime, cur_aistate == AIState.Idling02 ? -1 : 1);
		switch (cur_aistate)
		{
			case AIState.Idling01:
				UpdateMovementSpeed(Time.deltaTime);
				UpdateIdling(Time.deltaTime);
				UpdateAnimation(Time.deltaTime);
				break;	
			case AIState.Idling02:
				UpdateMovementSpeed(Time.deltaTime);
				UpdateIdling(Time.deltaTime);
				UpdateAnimation(Time.deltaTime);
				break;	
			case AIState.WavingToPlayer:
				UpdateMovementSpeed(Time.deltaTime);
				UpdateWavingToPlayer(Time.deltaTime);
				UpdateAnimation(Time.deltaTime);
				break;	
		}
	}
	
	public void UpdateMovementSpeed (float deltatime)
	{
		if(cur_move_speed == dest_move_speed)
		{
			return;
		}
		
		// Exponential easing: at 60 frames per second deltatime is about 0.0167, twenty times that
		// is 0.333, so a third of the remaining gap closes each frame; frames of 0.05 s or longer
		// clamp to 1 and jump straight to the target.
		float value = 1 - Mathf.Clamp(20.0f * deltatime, 0, 1);
		cur_move_speed = dest_move_speed + (cur_move_speed - dest_move_speed) * value;
	}
	
	public void UpdateAnimation (float deltatime)
	{
	   if (cur_animstate != dest_animstate)
	   {
	       Debug.Log("'" + cur_animstate + "'" + " has ended, playing new animation: " + "'" + dest_animstate + "'");
	       // CompleteOthers makes the new clip wait for the playing ones to finish, so the current
	       // clip is not cut off.
	       GetComponent<Animation>().PlayQueued(dest_animstate.ToString(), QueueMode.CompleteOthers);
	       cur_animstate = dest_animstate;
	       return;
	   }
	   else
	       if (switch_anim_state && !GetComponent<Animation>().isPlaying)
	   {
	       switch_anim_state = false;
           dest_animstate = AnimState.Walking;
	       GetComponent<Animation>().Play (dest_animstate.ToString());
	       cur_animstate = dest_animstate;
	       return;
	   }
	}
	
	public void UpdateIdling (float deltatime)
	{
		// return to normal
		if (cur_idletimer >= 0.0f)
		{
			// While the timer is zero or above, the walker keeps walking at walk speed; once it
			// drops below zero a wave is started and a fresh idle time drawn.
			cur_idletimer -= deltatime;
			
			if (cur_animstate != AnimState.Walking)
			{
				dest_animstate = AnimState.Walking;
			}
			
			dest_move_speed = d_player_walkspeed;
			dest_rot_speed = d_player_walkrot_speed;
		}
		// start waving to player
		else
		{
			cur_idletimer = Random.Range (d_idle_time_min, d_idle_time_max);
			// ChangeState plays the greeting sound and sets the wave timer and Idle1, then the
			// lines below at once replace the state with a random idling direction, so Update runs
			// an idling branch on the next frame.
			ChangeState (AIState.WavingToPlayer);

			// Even odds of walking on forwards (Idling01) or turning back (Idling02).
			if (Random.Range (0.0f, 1.0f) > 0.5f)
			{
				cur_aistate = AIState.Idling01;
			}
			else
			{
				cur_aistate = AIState.Idling02;
			}
		}
	}
	
	public void UpdateWavingToPlayer (float deltatime)
	{
		// return to normal
		if (cur_wavetimer >= 0.0f)
		{
			// Counts the wave down; once it runs out, a fresh idle time and a random direction are
			// chosen the same way as in UpdateIdling.
			cur_wavetimer -= deltatime;
		}
		else
		{
			cur_idletimer = Random.Range (d_idle_time_min, d_idle_time_max);
			
			if (Random.Range (0.0f, 1.0f) > 0.5f)
			{
				cur_aistate = AIState.Idling01;
			}
			else
			{
				cur_aistate = AIState.Idling02;
			}
		}
	}
	
	public void UpdateFollowWP (float deltatime, int followdir)
	{
		if (cur_wp == null)
			return;
		Vector3 target = cur_wp.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target, cur_move_speed * deltatime);
		// MoveTowards never overshoots, so exact equality is reached on the frame the step covers
		// the remaining distance.
		if (transform.position == target)
		{
			// On to the next point of the set, forwards or backwards, round and round.
			Transform wpSet = cur_wp.transform.parent;
			int count = wpSet.childCount;
			// Adding count before the modulo keeps the index non-negative when walking backwards:
			// with 4 points, index 0 and followdir -1, (0 - 1 + 4) % 4 is 3, the last point.
			cur_wp = wpSet.GetChild((cur_wp.transform.GetSiblingIndex() + followdir + count) % count).gameObject;
			transform.LookAt(cur_wp.transform.position);
		}
		UpdateShadow();
	}
	
	void UpdateShadow ()
	{
		Vector3 decalPos = shadowHelper.position;
    	// Casts straight down from shadowHelper; with no ground within fShadowGroundOffset the
    	// decal stays at the helper's own position.
    	Ray ray = new Ray(shadowHelper.position, -Vector3.up);
		RaycastHit rayHit;

    	// Ray cast against ground normals, so we don't end up cliping with the shadow
        if (Physics.Raycast(ray, out rayHit, fShadowGroundOffset))
        {
            // Lifted a hundredth of a unit above the hit point so the decal does not sit inside
            // the ground surface.
            decalPos = rayHit.point + new Vector3(0.0f, 0.01f, 0.0f);
        }
		
		thisShadow.transform.position = decalPos;
	}
}
