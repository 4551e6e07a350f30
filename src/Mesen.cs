/*
 * Each frame records the main camera's position, and the animator's IK pass turns the character to
 * look at it, mostly with the head.
 */
using UnityEngine;

public class Mesen : MonoBehaviour
{
	Animator animator;
	Vector3 LookPos;
	private void Start()
	{
		animator = GetComponent<Animator>();
		LookPos = Camera.main.transform.position;
	}
	void Update()
	{
		LookPos = Camera.main.transform.position;
	}
	void OnAnimatorIK(int layerIndex)
	{
		animator.SetLookAtWeight(1.0f, 0.7f, 1.0f, 0.0f, 0.9f);
		animator.SetLookAtPosition(LookPos);
    }
}
