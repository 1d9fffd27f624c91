/*
 * Moves the object by the vertical and horizontal input axes each frame, at double speed while
 * Fire1 is held and the linked stamina has more than zero left. While Fire1 is released, stamina
 * rises by the frame's elapsed seconds toward its maximum.
 */
using UnityEngine;

public class Player_Movement : MonoBehaviour
{
    private float actualspeed;
    [SerializeField] public float speed = 1f;
    public bool isRunning = false;
    public stamina stamina;

    void Start()
    {
        actualspeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared every frame, so running lasts only while the test below passes.
        isRunning = false;
        if (Input.GetButton("Fire1") && stamina.stamin > 0)
        {
            isRunning = true;
        }
        else if (stamina.stamin < stamina.maxstamin && !Input.GetButton("Fire1"))
        {
            stamina.stamin += Time.deltaTime;
        }
        


        if(isRunning)
        {
            actualspeed = speed * 2;
        }
        else
        {
            actualspeed = speed;
        }


        float forward = Input.GetAxis("Vertical") * actualspeed;
        float sideway = Input.GetAxis("Horizontal") * actualspeed;

        transform.Translate(sideway, 0, forward);
    }

    

}
