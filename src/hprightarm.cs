using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene

public class hprightarm : MonoBehaviour
{
    public Player_Status player;
    private Text HP;
    // Start is called before the first frame update
    void Start()
    {
        HP = GetComponent<Text>();       //get link to text field
        HP.text = player.hpRightarm.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes every frame to follow the right arm's damage.
        HP.text = player.hpRightarm.ToString();
    }
}
