/*
 * Runs the player's life cycle in a level. Awake sets the timer from TimeForLevel and spawns the
 * player at the start point. Damage either drops a held weapon, shown by a visible dubinka2 mesh,
 * or kills the player. Each death path disables control, spawns effects, destroys the player, and
 * later spawns LostLifeCamera. InstNewLife respawns the player at targetInstance, which
 * setInsTarget can change. The damage and death methods act only on the private player field, so
 * Awake or InstNewLife must have set it first.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	//-----------------
	//--Счетчик жизней-
    //-----------------
    public GameObject textLives;
	//-----------------
	//--Счетчик жизней2-
    //-----------------
    public GameObject textLives2;

    //-----------------
    //--Счетчик времени-
    //-----------------
    public GameObject textTime;
	//-----------------
	//--Время для уровня-
    //-----------------
    public int TimeForLevel;

	//-----------------
	//--Audiomanager--  
    //-----------------
    GameObject _AudioManager;

	public Transform Player1;
	public Transform StartInstance;
	public Transform LostLifeCamera;
    private Transform player;
	public Transform targetInstance;
	public Transform Dubinka;
	public Transform DeathPrefab;
	public Transform FlashPrefab;

	void Awake () {
	    Time.timeScale = 1f;
            // The Budilnik timer lives on the textLives object; InstNewLife resets the same one.
            textLives.GetComponent<Budilnik>().seconds = TimeForLevel;
            
		// Set instantiation transform to the start position at beginning of level
        targetInstance = StartInstance;
        player = (Transform)Instantiate(Player1, targetInstance.position, Player1.rotation);
        // The clone is renamed so that lookups by the name Player1 find it instead of
        // "Player1(Clone)".
        player.gameObject.name = "Player1";
	}
    void Start()
    {
        _AudioManager = GameObject.Find("_AudioManager");
    }

	// Do some animation after hatguy gets damaged
	public void Povrezdenie () {
        _AudioManager.GetComponent<AudioManager>().CreateSound("povrezdenie");  
		// With the weapon held, the hit is absorbed. The weapon drops as a Dubinka instance, a
		// flash is parented to the player, the player is retagged GODEMODE, and the saved dubinka
		// flag is cleared. Without the weapon, the hit kills the player.
		if (GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled == true) {
			player.tag = "GODEMODE";
			Instantiate(Dubinka, player.position+ new Vector3(0, 0, -0.4f), Dubinka.rotation);
			Transform Flash = (Transform)Instantiate(FlashPrefab, player.position+ new Vector3(0, 0.3f, 0), player.rotation);
			Flash.parent =player;
			GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled = false;
			PlayerPrefs.SetInt("dubinka", 0);
			GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
		}
		else
		{
		PlayerDeath();
		}
	}
	
	/// <summary>
	/// Main death path. Movement stops by disabling the controller, making the body kinematic and
	/// turning off the collider. The dead animation then plays for the 3 s before the object is
	/// destroyed, and a held weapon is dropped as well.
	/// </summary>
	public void PlayerDeath() {
        _AudioManager.GetComponent<AudioManager>().CreateSound("povrezdenie");  
		// Particle effect that makes hatguy dissapear
		//--Отключаем движение но атнимацию запускаем
		player.GetComponent<HatGuyBasicPlatformController>().enabled = false;
		player.rigidbody.isKinematic = true;
		Instantiate(DeathPrefab, player.position, player.rotation);
		player.GetComponent<CapsuleCollider>().enabled = false;
		if (GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled == true) {
			Instantiate(Dubinka, player.position+ new Vector3(0, 0, -0.4f), Dubinka.rotation);
			GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled = false;
			PlayerPrefs.SetInt("dubinka", 0);
			GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
		}
		player.animation.Play("dead");
		Destroy(player.gameObject, 3);
		StartCoroutine(MinusLive(1f));
	}
	
	/// <summary>
	/// Same as PlayerDeath, but the weapon is kept and LostLifeCamera appears after 2 s instead of
	/// 1.
	/// </summary>
	public void PlayerDeathTime()
	{
        _AudioManager.GetComponent<AudioManager>().CreateSound("povrezdenie");  
		// Particle effect that makes hatguy dissapear
		//--Отключаем движение но атнимацию запускаем
		player.GetComponent<HatGuyBasicPlatformController>().enabled = false;
		player.rigidbody.isKinematic = true;
		Instantiate(DeathPrefab, player.position, player.rotation);
		player.GetComponent<CapsuleCollider>().enabled = false;

		player.animation.Play("dead");
		Destroy(player.gameObject, 3);
		StartCoroutine(MinusLive(2f));
	}
	
	/// <summary>
	/// Variant that destroys the player at once, with no dead animation, and does not touch the
	/// weapon.
	/// </summary>
	public void PlayerDeathW()
	{
        _AudioManager.GetComponent<AudioManager>().CreateSound("povrezdenie");  
		// Particle effect that makes hatguy dissapear
		player.GetComponent<HatGuyBasicPlatformController>().enabled = false;
		player.rigidbody.isKinematic = true;
		Instantiate(DeathPrefab, player.position, player.rotation);
		player.GetComponent<CapsuleCollider>().enabled = false;

		Destroy(player.gameObject);
		StartCoroutine(MinusLive(1f));
	}

	/// <summary>
	/// This only spawns LostLifeCamera; respawning happens when InstNewLife is called.
	/// </summary>
	IEnumerator MinusLive(float waitingTime)
    {
        yield return new WaitForSeconds(waitingTime);
		Instantiate(LostLifeCamera, LostLifeCamera.position, LostLifeCamera.rotation); 
    }
    public void InstNewLife()
    {
        //--Проверяем нужно ли обновить время
        if (targetInstance.name.Contains("2"))
        {
            // A respawn point whose name contains "2" restarts the timer at half of TimeForLevel.
            // For example, 120 gives 60, and 121 also gives 60 because of integer division.
            textLives.GetComponent<Budilnik>().seconds = TimeForLevel / 2;
            textLives.GetComponent<Budilnik>().Start();
        }
	    // player is reassigned, so later damage and death apply to the new player.
	    player = (Transform)Instantiate(Player1, targetInstance.position, Player1.rotation);
        player.gameObject.name = "Player1";
        // NumLifesText.Awake is called directly to refresh the lives label after respawning.
        textLives2.GetComponent<NumLifesText>().Awake();
	}
        
    /// <summary>
    /// Later calls to InstNewLife spawn the player at this transform's position.
    /// </summary>
    public void setInsTarget(Transform newtargetInstance) {
        targetInstance = newtargetInstance;
    }
    
    void GAMEOVER() {
	}
}
