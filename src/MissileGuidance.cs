/*
 * Pushes a missile along its forward axis at a speed that grows to maxSpeed, steers it toward
 * target once activateTime has passed, picks a target by enemyTags when lockTarget is set,
 * detonates its Explosive within safeDistance, and marks a self-found target on screen.
 */
using UnityEngine;

public class MissileGuidance : MonoBehaviour {
	
	public float activateTime = 2.0f;
	public float maxAngle = 10.0f;
	public float speed = 2500.0f;
	public float maxSpeed = 5500.0f;
	public float speedFactor = 750.0f;
	public float safeDistance = 5.0f;
	[HideInInspector]
	public GameObject target;
	[HideInInspector]
	public Transform owner;
	[HideInInspector]
	public string[] enemyTags;
	public Texture2D lockedTexture;
	[HideInInspector]
	public bool lockTarget;
	[HideInInspector]
	public float lockDistance;
	
	bool selfLocated = false;
	float startTime;
	public AudioClip launchSound;
	
	void Start () {
		startTime = Time.time;

		// Launch Sound if FX are NOT disabled
		if (PlayerPrefs.GetInt("FX") == 0)
			audio.PlayOneShot (launchSound);
	}
	
	void Update () {
		if (Time.time > startTime + activateTime) {
			Guide();
		}
	}
	
	void FixedUpdate () {
		// speed is scaled by fixedDeltaTime, so 2500 gives a velocity of 50 units per second at
		// the default 0.02 step.
		rigidbody.velocity =  transform.forward * speed * Time.fixedDeltaTime;

		if (target) {
			if (Vector3.Distance (transform.position, target.transform.position) < safeDistance) {
			
				// Detonate early if close to target
				if (GetComponent <Explosive> ())
					GetComponent <Explosive> ().Detonate ();

			}
		}
		if (speed < maxSpeed) {
			speed += speedFactor * Time.fixedDeltaTime;
		}
	}
	
	void Guide () {
		if (target) {

			Quaternion targetLook = Quaternion.LookRotation(target.transform.position - transform.position);
			// Slerp by maxAngle*deltaTime turns a share of the remaining angle each frame, e.g.
			// 10*0.016 = 0.16 of it.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetLook, maxAngle * Time.deltaTime);

		} else if (lockTarget) {
			foreach (string tag in enemyTags) {
				target = GameObject.FindGameObjectWithTag(tag);
				if (target) {
					selfLocated = true;
					break;
				}
			}
		}
	}
	
	void OnGUI () {
		if (target && selfLocated && lockedTexture) {

			if (Vector3.Dot(owner.forward, target.transform.position - owner.position) > 0) {
					
					Vector3 drawPos = Camera.main.WorldToScreenPoint (target.transform.position);
					Rect drawArea = new Rect(0, 0, Screen.width, Screen.height);
					if (drawArea.Contains(drawPos)) {
						float distance = Vector3.Distance(owner.position, target.transform.position);
						if (distance > lockDistance)
							distance = lockDistance;
						
						// The marker scales from 0.1 at lockDistance or more to 0.55 at zero
						// distance, e.g. half of lockDistance gives 0.325.
						float percent = (lockDistance - distance) / (lockDistance*2f) * .9f + .1f;
						// GUI rects measure y from the top and screen points from the bottom,
						// hence Screen.height minus y.
						GUI.DrawTexture(new Rect(drawPos.x - lockedTexture.width * percent / 2f, Screen.height - drawPos.y- lockedTexture.height * percent/2f, lockedTexture.width * percent, lockedTexture.height * percent), lockedTexture);
						
					}
			}
		}
	}
}
