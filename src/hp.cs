using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene

public class hp : MonoBehaviour
{
    public Player_Status player;
    private Text HP;
    // Start is called before the first frame update
    void Start()
    {
        HP = GetComponent<Text>();       //get link to text field
        HP.text = player.hp.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes every frame, so changes made by enemy hits show at once.
        HP.text = player.hp.ToString();
    }
}
