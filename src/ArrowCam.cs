using UnityEngine;

/// <summary>
/// Sits on the follow camera. CamValStart follows the arrow the archer just launched; CamValHit
/// holds the camera where it is once a far arrow reaches its animal.
/// </summary>
public class ArrowCam : MonoBehaviour {
    public float followDistance = 2.0f;
    Transform arrow;

    void CamValStart() {
        arrow = GameObject.FindGameObjectWithTag("Player").GetComponent<ArcherControll>().spawn.arrow.transform;
    }
    void CamValHit() {
        arrow = null;
    }
    void Update() {
        if (arrow) {
            transform.position = arrow.position - arrow.forward * followDistance;
            transform.LookAt(arrow);
        }
    }
}
