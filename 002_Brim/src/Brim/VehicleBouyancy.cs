/*
 * Floats and steers a rigidbody boat on water whose surface is world height 0, and scales its
 * splash effects by its motion. Start stores the inspector maximums of the ripple, wave and edge
 * emitters. FixedUpdate then overwrites those emitters each physics step with fractions of the
 * stored maximums. FixedUpdate also spreads camera-relative input thrust, a height-restoring force
 * and water drag across the tagged mass points, and both update methods aim the wake along the
 * velocity.
 */
using UnityEngine;

[System.Serializable]
public class VehicleBouyancy : MonoBehaviour {
    
    public float moveForceFactor = 0.0f;//player input movement 
   
    public float floatUpWhileMoving = 0.0f;//float higher than it should while moving
    
    public float waterDrag = 0.0f;
    
    public float floatGravity = 0.0f;//keeps the player boat from floating too high up
    
    public Transform[] massPoints;
    public Vector3 centerOfMass;
    
    public ParticleEmitter ripples;
    public float speedForWake = 0.0f;
    
    public ParticleEmitter waves;
    
    public ParticleEmitter edge1;
    public ParticleEmitter edge2;
    
    public Transform wake;
    
    public float yVelocityForRipples = 0.0f;
    
    float maxRipples;
    float maxWaves;
    Vector3 maxWavesVelocity;
    float maxEdge1;
    Vector3 maxEdgeVelocity1;
    float maxEdge2;
    Vector3 maxEdgeVelocity2;
    
    
    void Start()
    {
        maxRipples = ripples.maxEmission;
        
        maxWaves = waves.maxEmission;
        maxWavesVelocity = waves.rndVelocity;
        
        maxEdge1 = edge1.maxEmission;
        maxEdgeVelocity1 = edge1.localVelocity;
        
        maxEdge2 = edge2.maxEmission;
        maxEdgeVelocity2 = edge2.localVelocity;
    
    }
    
    void FixedUpdate ()
    {
        // Reapplied every physics step so the rigidbody keeps the inspector value.
        rigidbody.centerOfMass = centerOfMass;
        
        // Input is turned into camera-relative directions, flattened to the horizontal plane and
        // normalized, so any axis input gives full moveForceFactor thrust whatever the camera
        // pitch.
        Vector3 forceR = Camera.main.transform.TransformDirection(Vector3.right * Input.GetAxis("Horizontal"));
        forceR.y = 0;
        forceR = forceR.normalized * moveForceFactor;
        
        Vector3 forceV = Camera.main.transform.TransformDirection(Vector3.forward * Input.GetAxis("Vertical"));
        forceV.y = 0;
        forceV = forceV.normalized * moveForceFactor;
        
        foreach(Transform pt in massPoints)
        {     
            Vector3 totalForce = Vector3.zero;
            
            // Tag m marks thrust points, d drag points, dm both. On thrust points the y term pulls
            // toward height 0: a point 0.5 above with floatGravity 10 gets 5 downward, and a point
            // below gets pushed up.
            if(pt.tag == "m" || pt.tag == "dm")
            {
                totalForce = forceV + forceR;
                
                if(pt.position.y < 0)
                    totalForce.y += totalForce.magnitude * floatUpWhileMoving;
                
                totalForce.y -= pt.position.y * floatGravity;
            }
            
            Vector3 wDrag = Vector3.zero;
            
            // Drag applies only to submerged drag points and opposes that point's own velocity.
            if(pt.position.y < 0)
                if(pt.tag == "d" || pt.tag == "dm")
                    wDrag = -rigidbody.GetPointVelocity(pt.position) * waterDrag;
            
            // Dividing by the point count keeps the total force the same however many points there
            // are.
            rigidbody.AddForceAtPosition((totalForce + wDrag) / massPoints.Length, pt.position);
        }
        
        // Vertical speed, minus a third of horizontal speed, plus angular speed, relative to
        // yVelocityForRipples. Example: vy 2, horizontal speed 3, no spin and yVelocityForRipples
        // 4 give (2 - 1 + 0) / 4 = 0.25, a quarter of the stored ripple emission.
        float percent = (Mathf.Abs(rigidbody.velocity.y) - (Mathf.Abs(rigidbody.velocity.x) + Mathf.Abs(rigidbody.velocity.z))/3 + rigidbody.angularVelocity.magnitude/1)/yVelocityForRipples;
        
        if(percent > 0.1f)
            ripples.maxEmission = ripples.minEmission = maxRipples * percent;
        else
            ripples.maxEmission = ripples.minEmission = 0;
        
        //wake and foam
        Vector3 local = rigidbody.velocity;
        local.y = 0;
        
        percent = local.magnitude / speedForWake;
        
        // Below a fifth of speedForWake the wake effects are off; above speedForWake, percent
        // exceeds 1 and emission goes past the stored maximum.
        if(percent < 0.2f)
            percent = 0;
        
        edge1.maxEmission = edge1.minEmission = maxEdge1 * percent;
        edge1.localVelocity = maxEdgeVelocity1 * percent;
        edge1.rndVelocity = Vector3.one * percent;
        
        edge2.maxEmission = edge2.minEmission = maxEdge2 * percent;
        edge2.localVelocity = maxEdgeVelocity2 * percent;
        edge2.rndVelocity = Vector3.one * percent;
        
        waves.maxEmission = waves.minEmission = maxWaves * percent;
        waves.rndVelocity = maxWavesVelocity * percent;

        // Skipped when stopped because a zero velocity gives no direction to face.
        if(rigidbody.velocity != Vector3.zero)
            wake.transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
    }
    
    /// <summary>
    /// Repeats the wake aim every rendered frame, not only on physics steps.
    /// </summary>
    void LateUpdate()
    {
        if(rigidbody.velocity != Vector3.zero)
            wake.transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
    }
}
