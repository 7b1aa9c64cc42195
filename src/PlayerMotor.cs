using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
public class PlayerMotor : MonoBehaviour
{
    NavMeshAgent agent;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();    
    }

    /// <summary>
    /// agent is set in Start, so a call before Start would reach a null agent.
    /// </summary>
    public void MoveToPoint(Vector3 point)
    {
        agent.SetDestination(point);
    }
}
