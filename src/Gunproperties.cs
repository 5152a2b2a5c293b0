/*
 * Per-gun settings; GameManager reads the magazine size and reload time from it.
 */
using UnityEngine;

[System.Serializable]
public class Gunproperties{

	public int _bulletsCount;
	public int _totalBullets;
	public float _reloadTIme;
	public float _maxScopeVal;
	public float _statbility;
	public float _range;
	public float zoomInDistance;
}
