using UnityEngine;
using UnityEngine.SceneManagement;

public class loader : MonoBehaviour
{
    float tarTime = 3;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Time.time counts from game start, so this loads build index 1 once 3 seconds have passed
        // since launch.
        if(Time.time >= tarTime)
        {
            SceneManager.LoadScene(1);
        }
    }
}
