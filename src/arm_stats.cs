/*
 * Gives a spawned body part random attack and health values and pushes it sideways in a random
 * direction. After two seconds its collider becomes a trigger, so pick_up's OnTriggerEnter can
 * fire.
 */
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
        GetComponent<Collider>().isTrigger = false;

        // Integer Range excludes its maximum, so attack is 1 to 4 and health 5 to 29.
        attackValue = Random.Range(1, 5);
        hpValue = Random.Range(5, 30);

        int rollX = Random.Range(0, 10);
        int rollZ = Random.Range(0, 10);
        int directionX = rollX < 5 ? 1 : -1;
        int directionZ = rollZ < 5 ? 1 : -1;

        GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(500, 750) * directionX, 0, Random.Range(500, 750) * directionZ));
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {

        yield return new WaitForSeconds(2);
        GetComponent<Collider>().isTrigger = true;

    }
}
