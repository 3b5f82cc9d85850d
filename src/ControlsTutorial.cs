/*
 * Shows a centered message that fades in while showMsg is set and fades out once it is cleared,
 * with other components supplying the text and the toggle through setShowMsg and setMessage;
 * Update separately locks and hides the cursor on a mouse click and releases it on Escape.
 */
using UnityEngine;

public class ControlsTutorial : MonoBehaviour {

    string message = string.Empty;

    bool showMsg;

    Rect textArea;

    private int w = 550;
    private int h = 100;

    GUIStyle style;
    Color textColor;

    void Awake() {

        style = new GUIStyle();
        style.alignment = TextAnchor.MiddleCenter;
        style.fontSize = 36;
        style.wordWrap = true;
        textColor = Color.white;
        textColor.a = 0;

        // Centers the box horizontally at the top edge, using the screen width read in Awake; e.g.
        // a 1280-wide screen gives x = (1280 - 550) / 2 = 365.
        textArea = new Rect((Screen.width - w) / 2, 0, w, h);
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) {
            Screen.lockCursor = true;
            Screen.showCursor = false;
        }
        if (Input.GetKeyDown("escape")) {
            Screen.lockCursor = false;
            Screen.showCursor = true;
        }
    }

    void OnGUI() {
        // OnGUI runs for several events a frame; the alpha steps on the repaint alone.
        bool repaint = Event.current.type == EventType.Repaint;
        if (showMsg) {
            if (textColor.a <= 1 && repaint) {
                textColor.a += 0.5f * Time.deltaTime;
            }
        } else if (textColor.a > 0 && repaint) {
            textColor.a -= 0.5f * Time.deltaTime;
        }
            style.normal.textColor = textColor;
            GUI.Label(textArea, message, style);
    }
    public void setShowMsg(bool show)
    {
        showMsg = show;
    }
    public void setMessage(string msg)
    {
        message = msg;
    }
}
