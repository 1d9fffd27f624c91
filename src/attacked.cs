using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Enemy hitbox whose parent object is the whole enemy; it takes weapon hits and damages the player
/// on contact.
/// </summary>
public class attacked : MonoBehaviour
{
    public float LifePoints;
    private float insLife;
    public Player_Status Player;
    public Object prefab;

    // Start is called before the first frame update
    void Start()
    {
        try //this will find the player so we can add points to their game.
        {//its just a safety measure so it doesnt crash in case we cant find the game
            Player = GameObject.Find("Player").GetComponent<Player_Status>();
        }
        catch (System.Exception)
        { }
       
        
        // Integer overload, so life is a whole number from 4 to 14, since the upper bound is
        // excluded.
        LifePoints = Random.Range(4, 15); //this is where the lifepoint of the enemy are determined at random


        // Keeps the starting life so the kill reward equals it, e.g. 9 life gives 9 points.
        insLife = LifePoints;
    }

    // Update is called once per frame
    void Update()
    {
        if (LifePoints <= 0)
        { //this is what we use to kill the enemy , its just a manual if this is false it gets destroyed
            //if the player kills this it gives the player points
            Player.points += insLife;
            // Range(1, 10) yields 1 to 9, so values 6 to 9 drop the prefab: a 4 in 9 chance.
            if (Random.Range(1, 10) > 5)
            {//here we are the chance to create a gun for the player if the nenmy is killed this drops
                // Loaded from a Resources folder, so the drop works in a built game too.
                prefab = Resources.Load("Prefabs/ArmTest", typeof(GameObject)); //this prefab
               Instantiate(prefab, new Vector3(transform.position.x, 1.5f, transform.position.z), Quaternion.identity);
            }

            // Frees a slot in the spawner's count so it can go on spawning up to its cap.
            GameObject.Find("Spawner").GetComponent<EnemySpawn>().curenm--;
            // Destroys the parent, which removes this hitbox together with the rest of the enemy.
            Destroy(transform.parent.gameObject);

        }
    }

   

    private void OnTriggerEnter(Collider other)
    {

        // Each axis gets +1 or -1 with even odds, so knockback goes to one of four diagonals.
        int rollX = Random.Range(0, 10);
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
        if (other.CompareTag("weapon")) // this is the hit box , triggers when the player hits the enemy
        {
            Debug.Log(LifePoints);
            // Damage is the sum of both arm attacks, the same sum attackui shows.
            LifePoints = LifePoints - Player.attackLeft - Player.attackRight;//here we take damage

             GetComponentInParent<Rigidbody>().AddForce(new Vector3(400*directionX,0,400*directionZ)) ; //knockback

            // With isTrigger off, OnTriggerEnter no longer fires, so further hits are ignored
            // until Wait turns it back on.
            GetComponent<Collider>().isTrigger = false; //this is how we use the immunity frames

            StartCoroutine(Wait());
        }

        if (other.CompareTag("Player")) //if the player recives a hit , the enemy deals damage
        {
            Player.rb.AddForce(new Vector3(400 * directionX, 0, 400 * directionZ)); //knockback
            // A raised arm takes 4 and the body 1; lat is checked first, so it wins when both are
            // set. Unguarded, the body takes 5.
            if (Player.lat)
            {
                Player.hpLeftarm -= 4;
                Player.hp -= 1;
            }
            else if (Player.rat)
            {
                Player.hpRightarm -= 4;
                Player.hp -= 1;
            }
            else
            {
                Player.hp -= 5;
            }
        }


    }

   

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f); //immunity frames
        GetComponent<Collider>().isTrigger = true;//hit can triggers again
    }
}
