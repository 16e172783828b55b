/*
 * Runs the scan game scene, with one fixed model per level. On Start it reads the static
 * Visible_game_level_selection.Select_level and turns on that level's model in each of three
 * parallel object sets: 1 Car, 2 Chichen, 3 Circulatory_System, 4 Dinosaur, 5 Dodecahedron, 6
 * India_gate_new, 7 Moon. Tracker callbacks store the detected target's name and lock or unlock a
 * button through ScanUiManager. They also schedule, or cancel, a panel shown 3.5 s after the first
 * detection. ARCameraToggle swaps between the AR camera and a plain camera, and
 * InstatiateableObjectWhenLockSelected spawns the level's prefab from Resources for the non-AR
 * view.
 */
using UnityEngine;
using System;
using Vuforia;
using UnityEngine.UI;

public class ScanGameManager : MonoBehaviour {

	public GameObject cameraAR;
	public GameObject normalCameraWithoutAR;
    public GameObject dodechdron_canvas;

	public GameObject[] listOfModelsForAR;

	/// <summary>
	/// Cached in Awake; level choice itself is read through the static Select_level, not through
	/// this reference.
	/// </summary>
	Visible_game_level_selection visible_game_level_selection;

	public Text debugText;

	/// <summary>
	/// Assigned in Start, so other scripts reading it from their own Awake can still see null.
	/// </summary>
	public static ScanGameManager scanGameManager;
	/// <summary>
	/// Applies to objectFound, which stays public but is hidden in the Inspector; it holds the last
	/// detected trackable's name.
	/// </summary>
	[HideInInspector]

	public string objectFound;
	GameObject currentLoadedModel;
	GameObject previousFoundedObject;
	GameObject currentFoundedObject;
	GameObject previousObj1;
	GameObject currentObj;
	/// <summary>
	/// Static, so one reference is shared by every instance of this component; it is destroyed,
	/// when set, at the start of each spawn call.
	/// </summary>
	static GameObject previousLoadedModel;

	ScanUiManager scanUiManager;

	/// <summary>
	/// Set on the first detection so later detections do not schedule the panel again while it is
	/// pending or already shown.
	/// </summary>
	bool isAlreadyCalled = false;
	int select_tracker_body;

	/// <summary>
	/// First of three parallel sets of the seven level models; Start enables the same model in all
	/// three and disables the rest.
	/// </summary>
	public GameObject Moon;
	public GameObject Dinosaur;
	public GameObject Dodecahedron;
	public GameObject India_gate_new;
	public GameObject Chichen;
	public GameObject Car;
	public GameObject Circulatory_System;

	public GameObject Moon_1;
	public GameObject Dinosaur_1;
	public GameObject Dodecahedron_1;
	public GameObject India_gate_new_1;
	public GameObject Chichen_1;
	public GameObject Car_1;
	public GameObject Circulatory_System_1;

	/// <summary>
	/// Only level 5 turns this on in Start.
	/// </summary>
	public GameObject canvas_dodeca_controller;

	public GameObject k_Moon;
	public GameObject k_Dinosaur;
	public GameObject k_Dodecahedron;
	public GameObject k_India_gate_new;
	public GameObject k_Chichen;
	public GameObject k_Car;
	public GameObject k_Circulatory_System;

	void Awake()
	{
		visible_game_level_selection = this.GetComponent<Visible_game_level_selection> ();
		// Scene starts in AR view; ARCameraToggle(false) is what brings the plain camera back.
		normalCameraWithoutAR.SetActive (false);
	}



	void Start()
	{
		scanGameManager = this;

		// Replaces any Inspector value with the tagged object; if none is active this becomes null
		// and ARCameraToggle looks again.
		cameraAR = GameObject.FindGameObjectWithTag ("ARCamera");
		scanUiManager = gameObject.GetComponent<ScanUiManager> ();

		// Each case enables one model in all three sets and disables the other six, e.g. level 4
		// leaves only Dinosaur, Dinosaur_1 and k_Dinosaur active. A level outside 1 to 7 matches
		// no case and leaves every object as the scene set it.
		switch (Visible_game_level_selection.Select_level) 
		{
			case 1:

			Moon.SetActive(false);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(false);
			Chichen.SetActive(false);
			Car.SetActive(true);
			Circulatory_System.SetActive(false);

			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(false);
			Car_1.SetActive(true);
			Circulatory_System_1.SetActive(false);
				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(false);
				k_Car.SetActive(true);
				k_Circulatory_System.SetActive(false);
			break;

			case 2:

			Moon.SetActive(false);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(false);
			Chichen.SetActive(true);
			Car.SetActive(false);
			Circulatory_System.SetActive(false);
			
			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(true);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(false);
				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(true);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(false);
			break;
			
			case 3:
			
			Moon.SetActive(false);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(false);
			Chichen.SetActive(false);
			Car.SetActive(false);
			Circulatory_System.SetActive(true);
			
			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(false);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(true);
				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(false);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(true);
			break;
			
			case 4://for dinosaur
			
			Moon.SetActive(false);
			Dinosaur.SetActive(true);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(false);
			Chichen.SetActive(false);
			Car.SetActive(false);
			Circulatory_System.SetActive(false);
			
			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(true);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(false);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(false);
				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(true);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(false);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(false);
			break;
			
			case 5://for Dodecahedron
			
			Moon.SetActive(false);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(true);
			India_gate_new.SetActive(false);
			Chichen.SetActive(false);
			Car.SetActive(false);
			Circulatory_System.SetActive(false);
			
			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(true);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(false);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(false);

				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(true);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(false);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(false);
				// Extra controls exist only for the dodecahedron level.
				canvas_dodeca_controller.SetActive(true);
			break;
			
			case 6://for India Gate
			
			Moon.SetActive(false);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(true);
			Chichen.SetActive(false);
			Car.SetActive(false);
			Circulatory_System.SetActive(false);
			
			Moon_1.SetActive(false);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(true);
			Chichen_1.SetActive(false);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(false);
				
				k_Moon.SetActive(false);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(true);
				k_Chichen.SetActive(false);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(false);
			break;
			
			case 7://for moon
			
			Moon.SetActive(true);
			Dinosaur.SetActive(false);
			Dodecahedron.SetActive(false);
			India_gate_new.SetActive(false);
			Chichen.SetActive(false);
			Car.SetActive(false);
			Circulatory_System.SetActive(false);
			
			Moon_1.SetActive(true);
			Dinosaur_1.SetActive(false);
			Dodecahedron_1.SetActive(false);
			India_gate_new_1.SetActive(false);
			Chichen_1.SetActive(false);
			Car_1.SetActive(false);
			Circulatory_System_1.SetActive(false);
				
				k_Moon.SetActive(true);
				k_Dinosaur.SetActive(false);
				k_Dodecahedron.SetActive(false);
				k_India_gate_new.SetActive(false);
				k_Chichen.SetActive(false);
				k_Car.SetActive(false);
				k_Circulatory_System.SetActive(false);
			break;
		}
	}

    /// <summary>
    /// The stored name is what later Resources paths under "WithoutAR ModelsPrefabs/" are built
    /// from.
    /// </summary>
    public void DetectedTrackableName(TrackableBehaviour trackable)
    {
        objectFound = trackable.TrackableName;

        Debug.LogError("DetectedTrackableName 2");
    }

    /// <summary>
    /// The button is locked on every detection, but the delayed panel is scheduled only once until
    /// EventsToBeDoneOnTrackerLost clears the flag.
    /// </summary>
    public void EventsToBeDoneOnTrackerFound()
    {
        scanUiManager.LockButtonIntrackable(true);

        // This flag is reset only when tracking is lost before the panel timer ran.
        if (!isAlreadyCalled)
        {
            isAlreadyCalled = true;

            // Invoke, IsInvoking and CancelInvoke all refer to the method by this string, so
            // renaming the method needs the same change in all three places.
            Invoke("DisplayFTU2After5Seconds", 3.5f);
        }
    }

    /// <summary>
    /// Called only through Invoke, 3.5 s after the first detection, unless tracking is lost first.
    /// </summary>
    void DisplayFTU2After5Seconds()
    {
        scanUiManager.FTUPannelHandler();
    }

    public void EventsToBeDoneOnTrackerLost()
    {
        // If tracking is lost within 3.5 s of the first detection, the next detection schedules
        // the panel again.
        if (IsInvoking("DisplayFTU2After5Seconds"))
            isAlreadyCalled = false;
        // Cancelling before the flag check would make IsInvoking always false, so the flag would
        // never reset.
        CancelInvoke("DisplayFTU2After5Seconds");
        scanUiManager.LockButtonIntrackable(false);
    }

    public void SeekingScreenState(bool state)
    {
        scanUiManager.SeekingScreenState(state);
    }

    /// <summary>
    /// GameObject.Find returns the first active object whose name equals the trackable name, so the
    /// scene object must be named exactly like the tracker target.
    /// </summary>
    public void DestroyDetectedTrackable(TrackableBehaviour trackable)
    {
        Destroy(GameObject.Find(trackable.TrackableName));
    }

    /// <summary>
    /// Destroys previousLoadedModel if set, then instantiates the level's prefab only while
    /// currentLoadedModel is null, so repeat calls keep the existing instance. For example, level 6
    /// loads "WithoutAR ModelsPrefabs/India_gate_new" on the first call and does nothing on later
    /// calls.
    /// </summary>
    public void InstatiateableObjectWhenLockSelected()
    {
		if (previousLoadedModel != null) {
			Destroy (previousLoadedModel);
		}

		Resources.Load("WithoutAR ModelsPrefabs/" + objectFound);

		switch (Visible_game_level_selection.Select_level) 
		{
		case 1:
		
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Car",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 2:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Chichen",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 3:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Circulatory_System",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 4:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Dinosaur",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 5:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Dodecahedron",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 6:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/India_gate_new",typeof(GameObject))) as GameObject;
			}
			
			break;
		case 7:
			
			if (currentLoadedModel == null) 
			{
				currentLoadedModel = Instantiate(Resources.Load("WithoutAR ModelsPrefabs/Moon",typeof(GameObject))) as GameObject;
			}
			
			break;
		}
    }

    /// <summary>
    /// true shows the AR camera and hides the plain one; false does the reverse.
    /// </summary>
    public void ARCameraToggle(bool toggleState)
    {
		if (cameraAR == null)
		{
			cameraAR = GameObject.FindGameObjectWithTag ("ARCamera");

		}

        cameraAR.SetActive(toggleState);
        normalCameraWithoutAR.SetActive(!toggleState);
        // On level 5 the dodecahedron canvas is visible only in the non-AR view, the opposite of
        // the AR camera.
        if (Visible_game_level_selection.Select_level == 5) 
		{
         dodechdron_canvas.SetActive(!toggleState);
       }

    }

    public void SoundPlayOfAnimation(string state)
    {
        Resources.Load("WithoutAR ModelsPrefabs/" + objectFound);
    }

	/// <summary>
	/// Pressing A on a keyboard calls the India Gate tracker action directly, without a detection.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			print("Button Pressed");

			ShowAllScreens.instance.InstiatePerTracker("India Gate");
		}
	}

    public void StopAuidoOfAnimal()
    {
        // Requires an active object tagged "Model" carrying an AudioSource; only the first such
        // object found is stopped.
        GameObject obj = GameObject.FindGameObjectWithTag("Model");

        AudioSource audio = obj.GetComponent<AudioSource>();

        audio.Stop();
    }

    public void ExploreCube()
    {
        // Opens the address held in constants.Url_Kube through the platform's default handler.
        Application.OpenURL(constants.Url_Kube);
    }	
}
