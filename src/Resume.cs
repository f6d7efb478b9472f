/*
 * Removes this object on load once the viewed preference equals 1.
 */
using UnityEngine;

public class Resume : MonoBehaviour
{

	void Awake()
	{
		if (PlayerPrefs.GetInt ("viewed") == 1) {
			Destroy (this.gameObject);
		}
	}
}
