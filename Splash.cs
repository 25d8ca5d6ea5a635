using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextScene()
	{
		// Loads by build index 1, so build settings order decides the next scene.
		Application.LoadLevel(1);
	}
}
