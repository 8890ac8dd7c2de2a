/*
 * Empty MonoBehaviour whose constructor, Start and Update have no body.
 */
using UnityEngine;

public class BobberScript : MonoBehaviour {

	public BobberScript() {
	}

	private void Start() {
	}

	private void Update() {
	}
}
