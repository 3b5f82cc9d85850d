/*
 * Acts as a one-time hint trigger: when the Player-tagged object first enters, it passes its
 * message to the parent's ControlsTutorial and starts the fade-in. When the player leaves, it
 * starts the fade-out and destroys itself.
 */
using UnityEngine;

public class HintManagement : MonoBehaviour {
    public string message = string.Empty;
    private GameObject player;
    private bool used = false;
    private ControlsTutorial manager;

    void Awake() {
        player = GameObject.FindGameObjectWithTag("Player");
        manager = transform.parent.GetComponent<ControlsTutorial>();
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject == player && !used) {
            manager.setShowMsg(true);
            manager.setMessage(message);
            used = true;
        }
    }
    void OnTriggerExit(Collider other) {
        if (other.gameObject == player) {
            manager.setShowMsg(false);
            Destroy(gameObject);
        }
    }
}
