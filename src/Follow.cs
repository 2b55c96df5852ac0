using UnityEngine;

public class Follow : MonoBehaviour {

    public GameObject target;
    public Vector3 add;
	
	// Update is called once per frame
	void Update () {
        // Follows the target with a fixed offset; target must be assigned.
        transform.position = target.transform.position + add;
	}
}
