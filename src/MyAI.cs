using UnityEngine;


public class MyAI : MonoBehaviour {
	
	public float suspensionDistance=.2f;
	public float springs =1000.0f;
	public float dampers =2.0f;
	
	public bool AutomaticWheelRadius = true;
	public float wheelRadius = 0.25f;
	
	public float torque = 100.0f;
	
	public float brakeTorque = 2000.0f;
	
	public float wheelWeight = 3.0f;
	
	public Vector3 shiftCentre= new Vector3(0,-0.25f,0);
	
	public float maxSteerAngle=30;// the max steer angle of the vehicle
	public float maxTurn =1;// how far the bike leans into a turn
	
	public float shiftDownRPM=1500;

	public float shiftUpRPM=2500;
	
	public float idleRPM=500;
	
	public float stiffness = 0.1f;
	public float swyStiffness=0.1f;
	
	 //the gears that are selected depending on the engine RPM
	public float [] gears ={-10,9,6,4.5f,3,2.5f};
	
	public bool automatic = true;
	
	 // the engine torque through the range of engine RPMs, if these values are changed then also
	//change the efficiencyTableStep value below
	float [] efficiencyTable ={0.6f,0.65f,0.7f,0.75f,0.8f,0.85f,0.9f,1.0f,1.0f,0.95f,0.8f,0.7f,0.6f,0.5f,0.45f,0.4f,0.36f,0.33f,0.3f,0.2f,0.1f,0.05f};
	
	float efficiencyTableStep = 250; //this is the RPM difference between efficiency table entries
	
	public GameObject checkForActive; //optionally, this object is checked to see if it is active default: null, i.e. not used
	
	[HideInInspector]
	public int currentGear=1;

	public bool showNormalGizmos = false;

	public JWheelDrive wheelDrive;

	/// <summary>
	/// Per-wheel state: the visual wheel, its generated collider, the axle moved by suspension and
	/// the spin angle.
	/// </summary>
	class WheelData
	{
		public Transform transform;
		public GameObject go;
		public WheelCollider col; 	
		public Transform axle;
		public Vector3 startPos;
		public float rotation;
		public float maxSteer;
		public bool motor;
		public float curY;
	}
	
	/// <summary>
	/// Builds a separate collider object under the bike at the wheel's position; the visual wheel
	/// only lends its radius.
	/// </summary>
	WheelData SetWheelParams(Transform wheel,Transform axle,float maxSteer,bool motor,float curY)
	{		
		if (wheel == null)
		{
			throw new System.Exception("wheel not connected to script!");    
		}
		
		WheelData wheelData = new WheelData();
		
		GameObject wheelGo = new GameObject("WheelCollider");
		wheelGo.transform.parent = transform;
		
		wheelGo.transform.position = wheel.position;
		wheelGo.transform.eulerAngles = transform.eulerAngles;	
		// The curY argument is overwritten here; the axle's current local height becomes the upper
		// clamp for suspension travel.
		curY=axle.localPosition.y;
		
		// A temporary collider sizes its radius from the wheel mesh; it is copied and then
		// destroyed so the wheel does not collide twice.
		wheel.gameObject.AddComponent<WheelCollider>(); //add a collider to the wheel to read its radius
		WheelCollider wheelCol = wheelGo.AddComponent(typeof(WheelCollider)) as WheelCollider;
		
		wheelCol.transform.localScale = wheel.transform.localScale;
		
		wheelCol.radius = wheel.transform.GetComponent<WheelCollider>().radius;
		
		Destroy(wheel.transform.GetComponent<WheelCollider>()); //destroy the wheelcollider of the target wheel
		
		wheelCol.motorTorque = 0;
		
		wheelData.transform = wheel;
		wheelData.axle = axle;
		wheelData.curY=curY;
		wheelData.go = wheelGo;
		wheelData.col = wheelCol;
		wheelData.startPos = axle.transform.localPosition;
		wheelData.maxSteer = maxSteer;
		wheelData.motor = motor;
		
		return wheelData;    
	}
	

	
	
	
	
	
	WheelData[] wheels;
	float shiftDelay=0;
	
	AudioSource audioSource; 
	[HideInInspector]
	public float motorRPM;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float steer2;
	[HideInInspector]
	public bool groundHit;

	float wantedRPM=0;
	float curRotation;
	float brakeForce=0;
	public Transform wheelFront;
	public Transform wheelBack;
	public Transform axleFront;
	public Transform axlelBack;
	public Transform bikeSteer;
	public bool moved;
	public Light[] brakeLights;
	public AudioClip brakeSound;
	public GameObject brakeParticle;
	GameObject[] particles = new GameObject[4];

	public AudioSource switchGear;
	
	void Start()
	{
		// Index 0 is the front (steering) wheel and index 1 the back; brake and particle logic
		// below relies on this order.
		wheels = new WheelData[2];

		bool frontMotor = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool backMotor = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;
		
		wheels[0]=SetWheelParams(wheelFront,axleFront,maxSteerAngle,frontMotor,axleFront.localPosition.y);
		wheels[1]=SetWheelParams(wheelBack,axlelBack,0,backMotor,axlelBack.localPosition.y);
		
		//set the wheel parameters based on public variables
		
		foreach( WheelData wheel in wheels)
		{
			 WheelCollider col = wheel.col;
			
			col.suspensionDistance=suspensionDistance;
			
			JointSpring spring = col.suspensionSpring;
			
			spring.spring= springs;
			spring.damper = dampers;
			
			col.suspensionSpring = spring;				
		
			if (AutomaticWheelRadius == false)
			{
				col.radius = wheelRadius;
			}
			
			col.mass = wheelWeight;
			
			WheelFrictionCurve tempCurve = col.forwardFriction;
			
				// A friction curve is a struct, so it is edited as a copy and assigned back;
				// changing the property's fields in place would have no effect.
				tempCurve.asymptoteValue = 5000.0f;
				tempCurve.extremumSlip = 2.0f;
				tempCurve.asymptoteSlip = 20.0f;
				tempCurve.stiffness = stiffness;
			
					col.forwardFriction = tempCurve;
			
					tempCurve = col.sidewaysFriction;
			
				tempCurve.asymptoteValue = 7500.0f;
				tempCurve.asymptoteSlip = 2.0f;
				tempCurve.stiffness = swyStiffness; //bigger numbers increase grip?
			
						col.sidewaysFriction= tempCurve;
		}
		
		
		audioSource = this.GetComponent(typeof(AudioSource)) as AudioSource;
		
		if (audioSource == null)//if there's an audiosource attached to the motor we can assign the engine RPM to volume/pitch to create a simple engine noise may be turned off if so desired
		{
			Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
		}
		
	}
	
	void Update()
	{
		 // Metres per second times 3.6 gives km/h; 10 m/s reads as 36.
		 speed =rigidbody.velocity.magnitude * 3.6f;
		
		if (Input.GetKeyDown("page up"))
		{
			ShiftUp();
		}
		
		if (Input.GetKeyDown("page down"))
		{
			ShiftDown();
		}
	}
	public void ShiftUp() //shifts the transmission up
	{
		float time = Time.timeSinceLevelLoad;
		// shiftDelay blocks shifting until that time; upshifts wait 1 s, downshifts only 0.1 s, so
		// automatic downshifts can cascade.
		if (time < shiftDelay) //can't shift gears too quickly
		{
			return;
		}
		
		// Gear 0 is reverse (negative ratio); the highest index is the top gear.
		if (currentGear < gears.Length - 1)
		{
			if(!switchGear.isPlaying)
				switchGear.audio.Play();
			currentGear++;
			shiftDelay = time+1;
		}
	}

	public void ShiftDown() //shifts the transmission down
	{
		float time = Time.timeSinceLevelLoad;
		if (time < shiftDelay)//can't shift gears too quickly
		{
			return;
		}
		
		if (currentGear > 0)
		{
			if(!switchGear.isPlaying)
				switchGear.audio.Play();

			currentGear--;
			shiftDelay = time + 0.1f;
		}
	}
	
	
	void FixedUpdate()
	{
		float delta=Time.fixedDeltaTime;
		

		
		rigidbody.centerOfMass = shiftCentre;
		
		float motor =0;
		float steer = 0;
		
		bool brake = false;
		
		
		
		
		// Input is read only after Move has set moved, and only while checkForActive is null or
		// active.
		if (moved&&this.active)
		{
			if(checkForActive==null||checkForActive.active){
				if (Input.GetKey(KeyCode.LeftArrow))
				{
					steer=-1;
				}
				
				if (Input.GetKey(KeyCode.RightArrow))
				{
					steer=1;
				}
				brake= Input.GetButton("Jump");
				// Throttle is always forward once moved, so motor is never negative here; reverse
				// branches need a negative motor from elsewhere.
				motor = 10 *Time.deltaTime;
				
			}
		}
		
		foreach (Light li in brakeLights)
		{
			// Lights brighten towards 8 when braking, reversing or nearly stopped, and fade
			// towards 0 otherwise, about 10% of the gap each step.
			if (brake || motor < 0 || (speed < 1))
			{
				li.intensity = Mathf.Lerp(li.intensity,8,0.1f);
			}
			else
			{
				li.intensity = Mathf.Lerp(li.intensity,0,0.1f);
			}
		}

		
		steer2 = Mathf.LerpAngle(steer2,steer * maxSteerAngle,Time.deltaTime*10);
		if(bikeSteer)
		{
			bikeSteer.localEulerAngles = new Vector3(-26.5f,wheels[0].col.steerAngle,0);
		}
		Vector3 rotate = transform.eulerAngles;
		
		// Lean grows with speed up to 100 km/h; at 50 km/h and a full 30 degrees of steer2 the
		// target roll is -15 degrees.
		rotate.z = Mathf.LerpAngle(rotate.z, -steer2 * (maxTurn) * (Mathf.Clamp( speed / 100,0,1)),0.1f);//lean the bike into the turn
		transform.eulerAngles = rotate;
		
		// The automatic checks run in order and only the first matching one runs each step.
		if (automatic && currentGear == 1 && motor < 0) //shift between forward and reverse if using automatic gears
		{
			if (speed<1)
			{
				ShiftDown();
			}
		}
		else if (automatic && currentGear == 0 && motor > 0)
		{
			if (speed < 5)
			{
				ShiftUp();
			}
		}
		else if (automatic && motorRPM > shiftUpRPM && motor > 0 && brake == false) //shifting up and down when going forward if using automatic gears
		{
			ShiftUp();//shift up
		}
		else if (automatic && motorRPM < shiftDownRPM && currentGear > 1)
		{
			ShiftDown();//shift down
		}
		
		if (currentGear == 0) //if in reverse gear then adjust rigidbodies centre of mass back to front
		{
			shiftCentre.z = -motor / 5;

			// gears[0] is -10, so the limit is 100 km/h.
			if (speed < gears[0] * -10) // if in reverse gear and going forwards then reverse turns to brake
			{
				motor = -motor;
			}		
		}			
		else 
		{
			shiftCentre.z = -(motor / currentGear) / 3;
		}
		
		
		
		// Smoothed target: 90% old value plus 10% of 5500 times throttle.
		wantedRPM = (5500 * motor) * 0.1f + wantedRPM * 0.9f; //calculate the wanted RPM of the wheels comparing the engine RPM with the gears ratio to get the difference
		
		float rpm = 0;
		int motorisedWheels = 0;
		bool floorContact = false;

		 int particleCounter;
		ParticleEmitter emit;
		WheelHit hit;
		particleCounter = 0;


		foreach (WheelData wheel in wheels)
		{
			WheelCollider col = wheel.col; //check if the wheel has contact with the ground and apply steering angle if wheel is a steering wheel
			

			Vector3 lp = wheel.axle.localPosition; //get the local position of the axle
			
			//the wheel visual rotation in anglular coordinates is "rotation" and in world coordinates is rotate
			
			if (wheel.motor) //get the RPM of the average of the wheels connected to the engine through the transmission the engineRPM is assigned this value below
			{
				
				// Holding brake in first gear feeds idle RPM scaled by throttle instead of wheel
				// RPM, acting as neutral.
				if (brake && currentGear == 1) //this treats 1st gear as a special case & simulates putting the shift into 'neutral' by holding the button.
				{
					rpm += (motor * idleRPM);
					
					if (rpm > 1)
					{
						//shift the box back and forwards to accentuate the fact you've shifted to neutral!
						shiftCentre.z = Mathf.PingPong( Time.time * (motor*10), 1) - 0.5f;
					}
					else
					{
						shiftCentre.z = 0;
					}
				}
				else
					rpm += col.rpm;
				motorisedWheels += 1;
			}

			if (brake || motor < 0)
			{
				// Brake alone works on the back wheel only; negative motor brakes both wheels.
				if (motor < 0 || (brake && wheel == wheels[1])) //back wheels or all!
				{
					if(brake && motor > 0)
					{
						brakeForce=Mathf.Lerp(brakeForce,10,motor*Time.deltaTime);
					}
					else
					{
						brakeForce=Mathf.Lerp(brakeForce,5,0.2f*Time.deltaTime);
					}
					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					
					// Restores the angle stored while rolling so the braked wheel looks locked,
					// but the spin added below still applies.
					wheel.rotation = curRotation;//freeze the rotation of the wheel
				}
			}
				else
				{
					col.brakeTorque =(motor==0? 200:1);//apply the brakes
					
					if(speed>1)    
						if(speed>20)
						{
							brakeForce = Mathf.Lerp (brakeForce, 1,0.01f);
							
						
							}
						else
						{
							brakeForce = Mathf.Lerp (brakeForce,3,0.01f);
						
						}
					else
					{
						brakeForce = Mathf.Lerp (brakeForce, 0,0.01f);
						
					}
					curRotation = wheel.rotation;//store wheel rotation
				}

			
			
			// col.rpm times 360 over 60 is degrees per second; at 60 rpm and a 0.02 s step the
			// wheel turns 7.2 degrees.
			wheel.rotation = Mathf.Repeat(wheel.rotation + (delta * col.rpm * 360) / 60 , 360);
			wheel.transform.localRotation = Quaternion.Euler(wheel.rotation,0,0);
	
			
			if (col.GetGroundHit(out hit))
			{	
				if(brakeParticle)
				{
					// particleCounter matches the wheel index, so each wheel owns one emitter,
					// created once and parented to the bike.
					if(particles[particleCounter] == null)
					{
						particles[particleCounter] = Instantiate(brakeParticle,wheel.transform.position,Quaternion.identity) as GameObject;
						particles[particleCounter].name="WheelParticle";
						particles[particleCounter].transform.parent=this.gameObject.transform;
						particles[particleCounter].AddComponent<AudioSource>().clip=brakeSound;

					}
				

					emit = particles[particleCounter].GetComponent<ParticleEmitter>();
					if(brake||brakeForce>3||motor<0)
					{
						if(speed>10&&currentGear>0)
						{
							if(motor<0||((brake||brakeForce>3)&& wheel==wheels[1]))
							{
								if(!particles[particleCounter].audio.isPlaying)
								particles[particleCounter].audio.Play();
								emit.emit = true;
								particles[particleCounter].audio.volume = Mathf.Clamp(speed/25,0,1);
							}
							
						}
						else
						{
							emit.emit = false;
							particles[particleCounter].audio.volume = Mathf.Lerp(particles[particleCounter].audio.volume,0,0.1f);
							
						}
					}
					else
					{
						emit.emit = false;
						particles[particleCounter].audio.volume = Mathf.Lerp(particles[particleCounter].audio.volume,0,0.1f);
						
					}
				}
				
		
				// Moves the axle so the wheel rests on the hit point, then clamps it so it never
				// rises above its start height curY.
				lp.y-= Vector3.Dot(wheel.transform.position - hit.point,Vector3.up /this.transform.lossyScale.x) - col.radius;
				
				lp.y  = Mathf.Clamp(lp.y,-10,wheel.curY);
				

				floorContact = (floorContact || wheel.motor);
				
				
				rigidbody.angularDrag=10;
				groundHit=true;
			}
			else
			{
				groundHit=false;
				rigidbody.angularDrag=0;
				if(particles[particleCounter]!=null)
				{
					emit = particles[particleCounter].GetComponent<ParticleEmitter>();
					emit.emit = false;
				}
				// Airborne wheels hang at full suspension extension below their start position.
				lp.y  =  wheel.startPos.y-suspensionDistance;
			}
			
			
			particleCounter++;
			
			wheel.axle.localPosition = lp;
		}
		
		
		//engine
		
		if (motorisedWheels > 1)//calculate the engine RPM by averaging the RPM of the motor driving wheels and use a smoothstep to avoid the engine noise jolting
		{
			rpm = rpm / motorisedWheels;
		}
		
		// Engine RPM follows wheel RPM times gear ratio with 5% blending; Abs keeps reverse
		// positive.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm*gears[currentGear]); //set engine RPM from transmission RPM with a smoothstep
		
		// Above 5500 it drops to 5200, not 5500, giving a limiter bounce.
		if (motorRPM > 5500) //limit the maximum exhaust RPM!
		{
			motorRPM = 5200;
		}
		
		// At 250 RPM per entry, 2000 RPM gives index 8; the clamps keep any RPM inside the
		// 22-entry table.
		int index = (int)(motorRPM /efficiencyTableStep);
		if (index >= efficiencyTable.Length)
		{
			index = efficiencyTable.Length - 1;
		}
		
		if (index < 0)
		{
			index = 0;
		}
		
		float newTorque = torque * gears[currentGear] * efficiencyTable[index];//calculate the torque delivered to the wheels from the engine RPM * the transmission gear * by the lookup efficiency table
		
		
		foreach (WheelData wheel in wheels)
		{		
			WheelCollider col = wheel.col;
			
			if (wheel.motor)
			{			
				// Cuts torque once a driven wheel spins faster than wantedRPM, which is zero while
				// braking.
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM)) //cut power to the wheels if the wheel is already spinning faster than what the wanted RPM is calculated to be.
				{
					col.motorTorque = 0;
	                
				}
				else
				{
					float curTorque = col.motorTorque;
					if(!brake)
					col.motorTorque = curTorque * 0.9f + newTorque * 0.1f; //apply torque to wheels with a smoothstep
				}
				
				
			
			}
			if(brake)
			{
				col.steerAngle = Mathf.Lerp(col.steerAngle,steer * wheel.maxSteer,0.1f);
			}
			else
			{
				// Steering is divided by speed over maxSteerAngle, held between 1 and
				// maxSteerAngle; at 90 km/h and 30 degrees it is divided by 3.
				float steerAmount = Mathf.Clamp(speed / transform.lossyScale.x / (maxSteerAngle),1,maxSteerAngle);
				
				col.steerAngle = steer * (wheel.maxSteer / steerAmount);//set the max steering amount to be affected by the speed of the vehicle so it doesn't steer as much when driving at top speed so it doesn't spin as easy!
			}
		}
		
		if (audioSource != null)//assign the engine RPM to the pitch and volume of the engine sound
		{
			// Pitch is 1 at idleRPM and 2 at shiftUpRPM; 1500 RPM with the defaults gives 1.5.
			float lowestRange = 1+((motorRPM - idleRPM)/(shiftUpRPM - idleRPM) * 1);
			
			float pitch = Mathf.Clamp(lowestRange,1,10);
			
			audioSource.pitch =pitch;
			
			audioSource.volume = Mathf.MoveTowards(audioSource.volume,1,0.02f);
		}
		
		
	}
	
	
	
	void OnDrawGizmos()//draw the physics centre of the vehicle
	{
		// Gizmos are drawn only in the editor when not playing and the flag is on.
		if (showNormalGizmos == false || Application.isPlaying == true)
		{
			return;
		}
		
		
		Matrix4x4 mat = Matrix4x4.TRS(transform.position,transform.rotation,transform.lossyScale);
		
		Gizmos.matrix = mat;
		Gizmos.color = new Color(1,0,0,0.5f);
		
		Gizmos.DrawCube(Vector3.zero,new Vector3(0.5f,1,2.5f));
		
		Gizmos.DrawSphere(shiftCentre/(transform.lossyScale.x),0.2f);
		
	}
	/// <summary>
	/// Received by message to enable player input.
	/// </summary>
	void Move()
	{
		moved=true;
	}
	
}
