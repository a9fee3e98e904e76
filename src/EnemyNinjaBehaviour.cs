/*
 * Runs an enemy that chases, faces and attacks the object tagged Player, and tracks its own health
 * on a UI slider. Each FixedUpdate measures the distance to the target, walks or idles inside
 * followRange, turns toward the target inside lookRange, and counts attackTime down to call Attack
 * and then restart the countdown from coolDown. ApplyDamage lowers health, shows blood briefly
 * through the stopBlood coroutine, and marks the enemy dead at zero or below. Death is then
 * handled in FixedUpdate once the GameManager's getHit flag is false, and that flag is shared with
 * ApplyDamage and stopBlood.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EnemyNinjaBehaviour : MonoBehaviour {

	public Transform target;
	public int moveSpeed;
	public int rotationSpeed;
	public float maxdistanceAway;
	public int lookRange;
	public int followRange;
	/// <summary>
	/// Recomputed every FixedUpdate before Attack runs, so Attack reads this tick's value.
	/// </summary>
	private float distance;
	public float attackTime;
	public float coolDown;
	private Transform myTransform;
	/// <summary>
	/// Also serves as current health, since ApplyDamage subtracts from it directly.
	/// </summary>
	public int maxHealth = 100;
	public Slider enemyHealthSlider;
	public GameObject blood;
	private int animState;
	private bool dead;
	private bool deadAnim;
	public Animator anim;
	public bool isPatrol;
	//access happens at awake
	void Awake(){

		//access transform component
		myTransform = transform;
	}
	//access happens at start
	void Start(){
		GameObject go = GameObject.FindGameObjectWithTag ("Player");

		blood.SetActive (false);
		target = go.transform;
		enemyHealthSlider.maxValue = maxHealth;
		enemyHealthSlider.value = maxHealth;

	}



	void FixedUpdate(){


		//debug draw distance
		Debug.DrawLine (target.position, myTransform.position, Color.red);
		distance = Vector3.Distance (target.position, myTransform.position);

		//if player has a distance greater than max distance away, move towards them
		if (distance > maxdistanceAway && distance <= followRange && !dead) {
			if (isPatrol) {
				anim.Play ("walk");
			
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			} else if (!isPatrol) {
				anim.Play ("S_BG_reload");
			}
		}

		//look pos
		if (distance <= lookRange && !dead) {
			// maxHealth holds current health, so this keeps the slider matched to it.
			enemyHealthSlider.value = maxHealth;
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
		}

		if (attackTime > 0)
		{
			attackTime -= Time.deltaTime;
		}

		// Clamping makes the exact zero test below work: with attackTime 0.01 and deltaTime 0.02
		// it drops to -0.01, is set to 0, and Attack fires this tick.
		if(attackTime < 0)
		{
			attackTime = 0f;
		}

		if(attackTime == 0 && !dead)
		{
			Attack();
			attackTime = coolDown;
		}

		// deadAnim makes this block run only once, and only after getHit has been cleared.
		if (dead && !GameObject.Find("GameManager").GetComponent<GameManager>().getHit && !deadAnim) {
			deadAnim = true;
			GameObject.Find ("Camera").GetComponent<SmoothFollow> ().target = GameObject.Find ("CamTarget").transform;
			anim.speed = 0.5f;
			anim.Play ("S_Die_fall_backward");
			Destroy (this.gameObject, 10f);
			GameObject.Find("GameManager").GetComponent<GameManager>().ninjaCount --;
			GameObject.Find("GameManager").GetComponent<GameManager>().countN ++;

		}

	}


	//attack
	void Attack(){
		
		Vector3 dirToPlayer = (target.transform.position - transform.position).normalized;
		// A positive dot product means the player is in front of this enemy.
		float dirDot = Vector3.Dot (dirToPlayer, transform.forward);
		// Attacks happen only inside maxdistanceAway, while chasing happens only beyond it.
		if (distance < maxdistanceAway && dirDot > 0) {
			GameObject.Find ("Camera").GetComponent<SmoothFollow> ().target = GameObject.Find("CamTargetNew").transform; 
			// The integer Random.Range excludes its upper bound, giving 1 to 8, one value per
			// case.
			animState = UnityEngine.Random.Range (1, 9);
			this.gameObject.transform.LookAt(target.transform);
			target.transform.LookAt(this.gameObject.transform);
			switch(animState)
			{
			case 1:
				anim.speed = 0.8f;
				anim.Play("S_1H_360_Jump_swing"); 
				break;
			case 2:
				anim.speed = 0.9f;
				anim.Play("S_1H_sword_swing_high_straight_down"); 
				break;
			case 3:
				anim.speed = 0.7f;
				anim.Play("S_1H_sword_swing_left"); 
				break;
			case 4:
				anim.speed = 0.8f;
				anim.Play("S_1H_sword_thrust"); 
				break;
			case 5:
				anim.speed = 0.9f;
				anim.Play("S_2W_windmill_bow_01"); 
				break;
			case 6:
				anim.speed = 0.8f;
				anim.Play("S_2W_scissors_bow"); 
				break;
			case 7:
				anim.speed = 1;
				anim.Play("M_Roll_back");
				break;
			case 8:
				anim.speed = 1;
				anim.Play ("M_Backflip");
				break;
			

			}

		}
	}
		

	void ApplyDamage(int damage){
		
		GameObject.Find ("getHit").audio.Play ();
		maxHealth -= damage;
		enemyHealthSlider.value = maxHealth;


		if (maxHealth <= 0) {
			GameObject.Find ("GameManager").GetComponent<GameManager> ().getHit = false;
			gameObject.GetComponent<CapsuleCollider> ().enabled = false;

			dead = true;


		}



		// This also plays on the killing blow, before the death animation starts in FixedUpdate.
		anim.Play ("S_Hit_from_front");
		Debug.Log ("Enemy Hitted");
		blood.SetActive (true);
		StartCoroutine (stopBlood());
	}
	IEnumerator stopBlood(){
		yield return new WaitForSeconds (1.5f);
		blood.SetActive (false);
		GameObject.Find ("GameManager").GetComponent<GameManager> ().getHit = false;
	}



		



}
