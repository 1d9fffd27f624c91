using UnityEngine;

using UnityEngine.UI;    //needed to link with GUI elements in the scene


public class pointsview : MonoBehaviour
{

    public Player_Status player;
    private Text points;
    // Start is called before the first frame update
    void Start()
    {
        points = GetComponent<Text>();       //get link to text field
        points.text = player.points.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Points are a float, so fractional values would show here as they are.
        points.text= player.points.ToString();
    }
}
