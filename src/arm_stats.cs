using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class arm_stats : MonoBehaviour
{
    public float attackValue;
    public float hpValue;
    public String bodypart;
    public String range;
    void Start()
    {
        // The part stays solid for two seconds so it scatters physically, then becomes a trigger
        // so pick_up can fire.
        GetComponent<Collider>().isTrigger = false;

        // Integer Range excludes the maximum, so attack is 1–4 and hp is 5–29.
        attackValue = UnityEngine.Random.Range(1, 5);
        hpValue = Random.Range(5, 30);

        int pow1 = Random.Range(0, 10);
        int pow2 = Random.Range(0, 10);
        // Each horizontal axis gets a random sign, so the push lands in one of four diagonal
        // quadrants at 500–749 per axis.
        int pow1d = pow1 < 5 ? 1 : -1;
        int pow2d = pow2 < 5 ? 1 : -1;

        GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(500, 750) * pow1d, 0, Random.Range(500, 750) * pow2d));
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {

        yield return new WaitForSeconds(2);
        GetComponent<Collider>().isTrigger = true;

    }
}
