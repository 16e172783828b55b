/*
 * Runs the quiz for a level letter. LoadQuestions maps the letter to a category list and starts a
 * query through SQLManager, which fills four static parallel lists and sets the pass counters.
 * ShowQuestionToUser picks a random question among those still unasked in the current pass and
 * shuffles its options into the option labels. GetAnswer removes correctly answered questions and
 * swaps wrongly answered ones past the active range, so each question comes up at most once per
 * pass. When questionsRead reaches zero, the screen closes and the counters reset for another pass
 * over whatever remains.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class QuizManager : MonoBehaviour {

    #region PublicVariables
    /// <summary>
    /// These four lists are parallel: entry i in each belongs to the same question. SQLManager
    /// appends to all four, and GetAnswer removes or swaps all four together to keep them aligned.
    /// </summary>
    public static List<string> questionSet = new List<string>();
    public static List<string> answerSet = new List<string>();
    public static List<string> correctAnswer = new List<string>();

	public static List<string>tagList = new List<string>();
    #endregion

    #region SerializedVariables
    [SerializeField]
    private InputField name;
    [SerializeField]
    private Text QuestionPanel;
    [SerializeField]
    private Text[] optionList;
    #endregion
    private string[] splitAnswers;
    private string jSonData = string.Empty;
    private int pickedQuestionNumber;
    private SQLManager sqlManager;
    public static QuizManager quizManager;
    /// <summary>
    /// The score is indexed by tryCount, which the shown code only ever sets to 0.
    /// </summary>
    private int[] scores = { 100,100,100,100};
    public GameObject questionScreen;
    public GameObject hudPanel;
    public Button quizButton;

    string[] MOISubCategories = { "Bandra Worli Sea Link","Charminar",
"Basilica of Bom Jesus",
"Hawa Mahal",
"India Gate",
"Mysore Palace",
"Sanchi Stupa",
"Taj Mahal",
"Victoria Memorial ",
"CST Station"};

     string[] WOWSubCategories = { "Chichen Itza",
"Christ The Redeemer",
"The Pyramids at Giza",
"Great Wall of China",
"Machu Picchu",
"Petra",
"The Colosseum",
"Taj Mahal"};

     string[] AnimalsSubCategories = {"Bear",
"Chameleon",
"Camel",
"Dinosaur",
"Dog",
"Horse",
"Elephant",
"Lion",
"Panda",
"Rabbit",
"Rhino"};

     string[] ShapesSubCategories = { 
"Dodecahedron",
"Octagonal Prism",
"Pentagonal Prism",
"Hexagonal Prism",
"Tetrahedron",
"Cylinder",
"Frustum",
"Pyramid",
"Cuboid",
"Sphere",
"Triangular Prism",
"Cube"};
    private List<string[]> categoryArray = new List<string[]>();
    private List<int> questionCount;
    AudioManager audioManager;
    public int countOfQuestions;
    public int questionsRead;
    public GameObject panningCamera;

    /// <summary>
    /// Positions in this list select categoryArray entries: "C" is the first list, "B" the second,
    /// "A" the third and "D" the fourth. "E" has no list.
    /// </summary>
    List<string> arrayOfLevels = new List<string>() { "C", "B", "A", "D" ,"E"};
    public static int index;
    public static string storeLastCategory;
    private int tryCount;


    void Awake ()
    {
        quizManager = this;
        categoryArray.Clear();
        // This order must match arrayOfLevels and the database catId, which is the position plus
        // one.
        categoryArray.Add(MOISubCategories);
        categoryArray.Add(WOWSubCategories);
        categoryArray.Add(AnimalsSubCategories);
        categoryArray.Add(ShapesSubCategories);
        index = 0;
    }
    
    public void Start()
    {
        questionCount = new List<int>() { 0, 1, 2,3,4 };
        audioManager = gameObject.GetComponent<AudioManager>();
        }



    public void LoadQuestions(string levelIndex)
    {
        Debug.LogError("KubeGameManager.counter" + KubeGameManager.counter + " " + levelIndex);
        storeLastCategory = levelIndex;
        index = arrayOfLevels.IndexOf(levelIndex);
        Debug.LogError("Loading Questions" + categoryArray[0].Length + categoryArray.Count + " " + index);
        // Clearing is required because SQLManager appends rows rather than replacing them.
        questionSet.Clear();
        answerSet.Clear();
        correctAnswer.Clear();
        tagList.Clear();
        // A level letter with no category list here ("E") has no questions to fetch.
        if (index >= categoryArray.Count)
            return;

        Debug.LogError(EmailLogin.questionsCategory+ "Email"+ categoryArray[index]);
        // For example, "B" gives index 1, which queries catId '2' with
        // WOWSubCategories[KubeGameManager.counter]. A counter of 0 gives "Chichen Itza". The
        // counter must be within that array's length.
        FetchQuestionFromLocalDataBaseCategoryWise((index+1).ToString(), categoryArray[index][KubeGameManager.counter]);

    }


    public void ShowQuestionToUser()
    {
        tryCount = 0;
        Debug.LogError("Call Came Here" + questionCount.Count + " " + questionSet.Count + " "+ questionsRead);
        // questionsRead counts the questions left in this pass. When it is zero, or no questions
        // are loaded, the else branch ends the pass.
        if (questionsRead != 0 && questionSet.Count !=0)
        {
            Debug.LogError("Count inside Fenwick " + questionSet.Count);
            // The integer Random.Range excludes its upper bound. For example, with
            // countOfQuestions at 4, the pick is from 0 to 3.
            pickedQuestionNumber = UnityEngine.Random.Range(0, countOfQuestions);
            Debug.LogError("Count inside Fenwick 1 " + questionSet.Count + " " + pickedQuestionNumber);
            QuestionPanel.text = questionSet[pickedQuestionNumber];
            Debug.LogError("Count inside Fenwick 2 " + questionSet.Count);
            // Options are stored as "A:B:C:D" by SQLManager. An option containing ':' would split
            // into extra pieces, and optionList needs at least as many labels as pieces.
            splitAnswers = answerSet[pickedQuestionNumber].Split(':');
            // A Fisher–Yates shuffle: each slot swaps with a random slot from itself to the end,
            // so every ordering is equally likely.
            for (int index = 0; index < splitAnswers.Length; index++)
            {
                string temp = splitAnswers[index];
                int randomIndex = UnityEngine.Random.Range(index, splitAnswers.Length);
                splitAnswers[index] = splitAnswers[randomIndex];
                splitAnswers[randomIndex] = temp;
            }
            for (int i = 0; i < splitAnswers.Length; i++)
            {
                optionList[i].text = splitAnswers[i];
            }
            Debug.LogError(correctAnswer[pickedQuestionNumber]);
        }
        else
        {
            

                questionScreen.SetActive(false);
                hudPanel.SetActive(true);
                panningCamera.SetActive(true);
                if (questionSet.Count != 0)
                {
                    // Any remaining questions are the wrongly answered ones. Resetting the
                    // counters makes the next opening start a new pass over all of them.
                    countOfQuestions = questionSet.Count - 1;
                    questionsRead = questionSet.Count;
                }
                else
                {
                quizButton.interactable = false;
                    Debug.LogError("Counter is " + KubeGameManager.counter);
                }
            
        }
    }
    
   
    void PointsGain()
    {
      
        Debug.LogError("You Got" + scores[tryCount] + "point");
        audioManager.PlaySound(0);
        KubeGameManager.kubeGameManager.IncreaseScore();
    }

    /// <summary>
    /// Moves the picked entry into the countOfQuestions slot, so the decrement that follows places
    /// it outside the range that can be picked.
    /// </summary>
    void SwapQuestionNos(List<string>  setType)
    {
       string  temp = setType[pickedQuestionNumber];
        setType[pickedQuestionNumber] = setType[countOfQuestions];
        setType[countOfQuestions] = temp;
    }
    public void GetAnswer(Text answer)
    {
        if (questionSet.Count != 0)
        {
            // The comparison is an exact string match between the clicked option's label text and
            // the stored answer.
            if (answer.text == correctAnswer[pickedQuestionNumber])
            {
                PointsGain();
                // PointsGain already plays sound 0, so a correct answer triggers it twice.
                audioManager.PlaySound(0);
                // Removal shifts later entries down in all four lists. The tag is read before its
                // own removal below.
                questionSet.RemoveAt(pickedQuestionNumber);
                answerSet.RemoveAt(pickedQuestionNumber);
                correctAnswer.RemoveAt(pickedQuestionNumber);
                ProgressRecord.Instance.Answered(tagList[pickedQuestionNumber], true);
                tagList.RemoveAt(pickedQuestionNumber);
                countOfQuestions = countOfQuestions - 1;
            }
            else
            {
                audioManager.PlaySound(1);
                ProgressRecord.Instance.Answered(tagList[pickedQuestionNumber], false);

                // For example, with five questions, countOfQuestions is 4. A wrong answer at index
                // 1 swaps entries 1 and 4, then the count drops to 3, keeping the question for the
                // next pass.
                if (pickedQuestionNumber != countOfQuestions)
                {
                    SwapQuestionNos(questionSet);
                    SwapQuestionNos(answerSet);
                    SwapQuestionNos(correctAnswer);
                    SwapQuestionNos(tagList);
                }
               countOfQuestions = countOfQuestions -1;
                Debug.LogError("wrong Answer. Try Another One");
                
            }
            // One question of this pass has been used, whether or not the answer was right.
            questionsRead = questionsRead - 1;
            ShowQuestionToUser();
        }
        else
        {
            
                // Same ending as in ShowQuestionToUser, reached when an answer arrives with the
                // list empty.
                questionScreen.SetActive(false);
                hudPanel.SetActive(true);
                panningCamera.SetActive(true);
                if (questionSet.Count != 0)
                {
                    countOfQuestions = questionSet.Count - 1;
                    questionsRead = questionSet.Count;
                }
                else
                {
                quizButton.interactable = false;
                    Debug.LogError("Counter is " + KubeGameManager.counter);
                }
            
        }
    }
    private void FetchQuestionFromLocalDataBaseCategoryWise(string categoryIndex, string subCategory)
    {
        // The coroutine runs on this MonoBehaviour, so it stops if this GameObject is deactivated
        // or destroyed before the rows are appended.
        sqlManager = new SQLManager();
        StartCoroutine(sqlManager.FetchFromDataBase("Select * from QuestionSet where catId = '" + EscapeSqlValue(categoryIndex) + "' and subCatName ='" + EscapeSqlValue(subCategory) + "'"));
    }

    /// <summary>
    /// Single quotes are doubled so the value stays inside its quoted SQL literal. For example,
    /// "Child's" becomes "Child''s".
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
