/*
 * Turns a click, touch or Space press into a melon. Each press casts a ray along the camera's
 * forward axis from the pressed world point. If the ray hits any collider while neither the shop
 * nor the challenge panel is open, the script briefly shrinks the sprite, adds a melon through
 * ClickerManager and plays the "Watermelon" sound.
 */
using UnityEngine;
using System.Collections;

public class MelonScript : MonoBehaviour
{
    Vector3 WorldPointVector;
    AudioSource ClickSound;

    void Start ()
    {
        ClickSound = GameObject.Find("Watermelon").GetComponent<AudioSource>();
    }    
	
	void Update ()
    {
        // GetKeyDown is true only on the press frame, so a held key or button does not repeat.
        // Touches enter every frame.
        if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.Mouse1) || Input.GetKeyDown(KeyCode.Space))
        {
            if (Input.touchCount > 0)
            {
                Touch myTouch = Input.GetTouch(0);
                WorldPointVector = Camera.main.ScreenToWorldPoint(myTouch.position);

                // Only the first frame of a touch counts. Held or moving touches update the point
                // and stop here.
                if (Input.GetTouch(0).phase != TouchPhase.Began)
                    return;
            }
            else if (Input.GetKey(KeyCode.Mouse0))
            {
                // The right button and Space reuse the last stored point.
                WorldPointVector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            // Draws the ray in the Scene view for 4 s.
            Debug.DrawRay(new Vector3(WorldPointVector.x, WorldPointVector.y, Camera.main.transform.position.z), Vector3.forward, Color.red, 4.0f);

            RaycastHit hit;
            if (Physics.Raycast(new Vector3(WorldPointVector.x, WorldPointVector.y, Camera.main.transform.position.z), Vector3.forward, out hit) && !ShopIcon.IsVisible && !ChallengeIcon.IsVisible)
            {
                StartCoroutine(RescaleSprite());
                ClickerManager.AddMelon(true);
                ClickSound.Play();
            }
        }
    }

    /// <summary>
    /// Squashes the sprite to 90% for 0.1 s as click feedback.
    /// </summary>
    IEnumerator RescaleSprite()
    {
        transform.localScale = new Vector3(0.9f, 0.9f, 1);
        yield return new WaitForSeconds(0.1f);
        transform.localScale = new Vector3(1, 1, 1);
        
    }
}
