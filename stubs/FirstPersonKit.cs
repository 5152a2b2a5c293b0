// Stand-in for the outside first-person player kit the zombie levels stand on: only the members the
// game's scripts use, holding the player's hit points, the current weapon and a character's death.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage(float damage) { hitPoints -= damage; }
}

public class PlayerWeapons : MonoBehaviour
{
	public int currentWeapon;
}

public class CharacterDamage : MonoBehaviour
{
	public bool isDead;
}
