/*
 * Drives the scan screen's sliding panels by setting bool parameters and triggers on their
 * Animators. Start shows the bottom panel and stores the screen centre. Each show or hide method
 * also toggles a reopen button, which is active only while its panel is hidden, and plays the
 * shared click sound through the SoundHandler singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScanPanelSwipeDetection : MonoBehaviour {

    Vector3 startPosition, midPoint;
    Vector3 endPosition = Vector3.zero;
    float floatdeltaX;
    float floatdeltaY;
    bool state;
    public Animator rightPanel;
    public Animator bottomPanel;
    public Animator topPannel,topPannel_dodecahdron;  
    public Text debugText;

    public GameObject topPanelButton;
    public GameObject bottomPanelButton;
    public GameObject topPanelParent;
    public GameObject speechBubble;

   void Start()
    {
        DownPanelVisible();
        // Screen sizes are ints, so the halves use integer division: a 1081x1920 screen gives
        // (540, 960, 0).
        midPoint = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    }
    /// <summary>
    /// Showing the right panel clears the bottom panel's "Up" so both are not open together;
    /// "LeftRight" false is the right panel's shown state.
    /// </summary>
    public void RightPanelVisible()
    {
        rightPanel.SetBool("LeftRight", false);
        bottomPanel.SetBool("Up", false);
        rightPanel.SetTrigger("start");
    }
    public void RightPanelInVisible()
    {
        rightPanel.SetBool("LeftRight", true);
    }
    public void DownPanelVisible()
    {
        // Invoke calls the method by name one second later, so renaming ShowSpeachBubble breaks
        // this silently; at that point the bubble is hidden when the "FirstTimeUser" pref is 1.
        Invoke("ShowSpeachBubble", 1);
        bottomPanel.SetTrigger("start");
        bottomPanel.SetBool("Up", true);
        rightPanel.SetBool("LeftRight", true);
        bottomPanelButton.SetActive(false);
        SoundHandler.soundHandler.ButtonClickSound();    
    }
    public void ShowSpeachBubble()
    {
        if (PlayerPrefs.GetInt("FirstTimeUser") == 1)
        {
            speechBubble.SetActive(false);
        }
    }
    public void DownPanelInVisible()
    {
        speechBubble.SetActive(false);
        bottomPanel.SetBool("Up", false);
        bottomPanelButton.SetActive(true);
        SoundHandler.soundHandler.ButtonClickSound();
    }



    public void TopPanelInVisible()
    {
        print("kjkjskjsa 1");
        // For the top panel "Up" true is the hidden state, the reverse of the bottom panel.
        topPannel.SetBool("Up", true);
        topPanelButton.SetActive(true);
        SoundHandler.soundHandler.ButtonClickSound();
    
    }
    public void TopPanelVisible()
    {  print("kjkjskjsa 2");
        topPannel.SetTrigger("Start");
        topPannel.SetBool("Up", false);
        topPanelButton.SetActive(false);
        SoundHandler.soundHandler.ButtonClickSound();
      
    }



    public void TopPanelVisible_dodechydron()
    {
        print("kjkjskjsa 2");
        // Same parameters as the top panel, but this variant has no reopen button to toggle.
        topPannel_dodecahdron.SetTrigger("Start");
        topPannel_dodecahdron.SetBool("Up", false);
        SoundHandler.soundHandler.ButtonClickSound();
    }
    public void TopPanelInVisible_dodechydron()
    {
        print("kjkjskjsa 1");
        topPannel_dodecahdron.SetBool("Up", true);
        SoundHandler.soundHandler.ButtonClickSound();
    
    }




}
