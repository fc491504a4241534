using UnityEngine;

public class GameSpawner_script : MonoBehaviour
{
    public GameObject[] friendShip;
    // Start is called before the first frame update
    void Start()
    {
        // Keep 99 equal to the score that ends the game.
        for (int i = 0; i < 99; i++)
        {
            // The integer overload excludes the maximum, so coordinates are whole numbers from -40
            // to 39.
            Vector2 randomPos = new Vector2(Random.Range(-40,40),Random.Range(-40,40));
            GameObject newgameobj = Instantiate(friendShip[Random.Range(0, friendShip.Length)], randomPos, Quaternion.identity);
            newgameobj.transform.SetParent(this.gameObject.transform);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
