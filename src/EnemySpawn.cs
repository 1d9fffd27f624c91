using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Keeps at most 75 enemies alive, counting up on spawn and down when attacked destroys one.
/// </summary>
public class EnemySpawn : MonoBehaviour
{
   
    public int curenm = 0;
    private int maxenm = 75;
    private float timeleft = 1.0f;
    public Object pref;
    // Start is called before the first frame update
    void Start()
    {
        pref = Resources.Load("Prefabs/New Prefabs/Enemy", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        // Every second a coroutine is started that spawns one enemy half a second later.
        timeleft -= Time.deltaTime; //we have a one second delay before we spawn another group of enemies
        if (timeleft <= 0.0f) 
        {
            StartCoroutine(Wait());
            timeleft = 1;
        }
    }
    IEnumerator Wait()
    {
        // The cap is checked before the 0.5 s wait, so coroutines already waiting can still spawn
        // and push the count a little past 75.
        if (curenm < maxenm) //if there are less the enenmies than the determined amout we spwan new ones
        {
            yield return new WaitForSeconds(0.5f); //spawn rate of 0.5 sec per enemy
            Instantiate(pref, new Vector3(Random.Range(-63f, 128f), 1.5f, Random.Range(-55f, 38f)), Quaternion.identity); //spawn the enemy
            curenm++; // increment the current num of enemies in game
            
            
        }
    }
}
