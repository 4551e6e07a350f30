using UnityEngine;

public class nigeruchanFLG1 : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance in the scene.
	/// </summary>
	public static bool atariFLG = false;
	public static bool nigeFLG = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
