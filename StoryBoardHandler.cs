using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Steps through a scan-scene story one message per call, then hands over to a shorter list of
/// gameplay instructions. Neither counter is ever reset here, so the sequence runs only once per
/// component.
/// </summary>
public class StoryBoardHandler : MonoBehaviour
{
    /// <summary>
    /// messageIndex indexes the dialogue array and instructionIndex the instruction array. Both
    /// start at 0 and rise by one after every call that reaches them.
    /// </summary>
    int messageIndex = 0, instructionIndex = 0;

    public Text messagesTextDisplay;
    public Text instructionGamePlay2;

    public GameObject clickEventTracker;

    public GameObject instrusctionGameObject;

    public Image kiaanImage;
    public Sprite[] kianSprites;

    public GameObject storyBoardInitalGameObject;

    public GameObject StartingScreen;

    string[] messagesSceneA = { "<B>KIAAN:</B> “Hi! I am Kiaan. I love animals and I have a lot of animal friends. But I have not seen them around for so long. I wonder where they are?”",
        "<B>DOG:</B> “Hey Kiaan!! It is your friend ‘Dog’. I need your help bro! I have been held captive with my friends. These people will take us to the zoo if you don’t come to rescue us. We want to go home to our families. Please help us!! I have been caught near the river side of the forest. Please come soon…..”",
        "<B>KIAAN:</B> “Oh god! I need to rescue my friends. But how do I go so far so quickly?”",   "<B>KIAAN:</B> “Desperate times require desperate measures. Its time to take out my airplane.”"
    };

    string[] instructionsSceneA = { "Tap to take control of the plane. Tap to take the plane upwards. Release your finger to make the plane go down.", "Let’s try doing it." };

    string[] messagesSceneB = { "<B>KIAAN:</B> “Hi! I am Kiaan. I like travelling a lot to new places because I simply love to explore. In fact, I am going to visit all he 7 Wonders of the World with my friends. I am really excited. Would you like to come along?”",
        "<B>DOG:</B> “Special Flight KU-333 going to all Wonders of the World has taken off. Wishing all the children on board a happy journey!!“",
        "<B>KIAAN:</B> “Oh god! I missed my flight. I really wanted to visit and explore the wonders.“",
         "<B>KIAAN:</B>  “I will not be left behind. I will visit these wonders myself. Its time to take out my airplane.”"
    };

    string[] instructionsSceneB = { "Tap to take control of the plane. Tap to take the plane upwards. Release your finger to make the plane go down.", "Let’s try doing it." };

    /// <summary>
    /// This text is the same as scene B.
    /// </summary>
    string[] messagesSceneC = { "<B>KIAAN:</B> “Hi! I am Kiaan. I like travelling a lot to new places because I simply love to explore. In fact, I am going to visit all he 7 Wonders of the World with my friends. I am really excited. Would you like to come along?”",
        "<B>DOG:</B> “Special Flight KU-333 going to all Wonders of the World has taken off. Wishing all the children on board a happy journey!!“",
        "<B>KIAAN:</B> “Oh god! I missed my flight. I really wanted to visit and explore the wonders.“",
         "<B>KIAAN:</B>  “I will not be left behind. I will visit these wonders myself. Its time to take out my airplane.”"
    };

    string[] instructionsSceneC = { "Tap to take control of the plane. Tap to take the plane upwards. Release your finger to make the plane go down.", "Let’s try doing it." };

    string[] messagesSceneD = { "<B>KIAAN:</B> “Hi! I am Kiaan. I love going to school and study. I love to read about the world and how everything is related to each other.”",
        "<B>KIAANA:</B> “Hi Kiaan!! Have you studied for the Shapes and Dimensions test tomorrow.”",
        "<B>KIAAN:</B> “Oh god! It completely slipped out of my mind. How will I study about these shapes before the test now.”",   "<B>KIAANA:</B>  “You better prepare for the test Kiaan. We expect a lot from you!!",   "<B>KIAAN:</B> “I have an idea. I will go visit these shapes myself. It’s time to take out my airplane.”" };

    /// <summary>
    /// Scene D has one extra leading instruction, so three messages are shown before the panel
    /// hides.
    /// </summary>
    string[] instructionsSceneD = {"There is only one shape which is the answer to this riddle. Collect 20 of these shapes on your journey to explore this shape in 3D. Hit the wrong shape and your plane crashes. Let’s get going!!","Tap to take control of the plane. Tap to take the plane upwards. Release your finger to make the plane go down.", "Let’s try doing it."};




    /// <summary>
    /// Picks the dialogue from EmailLogin.IndexOfScanScene: 1 gives scene C, 2 scene B, 3 scene A
    /// and 4 scene D. Any other value shows nothing and leaves messageIndex unchanged.
    /// </summary>
    public void Messages()
    {
        Debug.Log("screen"+EmailLogin.IndexOfScanScene);
        if (EmailLogin.IndexOfScanScene == 1)
        {
            NextMessageScene(messagesSceneC);

        }
        else if (EmailLogin.IndexOfScanScene == 2)
        {
            NextMessageScene(messagesSceneB);
        }
        else if (EmailLogin.IndexOfScanScene == 3)
        {
             NextMessageScene(messagesSceneA);
        }
        else if (EmailLogin.IndexOfScanScene == 4)
        {
            NextMessageScene(messagesSceneD);
        }
    }

    public void NextMessageScene(string[] messagesScene)
    {
       
        // With 4 messages, calls with messageIndex from 0 to 3 show text, and the call at 4
        // switches to the instructions.
        if (messageIndex < messagesScene.Length)
        {
            messagesTextDisplay.text = messagesScene[messageIndex];
            // The portrait changes only on the third and fourth messages, so kianSprites needs at
            // least four entries; entries 0 and 1 are never read here.
            if (messageIndex == 2)
            {
                kiaanImage.sprite = kianSprites[messageIndex];
            }

            if (messageIndex == 3)
            {
                kiaanImage.sprite = kianSprites[messageIndex];
            }

        }
        else
        {
            // Once the dialogue runs out, the tap catcher is switched off and the first
            // instruction appears at once. Because messageIndex keeps growing, every later call to
            // Messages lands here again and advances the instructions.
            clickEventTracker.SetActive(false);
            instrusctionGameObject.SetActive(true);
            InstrucionsScene();
        }
        messageIndex++;
    }

    /// <summary>
    /// Uses the same scan-index mapping as Messages; an unknown index leaves instructionIndex
    /// unchanged.
    /// </summary>
    public void InstrucionsScene()
    {
        if (EmailLogin.IndexOfScanScene == 1)
        {
            InstructionsMessages(instructionsSceneC);
        }
        else if (EmailLogin.IndexOfScanScene == 2)
        {
            InstructionsMessages(instructionsSceneB);
            
        }
        else if (EmailLogin.IndexOfScanScene == 3)
        {
             InstructionsMessages(instructionsSceneA);
        }
        else if (EmailLogin.IndexOfScanScene == 4)
        {
             InstructionsMessages(instructionsSceneD);
        }
    }

    void InstructionsMessages(string[] instructions)
    {
        // Past the last instruction the panel is hidden. instructionIndex keeps rising, so later
        // calls only hide it again.
        if (instructionIndex < instructions.Length)
        {
            instructionGamePlay2.text = instructions[instructionIndex];
        }
        else
        {
            instrusctionGameObject.SetActive(false);
        }
        instructionIndex++;
    }

    /// <summary>
    /// On the first call messageIndex is still 0, so hiding the start screen also shows the first
    /// dialogue message.
    /// </summary>
    public void DisableStartingScreen()
    {
        StartingScreen.SetActive(false);
        Messages();
    }

    private void Start()
    {
        StartingScreen.SetActive(true);
        // GetInt returns 0 for a missing key, so the intro object appears only on the first run on
        // a device. The flag is written before the object is shown.
        if (PlayerPrefs.GetInt("StoryBoardFirstTime") == 0)
        {
            PlayerPrefs.SetInt("StoryBoardFirstTime", 1);
            storyBoardInitalGameObject.SetActive(true);
        }
    }
}
