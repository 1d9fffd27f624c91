/*
 * Walks an enemy between two random waypoints until the player enters its trigger, then moves it
 * straight at the player from then on. Each frame WaypointWalk stores the offset to the current
 * waypoint and advances the index, and move steps along that stored offset, so they must run in
 * that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class enemy_Movement : MonoBehaviour
{
    private List<Vector3> waypointPositions = new List<Vector3>();
    [SerializeField] public float speed = 4f;
    private int currentWaypoint = 0;
    private Vector3 moveDirection = Vector3.zero;
    private Vector3 targetPositionDelta = Vector3.zero;
    private bool followPlayer = false;
    private Transform target;
    public bool isBoss;
    void Start()
    {
        try
        {
            target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        }
        catch{}

        // Bosses get no waypoints, so indexing in WaypointWalk throws and the catch in Update
        // leaves them standing until they start following.
        if (!isBoss)
        {
            waypointPositions.Add(new Vector3(Random.Range(-63f, 128f), 1.5f, Random.Range(-55f, 38f)));
            waypointPositions.Add(new Vector3(Random.Range(-63f, 128f), 1.5f, Random.Range(-55f, 38f)));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (followPlayer)
        {
            try
            {
                transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
                
            }
            catch{}
        }
        else
        {
            try
            {
                WaypointWalk();
                move();
            }
            catch{}
        }
    }

    void WaypointWalk()
    {
        Vector3 targetPosition = waypointPositions[this.currentWaypoint];
        this.targetPositionDelta = targetPosition - transform.position;

        // Within one unit of the waypoint (squared distance 1), advance the index, wrapping to 0
        // after the last one.
        if (this.targetPositionDelta.sqrMagnitude <= 1f)
        {
            this.currentWaypoint++;

            if (this.currentWaypoint >= this.waypointPositions.Count)
            {
                this.currentWaypoint = 0;
            }

            
        }
            
    }

    void move()
    {
        // Normalizing keeps the speed the same however far away the waypoint is.
        moveDirection = this.targetPositionDelta.normalized * this.speed;
        transform.Translate(moveDirection * Time.deltaTime, Space.World);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Hahahaha");
            followPlayer = true;
        }
    }
}
