/*
 * Drives a Rigidbody buggy in a tag game. Each physics step it takes steering, throttle and wing
 * input from the keyboard and mouse for a human owner, or from a simple chase-or-hide AI for a
 * bot. It then applies flight physics with a twisted wing mesh while the wing object is active,
 * ground physics otherwise, a motor model that feeds the driven Wheel components, and buoyancy
 * while inside a BouyantLiquid trigger. Awake links the four Wheel scripts to this component, and
 * Start caches the wing mesh, the settings and the buoyancy points. Shared changes (wings,
 * rockets, quarry tag, score) go through RPC methods that are also called locally when not
 * networked.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class VehicleBuggy : MonoBehaviour
{
	public float floatUpWhileMoving = 1f;
	public float waterDrag = 10f;
	public float floatGravity = 10f;
	/// <summary>
	/// Per-point depth result of the water raycast; negative means the point gets an upward force.
	/// </summary>
	private float bouyancyY = 0;
	
	public bool frontWheelSteering = false;
	public bool rearWheelSteering = false;
	public bool brakes = false;
	public bool frontWheelDrive = false;
	public bool rearWheelDrive = false;
	public float minSteeringAngle = 0;
	public float maxSteeringAngle = 0;
	public float highSpeed = 0;
	public float motorMass = 1;
	public float motorDrag = 0;
	public float maxAcceleration = 0;
	public float maxMotorSpeed = 0;
	public float minTorque = 0;
	public float maxTorque = 0;
	public float debug = 0;
	public bool isVisible = false;
	
	/// <summary>
	/// 1 marks this buggy as the quarry and 0 otherwise; read by the bot AI, collision tagging and
	/// the name label.
	/// </summary>
	public int isIt = 0;
	/// <summary>
	/// Whole-second time of the last tag change; compared against tagTime before the quarry can
	/// pass the tag on.
	/// </summary>
	public int lastTag = 0;
	public int tagTime = 3;
	public float twist = 0;
	public int inputSensitivity = 1;
	
	public GUIStyle buttonStyle;
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelBL;
	public Transform wheelBR;
	
	public GameObject wheels;
	public GameObject wing;
	
	/// <summary>
	/// Untwisted copy of the wing mesh, captured on the first flight step; every twist starts from
	/// it so deformation never accumulates.
	/// </summary>
	private Vector3[] baseVertices;
	private Vector3[] baseNormals;
	
	private Mesh wingMesh;
	/// <summary>
	/// Wing animation phase: setWings sets 1 (opening) or -1 (closing), and FixedUpdate adds 2 per
	/// second while it is in [-1,0) or [1,2), so a transition lasts half a second.
	/// </summary>
	private float wingState = 0;
	
	private int wingFlaps = 0;
	
	public bool floating = false;
	
	public int ping = 0;
	public int itTime = 0;
	
	public Vector3 centerOfMass;
	
	private Wheel scriptWheelFL, scriptWheelFR, scriptWheelBL, scriptWheelBR;
	
	public float steeringInput = 0;
	public float motorInput = 0;
	public bool flyInput = false;
	
	public GameObject rocket;
	public GameObject rocketSnipe;
	
	/// <summary>
	/// When false, every network path is skipped or replaced by a direct local call.
	/// </summary>
	private bool networked = false;
	/// <summary>
	/// Time of the last shot, used as the firing cooldown.
	/// </summary>
	private float rocketFireTime = 0;
	
	private Transform[] bouyancyPoints;
	
	private Transform ridePos;
	
	//Debug Values
	public float motorTorque = 0;
	public float motorAccel = 0;
	public float motorSpeed = 0;
	public float steeringAngle = 0;
	
	public object gameSettings;

	public int laserHits = 0;
	
	public bool isBot = false;
	public GameObject enemy;
	public int enemyUpdateTime = 0;
	
	/// <summary>
	/// "nearest" or "it", rewritten on each bot step and read by the next enemy search; empty at
	/// first, so the first search selects nobody.
	/// </summary>
	private string botEnemySelection = "";

	/// <summary>
	/// Both named scene objects must exist, since the Find results are dereferenced directly; the
	/// wing starts hidden unless flyInput is already true.
	/// </summary>
	public void Start()
	{
		wingMesh = ((MeshFilter)wing.GetComponentInChildren(typeof(MeshFilter))).mesh;
		wing.SetActiveRecursively(flyInput);
		
		gameSettings = GameObject.Find("RenderingSettings").GetComponent(typeof(RenderingSettings));

		updateBouyancyPoints();
		
		ridePos = (Transform)GameObject.Find("RideCamera").GetComponent(typeof(Transform));
	}

	/// <summary>
	/// Order matters: inputs are chosen first, then the wing animation advances, then flight or
	/// ground forces, wheel steering, the powertrain, and finally buoyancy, which adds to whichever
	/// regime ran.
	/// </summary>
	public void FixedUpdate()
	{
		if(isBot)
		{
			//Bot Behaviour
			if(!networked || networkView.isMine)
			{
				//Find Enemy
				if(enemyUpdateTime == 0 || Time.time-1 > enemyUpdateTime)
				{
					// The stored time is truncated, so a search at 5.7 stores 5 and the next may
					// come at just over 6.0.
					enemyUpdateTime = (int)Time.time;
					if(botEnemySelection == "nearest")
					{
						GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");
						float lowestDistance = Mathf.Infinity;
						
						foreach(GameObject go in gos)
						{
							Vector3 dist = go.transform.position - this.transform.position;
							float sqDist = dist.sqrMagnitude;
							
							// Squared distances avoid a square root; the name check skips this
							// buggy, which is also tagged Player.
							if(sqDist < lowestDistance && go.name != this.name)
							{
								enemy = go;
								lowestDistance = sqDist;
							}
						}						
					}
					else if(botEnemySelection == "it")
					{
						GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");

						foreach(GameObject go in gos)
						{
							// Every Player-tagged object must carry VehicleBuggy, or the member
							// access on the null result throws.
							if(((VehicleBuggy)go.GetComponent("VehicleBuggy")).isIt == 1)
							{
								enemy = go;
								break;
							}
						}
					}
				}
				
				string mode;
				
				//AI Mode
				if(isIt == 1)
				{
					mode = "hide";
					botEnemySelection = "nearest";
				}
				else
				{
					mode = "chase";
					botEnemySelection = "it";
				}
					
				if(mode == "hide")
				{
					//Random wander
					steeringInput = UnityEngine.Random.value*2-1;
					motorInput = 1;
				}
				else if(mode == "chase")
				{
					//Chase sedded player
					if(enemy)
					{
						// Bearing to the enemy minus own yaw, wrapped to [-180,180] and divided by
						// 20, so full lock is reached 20 degrees off. Example: bearing 350, yaw 10
						// gives 340, wrapped to -20, then -1, full left.
						float dir = Quaternion.LookRotation(enemy.transform.position - transform.position).eulerAngles.y;
						dir-=rigidbody.rotation.eulerAngles.y;
						
						if(dir < -180)
							dir+=360;
						if(dir > 180)
							dir-=360;

						dir/=20;
						
						steeringInput = dir>1 ? 1 : (dir<-1 ? -1 : dir);
						
							motorInput = 1;
						if(rigidbody.velocity.magnitude<100)
							flyInput = true;
						else
							flyInput = false;
					}
				}
				
				//Firing AI					
				if(enemy && Time.time-1 > rocketFireTime && !Physics.Linecast(transform.position, enemy.transform.position, 1 << 8))
				{
					// At most one shot per second, and only when the line to the enemy is not
					// blocked by layer 8; the aim is raised half a unit.
					rocketFireTime = Time.time;
					Quaternion rocketDir = Quaternion.LookRotation(enemy.transform.position+Vector3.up*0.5f - transform.position);
					FireRocket(rocketDir);
					
					if(networked)
						networkView.RPC("FireRocket", RPCMode.OthersBuffered, rocketDir);
				}
			}
		}
		else
		{
			//Human Controls
			if(!networked || networkView.isMine)
			{
				steeringInput = Input.GetAxis("Horizontal");
				motorInput = Input.GetAxis("Vertical");
				
				if(flyInput != Input.GetButton("Jump"))
				{
					// Wings follow the held Jump button, and setWings runs only when the held
					// state differs from flyInput.
					setWings(Input.GetButton("Jump"));
					
					if(networked)
						networkView.RPC("setWings", RPCMode.AllBuffered, Input.GetButton("Jump"));
				}
				
				if((Input.GetButton("Fire3") || Input.GetButton("Snipe")) && motorInput == 0)
				{
					// Brakes engage only while Fire3 or Snipe is held with zero throttle.
					brakes = true;
				}
				else
				{
					brakes = false;
				}
								
				//Fire Actions
				if((Input.GetButton("Fire1")))
				{
					// Cooldown is 2 s while sniping and 0.25 s otherwise; shots also need gunner
					// camera mode, Fire2 or Snipe, and aim along the mouse ray.
					if(Time.time-(Input.GetButton("Snipe")?2.0f:0.25f) > rocketFireTime)
					if(((FollowCamera)Camera.main.GetComponent("FollowCamera")).mode == "gunner" || Input.GetButton("Fire2") || Input.GetButton("Snipe"))
					{
						rocketFireTime = Time.time;
						
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						
						Quaternion ang = Quaternion.LookRotation(ray.direction);
						
						if(Input.GetButton("Snipe"))
							FireRocketSnipe(ang);
						else
							FireRocket(ang);
	
						if(networked)
							networkView.RPC("FireRocket"+(Input.GetButton("Snipe")?"Snipe":""), RPCMode.OthersBuffered, ang);
					}
				}
			}
			else
			{
				//Owners inputs are only stuff we send back
				steeringInput = 0;
				motorInput = 0;
			}
		}
	
		//Wings start animation
		if(wingState >= -1 && wingState < 0 || wingState >= 1 && wingState < 2		)
		{
			// wingState equals exactly 1 only on the first step after opening, which shows the
			// wing; while closing, the wing is hidden once the phase reaches -0.1, about the last
			// 0.05 s.
			if(wingState == 1)
			{
				wing.SetActiveRecursively(true);	
			}
			else if(wingState >= -0.1f && wingState < 1)
			{
				wing.SetActiveRecursively(false);
			}
			
			wingState += 2 * Time.deltaTime;
		}
		
		// An active wing selects flight physics; otherwise the ground branch runs.
		if(wing.active)
		{ // Flight Physics
		
		int max = 4; //Max fly speed
		int maxDrag = 100; //Used for Drag
		
		Vector3 locVel = rigidbody.transform.InverseTransformDirection(rigidbody.velocity);
		
		//Flight Roll Physics
		float rotZ = transform.eulerAngles.z;
		// Roll is remapped from 0..360 to -180..180 so its sign gives the bank direction.
		rotZ = transform.eulerAngles.z>180 ? transform.eulerAngles.z-360:transform.eulerAngles.z;
		
		//DEBUG TRACKER
		this.debug = locVel.z;

		// Above 4 units/s forward, velocity is redirected along the nose with the full speed, plus
		// 0.1 at exactly full throttle (20 becomes 20.1). Pitch follows throttle with a correction
		// past 90 degrees of roll; roll follows steering and levels out when pitch is near level.
		if(locVel.z > max)
		{
			rigidbody.velocity = rigidbody.transform.TransformDirection(0,0,locVel.magnitude+(!(motorInput==1||motorInput==-1) ? 0 : Mathf.Abs(motorInput)/10));
			rigidbody.AddRelativeTorque(motorInput*70 + (Mathf.Abs(rotZ)>90 ? (Mathf.Abs(rotZ)-70)*-0.3f : 0),0,steeringInput*-50 + ((transform.eulerAngles.x<40||transform.eulerAngles.x>300) ? rotZ*-0.2f : 0));

			if(transform.eulerAngles.x<40||transform.eulerAngles.x>300)
				rigidbody.AddTorque(0,rotZ*-0.7f,0);


			rigidbody.AddRelativeForce(0,300,0);
			
			// Drag grows with speed: at 50 units/s it is 50/100*0.3 = 0.15.
			rigidbody.drag = rigidbody.velocity.magnitude/maxDrag*0.3f;
			rigidbody.angularDrag = 10;
		}
		else
		{
			rigidbody.angularDrag = 0;
			rigidbody.drag = rigidbody.velocity.magnitude/maxDrag*9;
			
			rigidbody.AddRelativeTorque((motorInput+0.5f)*50,0,steeringInput*-30);
		}
		
		//Wing Twist Handling
		
		if(baseVertices == null)
			baseVertices = wingMesh.vertices;
		
		if(baseNormals == null)
			baseNormals = wingMesh.normals;
		
		// Both arrays are sized from baseVertices, assuming the mesh has one normal per vertex.
		Vector3[] vertices = new Vector3[baseVertices.Length];
		Vector3[] normals = new Vector3[baseVertices.Length];

		for (var i=0;i<vertices.Length;i++)
		{
			vertices[i] = DoTwist(baseVertices[i]);

			normals[i] = DoTwist(baseNormals[i]);
		}
		
		wingMesh.vertices = vertices;
		wingMesh.normals = vertices;
		// Normals are rebuilt from the twisted vertices, and the bounds are refreshed so culling
		// matches the deformed wing.
		wingMesh.RecalculateNormals();
		
		wingMesh.RecalculateBounds();
		} else {
		
		rigidbody.angularDrag = 0;
		rigidbody.drag = 0.01f;
		
		// With brakes on, speeds under 1 unit/s snap to a full stop.
		if(brakes)
			if(rigidbody.velocity.magnitude < 1.0f)
				rigidbody.velocity = Vector3.zero;
		}

		if(frontWheelSteering)
		{
			// Direction vector x = input*angle/90 and z = 1-|x|; input 1 at 30 degrees gives
			// (0.333,0,0.667), about 26.6 degrees. The rear wheels mirror x.
			wheelFL.localRotation = wheelFR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput*(steeringAngle/90), 0, 1+-1*Mathf.Abs(steeringInput*(steeringAngle/90))));
		}
		
		if(rearWheelSteering)
		{
			wheelBL.localRotation = wheelBR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput*-1*(steeringAngle/90), 0, 1+-1*Mathf.Abs(steeringInput*(steeringAngle/90))));
		}
		
		// Powertrain logic
		if (frontWheelDrive || rearWheelDrive)
		{
			// Torque falls from maxTorque/30 at rest to minTorque/30 at maxMotorSpeed (Lerp
			// clamps), scaled by throttle, with a floor of 1 that keeps the later divisions by
			// motorTorque from growing large.
			motorTorque = Mathf.Lerp(maxTorque / 30, minTorque / 30, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput);
			if(motorTorque < 1.0f)
				motorTorque = 1.0f;

			motorAccel = Mathf.Lerp(maxAcceleration, 0, motorSpeed / maxMotorSpeed);

			// The steering range narrows from maxSteeringAngle to minSteeringAngle as body speed
			// approaches highSpeed.
			steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, rigidbody.velocity.magnitude / highSpeed);

			// Integrate acceleration, push speed to the driven wheels, then apply drag: drag 2,
			// torque 1, speed 10 and dt 0.02 lose 0.4.
			motorSpeed += motorInput * motorAccel / motorMass * Time.fixedDeltaTime;
			if (frontWheelDrive)
				scriptWheelFL.speed = scriptWheelFR.speed = motorSpeed;
			if (rearWheelDrive)
				scriptWheelBL.speed = scriptWheelBR.speed = motorSpeed;			
			motorSpeed += motorSpeed * -1 * motorDrag / motorTorque * Time.fixedDeltaTime;
		}
		
		if(floating == true)
		{
			rigidbody.angularDrag = 2;
			// Keeps only the x component of angular velocity, removing yaw and roll spin each
			// step.
			rigidbody.angularVelocity = new Vector3(rigidbody.angularVelocity.x, 0, 0);
			
			
			foreach(Transform point in bouyancyPoints)
			{
				RaycastHit hitWater = new RaycastHit();
				
				// Cast from 50 above the point onto layer 4; distance-51 equals -(depth+1), so a
				// point at the surface gives -1 and one a unit above gives 0.
				if(Physics.Raycast(point.position+Vector3.up*50, Vector3.down, out hitWater, 100, 1<<4))
					bouyancyY = hitWater.distance-51;
				else
					bouyancyY = 0;
				
				if(bouyancyY < 0)
					rigidbody.AddForceAtPosition((new Vector3(0,bouyancyY*-1*(floatGravity+rigidbody.GetPointVelocity(point.position).magnitude*floatUpWhileMoving),0) + rigidbody.GetPointVelocity(point.position)*(waterDrag*-1))/bouyancyPoints.Length, point.position);
			}
			
			
			rigidbody.AddRelativeTorque(new Vector3(0, steeringInput*500,0));
			rigidbody.AddRelativeForce(Vector3.forward*motorInput*300);
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		//Get Buoyancy Values From Collision Objects
		if(other.gameObject && other.gameObject.CompareTag("BouyantLiquid"))
			floating = true;
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.CompareTag("BouyantLiquid"))
			floating = false;
	}
	
	/// <summary>
	/// Brakes lock the motor; otherwise an external force changes motor speed in inverse proportion
	/// to the current torque.
	/// </summary>
	public void AddForceOnMotor(float force)
	{
		if(brakes)
			motorSpeed = 0;
		else
			motorSpeed += force / motorTorque;
	}

	public void OnGUI()
	{
		if(!networked || networkView.isMine)
			if(!isBot)
				GUI.Button(new Rect(Screen.width*0.5f-75, Screen.height-30, 150, 20), rigidbody.velocity.magnitude>=0.05f ? (!brakes ? Mathf.RoundToInt(rigidbody.velocity.magnitude*2) + " MPH" : "Skidding (" + (rigidbody.velocity.magnitude*2) + " MPH)") : "Static", buttonStyle);
		
		
		if(networked)
		{
			// && binds tighter than ||, so the label shows when names are enabled or when layer 8
			// doesn't block the camera's view.
			if(gameSettings != null && ((RenderingSettings)gameSettings).showNames || !Physics.Linecast(transform.position, Camera.main.transform.position, 1 << 8))
			{
				Vector3 scrPos = Camera.main.WorldToScreenPoint(transform.position);
				
				
				// Only points in front of the camera; size shrinks with depth, so at z=60 the
				// label is 100x34, and the quarry's is doubled.
				if(scrPos.z > 0)
				{
					float strWidth = Mathf.Max(40, 120-scrPos.z/3);
					float strHeight = Mathf.Max(15, 40 - scrPos.z*0.1f);
					
					if(isIt == 1)
					{
						strWidth+=strWidth;
						strHeight+=strHeight;
					}
					
					// GUI y runs downward, hence Screen.height minus the screen y.
					GUI.Button(new Rect(scrPos.x-strWidth*0.5f, Screen.height-scrPos.y+strHeight*0.5f, strWidth, strHeight), (isIt == 1 ? "* " : "") + this.name + (isIt == 1 ? " *" : "") + "\n" + laserHits);
				}
			}
		}
	}

	public void OnBecameVisible()
	{
		isVisible = true;
	}
	
	public void OnBecameInvisible()
	{
		isVisible = false;
	}

	/// <summary>
	/// During a transition, y and z are scaled by phase*40*dt (wingState 1.5 at dt 0.02 gives 0.4;
	/// a closing phase is negative, flipping the wing). Otherwise the point is rotated in the y-z
	/// plane by a steering twist, limited to x up to 0.2, growing with |z| and mirrored for
	/// negative z, plus a throttle pitch.
	/// </summary>
	public Vector3 DoTwist(Vector3 pos)
	{
		float tempX = 0f;
		float cosTheta = 0f;
		float sinTheta = 0f;

		//Is the wing transitioning?
		if(wingState >= -1 && wingState < 0 || wingState >= 1 && wingState < 2)
		{
			//Set target for tip distance
			tempX = ((wingState>0 ? wingState-1 : wingState) * 40) * Time.deltaTime;
			pos.y = pos.y * tempX;
			pos.z = pos.z * tempX;
		}
		else
		{
			//Wing twisting only after we transition to active flight state
			//Calc the angle, which is based on our vertical position (negated since we are turning)
			tempX = pos.z * (steeringInput * -0.3f * Time.deltaTime);
			
			/* Apply a twist offset determined by the input's z position */
			if(pos.x>0.2f)
				tempX = 0;
			else
				tempX *= Mathf.Abs(pos.z) / 30;
				
			if(pos.z<0) tempX*=-1;
			
			tempX += pos.z*(motorInput*0.4f*Time.deltaTime);
			
			sinTheta = Mathf.Sin(tempX);
			cosTheta = Mathf.Cos(tempX);
			
			float tempZ = pos.z;
			pos.z = pos.y * sinTheta + tempZ * cosTheta;
			pos.y = pos.y * cosTheta - tempZ * sinTheta;
		}
		
		return pos;
	}
	
	[RPC]
	public void setWings(bool wings)
	{
		flyInput = wings;
		
		if(flyInput)
		{
			wingState = 1;
			wingFlaps = 0;
		}
		else
		{
			wingState = -1;
			wingFlaps = 0;
		}
		
		// The buoyancy point list is rescanned whenever the wings change.
		updateBouyancyPoints();
	}
		
	[RPC]
	public void FireRocket(Quaternion ang)
	{
		// Spawned at the vehicle's position, recording this buggy as launchedBy.
		GameObject rocketInst = (GameObject)Instantiate(rocket, transform.position, ang);
		((Rocket)rocketInst.GetComponent("Rocket")).launchedBy = this.gameObject;
	}
	
	[RPC]
	public void FireRocketSnipe(Quaternion ang)
	{
		GameObject rocketInst = (GameObject)Instantiate(rocketSnipe, transform.position, ang);
		((Rocket)rocketInst.GetComponent("Rocket")).launchedBy = this.gameObject;
	}
	
	/// <summary>
	/// Returns a boxed Vector3 hit point, or null when the mouse ray hits nothing.
	/// </summary>
	public object getWorldMouseCoordinates()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(!Physics.Raycast(ray, out hit))
			return null;
		else
			return hit.point;
	}

	/// <summary>
	/// Collects every Transform under this object, including its own, whose GameObject is tagged
	/// BouyancyPoint.
	/// </summary>
	public void updateBouyancyPoints()
	{
		UnityScript.Lang.Array _bouyancyPoints = new UnityScript.Lang.Array();
		
		foreach(Transform child in this.gameObject.GetComponentsInChildren(typeof(Transform)))
			if(child.gameObject.CompareTag("BouyancyPoint"))
				_bouyancyPoints.Add(child);
		
		bouyancyPoints = (Transform[])_bouyancyPoints.ToBuiltin(typeof(Transform));				
	}

	/// <summary>
	/// Only the quarry passes the tag, and only more than tagTime seconds after its last tag
	/// change; the "Messaging" object must exist.
	/// </summary>
	public void OnCollisionEnter(Collision collision)
	{
		//Check if it hit a player buggy
		if(collision.gameObject.GetComponent(typeof(VehicleBuggy)))
		{
			//If this buggy is the quarry then transer quarry to the other buggy
			if(isIt == 1 && Time.time-lastTag > tagTime)
			{
				//Prevent the other vehicle from being tagged for the next ~3s seconds
				lastTag = (int)Time.time;

				((Messaging)GameObject.Find("Messaging").GetComponent("Messaging")).broadcast(collision.gameObject.name+" is now the quarry!");
				if(networked)
					networkView.RPC("setTag", RPCMode.AllBuffered, networkView.viewID, collision.gameObject.name);
				else
					setTag(networkView.viewID, collision.gameObject.name);
			}
		}
	}

	public void Update()
	{

	}

	/// <summary>
	/// The reader must deserialize ping then itTime in the same order the writer wrote them.
	/// </summary>
	public void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		int curPing = 0;
		int curItTime = 0;
		
		if(stream.isWriting)
		{
			curPing = ping;
			stream.Serialize(ref curPing);
			
			curItTime = itTime;
			stream.Serialize(ref curItTime);
		}
		else
		{
			stream.Serialize(ref curPing);
			ping = curPing;
			
			stream.Serialize(ref curItTime);
			itTime = curItTime;
		}
	}
	
	/// <summary>
	/// Other methods find buggies by this name with GameObject.Find, which returns the first match.
	/// </summary>
	[RPC]
	public void setVehicleName(NetworkViewID viewID, string str)
	{
		this.name = str;
	}
	
	/// <summary>
	/// The cast truncates toward zero, so the old quarry loses one point unless it has 0 (0-0.7
	/// becomes 0); the named buggy becomes quarry and gains one.
	/// </summary>
	[RPC]
	public void setTag(NetworkViewID viewID, string name)
	{
		isIt = 0;
		lastTag = (int)Time.time;
		laserHits = (int)(laserHits-0.7f);
		
		//Changewho is IT
		((VehicleBuggy)GameObject.Find(name).GetComponent(typeof(VehicleBuggy))).isIt = 1;
		((VehicleBuggy)GameObject.Find(name).GetComponent(typeof(VehicleBuggy))).lastTag = (int)Time.time;
		((VehicleBuggy)GameObject.Find(name).GetComponent(typeof(VehicleBuggy))).laserHits = ((VehicleBuggy)GameObject.Find(name).GetComponent(typeof(VehicleBuggy))).laserHits+1;
	}
	
	/// <summary>
	/// An empty name or this buggy's own name skips the previous quarry; otherwise that buggy loses
	/// its role and one point, and this one gains both.
	/// </summary>
	[RPC]
	public void setQuarry(string prevQuarry)
	{
		if(prevQuarry != "" && prevQuarry != this.name)
		{
			var prev = GameObject.Find(prevQuarry);
			((VehicleBuggy)prev.GetComponent(typeof(VehicleBuggy))).isIt = 0;
			((VehicleBuggy)prev.GetComponent(typeof(VehicleBuggy))).lastTag = (int)Time.time;
			((VehicleBuggy)prev.GetComponent(typeof(VehicleBuggy))).laserHits = ((VehicleBuggy)prev.GetComponent(typeof(VehicleBuggy))).laserHits-1; //Offset for possible negative of point in setTag
		}
		
		//Update self scoring and tag times
		isIt = 1;
		lastTag = (int)Time.time;
		laserHits = laserHits+1;
	}
	
	[RPC]
	public void setPoint()
	{
		laserHits = laserHits+1;
	}
	
	/// <summary>
	/// Finds the buggy by this object's name and sets isBot.
	/// </summary>
	[RPC]
	public void setBot(NetworkViewID viewID, string mode)
	{
		print("Set Bot");
		
		((VehicleBuggy)GameObject.Find(this.name).GetComponent(typeof(VehicleBuggy))).isBot = true;
	}
	
	/// <summary>
	/// Awake runs before Start and FixedUpdate, so the wheel scripts are linked and their driven
	/// flags set before the first powertrain step; each wheel transform needs a Wheel component.
	/// </summary>
	public void Awake()
	{
		rigidbody.centerOfMass = centerOfMass;
		
		scriptWheelFL = (Wheel)wheelFL.GetComponent(typeof(Wheel));
		scriptWheelFR = (Wheel)wheelFR.GetComponent(typeof(Wheel));
		scriptWheelBL = (Wheel)wheelBL.GetComponent(typeof(Wheel));
		scriptWheelBR = (Wheel)wheelBR.GetComponent(typeof(Wheel));
		
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelBL.car = this;
		scriptWheelBR.car = this;
		
		if(frontWheelDrive)
		{
			scriptWheelFL.driven = true;
			scriptWheelFR.driven = true;
		}
		
		if(rearWheelDrive)
		{
			scriptWheelBL.driven = true;
			scriptWheelBR.driven = true;
		}
	}
}
