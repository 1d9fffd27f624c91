using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene

public class hpleftarm : MonoBehaviour
{
    public Player_Status player;
    private Text HP;
    // Start is called before the first frame update
    void Start()
    {
        HP = GetComponent<Text>();       //get link to text field
        HP.text = player.hpLeftarm.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes every frame to follow the left arm's damage.
        HP.text = player.hpLeftarm.ToString();
    }
}
