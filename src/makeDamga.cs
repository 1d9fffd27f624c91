using UnityEngine;

public class makeDamga : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only logs a hit on EnemyBody; it deals no damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("EnemyBody"))
        {
            Debug.Log("HIT");
        }
    }
}
