/*
 * Shrinks this object while a collider stays in its trigger and grows it back after one exits. The
 * scale changes by 0.2 per second on each axis and is clamped between 0.1 and 1, so going from 1
 * down to 0.1 takes 4.5 seconds.
 */
using UnityEngine;

public class peramidScale : MonoBehaviour {

    MeshCollider _collider;
    public bool isActive;
    // Use this for initialization
    void Start () {
        _collider = GetComponent<MeshCollider>();	
	}
	
	// Update is called once per frame
	void Update () {
        if (isActive)
        {
            gameObject.transform.localScale -= new Vector3(0.2f * Time.deltaTime,0.2f * Time.deltaTime,0.2f*Time.deltaTime);
            // Only z is compared; the clamp then resets all three axes to the same value.
            if(gameObject.transform.localScale.z < 0.1f)
            {
                gameObject.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
            }
        }
        else
        {
            gameObject.transform.localScale += new Vector3(0.2f*Time.deltaTime,0.2f * Time.deltaTime,0.2f*Time.deltaTime);
            if(gameObject.transform.localScale.z > 1)
            {
                gameObject.transform.localScale = new Vector3(1,1,1);
            }
        }
    }

    private void OnTriggerStay(Collider info)
    {
        isActive = true;
    }

    private void OnTriggerExit(Collider info)
    {
        isActive = false;
    }
}
