using UnityEngine;

public class GameOver_script : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Space reloads the scene whenever this object is active.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            GameManager_script.current.RestartGame();
        }
    }
}
