/*
 * Holds shared scene state for a map-placement game: on Awake it registers itself as the static
 * instance and moves every object under ParentScrollList into ScrollListObjects in shuffled order.
 * It then runs a clock fill for state selection and shows a loading object while switching scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public bool isPresent;
    public bool dragflag;
    public bool isFirst;
    public bool zoom;
    /// <summary>
    /// Set in Awake, so other scripts such as MessageBox and Zoom can reach it only after this
    /// object has awoken.
    /// </summary>
    public static GameManager instance;
    public Text text;
    public Text textError;
    public Text stateText;
    public bool isMessageShow = true;
    public string gameObjectName;
    public GameObject objStatepPostion;
    public Image clockImage;
    public List<GameObject> listGameObject;
    public GameObject erromMessage;
    public Vector3 scroolListLastPostion;
    public int objectCountToPlaceOnMap;
    public int currentCountOfPlacedObjects;
    public GameObject scrollListObject;
    public GameObject parentScrollList;

    public GameObject HurrahScreen;
    Transform[] localObjects;
    public GameObject playGameButton;
    public GameObject loading;

    // Use this for initialization
    void Awake()
    {
        instance = this;


        parentScrollList = GameObject.Find("ParentScrollList");
        scrollListObject = GameObject.Find("ScrollListObjects");
        // Unity puts the parent's own transform first in this array, so index 0 is
        // ParentScrollList itself and every later loop starts at 1.
        localObjects = parentScrollList.GetComponentsInChildren<Transform>();

        Debug.LogError(localObjects[0].name);

        // Shuffling before reparenting makes the sibling order under ScrollListObjects random,
        // since each SetParent appends at the end.
        Shuffle(localObjects);
        for (int i = 1; i < localObjects.Length; i++)
        {
            Debug.LogError(localObjects[i].name);
            localObjects[i].SetParent(scrollListObject.transform);

            localObjects[i].transform.localEulerAngles = Vector3.zero;
            localObjects[i].transform.localScale = Vector3.one;
        }
    }

   void Shuffle(Transform []transforms)
    {
        for (int t = 1; t < transforms.Length; t++)
        {
            Transform tmp = transforms[t];
            // Random.Range with ints excludes the maximum, so r lies in t to Length-1. Index 0
            // never moves, which keeps the parent transform in place.
            int r = Random.Range(t, transforms.Length);
            transforms[t] = transforms[r];
            transforms[r] = tmp;
        }
    }
    public void SetObjectCoutToBePlcaedOnMap(int number)
    {
        objectCountToPlaceOnMap = number;        
    }

    void Start()
    {
        currentCountOfPlacedObjects = 0;
        Debug.LogError("You have to collect "+LoadMapLevels.currentCountOfPlacedObjects+"items");
        listGameObject = new List<GameObject>();
    }


    public void TimerForStateSelection()
    {
        StartCoroutine(clock());
    }

    public IEnumerator clock()
    {
        clockImage.fillAmount = 0;

        // The loop makes 101 steps of 0.3 s each. The image is full after 100 of them, about 30 s,
        // and fillAmount stays clamped at 1 after that.
        for (int i = 0; i <=100; i++)
        {
            yield return new WaitForSeconds(.3f);
            clockImage.fillAmount += 1.0f / 100;
        }
    }



    void Update()
    {

    }


    // Load Map
    public void PlayGamePressed(string sceneName)
    {

        // Turned on before LoadLevel so the loading object shows while the new scene replaces this
        // one.
        loading.SetActive(true);
        Application.LoadLevel(sceneName);
    }

}
