using UnityEngine;

public class doorlock : MonoBehaviour
{
    public Player_Status player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (player.points >= 25) { 
        // Removing the door object is what opens the way to the boss.
        Destroy(gameObject);
        }
    }
}
