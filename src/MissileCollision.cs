/*
 * When this object hits anything tagged Ground, the game-over flag is raised, two particle effects
 * and an explosion sound are spawned at its position, and the object removes itself.
 */
using UnityEngine;

public class MissileCollision : MonoBehaviour {

    public GameObject particle;
    public GameObject particle2;

	public GameObject soundexplode;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Ground")
        {
            General.gameover = true;
            GameObject particleOBJ = (GameObject)Object.Instantiate(particle, transform.position, Quaternion.identity);
            // The effects are destroyed after 2 seconds and the sound after 6 so it can finish
            // playing; the missile itself goes after 0.1 seconds.
            Destroy(particleOBJ, 2.0f);
            GameObject particle2OBJ = (GameObject)Object.Instantiate(particle2, transform.position, Quaternion.identity);
            Destroy(particle2OBJ, 2.0f);
			GameObject soundOBJ = (GameObject)Object.Instantiate(soundexplode, transform.position, Quaternion.identity);
            Destroy(soundOBJ, 6.0f);
            Destroy(gameObject, 0.1f);
        }
    }
}
