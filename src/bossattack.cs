using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The boss takes a flat 99 extra damage per hit and starts endless spawning at half life.
/// </summary>
public class bossattack : MonoBehaviour
{

    public Object pref;//this is how we spawn a lot of enemies when the boss has half its life
    public float LifePoints;
    private float maxLifepoints;
    bool isHalf = false;
    public Player_Status Player;
    // Start is called before the first frame update
    void Start()
    {
        
        
         // LifePoints must be set in the Inspector, since the half-life check is based on this
         // saved value.
         maxLifepoints = LifePoints;//used to have access to the original value
    }

    // Update is called once per frame
    void Update()
    {
        // isHalf lets the endless spawn coroutine start only once.
        if (LifePoints <= maxLifepoints / 2 && !isHalf) //here we make the boss spawn a lot of enemies every 2 secs
        {
            isHalf = true;
            // Loaded from a Resources folder, as in EnemySpawn.
            pref = Resources.Load("Prefabs/New Prefabs/Enemy", typeof(GameObject));
            StartCoroutine(Wait());
        }
        
       if(LifePoints<=0) // this is how we kill the boss. Personally i cant believe this works
        {//for now this kills the boss , at the end this ends the game
            Player.points += 1000;
            
            // Build index 6 is the outro scene.
            SceneManager.LoadScene(6);
            Destroy(transform.parent.gameObject);
            
        }
    }


    private void OnTriggerEnter(Collider other)
    {// the exact same thing as the normal enemies , but we need to change a number
        int rollX = Random.Range(0, 10);//here
        int rollZ = Random.Range(0, 10);
        int directionX;
        if (rollX < 5)
        {
            directionX = 1;
        }
        else
        {
            directionX = -1;
        }

        int directionZ;
        if (rollZ < 5)
        {
            directionZ = 1;
        }
        else
        {
            directionZ = -1;
        }
        if (other.CompareTag("weapon"))
        {
            Debug.Log(LifePoints);
            // Net damage is both arm attacks plus 99, e.g. arms of 3 and 2 remove 104.
            LifePoints = LifePoints - Player.attackLeft - 100 - Player.attackRight + 1;//the player deals a lot of damage as long as hes has a good class pick
            //since we dont have a the aniamation for this but we needed more time to play the game , to not get bored too soon it takes more 
            //damage to kill the boss
           
        }

        if (other.CompareTag("Player"))
        {
            // Boss knockback is 500 per axis, against 400 for normal enemies.
            Player.rb.AddForce(new Vector3(500 * directionX, 0, 500 * directionZ));
            if (Player.lat)
            {
                // Here a raised arm takes 12 and the body 1; unguarded, the body takes 10.
                Player.hpLeftarm -= 12;
                Player.hp -= 1;
            }
            else if (Player.rat)
            {
                Player.hpRightarm -= 12;
                Player.hp -= 1;
            }
            else
            {
                Player.hp -= 10;
            }
        }


    }

    IEnumerator Wait()
    {
        // Spawns one enemy every 2 s until the boss is destroyed, and these bypass the spawner's
        // count.
        while(true)
        {
            yield return new WaitForSeconds(2f); //this is the spawn rate 
            Instantiate(pref, new Vector3(Random.Range(35f, 98f), 1.5f, Random.Range(-117f, -97f)), Quaternion.identity);
        }
        
    }

    /// <summary>
    /// Nothing in this class starts this coroutine.
    /// </summary>
    IEnumerator WaitTrigger()
    {
        yield return new WaitForSeconds(1f); //immunity frames that we couldnt use but we feel like this whouldnt be needed
        GetComponent<Collider>().isTrigger = true;
    }
}
