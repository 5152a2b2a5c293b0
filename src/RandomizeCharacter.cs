/*
 * Gives each character a random skin texture and, unless dontRandomize is set, a random cap and
 * coat, then shows the matching objects.
 */
using UnityEngine;

public class RandomizeCharacter : MonoBehaviour {

    public Texture[] _textures;
    public Texture[] _coatTextures;
    public bool cap1;
    public bool cap2;
    public bool coat;
    public bool dontRandomize;
    public bool nogun;
    public SkinnedMeshRenderer _mat;
    public MeshRenderer _coat;
    public GameObject cap1Obj;
    public GameObject coatObj;
    public GameObject cap2Obj;
    void Start () {
        // Runs even when dontRandomize is set.
        _mat.material.mainTexture = _textures[Random.Range(0,_textures.Length)];
        if (!dontRandomize)
        {
            if (coat)
            {
                // Integer Random.Range excludes its upper bound, so only the first two coat
                // textures can be picked; this runs only if coat was already set before the roll
                // below.
                _coat.material.mainTexture = _coatTextures[Random.Range(0, 2)];
            }
            // Roll of 1 to 9: 5 to 9 adds cap1 and 7 to 9 adds coat; flags that are already true
            // stay true.
            int number = Random.Range(1, 10);
            if(number>4)
            {
                cap1 = true;
            }
            if (number > 6)
            {
                coat = true;
            }
        }
        // Objects are toggled only when cap1Obj is assigned, and cap2Obj is always hidden.
        if (cap1Obj != null)
        {
            cap1Obj.SetActive(cap1);
            cap2Obj.SetActive(false);
            coatObj.SetActive(coat);
        }
        if (nogun)
        {
            GetComponent<Animator>().SetBool("NoGun", true);
        }
	}
	
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.D))
        {
            GetComponent<Animator>().enabled = false;
        }
	}
    void SetIdleNumber()
    {
       // Values 0 to 9, since the upper bound is excluded.
       int randomNumber = Random.Range(0, 10);
       GetComponent<Animator>().SetInteger("IdleNumber",randomNumber);
    }
}
