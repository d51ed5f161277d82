using UnityEngine;
using System.Collections;

/// <summary>
/// Types a message into its object's TextMesh, one letter every 0.05 s.
/// </summary>
public class TextRenderer : MonoBehaviour {
	public void RemoteAnimateText(string message) {
		StartCoroutine(AnimateText(message));
	}

	IEnumerator AnimateText(string message) {
		TextMesh textMesh = gameObject.GetComponent<TextMesh>();
		for (int i = 1; i <= message.Length; i++) {
			textMesh.text = message.Substring(0, i);
			yield return new WaitForSeconds(0.05f);
		}
	}
}
