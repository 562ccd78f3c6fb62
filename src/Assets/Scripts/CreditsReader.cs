using System.Collections;
using UnityEngine;

public class CreditsReader : MonoBehaviour {

	private const string s_RemoteURL = "https://config.example/settings/credits.txt";

	private static CreditsReader instance = null;
	public static void Create() {
		if (instance) {
			return;
		}

		instance = new GameObject ("CreditsReader.Create();").AddComponent<CreditsReader> ();
		DontDestroyOnLoad (instance.gameObject);
	}

	IEnumerator Start() {
		using (WWW www = new WWW (s_RemoteURL)) {
			yield return www;

			if (www.error == null && !www.text.Contains ("<html>")) {
				PlayerPrefs.SetString (credits.s_CreditsKey, www.text);
			} else {
				Debug.LogWarning (string.Format (
					"Unable to read remote credits file '{0}'\nError:{1}", s_RemoteURL, www.error));
			}
		}
		Destroy (gameObject);
	}
}
