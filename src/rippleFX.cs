using UnityEngine;

public class rippleFX : MonoBehaviour
{
    public GameObject rippleObj;
    int frameCount = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        frameCount++;
        // Spawns one ripple every fifth frame, so the spawn rate follows the frame rate.
        if(frameCount >=5){
            frameCount = 0;
            GameObject ripple = Instantiate(rippleObj);
            ripple.transform.parent = this.gameObject.transform;
            ripple.GetComponent<Animation>().Play();
            // Integer arguments give whole-unit offsets.
            ripple.transform.position = transform.position + new Vector3(Random.Range(10, -10), 0, Random.Range(10, -10));
        }
       
    }
}
