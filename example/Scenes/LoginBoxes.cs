using UnityEngine;

namespace KubePlayer
{
    /// <summary>
    /// LoginScene's part for the boxes: the QuizManager (with its AudioManager) that loads a box's
    /// questions, and the ScanSceneSaveSelection that hands a scan box to ScanGame.
    /// </summary>
    public static class LoginBoxes
    {
        [Setup]
        static void Register()
        {
            LoginScene.Parts.Add(ctx =>
            {
                GameObject quiz = Kit.Obj("QuizManager");
                Kit.Add<AudioManager>(quiz, "audioSource", quiz.AddComponent<AudioSource>(), "sounds", KubeGamePlay.Sounds());
                quiz.AddComponent<QuizManager>();
                ctx.Screens.scanSceneSaveSelection = ctx.Manager.AddComponent<ScanSceneSaveSelection>();
            });
        }
    }
}
