/*
 * Follows the player at the camera's starting offset, closing a tenth of the remaining gap each
 * frame.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    public Transform player;
    Vector3 offset;
    void Start()
    {
        offset = transform.position - player.position;
    }

    void Update()
    {
        if(player != null)
        {
            transform.position = Vector3.Lerp(transform.position, player.position + offset, 0.1f);
        }
    }
}
