// Stand-in for Unity's navigation agent: the host moves it; no path is ever pending.
namespace UnityEngine.AI;

public class NavMeshAgent : Component
{
	public bool isStopped, pathPending;
	public Vector3 destination;
	public float speed;
	public float remainingDistance => Vector3.Distance(transform.position, destination);
}
