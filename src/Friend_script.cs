/*
 * A friend object counts hits from PlayerShout-tagged triggers and, once shoutsNeeded of them have
 * landed, shows its head object and moves toward the shout's transform every frame. While it
 * overlaps a Home-tagged trigger it fires the Animator's GotHome trigger; DestroyObj adds a point
 * through the game manager and removes the object.
 */
using UnityEngine;

public class Friend_script : MonoBehaviour
{
    public GameObject head;
    public float speed = 3;
    public float shoutsNeeded = 3;
    public float minDistance = 1;

    Transform target;
    bool follow = false;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (follow)
            FollowTarget();
    }

    void FollowTarget()
    {
        // Movement stops within minDistance of the target, so the friend halts close by.
        if (Vector2.Distance(transform.position, target.position) > minDistance)
        {
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }

    void GotHome()
    {
        GetComponent<Animator>().SetTrigger("GotHome");
    }

    void DestroyObj()
    {
        GameManager_script.current.UpdateScore();
        follow = false;
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Once following, further shouts no longer lower the counter.
        if (other.gameObject.tag == "PlayerShout" && follow == false)
        {
            shoutsNeeded -= 1;
            if (shoutsNeeded <= 0)
            {
                target = other.gameObject.transform;
                head.SetActive(true);
                follow = true;
            }
           
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Home")
        {
            GotHome();
        }
    }
}
