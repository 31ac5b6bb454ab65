using UnityEngine;

public class BillBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the camera's rotation every frame so this always faces the view.
        transform.rotation = Camera.main.transform.rotation;
	}
}
