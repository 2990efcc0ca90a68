using UnityEngine;

public class WorldTouch : MonoBehaviour
{
    public LayerMask interactables;    
    public GameObject crossHair;
    public float raycastLength = 100;
    public Color inRangeColour = Color.green;
    public Color outOfrangeColour = Color.red;
    public KeyCode touchKey1 = KeyCode.Mouse0;  
    public KeyCode touchKey2 = KeyCode.Mouse1;
    // Use this for initialization
    void Start()
    {
        Screen.showCursor = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(touchKey1))//if the touch key is pressed do something
        { CheckTouch(); }
        // Set every frame as well as in Start, so the cursor stays hidden if something else shows
        // it.
        Screen.showCursor = false;//hides cursors
        CheckDistance();//updates cross hair colour
    }

    void CheckTouch()//sends Touch to the object in front of the camera
    {
        Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        RaycastHit hit;
        // Only colliders on the interactables layers within raycastLength are hit; others are
        // ignored.
        if (Physics.Raycast(ray, out hit, raycastLength, interactables.value))
        {
        // SendMessage requires the hit object to have a Touch receiver; the sender passes itself
        // as argument.
        hit.collider.gameObject.SendMessage("Touch",gameObject);
        }
    }

    void CheckDistance()//checks for transforms with colliders and distance then updates cross hair in scene
    {


        if (crossHair != null)
        {
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            RaycastHit hit;
            // Same ray and mask as CheckTouch, so a green crosshair means a click would reach an
            // object.
            if (Physics.Raycast(ray, out hit, raycastLength, interactables.value))
            {
                // Uses renderer.material, which gives the crosshair its own material instance
                // rather than the shared one.
                crossHair.renderer.material.color = inRangeColour;
            }

            else
            {
                crossHair.renderer.material.color = outOfrangeColour;
            }

        }
    }
}
