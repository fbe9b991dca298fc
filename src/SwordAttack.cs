using UnityEngine;

public class SwordAttack : MonoBehaviour
{
    public GameObject bloodEffect;
    
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.GetComponent<DinoAi>())
        {
           
            // Every trigger entry adds exactly one hit to the enemy's count.
            coll.gameObject.GetComponent<DinoAi>().BulletHit += 1;
            Debug.Log("hit");
            GameObject bloodobj = Instantiate(bloodEffect, coll.transform.position, coll.transform.rotation);
            // Each blood effect is destroyed 0.81 seconds after it spawns, so repeated hits never
            // leave effects piling up in the scene.
            Destroy(bloodobj, 0.81f);
            gameObject.GetComponent<AudioSource>().Play();


        }
    }


   
    }
