using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// KubeGamePlay: the panning camera, KubeGameManager, the QuizManager with its AudioManager, the
    /// HUD with the quiz button and ProgressShow's five values, and the question screen. The scene holds
    /// the round's counters for a round of five (the questions are those LoginScene loaded for the box).
    /// The buttons' onClick lists are the ones the editor would hold (`send QuizButton Press` clicks one).
    /// </summary>
    public static class KubeGamePlay
    {
        public static AudioClip[] Sounds() { return new[] { Kit.Clip("Sounds/RightAnswer"), Kit.Clip("Sounds/WrongAnswer") }; }

        [Setup]
        static void Register()
        {
            Engine.RegisterScene("KubeGamePlay", Build);
        }

        static void Build()
        {
            GameObject panning = Kit.Camera("PanningCamera");
            Kit.Obj("KubeGameManager").AddComponent<KubeGameManager>();
            Transform canvas = Kit.Ui("Canvas").transform;
            canvas.gameObject.AddComponent<Canvas>();

            GameObject hud = Kit.Ui("HUD", canvas);
            Button quizButton = Kit.Button("QuizButton", hud.transform, "Quiz");
            GameObject progress = Kit.Ui("Progress", hud.transform);
            Text[] values = new[] { "HOTS", "PS", "EA", "CR", "V" }.Select(n => Kit.Text("value" + n, progress.transform)).ToArray();
            Kit.Add<ProgressShow>(progress, "valueHOTS", values[0], "valuePS", values[1], "valueEA", values[2], "valueCR", values[3], "valueV", values[4]);

            GameObject screen = Kit.Ui("QuestionScreen", canvas, false);
            Text question = Kit.Text("Question", screen.transform);
            Button[] options = Enumerable.Range(1, 4).Select(i => Kit.Button("Option" + i, screen.transform)).ToArray();
            Text[] optionTexts = Enumerable.Range(1, 4).Select(i => Kit.Text("OptionText" + i, options[i - 1].transform)).ToArray();

            GameObject quiz = Kit.Obj("QuizManager");
            Kit.Add<AudioManager>(quiz, "audioSource", quiz.AddComponent<AudioSource>(), "sounds", Sounds());
            QuizManager manager = Kit.Add<QuizManager>(quiz, "QuestionPanel", question, "optionList", optionTexts,
                "questionScreen", screen, "hudPanel", hud, "quizButton", quizButton, "panningCamera", panning,
                "questionsRead", 5, "countOfQuestions", 4);

            quizButton.onClick.AddListener(() =>
            {
                screen.SetActive(true);
                hud.SetActive(false);
                panning.SetActive(false);
                manager.ShowQuestionToUser();
            });
            for (int i = 0; i < 4; i++)
            {
                Text text = optionTexts[i];
                options[i].onClick.AddListener(() => manager.GetAnswer(text));
            }
        }
    }
}
