/*
 * Pairs an integer damage amount with a direction, both fixed by the constructor.
 */
using UnityEngine;

public class DamageInfo
{
	public int damage;
	public Vector3 direction;
	
	public DamageInfo (int _damage, Vector3 _direction)
	{
		damage = _damage;
		direction = _direction;
	}
}
