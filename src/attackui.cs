using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene

public class attackui : MonoBehaviour
{
    public Player_Status player;
    private Text attack;
    private float attackvalue;

    // Start is called before the first frame update
    void Start()
    {
        // Set in Start too, so the text is filled before the first frame is drawn.
        attackvalue = player.attackLeft + player.attackRight ;
        attack = GetComponent<Text>();       //get link to text field
        attack.text = attackvalue.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        attackvalue = player.attackLeft + player.attackRight;
        attack.text = attackvalue.ToString();
    }
}
