/*
 * Turns this object with touch drags. Update skips all input while Time.timeScale is 0, and
 * MouseLookFps follows one finger that touched down in the upper two-thirds of the screen, turning
 * its movement each frame into yaw and clamped pitch. The same tracking sets the Fire_Btn flags
 * and a tap count. Start sets sensitivity from the senstivityValue pref, replacing the 1 set in
 * Awake.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -60F;
    public float maximumX = 60F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    float rotationY = 0F;
    /// <summary>
    /// Starting yaw of 180 degrees; rotationLocal can replace it.
    /// </summary>
    float rotationX = 180;
    private int lastFingerId = -1;
    private float tapTimeDelta = 0.3f;   //Time allowed between two taps
    private float Swidth;
    private float Sheight;
    private Vector2 ratio;
    public ArcherControll a_Cntrl;

    public CNAbstractController MovementJoystick;
    float fingerDownTime = 0f;
    int tapCount = 0;
    float tapTimeWindow = 0;
    Rect touchZoneMouse;
    bool touchPad;
    bool Fire_Btn;
    bool Fire_Btn_down;
    Vector2 touch_Pos;
    void Awake() {
        a_Cntrl.mouseAim = true;





        Swidth = 1280;
        Sheight = 800;
        ratio.x = Screen.width / Swidth;
        ratio.y = Screen.height / Sheight;
        sensitivityX = 1;
        sensitivityY = 1;
        // The touch zone is the top two-thirds of the screen in top-origin coordinates; e.g. an
        // 800-high screen covers y from 0 to about 533.
        touchZoneMouse = new Rect(0, 0, Screen.width, Screen.height / 1.5f);
    }
    void OnGUI() {
    }
    public void rotationLocal(float posi) {

        rotationX = posi;
    }
    void Update() {
        if (Time.timeScale == 0)
            return;

        MouseLookFps();
    }
    // Use this for initialization
    void Start() {
        float senVal = PlayerPrefs.GetFloat("senstivityValue", 1);
        sensitivityX = senVal;
        sensitivityY = senVal;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
    void MouseLookFps() {
        int count = Input.touchCount;
        for (int i = 0; i < count; i++) {

            Touch t = Input.GetTouch(i);

            bool isTouchZone = false;
            Vector2 touchPos = t.position;
            // Unity measures touch y from the bottom, so it is flipped to match the top-origin
            // Rect.
            touchPos.y = Screen.height - touchPos.y;

            if (touchZoneMouse.Contains(touchPos)) {
                isTouchZone = true;
            }
            if (isTouchZone) {
                // A finger other than the tracked one becomes the tracked one. If it comes inside
                // the tap window the tap count grows; otherwise a new window of tapTimeDelta
                // starts at count 1.
                if (lastFingerId == -1 || lastFingerId != t.fingerId) {
                    lastFingerId = t.fingerId;
                    if (tapTimeWindow > 0) {
                        tapCount++;
                    }
                    else {
                        tapCount = 1;
                        tapTimeWindow = tapTimeDelta;
                    }



                    if (t.phase == TouchPhase.Began) {


                        Fire_Btn_down = true;
                    }


                }
                else
                    Fire_Btn_down = false;
            }
            else
                Fire_Btn_down = false;


            // Only the tracked finger turns the view; ending or cancelling it clears both fire
            // flags and frees the slot for the next touch.
            if (lastFingerId == t.fingerId) {

                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
                    Fire_Btn = false; Fire_Btn_down = false;

                    lastFingerId = -1;
                }

                else { Fire_Btn = true; }

                // Mouse-Look

                if (axes == RotationAxes.MouseXAndY) {
                    // A drag to the right adds yaw and an upward drag lowers the pitch, which is
                    // clamped to ±60 by default; e.g. a delta of (10, 5) at sensitivity 1 adds 10
                    // to yaw and takes 5 from pitch.
                    rotationX += t.deltaPosition.x * sensitivityX;
                    rotationY += t.deltaPosition.y * sensitivityY * (-1);
                    rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                    transform.localEulerAngles = new Vector3(rotationY, rotationX, 0);
                }
                else if (axes == RotationAxes.MouseX) {
                    // MouseX mode rotates step by step and does not update rotationX.
                    transform.Rotate(0, t.deltaPosition.x * sensitivityX, 0);
                }
                else {
                    rotationY += t.deltaPosition.y * sensitivityY;
                    rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                    transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
                }
            }
        }
    }
}
