using UnityEngine;

/// <summary>
/// Both Unity messages are empty, so the component does nothing on its own.
/// </summary>
public class PlayerHandler : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
