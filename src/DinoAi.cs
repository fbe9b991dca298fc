/*
 * Drives a NavMesh enemy through stages set by BulletHit, which ApplyDamage raises by one per call
 * up to 4. At 1 it wanders to random waypoints while the player is over 35 units away, chases
 * between 35 and 10, and stands and attacks inside 10. At 2 or 3 it chases from any range above 10
 * and attacks inside it. At 4 it plays its death animation, is destroyed after 4.4 seconds and
 * adds score once; each attack takes 0.1 from the healthFind object's hitPoints.
 */
using UnityEngine;
using UnityEngine.AI;

public class DinoAi : MonoBehaviour
{
    private NavMeshAgent agent;
    public AudioClip Attacksound;
    public GameObject[] Targets;
    public GameObject targetPosition;
    public GameObject Player;
    public float Speed = 1.0f;
    public float PlayerDistance;
    public float attacktime = 15;
    /// <summary>
    /// Frames left before a new waypoint is chosen; it drops by one per Update while wandering, so
    /// how long a waypoint lasts depends on frame rate.
    /// </summary>
    public int timethink;
    public bool run;
    int index;
    float distance;

    /// <summary>
    /// Damage stage, starting at 1; ApplyDamage never raises it past 4, the dying stage.
    /// </summary>
    public int BulletHit = 1;
    public Transform BloodSpawn;
    public bloodFind Blood;

    /// <summary>
    /// Seconds since the last attack; it grows every frame and is reset to 0 only when an attack
    /// lands.
    /// </summary>
    private float fireCounter;
    public float fireDelay;
    /// <summary>
    /// Stays true until the death branch has added its score, so the 20 points go in once even
    /// though that branch runs every frame until the object is destroyed.
    /// </summary>
    private bool togle;
    public static float health;

    void Start()
    {
        togle = true;
        fireDelay = 2.11f;
        Player = GameObject.FindGameObjectWithTag("Player");

        // Fills ten slots from objects named Waypoint1 to Waypoint10; GameObject.Find returns null
        // for a name it can't find, leaving that slot null.
        Targets = new GameObject[10];
        for (int i = 0; i < Targets.Length; i++)
        {
            Targets[i] = GameObject.Find("Waypoint" + (i + 1));
        }

        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up again every frame, so an attack uses whichever bloodFind object exists at that
        // moment.
        Blood = FindObjectOfType<bloodFind>();
        fireCounter += Time.deltaTime;
        PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);

        if (BulletHit == 1)
        {
            if (PlayerDistance > 35)
            {
                // At zero a new countdown and waypoint are drawn; the integer Random.Range
                // excludes its max, giving 200 to 399 frames and an index from 0 to 9, and
                // movement starts on the next frame.
                if (timethink <= 0)
                {
                    timethink = Random.Range(200, 400);
                    index = Random.Range(0, Targets.Length);
                    targetPosition = Targets[index];
                }
                else
                {
                    timethink--;

                    distance = Vector3.Distance(targetPosition.transform.position, transform.position);

                    // Within 2 units the enemy idles by targeting its own position until timethink
                    // runs out and a new waypoint is drawn.
                    if (distance < 2f)
                    {
                        gameObject.GetComponent<Animation>().CrossFade("idle", 0.5f);
                        agent.speed = 0;
                        agent.SetDestination(transform.position);
                    }
                    else
                    {
                        gameObject.GetComponent<Animation>().CrossFade("walk", 0.5f);
                        agent.speed = 3;
                        agent.SetDestination(targetPosition.transform.position);
                    }
                }

            }
            else if (PlayerDistance < 35 && PlayerDistance > 10)
            {
                agent.SetDestination(Player.transform.position);
                gameObject.GetComponent<Animation>().CrossFade("run", 1f);
                agent.speed = 6;
            }
            else if (PlayerDistance < 10)
            {
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                gameObject.GetComponent<Animation>().CrossFade("shoot", 0.1f);
                transform.LookAt(Player.transform.position);
                // With fireDelay at 2.11, a hit lands on the first frame after 2.11 seconds of
                // accumulated deltaTime, so roughly one hit per 2.11 seconds while the player
                // stays in range.
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    Blood.GetComponent<Animation>().Play();
                    FindObjectOfType<healthFind>().hitPoints -= .1f;
                    fireCounter = 0;
                }
            }
        }
        else if (BulletHit >= 2 && BulletHit < 4)
        {
            // Once wounded the enemy no longer wanders: any distance above 10 means a chase.
            if (PlayerDistance > 10)
            {
                agent.SetDestination(Player.transform.position);
                gameObject.GetComponent<Animation>().CrossFade("run", 1f);
                agent.speed = 6;
            }
            else if (PlayerDistance < 10)
            {
                gameObject.GetComponent<Animation>().CrossFade("shoot", 0.1f);
                agent.SetDestination(Player.transform.position);
                agent.speed = 0;
                transform.LookAt(Player.transform.position);
                if (fireCounter > fireDelay)
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Attacksound);
                    Blood.GetComponent<Animation>().Play();
                    FindObjectOfType<healthFind>().hitPoints -= .1f;
                    fireCounter = 0;
                }
            }
        }
        else if (BulletHit >= 4)
        {
            // This runs every frame until the object is gone; making the Rigidbody kinematic stops
            // physics from moving the body during the death animation.
            agent.speed = 0;
            gameObject.GetComponent<Animation>().CrossFade("die", 0.1f);
            Destroy(gameObject, 4.4f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (togle)
            {
                ScoreManager.Instance.AddScore(20);
                togle = false;
            }
        }

    }

    /// <summary>
    /// Starting from 1, the third call reaches 4, and the next Update switches to the death branch.
    /// </summary>
    public void ApplyDamage()
    {
        if (BulletHit < 4)
        {
            BulletHit++;
        }
        Debug.Log("Got hit");
    }
}
