using UnityEngine;

/// <summary>
/// The arrow that Player and PlayerAttack spawn at their fire position.
/// </summary>
public class Arrow : MonoBehaviour
{
}
