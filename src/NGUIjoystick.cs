/*
 * Turns keyboard keys and screen touches into presses on on-screen button objects and into
 * commands for the player controller it finds by tag. Start stores the button centres in screen
 * space and pins two corner objects to the screen edges. CheckButtons shows or hides the fight and
 * apple buttons; the controller calls it again after those states change. Each Update reads
 * movement back from the scale of the left and right buttons, so movement acts through the button
 * objects rather than directly.
 */
using UnityEngine;

public class NGUIjoystick : MonoBehaviour {
	
	
	/// <summary>
	/// target stays null until an object tagged Player1 is found, and no input is handled before
	/// then.
	/// </summary>
	private Transform target, J1;
	public Camera cameraJ;
	public Transform LeftButton, RightButton, JumpButton, AppleButton,FightButton, PauseButton, RightButtonS;
	private Vector3 RightButtonSPosition;
	public Transform LeftButtonS;
	private Vector3 LeftButtonSPosition;
	
	private Vector3 RightButtonPosition, LeftButtonPosition,PauseButtonPosition;
	/// <summary>
	/// Screen-space centres, computed once in Start and used to pick the nearest action button for
	/// a touch.
	/// </summary>
	private Vector2 JumpButtonPositionXY, AppleButtonPositionXY,FightButtonPositionXY;
	/// <summary>
	/// The x midpoint between the left and right buttons, which splits the movement zone into left
	/// and right halves.
	/// </summary>
	private float LeftRightCenter;
	
	private GameObject appleGUIs;
	private GameObject dubinka2s;
	
	// Use this for initialization
	void Start () {
		
		CheckButtons();
		
		// Screen coordinates (Screen.width, 0) mark the bottom-right corner, and Vector3.zero the
		// bottom-left.
		RightButtonSPosition = new Vector3 (Screen.width,0,0);
		RightButtonS.position = cameraJ.ScreenToWorldPoint(RightButtonSPosition);
		
		
		LeftButtonSPosition = Vector3.zero;
		LeftButtonS.position = cameraJ.ScreenToWorldPoint(LeftButtonSPosition);
		
		
		Vector3 JumpButtonPosition = cameraJ.WorldToScreenPoint(JumpButton.position);
		Vector3 AppleButtonPosition  = cameraJ.WorldToScreenPoint(AppleButton.position);
		Vector3 FightButtonPosition  = cameraJ.WorldToScreenPoint(FightButton.position);
		
		
		JumpButtonPositionXY = new Vector2 (JumpButtonPosition.x, JumpButtonPosition.y);
		AppleButtonPositionXY = new Vector2 (AppleButtonPosition.x, AppleButtonPosition.y);
		FightButtonPositionXY = new Vector2 (FightButtonPosition.x, FightButtonPosition.y);
		
		Vector3 LeftButtonPosition = cameraJ.WorldToScreenPoint(LeftButton.position);
		Vector3 RightButtonPosition = cameraJ.WorldToScreenPoint(RightButton.position);
		LeftRightCenter = (LeftButtonPosition.x + RightButtonPosition.x)/2;
		
	}
	
	/// <summary>
	/// The fight button shows only while the dubinka2 renderer is enabled, and the apple button
	/// hides only when the FireGUI count is exactly zero.
	/// </summary>
	public void CheckButtons()
	{
		
		appleGUIs = GameObject.Find("appleGUI");
		dubinka2s = GameObject.FindGameObjectWithTag("dubinka2");
		if (dubinka2s.GetComponent<MeshRenderer>().enabled)
		{
			FightButton.gameObject.SetActive(true);
		}
		
		else
		{
			FightButton.gameObject.SetActive(false);
		}
		
		if (appleGUIs.GetComponent<FireGUI>().kolvoFire == 0)
		{
			AppleButton.gameObject.SetActive(false);
		}
		else
		{
			AppleButton.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	
	if (target != null) {
		
		//keyboar
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			
			// Pressing one arrow releases the opposite button first, so only one direction is
			// held; releasing a key only releases its own button.
			LeftButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
			RightButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver );
		}
		
		
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			RightButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
			LeftButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver );
		}
		
		if (Input.GetKeyUp(KeyCode.RightArrow))
		{
        	RightButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
    	}
		
		if (Input.GetKeyUp(KeyCode.LeftArrow))
		{
        	LeftButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
    	}
		
		// P and Escape send the same click, and only while cameraJ is enabled.
		if (Input.GetKeyDown(KeyCode.P) && cameraJ.enabled)
		{
			PauseButton.SendMessage("OnClick",true, SendMessageOptions.DontRequireReceiver );
		}
		
		if (Input.GetKeyDown(KeyCode.Escape) && cameraJ.enabled)
		{
			PauseButton.SendMessage("OnClick",true, SendMessageOptions.DontRequireReceiver );
		}
		
		//control mobile
		
			

			if(RightButton.localScale.x > 1)
			{
				// A button scale above 1 means it is pressed, and z scale minus 1 becomes the
				// horizontal value; right is checked first, so it wins. Example: z scale 1.2 gives
				// horizontal 0.2.
				target.GetComponent<HatGuyBasicPlatformController>().horizontal = RightButton.localScale.z - 1;
				
			}
			
			else if(LeftButton.localScale.x > 1)
			{
				target.GetComponent<HatGuyBasicPlatformController>().horizontal = -(LeftButton.localScale.z - 1) ;
				
			}
			
			else
			{
				// With neither button pressed the value is 0, and the character stops moving.
				target.GetComponent<HatGuyBasicPlatformController>().horizontal = 0; 
				
			}
			
		
		if (Input.touchCount == 0)
		{
			
		}
		
		else
		{
			foreach (var touch in Input.touches)
			{
				
			    
				// The movement zone is the left 40% of the width and the lower half of the height;
				// for example, x < 512 and y < 360 on a 1280×720 screen.
				if (touch.position.x < (Screen.width / 2.5f))
				{
					if (touch.position.y < (Screen.height / 2))
					{
						if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
					
			      		{
							if (touch.position.x > LeftRightCenter)
							{
				
								// A press is sent only when the button is at rest (scale exactly
								// 1), so a held touch doesn't resend it every frame.
								if (RightButton.localScale.x == 1)
								{
									LeftButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
									RightButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver ); 
								}
							}
			 
							else
							{
								if (LeftButton.localScale.x == 1)
								{
									{
										RightButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
										LeftButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver ); 
									}
								}
				   
							}
			 
						}
						else if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
						{
							// Lifting any touch in this zone releases both direction buttons.
							LeftButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
							RightButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
						}
						// Skips the action and pause checks for a touch already handled as
						// movement.
						continue;
						}
				}
					
				// The action zone is right of 62.5% of the width in the lower half. A new touch
				// goes to the nearest visible button.
				if (touch.position.x > (Screen.width / 1.6f))
				{
					if (touch.position.y < (Screen.height / 2))
					{
						if (touch.phase == TouchPhase.Began)
						{
							float distJump = Vector2.Distance(touch.position, JumpButtonPositionXY);
					    	float distApple =  Vector2.Distance(touch.position, AppleButtonPositionXY);
							float distFight =  Vector2.Distance(touch.position, FightButtonPositionXY);
							float min = 0;
						
							// Hidden buttons are left out of the minimum, so they can never be
							// chosen.
							if (FightButton.gameObject.activeSelf && AppleButton.gameObject.activeSelf)
								{ min = Mathf.Min(distJump,distApple,distFight);}
							
							else if (!FightButton.gameObject.activeSelf && AppleButton.gameObject.activeSelf)
								{min = Mathf.Min(distJump,distApple);}
							
							else if (FightButton.gameObject.activeSelf && !AppleButton.gameObject.activeSelf)
								{min = Mathf.Min(distJump,distFight);}
							
							else {min = distJump;}
							
							// Ties go to jump, then fight; apple wins only when neither of them
							// equals the minimum.
							if (min == distJump)
							{
								target.GetComponent<HatGuyBasicPlatformController>().JumpDO();
								JumpButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver );
							}
							
							else if (min == distFight)
							{
								FightButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver );
								target.GetComponent<HatGuyBasicPlatformController>().fight = true;
							}
							
							else
							{
								target.GetComponent<HatGuyBasicPlatformController>().Firep();
								AppleButton.SendMessage("OnPress",true, SendMessageOptions.DontRequireReceiver );
							}
						}
						
						else if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
						{
							// Ending any touch in the action zone releases the jump and all three
							// buttons.
							target.GetComponent<HatGuyBasicPlatformController>().JumpRELEASE();
							
							if (FightButton.localScale.x > 1)
							{ 
								// Setting fight2 makes the controller end the fight once the fight
								// animation stops playing.
								target.GetComponent<HatGuyBasicPlatformController>().fight2 = true;
							}
								
							JumpButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
							AppleButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
							FightButton.SendMessage("OnPress",false, SendMessageOptions.DontRequireReceiver );
						}
						continue;
					}
				}
				
				// The pause zone is the top part above Screen.height / 1.3 on the right half, and
				// it acts only while the time scale is 1.
				if (touch.position.y > (Screen.height / 1.3f))  // pause
					{
						if (touch.position.x > (Screen.width/2))
						{
							if (Time.timeScale == 1 && cameraJ.enabled)
							{
								PauseButton.SendMessage("OnClick",true, SendMessageOptions.DontRequireReceiver );
							}
			
						}
					}
				
			}
		}
		
	}
	else {
		// FindGameObjectWithTag returns null when no object has the tag, so .transform throws; the
		// empty catch lets the search repeat next frame.
		try
		{
			Transform target2 = GameObject.FindGameObjectWithTag("Player1").transform;
			
			if(target2 != null)
			{
				target = target2;
				
			}
		}
			catch{}
	}
	}
}
