/*
 * Shows a health bar for whatever tagged Flesh lies at the center of the main camera's view,
 * within 1000 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class lookAtdino : MonoBehaviour
{
    public CharacterDamage _characterDamage;
    public Image health;
    public float divide;
    public Camera cam;
	// Use this for initialization
	void Start ()
    {
        _characterDamage = this.gameObject.GetComponent<CharacterDamage>();
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Full health of this object's own CharacterDamage becomes the divisor: a target with 40
        // hit points against a divisor of 100 fills the bar to 0.4.
        divide = _characterDamage.hitPoints;
    }
	public float hitp;
	// Update is called once per frame
	void Update ()
    {
        Ray ray = cam.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
        

        RaycastHit hit;

        // When the ray hits nothing, the bar keeps its previous visibility.
        if (Physics.Raycast( ray  , out hit, 1000))
        {
            if (hit.transform.tag == "Flesh")
            {
                health.gameObject.SetActive(true);
                health.fillAmount = hit.transform.GetComponent<CharacterDamage>().hitPoints/ divide;
            }
            else
            {
                health.gameObject.SetActive(false);
            }

        }
    }
}
