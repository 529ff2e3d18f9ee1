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
       
        // The current position is read again each step, so the offsets add up and the camera
        // drifts instead of going back to its start.
        OriginalPos = rcccam.transform.position;
        // Each step moves the camera by up to ShakeIntensity units, for example up to 1 unit in
        // any direction with the default.
        rcccam.transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
    }
}
