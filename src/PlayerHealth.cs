/*
 * Subtracts damage from the shared GameManager health, asks it to check for game over, and plays
 * the hit sound.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{

	private AudioSource audioSource;

    private void Awake (){

        audioSource = GetComponent<AudioSource>();
        
    }




    public void SetDamage(int damage){

    	if (GameManager.instance.playerHealth > 0f) {
    		GameManager.instance.playerHealth -= damage;
	    	GameManager.instance.CheckForGameOver();
			audioSource.Play();
    	}
    }


}
