/*
 * Handles a thrown fruit's collisions like FruitCollision_AWE, but without the lamp animations. A
 * Wire hit plays a sound, takes one life from the spawnFruit component on the game camera,
 * vibrates the device and removes the fruit after delay seconds. A Bulb hit swaps the struck
 * object's material, spawns explosionPrefab at the first contact point and destroys the fruit at
 * once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FruitcollisionDetection : MonoBehaviour
{
    public AudioClip impactSiteSound;
    public AudioClip impactLampSound;
    public Transform explosionPrefab;
    public Material BulbMaterial;
    public Camera game;
    public string scriptname;
    /// <summary>
    /// Set to 1 on every Wire hit, so each such hit lowers spawnFruit.lifeLine by one.
    /// </summary>
    public int lifeLine = 0;
    public  float		delay = 5;	// Delay in seconds 	

    // Use this for initialization
    void Start()
    {
    }

    void OnGUI()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Wire")
        {
            // play sound
            AudioSource.PlayClipAtPoint(impactSiteSound, transform.position);
            // remove health or reduce the clock speed
            lifeLine = 1;
            // If the camera has no spawnFruit component the cast gives null and the next line
            // throws.
            spawnFruit script = (spawnFruit)game.GetComponent(typeof(spawnFruit));
            script.lifeLine = script.lifeLine - lifeLine;
            Handheld.Vibrate();
            // destroy after the delay
            StartCoroutine(WaitAndDestroy());
        }
        if (collision.gameObject.tag == "Bulb")
        {
            // play sound
            AudioSource.PlayClipAtPoint(impactLampSound, transform.position);
            collision.gameObject.renderer.material = BulbMaterial;
            // instantiate particle effect
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            Instantiate(explosionPrefab, pos, rot);
            // destroy this object
            Destroy(gameObject);
        }
    }
    IEnumerator WaitAndDestroy()
    {
        yield return new WaitForSeconds(delay);
        Destroy(this.gameObject);
    }

}
