/*
 * Turns a Fire3 press and the current Horizontal and Vertical axes into directional hitboxes:
 * InputCheck sets flags in attacking, Update enables the matching child object, and Wait disables
 * all four hitbox children 0.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player_attack : MonoBehaviour
{
   
    /// <summary>
    /// One flag per direction: 0 positive horizontal, 1 negative horizontal, 2 positive vertical, 3
    /// negative vertical or no axis input; Update clears each flag once its child is enabled.
    /// </summary>
    bool[] attacking = new bool[4];
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (InputCheck())
        {
            // Several flags can be set in one frame, e.g. a diagonal press sets 0 and 2, enabling
            // two children and starting two Wait coroutines.
            if (attacking[0]) //these if statements control the directional hitboxes
            {
                transform.GetChild(5).gameObject.SetActive(true);
                StartCoroutine(Wait());
                attacking[0] = false;
            }
            if(attacking[1])
            {
                transform.GetChild(6).gameObject.SetActive(true);
                StartCoroutine(Wait());
                attacking[1] = false;
            }
            if(attacking[2])
            {
                transform.GetChild(8).gameObject.SetActive(true);
                StartCoroutine(Wait());
                attacking[2] = false;
            }
            if(attacking[3])
            {
                transform.GetChild(7).gameObject.SetActive(true);
                StartCoroutine(Wait());
                attacking[3] = false;
            }
            
        }
    }

    private bool InputCheck() //controls the player input for attacks
    {
        bool pressed = false;

        if (Input.GetButtonDown("Fire3") && Input.GetAxis("Horizontal") > 0)
        {
            pressed = true;
            attacking[0] = true;
        }
        if (Input.GetButtonDown("Fire3") && Input.GetAxis("Horizontal") < 0)
        {
            pressed = true;
            attacking[1] = true;
        }
        if (Input.GetButtonDown("Fire3") && Input.GetAxis("Vertical") > 0)
        {
            pressed = true;
            attacking[2] = true;
        }
        if (Input.GetButtonDown("Fire3") && Input.GetAxis("Vertical") < 0)
        {
            pressed = true;
            attacking[3] = true;
        }
        // With both axes at zero the press falls back to flag 3, the same child as a downward
        // attack.
        if (Input.GetButtonDown("Fire3") && Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical")==0)
        {
            pressed = true;
            attacking[3] = true;
        }
        return pressed;


    }

    /// <summary>
    /// Every Wait disables all four children, so an earlier coroutine can end a later attack before
    /// its own 0.3 seconds pass.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.3f);
        transform.GetChild(5).gameObject.SetActive(false);
        transform.GetChild(6).gameObject.SetActive(false);
        transform.GetChild(7).gameObject.SetActive(false);
        transform.GetChild(8).gameObject.SetActive(false);

    }
}
