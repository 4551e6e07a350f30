/*
 * Moves the player forward in the head's facing direction while both Touch controllers are swung
 * hard and both index triggers are held. Speed scales with how hard they swing.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public GameObject CenterCamera;
    float speed = 1f;
    OVRInput.Controller LeftCon;
    OVRInput.Controller RightCon;
    // Start is called before the first frame update
    void Start()
    {
        LeftCon = OVRInput.Controller.LTouch;
        RightCon = OVRInput.Controller.RTouch;
    }

    // Update is called once per frame
    void Update()
    {
        float Length_L = OVRInput.GetLocalControllerAcceleration(LeftCon).magnitude;
        float Length_R = OVRInput.GetLocalControllerAcceleration(RightCon).magnitude;
        float Length_f = 5.0f;
        if (Length_L >= Length_f && Length_R >= Length_f &&
            OVRInput.Get(OVRInput.RawButton.LIndexTrigger) &&
            OVRInput.Get(OVRInput.RawButton.RIndexTrigger))
        {
            // Only the camera's yaw is kept, so looking up or down never tilts the movement off
            // the horizontal plane.
            float yRot = CenterCamera.transform.rotation.eulerAngles.y;
            //四元数
            Quaternion rot = Quaternion.Euler(0, yRot, 0);
            // Speed grows with the summed acceleration and is capped at 5. For example, a sum of
            // 20 gives 20 / 50 * 5 = 2 units per second.
            if (Length_L + Length_R > 50f)
            {
                speed = 5.0f;
            }
            else
            {
                speed = (Length_L + Length_R) / 50f * 5;
            }

            transform.position += rot * Vector3.forward * speed * Time.deltaTime;
        }
    }
}
