/*
 * Holds the player's attack, health and point values, which pick_up writes, and each frame mirrors
 * the two arm health values onto the two arm objects. An arm is shown while its health is positive
 * and hidden otherwise. When hp reaches zero it loads the scene at build index 5 and destroys the
 * player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_Status : MonoBehaviour
{
    public float attackLeft;
    public float attackRight;
    public float hp;
    public float points;
    public float hpLeftarm;
    public float hpRightarm;
    public float hpBody;
    public GameObject la;
    public GameObject ra;
    public bool lat;
    public bool rat;


    // Start is called before the first frame update
    public Rigidbody rb;
    void Start()
    {
        lat = false;
        rat = false;
        la.SetActive(false);
        ra.SetActive(false);
        rb = GetComponent<Rigidbody>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if(hp <= 0)
        {
            SceneManager.LoadScene(5);
            Destroy(gameObject);
        }

        // The lat flag keeps an arm that is already shown from being re-activated every frame.
        if(hpLeftarm > 0 && !lat)
        {
            lat = true;
            la.SetActive(true);
        }
        else if (hpLeftarm <= 0)
        {
            lat = false;
            la.SetActive(false);
        }

        if (hpRightarm > 0 && !rat)
        {
            rat = true;
            ra.SetActive(true);
        }
        else if (hpRightarm <= 0)
        {
            rat = false;
            ra.SetActive(false);
        }
    }
}
