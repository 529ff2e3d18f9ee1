using UnityEngine;

public class landsliding : MonoBehaviour
{

    public GameObject landslidingrocks ;
    public GameObject rcccam;
    public Vector3 OriginalPos;
    public float ShakeIntensity = 1f;
    // Start is called before the first frame update
    void Start()
    {
        OriginalPos = rcccam.transform.position;
    }
     
    
    
    // Update is called once per frame
    void Update()
    {
      
    }



    /// <summary>
    /// Runs every physics step while any collider is inside, so the shake continues as long as
    /// something stays in the trigger.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        // Only an object tagged Player starts the rocks; once active they stay on.
        if(other.tag.Equals("Player"))
        {
            landslidingrocks.SetActive(true);
        }
       
        // Each step places the camera up to ShakeIntensity units from its start position, for
        // example up to 1 unit in any direction with the default.
        rcccam.transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
    }
}
