/*
 * Fires an arrow automatically every fireRate seconds at firePosition with its rotation,
 * triggering the Attack animation only while grounded.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour {

    public Arrow arrow;
    public float fireRate;
    public Transform firePosition;

    private Player player;

    private float canIFire;
    private bool _canIFire;
    
    private void Awake(){
    	player = GetComponent<Player>();
        canIFire = fireRate;
    }

	void Update () {

        canIFire -= Time.deltaTime;

        // The shot fires even in the air; only the animation depends on Ground.
        if (canIFire < 0f){
            if (player.GetComponent<Animator>().GetBool("Ground") == true) {
                player.GetComponent<Animator>().SetTrigger("Attack");
            }
            canIFire = fireRate;
            Fire();

        }


	}

    private void Fire(){
        Instantiate(arrow, firePosition.position, firePosition.rotation);
    }
}
