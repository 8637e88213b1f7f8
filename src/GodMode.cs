/*
 * Free-fly camera control. WASD moves along the object's facing in the horizontal plane, Shift and
 * Space move straight down and up, and holding the right mouse button turns yaw and pitch from
 * mouse movement. The static inst points to the most recently enabled or started instance.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GodMode : MonoBehaviour
{
    public static GodMode inst;
    public float speed = 10.0f;
    public float sensitivity = 5f;

    float rotationY;

    private void OnEnable()
    {
        // Set in OnEnable as well as Start, so inst is assigned in edit mode and again whenever
        // the component is re-enabled.
        inst = this;
    }
    // Use this for initialization
    void Start()
    {
        inst = this;
    }


    // Update is called once per frame
    void Update()
    {
        var move = Vector3.zero;

        if (Input.GetKey(KeyCode.W))
        {
            move += transform.forward;
        }

        if (Input.GetKey(KeyCode.A))
        {
            move -= transform.right;
        }

        if (Input.GetKey(KeyCode.S))
        {
            move -= transform.forward;
        }

        if (Input.GetKey(KeyCode.D))
        {
            move += transform.right;
        }

        // Dropping y keeps WASD movement level even when the camera is pitched; vertical motion
        // comes only from the two keys below.
        move.y = 0;

        if (Input.GetKey(KeyCode.LeftShift))
        {
            move += Vector3.down;
        }

        if (Input.GetKey(KeyCode.Space))
        {
            move += Vector3.up;
        }

        // Scaling by Time.deltaTime makes speed a rate in units per second, independent of frame
        // rate.
        transform.position += move * speed * Time.deltaTime;

        if (Input.GetMouseButton(1))
        {
            // Angles are read back each frame so turning continues from the current orientation,
            // and roll is forced to 0.
            float rotationX = transform.localEulerAngles.y;
            rotationY = transform.localEulerAngles.x;

            rotationX += Input.GetAxis("Mouse X") * sensitivity;
            // Mouse Y is subtracted because a positive x Euler angle tilts the view down, so
            // moving the mouse up pitches the view up.
            rotationY -= Input.GetAxis("Mouse Y") * sensitivity;

            transform.rotation = Quaternion.Euler(new Vector3(rotationY, rotationX, 0));
        }
    }
}
