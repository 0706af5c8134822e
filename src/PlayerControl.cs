/*
 * Drives Santa's sleigh run: it builds each level through TerrainBuilder, turns touch, keyboard
 * and InControl input into left and right flags each frame, and applies torque or forward force to
 * the Santa sprite's rigidbody. Fuel drains each physics step, and GameOver runs once it drops
 * below zero. Score, fuel, distance, counters and GameState are static fields, so they outlive
 * scene loads, and Start reads GameState to choose level selection or a new game. Probes at three
 * contact points feed an air-time ladder that reports tricks to TrickJudge and grants bonus
 * letters; five letters refill the fuel. EndOfLevel and GameOver compute EndScore and show the
 * summary canvas, which StartNextLevel and StartGame hide again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using InControl;
using Spine.Unity;

//-----------------------------------------------------------------------------------

public enum GameStates
{
	/// <summary>
	/// Only Playing and LevelSelection run the steering and trick code in Update, and only Playing
	/// burns fuel.
	/// </summary>
	Playing,
	GameOver,
	Pause,
    LevelComplete,
    LevelSelection
};

//-----------------------------------------------------------------------------------

public class PlayerControl : MonoBehaviour
{

	public GameObject stuckSanta;
	/// <summary>
	/// True from SantasStuck until PopOutTheChimney; while it is set, Update skips steering,
	/// contact probes and trick tracking.
	/// </summary>
	bool isStuck;
	GameObject enteringChimney;


	public GameObject SleighBrake;
 	public GameObject indicator;
	private SpriteRenderer indicatorSpriteRender;

	private LevelManager levelManager = LevelManager.GetInstance();

	private GameObject santaSprite;
	private Collider2D santaSpriteCollider;

	public GameObject frontContact;

	public GameObject rearContact;
	public GameObject headContact;

	public GameObject SantaWeight;
	public GameObject GameControls;

	/// <summary>
	/// Set in each Update by tiny overlap probes at the front, rear and head contact objects.
	/// </summary>
	private bool contactFront;
	private bool contactRear;
	private bool contactHead;

	private bool leftSidePressed;
	private bool rightSidePressed;
	/// <summary>
	/// Copies of the left and right flags, published at the end of each Update in the playing
	/// states.
	/// </summary>
	public static bool reversePressed;
	public static bool forwardPressed;

	/// <summary>
	/// Statics keep their values across scene loads; StartGame resets LevelNumber to 1 and
	/// StartNextLevel adds one.
	/// </summary>
	public static int LevelNumber = 1;
	public static bool PhoneDemo = true;
	/// <summary>
	/// Scales the initial velocity and the forward push applied each frame when both sides are
	/// pressed and both contacts touch.
	/// </summary>
	public static float Speed = 160;

	public static int Score;
	public static System.DateTime GameStarted;
	/// <summary>
	/// Set two minutes after GameStarted for a new game and one minute after it for later levels.
	/// </summary>
	public static System.DateTime TimeLimit;
	/// <summary>
	/// Santa's x position, read each Update. It restarts near 0 because each level puts Santa back
	/// at x 0, and it is added to GameDistanceTravelled at level end or game over.
	/// </summary>
	public static float DistanceTravelled;

	public static int EndScore;
	public static System.DateTime GameDuration;
	public static System.DateTime GameEnded;
	public static float GameDistanceTravelled;

	/// <summary>
	/// Two separate clocks: lastMovementDateTime times the 5 s idle wait before the control hint
	/// appears, and lastMovementTime times the 3 to 8 s stuck-flip window.
	/// </summary>
	DateTime lastMovementDateTime = DateTime.Now;
	DateTime lastMovementTime = DateTime.Now;
	/// <summary>
	/// Start of the current airborne spell; it restarts whenever the sleigh is grounded, touching
	/// with its head, or stopped.
	/// </summary>
	private DateTime lastGroundedTime = DateTime.Now;

	public float slideSpeed = 12f;

	/// <summary>
	/// Air-time ladder state: FirstContact or Contact on the ground, then FirstAir, SmallAir,
	/// BigAir and InOrbit, where each step needs the one before it.
	/// </summary>
	private TrickState lastAirTime = TrickState.Unknown;

	/// <summary>
	/// Static, so a value set before a scene load is what Start sees; OnLevelWasLoaded sets it back
	/// to Playing.
	/// </summary>
	public static GameStates GameState = GameStates.Playing;

	/// <summary>
	/// StartGame and EnterLevelSelection set this to 450; bonus letters, the next level and leaving
	/// a chimney refill currentFuel to this value.
	/// </summary>
	public static float fuelMax = 250f;
	public static int HousesVisitedGood;
	public static int HousesVisitedBad;
	public static int SantaBonuses;

	TrickJudge trickJudge;

	public Canvas gameSummaryCanvas;
	public bool slideWhenOverSlopeLimit;
	public bool slideOnTaggedObjects; 	// Set to true if you want to slide on objects you have tagged as a slide type
	public static float currentFuel;
	public static int bonusLetters;
	private SoundFX soundFX;
	public SkeletonAnimation BonusAnimation;
	private TerrainBuilder terrainBuilder;

	public Image gameSummaryBackground;
	public Sprite gameSummaryNextLevel;
	public Sprite gameSummaryGameOver;
	public Text scoreText;
	public Text distanceText;
	public Text niceText;
	public Text naughtyText;
	public Text levelText;
	public CursorSupport nextLevelButton;
	public CursorSupport playButton;
	public CursorSupport menuButton;

	private void ShowBonus()
	{

	}

	private void hideFull()
	{

	}

	//-------------------------------------------------------------------------------

	public void EnterLevelSelection()
	{
        // Builds the level from a fixed layout string, where StartGame and StartNextLevel pass an
        // empty one.
        terrainBuilder.GenerateLevel("BBCBBCB");
        terrainBuilder.DisplayLevel();

		santaSprite.rigidbody2D.velocity = transform.forward * Speed;
        GameState = GameStates.LevelSelection;
		// Only the fuel is reset here; score and counters keep their values.
		fuelMax = 450f;
		currentFuel = 400f;

		// position Santa in the sleigh
		santaSprite.transform.position = new Vector3(95f, 6.259574f, santaSprite.transform.position.z);
		santaSprite.transform.eulerAngles = new Vector3(0f, 0f, 0f);

		ShowBonus();
	}


	//-------------------------------------------------------------------------------

	public void StartGame()
	{
		HideGameSummary();

		// Full reset for a new run: level 1, score, counters and total distance cleared, fuel at
		// 400 of 450, and a two-minute limit.
		LevelNumber = 1;

        terrainBuilder.GenerateLevel(string.Empty);
        terrainBuilder.DisplayLevel();

		santaSprite.rigidbody2D.velocity = transform.forward * Speed;
		GameStarted =  DateTime.Now;
		TimeLimit= GameStarted.AddMinutes(2);
		GameState = GameStates.Playing;

		HousesVisitedGood = 0;
		HousesVisitedBad = 0;

		SantaBonuses = 0;
		Score = 0;
		bonusLetters = 0;
		DistanceTravelled = 0;

		// GameDistanceTravelled is cleared only here, so it totals every level of one run.
		GameDistanceTravelled = 0;

		fuelMax = 450f;
		currentFuel = 400f;

		// position Santa in the sleigh
		santaSprite.transform.position = new Vector3(0f, 6.259574f, santaSprite.transform.position.z);
		santaSprite.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		// Backdated 5 s so that Update's 5-second idle check is met almost at once, and the
		// control hint can appear as soon as Santa is slow.
		lastMovementDateTime = DateTime.Now.AddSeconds(-5);


		// With PhoneDemo off the controls stay hidden, because Update toggles them only when
		// PhoneDemo is set.
		if (!PhoneDemo)
			// Hide the mobile controls
			GameControls.SetActive(false);

		ShowBonus();
	}

	//-------------------------------------------------------------------------------

	public void StartNextLevel()
	{
		// Score and GameDistanceTravelled carry over to the next level; the per-level counters,
		// distance and letters reset, and fuel fills to fuelMax.
		LevelNumber = LevelNumber + 1;

        terrainBuilder.GenerateLevel(string.Empty);
        terrainBuilder.DisplayLevel();

		santaSprite.rigidbody2D.velocity = transform.forward * Speed;
		// GameStarted restarts with each level, so EndScore's time bonus counts only the current
		// level.
		GameStarted =  DateTime.Now;
		TimeLimit= GameStarted.AddMinutes(1);
		GameState = GameStates.Playing;

		HousesVisitedGood = 0;
		HousesVisitedBad = 0;

		SantaBonuses = 0;
		bonusLetters = 0;
		DistanceTravelled = 0;

		currentFuel = fuelMax;

		// position Santa in the sleigh
		santaSprite.transform.position = new Vector3(0f, 6.259574f, santaSprite.transform.position.z);
		santaSprite.transform.eulerAngles = new Vector3(0f, 0f, 0f);

		if (!PhoneDemo)
			// Hide the mobile controls
			GameControls.SetActive(false);

		HideGameSummary();

		ShowBonus();
	}

	private void DisplayBonusLetter()
	{
		// Letters come from good houses and BigAir jumps, and FlipSanta clears them. With 4
		// letters held, one more reaches 5: the count wraps to 0, fuel fills to fuelMax and
		// SantaBonuses goes up by one.
		bonusLetters = bonusLetters + 1;

		if (bonusLetters >= 5)
		{
			bonusLetters = 0;
			currentFuel = fuelMax;
			SantaBonuses = SantaBonuses + 1;

			hideFull();
			ShowBonus();
		}
	}

	//-------------------------------------------------------------------------------

	public void EndOfLevel()
	{
		// The 1000-point level bonus goes into Score, so it carries into the next level.
		Score = Score + 1000;
		GameEnded = DateTime.Now;
		// The cast applies to TotalSeconds before the multiply. With Score 1500 and 75.8 s
		// elapsed, 75 * 10 = 750 gives an EndScore of 2250.
		EndScore = Score + (int)DateTime.Now.Subtract(GameStarted).TotalSeconds * 10;
		GameDistanceTravelled += DistanceTravelled;
		// The summary reads EndScore and GameDistanceTravelled, so both are updated before it is
		// shown.
		DisplayGameSummary(false);

		// Leaving Playing stops the fuel drain in FixedUpdate and the steering in Update.
		GameState = GameStates.LevelComplete;
	}

	private void HideGameSummary()
	{
        // The buttons' CursorSupport components are disabled but their objects stay active; only
        // the canvas is hidden.
        menuButton.enabled = false;
        menuButton.gameObject.SetActive(true);
        playButton.enabled = false;
        playButton.gameObject.SetActive(true);
        nextLevelButton.enabled = false;
        nextLevelButton.gameObject.SetActive(true);

        gameSummaryCanvas.enabled = false;
	}

	private void DisplayGameSummary(bool gameover)
	{
        // Game over offers the menu and play buttons; level complete offers only the next-level
        // button.
        if (gameover)
        {
            menuButton.enabled = true;
            menuButton.gameObject.SetActive(true);
            playButton.enabled = true;
            playButton.gameObject.SetActive(true);
            // Without touch support a button is preselected, so a keyboard or controller can
            // confirm it directly.
            if (!CoreMediator.HasTouchSupport)
            {
                playButton.Select();
            }
            nextLevelButton.enabled = false;
            nextLevelButton.gameObject.SetActive(false);
            gameSummaryBackground.sprite = gameSummaryGameOver;
            levelText.gameObject.SetActive(false);
        }
        else
        {
            menuButton.enabled = false;
            menuButton.gameObject.SetActive(false);
            playButton.enabled = false;
            playButton.gameObject.SetActive(false);
            nextLevelButton.enabled = true;
            nextLevelButton.gameObject.SetActive(true);
            if (!CoreMediator.HasTouchSupport)
            {
                nextLevelButton.Select();
            }
            gameSummaryBackground.sprite = gameSummaryNextLevel;
            levelText.gameObject.SetActive(true);
        }

	    // Shows the level after the current one: finishing level 2 displays 3.
	    levelText.text = (LevelNumber + 1).ToString();
        scoreText.text = EndScore.ToString();
	    // The format has no decimals and rounds the total, so 1234.6 becomes 1235m.
	    distanceText.text = String.Format("{0:0}m", GameDistanceTravelled);
        niceText.text = HousesVisitedGood.ToString();
	    naughtyText.text = HousesVisitedBad.ToString();

        gameSummaryCanvas.enabled = true;
	}

	//-------------------------------------------------------------------------------

	public void CollectedPresent()
	{
		Score += 25;
		soundFX.audioCollectedFx.Play();
	}

	//-------------------------------------------------------------------------------

	void Start ()
	{
		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Objects are found by name, so the scene must contain SantaSprite, Main Camera and Sfx
		// under exactly these names.
		santaSprite = GameObject.Find("SantaSprite");
		indicatorSpriteRender = indicator.GetComponent<SpriteRenderer>();
		indicatorSpriteRender.color = Color.green;
		santaSpriteCollider = santaSprite.GetComponent<PolygonCollider2D>();

		trickJudge = GameObject.Find("Main Camera").GetComponent<TrickJudge>();
		soundFX = GameObject.Find("Sfx").GetComponent<SoundFX>();
		terrainBuilder = GameObject.Find("Main Camera").GetComponent<TerrainBuilder>();

		// Because GameState is static, a state set before this scene loaded decides between level
		// selection and a new game.
		if (GameState == GameStates.LevelSelection)
		{
			EnterLevelSelection();
		}
		else
		{
			StartGame();
		}
	}

	private void OnLevelWasLoaded()
	{
		GameState = GameStates.Playing;
	}

	// Update is called once per physic FPS
	void FixedUpdate ()
	{
		// E moves Santa 400 units along his local x axis; T takes away 20 fuel.
		if (Input.GetKeyUp(KeyCode.E))
			santaSprite.transform.Translate(400.0f, 0.0f, 0.0f);

		if (Input.GetKeyUp(KeyCode.T))
            currentFuel -= 20;

		if (GameState == GameStates.Playing)
		{
			// Fuel drops 0.1 per physics step, so at 50 steps a second 400 fuel lasts 80 seconds.
			// A negative value is clamped to 0 and calls GameOver, which leaves Playing, so this
			// fires only once.
			currentFuel -= 0.1f;
			if (currentFuel < 0)
			{				
				currentFuel = 0;
				GameOver();
			}
		}
	}

	public void DeliverToGoodHouse()
	{
		// The isPlaying check stops repeated deliveries from restarting the clip mid-play.
		if (!soundFX.audioLoveMilkAndCookiesFx.isPlaying)
			soundFX.audioLoveMilkAndCookiesFx.Play();

		Score = Score + 100;
		HousesVisitedGood = HousesVisitedGood + 1;
		DisplayBonusLetter();
	}

	public void DeliverToBadHouse()
	{
		if (!soundFX.audioOoooffFx.isPlaying)
			soundFX.audioOoooffFx.Play();

		// Penalties can push Score below zero.
		Score = Score - 25;
		HousesVisitedBad = HousesVisitedBad + 1;
	}

	//-------------------------------------------------------------------------------

	public void GameOver()
	{
		GameEnded = DateTime.Now;
		EndScore = Score + (int)DateTime.Now.Subtract(GameStarted).TotalSeconds * 10;
		GameDistanceTravelled += DistanceTravelled;
		// The high score and highest level are submitted only on game over, not at level end.
		CoreMediator.GcsGameCircle.SubmitHighscore(EndScore);
		CoreMediator.GcsGameCircle.SubmitHighLevel(LevelNumber);

		DisplayGameSummary(true);

		GameState = GameStates.GameOver;
	}


	//-------------------------------------------------------------------------------

	void FlipSanta()
	{
		// Reset the number of letters collected
		bonusLetters = 0;

		// Santa has probably gotten stuck so flip him to help him move on
		santaSprite.rigidbody2D.AddForce(santaSprite.transform.right * -6.2f);
		// Both forces act along Santa's own axes, so their world direction follows his current
		// rotation.
		santaSprite.rigidbody2D.AddForce(santaSprite.transform.up * -2280f);
	}

	public void DisplayTitle()
	{
		Application.LoadLevel("Title");
	}


	void Update ()
	{
		var inputDevice = InputManager.ActiveDevice;
		// Four fingers reload Level1 and five return to Title; both are checked every frame in any
		// state.
		if (Input.touchCount==4)
		{
			Application.LoadLevel("Level1");
		}
		if (Input.touchCount==5)
		{
			DisplayTitle();
		}

		if (GameState == GameStates.Playing || GameState == GameStates.LevelSelection)
		{
			DistanceTravelled = santaSprite.transform.position.x;

			// Detect jumps off terrain - in case the spinning gets the wheels stuck
			if (Input.GetMouseButtonDown(0) || Input.GetKeyUp(KeyCode.UpArrow))
			{
				// The pointer is mapped into the world, even on an UpArrow release, and probed
				// with a 0.2-radius circle. A hit whose parent is tagged Santa counts as a tap on
				// Santa, and it flips him only when he is almost still.
				Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 mousePos2D = new Vector2(mousePos.x, mousePos.y);

				Collider2D detectHit = Physics2D.OverlapCircle(mousePos2D, 0.2f);
				if (null!=detectHit && null!=detectHit.transform.parent && detectHit.transform.parent.CompareTag("Santa"))
				{
					lastMovementDateTime = DateTime.Now; // Make sure to hide the mobile controls
					if (santaSprite.rigidbody2D.velocity.magnitude <=0.05f)
						FlipSanta();
				}
			}

			// Check if Santa is stuck, and flip
			if (trickJudge.LastRotation!= TrickState.Unknown)
			{
				// Runs only after TrickJudge has recorded a rotation. While Santa is stopped: past
				// 8 s since lastMovementTime the clock restarts, and between 3 and 8 s FlipSanta
				// runs every frame. For example, with a reset at t=0, a stop at t=4 s flips him
				// and t=9 s resets the clock again.
				if (santaSprite.rigidbody2D.velocity.magnitude <=0.01f)
				{
					if (DateTime.Now > lastMovementTime.AddSeconds(8)) // Only flip at most once every 8 seconds
					{
						lastMovementTime = DateTime.Now;
					}
					else if (DateTime.Now > lastMovementTime.AddSeconds(3)) // User is stuckish
					{
						FlipSanta();
					}
				}
			}

			// Check for Touch control and mouse buttons

			leftSidePressed = false;
			rightSidePressed = false;
			// The first touch is always read, but a second touch is read only when exactly two are
			// down. One finger on each half of the screen sets both flags.
			if (Input.touchCount >= 1)
			{
				if (Input.touches[0].position.x <Screen.width / 2) // Left side of the screen
				{
					leftSidePressed = true;
				}
				else
					rightSidePressed = true;
			}
			if (Input.touchCount == 2)
			{
				if (Input.touches[1].position.x <Screen.width / 2) // Left side of the screen
				{
					leftSidePressed = true;
				}
				else
					rightSidePressed = true;
			}
			if(Input.GetKey(KeyCode.LeftArrow) || inputDevice.DPadLeft.IsPressed || inputDevice.LeftStick.Left.IsPressed || inputDevice.LeftTrigger.IsPressed)
			{
				leftSidePressed = true;
			}
			if(Input.GetKey(KeyCode.RightArrow) || inputDevice.DPadRight.IsPressed || inputDevice.LeftStick.Right.IsPressed || inputDevice.RightTrigger.IsPressed)
			{
				rightSidePressed = true;
			}

			// If they've pressed the space bar or have their fingers on both sides of the screen and no buttons then reduce speed
			if (Input.GetKey(KeyCode.Space) || Input.GetKeyUp(KeyCode.JoystickButton0) ||
	            inputDevice.Action1.IsPressed || inputDevice.LeftStickButton.IsPressed ||
	            inputDevice.Direction.Down.IsPressed ||
			    (inputDevice.LeftTrigger.IsPressed && inputDevice.RightTrigger.IsPressed))
			{
				// Setting both flags leads to the both-sides branch below, which pushes Santa
				// forward when the front and rear both touch, instead of steering.
				leftSidePressed = true;
				rightSidePressed = true;
			}

			// Check for break presses
			if (Input.GetKey(KeyCode.Z))
			{
				// Z holds the brake at -0.645. On release it is raised to 0.957, and the exact
				// float compare works because the same literal was assigned.
				SleighBrake.transform.localPosition = new Vector3(SleighBrake.transform.localPosition.x, -0.645f, SleighBrake.transform.localPosition.z);
			}
			else if (SleighBrake.transform.localPosition.y == -0.645f)
			{
				SleighBrake.transform.localPosition = new Vector3(SleighBrake.transform.localPosition.x, 0.957f, SleighBrake.transform.localPosition.z);
			}


			if (!isStuck)
			{ 
			// Only one side pressed steers: left sets negative hinge limits on the weight and
			// applies +10 torque, right sets positive limits and applies -10 torque.
			if (leftSidePressed && !rightSidePressed)
			{
				lastMovementDateTime = DateTime.Now;

				// Reduce the weight amount that should be added to reduce Santa spinning out of control
				HingeJoint2D hj= SantaWeight.transform.rigidbody2D.GetComponent<HingeJoint2D>();

				JointAngleLimits2D angle = hj.limits;
				angle.min=-40f;
				angle.max=-50f;
				hj.limits=angle;

				santaSprite.rigidbody2D.AddTorque(10f);
			}

			if (rightSidePressed && !leftSidePressed)
			{
				lastMovementDateTime = DateTime.Now;
				
				// Reduce the weight amount that should be added to reduce Santa spinning out of control
				HingeJoint2D hj= SantaWeight.transform.rigidbody2D.GetComponent<HingeJoint2D>();
				JointAngleLimits2D angle = hj.limits;
				angle.min=40f;
				angle.max=50f;
				hj.limits=angle;

				santaSprite.rigidbody2D.AddTorque(-10f);
			}

			// Check which bits of sleigh are colliding with the ground
			Collider2D[] listOfColliders = Physics2D.OverlapCircleAll(frontContact.transform.position, 0.001f);
			// Each probe is a 0.001-radius circle, so any collider at the contact point counts as
			// contact.
			contactFront = listOfColliders.Length > 0;
			listOfColliders = Physics2D.OverlapCircleAll(rearContact.transform.position, 0.001f);
			contactRear = listOfColliders.Length > 0;
	        listOfColliders = Physics2D.OverlapCircleAll(headContact.transform.position, 0.001f);
	        contactHead = listOfColliders.Length > 0;
			
			// Check if any legs are touching - left in - right in
			if (contactFront || contactRear)
			{
				if (soundFX.audioAirTimeFx.isPlaying)
					soundFX.audioAirTimeFx.Stop();
			
				lastGroundedTime = DateTime.Now;
				// While grounded, the state becomes FirstContact unless it is already Contact.
				if (lastAirTime != TrickState.Contact)
				{
					lastAirTime = TrickState.FirstContact;
				}
				else
				{
					lastAirTime = TrickState.Contact;
				}

				// If front and rear are contact then slide
				if (contactFront && contactRear)
				{
					if (!soundFX.audioLandedFx.isPlaying && !soundFX.audioSlidingFx.isPlaying)
					{
						if (santaSprite.rigidbody2D.velocity.magnitude >0.01f)
							soundFX.audioSlidingFx.Play();
					}
					if (santaSprite.rigidbody2D.velocity.magnitude <=0.01f)
					{
						soundFX.audioSlidingFx.Stop();
					}
				}
			}
			else
			{
				if (soundFX.audioSlidingFx.isPlaying)
					soundFX.audioSlidingFx.Stop();
			
				// If no contact then he must have jumped, or is stopped
				if (contactHead || santaSprite.rigidbody2D.velocity.magnitude <=0.01f)
				{
					soundFX.audioOffSlopeFx.Stop();
					lastGroundedTime = DateTime.Now;
					lastAirTime = TrickState.FirstContact;
				}

				// Leaving the ground moves to FirstAir once and plays the off-slope clip; the
				// air-time clip starts only after that clip stops.
				if (lastAirTime == TrickState.FirstContact || lastAirTime == TrickState.Contact)
				{
					lastAirTime = TrickState.FirstAir;
					if (!soundFX.audioOffSlopeFx.isPlaying)
					{
						soundFX.audioOffSlopeFx.Play();
					}
				}

				if (!soundFX.audioOffSlopeFx.isPlaying && !soundFX.audioAirTimeFx.isPlaying)
				{
					soundFX.audioAirTimeFx.Play();
				}

				// Air tricks move step by step, FirstAir then SmallAir after 1 s, BigAir after 2 s
				// and InOrbit after 4 s.
				double msFlying = DateTime.Now.Subtract(lastGroundedTime).TotalMilliseconds;
				// One step per frame at most, each needing the previous one. A 2.5 s jump reaches
				// SmallAir after 1 s and BigAir after 2 s, earning one bonus letter, then lands
				// before InOrbit.
				if (msFlying > 4000 && lastAirTime == TrickState.BigAir)
				{
					trickJudge.AddTrick(TrickState.InOrbit);
					lastAirTime = TrickState.InOrbit;
					if (!soundFX.audioMerryChristmasFx.isPlaying)
					{
						soundFX.audioMerryChristmasFx.Play();
					}
				}
				else if (msFlying > 2000 && lastAirTime == TrickState.SmallAir)
				{
					trickJudge.AddTrick(TrickState.BigAir);
					lastAirTime = TrickState.BigAir;
					if (!soundFX.audioLaughingFx.isPlaying)
					{
						soundFX.audioLaughingFx.Play();
					}
					DisplayBonusLetter();
				}
				else if (msFlying > 1000 && lastAirTime == TrickState.FirstAir)
				{
					trickJudge.AddTrick(TrickState.SmallAir);
					lastAirTime = TrickState.SmallAir;
				}
			}
			if (leftSidePressed && rightSidePressed)
			{
				lastMovementDateTime = DateTime.Now;

				// So they are pressing both sides
				if (contactFront && contactRear)
				{
					// While both sides are pressed, the indicator shows contact: red for both,
					// cyan for front only, blue for rear only. With neither, it keeps its last
					// color.
					indicatorSpriteRender.color = Color.red;
				}
				else if ( contactFront)
				{
					indicatorSpriteRender.color = Color.cyan;
				}
				else if (contactRear)
				{
					indicatorSpriteRender.color = Color.blue;
				}

				if (contactFront && contactRear )
				{
					// Pushes with Speed (160) along Santa's right every frame while both the front
					// and rear contacts touch.
					santaSprite.rigidbody2D.AddForce(santaSprite.transform.right * Speed );
					// A little bit of force upwards so Santa pops out the chimney
					santaSprite.rigidbody2D.AddForce(santaSprite.transform.up * Speed * 0.02f);
				}
			}
		}
			
			// See if the santa controls need to be shown

			if (PhoneDemo)
			{
				// The controls show only after 5 s with no movement input and a speed under 0.5,
				// and are hidden every other frame. Touch devices get the TouchControls child,
				// others the second child.
				bool controlsShown = false;
				if (DateTime.Now  > lastMovementDateTime.AddSeconds(5))
				{
					// only show controls if they are moving slowly or not at all
					if (santaSprite.rigidbody2D.velocity.magnitude <0.5f)
					{
						if (CoreMediator.HasTouchSupport)
						{
							GameControls.transform.FindChild("TouchControls").gameObject.SetActive(true);
							GameControls.transform.FindChild("AmazonControls").gameObject.SetActive(false);
						}
						else
						{
							GameControls.transform.FindChild("TouchControls").gameObject.SetActive(false);
							GameControls.transform.FindChild("AmazonControls").gameObject.SetActive(true);
						}
						GameControls.SetActive(true);
						controlsShown = true;
					}
				}
				if (!controlsShown)
					GameControls.SetActive(false);
			}

			// These follow this frame's input even while stuck, because the input reading sits
			// outside the isStuck check.
			reversePressed = leftSidePressed;
			forwardPressed = rightSidePressed;
		}

        if (GameState == GameStates.GameOver)
        {
            // Keeps the controls hidden for as long as the game is over.
            GameControls.SetActive(false);
        }
	}

	public void SantasStuck(GameObject chimney)
	{
		// Hands the chimney to the StuckSanta object and hides Santa's renderer and collider;
		// PopOutTheChimney reverses all of this.
		isStuck = true;
		StuckSanta stuckSantaScript = stuckSanta.GetComponent<StuckSanta>();
		stuckSantaScript.JumpInChimney(chimney);
		santaSprite.renderer.enabled = false;
		santaSprite.collider2D.enabled = false;
	}

	public void PopOutTheChimney (GameObject chimney) {

				// The second assignment keeps x but replaces y with 4.0, so a chimney at (120, 3)
				// puts Santa at (111.2, 4.0). Fuel is refilled on the way out.
				santaSprite.transform.position = new Vector2 (chimney.transform.position.x - 8.8f, chimney.transform.position.y - 0.1f);
				santaSprite.transform.position = new Vector2(santaSprite.transform.position.x, 4.0f);
				currentFuel = fuelMax;
				santaSprite.renderer.enabled = true;
				santaSprite.collider2D.enabled = true;
				isStuck = false;
	}


}
