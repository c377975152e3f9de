    /*
     * Chases the object named Player and attacks it up close. Each frame, Update first picks the
     * move or attack animation by comparing the distance to attackDist. Then, only while
     * playerForDist and zombieForDist are within zombieActivationDistance, it takes one of four
     * paths: a one-time hold, a chase step, an attack step, or a hold-time pause. Outside that
     * range it freezes the rigidbody. Invoke callbacks clear the flags that gate the hold and the
     * sounds, so they don't repeat every frame. The static flags are shared by every instance.
     */
    using UnityEngine;
using System.Collections;

public class runningEnemyAI : MonoBehaviour
{

public Transform player;
public bool attack;
		
public AnimationClip moveAnim;
public AnimationClip attackAnim;
public AnimationClip idleAnim;
		
public AudioClip zombieFootStep;
public AudioClip zombieAttack1;
public AudioClip zombieAttack2;
public AudioClip playerHit1;
public AudioClip playerHit2;
public static bool isAttacked=false;

public Transform model;
private Transform _me;

public Transform zombieForDist;
public Transform playerForDist;

 float tempspeed;
 
 bool isZombieHit;
 
 bool isZombieRun;
 
 /// <summary>
 /// Static: any enemy's random hit sets it, and any enemy resuming its chase clears it.
 /// </summary>
 public static bool isZombieHitPlayer ;
 bool checkAudio=true;
 public bool isDrawBloodTexture;
 public float attackDist=5;
 public float localSpeed=5;
 float damage=0.5f;
 public GameObject muzzleFlash;
 public int zombieActivationDistance=60;
 public bool isEnemyHitDown;
 /// <summary>
 /// Only ever set to true, so the hold branch in Update runs at most once per enemy.
 /// </summary>
 bool isEnemyReloadComplete;
 public static bool isAttck;
 /// <summary>
 /// This class only ever sets it true; like isAttck, the last instance to write wins.
 /// </summary>
 public static bool isEnemyAttack;
 float time;
 float alpha;

void Start ()
{
	// Time.timeScale is global and persists across scene loads, so this undoes a 0 left by a
	// level-clear screen.
	Time.timeScale = 1;
	// Throws if no object named Player exists, because Find returns null.
	player= GameObject.Find("Player").transform;
	tempspeed=localSpeed;
	
	if(!_me)
	_me=transform;
							
	model.animation[moveAnim.name].wrapMode=WrapMode.Loop;
	model.animation[attackAnim.name].wrapMode=WrapMode.Loop;
	model.animation[idleAnim.name].wrapMode=WrapMode.Once;
				

}

void Update (){ 

if (Vector3.Distance (_me.position, player.position) >= attackDist){
			model.animation.Play(moveAnim.name);
			attack=false;
			isAttck=false;
			// Slerp by deltaTime times 9 covers that fraction of the remaining turn; at 60 fps
			// about 0.15. The next line keeps only yaw.
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9.0f);
	       	_me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
				model.animation[attackAnim.name].wrapMode=WrapMode.Loop;
		}else
		{
		 	model.animation.Play (attackAnim.name);
			model.animation.Stop(moveAnim.name);
			attack=true;
			
		}
	if(Vector3.Distance (playerForDist.position, zombieForDist.position)<=zombieActivationDistance){
	if(Vector3.Distance(_me.position, player.position)<=attackDist&&isEnemyHitDown==false&&isEnemyReloadComplete==false)

	{
		isEnemyHitDown=true;
		model.animation.Stop(attackAnim.name);
		// For 2 seconds, ReloadAnimStop keeps isEnemyHitDown set, so only the attack or pause
		// branches below can run.
		Invoke("ReloadAnimStop",2);
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		rigidbody.useGravity=false;
		isEnemyReloadComplete=true;
		
       }else if(Vector3.Distance (_me.position, player.position) > attackDist&&isEnemyHitDown==false)
       {
			rigidbody.useGravity=false;
			// Chasing pauses while any of these hit or fall clips plays.
			if(	(!model.transform.animation.IsPlaying("hit1"))&&(!model.transform.animation.IsPlaying("fallBack"))&&(!model.transform.animation.IsPlaying("fallToFace"))){
				model.animation.Stop(attackAnim.name);
				localSpeed=tempspeed;
				rigidbody.constraints = RigidbodyConstraints.None ;
				isZombieHitPlayer=false;
				_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9.0f);
	       		_me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
	    		// Forward step of localSpeed units per second; e.g. speed 5 at deltaTime 0.02
	    		// moves 0.1.
	    		Vector3 direction = _me.TransformDirection(0,0,localSpeed);
				rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + direction  * Time.deltaTime);	
				model.animation.Play(moveAnim.name);
				// One footstep is scheduled per approach; Attack clears isZombieRun to allow the
				// next.
				if(!isZombieRun)
				{
				isZombieRun=true;
				Invoke ("ZombieRun",2);
				}
				
			}
		
		}else if(Vector3.Distance (_me.position, player.position) <= attackDist)
		{
			// Zero speed makes Attack's forward step a zero vector, so there it only turns.
			localSpeed=0;
			isAttck=true;
			StartCoroutine(AttackAnimation());
			muzzleFlash.SetActive(true);
			isEnemyAttack=true;
			
			// SoliderHitPlayer re-arms this after 2 seconds, so the attack sound plays at most
			// once per 2 seconds.
			if(checkAudio==true){
			PlayAudioClip(zombieAttack1, transform.position, 1.0f);
				checkAudio=false;
			
				Invoke("SoliderHitPlayer",2);
			}
			Attack();
	
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;	
		}else{
			// Reached only beyond attackDist while isEnemyHitDown still holds.
			model.animation[attackAnim.name].layer=-1;
			localSpeed=tempspeed;
		}
	}else{
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}// end zomeie activataor
     
}
	void Attack()
		{
		_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9.0f);
        _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
	   	Vector3 direction = _me.TransformDirection(0,0,localSpeed);
		rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + direction  * Time.deltaTime);
		isZombieRun=false;
		if(model.animation.IsPlaying(attackAnim.name)){
		
		Vector3 dir = player.transform.position - transform.position;
		
		RaycastHit hit;
		// Range 0 to 4, so a 1-in-5 chance per frame; any collider along the ray counts.
		int randomNo=Random.Range(0,5);
		if(Physics.Raycast(transform.position,dir, out hit)){
		if(randomNo==0){
			isZombieHitPlayer=true;
			Vector3 inDirection = hit.point - transform.position;
			Vector3 outDirection = Vector3.Reflect(inDirection,hit.normal);
		
			
			Debug.DrawLine(transform.position, hit.point, Color.red);
			Debug.DrawRay(hit.point, outDirection, Color.green);
		// Keeps one hit sound pending at a time; PlayAudioClip clears it.
		if(!isZombieHit)
		{
			isZombieHit=true;
		Invoke("ZombieHitPlayer",1.3f);
		
		}
	}
			
			}
		}
		}
		IEnumerator AttackAnimation()
		{
			
		// Uses this object's own Animation, not model's.
		animation.CrossFade(attackAnim.name);
		
		yield return new WaitForSeconds(animation[attackAnim.name].length);
		
		}
		
		
		
		IEnumerator delaySound()
		{
		
		yield return new WaitForSeconds(3);
		
		}
	void SoliderHitPlayer()
	{
		checkAudio=true;
		print("invoke called");
	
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
		
		void PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
			// Each call creates a new GameObject with its own AudioSource, destroyed once the clip has
			// played.
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.minDistance=20;
			source.Play();
			Destroy(go, clip.length);
			// Also plays the clip at volume scale 2 on this object's AudioSource.
			audio.PlayOneShot(clip,2);
			// Every clip, footsteps included, re-arms Attack's hit sound scheduling.
			isZombieHit=false;
			
		}


}
