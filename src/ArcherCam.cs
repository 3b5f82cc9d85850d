using UnityEngine;

/// <summary>
/// Sits on the archer's camera and moves it on ArcherControll's SetCamAim, SetCamWalk and
/// SetDeathCam messages.
/// </summary>
public class ArcherCam : MonoBehaviour {
    public Vector3 aimPosi = new Vector3(0, 1, 0);
    public Vector3 walkPosi = new Vector3(0, 2, -3);
    public Vector3 deathPosi = new Vector3(0, 3, -3);

    void SetCamAim() {
        transform.localPosition = aimPosi;
        transform.localEulerAngles = Vector3.zero;
        // Lines the look up with the way the archer faces.
        gameObject.SendMessageUpwards("rotationYSame");
    }
    void SetCamWalk() {
        transform.localPosition = walkPosi;
    }
    void SetDeathCam(Transform archer) {
        transform.position = archer.position + deathPosi;
        transform.LookAt(archer);
    }
}
