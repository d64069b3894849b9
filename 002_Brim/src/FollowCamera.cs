/*
 * Places the camera every LateUpdate around a target according to the mode string, while OnGUI
 * buttons pick the mode, set its framing presets and save the choice through PlayerPrefsx. Start
 * waits for PlayerPrefsx to load and stages the saved choice in setMode, and the next GUI pass
 * applies it as if its button were pressed. Holding Snipe or Fire2 overrides any mode with a view
 * from ridepos, and the buttons are hidden when the shared RenderingSettings is simplified.
 */
using UnityEngine;
using System.Collections;

public class FollowCamera : MonoBehaviour
{
	public string mode = "follow";
	
	/// <summary>
	/// Saved camera choice waiting to be applied; empty means nothing is pending, and OnGUI empties
	/// it after its first pass.
	/// </summary>
	private string setMode = "";
	
	public float turnFromInput = 30;
	
	public float heightDamping = 2.0f;
	public float distanceDamping = 2.0f;
	
	public Transform target = null;
	
	public float targetHeight = 0;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public Transform ridepos;
	
	public float sensitivityX = 15.0f;
	public float sensitivityY = 15.0f;

	public float minimumX = -360.0f;
	public float maximumX = 360.0f;

	public float minimumY = -60.0f;
	public float maximumY = 60.0f;

	public float rotationX = 0.0f;
	public float rotationY = 0.0f;

	public float lookSpeed = 2.0f;
	
	private RenderingSettings GameSettings;

	// Use this for initialization
	public	 IEnumerator Start () 
	{
		GameSettings = (RenderingSettings) GameObject.Find("RenderingSettings").GetComponent("RenderingSettings");

		// Start runs as a coroutine, so it can yield one frame at a time until PlayerPrefsx
		// reports that it has loaded.
		while( !PlayerPrefsx.loaded )
		{
			yield return null;
		}

		setMode = PlayerPrefsx.GetString( "camera", "follow" );

		// Restores normal time speed, since Pause sets timeScale to 0.
		Time.timeScale = 1;
	}
	
	public void LateUpdate()
	{
		
		
		// Early out if we don't have a target
		if( !target )
		{
			return;
		}

		
		
		if( Input.GetButton( "Snipe" ) )
		{
			Camera.main.fieldOfView = 10;
		}
		else
		{
			Camera.main.fieldOfView = 60;
		}
		
		
		// Gunner mode, or holding Fire2 or Snipe in any mode, snaps the camera to ridepos and aims
		// it from the mouse position instead.
		if( mode == "gunner" || Input.GetButton( "Fire2" ) || Input.GetButton( "Snipe" ) )
		{
				transform.position = ridepos.position;
				transform.rotation = ridepos.rotation;
				
				// Yaw spans -100 to 100 degrees across the screen: a mouse at three quarters of
				// the width gives (0.75-0.5)*200 = 50.
				transform.localRotation = transform.localRotation*Quaternion.AngleAxis( (Input.mousePosition.x/Screen.width-.5f) *200, Vector3.up );
				// Pitch runs from 0 to 70 degrees from bottom to top and drops by 25 while
				// sniping, so mid-height gives 35, or 10 when sniping.
				transform.localRotation = transform.localRotation*Quaternion.AngleAxis( Input.mousePosition.y/Screen.height*70 + (Input.GetButton("Snipe") ? -25 : 0 ), Vector3.left );
				
				
				
				
		}
		else if( mode == "follow" )
		{
			
			
			// Heads along the target's velocity while it moves, else along its own yaw; the target
			// needs a rigidbody here.
			float wantedRotationAngle = target.rigidbody.velocity == Vector3.zero ? target.eulerAngles.y : Quaternion.LookRotation( target.rigidbody.velocity ).eulerAngles.y;
			
			// Full horizontal input swings the wanted heading by turnFromInput degrees, which is
			// 30 under the Follow preset.
			wantedRotationAngle += Input.GetAxis("Horizontal") * turnFromInput;
			
			var wantedHeight = target.position.y + height;
			
			var currentRotationAngle = transform.eulerAngles.y;
			var currentHeight = transform.position.y;
		
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the target, raised by the target height
			Vector3 lookAtPosition = target.position;
			lookAtPosition.y += targetHeight;
			// The camera starts at the raised look point, is pushed back distance units along the
			// damped heading, and then takes the damped height.
			transform.position = lookAtPosition;
		
			// Retreat our distance from the target back
			transform.position += -(currentRotation * Vector3.forward) * distance;
		
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
			// Always look at the raised target point
			transform.LookAt (lookAtPosition);
		}
		else if( mode == "observe" )
		{
			Vector3 observePosition = transform.position;
			observePosition.x += Input.GetAxis( "camX" ) * Time.deltaTime*50;
			observePosition.y += Input.GetAxis( "camY" ) * Time.deltaTime*50;
			observePosition.z += Input.GetAxis( "camZ" ) * Time.deltaTime*50;
			transform.position = observePosition;
	
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			// Keeps the accumulated mouse angles within one turn and the min/max limits before
			// they are applied.
			Adjust360andClamp();
			transform.localRotation = Quaternion.AngleAxis( rotationX, Vector3.up );
			transform.localRotation = transform.localRotation*Quaternion.AngleAxis( rotationY, Vector3.left );
			
		}
		else if( mode == "bird" )
		{
			// Bird's eye view
			transform.position = Vector3.Lerp(transform.position, target.position+Vector3.up*40, Time.deltaTime*.3f );
			// Aims from the current position, which the line above eases toward a point 40 units
			// above the target.
			var newRotation5 = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation5, Time.deltaTime * 1);
		}
		else 
		{
			// Move towards the point behind and above the target
			var wantedPosition = target.TransformPoint(0, height, -distance);
			// Reached by chase and by any unrecognized mode string; the goal is height above and
			// distance behind the target in its own frame.
			transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
		
			// Smoothly rotate towards the target point.
			var newRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * rotationDamping);

		}
	}
	public void OnGUI()
	{
		if( !GameSettings.simplified )
		{
			// Each button also fires when setMode names it, so a saved choice replays its preset
			// without a click.
			if( GUI.Button( new Rect( Screen.width-90, 10,80,20 ),"Follow" ) || setMode == "follow" )
			{
				mode = "follow";
				targetHeight = 1.5f;
				distance = 4f;
				height = 1.8f;
				turnFromInput = 30;
				PlayerPrefsx.SetString( "camera", "follow" );
			}
			// RC reuses follow mode with a wider, higher frame and less input turn; saving rc
			// rather than follow restores these presets later.
			if( GUI.Button( new Rect( Screen.width-90, 40,80,20 ),"RC" ) || setMode == "rc" )
			{
				mode = "follow";
				targetHeight = 1.5f;
				distance = 20f;
				height = 8f;
				turnFromInput = 10;
				PlayerPrefsx.SetString( "camera", "rc" );
			}
			if( GUI.Button( new Rect( Screen.width-180, 40,80,20 ),"Bird" ) || setMode == "bird" )
			{
				mode = "bird";
				
				PlayerPrefsx.SetString( "camera", "bird" );
				}
			if( GUI.Button( new Rect( Screen.width-270, 10,80,50 ),"LaserTag\n(alt)" ) || setMode == "gunner" )
			{
				mode = "gunner";
				
				PlayerPrefsx.SetString( "camera", "gunner" );
				}
			if( GUI.Button( new Rect( Screen.width-270, 70,80,20 ),"Observe" ) || setMode == "observe" )
			{
				mode = "observe";
				
				PlayerPrefsx.SetString( "camera", "observe" );
			}
			if( GUI.Button( new Rect( Screen.width-180, 10,80,20 ),"Chase" ) || setMode == "chase" )
			{
				mode = "chase";
				distance = 1;
				height = 2;
				
				PlayerPrefsx.SetString( "camera", "chase" );
			}
		}
		
		// Clearing here applies the saved choice only once; when simplified, it is dropped without
		// being applied.
		if( setMode != null )
		{
			setMode = "";
		}
	}
	/// <summary>
	/// Wraps each angle back by one 360-degree step, then clamps: rotationY 75 becomes 60, and
	/// rotationX 370 becomes 10.
	/// </summary>
	public void Adjust360andClamp()
	{
		// Clamping so we don't get infinitely rotating values
				if( rotationX < -360 )
				{
					rotationX += 360;
				}
				if( rotationX > 360 ) 
				{
					rotationX -= 360;
				}
				if( rotationY < -360 )
				{
					rotationY += 360;
				}
				if( rotationY > 360 ) 
				{
					rotationY -= 360;
				}
	
				// Clamp the rotation's value
		rotationX = Mathf.Clamp( rotationX, minimumX, maximumX );
		rotationY = Mathf.Clamp( rotationY, minimumY, maximumY );
	}
	 public void Main () 
	{
	}
}
