/*
 * Each physics step sets the player's velocity from the input axes times speed, then clamps the
 * position to the Boundary rectangle. Pressing Space restarts the shout object.
 */
using UnityEngine;

[System.Serializable]

public class Boundary
{
    public float xMin, xMax, yMin, yMax;
}

public class Player_script : MonoBehaviour
{
    public Boundary boundary;
    public float speed;
    public GameObject playerShout;

    private Rigidbody2D rb2D;
    private float moveHorizontal;
    private float moveVertical;

    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Turning the shout off first means a press re-enables it even while it is still
            // active.
            playerShout.SetActive(false);
            playerShout.SetActive(true);
        }
    }

    private void FixedUpdate()
    {
        Move();
    }

    private void Move()
    {
        moveHorizontal = Input.GetAxis("Horizontal");
        moveVertical = Input.GetAxis("Vertical");

        rb2D.velocity = new Vector2(moveHorizontal, moveVertical) * speed;

        // Clamping runs every step, keeping the body inside the Boundary box.
        rb2D.position = new Vector2(Mathf.Clamp(rb2D.position.x, boundary.xMin, boundary.xMax), Mathf.Clamp(rb2D.position.y, boundary.yMin, boundary.yMax));
    }
}
