/*
 * Drives an enemy that turns toward and chases the object named "Player", then attacks it in close
 * range. Each frame, Update first picks the move or attack animation from the distance to
 * attackDist. When the two marker transforms are within zombieActivationDistance, it then takes
 * one of three branches: a one-time hit-down pause, a rigidbody chase, or a frozen attack that
 * drains GamePlay.playerHealth and calls Attack. Invoke callbacks run two or 1.3 seconds later to
 * play sounds and reset the flags that limit how often they play. The static flags are shared by
 * every instance.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownToRun : MonoBehaviour {
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AudioClip zombieFootStep;		
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;		
	public float attackDist = 5f;
	public int zombieActivationDistance = 60;	
	public static bool isAttacked=false;
	public Transform model;
	bool checkAudio=true;	
	private Transform _me;
	public Transform zombieForDist;
	public Transform playerForDist;	
	public float localSpeed = 5f;	
	private float tempspeed;
	bool isZombieHit = false;
	bool isZombieRun = false;
	public static bool isZombieHitPlayer=false;
	public bool isDrawBloodTexture=false;
	float damage=0.5f;
	public bool isEnemyHitDown = false;
	bool isEnemyReloadComplete = false;	
	public static bool isAttck = false;	
	public static bool isEnemyAttack = false;
	float time;
	float alpha;
	public bool attack;
	// Use this for initialization
	void Start () {
		// Every enemy that starts resets the global time scale to normal speed.
		Time.timeScale = 1;

		// Throws if no object named "Player" exists, because .transform is read from the null
		// result.
		player = GameObject.Find("Player").transform;

		// Keeps the configured speed so it can be restored after the attack branch sets localSpeed
		// to zero.
		tempspeed = localSpeed;		
		
		if (!_me) {
			_me = transform;
		}
		
		model.animation [moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation [attackAnim.name].wrapMode = WrapMode.Loop;		
		model.animation [idleAnim.name].wrapMode = WrapMode.Once;
	}
	
	// Update is called once per frame
	void Update () {


		// This part runs whatever the activation distance is.
		if(Vector3.Distance(_me.position,player.position) >= attackDist)
		{
			model.animation.Play(moveAnim.name);
			attack=false;
			isAttck=false;
			// A factor of deltaTime*9 turns about 15% of the remaining angle per frame at 60 fps.
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
			// Keeping only the yaw stops the enemy from tilting up or down toward the player.
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			model.animation[attackAnim.name].wrapMode = WrapMode.Loop;			
		}
		else{
			model.animation.Play(attackAnim.name);
			model.animation.Stop(moveAnim.name);
			attack=true;
		}

		// Measures between the two marker transforms, not between _me and player.
		if(Vector3.Distance(playerForDist.position,zombieForDist.position) <= zombieActivationDistance)
		{
			// isEnemyReloadComplete is never cleared in this class, so this branch runs at most
			// once per enemy. isEnemyHitDown then blocks the chase for two seconds until
			// ReloadAnimStop clears it.
			if(Vector3.Distance(_me.position,player.position) <= attackDist  && !isEnemyHitDown && !isEnemyReloadComplete){
				isEnemyHitDown=true;

				model.animation.Stop(attackAnim.name);
				Invoke("ReloadAnimStop",2);	

				
				rigidbody.constraints = RigidbodyConstraints.None;
				rigidbody.useGravity = false;	
				isEnemyReloadComplete = true;
			}



			else if(Vector3.Distance(_me.position,player.position) > attackDist && !isEnemyHitDown){

				rigidbody.useGravity = false;							
				// The chase is skipped while a hit or fall animation plays, so that reaction is
				// not replaced by the run animation.
				if(!model.animation.IsPlaying("hit1") && !model.animation.IsPlaying("fallBack") && !model.animation.IsPlaying("fallToFace")){
					model.animation.Stop(attackAnim.name);
					localSpeed = tempspeed;
					isZombieHitPlayer=false;
					
					rigidbody.constraints = RigidbodyConstraints.None;

					
					_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
					_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
					// This is a world-space forward vector whose length is localSpeed. With 5 at
					// 60 fps, the step is about 0.083 units per frame.
					Vector3 moveForward = _me.TransformDirection(0, 0, localSpeed);
					
					
					rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + moveForward * Time.deltaTime);
					model.animation.Play(moveAnim.name);
					
					// The footstep sound is queued once per chase. Attack clears isZombieRun so
					// the next chase queues it again.
					if(!isZombieRun){
						isZombieRun = true;
						Invoke("ZombieRun",2);
					}
				}
			}
			else if(Vector3.Distance(_me.position,player.position) <= attackDist && !GamePlay.isPause){
			
				// Reached in range once the hit-down branch is spent. The speed of zero makes the
				// MovePosition in Attack add nothing.
				localSpeed = 0;
				isAttck = true;
				StartCoroutine(AttackAnimation());
				rigidbody.useGravity = true;
				isAttacked = true;
				isEnemyAttack = true;
				if(GamePlay.missionTex && !GamePlay.isPause)
				GamePlay.playerHealth -= damage * Time.deltaTime;				
				Attack();
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

				// checkAudio limits the attack sound to once every two seconds; SoliderHitPlayer
				// sets it back.
				if(checkAudio){
					PlayAudioClip(zombieAttack1,transform.position,1.0f);
					checkAudio=false;
					Invoke("SoliderHitPlayer",2);							
				}
			}else{
				// Reached when the game is paused in range, or during the hit-down pause while out
				// of range.
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
			}
		}
		
	}
	
	void Attack()
	{
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
		Vector3 moveForward = _me.TransformDirection(0, 0, localSpeed);
		
		
		rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + moveForward * Time.deltaTime);
			
				

		isZombieRun = false;
		if(model.animation.IsPlaying(attackAnim.name)){
						
			// The ray hits any collider in the player's direction; the hit object is not checked.
			Vector3 direction = player.transform.position - transform.position;
			RaycastHit hit;
			// The int overload excludes the upper bound, so randomNo is 0 to 4 and a hit starts on
			// about one frame in five.
			int randomNo = Random.Range(0, 5);
			
			if (Physics.Raycast(transform.position,direction,out hit)){
				Debug.DrawRay(transform.position, transform.position * 2, Color.green);
				
				if(randomNo==0){
					isZombieHitPlayer=true;
					Vector3 inDirection = hit.point - transform.position;
					Vector3 outDirection = Vector3.Reflect(inDirection, hit.normal);
					Debug.DrawLine(transform.position, hit.point, Color.red);
					Debug.DrawRay(hit.point, outDirection, Color.green);					
					// isZombieHit stops further hit sounds from being queued until PlayAudioClip
					// clears the flag.
					if(!isZombieHit){
						isZombieHit = true;
						Invoke("ZombieHitPlayer",1.3f);	
					}				
				}

			}	
		}
		
	}
	
	IEnumerator AttackAnimation(){
		// This uses the Animation component on this object, not the one on model.
		animation.CrossFade(attackAnim.name);
		yield return new WaitForSeconds(animation[attackAnim.name].length);
	}
	
	IEnumerator delaySound(){

		yield return new WaitForSeconds(3.0f);

	}
	void SoliderHitPlayer(){
		checkAudio = true;		
		print ("invoke called");
	}
	
	void ReloadAnimStop()
	{
		isEnemyHitDown=false;
	}
	void ZombieRun()
	{
		PlayAudioClip(zombieFootStep, transform.position, 1.0f);
	}
	void ZombieHitPlayer()
	{
		PlayAudioClip(playerHit1, player.position, 1.0f);
	}
	/// <summary>
	/// Plays the clip through a temporary object at the given position, destroyed after the clip's
	/// length. It also plays the clip on this object's AudioSource at double volume, and clears
	/// isZombieHit on every call, footsteps included.
	/// </summary>
	void PlayAudioClip(AudioClip clip, Vector3 position,float volume)
	{
		GameObject go=new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source=go.AddComponent<AudioSource>();
		source.clip=clip;
		source.volume=volume;
		source.minDistance=20.0f;
		source.Play();
		Destroy(go, clip.length);
		
		audio.PlayOneShot(clip, 2f);
		isZombieHit = false;
	}
}
