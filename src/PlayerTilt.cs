/*
 * Drives a first-person gunner. Start faces the body toward the yaw for the chosen gun position
 * and moves it to the PlayerSpawn object. Update moves the CharacterController from the right pad,
 * with double-tap jumps and gravity. Only while grounded, it then turns the body from the left pad
 * or device tilt, stopping yaw and pitch at per-position limits. OnEndGame disables the pads and
 * this component to freeze control.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerTilt : MonoBehaviour
{
    /// <summary>
    /// Must be assigned, since Update and OnEndGame read it directly. The left pad is optional;
    /// when set, it becomes the jump source and replaces device tilt for turning.
    /// </summary>
    public Joystick rightTouchPad;
    public Joystick leftTouchPad;
    public Transform cameraPivot;
    public float forwardSpeed = 4;
    public float backwardSpeed = 1;
    public float sidestepSpeed = 1;
    public float jumpSpeed = 8;
    public float inAirMultiplier = 0.25f;
    /// <summary>
    /// Degrees per second at full input: x is used for yaw, y for pitch.
    /// </summary>
    public Vector2 rotationSpeed = new Vector2(50, 25);
    public float tiltPositiveYAxis = 0.6f;
    public float tiltNegativeYAxis = 0.4f;
    public float tiltXAxisMinimum = 0.1f;

    public float tiltRotateRange = 0;

    /// <summary>
    /// These flags set the starting yaw and the turn limits. Start applies them in order, so when
    /// several are set the last matching yaw wins. gunPosTest only adds limits.
    /// </summary>
    public bool gunPosBombardier = false;
    public bool gunPosMate = false;
   public bool gunPosTopTurret = false;
   public bool gunPosBallTurret = false;
   public bool gunPosBodyRight = false;
   public bool gunPosBodyLeft = false;
   public bool gunPosBackTurret = false;
    public bool gunPosTest = false;

   Transform thisTransform;
   CharacterController character;

   Vector3 cameraVelocity;
   Vector3 velocity;

   /// <summary>
   /// Re-armed only while no finger is down on the jump pad, so a held double tap jumps once.
   /// </summary>
   bool canJump = true;

   public void Start()
   {
       if (gunPosTopTurret)
       {
           this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 0, this.transform.eulerAngles.z);
       }

       if (gunPosBombardier || gunPosBodyRight)
       {
           this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 90, this.transform.eulerAngles.z);
       }



       if (gunPosMate || gunPosBodyLeft)
       {
           this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 270, this.transform.eulerAngles.z);
       }


       if (gunPosBallTurret || gunPosBackTurret)
       {
           this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 180, this.transform.eulerAngles.z);
       }



       this.thisTransform = this.GetComponent(typeof(Transform)) as Transform;
       this.character = this.GetComponent(typeof(CharacterController)) as CharacterController;

       GameObject cameraSpawnPos = GameObject.Find("PlayerSpawn");

       // With no PlayerSpawn in the scene, the position is left as placed.
       if (cameraSpawnPos)
           thisTransform.position = cameraSpawnPos.transform.position;
		 
   }
	
	public void OnEndGame()
	{
		rightTouchPad.Disable();
		
		if(leftTouchPad)
			leftTouchPad.Disable();
		
		enabled = false;
	}

   public void Update()
   {
       // Pad x/y become local x/z, then world. Dropping y and normalizing keeps ground speed
       // independent of pitch; a centred pad normalizes to zero.
       Vector3 moveDirection = this.thisTransform.TransformDirection(new Vector3(this.rightTouchPad.position.x, 0, this.rightTouchPad.position.y));
       moveDirection.y = 0;
       moveDirection.Normalize();

       Vector2 absJoyPos = new Vector2(Mathf.Abs(this.rightTouchPad.position.x), Mathf.Abs(this.rightTouchPad.position.y));

       // The dominant axis picks the speed. Pad (0.3, -0.8) gives backwardSpeed 1 × 0.8, so speed
       // 0.8 along the full diagonal direction.
       if (absJoyPos.y > absJoyPos.x)
       {
           if (this.rightTouchPad.position.y > 0)
               moveDirection *= this.forwardSpeed * absJoyPos.y;
           else
               moveDirection *= this.backwardSpeed * absJoyPos.y;
       }
       else
           moveDirection *= this.sidestepSpeed * absJoyPos.x;


       if (this.character.isGrounded)
       {
           bool willJump = false;
           Joystick jumpSourcePad = null;

           if (this.leftTouchPad)
               jumpSourcePad = this.leftTouchPad;
           else
               jumpSourcePad = this.rightTouchPad;

           if (!jumpSourcePad.IsFingerDown())
               this.canJump = true;

           if (this.canJump && jumpSourcePad.tapCount >= 2)
           {
               willJump = true;
               this.canJump = false;
           }

           if (willJump)
           {
               // Keeps the controller's current velocity and sets the vertical part to jumpSpeed.
               this.velocity = this.character.velocity;
               this.velocity.y = this.jumpSpeed;
           }
       }
       else
       {
           // In the air, vertical speed builds with gravity and steering drops to inAirMultiplier,
           // a quarter by default.
           this.velocity.y += Physics.gravity.y * Time.deltaTime;
           moveDirection.x *= this.inAirMultiplier;
           moveDirection.z *= this.inAirMultiplier;
       }

       moveDirection += this.velocity;
       // Gravity is added again every frame, grounded or not, as a steady downward push. The sum
       // is in units per second until the deltaTime multiply turns it into this frame's move.
       moveDirection += Physics.gravity;

       moveDirection *= Time.deltaTime;


       this.character.Move(moveDirection);

       // Landing clears the stored velocity, so a finished jump leaves no vertical speed behind.
       if (this.character.isGrounded)
           this.velocity = Vector3.zero;


       // Turning happens only on the ground, so aim is frozen mid-jump.
       if (this.character.isGrounded)
       {
           Vector2 position = Vector2.zero;

           if (this.leftTouchPad)
               position = leftTouchPad.position;
           else
           {
               var acceleration = Input.acceleration;
               float forwardness = Mathf.Abs(acceleration.x);//x direction : 上傾角
               // Pitch comes from tilt only when acceleration x and z are both negative. Above
               // tiltPositiveYAxis, forwardness maps to 0..1; for example, 0.8 gives (0.8-0.6)/0.4
               // = 0.5. Below tiltNegativeYAxis it maps to -1..0; 0.2 gives -0.5. Between 0.4 and
               // 0.6 is a dead zone that gives 0.
               if (acceleration.z < 0 && acceleration.x < 0)
               {
                    if(forwardness >= this.tiltPositiveYAxis) //轉角範圍
                    {
                        //转角率 //速度因子  
                        position.y = (forwardness - this.tiltPositiveYAxis) / (1 - this.tiltPositiveYAxis);
                    }
                   else if(forwardness <= this.tiltNegativeYAxis ) //轉角範圍
                    {
                        position.y = -(this.tiltNegativeYAxis - forwardness) / this.tiltNegativeYAxis ;
                    }
                  
               }
               // Yaw uses acceleration y past a ±tiltXAxisMinimum dead zone, rescaled and negated:
               // y 0.55 gives -(0.55-0.1)/0.9 = -0.5, and y -0.55 gives 0.5.
               if (Mathf.Abs(acceleration.y) >= this.tiltXAxisMinimum) //轉角範圍 //正負值范圍 0.1 - 1
               {
                   //轉角率 //速度因子  
                   position.x = -(acceleration.y - Mathf.Sign(acceleration.y) * this.tiltXAxisMinimum) / (1.0f - this.tiltXAxisMinimum);
               }
           }

           position.x *= this.rotationSpeed.x;
           position.y *= this.rotationSpeed.y;

           // Example: 0.5 × 50 = 25 degrees per second, scaled here to this frame.
           position *= Time.deltaTime;		
		   
		   // Limits read eulerAngles in 0..360, so pitch above 180 means tilted up past zero. Each
		   // check only blocks further motion beyond a bound, so one frame's step can overshoot
		   // it. Bombardier: yaw stays near 80–95, and pitch runs from 10 down to 5 up.
		   if(gunPosBombardier)
		   {
			   if(thisTransform.eulerAngles.y <= 80 && position.x < 0)
				   position.x = 0;
			   else if(thisTransform.eulerAngles.y >= 95 && position.x > 0)
				   position.x = 0;
				
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 10 && position.y < 0 )
				       position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 355 && position.y > 0)
				      position.y = 0;
		   }
		   // Mate: yaw 260–285, no downward pitch, up to 10 degrees up.
		   if(gunPosMate)
		   {
			   if(thisTransform.eulerAngles.y <= 260 && position.x < 0)
				   position.x = 0;
			   else if(thisTransform.eulerAngles.y >= 285 && position.x > 0)
				   position.x = 0;
				
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 0 && position.y < 0 )
				         position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 350 && position.y > 0)
				       position.y = 0;
		   }
		   		 
		    // Top turret: free yaw, no downward pitch, up to 80 degrees up.
		    if(gunPosTopTurret)
		   {
			  
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 0 && position.y < 0 )
				         position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 280 && position.y > 0)
				         position.y = 0;
					 
		   }
		   // Ball turret: free yaw, pitch from as far as 90 down to 5 up.
		   if(gunPosBallTurret)
		   {
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 90 && position.y < 0 )
				         position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 355 && position.y > 0)
				         position.y = 0;
		   }			  
		   		
		    // Body right: yaw 65–105, pitch from 10 down to 25 up.
		    if(gunPosBodyRight)
		   {
			   if(thisTransform.eulerAngles.y <= 65 && position.x < 0)
				   position.x = 0;
			   else if(thisTransform.eulerAngles.y >= 105 && position.x > 0)
				   position.x = 0;
				
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 10 && position.y < 0 )
				       position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 335 && position.y > 0)
				      position.y = 0;
		   }	
		    // Body left: yaw 255–295, pitch from 10 down to 25 up.
		    if(gunPosBodyLeft)
		   {
			   if(thisTransform.eulerAngles.y <= 255 && position.x < 0)
				   position.x = 0;
			   else if(thisTransform.eulerAngles.y >= 295 && position.x > 0)
				   position.x = 0;
				
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 10 && position.y < 0 )
				       position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 335 && position.y > 0)
				      position.y = 0;
		   }	
		   // Back turret: yaw 90–260 around its starting 180, pitch from 20 down to 30 up.
		   if(gunPosBackTurret)
		   {
			   if(thisTransform.eulerAngles.y <= 90 && position.x < 0)
				   position.x = 0;
			   else if(thisTransform.eulerAngles.y >=260 && position.x > 0)
				   position.x = 0;
			   	
			   if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 20 && position.y < 0 )
				       position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 330 && position.y > 0)
				      position.y = 0;
		   }
		   
		   // Test: yaw within 25 degrees either side of 0, no downward pitch, up to 20 up.
		   if(gunPosTest)
		   {
			   
			   if(thisTransform.eulerAngles.y <= 180)
			   {
				   if(thisTransform.eulerAngles.y >= 25 && position.x > 0)
					   position.x = 0;
			   }
			   if(thisTransform.eulerAngles.y > 180)
			   if(thisTransform.eulerAngles.y <= 335 && position.x < 0)
				   position.x = 0;
			   
			    if(thisTransform.eulerAngles.x <= 180)
			   {
				   if(thisTransform.eulerAngles.x >= 0 && position.y < 0 )
				       position.y = 0;
			   }
			   if(thisTransform.eulerAngles.x > 180)
			   if(thisTransform.eulerAngles.x <= 340 && position.y > 0)
				      position.y = 0;
		   }
		  
     	  // Yaw turns about world up so the horizon stays level; pitch turns about local x, and
     	  // positive input tilts up.
     	  this.thisTransform.Rotate(0, position.x , 0, Space.World);
          this.thisTransform.Rotate(-position.y, 0, 0);
		
       }
		
   }
}
