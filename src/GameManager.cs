using UnityEngine;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;

    // idle comes first, so the game waits for the Ready tap.
    public enum GameState { idle, ready, play }
    public enum FaceState { left, right, down, up }

    public GameState gameState;
    public FaceState faceState;
    public bool isLive = true;
    public bool playMood = true;
    public float playerHealth = 100f;

    private void Awake(){
        instance = this;
    }

    void Update () {
        // The frame after the Ready tap, play starts.
        if (gameState == GameState.ready)
            gameState = GameState.play;
    }

    public void CheckForGameOver(){
        if (playerHealth <= 0f)
            isLive = false;
    }
}
