/*
 * Each frame shows the name and description of the player's selected weapon, with font sizes
 * scaled to screen width; Escape loads the Menu scene.
 */
using UnityEngine;

public class DemoGui : MonoBehaviour
{
	public GUIText weapon;
	public GUIText description;
	public GUIText animText;
	int weaponNumber;
	WeaponController controller;
	int index;

	void Start () 
	{	
		// Integer division: a 1280-wide screen gives 4, so the weapon text is 32 and the
		// description 20.
		int pixelsPerPoint = Screen.width/320;
		controller = GameObject.FindGameObjectWithTag("Player").GetComponent<WeaponController>();
		animText.text = Strings.animNote;
		weapon.fontSize = 8*pixelsPerPoint;
		description.fontSize = 5*pixelsPerPoint;
		animText.fontSize = 4*pixelsPerPoint;
	}
	
	void Update () 
	{
		index = controller.GetIndex();
		if(controller){
			weapon.text = controller.weapons[index].name;
			description.text = Strings.weaponDesc[index];
		}
		if (Input.GetKeyUp(KeyCode.Escape))
				Application.LoadLevel("Menu");
	}

}
