using UnityEngine;

public class rotator : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Works out to 90 degrees per second about the y axis.
        transform.Rotate(new Vector3(0, 30, 0) * Time.deltaTime * 3);
        
    }
}
