/*
 * Turns to face target on the horizontal plane only and shrinks its x scale as health falls,
 * activating the first destroy effect once HP divided by 10 reaches zero or below.
 */
using UnityEngine;

public class PowerLookAtPlayer : MonoBehaviour {

	float powerBar;

	public Transform target;

	public Health healthDamage;
	public GameObject[] destoryPartical;

	void Start(){

				}

	void Update()
	{
		Vector3 relativePos = target.position - transform.position;
		relativePos.y=0;


		transform.LookAt (transform.position + relativePos);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), 3 * Time.deltaTime);

				if(healthDamage.HP>=0)
				{
					// Example: HP 40 gives an x scale of 0.4; negative HP leaves the last scale in
					// place.
					transform.localScale=new Vector3(healthDamage.HP/100f,transform.localScale.y,transform.localScale.z);
					Debug.Log("Health Bar :"+healthDamage.HP);
				}
				if(healthDamage.HP/10<=0)
				{
					destoryPartical[0].SetActive(true);
				}
			}
}
