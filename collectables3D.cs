/*
 * Runs a shape quiz. At start, one of twelve riddle messages is shown in a question panel, and
 * among four coins one gets the matching shape sprite and the Coins tag while the rest get random
 * sprites. While the jet flies, coins that scroll past the left edge are moved to the right, each
 * with a new random sprite drawn from the same half of the sprite list as the answer, and tagged
 * Coins only on a match. The ring indexes are static, so all instances share them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class collectables3D : MonoBehaviour
{
    public static collectables3D instance;

    private List<string> listOfMessages;
    [HideInInspector]
    public int selected3DCollectableRandom1;
    [HideInInspector]
    public int selected3DCollectableRandom2;
    [HideInInspector]
    public int selected3DCollectableRandom3;
    [HideInInspector]
    public int selected3DCollectableRandom4;
    

    public Sprite[] listOfTotalCollectableSprites;
    public GameObject questionPanel;
    public Text questionText;
    int randomindex;
    public collectables3D()
    {
        // Messages are built in the constructor so the list exists before Start picks from it.
        // Start uses a message's position as the index of its answer sprite.
        listOfMessages = new List<string>();
        listOfMessages.Add("I have 6 faces, 8 vertices and 12 edges and my 2D shape is a rectangle");
        		listOfMessages.Add("I have two parallel flat faces which are always congruent");
        		listOfMessages.Add("My 2D shape is a square and I have six congruent square faces");
        		listOfMessages.Add("I have 5 faces, 5 Vertices and 8 Edges and all my faces are triangless");
        		listOfMessages.Add("I have 4 faces, 6 edges and 4 vertices. All my faces including base are triangles");
        		listOfMessages.Add("I have 5 faces, 6 vertices and 9 edges and have the same cross-sectional shape throughout my length.");
        		listOfMessages.Add("I have 8 faces, 12 vertices and 18 edges");
        		listOfMessages.Add("I am part of a solid that lies between the base and a section parallel to the base not passing through the vertex");
        		listOfMessages.Add("I have 7 faces, 15 edges, and 10 vertices.");
        		listOfMessages.Add("I have 10 faces, 24 vertices and 16 edges");
        		listOfMessages.Add("I have 12 faces, 20 vertices and 30 edges");
        		listOfMessages.Add("I have 0 edges and 0 vertices.All points on the surface are at the same distance from a fixed point called the center");
    }

    void Start()
    {

        instance = this;
        currentIndex = 0;
        index = coins.Length - 1;

        // The answer index drives both the question text and the answer sprite below; removing the
        // message afterwards doesn't change which sprite is used.
        selected3DCollectableRandom2 = UnityEngine.Random.Range(0, listOfMessages.Count);
        questionText.text = listOfMessages[selected3DCollectableRandom2];
        questionPanel.SetActive(true);
        listOfMessages.RemoveAt(selected3DCollectableRandom2);
        
        Debug.Log("jp" + listOfTotalCollectableSprites[selected3DCollectableRandom2]+selected3DCollectableRandom2);
        // Integer Range excludes its upper bound, so the answer lands in slot 0 to 3, and coins
        // needs at least four entries.
        int positionOfTrue = UnityEngine.Random.Range(0, 4);
        coins[positionOfTrue].GetComponent<SpriteRenderer>().sprite = listOfTotalCollectableSprites[selected3DCollectableRandom2];
        coins[positionOfTrue].tag = "Coins";

        
            for(int j=0;j<4;j++)
            {
                if (j != positionOfTrue)
                {
                    // A decoy that happens to draw the answer index shows the answer sprite and is
                    // tagged Coins as well.
                    int value = UnityEngine.Random.Range(0, listOfTotalCollectableSprites.Length);
                    if (value != selected3DCollectableRandom2)
                    {
                        coins[j].GetComponent<SpriteRenderer>().sprite = listOfTotalCollectableSprites[value];
                        coins[j].tag = "Untagged";
                    }
                    else
                    {
                        coins[j].GetComponent<SpriteRenderer>().sprite = listOfTotalCollectableSprites[value];
                        coins[j].tag = "Coins";
                        
                    }
                  
                }
				
               
            }
       
    }

    public void PressContinue()
    {
        questionPanel.SetActive(false);
    }
    public GameObject[] coins;
    
    Vector2 stagePos;
    int[] randomIndexes = new int[4];
    static int currentIndex;
    static int index;
    public float repositioningX;
    

    public float speed;
    public float maxY;
    public float minY;
	public static bool changeCoinSprite;
    
	float xDistance;
   

    // Update is called once per frame

    void Update()
    {
		if (JetController.isclicked == true) {
			if (coins [currentIndex].transform.position.x < -repositioningX * ScaleForDevice.resoulutionFactor) {
				xDistance = 15.0f;
				// Set true on every recycle and never cleared in this class.
				changeCoinSprite=true;
				RepositioningOfCoins ();
			}
		}
    }

    public void RepositioningOfCoins()
    {
        float reposition = 5.0f * ScaleForDevice.resoulutionFactor;
       
        float coinPositionY = UnityEngine.Random.Range(minY, maxY);
        coins[currentIndex].SetActive(true);
        // The coin is placed 5 scaled units beyond the last placed coin at this object's height;
        // SetActive(true) reshows a coin that was deactivated.
        coins[currentIndex].transform.position = new Vector2(coins[index].transform.position.x + reposition, gameObject.transform.position.y);
        Debug.Log("pos" + coins[currentIndex].name + transform.position + " " + coins[index].name + coins[index].transform.position + index);
        // Decoys come from the answer's half of the sprite list: an answer at index 6 or above
        // draws from 6 to the end, otherwise from 0 to 5. For example, answer 8 with 12 sprites
        // draws from 6 to 11.
        if(selected3DCollectableRandom2>=6)
        {
             randomindex = UnityEngine.Random.Range(6,listOfTotalCollectableSprites.Length);
        }
        else
        {
             randomindex = UnityEngine.Random.Range(0,6);
        }
        Debug.Log("random" + randomindex);
        if (randomindex != selected3DCollectableRandom2)
        {
            coins[currentIndex].GetComponent<SpriteRenderer>().sprite = listOfTotalCollectableSprites[randomindex];
        }
        else
        {
            coins[currentIndex].GetComponent<SpriteRenderer>().sprite = listOfTotalCollectableSprites[selected3DCollectableRandom2];

        }
        // Only a coin that drew the answer index is tagged Coins; every other coin is set to
        // Untagged.
        if (randomindex == selected3DCollectableRandom2)
        { Debug.Log("sAMETAG");
            coins[currentIndex].tag = "Coins";
        }
        else
        {
            coins[currentIndex].tag = "Untagged";
        }
        index = currentIndex;
        currentIndex++;
        Debug.Log("index" + index + currentIndex);
        // After the last coin, currentIndex wraps to 0 and index to the last coin, so coin 0 is
        // placed after it.
        if (currentIndex == coins.Length)
        {
             currentIndex = 0;
            index = coins.Length-1;
            Debug.Log("index2" + index + currentIndex);
        }
    }

}
