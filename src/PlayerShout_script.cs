/*
 * Lets the shout object switch itself off through DeActivateGameObject.
 */
using UnityEngine;

public class PlayerShout_script : MonoBehaviour
{
    public void DeActivateGameObject()
    {
        gameObject.SetActive(false);
    }
}
