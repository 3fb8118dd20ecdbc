using UnityEngine;

public class rippleFX : MonoBehaviour
{
    public GameObject rippleObj;
    int ti = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        ti++;
        // Spawns one ripple every fifth frame, so the spawn rate follows the frame rate.
        if(ti >=5){
            ti = 0;
            GameObject obje = Instantiate(rippleObj);
            obje.transform.parent = this.gameObject.transform;
            obje.GetComponent<Animation>().Play();
            // Integer arguments give whole-unit offsets.
            obje.transform.position = transform.position + new Vector3(Random.Range(10, -10), 0, Random.Range(10, -10));
        }
       
    }
}
