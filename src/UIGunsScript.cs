/*
 * Draws an image of the weapon the player currently holds, at a fixed position, during every GUI
 * pass. Start finds the PlayerWeapons component once, and OnGUI reads its currentWeapon index each
 * pass to pick one of nine textures.
 */
using UnityEngine;

public class UIGunsScript : MonoBehaviour {

	public Texture 	 CZ_65,
					 MP6K,
					 Wader,
					 G_36,
					 HeavyScar,
					 AR_57,
					 AKG_468,
					 Hamr_69,
					 M4_A1;

	public PlayerWeapons playerWeapons;
	public float x1, x2;
	

	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no active object has this name, and GetComponent then
		// throws here.
		playerWeapons = GameObject.Find("FPS_Weapons").GetComponent<PlayerWeapons>();
	}
	
	void OnGUI(){
		ScaleController.setGUIScale();
		// Indices 0 to 8 each get their own texture and rectangle, and any other value draws
		// nothing. ScaleToFit keeps the texture's aspect ratio inside the rectangle, and true
		// turns on alpha blending.
		if(playerWeapons.currentWeapon == 0){
			GUI.DrawTexture (new Rect (1063.18f, 13.58f , 197, 110), CZ_65, ScaleMode.ScaleToFit,  true);
		}
		
		else if(playerWeapons.currentWeapon == 1){
			GUI.DrawTexture (new Rect (1063.18f, 13.58f, 197, 110), MP6K, ScaleMode.ScaleToFit,  true);
		}
		else if(playerWeapons.currentWeapon == 2){
			GUI.DrawTexture (new Rect(1076.22f, -11.16f , 197, 110), Wader, ScaleMode.ScaleToFit, true);
		}
		else if(playerWeapons.currentWeapon == 3){
			GUI.DrawTexture (new Rect(1074.4f, 0 , 197, 88), G_36, ScaleMode.ScaleToFit,  true);
		}
		
		else if(playerWeapons.currentWeapon == 4){
			// This rectangle is 250 wide instead of 197, and it starts further left at x 1025.22.
			GUI.DrawTexture (new Rect(1025.22f, -11.83f, 250, 110), HeavyScar, ScaleMode.ScaleToFit, true);
		}
		
		else if(playerWeapons.currentWeapon == 5){
			GUI.DrawTexture (new Rect(1071.28f, 0 , 197, 110), AR_57, ScaleMode.ScaleToFit,  true);
		}
		
		else if(playerWeapons.currentWeapon == 6){
			GUI.DrawTexture (new Rect(1024.48f, -11 , 250, 110), AKG_468, ScaleMode.ScaleToFit,  true);
		}
		else if(playerWeapons.currentWeapon == 7){
			GUI.DrawTexture (new Rect (1054.3f, -12.77f, 197, 110), Hamr_69, ScaleMode.ScaleToFit,  true);
		}
		
		else if(playerWeapons.currentWeapon == 8){
			GUI.DrawTexture (new Rect(1074.56f, -11.69f , 197, 110), M4_A1, ScaleMode.ScaleToFit,  true);
		}
	}
	
}
