/*
 * Handles a thrown fruit's collisions. Hitting a Wire-tagged object takes one life from the
 * GameLogic_script on game, vibrates the device and removes the fruit after delay seconds. Hitting
 * a Bulb-tagged object swaps that object's material, spawns an explosion at the contact point and
 * destroys the fruit at once. Start must run first: it finds the object named hermaton20 and gives
 * each of its fourteen lamp clips its own animation layer. Hitting an object whose name matches
 * one of those clips then plays that clip on the machine, so several lamp clips can play and hold
 * together.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FruitCollision_AWE : MonoBehaviour
{
    /// <summary>
    /// Played at the fruit's position when it hits a Wire-tagged object.
    /// </summary>
    public AudioClip impactSiteSound;
    public AudioClip impactLampSound;
    /// <summary>
    /// Spawned at the first contact point of a Bulb hit, rotated to face out of the struck surface.
    /// </summary>
    public Transform explosionPrefab;
    public Material BulbMaterial;
    public GameObject game;
    /// <summary>
    /// Set to 1 on every Wire hit and subtracted from GameLogic_script.lifeLine, so each such hit
    /// costs exactly one life.
    /// </summary>
    public int lifeLine = 0;
    /// <summary>
    /// Used by WaitAndDestroy, so a fruit that hit a wire lingers this long before it is removed.
    /// </summary>
    public  float		delay = 5;	// Delay in seconds 	
    /// <summary>
    /// Overwritten in Start by the object named hermaton20, so any value set in the Inspector is
    /// replaced.
    /// </summary>
    public  GameObject machine;
    /// <summary>
    /// Each lamp field is filled in Start by an exact-name lookup; GameObject.Find gives null when
    /// no active object has that name.
    /// </summary>
    GameObject lamp04Gender;
    GameObject lamp05Gender;
    GameObject lamp06Gender;
    GameObject lamp07Gender;
    GameObject lamp08Polarity;
    GameObject lamp09Polarity;
    GameObject lamp10Polarity;
    GameObject lamp11Polarity;
    GameObject lamp12Polarity;
    GameObject lamp13Polarity;
    GameObject lamp14Rhythm;
    GameObject lamp15Rhythm;
    GameObject lamp16Rhythm;
    GameObject lamp17Rhythm;

    // Use this for initialization
    void Start()
    {
        // If no active object is named hermaton20 this is null, and every layer assignment below
        // throws.
        machine = GameObject.Find("hermaton20");
        // Animation.Play by default stops only the clips on the same layer, so giving the fourteen
        // lamp clips the distinct layers 1 to 14 lets a new lamp clip start without stopping lamps
        // already playing.
        machine.animation["lamp04Gender"].layer = 1;
        machine.animation["lamp05Gender"].layer = 2;
        machine.animation["lamp06Gender"].layer = 3;
        machine.animation["lamp07Gender"].layer = 4;
        machine.animation["lamp08Polarity"].layer = 5;
        machine.animation["lamp09Polarity"].layer = 6;
        machine.animation["lamp10Polarity"].layer = 7;
        machine.animation["lamp11Polarity"].layer = 8;
        machine.animation["lamp12Polarity"].layer = 9;
        machine.animation["lamp13Polarity"].layer = 10;
        machine.animation["lamp14Rhythm"].layer = 11;
        machine.animation["lamp15Rhythm"].layer = 12;
        machine.animation["lamp16Rhythm"].layer = 13;
        machine.animation["lamp17Rhythm"].layer = 14;

        lamp04Gender = GameObject.Find("lamp04Gender");
        lamp05Gender = GameObject.Find("lamp05Gender");
        lamp06Gender = GameObject.Find("lamp06Gender");
        lamp07Gender = GameObject.Find("lamp07Gender");
        lamp08Polarity = GameObject.Find("lamp08Polarity");
        lamp09Polarity = GameObject.Find("lamp09Polarity");
        lamp10Polarity = GameObject.Find("lamp10Polarity");
        lamp11Polarity = GameObject.Find("lamp11Polarity");
        lamp12Polarity = GameObject.Find("lamp12Polarity");
        lamp13Polarity = GameObject.Find("lamp13Polarity");
        lamp14Rhythm = GameObject.Find("lamp14Rhythm");
        lamp15Rhythm = GameObject.Find("lamp15Rhythm");
        lamp16Rhythm = GameObject.Find("lamp16Rhythm");
        lamp17Rhythm = GameObject.Find("lamp17Rhythm");
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Unity runs an IEnumerator collision handler as a coroutine, which lets the lamp branches
    /// below wait; the coroutine stops if the fruit is destroyed during a wait.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision collision)
    {
        // The tag checks and the name checks are separate ifs, so one hit can pass both a tag
        // branch and a lamp branch.
        if (collision.gameObject.tag == "Wire")
        {
            // play sound
            AudioSource.PlayClipAtPoint(impactSiteSound, transform.position);
            // remove health or reduce the clock speed
            lifeLine = 1;
            // If game has no GameLogic_script the cast gives null and the next line throws.
            GameLogic_script script = (GameLogic_script)game.GetComponent(typeof(GameLogic_script));
            script.lifeLine = script.lifeLine - lifeLine;
            // Vibrates the device, where the device supports it, as feedback for losing a life.
            Handheld.Vibrate();
            // destroy after the delay
            StartCoroutine(WaitAndDestroy());
        }
        // The fruit is destroyed at once here, unlike the delayed removal after a Wire hit.
        if (collision.gameObject.tag == "Bulb")
        {
            // play sound
            AudioSource.PlayClipAtPoint(impactLampSound, transform.position);
            // Replaces the struck object's material with BulbMaterial.
            collision.gameObject.renderer.material = BulbMaterial;
            // instantiate particle effect
            ContactPoint contact = collision.contacts[0];
            // Builds the rotation that turns the world up axis onto the surface normal, so the
            // effect points out of the surface that was hit.
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            Instantiate(explosionPrefab, pos, rot);
            // destroy this object
            Destroy(gameObject);
        }
        // activate the lamps
        if (collision.gameObject.name.Equals("lamp04Gender"))
        {
            // Names are compared exactly and case-sensitively, and the fourteen names differ, so
            // at most one lamp branch runs and waits its one second.
            machine.animation.Play("lamp04Gender");
            // ClampForever makes a finished clip hold its last frame instead of stopping or
            // rewinding.
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp05Gender"))
        {
            machine.animation.Play("lamp05Gender");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp06Gender"))
        {
            machine.animation.Play("lamp06Gender");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp07Gender"))
        {
            machine.animation.Play("lamp07Gender");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp08Polarity"))
        {
            machine.animation.Play("lamp08Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp09Polarity"))
        {
            machine.animation.Play("lamp09Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp10Polarity"))
        {
            machine.animation.Play("lamp10Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp11Polarity"))
        {
            machine.animation.Play("lamp11Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp12Polarity"))
        {
            machine.animation.Play("lamp12Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp13Polarity"))
        {
            machine.animation.Play("lamp13Polarity");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp14Rhythm"))
        {
            machine.animation.Play("lamp14Rhythm");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp15Rhythm"))
        {
            machine.animation.Play("lamp15Rhythm");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp16Rhythm"))
        {
            machine.animation.Play("lamp16Rhythm");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
        if (collision.gameObject.name.Equals("lamp17Rhythm"))
        {
            machine.animation.Play("lamp17Rhythm");
            machine.animation.wrapMode = WrapMode.ClampForever;
            yield return new WaitForSeconds(1);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator WaitAndDestroy()
    {
        // WaitForSeconds counts scaled game time, so pausing through Time.timeScale also delays
        // the removal.
        yield return new WaitForSeconds(delay);
        Destroy(this.gameObject);
    }

}
