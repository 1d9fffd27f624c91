using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene



public class bosslockedui : MonoBehaviour
{
    public Player_Status player;
    private Text boss;
    // Start is called before the first frame update
    void Start()
    {
        boss = GetComponent<Text>();       //get link to text field


    }

    // Update is called once per frame
    void Update()
    {

        // 25 points is the same threshold doorlock uses to open the boss door.
        if (player.points >= 25)
        {
            boss.text = "boss ready"; //here we have the UI let us know if we can proceed to the boss
            boss.color = Color.green;//also color change xD
        }
    }
}
