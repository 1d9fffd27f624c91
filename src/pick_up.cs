/*
 * Lets the player collect a body part by touching it. Arm parts fill the right slot if its attack
 * is below 2, else the left slot if its attack is below 2, else replace whichever arm the part's
 * health matches or beats. Body parts raise body health only when higher. Accepted parts are
 * destroyed, and rejected ones stay in the scene.
 */
using UnityEngine;
using Random = UnityEngine.Random;


public class pick_up : MonoBehaviour
{
   
    public arm_stats bodypart;
    public Player_Status Player;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player").GetComponent<Player_Status>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
            
           
            
              Debug.Log("hahah");
              if(bodypart.bodypart == "arm"){

                // The right arm takes the part whenever its attack is below 2, without comparing
                // the new part's values.
                if(Player.attackRight < 2){
                    Player.attackRight = bodypart.attackValue;
                    Player.hpRightarm = bodypart.hpValue;
                    // Adds 5 and then clamps. For example, hp 28 becomes 33 and is cut back to 30,
                    // while hp already at 30 or more is left unchanged.
                    if (Player.hp < 30){
                        Player.hp = Player.hp + 5;
                        if(Player.hp > 30){
                            Player.hp = 30;
                        }
                    }

                    Destroy(gameObject);
                }
                else if(Player.attackLeft < 2){
                    Player.attackLeft = bodypart.attackValue;
                    Player.hpLeftarm = bodypart.hpValue;
                    if (Player.hp < 30){
                        Player.hp = Player.hp + 5;
                        if(Player.hp > 30){
                            Player.hp = 30;
                        }
                    }
                    Destroy(gameObject);
                }
                else{
                    // Both attacks are 2 or more here. The left arm is tested first, so it wins
                    // when both arms qualify.
                    if(Player.hpLeftarm <= bodypart.hpValue){
                        Player.hpLeftarm = bodypart.hpValue;
                        Player.attackLeft = bodypart.attackValue;
                        if (Player.hp < 30){
                            Player.hp = Player.hp + 5;
                            if(Player.hp > 30){
                                Player.hp = 30;
                            }
                        }
                        Destroy(gameObject);
                    }
                    else if(Player.hpRightarm <= bodypart.hpValue){
                        Player.hpRightarm = bodypart.hpValue;
                        Player.attackRight = bodypart.attackValue;
                        if (Player.hp < 30){
                            Player.hp = Player.hp + 5;
                            if(Player.hp > 30){
                                Player.hp = 30;
                            }
                        }
                        Destroy(gameObject);
                    }
                    
                }
              }
              // A body part gives no hp, and an equal health value does not replace the current
              // one.
              if(bodypart.bodypart == "body"){
                if(Player.hpBody < bodypart.hpValue){
                    Player.hpBody = bodypart.hpValue;
                    Destroy(gameObject);
                }
              }
            
        }
    }
}
