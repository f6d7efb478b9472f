/*
 * Clicking this object's collider switches the shared game state to ready.
 */
using UnityEngine;

public class Ready : MonoBehaviour
{

	public void OnMouseDown()
	{
		GameManager.instance.gameState = GameManager.GameState.ready;
	}
}
