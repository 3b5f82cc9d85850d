using UnityEngine;

/// <summary>
/// The archer's fire control and arrow spawn point. The fire button shows while its Spawn_hit
/// object is active; ArcherControll calls Throw_Arrow from the Shoot state's animation event.
/// </summary>
public class SpawnScript : MonoBehaviour {
    public bool isArrowThrown;
    public GameObject ArrowPrefab;
    public GameObject arrow;
    public GUIStyle FireBtn;
    GameControllerAnimal cntrol;
    private float native_width = 1280;
    private float native_height = 800;

    void Start() {
        cntrol = GameObject.FindWithTag("Controller").GetComponent<GameControllerAnimal>();
    }

    void OnGUI() {
        Vector2 ratio = new Vector2(Screen.width / native_width, Screen.height / native_height);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
        // ArcherControll clears the flag again unless the archer is in its aim loop.
        if (GUI.Button(new Rect(1110, 600, 150, 150), string.Empty, FireBtn)) {
            isArrowThrown = true;
        }
    }

    public void Throw_Arrow() {
        arrow = (GameObject)Instantiate(ArrowPrefab, transform.position, transform.rotation);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1000)) {
            arrow.GetComponent<AutoDestroy>().hitp(hit);
        }
        cntrol.ArrowSoundThrow();
    }
}
