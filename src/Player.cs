/*
 * Moves the player from the Horizontal axis through a Rigidbody2D, jumps on Space while grounded
 * and flips the sprite to match direction. Collisions decide the grounded state, and touching a
 * Trap-tagged object loads Level1CutScene. Triggers are matched by object name to show the box and
 * dialog, destroy the main camera, or open the next-level panel and freeze time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    private Rigidbody2D rb;
    private float movement = 10;
    private float speed = 10;
    private float jumpSpeed = 1000;

    private SpriteRenderer playerSprite;
    private bool isGrounded;

    private Animator playerAnimator;

    public GameObject mainCamera;
    public GameObject box;
    public GameObject level1Dialog;
    public bool facingright;
    public AudioSource walkSound;
    public AudioSource jumpSound;

    public GameObject nextLevel;
    public GameObject nextLevelPanel;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
        playerSprite = GetComponent<SpriteRenderer>();
        isGrounded = true;

        SceneManager.LoadScene("Progress", LoadSceneMode.Additive);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Any collision that is not tagged Ground clears isGrounded, so touching another object
        // blocks jumping until Ground is touched again.
        if (other.gameObject.tag == "Ground")
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }

        if (other.gameObject.tag == "Trap")
        {
            SceneManager.LoadScene("Level1CutScene");
            print("youlose");
        }
        


    }
    
    // Update is called once per frame
    void Update()
    {
        movement = Input.GetAxis("Horizontal");
        // The vertical velocity is kept so gravity and jumps are not overwritten; an axis value of
        // 0.5 gives an x velocity of 5.
        rb.velocity = new Vector2(movement * speed, rb.velocity.y);
        
        Flip(movement);

        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            rb.AddForce(transform.up * jumpSpeed);
            // Cleared at once so a second jump can't start before the next Ground collision.
            isGrounded = false;
            
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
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
            // Setting timeScale to 0 stops physics and scaled time, and nothing here restores it.
            Time.timeScale = 0;
        }
    }

    void Flip(float movement)
    {
        // facingright becomes true after leftward input and false after rightward input, toggling
        // flipX each time. Zero input changes neither, and CameraController reads this flag.
        if (movement < 0 && facingright == false || movement > 0 && facingright == true)
        {
            facingright = !facingright;
            playerSprite.flipX = !playerSprite.flipX;
            
        }
    }

    
}
