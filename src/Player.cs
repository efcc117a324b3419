/*
 * Moves the player from horizontal input and jumps on Space while grounded. Collisions and
 * triggers, matched by tag or object name, switch scenes, show objects or pause time. The
 * collision handler and Update share isGrounded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    Rigidbody2D rb;
    SpriteRenderer playerSprite;
    bool isGrounded;
    Animator playerAnimator;
    float movement = 10f;
    float speed = 10f;
    float jumpSpeed = 1000f;
    public AudioSource walkSound;
    public AudioSource jumpSound;
    public GameObject mainCamera;
    public GameObject box;
    public GameObject nextLevel;
    public GameObject level1Dialog;
    public GameObject nextLevelPanel;
    public bool facingright;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
        playerSprite = GetComponent<SpriteRenderer>();
        isGrounded = true;
        SceneManager.LoadScene("Progress", LoadSceneMode.Additive);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ground")
        {
            isGrounded = true;
        }
        else
        {
            // Touching anything not tagged Ground, even a wall mid-air, blocks jumping until the
            // next Ground contact.
            isGrounded = false;
        }
        if (other.gameObject.tag == "Trap")
        {
            SceneManager.LoadScene("Level1CutScene");
            print("youlose");
        }
    }
    void Update()
    {
        movement = Input.GetAxis("Horizontal");
        // x velocity is the axis value times 10, so full input gives 10 units per second. y is
        // kept so gravity and jumps carry on.
        rb.velocity = new Vector2(movement * speed, rb.velocity.y);
        Flip(movement);
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded == true)
        {
            rb.AddForce(transform.up * jumpSpeed);
            // Cleared at once so a second Space press cannot add force before landing.
            isGrounded = false;
        }       
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Box passed Collider")
        {
            box.SetActive(true);
            level1Dialog.SetActive(true);
            SceneManager.LoadScene("Level1CutScene");


        }
        if (other.gameObject.name == "EndGame")
        {
            Destroy(Camera.main);
        }
        if (other.gameObject.name == "NextLevel")
        {
            nextLevelPanel.SetActive(true);
            // timeScale is global and persists across scene loads, so physics stays frozen until
            // it is set back.
            Time.timeScale = 0;
        }
    }
   private void Flip (float movement)
    {
        // Flips only when the input sign disagrees with facingright. For example, movement -1 with
        // facingright false sets it true and toggles flipX. Movement 0 changes nothing.
        if ((movement < 0 && !facingright)||(movement > 0 && facingright))
        {
            facingright = !facingright;
            playerSprite.flipX =! playerSprite.flipX;
        }
    }

 
}
