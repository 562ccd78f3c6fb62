using UnityEngine;

// In the editor, F12 saves a screenshot named PREFIX_N.png; a player attaches nothing.
public class EditorScreenshotTaker : MonoBehaviour {
    private string prefix;
    private int count;

    public static void PossiblyAttach(string prefix) {
        if (Application.isEditor) {
            var est = new GameObject("EditorScreenshotTaker").AddComponent<EditorScreenshotTaker>();
            est.prefix = prefix;
            DontDestroyOnLoad(est.gameObject);
        }
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.F12)) {
            ScreenCapture.CaptureScreenshot(string.Format("{0}_{1}.png", prefix, count++));
        }
    }
}
