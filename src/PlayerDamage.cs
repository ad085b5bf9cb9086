/*
 * Handles an attack on the player. playerDie plays the hit sound and casts a ray forward from a
 * raised point; if the ray hits an object tagged Player, a coroutine chain shows GameManager's
 * lose panel five seconds later. Start publishes the instance singleton and reads the player from
 * GameManager, which works because GameManager sets its instance in Awake, before any Start runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerDamage : MonoBehaviour
{

    GameObject player;
   
    public Color[] colors;
    public static PlayerDamage instance;
    public AudioSource hitSound;
    public bool attack = true;
    Animator anim;

    public Sprite[] bloodImages;
    public Image bloodImage;
    public float sightDistance;
    public float heightMultiplier;
    public Texture2D decal1;
    public Texture2D decak2;
    float DecalSize = 0.3f;

    void Start()
    {
        instance = this;
        player = GameManager.instance.player;
        hitSound = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider col)
    {
        
    }

    public virtual void playerDie()
    {
        hitSound = GetComponent<AudioSource>();
        GetComponent<AudioSource>().Play();
        hitSound.Play();

        RaycastHit hit;
        // The ray starts heightMultiplier units above the pivot and reaches sightDistance; for
        // example, 1.5 and 20 test from 1.5 units up to 20 units ahead. Only the first collider
        // hit counts, so anything standing in front of the player blocks the result.
        if (Physics.Raycast(transform.position + (Vector3.up * heightMultiplier),
                                               transform.forward,
                                               out hit, sightDistance))
        {
            Debug.DrawRay(transform.position + (Vector3.up * heightMultiplier), (transform.forward + transform.right).normalized * sightDistance, Color.red);
            if (hit.transform.gameObject.CompareTag("Player"))
            {                
                // Writes the alpha of colors[3], so colors needs at least four entries.
                colors[3].a = 1.0f;   
                StartCoroutine(playerDead());                
            }
        }
    }

    IEnumerator playerDead()
    {        
        Debug.Log("AI Bullet hit");
        // The waits of 2 and then 3 scaled seconds add up: the lose panel appears 5 s after the
        // hit.
        yield return new WaitForSeconds(2);
        StartCoroutine(gamover());
    }

    IEnumerator gamover()
    {
        yield return new WaitForSeconds(3);
        GameManager.instance.LosePanel.SetActive(true);
    }    
}
